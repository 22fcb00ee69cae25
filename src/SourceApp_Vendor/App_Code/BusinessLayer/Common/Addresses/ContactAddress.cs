using System;
using System.Linq.Expressions;
using UOWPatternLib;
using EasyLinkGlobals;
using EasyLinkBusiness.Models;
using static EasyLinkGlobals.Enums;

namespace EasyLinkBusiness.UserData
{
    public class ContactAddress 
    {
        public ContactAddress() : base()
        {
        }

        #region "Methods"
        public static string GetPostCode(int ID, ContactType Type)
        {
            string StrSQL = "";
            string PostCode = string.Empty;
            switch (Type)
            {
                case ContactType.PersonIndividual:
                    StrSQL = "SELECT postcode FROM MenuCountryStateCity WHERE ID = @ID";
                    break;

                case ContactType.PersonCommercial:
                    StrSQL = "SELECT postcode FROM MenuCountryStateCitySuburb WHERE ID = @ID";
                    break;
            }

            using (System.Data.SqlClient.SqlConnection cn = new System.Data.SqlClient.SqlConnection(DatabaseCore.EasyBuild))
            {
                using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(StrSQL, cn))
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.Parameters.AddWithValue("@ID", ID);
                    cmd.Connection.Open();
                    using (System.Data.SqlClient.SqlDataReader rdr = cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection))
                    {
                        while (rdr.Read())
                            PostCode = rdr["postcode"].ToString();
                    }
                }
            }
            return PostCode;
        }
        #endregion
    }
}
