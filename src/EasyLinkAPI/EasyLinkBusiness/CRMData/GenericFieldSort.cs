using System;
using System.Collections.Generic;

namespace EasyLinkBusiness.CRMData
{
    public class GenericFieldSort<TElement> : IComparer<TElement>
    {
        private string propertyName = string.Empty;
        private eSortOrder sortOrder = eSortOrder.ASC;
        private StringComparison stringComparisonMethod = StringComparison.CurrentCultureIgnoreCase;

        public GenericFieldSort(
            string propertyName,
            eSortOrder sortOrder = eSortOrder.ASC,
            StringComparison compareMethod = StringComparison.CurrentCultureIgnoreCase)
        {
            this.propertyName = propertyName;
            this.sortOrder = sortOrder;
            this.stringComparisonMethod = compareMethod;
        }

        public int Compare(TElement x, TElement y)
        {
            var objProperty = x.GetType().GetProperty(this.propertyName);
            if (objProperty != null)
            {
                var value1 = Convert.ToString(objProperty.GetValue(x, null));
                var value2 = Convert.ToString(objProperty.GetValue(y, null));

                DateTime valueDate1, valueDate2;
                if (DateTime.TryParse(value1, out valueDate1) && DateTime.TryParse(value2, out valueDate2))
                {
                    return this.sortOrder == eSortOrder.ASC ? DateTime.Compare(valueDate1, valueDate2) : DateTime.Compare(valueDate2, valueDate1);
                }

                int valueInt1, valueInt2;
                if (Int32.TryParse(value1, out valueInt1) && Int32.TryParse(value2, out valueInt2))
                {
                    return this.sortOrder == eSortOrder.ASC ? valueInt1.CompareTo(valueInt2) : valueInt2.CompareTo(valueInt1);
                }

                if (value1 != null && value2 != null)
                {
                    return this.sortOrder == eSortOrder.ASC ? string.Compare(value1, value2, stringComparisonMethod) : string.Compare(value2, value1, stringComparisonMethod);
                }
            }

            return 0;
        }
    }
}
