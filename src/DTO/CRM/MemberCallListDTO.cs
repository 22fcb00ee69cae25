using System;

namespace EasyLinkBusiness.DTO.CRM
{
    public class MemberCallListDTO
    {

        #region " Fields "

        private int mID;
        private string mName;
        private int mSessionID;
        private DateTime mInsertedDate;
        private int mInsertedByID;
        private int mSourceID;
        private int mMode;

        #endregion

        public MemberCallListDTO()
        {
        }

        #region " Properties "

        public int ID
        {
            get
            {
                return mID;
            }
            set
            {
                mID = value;
            }
        }

        public string ScriptName
        {
            get
            {
                return mName;
            }
            set
            {
                mName = value;
            }
        }

        public int ScriptSessionID
        {
            get
            {
                return mSessionID;
            }
            set
            {
                mSessionID = value;
            }
        }

        public DateTime InsertedDate
        {
            get
            {
                return mInsertedDate;
            }
            set
            {
                mInsertedDate = value;
            }
        }

        public int InsertedByID
        {
            get
            {
                return mInsertedByID;
            }
            set
            {
                mInsertedByID = value;
            }
        }

        public int SourceID
        {
            get
            {
                return mSourceID;
            }
            set
            {
                mSourceID = value;
            }
        }

        public int Mode
        {
            get
            {
                return mMode;
            }
            set
            {
                mMode = value;
            }
        }
        #endregion

    }

}
