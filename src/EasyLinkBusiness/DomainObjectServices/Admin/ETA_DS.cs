using EasyLinkBusiness.AdminData;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository.Admin;
using EasyLinkBusiness.DataAccess.Repository.EasyBuild;
using EasyLinkBusiness.DTO;
using EasyLinkBusiness.DTO.Admin;
using EasyLinkBusiness.EntityServices.Admin;
using EasyLinkBusiness.Models;
using EasyLinkBusiness.Utilities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Dynamic.Core;

namespace EasyLinkBusiness.DomainObjectServices.Admin
{
    public class ETA_DS
    {
        private int? mUserID;
        private int? mSessionID;
        public const string NullETAValue = "Not Set";
        public const int FirstDataColumn = 3;

        public ETA_DS(int? userID, int? sessionID)
        {
            mUserID = userID;
            mSessionID = sessionID;
        }



        /// <summary>
        /// Gets the eta data.
        /// </summary>
        /// <param name="zoneID">The zone ID.</param>
        /// <param name="companyID">The company ID.</param>
        /// <param name="clientID">The client ID.</param>
        /// <returns>IQueryable&lt;ETAAdminDTO&gt;.</returns>
        public IQueryable<ETAAdminDTO> GetETAAdminData(int? zoneID, int companyID, int clientID)
        {
            IQueryable<ETAAdminDTO> _eta;


            using (var _uow = new UnitOfWorkMC())
            {
                List<int?> _ehaJobTypeGroups;

                JobTypeGroupRepository _jtgr = new JobTypeGroupRepository(_uow);
                var _mjtgs = _jtgr.GetQuery().Where(mp => mp.CompanyID.HasValue && mp.CompanyID == companyID && mp.Status == true).ToList();

                MenuZoneRepository _mzr = new MenuZoneRepository(_uow);
                var _mzs = _mzr.GetQuery().Where(mp => (!zoneID.HasValue || (mp.StateID.HasValue && mp.StateID == zoneID.Value)) && mp.Status == true).ToList();


                MenuStateRepository _msr = new MenuStateRepository(_uow);
                var _states = _msr.GetQuery().ToList();

                ClientCompanyJobTypeRepository _cjtr = new ClientCompanyJobTypeRepository(_uow);
                var _ccjts = _cjtr.GetQuery().Where(mp => mp.ClientCompanyID == clientID).ToList();


                JobTypeRepository _jtr = new JobTypeRepository(_uow);
                var _jts = _jtr.GetQuery().ToList();

                _ehaJobTypeGroups = _jts.Join(_ccjts,
                    _mjt => _mjt.ID,
                    _mccjt => _mccjt.JobTypeID,
                    (_mjt, _mccjt) => new { _mjt, _mccjt })
                    .Where(a => a._mccjt.ClientCompanyID == clientID)
                    .Select(a => a._mjt.JobTypeGroupID).ToList();

                EHAZoneETARepository _zER = new EHAZoneETARepository(_uow);
                var _Zones = _zER.GetQuery().ToList();

                var tmp = _Zones.Join(_mzs, _p => _p.ZoneID, _mz => _mz.ID, (_p, _mz) => new { _p, _mz })
                          .Join(_mjtgs, a => a._p.JobTypeGroupID, _mtjg => _mtjg.ID, (a, _mtjg) => new { a, _mtjg })
                          .Join(_states, a => a.a._mz.StateID, _mcs => _mcs.ID, (a, _mcs) => new { a, _mcs })
                          .Where(v => (!zoneID.HasValue || v.a.a._mz.StateID == zoneID) && _ehaJobTypeGroups.Contains(v.a._mtjg.ID))
                          .Select(a => new ETAAdminDTO
                          {
                              ID = a.a.a._p.ID,
                              ZoneID = a.a.a._p.ZoneID,
                              Zone = a.a.a._mz.Name,
                              JobTypeGroupID = a.a.a._p.JobTypeGroupID,
                              Code = a.a._mtjg.Code,
                              ETA = a.a.a._p.ETA,
                              ListOrder = ((a.a._mtjg.ListOrder == null) ? 1000 : a.a._mtjg.ListOrder.Value),
                              State = a._mcs.Name,
                              ETANotSet = false

                          });
                List<ETAAdminDTO> eTts = tmp.ToList();

                if (_ehaJobTypeGroups != null && _mzs != null)
                {
                    foreach (var jtg in _ehaJobTypeGroups)
                    {
                        foreach (var z in _mzs)
                        {
                            var tmp2 = eTts.Where(_ead => _ead.JobTypeGroupID == jtg && _ead.ZoneID == z.ID).Select(_ead => _ead).FirstOrDefault();
                            if (tmp2 == null)
                            {
                                var tmp3 = _mjtgs.Find(x => x.ID == jtg);
                                if (tmp3 != null)
                                {
                                    ETAAdminDTO noROW = new ETAAdminDTO();
                                    noROW.ZoneID = z.ID;
                                    noROW.Zone = z.Name;
                                    noROW.Code = tmp3.Code;
                                    noROW.JobTypeGroupID = tmp3.ID;
                                    noROW.State = _states.Where(s => s.ID == z.StateID).Select(s => s.Name).FirstOrDefault();
                                    noROW.ETANotSet = true;
                                    eTts.Add(noROW);
                                }
                            }
                        }
                    }
                }

                _eta = eTts.AsQueryable().OrderBy(x => x.Code);
            }
            return _eta;
        }


        /// <summary>
        /// Gets the ETA's for JQ grid.
        /// </summary>
        /// <param name="pageNum">The page num.</param>
        /// <param name="pageSize">Size of the page.</param>
        /// <param name="sidx">The sidx.</param>
        /// <param name="sord">The sord.</param>
        /// <param name="zoneID">The zone ID.</param>
        /// <param name="userID">The user ID.</param>
        /// <returns>JQGridDTO.</returns>
        public JQGridDTO GetETAsForJQGrid(int pageNum, int pageSize, string sidx, string sord, int zoneID, int companyID, int clientCompanyID, int userID)
        {
            DataTable _dt;

            int startRecord = ((pageNum - 1) * pageSize);
            string sort = sidx + " " + sord;

            int? _zoneID;

            if (zoneID == 0)
                _zoneID = null;
            else
                _zoneID = zoneID;

            var _etas = this.GetETAAdminData(_zoneID, companyID, clientCompanyID);
            var _data = _etas.Distinct().OrderBy(sort);

            _dt = PivotTable(ConvertToDataTable(_data));
            if (_dt != null)
            {
                int totalRecords = _dt.Rows.Count;
                List<GridRow> _columns = new List<GridRow>();
                List<string> _headers = new List<string>();
                foreach (DataColumn _c in _dt.Columns)
                {
                    _headers.Add(string.Format("{0}", _c.ColumnName));
                }
                _columns.Add(new GridRow { id = 0, cell = _headers });
                List<GridRow> lr = new List<GridRow>();
                int i = 0;

                foreach (System.Data.DataRow dr in _dt.Rows.Cast<System.Data.DataRow>().Skip(startRecord).Take(pageSize))
                {
                    List<string> row = new List<string>();
                    for (int col = 0; col <= _dt.Columns.Count - 1; col++)
                    {
                        row.Add(string.Format("{0}", dr.ItemArray[col]));
                    }
                    lr.Add(new GridRow { id = Convert.ToInt32(dr.ItemArray[0]), cell = row });
                    i++;
                }
                JQGridDTO _result = new JQGridDTO();
                _result.rows = lr;
                _result.page = pageNum;
                _result.records = totalRecords;
                _result.total = (int)(Math.Truncate(((double)(totalRecords + pageSize - 1) / pageSize)));
                _result.columns = _columns;
                return _result;
            }
            return null;
        }

        /// <summary>
        /// Updates the ETA.
        /// </summary>
        /// <param name="companyID">The company ID.</param>
        /// <param name="menuJobTypeGroupCode">The menu job type group code.</param>
        /// <param name="zoneID">The zone ID.</param>
        /// <param name="ETA">The ETA.</param>
        /// <param name="UserID">The user ID.</param>
        public void UpdateETA(int companyID, string menuJobTypeGroupCode, int zoneID, int ETA, int UserID)
        {
            using (var _uow = new UnitOfWorkMC())
            {
                JobTypeGroupRepository _jtgr = new JobTypeGroupRepository(_uow);
                var _jg = _jtgr.GetMenuJobTypeGroupID(companyID, menuJobTypeGroupCode);
                int _jgID = _jg.ID;

                EHAZoneETARepository _repo = new EHAZoneETARepository(_uow);
                if (_repo.GetEHAZoneETAByZoneGroup(_jgID, zoneID).Count() > 0)
                {

                    ETA_ES _eta = new ETA_ES(_uow);
                    _eta.Update(_jgID, zoneID, ETA, UserID);
                    _uow.SaveAllChanges();
                }
                else
                {

                    ETA_ES _eta = new ETA_ES(_uow);
                    _eta.AddNew(_jgID, zoneID, ETA, UserID);
                    _uow.SaveAllChanges();
                }

            }




        }


        /// <summary>
        /// Gets the eta data.
        /// </summary>
        /// <param name="zoneID">The zone ID.</param>
        /// <param name="companyID">The company ID.</param>
        /// <param name="clientID">The client ID.</param>
        /// <param name="userID">The user ID.</param>
        /// <param name="token">The token.</param>
        /// <returns>List&lt;EHAZoneETA&gt;.</returns>
        public List<EHAZoneETA> GetETAData(int? zoneID, int companyID, int clientID, int userID, string token)
        {

            List<EHAZoneETA> _eta;
            int _etaDefaultValue = 0;
            string _errString = string.Empty;

            try
            {
                _etaDefaultValue = Convert.ToInt32(Math.Round(EasyLinkBusiness.AdminData.DefaultsData.GetNumberFromDefaults("EasyLink Default ETA", ref _errString)));
            }
            catch (Exception ex)
            {
                Logging.LogMessage(_errString, userID, null);
            }
            using (var _uow = new UnitOfWorkMC())
            {

                List<int> _ehaJobTypeGroups;

                JobTypeGroupRepository _jtgr = new JobTypeGroupRepository(_uow);
                var _mjtgs = _jtgr.GetQuery().Where(mp => mp.CompanyID.HasValue && mp.CompanyID == companyID && mp.Status == true).ToList();

                MenuZoneRepository _mzr = new MenuZoneRepository(_uow);
                var _mzs = _mzr.GetQuery().Where(mp => (!zoneID.HasValue || (mp.StateID.HasValue && mp.StateID == zoneID.Value)) && mp.Status == true).ToList();


                MenuStateRepository _msr = new MenuStateRepository(_uow);
                var _states = _msr.GetQuery().ToList();

                ClientCompanyJobTypeRepository _cjtr = new ClientCompanyJobTypeRepository(_uow);
                var _ccjts = _cjtr.GetQuery().Where(mp => mp.ClientCompanyID == clientID).ToList();

                JobTypeRepository _jtr = new JobTypeRepository(_uow);
                var _jts = _jtr.GetQuery().ToList();

                _ehaJobTypeGroups = _jts.Join(_ccjts,
                _mjt => _mjt.ID,
                _mccjt => _mccjt.JobTypeID,
                (_mjt, _mccjt) => new { _mjt, _mccjt }).Where(a => (a._mccjt.ClientCompanyID == clientID) && (a._mjt.JobTypeGroupID.HasValue)).Select(a => a._mjt.JobTypeGroupID.Value).ToList();

                EHAZoneETARepository _zER = new EHAZoneETARepository(_uow);
                var _Zones = _zER.GetQuery().ToList();

                var etas = _Zones.Join(_mzs, _p => _p.ZoneID, _mz => _mz.ID, (_p, _mz) => new { _p, _mz })
                            .Join(_mjtgs, a => a._p.JobTypeGroupID, _mtjg => _mtjg.ID, (a, _mtjg) => new { a, _mtjg })
                            .Join(_states, a => a.a._mz.StateID, _mcs => _mcs.ID, (a, _mcs) => new { a, _mcs })
                            .Where(v => (!zoneID.HasValue || v.a.a._mz.StateID == zoneID) && _ehaJobTypeGroups.Contains(v.a._mtjg.ID))
                            .Select(a => new EHAZoneETA
                            {
                                ID = a.a.a._p.ID,
                                ZoneID = a.a.a._p.ZoneID,
                                JobTypeGroupID = a.a.a._p.JobTypeGroupID
                            }).ToList();
                _eta = etas;



                if (_ehaJobTypeGroups != null && _mzs != null)
                {
                    foreach (var jtg in _ehaJobTypeGroups)
                    {
                        foreach (var z in _mzs)
                        {
                            var tmp2 = _eta.Where(_ead => _ead.JobTypeGroupID == jtg && _ead.ZoneID == z.ID).Select(_ead => _ead).FirstOrDefault();
                            if (tmp2 == null)
                            {
                                var tmp3 = _mjtgs.Find(x => x.ID == jtg);
                                if (tmp3 != null)
                                {
                                    ETA_ES temp = new ETA_ES(_uow);
                                    temp.AddNew(jtg, z.ID, _etaDefaultValue, userID);
                                    _eta.Add(new EHAZoneETA { JobTypeGroupID = jtg, ZoneID = z.ID });
                                }
                            }
                        }

                    }
                    _uow.SaveAllChanges();
                }
            }
            return _eta;
        }
        /// <summary>
        /// Updates all ets.
        /// </summary>
        /// <param name="companyID">The company ID.</param>
        /// <param name="zoneID">The zone ID.</param>
        /// <param name="clientCompanyID">The client company ID.</param>
        /// <param name="ETA">The ETA.</param>
        /// <param name="UserID">The user ID.</param>
        /// <param name="Token">The token.</param>
        public void UpdateETAAll(int companyID, int zoneID, int clientCompanyID, int ETA, int UserID, string Token)
        {
            List<EHAZoneETA> _updatedEtaRows;
            int? _zoneID;

            if (zoneID == 0)
                _zoneID = null;
            else
                _zoneID = zoneID;

            _updatedEtaRows = this.GetETAData(_zoneID, companyID, clientCompanyID, UserID, Token);
            using (UnitOfWorkMC _uow = new UnitOfWorkMC())
            {
                ETA_ES _eta = new ETA_ES(_uow);
                _eta.UpdateAll(_updatedEtaRows, ETA, UserID);
                _uow.SaveAllChanges();
            }
        }


        /// <summary>
        /// Converts to data table.
        /// </summary>
        /// <typeparam name="T">The type of the collection object.</typeparam>
        /// <param name="list">The list.</param>
        /// <returns>DataTable.</returns>
        public static DataTable ConvertToDataTable<T>(IQueryable<T> list)
        {
            DataTable dt = new DataTable();
            if (list != null && list.Count() > 0)
            {
                var props = list.First().GetType().GetProperties();
                foreach (var prop in props)
                {
                    dt.Columns.Add(prop.Name, prop.PropertyType);
                }
                foreach (T entity in list)
                {
                    System.Data.DataRow row = dt.NewRow();
                    foreach (var prop in props)
                    {
                        row[prop.Name] = prop.GetValue(entity);
                    }
                    dt.Rows.Add(row);
                }
                return dt;
            }
            else
                return null;
        }

        /// <summary>
        /// Pivots the table.
        /// </summary>
        /// <param name="inData">The in data.</param>
        /// <returns>DataTable.</returns>
        private static DataTable PivotTable(DataTable inData)
        {
            if (inData != null)
            {
                string _zoneColumn = "Zone";
                string _codeColumn = "Code";
                string _eta = "ETA";
                string _etaset = "ETANotSet";

                DataTable outTable = new DataTable();

                foreach (System.Data.DataRow row in inData.Rows)
                {
                    if (Microsoft.VisualBasic.Information.IsDBNull(row[_zoneColumn]))
                    {
                        row[_zoneColumn] = string.Empty;
                        row["ID"] = 0;
                    }
                    if (Microsoft.VisualBasic.Information.IsDBNull(row[_codeColumn])) row[_codeColumn] = string.Empty;
                }

                var _zones = inData.AsEnumerable().Select(s => new { Name = s.Field<object>(_zoneColumn).ToString() }).Distinct().ToArray();
                string[] arrzones = _zones.Select(s => s.Name).ToArray();

                string[] zones = arrzones.Distinct().ToArray();

                var _jtgs = inData.AsEnumerable().Select(s => new { Name = s.Field<object>(_codeColumn).ToString() }).Distinct();

                string[] _code = _jtgs.Select(s => s.Name).ToArray();

                string[] jtgs = _code.Distinct().ToArray();                
                
                outTable.Columns.Add("ID");
                outTable.Columns.Add(_zoneColumn);
                outTable.Columns.Add("State");
                foreach (string jtg in jtgs)
                {
                    if (!jtg.Equals(string.Empty)) if (!outTable.Columns.Contains(jtg)) outTable.Columns.Add(jtg);
                }

                foreach (string zn in zones)
                {
                    System.Data.DataRow newRow = outTable.NewRow();
                    if (!zn.Equals(string.Empty))
                    {
                        string zoneFilterValue = zn.Replace("'", "''");
                        newRow[_zoneColumn] = zn;
                        newRow["ID"] = GetData(inData, "Zone ='" + zoneFilterValue + "'", "ZoneID");
                        newRow["State"] = GetData(inData, "Zone ='" + zoneFilterValue + "'", "State");
                        foreach (string jtg in jtgs)
                        {
                            if (!jtg.Equals(string.Empty))
                            {
                                string filter = _zoneColumn + " = '" + zoneFilterValue + "'";
                                filter += " and " + _codeColumn + " = '" + jtg.Replace("'", "''") + "'";
                                newRow[jtg] = GetData(inData, filter, _eta, _etaset);
                            }

                        }
                        outTable.Rows.Add(newRow);

                    }
                }

                return outTable;
            }
            else
                return null;
        }


        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <param name="dt">The dt.</param>
        /// <param name="filter">The filter.</param>
        /// <param name="fieldName">Name of the field.</param>
        /// <param name="etaSetField">The eta set field.</param>
        /// <returns>System.Object.</returns>
        private static object GetData(System.Data.DataTable dt, string filter, string fieldName, string etaSetField = "")
        {
            System.Data.DataRow[] rows;
            object[] values;
            string header = fieldName;

            rows = dt.Select(filter);
            values = (from x in rows select x[header]).ToArray();


            if (header.Equals("ETA") && !string.IsNullOrEmpty(etaSetField))
            {
                object[] valueset = (from x in rows select x[etaSetField]).ToArray();
                if (valueset != null && valueset.Length > 0 && Convert.ToBoolean(valueset.GetValue(0))) return NullETAValue;
            }

            return (values.Count() == 0) ? NullETAValue : values.Max();

        }
    }
}
