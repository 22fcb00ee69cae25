using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using EasyLinkBusiness;
using EasyLinkBusiness.ApplicationServices;
using EasyLinkBusiness.CRMData;
using EasyLinkBusiness.DomainObjectServices.CRM;
using EasyLinkBusiness.DTO.CRM;
using EasyLinkBusiness.JobData;
using EasyLinkGlobals;

namespace EasyLinkExample
{
    /// <summary>
    /// Starts the library the way its callers do: the connection strings come from the library's own config file
    /// (EasyLinkBusiness.dll.config) and SQLSERVER_STANDIN_PG. Creates a CRM member with an address and a product for
    /// client 1373 and reads it back (CRM-1, CRM-3), then creates an emergency job at that address and lists it (JOB-1, JOB-2).
    /// </summary>
    public static class Program
    {
        const int Client = ApiClientCodes.CLIENTCODE_SYNOTIA;
        const int User = 1;

        public static int Main(string[] args)
        {
            if (args.Length != 6)
            {
                Console.Error.WriteLine("usage: EasyLinkExample <first name> <last name> <street number> <street name> <suburb> <postcode>");
                return 2;
            }
            try
            {
                return Run(args[0], args[1], args[2], args[3], args[4], args[5]);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.GetType().Name + ": " + ex.Message);
                return 1;
            }
        }

        static int Run(string firstName, string lastName, string streetNo, string streetName, string suburbName, string postcode)
        {
            ProductSuburbSearchDTO suburb = EasyBuildAS.FindSuburbsAndCheck(Client, new List<EasyLinkKVP<string, string>> { new EasyLinkKVP<string, string> { Key = suburbName, Value = postcode } }).Values.Single();
            if (!suburb.Found)
            {
                Console.Error.WriteLine("EasyBuildAS.FindSuburbsAndCheck: suburb " + suburbName + " " + postcode + " found: " + suburb.Found);
                return 1;
            }

            var member = new CreateMemberDTO
            {
                SalutationID = 1, FirstName = firstName, LastName = lastName, ClientMemberNumber = "EX" + DateTime.Now.Ticks, ClientCompanyID = Client,
                MemberSourceID = (int)Enums.MemberSource.EasyLinkUser, ProductPortfolio = new List<AddMemberProductDTO>
                {
                    new AddMemberProductDTO
                    {
                        ProductID = 1, MemberSourceID = (int)Enums.MemberSource.EasyLinkUser, JoinDate = DateTime.Today, MembershipRenewalDate = DateTime.Today.AddYears(1), Mnemonic = "A",
                        Addresses = new List<AddMemberAddressDTO> { new AddMemberAddressDTO { StreetNumber = streetNo, StreetName = streetName, StreetTypeID = 1, SuburbID = suburb.SuburbID, Mnemonic = "A",
                            BillingAddressType = Enums.MemberBillingAddressType.MailingAddress, OccupanceType = Enums.MemberAddressOccupanceType.Member } }
                    }
                }
            };
            Member created = new MemberDS(User, null).CreateMemberSubscription(member, User, true);
            GetMemberDTO read = new MemberDS(User, null).GetMember(created.ID, Client);
            MemberAddress address = read.Member.MemberAddress.Single();
            Console.WriteLine("member " + read.Member.ID + ": " + read.Member.FirstName + " " + read.Member.LastName + ", number " + read.Member.ClientMemberNumber
                + ", product " + read.Member.MemberProduct.Single().ClientSubscriptionProductID + ", address " + address.StreetNumber + " " + address.StreetName + " " + read.Suburbs.Single().Name);

            string error = "";
            JobDetails job = JobDetails.FactoryCreateJob(new NewJobData
            {
                ClientID = Client, CompanyID = 29, JobTypeID = 1, JobType = "BP", WorkTypeID = 1, MemberNo = read.Member.ClientMemberNumber,
                CallerFirstName = firstName, CallerLastName = lastName, FullCallerName = firstName + " " + lastName,
                Address = streetNo + " " + streetName, StreetNo = streetNo, StreetName = streetName, SuburbID = suburb.SuburbID, Suburb = suburbName, Postcode = postcode,
                FullSiteAddress = streetNo + " " + streetName + " " + suburbName + " " + postcode, Description = "Burst pipe", ETA = 90, UserID = User, UserName = "example", GSTRate = 0.1m,
            }, ref error, Enums.JobCreationSource.EasyBuild);
            if (job == null)
            {
                Console.Error.WriteLine(error);
                return 1;
            }

            using (var cn = new SqlConnection(DatabaseCore.EasyBuild))
            using (var da = new SqlDataAdapter(JobList.GetJobGridSelect(0, streetNo + " " + streetName, User, Enums.JobListModes.AllJobsDetailMode, Client), cn))
            {
                var jobs = new DataTable();
                da.Fill(jobs);
                foreach (DataRow row in jobs.Rows)
                    Console.WriteLine("job " + row["Job_No"] + ": " + row["Address"] + " " + row["Suburb"] + ", " + row["JobType"] + ", " + row["Status"] + ", client " + row["ClientName"]);
            }
            return 0;
        }
    }
}
