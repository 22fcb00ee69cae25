namespace EasyLinkBusiness.DataTransformServices.CRM
{
    /// <summary>
    /// Sign-up sources (MenuMemberSource IDs) as the subscription export reads them: call scripter sessions,
    /// the public portal, partners (EasyLink users), and from EAAU on the client-portal channels (ClientCompanyUser)
    /// </summary>
    public enum eSource
    {
        CallScripter = 1,
        PublicPortal = 2,
        Partner = 3,
        EAAU = 4
    }
}
