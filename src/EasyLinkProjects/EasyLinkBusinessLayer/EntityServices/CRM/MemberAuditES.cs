using System;
using EasyLinkBusiness.CRMData;
using UOWPatternLib;


namespace EasyLinkBusiness.EntityServices.CRM
{
    public class MemberAuditES : EntityServiceMC<MemberAudit>
    {
        public MemberAuditES(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        protected internal MemberAudit AddNewAuditRecord(string tableName, string columnName, int keyValue, string oldValue,
            string newValue, int UserID, string process)
        {

            if (string.IsNullOrWhiteSpace(oldValue) && string.IsNullOrWhiteSpace(newValue)) return null;
            else
            {
                MemberAudit memberAudit = new MemberAudit();
                memberAudit.ApplicationID = 1;
                memberAudit.ColumnName = columnName;
                memberAudit.InsertedByID = UserID;
                memberAudit.InsertedDate = DateTime.Now;
                memberAudit.NewValue = newValue;
                memberAudit.OldValue = oldValue;
                memberAudit.PrimaryKeyValue = keyValue;
                memberAudit.TableName = tableName;
                memberAudit.TransferItemID = null;
                memberAudit.Process = process;

                base.Context<EasyBuildClientEntities>().MemberAudit.Add(memberAudit);

                return memberAudit;
            }
        }
    }
}
