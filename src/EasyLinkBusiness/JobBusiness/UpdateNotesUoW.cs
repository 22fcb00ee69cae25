using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using EasyLinkBusiness.JobData;
using EasyLinkGlobals;
namespace EasyLinkBusiness.JobBusiness
{
    public class UpdateNotesUoW
    {
        int mJobID;
        int mUserID;
        string mUsername;
        List<int> mNewSelected;
        List<int> mOldSelected;
        DataTable mToBeInserted;
        DataTable mToBeDeleted;

        public UpdateNotesUoW(int jobID, int userID, string userName)
        {
            mJobID = jobID;
            mUserID = userID;
            mUsername = userName;
        }

        public bool Save(List<int> selectedInclusions)
        {
            mNewSelected = selectedInclusions;
            // Get current user selection
            mOldSelected = ScheduledJobInclusions.GetJobInclusions(mJobID);


            BuildInsertKeyList();

            BuildDeleteKeyList();

            return SaveChanges();
        }

        private bool SaveChanges()
        {
            bool bSaved = false;
            using (SqlConnection myConnection = new SqlConnection(DatabaseCore.EasyBuild))
            {
                myConnection.Open();
                using (SqlTransaction myTransaction = myConnection.BeginTransaction())
                {
                    try
                    {
                        ScheduledJobInclusions.SaveNew(myConnection, myTransaction, mJobID, mUserID, mToBeInserted);
                        ScheduledJobInclusions.Delete(myConnection, myTransaction, mJobID, mToBeDeleted);
                        myTransaction.Commit();
                        bSaved = true;
                    }
                    catch (Exception ex)
                    {
                        bSaved = false;
                        myTransaction.Rollback();
                        throw ex;
                    }
                }
            }

            return bSaved;
        }

        private void BuildInsertKeyList()
        {
            mToBeInserted = Functions.CreateKeyList();

            foreach (int selected in mNewSelected)
            {
                if (mOldSelected.Find(x => x == selected) == 0)
                {
                    DataRow newDataRow = mToBeInserted.NewRow();
                    newDataRow["ID"] = selected;
                    mToBeInserted.Rows.Add(newDataRow);
                }
            }

            mToBeInserted.AcceptChanges();

        }
        private void BuildDeleteKeyList()
        {
            mToBeDeleted = Functions.CreateKeyList();

            foreach (int selected in mOldSelected)
            {
                if (mNewSelected.Find(x => x == selected) == 0)
                {
                    DataRow newDataRow = mToBeDeleted.NewRow();
                    newDataRow["ID"] = selected;
                    mToBeDeleted.Rows.Add(newDataRow);
                }
            }

            mToBeDeleted.AcceptChanges();

        }

    }
}
