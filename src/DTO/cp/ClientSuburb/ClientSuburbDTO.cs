namespace EasyLinkBusiness.DTO.cp.ClientSuburb
{
    using EasyLinkGlobals;
    using EasyLinkBusiness.CRMData;

    using EasyLinkBusiness.DTO.JSON;

    public class ClientSuburbDTO : IParseToBaseJSON
    {
        private vw_SuburbClientSuburb _SuburbData;

        public ClientSuburbDTO()
        {
        }

        public vw_SuburbClientSuburb SuburbData
        {
            get { return _SuburbData; }
            set { _SuburbData = value; }
        }

        public DataTransferBaseJSON ParseToBaseJSON()
        {
            DataTransferBaseJSON JSONData = new DataTransferBaseJSON();
            if (SuburbData == null) {
                JSONData.Status = false;
                JSONData.ErrorMessages.Add("valClientSuburbNotFound", "Client Subirb not found");
                return JSONData;
            }
            JSONData.Data.Add("ClientSuburbID", SuburbData.ID);
            JSONData.Data.Add("WEF", SuburbData.CoveredWEF.ToString("dd/MM/yyyy"));
            JSONData.Data.Add("SelectedSuburb", SuburbData.SuburbName + " " +  SuburbData.StateName + ", " + SuburbData.PostCode);
            JSONData.Status = true;
            return JSONData;
        }

    }
}
