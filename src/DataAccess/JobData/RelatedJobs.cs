using static EasyLinkGlobals.Enums;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace EasyLinkBusiness.JobData
{
    public class RelatedJobs
    {
        private int mID;
        private bool mLoaded;

        private int mParentJobID;
        private string mParentJobNo;
        private int mParentCount;
        private EasyLinkGlobals.Enums.JobRelationshipTypes mRelationshipType;
        private List<SiblingJob> mSiblings;

        public int ID
        {
            get
            {
                return mID;
            }
        }
        public int ParentJobID
        {
            get { return mParentJobID; }
        }
        public string ParentJobNo
        {
            get { return mParentJobNo; }
        }
        public EasyLinkGlobals.Enums.JobRelationshipTypes RelationshipType
        {
            get
            {
                return mRelationshipType;
            }
            set
            {
                mRelationshipType = value;
            }
        }
        public List<RelatedJobs.SiblingJob> SiblingJobs
        {
            get
            {
                return mSiblings;
            }
        }

        public RelatedJobs(int jobID, JobRelationshipTypes relationship)
        {
            mID = jobID;
            mRelationshipType = relationship;
            mSiblings = new List<SiblingJob>();
            mLoaded = false;
        }

        public void Load()
        {
            mSiblings.Clear();
            using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (SqlCommand cm = new SqlCommand("prSEL_EHARelatedJobsByCountParent", cn))
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.Parameters.AddWithValue("@JobID", mID);
                    cm.Parameters.AddWithValue("@RelationshipTypeID", (int)mRelationshipType);
                    SqlParameter countParam = new SqlParameter("@Count", SqlDbType.Int);
                    countParam.Direction = ParameterDirection.Output;
                    cm.Parameters.Add(countParam);

                    SqlParameter parentIDParam = new SqlParameter("@ParentJobID", SqlDbType.Int);
                    parentIDParam.Direction = ParameterDirection.Output;
                    cm.Parameters.Add(parentIDParam);

                    SqlParameter parentNoParam = new SqlParameter("@ParentJobNo", SqlDbType.VarChar, 20);
                    parentNoParam.Direction = ParameterDirection.Output;
                    cm.Parameters.Add(parentNoParam);

                    cm.Connection.Open();
                    using (SqlDataReader dr = cm.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        while (dr.Read())
                        {
                            SiblingJob sib = new SiblingJob();
                            sib.ID = Conversions.ToInteger(Interaction.IIf(Information.IsDBNull(dr["ID"]), 0, dr["ID"]));
                            sib.Status = (JobStatus)Conversions.ToInteger(Interaction.IIf(Information.IsDBNull(dr["Status"]), 0, dr["Status"]));
                            sib.JobNo = Interaction.IIf(Information.IsDBNull(dr["Job_No"]), string.Empty, dr["Job_No"]).ToString();
                            mSiblings.Add(sib);
                        }
                    }
                    mParentCount = Conversions.ToInteger(countParam.Value);
                    mParentJobID = Conversions.ToInteger(parentIDParam.Value);
                    mParentJobNo = parentNoParam.Value == null ? string.Empty : parentNoParam.Value.ToString();

                }
            }
            mLoaded = true;
        }

        public bool DoIHaveAParent()
        {
            if (!mLoaded)
                Load();

            if (mParentCount > 0)
                return true;
            return false;
        }

        public bool CanParentComplete()
        {
            if (!mLoaded)
                Load();

            if (mSiblings.Count == 1)
                return true;

            bool result = false;
            foreach (SiblingJob sib in mSiblings)
            {
                if (sib.ID == mID)
                    continue;

                if (sib.Status == JobStatus.NEW)
                {
                    result = true;
                    break;
                }
            }

            if (result)
                return false;

            return true;
        }

        public class SiblingJob
        {
            private int mID;
            private EasyLinkGlobals.Enums.JobStatus mStatus;
            private string mJobNo;

            public int ID
            {
                get { return mID; }
                set { mID = value; }
            }
            public EasyLinkGlobals.Enums.JobStatus Status
            {
                get { return mStatus; }
                set { mStatus = value; }
            }
            public string JobNo
            {
                get { return mJobNo; }
                set { mJobNo = value; }
            }

            public SiblingJob()
            { }
            public SiblingJob(int jobID, int jobStatus, string jobCode)
            {
                mID = jobID;
                mStatus = (EasyLinkGlobals.Enums.JobStatus)jobStatus;
                mJobNo = jobCode;
            }
        }
    }
}
