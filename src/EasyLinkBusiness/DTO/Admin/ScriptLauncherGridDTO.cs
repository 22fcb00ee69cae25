namespace EasyLinkBusiness.DTO.Admin
{
    /// <summary>
    /// A script launcher entry (EHAScriptLauncher) in the script launcher grid
    /// </summary>
    public class ScriptLauncherGridDTO
    {
        public int ID { get; set; }
        public string ClientCompanyName { get; set; }
        public int ListOrder { get; set; }
        public bool Status { get; set; }
        public string ProblemDescription { get; set; }
        public string Workflow { get; set; }
    }
}
