namespace EasyLinkBusiness.CRMData
{
    public enum MemberSource
    {
        CallScripter = 1,
        PublicPortal = 2,
        EasyLinkUser = 3
    }

    public enum ScriptStepDataType
    {
        Yes_No = 1,
        TextBox,
        TextArea,
        Label,
        GenericList,
        Date,
        Time,
        SalutationList,
        StateList,
        Notes,
        Text,
        SuburbList,
        ExecuteWebServiceButton,
        PhoneNumber,
        Email,
        StreetTypeList,
        Checkbox,
        ReferralSourceList,
        LongTextPopup
    }

    public enum ClintUserGridMode
    {
        InvitedUsers = 1,
        ActiveUsers
    }

    public enum TransferType
    {
        BiDailySignup = 1,
        BiDailySummary,
        SYNOTIAChangeFile,
        MonthlySignup,
        Invoice,
        TaxReceipt,
        DailyJobList,
        SYNOTIA_Member_Details_Change_File,
        MonthlyValidation,
        MemberSMS,
        BRARETRASatisfactionSurvey,
        BRARETRADuplicateProperty,
        BRARETRACancelledSubscription,
        BRARETRAMultipleAddressChange,
        BRARETRARenewalTrigger,
        BRARETRAReminderTrigger,
        BRARETRALapseTrigger,
        BRARETRAMemberExtract,
        BRARETRADailyRCTIReconciliation,
        JALREBEXSubsImportCSV,
        JALREBEXImportErrorFile,
        BRARETRAPendingSubscriptions,
        BRARETRAMonthlyRCTIReconciliation
    }

    public enum eSortOrder
    {
        ASC = 0,
        DESC
    }
}
