using System;

namespace EasyLinkBusiness
{
    public class GenericIntegerEventArgs : EventArgs
    {
        public int ID;

        public GenericIntegerEventArgs(int id)
        {
            ID = id;
        }
    }

    public class GenericMessageEventArgs : EventArgs
    {
        public string Message;

        public GenericMessageEventArgs(string message)
        {
            Message = message;
        }
    }
}
