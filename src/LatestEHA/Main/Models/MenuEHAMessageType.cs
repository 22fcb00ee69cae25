using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace EasyLinkBusiness.Models
{
    public class MenuEHAMessageType : UOWPatternLib.EntityBase
    {
        #region ---Backing Store ---
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _ID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _MessageType;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _Status;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _ListOrder;


        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private HashSet<EHAMessageTemplate> _EHAMessageTemplate;
        #endregion

        #region ---Containing Property ---

        public int ID
        {
                get { return _ID; }
                set
                {
                    _ID = value;
                }
        }

        public string MessageType
        {
                get { return _MessageType; }
                set
                {
                    _MessageType = value;
                }
        }

        public bool Status
        {
                get { return _Status; }
                set
                {
                    _Status = value;
                }
        }

        public int ListOrder
        {
                get { return _ListOrder; }
                set
                {
                    _ListOrder = value;
                }
        }

        public virtual HashSet<EHAMessageTemplate> EHAMessageTemplate
        {
            get { return _EHAMessageTemplate; }
            set { _EHAMessageTemplate = value; }
        }
        #endregion

        #region ---Extension Properties & Methods---
        #region ---Custom Methods---
        public MenuEHAMessageType()
        {
            this.EHAMessageTemplate = new HashSet<EHAMessageTemplate>();
        }
        #endregion
        #endregion
    }
}
