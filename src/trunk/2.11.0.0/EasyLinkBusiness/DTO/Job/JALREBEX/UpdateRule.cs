namespace EasyLinkBusiness.DTO.Job.JALREBEX
{
    internal enum UpdateRule
    {
        Address = 1,
        Caller_Name,
        Caller_Phone,
        Member_No,
        MDT_Comment,
        Suburb,
        Postcode,
        Job_Type,
        Completion_Code,
        Join_At_Incident
    }
}
