using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Spatial;
using System.Diagnostics;
using UOWPatternLib;

namespace EasyLinkBusiness.Models
{
    public class EHAProductMessageConfigJobType : EntityBase
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ID; 
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ProductMessageConfigID; 
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _JobTypeID; 
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private EHAProductMessageConfig _EHAProductMessageConfig; 
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private MenuEHAJobType _MenuEHAJobType;

        public EHAProductMessageConfigJobType() 
        { }

        #region Primitive Properties 

        public int ID 
        { 
            get { return _ID; } 
            set 
            {
                _ID = value; 
            } 
        } 
        public int ProductMessageConfigID 
        { 
            get { return _ProductMessageConfigID; } 
            set 
            {
                _ProductMessageConfigID = value; 
            } 
        } 
        public int JobTypeID 
        { 
            get { return _JobTypeID; } 
            set 
            {
                _JobTypeID = value; 
            } 
        } 

        #endregion Primitive Properties 


        #region Navigation Properties
 
        public virtual EHAProductMessageConfig EHAProductMessageConfig 
        { 
            get { return _EHAProductMessageConfig; } 
            set 
            {
                _EHAProductMessageConfig = value; 
            } 
        } 
        public virtual MenuEHAJobType MenuEHAJobType 
        { 
            get { return _MenuEHAJobType; } 
            set { _MenuEHAJobType = value; }
        }
 
        #endregion Navigation Properties
    }
}
