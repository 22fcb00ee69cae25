using EasyLinkBusiness.Models;
using EasyLinkBusiness.DomainObjectServices.Admin.AllocationHelpers;
using System;
using EasyLinkBusiness.DTO.JSON;

namespace EasyLinkBusiness.DTO.Admin.Allocation
{
    /// <summary>
    /// Represents all validation responses from a workbook upload.
    /// </summary>
    public class ValidationResponseDTO : IParseToBaseJSON
    {
        /// <summary>
        /// Gets or sets the validation error file ID.
        /// </summary>
        /// <value>
        /// The error file identifier.
        /// </value>
        public int? ErrorFileID
        {
            get { return _ErrorFileID; }
            set { _ErrorFileID = value; }
        }

        /// <summary>
        /// Gets or sets the workbook identifier.
        /// </summary>
        /// <value>
        /// The workbook identifier.
        /// </value>
        public int? WorkbookID
        {
            get { return _WorkbookID; }
            set { _WorkbookID = value; }
        }

        /// <summary>
        /// Gets or sets the file being validated identifier.
        /// </summary>
        /// <value>
        /// The file being validated identifier.
        /// </value>
        public int FileBeingValidatedID
        {
            get { return _FileBeingValidatedID; }
            set { _FileBeingValidatedID = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [validation completed].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [validation completed]; otherwise, <c>false</c>.
        /// </value>
        public bool ValidationCompleted
        {
            get { return _ValidationCompleted; }
            set { _ValidationCompleted = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [validation failed].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [validation failed]; otherwise, <c>false</c>.
        /// </value>
        public bool ValidationFailed
        {
            get { return _ValidationFailed; }
            set { _ValidationFailed = value; }
        }

        /// <summary>
        /// Gets or sets the failure reason.
        /// </summary>
        /// <value>
        /// The failure reason.
        /// </value>
        public string FailureReason
        {
            get { return _FailureReason; }
            set { _FailureReason = value; }
        }

        /// <summary>
        /// Gets or sets the validation progress.
        /// </summary>
        /// <value>
        /// The validation progress.
        /// </value>
        public int ValidationProgress
        {
            get { return _ValidationProgress; }
            set { _ValidationProgress = value; }
        }

        /// <summary>
        /// Gets or sets the next validation.
        /// </summary>
        /// <value>
        /// The next validation.
        /// </value>
        public string NextValidation
        {
            get { return _NextValidation; }
            set { _NextValidation = value; }
        }

        /// <summary>
        /// Gets or sets the next validation workflow step.
        /// </summary>
        /// <value>
        /// The next validation workflow step.
        /// </value>
        public AllocationWorkbookValidationWorkflow NextValidationWorkflowStep
        {
            get { return _NextValidationWorkflowStep; }
            set { _NextValidationWorkflowStep = value; }
        }

        #region "Member Variables"

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int? _ErrorFileID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int? _WorkbookID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _FileBeingValidatedID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _ValidationCompleted;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _ValidationFailed;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _FailureReason;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _ValidationProgress;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _NextValidation;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private AllocationWorkbookValidationWorkflow _NextValidationWorkflowStep;
        #endregion

        public ValidationResponseDTO()
        {
        }

        #region "Implementation of Parser Interfaces"

        /// <summary>
        /// Parses to the base json.
        /// </summary>
        /// <returns>A Data Transfer object - ready to serialise into JSON </returns>
        public DataTransferBaseJSON ParseToBaseJSON()
        {
            var msg = new DataTransferBaseJSON();
            msg.Status = true;
            msg.Data.Add("ValidationCompleted", this.ValidationCompleted);
            msg.Data.Add("ValidationFailed", this.ValidationFailed);
            msg.Data.Add("ErrorFileID", this.ErrorFileID);
            msg.Data.Add("FailureReason", this.FailureReason);
            msg.Data.Add("Progress", this.ValidationProgress);
            msg.Data.Add("NextValidation", this.NextValidation);
            msg.Data.Add("WorkbookID", this.WorkbookID);
            msg.Data.Add("UploadedFileID", this.FileBeingValidatedID);

            return msg;
        }
        #endregion
    }
}
