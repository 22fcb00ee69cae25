using System;
using System.Linq;
using System.Data;
using System.Data.Entity;
using EasyLinkBusiness;
using EasyLinkBusiness.DataAccess.Repository.Job;
using EasyLinkBusiness.DataAccess.Repository.EasyBuild;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.Models;
using EasyLinkBusiness.Utilities;

namespace EasyLinkBusiness.Utilities
{
    public class GSTHelper
    {
        // Get GST from a jobID
        public static decimal GSTByJobID(int JobID)
        {
            decimal gst = 0;
            int CountryID = 0;
            int? StateID = default(int?);
            GSTServiceHelper.GSTResult gstResult = new GSTServiceHelper.GSTResult();


            GSTServiceHelper gstService = new GSTServiceHelper();

            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                var qStates = new MenuStateRepository(uow);
                var qJob = new JobRepository(uow);

                StateID = qJob.GetQueryByID(JobID)
                .Where(j => j.StateID != null)
                .Select(j => j.StateID)
                .FirstOrDefault();

                if (StateID != null)
                {
                    CountryID = qStates.GetQueryByID(StateID.Value)
                        .Select(s => s.CountryID)
                        .FirstOrDefault();

                    gstResult = gstService.GetGSTByCountryID(CountryID);
                }

                else
                {
                    throw new Exception(string.Format("Invalid Input Data, cannot retrieve GST for jobId {0}",
                       JobID));
                }
            }

            gst = gstResult.Item.GSTRate;

            return gst;
        }

        // Get GST from jobID
        public static decimal GSTByJobID(int JobID, ref string strError)
        {
            decimal val_GST = 0;

            try
            {
                val_GST = GSTByJobID(JobID);
            }
            catch (Exception ex)
            {
                strError = ex.Message;
            }

            return val_GST;
        }

        // Get GST from a stateID
        public static decimal GSTByStateID(int StateID)
        {
            decimal _GST = 0;
            int CountryID = 0;

            GSTServiceHelper gstService = new GSTServiceHelper();
            GSTServiceHelper.GSTResult gstResult = new GSTServiceHelper.GSTResult();

            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                MenuStateRepository qStates = new MenuStateRepository(uow);

                CountryID = qStates.GetQueryByID(StateID).AsNoTracking<MenuCountryState>()
                    .Select(s => s.CountryID)
                    .FirstOrDefault();

                if (CountryID > 0)
                    gstResult = gstService.GetGSTByCountryID(CountryID);
                else
                {
                    throw new Exception(string.Format("Invalid Input Data, cannot retrieve GST for StateID {0}",
                       StateID));
                }
            }

            _GST = gstResult.Item.GSTRate;

            return _GST;
        }

        // Get GST from a stateID
        public static decimal GSTByStateID(int? StateID)
        {
            decimal _GST = 0;
            int CountryID = 0;
            GSTServiceHelper.GSTResult gstResult = new GSTServiceHelper.GSTResult();
            GSTServiceHelper gstService = new GSTServiceHelper();

            if (!StateID.HasValue)
                throw new Exception("Invalid Input Data, cannot retrieve GST given null StateID");

            return GSTByStateID(StateID.Value);
        }

        // Get GST from StateID
        public static decimal GSTByStateID(int? StateID, ref string strError)
        {
            decimal _GST = 0;

            try
            {
                _GST = GSTByStateID(StateID);
            }
            catch (Exception ex)
            {
                strError = ex.Message;
            }

            return _GST;
        }

        public static DataTable GSTDataTable()
        {
            DataTable _dt = new DataTable();
            GSTServiceHelper gstService = new GSTServiceHelper();
            GSTServiceHelper.GSTResultList gstResultList = new GSTServiceHelper.GSTResultList();

            gstResultList = gstService.GetGSTList();

            _dt = GetDALDEFENCountryUDTDataTable();
            foreach (GSTServiceHelper.GSTItem item in gstResultList.Items)
            {
                DataRow dr = _dt.NewRow();
                GetGSTRow(item, ref dr);
                _dt.Rows.Add(dr);
            }
            
            return _dt;
        }

        public static System.Collections.Generic.List<GSTServiceHelper.GSTItem> GSTList()
        {
            System.Collections.Generic.List<GSTServiceHelper.GSTItem> _dt = new System.Collections.Generic.List<GSTServiceHelper.GSTItem>();
            GSTServiceHelper gstService = new GSTServiceHelper();
            GSTServiceHelper.GSTResultList gstResultList = new GSTServiceHelper.GSTResultList();

            gstResultList = gstService.GetGSTList();
            _dt = gstResultList.Items;

            return _dt;
        }

        public static System.Collections.Generic.List<GSTServiceHelper.GSTStateItem> GSTStateList()
        {
            System.Collections.Generic.List<GSTServiceHelper.GSTStateItem  > _dt = new System.Collections.Generic.List<GSTServiceHelper.GSTStateItem>();
            GSTServiceHelper gstService = new GSTServiceHelper();
            GSTServiceHelper.GSTStateResultList gstResultList = new GSTServiceHelper.GSTStateResultList();

            gstResultList = gstService.GetGSTStateList();
            _dt = gstResultList.Items;

            return _dt;
        }

        #region private

        private static DataTable GetDALDEFENCountryUDTDataTable()
        {
            DataTable _dt = new DataTable();

            DataColumn _column = new DataColumn("CountryID", typeof(int));
            _dt.Columns.Add(_column);

            _column = new DataColumn("GSTRate", typeof(decimal));
            _dt.Columns.Add(_column);

            return _dt;
        }


        private static void GetGSTRow(GSTServiceHelper.GSTItem item, ref DataRow Row)
        {
            Row["CountryID"] = item.CountryID;
            Row["GSTRate"] = item.GSTRate;
        }

        #endregion
    }
}
