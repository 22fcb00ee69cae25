namespace EasyLinkBusiness.DTO.Job
{
    internal class TokenisedMessageForMMS
    {
        #region constructor
        public TokenisedMessageForMMS()
        { }
        #endregion constructor

        #region properties
        public string MMSContent { get; set; }
        public string MMSSubject { get; set; }
        #endregion properties

    }
}
