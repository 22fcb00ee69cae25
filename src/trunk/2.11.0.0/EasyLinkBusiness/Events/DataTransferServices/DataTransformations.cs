using System;
using System.Collections.Generic;
using System.Linq;
using EasyLinkBusiness.DTO;
using EasyLinkBusiness.DTO.JSON;
using EasyLinkBusiness.DataTransformServices.ReportGeneration;

namespace EasyLinkBusiness.DataTransformServices
{
    /// <summary>
    /// Interface to define a Data Transform
    /// </summary>
    public interface IDataTransFormService
    {
        /// <summary>
        /// Generates a Byte array representing an Excel file from a the specified DataTransformParameter object        
        /// </summary>
        byte[] GenerateTransformAsExcel(IDataTransformParameters @params);

        /// <summary>
        /// Converts the current Dataset to a CSV output string
        /// </summary>
        string GenerateTransformAsCSV(IDataTransformParameters @params);

        /// <summary>
        /// Returns a new instance of the parameter type associated with this service
        /// </summary>
        IDataTransformParameters CreateParameterObject();

        /// <summary>
        /// Returns the type for an IDataTransformParamteres object corresponding to this service
        /// </summary>
        Type GetParameterType();

        /// <summary>
        /// Returns true, or false if this TransformService can be used for Scheduled Reports/Exports
        /// </summary>
        bool CanBeScheduled { get; }
    }

    /// <summary>
    /// Interface to define a Data Transform that uses a list of integer values that represent MemberID's
    /// </summary>
    public interface IDataTransformMemberBased
    {        
        /// <summary>
        /// the list of integer values represending the members that are being Tranformed
        /// </summary>
        List<int> MemberIDList { get; }
    }

    /// <summary>
    /// Interface providing an abstraction for parameters for DataTransforms
    /// </summary>
    public interface IDataTransformParameters
    {
        /// <summary>
        /// Gets or sets the filename to use for this report
        /// </summary>
        string Filename { get; set; }

        /// <summary>
        /// Gets or Sets wether or nor the report will include a column header line at the beginning of the csv file.
        /// </summary>
        bool GenerateHeader { get; set; }

        /// <summary>
        /// Gets or Sets the SuperType class name prefix to use when mapping generic column names to user generated headers
        /// </summary>
        /// <example>Client, Job, or Member</example>
        string SuperType { get; set; }

        /// <summary>
        /// Creates a new parameter object that is populated with informatin from an exsiting Report Settings entity and the associated data
        /// </summary>
        /// <param name="reportSettings">The ReportSetings object that provides the template for the report generation</param>
        /// <param name="extractGenerationTimestamp">A datetime object specifying the time stamp to use when filtering some of the data.  in most cases this timestamp is used for client communications etc to limit the results to only since the previous timestamp</param>
        /// <returns>The new automatically generated parameters object ready to use with a Data Transformer</returns>
        IDataTransformParameters CreateParametersFromReportSettings(ReportGenerationSettings reportSettings, DateTime extractGenerationTimestamp);

        /// <summary>
        /// Converts this param object to a JSON object for storage.  There should also be a collection of FromXXX and ToXXX methods for the specific parameterset to convert the json back into an object
        /// </summary>
        /// <returns>Json formatted string representing an instance of the object</returns>
        string Serialize();
    }
}
