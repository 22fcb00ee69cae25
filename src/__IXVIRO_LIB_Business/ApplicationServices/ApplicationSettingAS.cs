using EasyLinkBusiness.CRMData;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository;
using EasyLinkBusiness.DataAccess.Repository.Config;
using EasyLinkBusiness.DTO.Product.ClientCompletionEmailTemplateRule;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace EasyLinkBusiness.ApplicationServices
{
    public class ApplicationSettingAS
    {
        public ApplicationSettingAS()
        {

        }



        /// <summary>
        /// Retrieves the 'ALLOC_AGE_THR' value, which tells the system how many days back it should include job allocations for.
        /// </summary>
        public static int GetAllocationAgeThresholdSetting()
        {
            string strSetting = GetSettingByMnemonic("ALLOC_AGE_THR");
            Int32 intResult = 7;

            //Attempt to parse
            if (!Int32.TryParse(strSetting, out intResult))
                intResult = 7;

            return intResult;
        }

        /// <summary>
        /// Retrieves the 'ALLOC_WINDOW' value, which tells the system what priorities it should include in the job allocation, as per xml data payload stored in 'ALLOC_WINDOW', for example:
        /// 
        /// &lt;?xml version="1.0" encoding="utf-16"?&gt;
        /// &lt;ArrayOfInt xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance" xmlns:xsd="http://www.w3.org/2001/XMLSchema"&gt;
        ///     &lt;int&gt;2&lt;/int&gt;
        ///     &lt;int&gt;3&lt;/int&gt;
        /// &lt;/ArrayOfInt&gt; 
        /// 
        /// </summary>
        /// <returns>A list of priorities to allocate.</returns>
        public static List<int> GetAllocationWindow()
        {
            string setting = GetSettingPayloadByMnemonic("ALLOC_WINDOW");
            List<int> results = new List<int>();

            if (!string.IsNullOrWhiteSpace(setting))
            {
                XmlSerializer s = new XmlSerializer(results.GetType());
                using (StringReader rdr = new StringReader(setting))
                {
                    results = (List<int>)s.Deserialize(CreateSafeXmlReader(rdr));
                }
            }
            else
            {
                //Default ALLOC_WINDOW to be S2 (Next day), and S3 (Next day urgent)
                results.Add(2);
                results.Add(3);
            }

            return results;
        }

        public static List<int> GetClientsBlockedForNJW()
        {
            string setting = GetSettingPayloadByMnemonic("NJW_BLOCK_CLIENT");
            List<int> results = new List<int>();

            if (!string.IsNullOrWhiteSpace(setting))
            {
                XmlSerializer s = new XmlSerializer(results.GetType());
                using (StringReader rdr = new StringReader(setting))
                {
                    results = (List<int>)s.Deserialize(CreateSafeXmlReader(rdr));
                }
            }
            return results;
        }

        /// <summary>
        /// Retrieves the 'STALE_QUOTE_THR' value, which tells the system how many days a quote can remain in the system.
        /// </summary>
        /// <returns>The stale quote threshold.</returns>
        public static int GetStaleQuoteThreshold()
        {
            string strSetting = GetSettingByMnemonic("STALE_QUOTE_THR");
            Int32 intResult = 14;

            //Attempt to parse
            if (!Int32.TryParse(strSetting, out intResult))
                intResult = 14;

            return intResult;
        }


        /// <summary>
        /// Gets the daily task window which tells the system what priorities it should include in the daily tasks.
        /// </summary>
        /// <returns>A list of priorities to manage daily tasks.</returns>
        public static List<int> GetDailyTaskWindow()
        {
            List<int> results = new List<int>();
            results.Add(3);
            results.Add(5);

            return results;
        }

        /// <summary>
        /// Retrieves the 'ALLOC_LAST_SBB' value, which is the age threshold before a user's location decays.
        /// </summary>
        public static int GetAllocationLocationDecayThreshold()
        {
            string strSetting = GetSettingByMnemonic("ALLOC_LAST_SBB");
            Int32 intResult = 0;

            //Attempt to parse
            if (!Int32.TryParse(strSetting, out intResult))
                intResult = 65; //Standard hardcoded default value

            return intResult;
        }

        /// <summary>
        /// Retrieves the 'JC_EML_TPL_RULE' value, which is the set of rules for which completion email template should be used.
        /// </summary>
        public static ClientCompletionEmailTemplateRulesDTO GetCompletionEmailTemplateRules()
        {
            string strSetting = GetSettingPayloadByMnemonic("JC_EML_TPL_RULE");

            if (!string.IsNullOrWhiteSpace(strSetting))
            {
                ClientCompletionEmailTemplateRulesDTO tplRts = new ClientCompletionEmailTemplateRulesDTO();
                XmlSerializer s = new XmlSerializer(tplRts.GetType());
                using (StringReader rdr = new StringReader(strSetting))
                {
                    tplRts = (ClientCompletionEmailTemplateRulesDTO)s.Deserialize(CreateSafeXmlReader(rdr));
                }

                

                return tplRts;
            }

            return null;

        }

        private static XmlReader CreateSafeXmlReader(TextReader reader)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            return XmlReader.Create(reader, settings);
        }

        private static string GetSettingByID(int id)
        {
            string value;

            using (UnitOfWorkMC db = new UnitOfWorkMC())
            {
                ApplicationSettingRepository settingRepo = new ApplicationSettingRepository(db);

                value = settingRepo
                    .GetQueryByID(id)
                    .Select(s => s.Setting)
                    .FirstOrDefault();
            }

            return value;
        }

        private static string GetSettingPayloadByID(int id)
        {
            string value;

            using (UnitOfWorkMC db = new UnitOfWorkMC())
            {
                ApplicationSettingRepository settingRepo = new ApplicationSettingRepository(db);

                value = settingRepo
                    .GetQueryByID(id)
                    .Select(s => s.SettingPayload)
                    .FirstOrDefault();
            }

            return value;
        }

        private static string GetSettingByMnemonic(string mnemonic)
        {
            string value;

            using (UnitOfWorkMC db = new UnitOfWorkMC())
            {
                ApplicationSettingRepository settingRepo = new ApplicationSettingRepository(db);

                value = settingRepo
                    .GetQueryByMnemonic(mnemonic)
                    .Select(s => s.Setting)
                    .FirstOrDefault();
            }

            return value;
        }

        private static string GetSettingPayloadByMnemonic(string mnemonic)
        {
            string value;

            using (UnitOfWorkMC db = new UnitOfWorkMC())
            {
                ApplicationSettingRepository settingRepo = new ApplicationSettingRepository(db);

                value = settingRepo
                    .GetQueryByMnemonic(mnemonic)
                    .Select(s => s.SettingPayload)
                    .FirstOrDefault();
            }

            return value;
        }
    }
}
