using EasyLinkBusiness.Models;
using EasyLinkBusiness.Utilities;
using static EasyLinkGlobals.Enums;
using System;
using System.IO;
using System.Xml.Serialization;

namespace EasyLinkBusiness.DTO.Job
{
    public class SMSMessageDTO
    {
        public SMSMessageDTO()
        {

        }

        #region Properties

        //message header
        public Nullable<int> TemplateID { get; set; }
        public int SMSEventID { get; set; }
        public Nullable<int> CompanyID { get; set; }
        public Nullable<int> MessageTypeID { get; set; }

        public string PhoneNumber { get; set; }
        public string Subject { get; set; }

        //message body
        public string SMSMessage { get; set; }
        public string SenderName { get; set; }
        public string SenderEmail { get; set; }
        public string MMSMessageFooter { get; set; }
        public byte[] Image { get; set; }
        public string ImageTitle { get; set; }
        public string ImageName { get; set; }

        //message context
        public string JobNo { get; set; }
        public string ContractorName { get; set; }
        public string TechnicianName { get; set; }
        public Nullable<int> TechnicianID { get; set; }

        //message image contract info
        public bool ImageReleased { get; set; }
        public bool ImageFound { get; set; }

        //message country context
        public int CountryID { get; set; }

        protected Nullable<LANTEVIAUtilitiesLibrary.MobileMessageParameters.eMessageType> MessageType
        {
            get
            {
                if (MessageTypeID.HasValue)
                {
                    if (Enum.IsDefined(typeof(LANTEVIAUtilitiesLibrary.MobileMessageParameters.eMessageType), MessageTypeID.Value))
                    {
                        return (LANTEVIAUtilitiesLibrary.MobileMessageParameters.eMessageType)MessageTypeID.Value;
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
        }

        protected internal EHAEvent SMSEvent
        {
            get
            {
                return (EHAEvent)SMSEventID;
            }
        }

        #endregion

        #region Methods

        public string Serialise()
        {
            XmlSerializer xmls = new XmlSerializer(this.GetType());
            using (StringWriter writer = new StringWriter())
            {
                xmls.Serialize(writer, this);
                return writer.ToString();
            }
        }

        public static SMSMessageDTO Deserialise(string xmlInput)
        {
            if (string.IsNullOrWhiteSpace(xmlInput))
            {
                return null;
            }
            {
                SMSMessageDTO dto = new SMSMessageDTO();
                XmlSerializer xmls = new XmlSerializer(dto.GetType());
                using (StringReader reader = new StringReader(xmlInput))
                {
                    return (SMSMessageDTO)xmls.Deserialize(reader);
                }
            }
        }

        public static SMSMessageDTO BuildSMSMessageDTOFromManualMessage(int eventID, string numberTo, string smsMessage, string fromName)
        {
            SMSMessageDTO output = new SMSMessageDTO();

            output.SMSEventID = eventID;
            output.MessageTypeID = 1;
            output.PhoneNumber = numberTo;
            output.SMSMessage = smsMessage;
            output.SenderName = fromName;

            return output;
        }

        protected internal bool Validate()
        {
            Nullable<LANTEVIAUtilitiesLibrary.MobileMessageParameters.eMessageType> type = this.MessageType;

            if (this.SMSEventID == (int)EHAEvent.ManualSMS
                && type.HasValue && type.Value == LANTEVIAUtilitiesLibrary.MobileMessageParameters.eMessageType.eMessageSMS
                && !string.IsNullOrWhiteSpace(this.PhoneNumber)
                && !string.IsNullOrWhiteSpace(this.SMSMessage)
                && !string.IsNullOrWhiteSpace(this.SenderName)
                && !this.TemplateID.HasValue)
            {
                //validated as manual sms
                return true;
            }
            else
            {
                //not valid as manual sms - validate as automated
                return this.ValidateAsAutomated();
            }
        }

        protected internal bool ValidateForEmail()
        {
            if (this.Validate())
            {
                if (string.IsNullOrWhiteSpace(this.Subject))
                {
                    this.Subject = null;
                    return false;
                }
                else if (string.IsNullOrWhiteSpace(this.SenderEmail))
                {
                    this.SenderEmail = null;
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return false;
            }
        }

        #region tokenisation

        protected internal bool IsTokenisationRequired()
        {
            if (!this.MessageType.HasValue)
            {
                return true;
            }
            else if (String.IsNullOrWhiteSpace(this.PhoneNumber))
            {
                return true;
            }
            else if (String.IsNullOrWhiteSpace(this.SMSMessage))
            {
                return true;
            }
            else
            {
                if (this.MessageType.Value == LANTEVIAUtilitiesLibrary.MobileMessageParameters.eMessageType.eMessageMMS)
                {
                    if (String.IsNullOrWhiteSpace(this.Subject))
                    {
                        return true;
                    }
                    if (String.IsNullOrWhiteSpace(this.MMSMessageFooter))
                    {
                        return true;
                    }
                }
                //no need to tokenised
                return false;
            }
        }

        protected internal bool DoesImageNeedToBeRefreshed()
        {
            if (this.MessageType.HasValue && this.MessageType.Value == LANTEVIAUtilitiesLibrary.MobileMessageParameters.eMessageType.eMessageMMS)
            {
                if (this.Image == null || this.Image.Length == 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        protected internal SMSMessageDTO RefreshJobInfo(vw_DALDEFENJobSMSData jobData)
        {
            this.CompanyID = jobData.COMPANY_ID;
            this.TechnicianID = jobData.TECHNICIAN_ID;
            this.ContractorName = jobData.CONTRACTOR_NAME;
            this.TechnicianName = jobData.TECHNICIAN_FIRSTNAME + " " + jobData.TECHNICIAN_LASTNAME;
            this.JobNo = jobData.JOBNO;
            return this;
        }

        protected internal SMSMessageDTO DownConvertMessageToSMS(SMSTokeniser tokeniser)
        {
            if (this.MessageType.HasValue && this.MessageType.Value == LANTEVIAUtilitiesLibrary.MobileMessageParameters.eMessageType.eMessageMMS)
            {
                this.MessageTypeID = 1;
                this.Subject = null;
                this.Image = null;
                this.ImageName = null;
                this.ImageTitle = null;
                this.MMSMessageFooter = null;
                this.SMSMessage = tokeniser.TokeniseMessageForSMS();
            }
            return this;
        }

        protected internal SMSMessageDTO RefreshMessageTokenisation(SMSTokeniser tokeniser, string phoneNo)
        {
            this.PhoneNumber = phoneNo;
            var messageType = tokeniser.GetMessageType();
            this.MessageTypeID = (int)messageType;
           
            if (messageType == LANTEVIAUtilitiesLibrary.MobileMessageParameters.eMessageType.eMessageSMS)
            {
                this.SMSMessage = tokeniser.TokeniseMessageForSMS();
            }
            else
            {
                var mms = tokeniser.TokeniseMessageForMMS();
                if (mms != null)
                {
                    this.SMSMessage = mms.MMSContent;
                    this.MMSMessageFooter = mms.MMSContent;
                    this.Subject = mms.MMSSubject;
                }
            }

            return this;
        }
        
        protected internal SMSMessageDTO ResetTokenisation()
        {
            this.PhoneNumber = null;
            this.MessageTypeID = null;
            this.SMSMessage = null;
            this.Subject = null;
            this.MMSMessageFooter = null;
            return this;
        }

        protected internal SMSMessageDTO RefreshImage(byte[] photo, bool imageCleared)
        {
            this.Image = photo == null ? null : ImageHelper.ConvertImageBinaryToJPG(photo);
            this.ImageTitle = "Image";
            this.ImageName = "Image.jpg";
            this.ImageReleased = imageCleared;
            if (this.Image != null && this.Image.Length > 0)
            {
                this.ImageFound = true;
                if (!this.ImageReleased)
                {
                    //clear the image if it shoouldn't be released.
                    this.Image = null;
                }
            }
            else
            {
                this.ImageFound = false;
            }

            return this;
        }

        #endregion tokenisation

        #region private validation functions

        private bool ValidateAsAutomated()
        {
            if (!this.TemplateID.HasValue)
            {
                //fail - requires a template
                return false;
            }
            else if (!Enum.IsDefined(typeof(EHAEvent), this.SMSEventID))
            {
                //fail - requires an EHAEvent
                return false;
            }
            else if (!this.CompanyID.HasValue)
            {
                //fail - requires a CompanyID
                return false;
            }
            else if (!this.MessageTypeID.HasValue)
            {
                //fail - requires a message type ID
                return false;
            }
            else if (string.IsNullOrWhiteSpace(PhoneNumber))
            {
                PhoneNumber = null;
                //fail - requires a Phone number
                return false;
            }
            else if (string.IsNullOrWhiteSpace(SMSMessage))
            {
                SMSMessage = null;
                //fail - requires an SMS message
                return false;
            }
            else if (string.IsNullOrWhiteSpace(SenderName))
            {
                SenderName = null;
                //fail - requires a sender
                return false;
            }

            if (this.MessageType.Value == LANTEVIAUtilitiesLibrary.MobileMessageParameters.eMessageType.eMessageMMS)
            {
                if (this.Image == null || this.Image.Length == 0)
                {
                    this.Image = null;
                    //fail - requires an Image
                    return false;
                }
                else if (string.IsNullOrWhiteSpace(this.Subject))
                {
                    this.Subject = null;
                    //fail - requires a Subject
                    return false;
                }
                else if (string.IsNullOrWhiteSpace(this.MMSMessageFooter))
                {
                    this.MMSMessageFooter = null;
                    //fail - requires a message footer
                    return false;
                }
                else if (string.IsNullOrWhiteSpace(ImageTitle))
                {
                    ImageTitle = "Image";
                }
                if (string.IsNullOrWhiteSpace(ImageName))
                {
                    ImageName = "Image.jpg";
                }
                if (!this.TechnicianID.HasValue)
                {
                    //fail - requires a TechnicianID
                    return false;
                }
                else if (string.IsNullOrWhiteSpace(TechnicianName))
                {
                    TechnicianName = string.Empty;
                    //fail - requires a technician name
                    return false;
                }
                else if (string.IsNullOrWhiteSpace(ContractorName))
                {
                    ContractorName = null;
                }
                if (string.IsNullOrWhiteSpace(JobNo))
                {
                    JobNo = null;
                    //fail - requires a job number
                    return false;
                }
                else if (this.CountryID == 0)
                {
                    //fail - requires a countryID
                    return false;
                }
            }

            return true;
        }

        #endregion private validation functions
        #endregion Methods
    }
}
