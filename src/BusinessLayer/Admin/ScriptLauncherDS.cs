using System;
using System.Collections.Generic;
using System.Data;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository.Admin;
using EasyLinkBusiness.DTO.Admin;

namespace EasyLinkBusiness.DomainObjectServices.Admin
{
    /// <summary>
    /// Business logic for Script Launcher
    /// </summary>
    public class ScriptLauncherDS
    {
        #region "Locals"
        private Nullable<int> mUserID;
        private Nullable<int> mSessionID;
        #endregion

        #region "Constructors"
        public ScriptLauncherDS(Nullable<int> userID,
                                Nullable<int> sessionID)
        {
            mUserID = userID;
            mSessionID = sessionID;
        }
        #endregion

        #region "Public Methods"
        public DataTable GetScriptLauncherForUI(int clientID, int clientProductID)
        {
            List<ScriptLauncherUIDTO> listScript = GetScriptLauncherDT(clientID, clientProductID);
            DataTable dt = GetUIDT();

            if (listScript.Count > 0)
            {
                int intCol = 1;
                DataRow dr = dt.NewRow();

                foreach (ScriptLauncherUIDTO ss in listScript)
                {
                    if (intCol > 7)
                    {
                        intCol = 1;
                        dt.Rows.Add(dr);
                        dr = dt.NewRow();
                    }
                    dr["ScriptID" + intCol.ToString()] = ss.WorkflowID.ToString();
                    dr["ProblemDesc" + intCol.ToString()] = ss.ProblemDescription;
                    intCol = checked(intCol + 1);
                }
                dt.Rows.Add(dr);
            }

            dt.AcceptChanges();

            return dt;
        }
        #endregion

        #region "Data Methods"
        private List<ScriptLauncherUIDTO> GetScriptLauncherDT(int clientID, Nullable<int> clientProductID)
        {
            using (UnitOfWorkMC unitOfWork = new UnitOfWorkMC())
            {
                ScriptLauncherRepository repos = new ScriptLauncherRepository(unitOfWork);

                return repos.GetLaunchersForUI(clientID, clientProductID);
            }
        }

        private DataTable GetUIDT()
        {
            DataTable dt = new DataTable();

            dt.Columns.Add(new DataColumn("ScriptID1", typeof(int)));
            dt.Columns.Add(new DataColumn("ProblemDesc1", typeof(string)));
            dt.Columns.Add(new DataColumn("ScriptID2", typeof(int)));
            dt.Columns.Add(new DataColumn("ProblemDesc2", typeof(string)));
            dt.Columns.Add(new DataColumn("ScriptID3", typeof(int)));
            dt.Columns.Add(new DataColumn("ProblemDesc3", typeof(string)));
            dt.Columns.Add(new DataColumn("ScriptID4", typeof(int)));
            dt.Columns.Add(new DataColumn("ProblemDesc4", typeof(string)));
            dt.Columns.Add(new DataColumn("ScriptID5", typeof(int)));
            dt.Columns.Add(new DataColumn("ProblemDesc5", typeof(string)));
            dt.Columns.Add(new DataColumn("ScriptID6", typeof(int)));
            dt.Columns.Add(new DataColumn("ProblemDesc6", typeof(string)));
            dt.Columns.Add(new DataColumn("ScriptID7", typeof(int)));
            dt.Columns.Add(new DataColumn("ProblemDesc7", typeof(string)));

            return dt;
        }
        #endregion
    }
}
