using System;
using System.Linq;
using System.Text.RegularExpressions;


namespace EasyLinkBusiness
{
    public class deleteme
    {
        enum jobListSearchType { None = 1, Receipt }

        public deleteme()
        {
            SniffTextSearch("CHEESE");
        }

        SniffResult SniffTextSearch(string keyword)
        {
            SniffResult sniffResult = new SniffResult();

            sniffResult = TestForReceiptSearch(keyword);
            return sniffResult;

        }
        private SniffResult TestForReceiptSearch(string valueUnderTest)
        {
            SniffResult sniffResult = new SniffResult();
            // Split based on parameters using a colon separator
            if (!string.IsNullOrWhiteSpace(valueUnderTest))
            {
                string[] lstSplitter = Regex.Split(valueUnderTest, "(:)");
                if (lstSplitter.Count() > 2)
                {
                    if (!string.IsNullOrWhiteSpace(lstSplitter[0]))
                    {
                        string temp = lstSplitter[0].Replace(" ", "");
                        if (temp.Equals("rcpt", StringComparison.CurrentCultureIgnoreCase))
                        {
                            sniffResult.searchType = jobListSearchType.Receipt;
                            sniffResult.searchTerm = string.Empty;
                            for (int i = 2; i <= (lstSplitter.Count() - 1); i++)
                            {
                                sniffResult.searchTerm += lstSplitter[i];
                            }

                            sniffResult.searchTerm = sniffResult.searchTerm.Trim();
                        }
                    }
                }
            }

            return sniffResult;

        }
        private class SniffResult
        {

            jobListSearchType _searchType;

            public jobListSearchType searchType
            {
                get { return _searchType; }
                set { _searchType = value; }
            }

            string _searchTerm;

            public string searchTerm
            {
                get { return _searchTerm; }
                set { _searchTerm = value; }
            }

        }
    }
}
