namespace EasyLinkBusiness.KPIData
{
   public class KPIWeightedAverage
   {
      private ExpandedKPIRatingsRange mRating;
      private decimal? mScore;
      private decimal mWeight;
      private bool mInverted;

      public KPIWeightedAverage()
      {
      }

      public ExpandedKPIRatingsRange Rating
      {
         get { return mRating; }
         set { mRating = value; }
      }
      
      public decimal? Score
      {
         get { return mScore; }
         set { mScore = value; }
      }
      
      public decimal Weight
      {
         get { return mWeight; }
         set { mWeight = value; }
      }
      
      public bool IsInverted
      {
         get { return mInverted; }
         set { mInverted = value; }
      }
   }
}
