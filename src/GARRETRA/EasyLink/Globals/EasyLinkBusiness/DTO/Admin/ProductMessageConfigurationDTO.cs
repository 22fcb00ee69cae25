using EasyLinkBusiness.DTO.JSON;
using EasyLinkBusiness.Models;
using EasyLinkGlobals;
using System.Collections.Generic;

namespace EasyLinkBusiness.DTO.Admin
{
    /// <summary>
    /// Represents a <see cref="EHAProductMessageConfig"/> DTO, This DTO can hold a list of job types values.
    /// </summary>
    public class ProductMessageConfigurationDTO : IParseToBaseJSON
    {
        /// <summary>
        /// Defines the <see cref="ProductMessageConfig" />
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private EHAProductMessageConfig _ProductMessageConfig;

        /// <summary>
        /// Defines the <see cref="ProductMessageConfigurationID" /> integer.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _ProductMessageConfigurationID;

        /// <summary>
        /// Defines the <see cref="JobTypesSource" />
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private List<EasyLinkKVP<string, string>> _JobTypesSource;

        /// <summary>
        /// Defines the <see cref="SelectedJobTypeIDs" />
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private List<int> _SelectedJobTypeIDs;

        /// <summary>
        /// Gets or Sets the <see cref="ProductMessageConfig"/>.
        /// </summary>
        public EHAProductMessageConfig ProductMessageConfig
        {
            get { return _ProductMessageConfig; }
            set { _ProductMessageConfig = value; }
        }

        /// <summary>
        /// Gets or Sets the <see cref="ProductMessageConfigurationID"/> integer.
        /// </summary>
        public int ProductMessageConfigurationID
        {
            get { return _ProductMessageConfigurationID; }
            set { _ProductMessageConfigurationID = value; }
        }

        /// <summary>
        /// Gets the value of <see cref="int?"/>.
        /// </summary>
        public int? ClientCompanyID
        {
            get { return this.ProductMessageConfig?.ClientCompanyID; ; }
        }


        /// <summary>
        /// Gets or Sets the <see cref="JobTypesSource"/>.
        /// </summary>
        public List<EasyLinkKVP<string, string>> JobTypesSource
        {
            get { return _JobTypesSource; }
            set { _JobTypesSource = value; }
        }

        /// <summary>
        /// Gets or Sets the <see cref="SelectedJobTypeIDs"/>.
        /// </summary>
        public List<int> SelectedJobTypeIDs
        {
            get { return _SelectedJobTypeIDs; }
            set { _SelectedJobTypeIDs = value; }
        }

        /// <summary>
        /// Method ParseToBaseJSON
        /// </summary>
        /// <returns>The <see cref="DataTransferBaseJSON"/></returns>
        public DataTransferBaseJSON ParseToBaseJSON()
        {
            var transferBase = DataTransferBaseJSON.CreateNewTransferBase();
            if (this.ProductMessageConfig == null)
            {
                transferBase.Status = false;
                transferBase.ErrorMessages.Add("valNotFound", "Product Message Config could not be found for ID: " + this.ProductMessageConfigurationID.ToString());
                return transferBase;
            }

            if (this.JobTypesSource == null) JobTypesSource = new List<EasyLinkKVP<string, string>>();
            if (this.SelectedJobTypeIDs == null) SelectedJobTypeIDs = new List<int>();

            transferBase.Data.Add("ID", this.ProductMessageConfig.ID);
            transferBase.Data.Add("ClientCompanyID", this.ProductMessageConfig.ClientCompanyID.HasValue ? this.ProductMessageConfig.ClientCompanyID : 0);
            transferBase.Data.Add("EHAEventID", this.ProductMessageConfig.EHAEventID);
            transferBase.Data.Add("TemplateID", this.ProductMessageConfig.EHAMessageTemplateID);
            transferBase.Data.Add("ReadOnlyConfig", this.ProductMessageConfig.ReadOnly);
            transferBase.Data.Add("JobTypesSource", this.JobTypesSource);
            transferBase.Data.Add("SelectedJobTypes", this.SelectedJobTypeIDs);
            transferBase.Status = true;
            return transferBase;
        }
    }
}
