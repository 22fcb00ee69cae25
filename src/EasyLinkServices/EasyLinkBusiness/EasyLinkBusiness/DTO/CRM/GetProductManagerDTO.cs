using EasyLinkBusiness.DTO.JSON;
using EasyLinkBusiness.CRMData;
using System;
using System.Collections.Generic;
using EasyLinkGlobals;

namespace EasyLinkBusiness.DTO.CRM
{
    public class GetProductManagerDTO : IParseToBaseJSON
    {
        public class ProductList
        {
            private List<EasyLinkKVP<string, string>> _d;
            public List<EasyLinkKVP<string, string>> d
            {
                get { return _d; }
                set { _d = value; }
            }

            protected internal ProductList()
            {
            }
        }

        private ProductManager _Manager;
        public ProductManager Manager
        {
            get { return _Manager; }
            set { _Manager = value; }
        }
        private MenuClientSubscriptionProduct _Product;
        public MenuClientSubscriptionProduct Product
        {
            get { return _Product; }
            set { _Product = value; }
        }
        private string _ClientName;
        public string ClientName
		{
			get { return _ClientName; }
			set { _ClientName = value; }
		}
        private List<EasyLinkKVP<string, string>> _SelectableProducts;
        public List<EasyLinkKVP<string, string>> SelectableProducts
        {
            get { return _SelectableProducts; }
            set { _SelectableProducts = value; }
        }

        public DataTransferBaseJSON ParseToBaseJSON()
        {
            DataTransferBaseJSON dtbj = DataTransferBaseJSON.CreateNewTransferBase();
            dtbj.Status = true;    
            if (Manager == null)
            {
                dtbj.Status = false;
                dtbj.ErrorMessages.Add("valNotFound", "Could not find product manager for supplied ID");
            }
            if (dtbj.Status)
            {
                if (Product == null) throw new EasyLinkException(String.Format("Subscription Product for Product Manager {0} is missing in Get Product Manager bY ID", Manager.ID.ToString()));
                dtbj.Data.Add("ClientCompanyID", Manager.ClientCompanyID);
                dtbj.Data.Add("ProductID", this.Product.ID);
                dtbj.Data.Add("ClientName", ClientName);
                dtbj.Data.Add("ProductName", this.Product.Name);
                dtbj.Data.Add("Name", this.Manager.Name);
                dtbj.Data.Add("Email", this.Manager.Email);
                dtbj.Data.Add("Code", Manager.ImportCode);
                dtbj.Data.Add("Status", Manager.Status);
                dtbj.Data.Add("ProductStatus", this.Product.Status);
                dtbj.Data.Add("EmailStatus", this.Product.EmailCompletionToPropertyManager);
                dtbj.Data.Add("Products", new ProductList() { d = this.SelectableProducts });
                dtbj.Data.Add("ClientProductID", this.Product.ClientProductID);
            }
            return dtbj;
        }
    }
}
