using System.Collections.Generic;

namespace EasyLink.Core.ServiceLayer
{
    /// <summary>
    /// What a service call returns: the value, and the messages of what went wrong (none on success)
    /// </summary>
    public class ServiceResult<T>
    {
        public T Return { get; set; }
        public List<string> Messages { get; set; }

        public ServiceResult()
        {
            Messages = new List<string>();
        }
    }
}
