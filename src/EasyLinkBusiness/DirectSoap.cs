using System;
using UOWPatternLib;
using EasyLinkBusiness.DataAccess;

namespace EasyLinkBusiness.Contracts.EasyBuildiPadWSContracts
{
    public class SendCompletionDTO
    {
        private string _password;
        private int _jobViewID;
        private string _toAddress;
        private string _ccAddress;
        private string _bccAddress;
        private int _easyLinkUserID;
        private int _attachmentID;

        public string password
        {
            get { return _password; }
            set { _password = value; }
        }

        public int jobViewID
        {
            get { return _jobViewID; }
            set { _jobViewID = value; }
        }

        public string toAddress
        {
            get { return _toAddress; }
            set { _toAddress = value; }
        }

        public string ccAddress
        {
            get { return _ccAddress; }
            set { _ccAddress = value; }
        }

        public string bccAddress
        {
            get { return _bccAddress; }
            set { _bccAddress = value; }
        }

        public int easyLinkUserID
        {
            get { return _easyLinkUserID; }
            set { _easyLinkUserID = value; }
        }

        public int attachmentID
        {
            get { return _attachmentID; }
            set { _attachmentID = value; }
        }

        private SendCompletionDTO()
        {
        }

        public static SendCompletionDTO  CreateSendCompletionDTO(int jobID)
        {
            SendCompletionDTO thisObjectMC = new SendCompletionDTO();
            thisObjectMC.toAddress = string.Empty;
            thisObjectMC.ccAddress = string.Empty;
            thisObjectMC.bccAddress = string.Empty;
            thisObjectMC.jobViewID = jobID;

            return thisObjectMC;
        }

        protected internal void GeneratePassword(int employeeID, string iPadPassword)
        {
            password = iPadPassword + GenerateNewToken(employeeID).ToString();
        }

        public static Guid GenerateNewToken(int employeeID)
        {
            using (UnitOfWorkMC UoW = new UnitOfWorkMC())
            {
                EasyLinkBusiness.EntityServices.EasyBuild.MultipleUseLoginTokenES MultipleUseLoginTokenES = new EasyLinkBusiness.EntityServices.EasyBuild.MultipleUseLoginTokenES(UoW);

                var obj = MultipleUseLoginTokenES.Add(employeeID);

                UoW.SaveAllChanges();

                return obj.MultipleUseAccessToken;
            }
        }
    }
}
