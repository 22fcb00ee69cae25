namespace EasyLinkGlobals
{
    public static class Enums
    {
        public enum AddMemberProductsOutcome
        {
            Success = 1,
            MemberNotFound = 2,
            MemberIsOtherClientsInsufficientPermissions = 3
        }

        public enum AllocationWorkbookStatus
        {
            TemplateDownloaded = 1,
            DownloadGenerated = 2,
            ExportWorkbook = 3,
            // ContractorAllocationDTS.WorkbookStatus sets it on a generated workbook for upload; the upload checks read DownloadGenerated
            ExportReuploadWorkbook = DownloadGenerated,
            AllocationBookletGenerated = 5,
            AllocationBooklet = AllocationBookletGenerated,
            AdvisorySent = 6,
            ScheduledForIntegration = 7,
            // ScheduleWorkbookIntegration (UpdateUploaded) sets it; the integration queue and the cancellation read ScheduledForIntegration
            UploadIntegrationComplete = ScheduledForIntegration,
            // AllocationWorkbookRepository.UpdateUploaded sets UploadIntegrationComplete
            Uploaded = UploadIntegrationComplete,
            Integrated = 9,
            // AllocationWorkbookRepository.UpdateIntegrated sets Integrated
            Implemented = Integrated,
            AgeExpired = 10,
            Cancelled = 11,
            Error = 12
        }

        public enum Application
        {
        }

        public enum AvailableExportColumns
        {
            // 1-based Excel column of the JobExportDTO property (ExcelFunctions.GetExcel hides worksheet.Column(i))
            JobAmount = 23,
            MaterialsSpend = 25,
            ProductName = 30,
            ClientMemberNo = 33
        }

        public enum CallHandlingChoices
        {
            Waiting_Email_Completion = 1
        }

        public enum ClientCompany
        {
            MELBETRA = 1,
            JalmeBex = 2,
            JalmeBexTest = 3
        }

        public enum ClientPriceTypes
        {
        }

        public enum Company
        {
            // the internal company whose client hours the job exports read (29 in the other export versions)
            ZenlaTra = 29
        }

        public enum ContactType
        {
            PersonIndividual = 1,
            PersonCommercial = 2
        }

        public enum DALDEFENContactPreference
        {
            PreferMobileOrEmailAddress = 1
        }

        public enum DALDEFENContactType
        {
            SiteContactIfAvailableElseCaller = 1,
            Caller = 2,
            AssignedTechnician = 3
        }

        public enum DigitalReceiptCompletionState
        {
            Initiated = 1
        }

        public enum DisplayType
        {
            Editable = 1,
            Viewable = 2,
            System = 3
        }

        public enum EasyBuildJobStatus
        {
        }

        public static class EBMemberSiteEnums
        {
            public enum MemberNoteType
            {
                General = 1
            }
        }

        public enum EHAApplication
        {
            EasyLink = 1,
            EasyBuild = 2,
            Engineer = 3,
            API = 4,
            CRM = 5,
            Agent = 6,
            ServiceDelivery = 7,
            Infield = 8,
            Website = 9
        }

        public enum EHAEvent
        {
            CUSTOM_MESSAGE = 1,
            // JobCommunicationQueueDS.AddManualSMSToCommunicationQueue queues the manual SMS as event 5
            ManualSMS = 5,
            // MSDAJobDS queues the en-route SMS with SMSEventID = 6
            EnRouteMessage1 = 6,
            EnRouteMessageX = 7
        }

        public enum EHAJobViewSignatureType
        {
        }

        public enum EmailSubscriptions
        {
        }

        public enum ExternalInterfaceType
        {
            None = 0,
            EasyBuild = 1,
            Solvatra_Insurance = 2,
            SYNOTIA = 3,
            Salesforce = SYNOTIA
        }

        public enum HomeScheduledPriceType
        {
            // MenuEHAHomeScheduledPriceType IDs; ClientProductDS refuses a named service whose price type is not one of them
            FixedPrice = 1,
            HourlyRate = 2,
            Quote = 3
        }

        public static class Infield
        {
            public enum WorkType
            {
                Reactive = 1,
                ManualScheduled = 2,
                WebsiteScheduled = 3,
                JobComplete = 4,
                JobRebook = 5
            }
        }

        public enum JobAttachmentTypes
        {
        }

        public enum JobCompleteUOWSaveMethod
        {
            HoldReasonOnly = 1,
            CompleteJob = 2,
            // MSDAJobDS.CompleteJob: the technician completes the job in the field
            JobContinyInfield = CompleteJob
        }

        public enum JobCompletionMaterialSpendType
        {
            Ignore = 1,
            Link = 2,
            Prohibit = 3,
            ParticipantDefinedCost = 4,
            PartNumbers = 5,
            SearchPartNumbers = 6
        }

        public enum JobCompletionState
        {
            Success = 1,
            Partial = 2,
            MaterialSpend = 3,
            Error = 4,
            InvalidJobNoCompleteFailure = 5,
            CompleteNoDocuments = 6,
            NoChangesSaved = 7,
            // JobDS.CompleteJobHierarchy sets these where JobDS.Save sets Success/Partial/MaterialSpend
            CompletedSuccess = Success,
            CompleteSuccessBuildSchedFailed = Partial,
            NotCompleteWaitingOnApprove = MaterialSpend
        }

        public enum JobCreationSource
        {
            // JobDetails: SourceID == Import matches JobSource == 1, SYNOTIA_Reallocate matches JobSource == 9
            Import = 1,
            EasyBuild = 2,
            EVBERA = 3,
            SYNOTIA_Import = 4,
            Lettermail = 5,
            PELDENOR_Lost = 6,
            ReAllocation = 7,
            WebJobCompleted = 8,
            SYNOTIA_Reallocate = 9,
            TriagePortalBRARETRA = 10,
            TriagePortalSYNOTIA = 11,
            TriagePortalEvteRix = 12,
            EHAMultichannel = 13
        }

        public enum JobDocumentType
        {
            ClientQuote = 1
        }

        public enum JobFeedbackStatus
        {
            Submitted = 1,
            Escalated = 2
        }

        public enum JobListControls
        {
            // passed to CreateDirectCopy as the new job's WorkTypeID (1 emergency, 2 scheduled)
            EHAJobControl = 1,
            ScheduledJobControl = 2,
            Quotes = 3
        }

        public enum JobListModes
        {
            AllJobsDetailMode = 1
        }

        public enum JobListStatuses
        {
            // JobList filters jv.StatusID by these, so they are JobStatus IDs
            Received = (int)JobStatus.Dispatched,
            Held = (int)JobStatus.Held,
            Qoted = (int)JobStatus.Quoted
        }

        /// <summary>
        /// The columns of the job list views (vw_EHAJobList, vw_EHAJobListHeld) that the job grid selects
        /// </summary>
        public static class JobListConsts
        {
            public static readonly string[] Fields =
            {
                "ID", "JobID", "Job_No", "JRCVD_DateTime", "CallerName", "Address", "Suburb", "JobType", "JobTypeID",
                "StatusID", "Status", "VendorID", "Vendor", "ClientCompanyID", "ClientName", "ETA"
            };
        }

        public enum JobNoteTypes
        {
            Job = 1,
            System = 2,
            Audit = 3,
            View = 4,
            MDT = 5,
            Technician = 6,
            JOB_AMOUNT = 7,
            VENDOR_PRICE = 8,
            Payment = 9,
            PaymentAttempt = 10,
            BillingCompanyProcessingPayment = 11,
            JALREBEX = 12,
            GenerateNote = 13,
            JobFeedback = 14,
            LostJob = 15,
            ModerationWorking = 16,
            VendorPostingNote = 17,
            QuoteInclusions = 18,
            WorksCopy = 19,
            UserScript = 20,
            AppointmentStatus = 21,
            AutoInput = 22,
            ManualInput = 23,
            CompleteWorksNote = 24,
            Recommendation = 25,
            EmailedCustomer = 26,
            EmergencyJobNotes = 27,
            HomeAssistInfieldAppNote = 28,
            JobCompleteRuleNotFired = 29,
            JobSystemNoteMenuOption = 30,
            MemberSubscriptionJobLinkingNote = 31,
            Rate = 32,
            SMS = 33,
            SalesforceLog = 34,
            TriageDropout = 35,
            TriageToSchedule = 36,
            VendorPrice = VENDOR_PRICE
        }

        public enum JobRelationshipTypes
        {
            NO = 0,
            Related = 1,
            SpawnedFrom = 2,
            ChildToParent = 3,
            Secondary = 4,
            JobReallocation = 5,
            WorkOrderQuote = 6,
            BuildSuccessor = 7
        }

        public enum JobStatus
        {
            // EHAJobView.Status: JobDetails writes Status = 2 on completion and Status = 4 when lost
            Dispatched = 1,
            Complete = 2,
            Completed = Complete,
            // JALREBEX reconciliation exports StatusID 2 or 3; CompleteJob treats Completed and Exported alike
            Exported = 3,
            Lost = 4,
            Cancel = 5,
            Held = 6,
            OnHold = Held,
            OnSite = 7,
            Travelling_To_Site = 8,
            Parts_Fitted_Pending_Certification = 9,
            Completion_Code_Submitted = 10,
            Lost_Awaiting_Invoice = 11,
            Job_Activity = 12,
            Accepted = 13,
            NEW = 14,
            Scheduled = 15,
            Booked = 16,
            AwaitingQuote = 17,
            AwaitingScope = 18,
            Quoted = 19
        }

        public enum JobStatusCodes
        {
            // JobDS.CompleteMultipleLostJobs completes these through JobES.SetLostJobComplete, which takes only Lost - Awaiting Invoice
            Lost = (int)JobStatus.Lost_Awaiting_Invoice
        }

        public enum JobTrackingType
        {
            InspectionReportSent = 1,
            Reschedule = 2
        }

        public enum JobTriageSearchType
        {
            PROPERTY = 1,
            VEHICLE = 2
        }

        public enum JobType
        {
            // MenuEHAJobType ID of the planned-lost job type (KPI lost job reports)
            PlannedLost = 6
        }

        public enum JobTypeAdminObject
        {
            JobType = 1,
            JobTypeGroup = 2
        }

        public enum JobTypeGroups
        {
            Quote = 1
        }

        public enum JobWorkType
        {
            // EHAJobView.WorkTypeID: 2 is scheduled works throughout JobDetails; JobDS.Save defaults to 1
            Emergency = 1,
            Scheduled = 2
        }

        public enum KPIExportType
        {
        }

        public enum KPIFrequency
        {
            Daily = 1,
            Weekly = 2,
            Monthly = 3,
            Quarterly = 4,
            Yearly = 5,
            DateSpecifiedAllIn = 6
        }

        public enum KPIMode
        {
            // MenuMemberKPI.ModeID as MemberKPIES.GetMetrics reads it: 1 total, 2 new business, 3 renewals, 4 forecast, 5 renewal summary
            Lifetime = 1,
            New = 2,
            Renewing = 3,
            Forecasting = 4,
            RenewalSummary = 5
        }

        public enum KPIs
        {
            EHAKPI_EmergencyCounts = 1,
            EHAKPI_CallTakenandDispatchCounts = 2,
            EHAKPI_CallTakenandArrivalCounts = 3,
            EHAKPI_DispatchandArrivalCounts = 4,
            EHAKPI_ArriveandCompleteCounts = 5,
            EHAKPI_ArrivalandDispatch_CallTakenandArrivalCounts = 6,
            EHAKPI_ArrivalandDispatch_ArrivalandCompleteCounts = 7,
            EHAKPI_ClassEQuotedWorksInTime = 8,
            EHAKPI_CompletedJobCounts = 9,
            EHAKPI_FullRepairCounts = 10,
            EHAKPI_FirstTimeFixCounts = 11,
            EHAKPI_AverageonSite = 12,
            EHAKPI_AverageResponseTimes = 13,
            EHAKPI_ETAChangeCounts = 14,
            EHAKPI_JobComplaints = 15,
            EHAKPI_IncidentRate = 16,
            EHAKPI_QuotedWorksInTime = 17,
            EHAKPI_SalesConversion = 18,
            EHAKPI_LostJobCounts = 19,
            EHAKPI_LostJobPercentage = 20,
            EHAKPIEmerResponseTimes = 21,
            EHAKPINonEmerResponseTimes = 22,
            EHAKPIArrivalandCompleteCounts = 23,
            EHAKPIDispatchedTimesCounts = 24,
            EHAKPISuccessfulQuotesCounts = 25,
            EHAKPISuccessfulQuotesEmerCounts = 26,
            EHAKPISuccessfulQuotesNonEmerCounts = 27,
            Allocations = 28,
            WRCollect = 29,
            WRDeliver = 30,
            WRServiced = 31,
            WROpen = 32,
            DRCollect = 33,
            DRDeliver = 34,
            DROpen = 35,
            DRServiced = 36,
            CollectVolume = 37,
            DeliverVolume = 38
        }

        public enum LostJobReasons
        {
            ResolveOverPhone = 1,
            SupplierPaymentAbortedClosingTheIncident = 2
        }

        public enum MemberAddressOccupanceType
        {
            Member = 1
        }

        public enum MemberBillingAddressType
        {
            MailingAddress = 1
        }

        public enum MemberCancelOutcome
        {
            SUCCESS = 1,
            FAILURE = 2,
            CLIENT_MISMATCH = 3,
            INCORRECT_SUBSCRIPTIONS = 4,
            MEMBER_CLIENT_MISMATCH = 5,
            ALREADY_CANCELLED = 6
        }

        public enum MemberNoteTypes
        {
            Payment = 1
        }

        public enum MemberRenewalAddressChangeType
        {
            PostUpdateRenewalAddress = 1
        }

        public enum MemberRenewalOutcome
        {
            Success = 1,
            MemberNotFound = 2,
            UnauthorisedClient = 3,
            AlreadyRenewed = 4,
            Other = 5
        }

        public enum MembershipLevel
        {
            Member = 1
        }

        public enum MemberSource
        {
            // as EasyLinkBusiness.CRMData.MemberSource; DiscountVoucherCodeES uses 2 for the public website
            CallScripter = 1,
            PublicPortal = 2,
            EasyLinkUser = 3
        }

        public enum MemberSubscriptionActivationOutcome
        {
            Activated = 1,
            ActivatedRenewal = 2,
            ActivatedRenewalAndJoin = 3,
            MemberNotFound = 4,
            UnauthorisedClient = 5,
            MemberProductNotFound = 6,
            MemberProductOfWrongMember = 7,
            Unactionable = 8
        }

        public enum MemberUnRenewOutcome
        {
            SUCCESS = 1,
            FAILURE = 2,
            CLIENT_MISMATCH = 3,
            INCORRECT_SUBSCRIPTIONS = 4,
            MEMBER_CLIENT_MISMATCH = 5,
            ALREADY_RENEWED = 6
        }

        public enum MemberUpdateOutcome
        {
            Success = 1,
            MemberNotFound = 2,
            InsufficientPermissions = 3,
            ProductsNotMatched = 4,
            MemberMismatch = 5,
            AddressesNotMatched = 6,
            NothingToUpdate = 7
        }

        public enum MenuItemType
        {
        }

        public enum PasswordStrength
        {
            // ordered scale: UserDS rejects anything below Strong
            Blank = 0,
            VeryWeak = 1,
            Weak = 2,
            Medium = 3,
            Strong = 4,
            VeryStrong = 5
        }

        public static class PaymentGateway
        {
            public enum PaymentFlowMethod
            {
                eGateDR = 1,
                eGateMerchantAccount = 2
            }

            public enum SuccessCode
            {
            }
        }

        public enum PriceTypes
        {
            // one tier, three spellings: EHAProductConfigurationAS (Normal/After_Hours/Weekend -> D/N/P), Vendor (InHours/OutHours/PublicHoliday), JobInvoiceRepository (BusinessHours)
            Normal = 1,
            After_Hours = 2,
            Weekend = 3,
            RatePerHour = 4,
            InfieldManualScheduled = 5,
            BusinessHours = Normal,
            InHours = Normal,
            OutHours = After_Hours,
            PublicHoliday = Weekend
        }

        public enum QuoteIntegrationMode
        {
            QuoteAccepted = 1,
            QuoteRejected = 2,
            OverwriteExistingEntries = 3,
            // the default: JobQuoteDS.AddNewVariation and MSDAJobDS.AddJobVariation pass new QuoteIntegrationMode() to add a variation
            // without touching the job's prices (AcceptVariation accepts it later)
            Discrete = 0,
            // JobQuoteDS.SetQuoteStateOnJob repeats JobQuote.IntegrateQuoteInToJobPrices under these names
            Accept = QuoteAccepted,
            Reject = QuoteRejected
        }

        public enum QuoteIntegrationSource
        {
            Manual = 1,
            Variation = 2,
            InProcessing = 3
        }

        public enum QuoteItemType
        {
            Other = 1,
            // MSDAJobDS.GetInfieldVariations reads labour as QuoteItemTypeID 2 and parts as 3
            InfieldLabour = 2,
            InfieldPart = 3,
            CallOut = 4,
            PreliminaryWork = 5,
            FreeformItem = 6,
            Administration = 7,
            VendorQuote = 8,
            VendorLabour = 9,
            VendorMaterial = 10,
            SetPrice = 11
        }

        public enum RelationshipTypes
        {
            PayFor = 1
        }

        public enum ScheduledJobPaymentType
        {
        }

        public enum ScheduledJobPriceType
        {
        }

        public enum SearchOverrideType
        {
            Suburb = 1
        }

        public enum SessionTokenState
        {
            Active = 1,
            NoTokenFound = 2,
            Expired = 3,
            PermissionDenied = 4
        }

        public enum States
        {
            // EasyBuildAS.GetStateSymbol treats 9 and 14-28 as New Zealand
            Australia = 1,
            NewSouthWales = 2,
            NorthernTerritory = 3,
            Queensland = 4,
            SouthAustralia = 5,
            Tasmania = 6,
            Victoria = 7,
            WesternAustralia = 8
        }

        public enum SystemHealthStatus
        {
            // SystemHealthES sets StatusID 1 on success and 2 on failure
            Good = 1,
            Error = 2,
            Critical = 3,
            Warning = 4
        }

        public enum SystemHealthType
        {
            ProcessingPump = 1
        }

        public enum UserHistoryChangeAction
        {
            // UserES.HistoryAction writes the same EHAUserPermissionHistory.Action: Added = 1, Removed = 2
            PermissionAdded = 1,
            PermissionRemoved = 2,
            Subscribed = 3,
            Unsubscribed = 4
        }

        public enum UserMode
        {
            // UserPermissionHistoryRepository: mode 1 = users without EHAUserAPI, 2 = API users; UserRepository tests EasyReview/EasyBuild the same way
            Normal = 1,
            API = 2,
            EasyReview = Normal,
            EasyBuild = API
        }

        public enum UserPermissionHeaders
        {
            // MenuEHAUserPermissionHeader IDs; UserAdminPermissions rejects a header not named here
            Jobs = 1,
            Administration = 2,
            Infield = 3,
            Triage = 4
        }

        public enum UserPermissions
        {
            ViewJobList = 1,
            JobList = 2,
            ViewClientsJobStats = 3,
            ViewClientProducts = 4,
            ViewPerformanceDashboard = 5,
            ViewFindAJob = 6,
            ViewCreateJob = 7,
            AnonymousManageUsers = 8,
            Config_AllocationAdmin_UploadWorkbooks = 9,
            InfieldAppAccess = 10,
            Triage_Braretra01 = 11,
            Triage_Synotia01 = 12,
            Triage_EvteRix01 = 13,
            Triage_Client01 = 14
        }

        public enum VendorAvailabilityChecks
        {
            VendorStatus = 1,
            VendorClassification = 2,
            OutstandingVendorFeedback = 3,
            VendorAvailability = 4,
            VendorOHS = 5,
            VendorCertsOHS = 6
        }

        public enum VendorKPIs
        {
            // VendorPerformance reads columns "KPI" + (int)kpi; KPI1 is arrival, KPI2 full repair
            ArrivalTime = 1,
            FirstFullRepairTime = 2
        }

        public enum VendorPerformanceTrend
        {
            Unknown = 1,
            Up = 2,
            Down = 3
        }

        public enum WorkTypes
        {
            // MenuEHAWorkType IDs; 1 and 2 are JobWorkType.Emergency and Scheduled
            REPAIR = 3,
            IT_Installation = 4
        }
    }
}
