using System.Collections.Generic;
using UOWPatternLib;

namespace EasyLinkBusiness.Models
{
    public class MenuApplication : EntityBase
    {
        public MenuApplication()
        {
            this.PaymentGatewayTransaction = new HashSet<PaymentGatewayTransaction>();
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _ID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Name;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private HashSet<PaymentGatewayTransaction> _PaymentGatewayTransaction;

        public int ID
        {
            get
            {
                return _ID;
            }
            set
            {
                _ID = value;
            }
        }
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }

        public virtual HashSet<PaymentGatewayTransaction> PaymentGatewayTransaction
        {
            get
            {
                return _PaymentGatewayTransaction;
            }
            set
            {
                _PaymentGatewayTransaction = value;
            }
        }
    }
}
