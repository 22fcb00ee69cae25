namespace EasyLinkBusiness.DTO
{
    /// <summary>
    /// Interface for objects that can be converted to a JQGrid data transfer object
    /// </summary>
    public interface IParseJQGrid
    {
        /// <summary>
        /// Converts this object to a JQGrid data transfer object
        /// </summary>
        JQGridDTO ParseToJQGrid();

        /// <summary>
        /// Gets or sets the total number of records
        /// </summary>
        int RecordCount { get; set; }

        /// <summary>
        /// Gets or sets the number of records per page
        /// </summary>
        int PageSize { get; set; }

        /// <summary>
        /// Gets or sets the current page number
        /// </summary>
        int PageNumber { get; set; }
    }
}
