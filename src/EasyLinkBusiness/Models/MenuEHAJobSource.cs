using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Spatial;
using UOWPatternLib;
using System.Linq.Expressions;
using System.Resources;
using EasyLinkBusiness.Models;
using System.Dynamic;

namespace EasyLinkBusiness.Models
{
    public class MenuEHAJobSource : EntityBase
    {
        public MenuEHAJobSource()
        {
            EHAJobView = new HashSet<EHAJobView>();
        }

        public int ID
        {
            get
            { return _ID; }

            set
            { _ID = value; }
        }

        public string Name
        {
            get
            { return _Name; }

            set
            { _Name = value; }
        }

        public bool Status
        {
            get
            { return _Status; }

            set
            { _Status = value; }
        }

        public bool IsAutoJobNo
        {
            get
            { return _IsAutoJobNo; }

            set
            { _IsAutoJobNo = value; }
        }

        public virtual HashSet<EHAJobView> EHAJobView
        {
            get
            { return _EHAJobView; }

            set
            { _EHAJobView = value; }
        }

        #region Private Properties 
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _ID;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Name;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _Status;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _IsAutoJobNo;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private HashSet<EHAJobView> _EHAJobView;

        #endregion
    }
}
