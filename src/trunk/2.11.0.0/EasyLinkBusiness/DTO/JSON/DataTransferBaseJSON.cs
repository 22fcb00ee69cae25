using System;
using System.Collections.Generic;

namespace EasyLinkBusiness.DTO.JSON
{
    /// <summary>
    /// The envelope every JSON result is returned in: a status, named data items and
    /// validation messages keyed by the name of the field (validator) they belong to
    /// </summary>
    [Serializable]
    public class DataTransferBaseJSON
    {
        public DataTransferBaseJSON()
        {
            Status = false;
            Data = new Dictionary<string, object>();
            ErrorMessages = new Dictionary<string, string>();
        }

        /// <summary>
        /// A new, empty transfer object (Status false)
        /// </summary>
        public static DataTransferBaseJSON CreateNewTransferBase()
        {
            return new DataTransferBaseJSON();
        }

        public bool Status { get; set; }

        public Dictionary<string, object> Data { get; set; }

        public Dictionary<string, string> ErrorMessages { get; set; }
    }
}
