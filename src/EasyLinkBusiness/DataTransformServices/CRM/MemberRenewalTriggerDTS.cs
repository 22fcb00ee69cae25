using EasyLinkBusiness.CRMData;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository;
using EasyLinkBusiness.DataAccess.Repository.CRM;
using EasyLinkBusiness.DataTransformServices.ReportGeneration;
using EasyLinkBusiness.DTO.CRM;
using EasyLinkBusiness.Utilities;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.IO;
using EasyLinkGlobals;

namespace EasyLinkBusiness.DataTransformServices.CRM
{
    /// <remarks>
    /// Required as a base to ensure continuity with Membership Renewal Notification and Adhoc processes.  For example Affinity Automatch is done off this
    /// service
    /// </remarks>
    public class MemberRenewalTriggerDTS : IDataTransFormService, IDataTransformMemberBased
    {
        //* this is a specific list of products required for the export
        private List<int> mMemberProductList;
        private int mUserID;
        // this is the storage of data appropriate to the export during the first stage of the process
        // a simple way to avoid reprocessing when multiple exports are run from this transform.
        private List<BRARETRARenewalTransferFileDTO> mBaseData;

        private RenewalTriggerParameters mParams;
        private int mSeqOut;

        /// <summary>
        /// Required for specific products exports only for it to be passed to MSAutomateServiceManager which requires the extractID and hence this handles one ID being generated before the process is run.
        /// </summary>
        public List<int> MemberProductList { get { return mMemberProductList; } set { mMemberProductList = value; } }
        public int UserID { get { return mUserID; } set { mUserID = value; } }
        public List<BRARETRARenewalTransferFileDTO> BaseData { get { return mBaseData; } }
        public RenewalTriggerParameters Params { get { return mParams; } }

        public int SequenceOut { get { return mSeqOut; } }

        private List<int> _MemberIDList;
        public List<int> MemberIDList { get { return _MemberIDList; } }

        private const int PageSize = 1000;


        /// <summary>
        /// Given the flexible nature of this service it is unlikely that this will be scheduled.
        /// </summary>
        public bool CanBeScheduled { get { return false; } }

        /// <summary>
        /// The value expects a userID if the service is run through a UI but it can be any number for schedule services
        /// </summary>
        public MemberRenewalTriggerDTS(int userID)
        {
            mMemberProductList = new List<int>();
            mUserID = userID;
            mParams = new RenewalTriggerParameters();
            mParams.SuperType = mParams.GetType().AssemblyQualifiedName;
            mParams.UserRequested = false;
            mSeqOut = 0;
        }

        /// <summary>
        /// Constructor contains no user ID.  This is practically useful only for managing a static instance of the service.  This constructor is referenced by
        /// DataTransformServiceFactory.GetService(
        /// </summary>
        public MemberRenewalTriggerDTS()
        {
            mMemberProductList = new List<int>();
            mUserID = 0;
            mParams = new RenewalTriggerParameters();
            mParams.SuperType = mParams.GetType().AssemblyQualifiedName;
            mParams.UserRequested = false;
            mSeqOut = 0;
        }

        /// <summary>
        /// Uses the parameters passed in to determine how to run and with which settings.
        /// </summary>
        /// <param name="params">This must be a RenewalTriggerParameters object.</param>
        /// <returns>File contents as a string</returns>
        public string GenerateTransformAsCSV(IDataTransformParameters @params)
        {
            if (@params is RenewalTriggerParameters)
                mParams = (RenewalTriggerParameters)@params;
            else
            {
                throw new InvalidCastException("The parameters passed in are not of the correct type");
            }

            // userrequested does not have to have a true value for a userId to be passed in.
            if (UserID == 0)
                UserID = mParams.UserID;

            if (mParams.UseInternalProductList)
            {
                GenerateDTOfromInteralList();
                return GetCSV();
            }
            else
            {
                // this is the fork that allow the generic base to be used for filtered product lists or cancelled memberships for example
                throw new NotImplementedException();
            }
        }

        public byte[] GenerateTransformAsExcel(IDataTransformParameters @params)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// WARNING this function must be updated at certain points for the relevant service,
        /// Provide a standard class for accessing all the parameters for the relevant Data Transform service implemented in an UI
        /// </summary>
        /// <returns>An IDataTractionParameter inplementing <typeparamref name="RenewalTriggerParameters"/></returns>
        public IDataTransformParameters CreateParameterObject()
        {
            RenewalTriggerParameters args = new RenewalTriggerParameters();
            args.SuperType = args.GetType().AssemblyQualifiedName;
            args.UserRequested = false;

            return args;
        }

        public Type GetParameterType()
        {
            return typeof(RenewalTriggerParameters);
        }


        private List<BRARETRARenewalTransferFileDTO> GenerateDTOfromInteralList()
        {
            List<BRARETRARenewalTransferFileDTO> result = new List<BRARETRARenewalTransferFileDTO>();//Adhoc

            using (var choice = UnitOfWorkMC.CreateUOWinExportMode())
            {
                MemberProductRepository mpRepo = new MemberProductRepository(choice);
                MemberAuditRepository auditRepo = new MemberAuditRepository(choice);
                MenuClientSubscriptionProductRepository subProdRepo = new MenuClientSubscriptionProductRepository(choice);
                MenuClientMembershipStatusRepository membershipStatusRepo = new MenuClientMembershipStatusRepository(choice);

                // the There 2 lists are  never going to be large, even a client with 6 million members should only have 
                // 1000's of these values, loading these lists in cache and re-using them improves performance and reduces
                // database lookups.
                List<MenuClientSubscriptionProduct> mpList = subProdRepo.GetQueryByClient(mParams.ClientCompanyID).AsNoTracking().ToList();
                List<MenuClientMembershipStatus> msList = membershipStatusRepo.GetQueryByClientCompanyID(mParams.ClientCompanyID).AsNoTracking().ToList();

                _MemberIDList = new List<int>();

                // Step 1 --- Generate the Base Data ---

                int MAX_ITERATIONS = (int)Math.Round(Math.Truncate((double)(mMemberProductList.Count + PageSize - 1) / PageSize));
                int SequenceStart = mParams.SequenceStart;

                //** the main records for the membership export **
                for (int IDX = 1; IDX <= MAX_ITERATIONS; IDX++)
                {
                    var page = (IDX - 1) * PageSize;

                    var pageIDs = mMemberProductList.Skip(page).Take(PageSize).ToList();
                    List<BRARETRARenewalTransferFileDTO> pageResult = (from mp in mpRepo.GetQuery().AsNoTracking()
                                     where pageIDs.Contains(mp.ID) && mp.MembershipRenewalDate.HasValue
                                     select new BRARETRARenewalTransferFileDTO()
                                     {
                                         NotificationType = mParams.NotificationType,
                                         ClubMembershipNumber = mp.Member.ClientMemberNumber,
                                         SubscriberID = mp.MemberID,
                                         PolicyID = mp.ID,
                                         RealProductID = mp.ClientSubscriptionProductID,
                                         // ProductID & name assigned by iteration
                                         ClientStatusID = mp.ClientStatusID,
                                         SubscriptionEndDate = mp.MembershipRenewalDate.Value, // nullable, but wont be in this case
                                         AddressIDs = mp.MemberAddress.Select(a => a.ID).ToList()
                                     }
                                     ).ToList();


                    foreach (BRARETRARenewalTransferFileDTO item in pageResult)
                    {
                        item.Sequence = SequenceStart;
                        SequenceStart++;
                        // ProductID = SubscriptionProductID
                        MenuClientSubscriptionProduct subProd = mpList.Where(mp => mp.ID == item.RealProductID).FirstOrDefault();

                        if (subProd != null)
                        {
                            item.ProductID = subProd.ClientProductID;
                            item.Product = subProd.Name;
                        }

                        if (item.ClientStatusID.HasValue)
                            item.Status = msList.Where(ms => ms.ID == item.ClientStatusID.Value).Select(ms => ms.ClientStatus).FirstOrDefault();

                        item.LastModified = auditRepo.GetQueryByMemberProductIDandAssociatedObject(item.SubscriberID, item.PolicyID, item.AddressIDs).Max(au => (DateTime?)au.InsertedDate);

                        _MemberIDList.Add(item.SubscriberID);
                    }
                    result.AddRange(pageResult);

                }
                mSeqOut = SequenceStart;
            }

            _MemberIDList = _MemberIDList.Distinct().ToList();

            mBaseData = result;
            return result;
        }

        private string GetCSV()
        {
            var sb = new StringBuilder();

            if (mParams.GenerateHeader)
            {
                sb.Append(PropertyHelper<BRARETRARenewalTransferFileDTO>.GetPropertyAttributeValue(p => p.Sequence, (ColumnAttribute a) => a.Name));
                sb.Append(",");
                sb.Append(PropertyHelper<BRARETRARenewalTransferFileDTO>.GetPropertyAttributeValue(p => p.NotificationType, (ColumnAttribute a) => a.Name));
                sb.Append(",");
                sb.Append(PropertyHelper<BRARETRARenewalTransferFileDTO>.GetPropertyAttributeValue(p => p.ClubMembershipNumber, (ColumnAttribute a) => a.Name));
                sb.Append(",");
                sb.Append(PropertyHelper<BRARETRARenewalTransferFileDTO>.GetPropertyAttributeValue(p => p.SubscriberID, (ColumnAttribute a) => a.Name));
                sb.Append(",");
                sb.Append(PropertyHelper<BRARETRARenewalTransferFileDTO>.GetPropertyAttributeValue(p => p.PolicyID, (ColumnAttribute a) => a.Name));
                sb.Append(",");
                sb.Append(PropertyHelper<BRARETRARenewalTransferFileDTO>.GetPropertyAttributeValue(p => p.ProductID, (ColumnAttribute a) => a.Name));
                sb.Append(",");
                sb.Append(PropertyHelper<BRARETRARenewalTransferFileDTO>.GetPropertyAttributeValue(p => p.Product, (ColumnAttribute a) => a.Name));
                sb.Append(",");
                sb.Append(PropertyHelper<BRARETRARenewalTransferFileDTO>.GetPropertyAttributeValue(p => p.Status, (ColumnAttribute a) => a.Name));
                sb.Append(",");
                sb.Append(PropertyHelper<BRARETRARenewalTransferFileDTO>.GetPropertyAttributeValue(p => p.SubscriptionEndDateFormatted, (ColumnAttribute a) => a.Name));
                sb.Append(",");
                sb.Append(PropertyHelper<BRARETRARenewalTransferFileDTO>.GetPropertyAttributeValue(p => p.LastModifiedFormatted, (ColumnAttribute a) => a.Name));
                sb.AppendLine();
            }

            // product detail
            foreach (var item in mBaseData)
            {
                sb.AppendFormat("{0},{1},{2},{3},{4},{5},{6},{7},{8},{9}",
                item.Sequence.ToString(),
                item.NotificationType,
                item.ClubMembershipNumber,
                item.SubscriberID.ToString(),
                item.PolicyID.ToString(),
                item.ProductID.ToString(),
                Utilities.StringHelper.ToCSVField(item.Product),
                Utilities.StringHelper.ToCSVField(item.Status),
                item.SubscriptionEndDateFormatted,
                item.LastModifiedFormatted
                );
                sb.AppendLine();
            }

            return sb.ToString();
        }

        #region config

        /// <summary>
        /// This class acts as a container for all the parameters required by this service to be run given the scenarios presented by this process
        /// </summary>
        /// <remarks>
        /// The relationship between a process and parameters class is currently 1 to many but this is probably the exception because it deals with a process which is unusualy configured.
        /// The process defines this object so you could create your own params object from in your calling application.
        /// </remarks>
        public class RenewalTriggerParameters : IDataTransformParameters
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private string _Filename;
            public string Filename
            {
                get => _Filename;
                set => _Filename = value;
            }

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private bool _GenerateHeader;
            public bool GenerateHeader
            {
                get => _GenerateHeader;
                set => _GenerateHeader = value;
            }

            /// <summary>
            /// This must be fully qualified class name of the Params class as per the interface instruction. 
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private string _SuperType;
            public string SuperType
            {
                get => _SuperType;
                set => _SuperType = value;
            }

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private bool _UserGenerated;
            public bool UserRequested
            {
                get => _UserGenerated;
                set => _UserGenerated = value;
            }

            /// <summary>
            /// Controls if MemberProductList is to be used instead of the product of a search
            /// </summary>
            /// <remarks>
            /// Ideally this should be the default option where possible because it will cut down on time for very little effort.  UI Design will need to be changed
            /// to accommodate this change though.
            /// </remarks>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private bool _UseInternalProductList;
            public bool UseInternalProductList
            {
                get => _UseInternalProductList;
                set => _UseInternalProductList = value;
            }

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private string _NotificationType;
            public string NotificationType
            {
                get => _NotificationType;
                set => _NotificationType = value;
            }

            /// <summary>
            /// The first sequence for output.  Use in conjungtion with MSAutomateServiceManager and its Adhock Service helper where multiple exports are run.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private int _SequenceStart;
            public int SequenceStart
            {
                get => _SequenceStart;
                set => _SequenceStart = value;
            }

            /// <summary>
            /// The Client Product List selection depends upon the client which is often a many to many.  A new implementation is required to handle p6 and no one was made available to implement this ahc request.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private int _ClientCompanyID;
            public int ClientCompanyID
            {
                get => _ClientCompanyID;
                set => _ClientCompanyID = value;
            }

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private int _UserID;
            public int UserID
            {
                get => _UserID;
                set => _UserID = value;
            }

            public RenewalTriggerParameters()
            {

            }

            /// <summary>
            /// Builds the output file name from the report settings
            /// </summary>
            /// <param name="reportSettings"></param>
            /// <param name="extractGenerationTimestamp"></param>
            /// <returns></returns>
            public IDataTransformParameters CreateParametersFromReportSettings(ReportGenerationSettings reportSettings, DateTime extractGenerationTimestamp)
            {

                reportSettings.FileName = reportSettings.FileName.Replace(".CSV", string.Empty).Replace(".XLSX", string.Empty).Replace(".XLS", string.Empty);

                if (reportSettings.RunDateInFilename)
                    reportSettings.FileName = string.Format(reportSettings.FileName + "_{0}", extractGenerationTimestamp.ToString("dd_MMM_yyyy"));

                if (reportSettings.ExtractAsCSV)
                {
                    reportSettings.FileName = reportSettings.FileName + ".CSV";
                }
                else
                {
                    reportSettings.FileName = reportSettings.FileName + ".XLSX";
                }

                Filename = reportSettings.FileName;

                return this;
            }

            /// <summary>
            /// serialize the public properties of this class, is used for storing these parameters for later retrieval and use in SP_PersistJob
            /// </summary>
            /// <returns>the content of the public properties in XML format</returns>
            public string Serialize()
            {
                var serializer = new XmlSerializer(this.GetType());
                using (StringWriter textWriter = new StringWriter())
                {
                    serializer.Serialize(textWriter, this);
                    return textWriter.ToString();
                }
            }
        }

        #endregion
    }


}
