namespace EasyLinkBusiness
{
    #region Events
    public delegate void EasyLinkError(object sender, GenericErrorEventArgs e);

    public delegate void EasyLinkID(object sender, GenericIntegerEventArgs e);

    public delegate void EasyLinkMessage(object sender, GenericMessageEventArgs e);
    #endregion    
}
