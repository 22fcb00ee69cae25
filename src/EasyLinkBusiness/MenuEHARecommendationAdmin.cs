using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Data;
using System.Data.SqlClient;

namespace EasyLinkBusiness.AdminData
{
    public class RecommendationAdmin
    {
        public class Recommendation
        {
            int mID;
            int mCompanyID;
            public string Desc;
            public bool Status;
            public int ListOrder;
            public int InsertedByID;
            public bool IsRequired;
            public int ClientCompanyID;
            public int JobTypeID;
            public string JC_Code;

            public Recommendation(int id, int companyID)
            {
                mID = id;
                mCompanyID = companyID;
            }

            public Recommendation(int companyID)
            {
                mCompanyID = companyID;
            }

            public int ID
            {
                get
                {
                    return mID;
                }
                
            }

            public int CompanyID
            {
                get
                {
                    return mCompanyID;
                }

                set
                {
                    mCompanyID = value;
                }
            }

            public string LoadRecommendation()
            {
                string returnMSG = "";

                try
                {
                    using (SqlConnection myConnection = new SqlConnection(DatabaseCore.EasyBuild))
                    {
                        using (SqlCommand myCommand = new SqlCommand("prSEL_MenuEHARecommendationALL", myConnection))
                        {
                            myCommand.CommandType = CommandType.StoredProcedure;
                            myCommand.Parameters.AddWithValue("@ID", mID);
                            myCommand.Parameters.AddWithValue("@CompanyID", mCompanyID);
                            myCommand.Connection.Open();

                            using (SqlDataReader myReader = myCommand.ExecuteReader(CommandBehavior.CloseConnection))
                            {
                                if (myReader.Read())
                                {
                                    this.mID = Convert.ToInt32(myReader["ID"]);
                                    this.Desc = (Information.IsDBNull(myReader["Description"]) ? "" : myReader["Description"]).ToString();
                                    this.Status = (!Information.IsDBNull(myReader["Status"])) && Conversions.ToBoolean(myReader["Status"]);
                                    this.ListOrder = (Information.IsDBNull(myReader["ListOrder"]) ? 0 : Conversions.ToInteger(myReader["ListOrder"]));
                                    this.IsRequired = (!Information.IsDBNull(myReader["IsRequired"])) && Conversions.ToBoolean(myReader["IsRequired"]);
                                    this.ClientCompanyID = Convert.ToInt32((Information.IsDBNull(myReader["ClientCompanyID"]) ? 0 : myReader["ClientCompanyID"]));
                                    this.JobTypeID = Convert.ToInt32((Information.IsDBNull(myReader["JobTypeID"]) ? 0 : myReader["JobTypeID"]));
                                    this.JC_Code = (Information.IsDBNull(myReader["JC_Code"]) ? "" : myReader["JC_Code"]).ToString();
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    returnMSG = "Error loading recommendation : " + ex.Message;
                }

                return returnMSG;
            }

            public string SaveNew()
            {
                string returnMSG = "";

                try
                {
                    using (SqlConnection myConnection = new SqlConnection(DatabaseCore.EasyBuild))
                    {
                        using (SqlCommand myCommand = new SqlCommand("prINS_MenuEHARecommendation", myConnection))
                        {
                            myCommand.CommandType = CommandType.StoredProcedure;
                            myCommand.Parameters.AddWithValue("@Description", Desc);
                            myCommand.Parameters.AddWithValue("@Status", Status);
                            myCommand.Parameters.AddWithValue("@ListOrder", ListOrder);
                            myCommand.Parameters.AddWithValue("@InsertedByID", InsertedByID);
                            myCommand.Parameters.AddWithValue("@IsRequired", IsRequired);
                            myCommand.Parameters.AddWithValue("@JC_Code", JC_Code);
                            myCommand.Parameters.AddWithValue("@ClientCompanyID", ClientCompanyID);
                            myCommand.Parameters.AddWithValue("@JobTypeID", JobTypeID);
                            myCommand.Parameters.AddWithValue("@CompanyID", mCompanyID);
                            myCommand.Connection.Open();
                            myCommand.ExecuteNonQuery();
                        }
                    }
                }
                catch (Exception ex)
                {
                    returnMSG = "An error occurred inserting Menu Recommendation : " + ex.Message;
                }

                return returnMSG;
            }

            public string Save()
            {
                string returnMSG = "";

                try
                {
                    using (SqlConnection myConnection = new SqlConnection(DatabaseCore.EasyBuild))
                    {
                        using (SqlCommand myCommand = new SqlCommand("prUPD_MenuEHARecommendation", myConnection))
                        {
                            myCommand.CommandType = CommandType.StoredProcedure;
                            myCommand.Parameters.AddWithValue("@ID", mID);
                            myCommand.Parameters.AddWithValue("@Description", Desc);
                            myCommand.Parameters.AddWithValue("@Status", Status);
                            myCommand.Parameters.AddWithValue("@ListOrder", ListOrder);
                            myCommand.Parameters.AddWithValue("@IsRequired", IsRequired);
                            myCommand.Parameters.AddWithValue("@JC_Code", JC_Code);
                            myCommand.Parameters.AddWithValue("@ClientCompanyID", ClientCompanyID);
                            myCommand.Parameters.AddWithValue("@JobTypeID", JobTypeID);
                            myCommand.Connection.Open();
                            myCommand.ExecuteNonQuery();
                        }
                    }
                }
                catch (Exception ex)
                {
                    returnMSG = "An error occurred updating Menu Recommendation : " + ex.Message;
                }

                return returnMSG;
            }
        }

        string mSortColumn;
        string mSortOrder;

        public RecommendationAdmin()
        {
            mSortColumn = "";
            mSortOrder = "";
        }

        public void SetSorts(string sortColumn, string sortOrder)
        {
            mSortColumn = sortColumn;
            mSortOrder = sortOrder;
        }

        string GetSorts()
        {
            string sSort = "";

            if (mSortColumn == "")
                sSort = "";
            else
            {
                if (mSortOrder == "")
                    mSortOrder = "ASC";
                sSort = mSortColumn + " " + mSortOrder;
            }

            return sSort;
        }

        public DataTable GetRecommendationData(int CompanyID)
        {
            try
            {
                var myData = new DataSet();
                using (SqlConnection myConnection = new SqlConnection(DatabaseCore.EasyBuild))
                {
                    using (SqlCommand myCommand = new SqlCommand("prSEL_MenuEHARecommendationALL", myConnection))
                    {
                        myCommand.CommandType = CommandType.StoredProcedure;
                        myCommand.Parameters.AddWithValue("@CompanyID", CompanyID);
                        myCommand.Connection.Open();
                        using (SqlDataAdapter mySQLAdapter = new SqlDataAdapter(myCommand))
                        {
                            mySQLAdapter.Fill(myData);
                            string sort = GetSorts();
                            if (sort != "")
                                myData.Tables[0].DefaultView.Sort = sort;
                        }
                    }
                }


                return myData.Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #region Statics

        public static int GetNextListOrder(int CompanyID)
        {
            string strSQL = "";
            int maxNum = 0;

            strSQL = "prSEL_MenuEHARecommendation";

            using (SqlConnection myConnection = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (SqlCommand myCommand = new SqlCommand(strSQL, myConnection))
                {
                    myCommand.CommandType = CommandType.StoredProcedure;
                    myCommand.Parameters.AddWithValue("@CompanyID", CompanyID);
                    myCommand.Connection.Open();

                    using (SqlDataReader myReader = myCommand.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        while (myReader.Read())
                        {
                            var _listOrder = Conversions.ToInteger(Interaction.IIf(Information.IsDBNull(myReader["ListOrder"]), 0, myReader["ListOrder"]));
                            //Check for largest value
                            if (_listOrder > maxNum)
                            {
                                maxNum = _listOrder;
                            }
                        }
                    }
                }
            }
            
            //Round up to the next multiple of 10.
            int newValue = 0;
            int modValue = maxNum % 10;

            if (modValue == 0)
            {
                newValue = maxNum + 10;
            }
            else
            {
                modValue = 10 - modValue;
                newValue = maxNum + modValue;
            }

            return newValue;
        }

        #endregion
    }
}
