namespace EasyLinkBusiness.DTO.JSON
{
    /// <summary>
    /// Interface for objects that can be converted to the base JSON data transfer object
    /// </summary>
    public interface IParseToBaseJSON
    {
        /// <summary>
        /// Converts this object to the base JSON data transfer object
        /// </summary>
        DataTransferBaseJSON ParseToBaseJSON();
    }
}
