using System;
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
    public class MenuEHAJobType : EntityBase
    {
        public MenuEHAJobType()
        {
            EHAScriptWorkflow = new HashSet<EHAScriptWorkflow>();
            MenuEHAClientProduct = new HashSet<MenuEHAClientProduct>();
            MenuDALDEFENRecommendation = new HashSet<MenuDALDEFENRecommendation>();
            EHAJobTracking = new HashSet<EHAJobTracking>();
            EHAProductMessageConfigJobType = new HashSet<EHAProductMessageConfigJobType>();
        }

        public int ID
        {
            get
            { return _ID; }

            set
            { _ID = value; }
        }

        public string Code
        {
            get
            { return _Code; }

            set
            { _Code = value; }
        }

        public string Description
        {
            get
            { return _Description; }

            set
            { _Description = value; }
        }

        public byte? MaterialSpend
        {
            get
            { return _MaterialSpend; }

            set
            { _MaterialSpend = value; }
        }

        public int? JobTypeGroupID
        {
            get
            { return _JobTypeGroupID; }

            set
            { _JobTypeGroupID = value; }
        }

        public byte? Status
        {
            get
            { return _Status; }

            set
            { _Status = value; }
        }

        public int? ListOrder
        {
            get
            { return _ListOrder; }

            set
            { _ListOrder = value; }
        }

        public int? InsertedByID
        {
            get
            { return _InsertedByID; }

            set
            { _InsertedByID = value; }
        }

        public DateTime? InsertedDate
        {
            get
            { return _InsertedDate; }

            set
            { _InsertedDate = value; }
        }

        public int? CompanyID
        {
            get
            { return _CompanyID; }

            set
            { _CompanyID = value; }
        }

        public virtual HashSet<EHAScriptWorkflow> EHAScriptWorkflow
        {
            get
            { return _EHAScriptWorkflow; }

            set
            { _EHAScriptWorkflow = value; }
        }

        public virtual HashSet<MenuEHAClientProduct> MenuEHAClientProduct
        {
            get
            { return _MenuEHAClientProduct; }

            set
            { _MenuEHAClientProduct = value; }
        }

        public virtual HashSet<MenuDALDEFENRecommendation> MenuDALDEFENRecommendation
        {
            get
            { return _MenuEHARecommendation; }

            set
            { _MenuEHARecommendation = value; }
        }

        public virtual HashSet<EHAJobTracking> EHAJobTracking
        {
            get
            { return _EHAJobTracking; }

            set
            { _EHAJobTracking = value; }
        }

        public virtual HashSet<EHAProductMessageConfigJobType> EHAProductMessageConfigJobType
        {
            get
            { return _EHAProductMessageConfigJobType; }

            set
            { _EHAProductMessageConfigJobType = value; }
        }

        #region Private Properties 
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _ID;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Code;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Description;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private byte? _MaterialSpend;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int? _JobTypeGroupID;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private byte? _Status;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int? _ListOrder;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int? _InsertedByID;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private DateTime? _InsertedDate;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int? _CompanyID;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private HashSet<EHAScriptWorkflow> _EHAScriptWorkflow;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private HashSet<MenuEHAClientProduct> _MenuEHAClientProduct;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private HashSet<MenuDALDEFENRecommendation> _MenuEHARecommendation;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private HashSet<EHAJobTracking> _EHAJobTracking;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private HashSet<EHAProductMessageConfigJobType> _EHAProductMessageConfigJobType;

        #endregion
    }
}
