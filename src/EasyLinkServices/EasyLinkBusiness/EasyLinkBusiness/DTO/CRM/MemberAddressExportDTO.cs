using System;
using System.Linq;
using System.Text;
using System.Reflection;
using System.Runtime.CompilerServices;
using EasyLinkGlobals;

namespace EasyLinkBusiness.DTO.CRM
{
	public class MemberAddressExportDTO
	{

		private string mSubscriptionID;
		[Column("Subscription ID", 15)]
		public string SubscriptionID
		{
			get { return mSubscriptionID; }
			set { mSubscriptionID = value; }
		}

		private string mSubscriptionProductID;
		[Column("Subscription Product ID", 21)]
		public string SubscriptionProductID
		{
			get { return mSubscriptionProductID; }
			set { mSubscriptionProductID = value; }
		}

		private string mStartDate;
		[Column("Start Date", 12)]
		public string StartDate
		{
			get { return mStartDate; }
			set { mStartDate = value; }
		}

		private string mExpireDate;
		[Column("Expire Date", 12)]
		public string ExpireDate
		{
			get { return mExpireDate; }
			set { mExpireDate = value; }
		}

		private string mProductType;
		[Column("Product Type", 21)]
		public string ProductType
		{
			get { return mProductType; }
			set { mProductType = value; }
		}

		private string mPropertyCovered;
		[Column("Property Covered", 70)]
		public string PropertyCovered
		{
			get { return mPropertyCovered; }
			set { mPropertyCovered = value; }
		}

		private string mSubscriberName;
		[Column("Subscriber Name", 40)]
		public string SubscriberName
		{
			get { return mSubscriberName; }
			set { mSubscriberName = value; }
		}

		protected internal string ToCSV()
		{
			StringBuilder sb = new StringBuilder();
			PropertyInfo[] piInfo = this.GetType().GetProperties();
			foreach (PropertyInfo pi in piInfo)
			{
				sb.Append(Utilities.StringHelper.ToCSVField(pi.GetValue(this)));
				sb.Append(",");
			}
			sb.Length -= 1;
			return sb.ToString();
		}
	}

	public class MemberAddressChangeExportDTO
	{

		private string mSubscriptionID;
		[Column("Subscription ID", 15)]
		public string SubscriptionID
		{
			get { return mSubscriptionID; }
			set { mSubscriptionID = value; }
		}

		private string mSubscriptionProductID;
		[Column("Subscription Product ID", 21)]
		public string SubscriptionProductID
		{
			get { return mSubscriptionProductID; }
			set { mSubscriptionProductID = value; }
		}

		private string mStartDate;
		[Column("Start Date", 12)]
		public string StartDate
		{
			get { return mStartDate; }
			set { mStartDate = value; }
		}

		private string mExpireDate;
		[Column("Expire Date", 12)]
		public string ExpireDate
		{
			get { return mExpireDate; }
			set { mExpireDate = value; }
		}

		private string mProductType;
		[Column("Product Type", 21)]
		public string ProductType
		{
			get { return mProductType; }
			set { mProductType = value; }
		}

		private string mClaimsProvided;
		[Column("No of Claims Provided", 20)]
		public string ClaimsProvided
		{
			get { return mClaimsProvided; }
			set { mClaimsProvided = value; }
		}

		private string mPropertyCovered;
		[Column("Property Covered", 70)]
		public string PropertyCovered
		{
			get { return mPropertyCovered; }
			set { mPropertyCovered = value; }
		}

		protected internal string ToCSV()
		{
			StringBuilder sb = new StringBuilder();
			PropertyInfo[] piInfo = this.GetType().GetProperties();
			foreach (PropertyInfo pi in piInfo)
			{
				sb.Append(Utilities.StringHelper.ToCSVField(pi.GetValue(this)));
				sb.Append(",");
			}
			sb.Length -= 1;
			return sb.ToString();
		}

	}
}
