using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Spatial;
using System.Diagnostics;
using UOWPatternLib;

namespace EasyLinkBusiness.Models
{
    public class EHAProductMessageConfig : EntityBase
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ID; 
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Nullable<int> _ClientCompanyID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _EHAEventID; 
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _EHAMessageTemplateID; 
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _ReadOnly;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private MenuEHAEvent _MenuEHAEvent;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private EHAMessageTemplate _EHAMessageTemplate;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private vw_EHAClientCompany _vw_EHAClientCompany;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private HashSet<EHAProductMessageConfigJobType> _EHAProductMessageConfigJobType;


        public EHAProductMessageConfig() 
        { 
            this.EHAProductMessageConfigJobType = new HashSet<EHAProductMessageConfigJobType>(); 
        }

        public int ID 
        { 
            get { return _ID; } 
            set 
            {
                _ID = value; 
            } 
        } 
        public Nullable<int> ClientCompanyID 
        { 
            get { return _ClientCompanyID; } 
            set 
            {
                _ClientCompanyID = value; 
            } 
        } 
        public int EHAEventID 
        { 
            get { return _EHAEventID; } 
            set 
            {
                _EHAEventID = value; 
            } 
        } 
        public int EHAMessageTemplateID 
        { 
            get { return _EHAMessageTemplateID; } 
            set 
            {
                _EHAMessageTemplateID = value; 
            } 
        } 
        public bool ReadOnly 
        { 
            get { return _ReadOnly; } 
            set 
            {
                _ReadOnly = value; 
            } 
        }
        public virtual MenuEHAEvent MenuEHAEvent
        {
            get { return _MenuEHAEvent; }
            set
            {
                _MenuEHAEvent = value;
            }
        }
        public virtual EHAMessageTemplate EHAMessageTemplate
        {
            get { return _EHAMessageTemplate; }
            set
            {
                _EHAMessageTemplate = value;
            }
        }
        public virtual vw_EHAClientCompany vw_EHAClientCompany
        {
            get { return _vw_EHAClientCompany; }
            set
            {
                _vw_EHAClientCompany = value;
            }
        }
        public virtual HashSet<EHAProductMessageConfigJobType> EHAProductMessageConfigJobType
        {
            get { return _EHAProductMessageConfigJobType; }
            set { _EHAProductMessageConfigJobType = value; }
        }
    }
}
