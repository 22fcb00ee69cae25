using System;
using System.Collections.Generic;
using System.Linq;
using EasyLinkBusiness.Utilities.ExtensionMethods;

namespace EasyLinkBusiness.DTO.Admin.Suburbs
{
    public class SuburbSearchHelper
    {
        /// <summary>
        /// Simple enumeration that sets the type of search file details will need to perform
        /// </summary>
        public enum SearchTypeEnum
        {
            Unknown = 1,
            SuburbName = 2,
            Postcode = 3,
            PostcodeRange = 4,
            Category = 5,
            Country = 6,
            PostCodeList = 7
        }

        private String searchTerm = null;

        /// <summary>
        /// What type of search is being performed
        /// </summary>
        public SearchTypeEnum SearchType { get; set; }

        /// <summary>
        /// .ctor, pass in with the search term
        /// </summary>
        public SuburbSearchHelper(String searchStr)
        {
            this.searchTerm = searchStr;
            this.SearchType = SearchTypeEnum.Unknown;
            this.PostCodes = new List<String>();
        }

        /// <summary>
        /// .ctor, default with empty search string
        /// </summary>
        public SuburbSearchHelper()
        {
            this.searchTerm = String.Empty;
            this.SearchType = SearchTypeEnum.Unknown;
            this.PostCodes = new List<String>();
        }

        /// <summary>
        /// Suburb Name
        /// </summary>
        public String SuburbName { get; set; }

        /// <summary>
        /// Postcode
        /// </summary>
        public String Postcode { get; set; }

        /// <summary>
        /// Postcode Start (Range Search)
        /// </summary>
        public String PostcodeStart { get; set; }

        /// <summary>
        /// Postcode Finish (Range Search)
        /// </summary>
        public String PostcodeFinish { get; set; }

        /// <summary>
        /// Category Name
        /// </summary>
        public String CategoryName { get; set; }

        /// <summary>
        /// Country Code to Search
        /// </summary>
        public String CountryCode { get; set; }

        /// <summary>
        /// Collection of Postcode to search for
        /// </summary>
        public List<String> PostCodes { get; set; }

        /// <summary>
        /// Figure out what the user is entering
        /// </summary>
        public SuburbSearchHelper.SearchTypeEnum FigureOutSearchType()
        {
            // Reset
            this.SearchType = SuburbSearchHelper.SearchTypeEnum.Unknown;

            // Need to work out what has been entered and then return a search criteria
            this.SuburbName = this.searchTerm;

            if (String.IsNullOrWhiteSpace(searchTerm))
            {
                this.SearchType = SuburbSearchHelper.SearchTypeEnum.SuburbName;              
                return this.SearchType;
            }

            // Check for a single Postcode first
            if (this.searchTerm.CouldBePostcode())
            {
                this.Postcode = searchTerm;
                this.SearchType = SuburbSearchHelper.SearchTypeEnum.Postcode;
                return this.SearchType;
            }

            // Could be a search on a a Postcode range
            if (this.CouldBeRangeSearch(searchTerm))
            {
                this.SearchType = SuburbSearchHelper.SearchTypeEnum.PostcodeRange;
                return this.SearchType;
            }

            // Could be list search
            if (this.CouldBeListSearch(searchTerm))
            {
                this.SearchType = SuburbSearchHelper.SearchTypeEnum.PostCodeList;
                return this.SearchType;
            }

            // Could be searching a a Category
            if (this.CouldBeCategorySearch(searchTerm))
            {
                this.SearchType = SuburbSearchHelper.SearchTypeEnum.Category;
                return this.SearchType;
            }

            // Could be searching a Country
            if (this.CouldBeCountrySearch(searchTerm))
            {
                this.SearchType = SuburbSearchHelper.SearchTypeEnum.Country;
                return this.SearchType;
            }

            this.SearchType = SuburbSearchHelper.SearchTypeEnum.SuburbName;
            return this.SearchType;
        }

        private Boolean CouldBeRangeSearch(String valueUnderTest)
        {
            if (!String.IsNullOrWhiteSpace(valueUnderTest))
            {
                // If a top history link was clicked to go to suburb page, spaces will be added i.e. 2001 - 3000
                valueUnderTest = valueUnderTest.Replace(" ", "");
                String[] split = System.Text.RegularExpressions.Regex.Split(valueUnderTest, "(-)");
                if (split.Count() > 2)
                {
                    Boolean seenPostcodeStart = false;
                    Boolean seenPostcodeFinish = false;                    

                    if (String.IsNullOrWhiteSpace(split[0]) || split[0].CouldBePostcode())
                    {
                        this.PostcodeStart = split[0];
                        seenPostcodeStart = true;
                    }

                    if (String.IsNullOrWhiteSpace(split[2]) || split[2].CouldBePostcode())
                    {
                        this.PostcodeFinish = split[2];
                        seenPostcodeFinish = true;
                    }

                    // Check we have a valid search
                    if (seenPostcodeStart && seenPostcodeFinish)
                    {
                        // Tidy up
                        if (String.IsNullOrWhiteSpace(this.PostcodeStart)) this.PostcodeStart = null;
                        if (String.IsNullOrWhiteSpace(this.PostcodeFinish)) this.PostcodeFinish = null;

                        // At lease one needs to be valid, if not, then not a valid 'range' search.
                        if (this.PostcodeStart == null && this.PostcodeFinish == null) return false;

                        return true;
                    }
                }

            }

            return false;
        }

        private Boolean CouldBeListSearch(String valueUnderTest)
        {
            if (!String.IsNullOrWhiteSpace(valueUnderTest))
            {
                // If a top history link was clicked to go to suburb page, spaces will be added i.e. 2001 - 3000
                valueUnderTest = valueUnderTest.Replace(" ", "");
                String[] split = System.Text.RegularExpressions.Regex.Split(valueUnderTest, "(,)");
                if (split.Count() > 2)
                {              
                    Boolean seenPostcode = false;

                    foreach (String s in split)
                    {
                        if(s.CouldBePostcode())
                        {
                            seenPostcode = true;
                            this.PostCodes.Add(s);
                         }
                    }

                    return seenPostcode;
                }          
            }

            return false;
        }

        private Boolean CouldBeCategorySearch(String valueUnderTest)
        {
            if (!String.IsNullOrWhiteSpace(valueUnderTest))
            {
                String[] split = System.Text.RegularExpressions.Regex.Split(valueUnderTest, "(:)");
                if (split.Count() > 2)
                {
                    // Split[0] should be the category word, Split[2] should be the search value
                    if (!String.IsNullOrWhiteSpace(split[0]))
                    {
                        String possibleCategoryWord = split[0].Replace(" ", "");
                        if (possibleCategoryWord.Equals("category", StringComparison.CurrentCultureIgnoreCase))
                        {
                            // Get all the values past the colon.
                            this.CategoryName = String.Empty;
                            for (Int32 index = 2; index <= (split.Count() - 1); index++)
                                this.CategoryName = this.CategoryName + split[index];
                            this.CategoryName = this.CategoryName.Trim();

                            return true;
                        }
                    }
                }
            }
            return false;
        }

        private Boolean CouldBeCountrySearch(String valueUnderTest)
        {
            if (!String.IsNullOrWhiteSpace(valueUnderTest))
            {
                String[] split = System.Text.RegularExpressions.Regex.Split(valueUnderTest, "(:)");
                if (split.Count() > 2)
                {
                    // Split[0] should be the country word, Split[2] should be the search value
                    if (!String.IsNullOrWhiteSpace(split[0]))
                    {
                        String possibleCountryWord = split[0].Replace(" ", "");
                        if (possibleCountryWord.Equals("country", StringComparison.CurrentCultureIgnoreCase))
                        {
                            // Get all the values past the colon.
                            this.CountryCode = String.Empty;
                            for (Int32 index = 2; index <= (split.Count() - 1); index++)
                                this.CountryCode = this.CountryCode + split[index];
                            this.CountryCode = this.CountryCode.Trim();

                            return true;
                        }
                    }
                }
            }
            return false;
        }

    }
}
