using System;
using UOWPatternLib;

namespace EasyLinkBusiness.Models
{
	public class vw_DALDEFENClientCompanyJobTypeGroup : EntityBase
	{
		public vw_DALDEFENClientCompanyJobTypeGroup()
		{
		}

		public int ClientCompanyID { get; set; }
		public int JobTypeGroupID { get; set; }
		public string ClientName { get; set; }
		public Nullable<int> JobTypeGroupOrder { get; set; }
		public string JobTypeGroupName { get; set; }
	}
}
