using System;

namespace EasyLinkBusiness
{
    public class GenericErrorEventArgs : EventArgs
    {
        private string _ErrorMessage;
        private Exception _InnerException;

        public string ErrorMessage
        {
            get { return _ErrorMessage; }
            set { _ErrorMessage = value; }
        }

        public Exception InnerException
        {
            get { return _InnerException; }
            set { _InnerException = value; }
        }


        public GenericErrorEventArgs(string errorMessage)
        {
            ErrorMessage = errorMessage;
        }

        public GenericErrorEventArgs(string errorMessage, Exception innerException)
        {
            ErrorMessage = errorMessage;
            InnerException = innerException;
        }
    }
}
