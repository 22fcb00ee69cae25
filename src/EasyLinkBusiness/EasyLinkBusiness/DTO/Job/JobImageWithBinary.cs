namespace EasyLinkBusiness.DTO.Job
{
    public class JobImageWithBinary : JobImageNoBinary
    {
        private byte[] mJobImage;

        public JobImageWithBinary()
        {
        }

        public byte[] JobImage
        {
            get { return mJobImage; }
            set { mJobImage = value; }
        }
    }
}
