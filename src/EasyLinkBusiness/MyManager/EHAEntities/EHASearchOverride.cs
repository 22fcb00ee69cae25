using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Spatial;
using System.Diagnostics;
using UOWPatternLib;

namespace EasyLinkBusiness.Models
{
    public class EHASearchOverride : EntityBase
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ID; 
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _SearchOverrideTypeID; 
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _SearchPhrase; 
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _OverrideKeyID; 
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _InsertedByID; 
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.DateTime _InsertedDate; 
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private MenuDALDEFENSearchOverrideType _MenuEHASearchOverrideType; 
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Users _Users; 
 
        public EHASearchOverride() 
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
        public int SearchOverrideTypeID 
        { 
            get { return _SearchOverrideTypeID; } 
            set 
            {
                _SearchOverrideTypeID = value; 
            } 
        } 
        public string SearchPhrase 
        { 
            get { return _SearchPhrase; } 
            set 
            {
                _SearchPhrase = value; 
            } 
        } 
        public int OverrideKeyID 
        { 
            get { return _OverrideKeyID; } 
            set 
            {
                _OverrideKeyID = value; 
            } 
        } 
        public int InsertedByID 
        { 
            get { return _InsertedByID; } 
            set 
            {
                _InsertedByID = value; 
            } 
        } 
        public System.DateTime InsertedDate 
        { 
            get { return _InsertedDate; } 
            set 
            {
                _InsertedDate = value; 
            } 
        } 

        #endregion Primitive Properties 


        #region Navigation Properties
 
        public virtual MenuDALDEFENSearchOverrideType MenuDALDEFENSearchOverrideType 
        { 
            get { return _MenuEHASearchOverrideType; } 
            set 
            {
                _MenuEHASearchOverrideType = value; 
            } 
        } 
        public virtual Users Users 
        { 
            get { return _Users; } 
            set { _Users = value; }
        } 
 
        #endregion Navigation Properties
    }
}
