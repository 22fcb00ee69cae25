using System.Linq;
using System.Data;
using System.Collections.Generic;


using System.Data.Entity;

using UOWPatternLib;

using EasyLinkBusiness;
using EasyLinkBusiness.DataAccess.Repository.Job;
using EasyLinkBusiness.DataAccess.Repository.EasyBuild;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.Models;
using EasyLinkBusiness.Utilities;

using EasyLink.Core.ServiceLayer.Services;
using EasyLink.Core.DTO;

namespace EasyLinkBusiness.Utilities
{
    public class GSTServiceHelper
    {
        public class GSTItem
        {
            public decimal GSTRate;
            public string CountryCode;
            public int CountryID;
        }

        public class GSTStateItem
        {
            public decimal GSTRate;
            public int StateID;
        }
        private GSTService _gstService;

        public GSTServiceHelper()
        {
            _gstService = new GSTService(DatabaseCore.EasyBuild);
        }

        public GSTResult GetGSTByCountryID(int countryID)
        {
            return _CallService(countryID);
        }

        private GSTResult _CallService(int countryID)
        {
            GSTResult _result = new GSTResult();

            var r = _gstService.GetByCountry(countryID); // result
            var dato = r.Return;

            _result.Status = r.Messages.Count == 0; //Success

            // Success
            if (_result.Status)
            {
                _result.Item = new GSTItem()
                {
                    CountryCode = dato.CountryCode,
                    CountryID = dato.CountryID,
                    GSTRate = dato.Rate
                };

            }

            return _result;
        }

        public GSTResultList GetGSTList()
        {
            return _CallServiceList();
        }
        private GSTResultList _CallServiceList()
        {
            GSTResultList _result = new GSTResultList();

            var r = _gstService.ListByCountry(); // result
            var dato = r.Return;

            _result.Status = r.Messages.Count == 0; //Success

            // Success
            if (_result.Status)
            {
                _result.Items = dato
                            .Select(x => new GSTItem
                            {
                                CountryCode = x.CountryCode,
                                CountryID = x.CountryID,
                                GSTRate = x.Rate
                            })
                            .ToList();
            }

            return _result;
        }



        public GSTStateResultList GetGSTStateList()
        {
            return _CallServiceStateList();
        }
        private GSTStateResultList _CallServiceStateList()
        {
            GSTStateResultList _result = new GSTStateResultList();

            var r = _gstService.ListByState(); // result
            var dato = r.Return;

            _result.Status = r.Messages.Count == 0; //Success

            // Success
            if (_result.Status)
            {
                _result.Items = dato
                            .Select(x => new GSTStateItem
                            {
                                StateID = x.StateID,
                                GSTRate = x.Rate
                            })
                            .ToList();
            }

            return _result;
        }

        public class GSTResult
        {
            public bool Status;
            public GSTItem Item;
            public GSTResult()
            {
                Status = false;
                Item = new GSTItem();

            }
        }

        public class GSTResultList
        {
            public bool Status;
            public List<GSTItem> Items;
            public GSTResultList()
            {
                Status = false;
                Items = new List<GSTItem>();

            }
        }


        public class GSTStateResultList
        {
            public bool Status;
            public List<GSTStateItem> Items;
            public GSTStateResultList()
            {
                Status = false;
                Items = new List<GSTStateItem>();

            }
        }
    }
}
