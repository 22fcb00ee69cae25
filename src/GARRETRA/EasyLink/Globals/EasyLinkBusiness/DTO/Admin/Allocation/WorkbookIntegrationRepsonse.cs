namespace EasyLinkBusiness.DTO.Admin.Allocation
{
    /// <summary>
    /// Represents the response from a request to process workbook data
    /// </summary>
    public class WorkbookIntegrationRepsonse
    {
        /// <summary>
        /// True if the workbook integration process has been started
        /// </summary>
        public bool IsStarted
        {
            get { return _IsStarted; }
            set { _IsStarted = value; }
        }

        /// <summary>
        /// True if the integration process has completed its tasks
        /// </summary>
        public bool IsCompleted
        {
            get { return _IsCompleted; }
            set { _IsCompleted = value; }
        }

        /// <summary>
        /// True is an unhandled error occured during the process
        /// </summary>
        public bool IsErrored
        {
            get { return _IsErrored; }
            set { _IsErrored = value; }
        }

        /// <summary>
        /// A message outlining the status of the request
        /// </summary>
        public string Message
        {
            get { return _Message; }
            set { _Message = value; }
        }

        /// <summary>
        /// Is True if the allocation data was changed during the LiveAllocation Event. Therefore
        /// the EHA Message data needs to be updated before the client workbook integration process
        /// is completed.
        /// </summary>
        /// <remarks>For situations when the EHA message has not yet been sent this value will be false.
        /// NB: It indicates only that the allocation data for existing EHA messages has changed. </remarks>
        public bool AllocationDataChanged
        {
            get { return _AllocationDataChanged; }
            set { _AllocationDataChanged = value; }
        }

        #region "Member Variables"

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _IsStarted;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _IsCompleted;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _IsErrored;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Message;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _AllocationDataChanged;
        #endregion

        public WorkbookIntegrationRepsonse()
        {
            this.IsStarted = false;
            this.IsCompleted = false;
            this.IsErrored = false;
            this.Message = string.Empty;
            this.AllocationDataChanged = false;
        }
    }
}
