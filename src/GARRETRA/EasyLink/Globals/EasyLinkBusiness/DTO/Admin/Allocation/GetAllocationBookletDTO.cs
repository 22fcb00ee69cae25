using EasyLinkBusiness.DTO.JSON;

namespace EasyLinkBusiness.DTO.Admin.Allocation
{
    public class GetAllocationBookletDTO : IParseToBaseJSON
    {
        /// <summary>
        /// Represents the ID of an Allocation BookletID
        /// </summary>
        public int AllocationBookletID
        {
            get { return _AllocationBookletID; }
            set { _AllocationBookletID = value; }
        }

        public bool MustBeGenerated
        {
            get { return _MustBeGenerated; }
            set { _MustBeGenerated = value; }
        }

        #region "Member Variables"

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _AllocationBookletID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _MustBeGenerated;
        #endregion

        #region "Interface Implementations"

        public DataTransferBaseJSON ParseToBaseJSON()
        {
            var returnData = new DataTransferBaseJSON();
            returnData.Status = true;
            returnData.Data.Add("BookletID", this.AllocationBookletID);
            returnData.Data.Add("MustBeGenerated", this.MustBeGenerated);

            return returnData;
        }

        #endregion
    }
}
