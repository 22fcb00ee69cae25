using System;
using System.Linq;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using EasyLinkGlobals;
using System.Data;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace EasyLinkBusiness.JobData
{
    /// <summary>
    /// A class for managing Job pricing, costs are held in the job table
    /// </summary>
    public class JobPricing
    {

        private Int32 JobViewID;
        public decimal JobAmount;
        public decimal GSTRate;
        public Int32 JobStatus;
        public decimal MaterialSpend;

        //For Audit
        private string user;
        private decimal origJobAmount;

        private bool updateMaterialSpend;


        //Base Constructor
        public JobPricing(Int32 gJobViewID)
        {

            JobViewID = gJobViewID;

        }

        public JobPricing(Int32 gJobViewID, double gJobAmount, string gUser, double gOrigJobAmount = 0)
        {
            JobViewID = gJobViewID;
            JobAmount = Convert.ToDecimal(gJobAmount);
            origJobAmount = Convert.ToDecimal(gOrigJobAmount);
            user = gUser;

            updateMaterialSpend = false;
        }

        public JobPricing(Int32 gJobViewID, double gJobAmount, double gMaterialSpend, string gUser, double gOrigJobAmount = 0)
        {
            JobViewID = gJobViewID;
            JobAmount = Convert.ToDecimal(gJobAmount);
            origJobAmount = Convert.ToDecimal(gOrigJobAmount);
            MaterialSpend = Convert.ToDecimal(gMaterialSpend);
            user = gUser;

            updateMaterialSpend = true;
        }

        //Function to load costs from the database
        public void Load()
        {

            using (var cn = new SqlConnection(DatabaseCore.EasyBuild))
            {

                using (var cmd = new SqlCommand("prSEL_EHAJobViewByID", cn))
                {

                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Parameters.AddWithValue("@ID", JobViewID);

                    cmd.Connection.Open();

                    using (var reader = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                    {

                        while (reader.Read())
                        {

                            GSTRate = Conversions.ToDecimal(Interaction.IIf(Information.IsDBNull(RuntimeHelpers.GetObjectValue(reader["GSTRate"])), 0, RuntimeHelpers.GetObjectValue(reader["GSTRate"])));
                            MaterialSpend = Conversions.ToDecimal(Interaction.IIf(Information.IsDBNull(RuntimeHelpers.GetObjectValue(reader["materialspend"])), 0, RuntimeHelpers.GetObjectValue(reader["materialspend"])));
                            JobStatus = Conversions.ToInteger(Interaction.IIf(Information.IsDBNull(RuntimeHelpers.GetObjectValue(reader["StatusID"])), 0, RuntimeHelpers.GetObjectValue(reader["StatusID"])));
                            JobAmount = Conversions.ToDecimal(Interaction.IIf(Information.IsDBNull(RuntimeHelpers.GetObjectValue(reader["JobAmount"])), 0, RuntimeHelpers.GetObjectValue(reader["JobAmount"])));

                        }

                    }

                }

            }

        }

        //Function for updating job amount
        public string UpdateJobAmount(bool createAuditNote = true)
        {

            string cmdText;
            string err = "";
            string strNote = ""; // Notes

            JobAmount = decimal.Round(JobAmount, 2);

            if (updateMaterialSpend)
            {
                cmdText = "UPDATE EHAJobView SET JobAmount = @JobAmount, MaterialSpend = @MaterialSpend WHERE ID = @JobViewID";
            }
            else
            {
                cmdText = "UPDATE EHAJobView SET JobAmount = @JobAmount WHERE ID = @JobViewID";
            }

            try
            {
                using (var cn = new SqlConnection(DatabaseCore.EasyBuild))
                {
                    using (var cmd = new SqlCommand(cmdText, cn))
                    {

                        cmd.Parameters.AddWithValue("@JobAmount", JobAmount);

                        if (updateMaterialSpend) cmd.Parameters.AddWithValue("@MaterialSpend" , MaterialSpend);
                        
                        cmd.Parameters.AddWithValue("@JobViewID", JobViewID);

                        cmd.Connection.Open();
                        cmd.ExecuteNonQuery();
                    }
                }

            }
            catch (Exception ex)
            {

                err = "An error occurred while updating the Job Amount! Description: " + ex.Message;

            }

            if (createAuditNote)
            {
                if ((err ?? "") == (""))
                {
                    strNote = user + " updated job amount from " + Strings.FormatCurrency(origJobAmount, 2) + " to " + Strings.FormatCurrency(JobAmount, 2);

                    if ((user ?? "") != (string.Empty))
                    {
                        var notes = new JobNotes(JobViewID, strNote, user, Enums.JobNoteTypes.Audit);
                        err = notes.SaveNotes();
                    }
                    else
                    {
                        err = "No username supplied.";
                    }
                    //If logname exists, then insert audit note
                }
            }

            return err;

        }
    }

}
