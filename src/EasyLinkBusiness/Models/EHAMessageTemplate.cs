namespace EasyLinkBusiness.Models
{
    using System.Collections.Generic;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;
    using UOWPatternLib;
    
    public class EHAMessageTemplate : EntityBase
    {
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private int _ID;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private int _MessageTypeID;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private string _TemplateName;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private string _SMSMessageContent;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private string _MMSMessageContent;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private string _MMSSubject;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private bool _Status;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private int _ContactTypeID;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private int _ContactPreferenceID;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<EHAProductMessageConfig> _EHAProductMessageConfig;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private MenuEHAMessageType _MenuEHAMessageType;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private MenuEHAMessageTemplateContactPreference _MenuEHAMessageTemplateContactPreference;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private MenuEHAMessageTemplateContactType _MenuEHAMessageTemplateContactType;

        public EHAMessageTemplate()
        {
            this.EHAProductMessageConfig = new HashSet<EHAProductMessageConfig>();
        }
    
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
    
        public int MessageTypeID
        {
            get { return _MessageTypeID; }
            set { _MessageTypeID = value; }
        }
    
        public string TemplateName
        {
            get { return _TemplateName; }
            set { _TemplateName = value; }
        }
    
        public string SMSMessageContent
        {
            get { return _SMSMessageContent; }
            set { _SMSMessageContent = value; }
        }
    
        public string MMSMessageContent
        {
            get { return _MMSMessageContent; }
            set { _MMSMessageContent = value; }
        }
    
        public string MMSSubject
        {
            get { return _MMSSubject; }
            set { _MMSSubject = value; }
        }
    
        public bool Status
        {
            get { return _Status; }
            set { _Status = value; }
        }
    
        public int ContactTypeID
        {
            get { return _ContactTypeID; }
            set { _ContactTypeID = value; }
        }
    
        public int ContactPreferenceID
        {
            get { return _ContactPreferenceID; }
            set { _ContactPreferenceID = value; }
        }
    
        public virtual HashSet<EHAProductMessageConfig> EHAProductMessageConfig
        {
            get { return _EHAProductMessageConfig; }
            set { _EHAProductMessageConfig = value; }
        }
    
        public virtual MenuEHAMessageType MenuEHAMessageType
        {
            get { return _MenuEHAMessageType; }
            set { _MenuEHAMessageType = value; }
        }
    
        public virtual MenuEHAMessageTemplateContactPreference MenuEHAMessageTemplateContactPreference
        {
            get { return _MenuEHAMessageTemplateContactPreference; }
            set { _MenuEHAMessageTemplateContactPreference = value; }
        }
    
        public virtual MenuEHAMessageTemplateContactType MenuEHAMessageTemplateContactType
        {
            get { return _MenuEHAMessageTemplateContactType; }
            set { _MenuEHAMessageTemplateContactType = value; }
        }
    }
}
