namespace EasyLinkBusiness.CRMData
{
    public class ForeignKeys
    {
        public class ForeignKey
        {
            public string ParentTableName;
            public string ParentColumnName;
            public string ChildContainerName;
            public string ChildContainerNamespace;
            public string ChildTableName;
            public string PrimaryKeyColumnName;
            public string DisplayDataColumnName;
        }

        public static ForeignKey[] ForeignKeyArray = new ForeignKey[] {                
                    new ForeignKey
                    {
                        ChildContainerNamespace = "EasyLinkBusiness.Models",
                        ChildContainerName = "EasyBuildCoreEntities",
                        ParentTableName = "MemberAddress",
                        ParentColumnName = "SuburbID",
                        PrimaryKeyColumnName = "ID",
                        DisplayDataColumnName = "Name",
                        ChildTableName = "MenuCountryStateCitySuburb"
                    },
                    new ForeignKey
                    {
                        ChildContainerNamespace = "EasyLinkBusiness.Models",
                        ChildContainerName = "EasyBuildCoreEntities",
                        ParentTableName = "MemberProduct",
                        ParentColumnName = "ReferralSourceID",
                        PrimaryKeyColumnName = "ID",
                        DisplayDataColumnName = "Name",
                        ChildTableName = "MenuReferralSource"
                    },
                    new ForeignKey
                    {
                        ChildContainerNamespace = "EasyLinkBusiness.Models",
                        ChildContainerName = "EasyBuildCoreEntities",
                        ParentTableName = "MemberAddress",
                        ParentColumnName = "StreetTypeID",
                        PrimaryKeyColumnName = "ID",
                        DisplayDataColumnName = "Name",
                        ChildTableName = "MenuStreetType"
                    },
                    new ForeignKey
                    {
                        ChildContainerNamespace = "EasyLinkBusiness.CRMData",
                        ChildContainerName = "EasyBuildClientEntities",
                        ParentTableName = "Member",
                        ParentColumnName = "PrimaryContactMethodID",
                        PrimaryKeyColumnName = "ID",
                        DisplayDataColumnName = "Name",
                        ChildTableName = "MenuContactMethod"
                    },                    
                    new ForeignKey
                    {
                        ChildContainerNamespace = "EasyLinkBusiness.Models",
                        ChildContainerName = "EasyBuildCoreEntities",
                        ParentTableName = "Member",
                        ParentColumnName = "SalutationID",
                        PrimaryKeyColumnName = "ID",
                        DisplayDataColumnName = "Name",
                        ChildTableName = "MenuSalutation"
                    },
                    new ForeignKey
                    {
                        ChildContainerNamespace = "EasyLinkBusiness.CRMData",
                        ChildContainerName = "EasyBuildClientEntities",
                        ParentTableName = "MemberProduct",
                        ParentColumnName = "ClientSubscriptionProductID",
                        PrimaryKeyColumnName = "ID",
                        DisplayDataColumnName = "Name",
                        ChildTableName = "MenuClientSubscriptionProduct"
                    },
                    new ForeignKey
                    {
                        ChildContainerNamespace = "EasyLinkBusiness.CRMData",
                        ChildContainerName = "EasyBuildClientEntities",
                        ParentTableName = "MemberProduct",
                        ParentColumnName = "ClientStatusID",
                        PrimaryKeyColumnName = "ID",
                        DisplayDataColumnName = "ClientStatus",
                        ChildTableName = "MenuClientMembershipStatus"
                    },
                    new ForeignKey
                    {
                        ChildContainerNamespace = "EasyLinkBusiness.CRMData",
                        ChildContainerName = "EasyBuildClientEntities",
                        ParentTableName = "MemberAddress",
                        ParentColumnName = "BillingAddressTypeID",
                        PrimaryKeyColumnName = "ID",
                        DisplayDataColumnName = "TypeName",
                        ChildTableName = "MenuMemberBillingAddressType"
                    },

                    new ForeignKey
                    {
                        ChildContainerNamespace = "EasyLinkBusiness.CRMData",
                        ChildContainerName = "EasyBuildClientEntities",
                        ParentTableName = "MemberAddress",
                        ParentColumnName = "AddressOccupanceTypeID",
                        PrimaryKeyColumnName = "ID",
                        DisplayDataColumnName = "Name",
                        ChildTableName = "MenuAddressOccupanceType"
                    }
        };
    }
}
