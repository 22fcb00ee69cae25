using System.Collections.Generic;
using System.Linq;
using EasyLinkBusiness.Models;
using EasyLinkGlobals;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository.Job;
using EasyLinkBusiness.Utilities;
using EasyLinkBusiness.DataAccess.Repository.Admin;

namespace EasyLinkBusiness.DTO.Job
{
    public class JobCompleteDataDTO
    {
        private int mJobID;
        private string mJobNo;
        private bool mIsMaterials = false;
        private string mJcCode;
        private decimal mMaterialSpend = 0m;
        private int mJobTypeID;
        private int mJobTypeGroupID;
        private bool mCertificate;
        private List<EasyLinkKVP<int, int>> mParts;
        private int mClientID;

        public JobCompleteDataDTO()
        {
        }

        public int JobID
        {
            get { return mJobID; }
            set { mJobID = value; }
        }

        public string JobNo
        {
            get { return mJobNo; }
            set { mJobNo = value; }
        }

        public bool IsMaterialSpend
        {
            get { return mIsMaterials; }
            set { mIsMaterials = value; }
        }

        public string JcCode
        {
            get { return mJcCode; }
            set { mJcCode = value; }
        }

        public decimal MaterialSpend
        {
            get { return mMaterialSpend; }
            set { mMaterialSpend = value; }
        }

        public int JobTypeID
        {
            get { return mJobTypeID; }
            set { mJobTypeID = value; }
        }

        public int JobTypeGroupID
        {
            get { return mJobTypeGroupID; }
            set { mJobTypeGroupID = value; }
        }

        public bool Certificate
        {
            get { return mCertificate; }
            set { mCertificate = value; }
        }

        public List<EasyLinkKVP<int, int>> PartsList
        {
            get { return mParts; }
            set { mParts = value; }
        }

        public int ClientCompanyID
        {
            get { return mClientID; }
            set { mClientID = value; }
        }

        public static JobCompleteDataDTO CreateFromJob(int jobID)
        {
            JobCompleteDataDTO data = new JobCompleteDataDTO();
            return data.BuildFromJob(jobID);
        }

        private JobCompleteDataDTO BuildFromJob(int jobID)
        {
            JobCompleteDataDTO data = null;
            using (UnitOfWorkMC context = new UnitOfWorkMC())
            {
                JobRepository repoJob = new JobRepository(context);
                JobTypeRepository repoJobType = new JobTypeRepository(context);
                data = repoJob.GetQueryByID(jobID)
                    .Select(j => new JobCompleteDataDTO
                    {
                        Certificate = (j.Certificate == null ? false : j.Certificate.Value),
                        ClientCompanyID = (j.ClientCompanyID == null ? 0 : j.ClientCompanyID.Value),
                        JcCode = j.JC_Code,
                        JobID = j.ID,
                        JobNo = j.Job_No,
                        JobTypeID = (j.JobTypeID == null ? 0 : j.JobTypeID.Value),
                        MaterialSpend = (j.MaterialSpend == null ? 0 : j.MaterialSpend.Value),
                    })
                    .FirstOrDefault();
                if (data == null) return null;

                data.JobTypeGroupID = repoJobType.GetQueryByID(data.JobTypeID)
                    .Select(jt => (jt.JobTypeGroupID == null ? 0 : jt.JobTypeGroupID.Value))
                    .FirstOrDefault();
            }

            // determine material spend
            if (data.MaterialSpend > 0)
                data.IsMaterialSpend = true;

            data.PartsList = null;
            return data;
        }
    }
}
