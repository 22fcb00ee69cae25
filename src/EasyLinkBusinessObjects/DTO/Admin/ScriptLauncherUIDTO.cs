using EasyLinkBusiness.DTO.JSON;

namespace EasyLinkBusiness.DTO.Admin
{
    public class ScriptLauncherUIDTO
    {
        private int mWorkflowID;
        private string mProblemDescription;

        public ScriptLauncherUIDTO()
        {
        }

        public int WorkflowID
        {
            get { return mWorkflowID; }
            set { mWorkflowID = value; }
        }

        public string ProblemDescription
        {
            get { return mProblemDescription; }
            set { mProblemDescription = value; }
        }
    }
}
