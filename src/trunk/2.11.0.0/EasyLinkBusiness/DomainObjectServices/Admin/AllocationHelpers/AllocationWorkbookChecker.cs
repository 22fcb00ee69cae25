namespace EasyLinkBusiness.DomainObjectServices.Admin.AllocationHelpers
{
    /// <summary>
    /// The steps of the allocation workbook validation workflow
    /// </summary>
    public enum AllocationWorkbookValidationWorkflow
    {
        ExcelCheck = 1,
        WorkbookCheck,
        TabPageCheck,
        VendorCheck,
        PageSuburbCheck,
        AllocationSuburbCheck,
        AllocationJTGCheck,
        JaggedProfileCheck,
        IntegrationCheck
    }
}
