using System;

namespace EasyLinkBusiness.DTO.Job
{
    public class JobImageNoBinary
    {
        public JobImageNoBinary()
        {
        }

        public int ID { get; set; }
        public int JobViewID { get; set; }
        public int? TypeID { get; set; }
        public string FilePath { get; set; }
        public string Description { get; set; }
        public int? InsertedByID { get; set; }
        public DateTime? InsertedDate { get; set; }
    }
}
