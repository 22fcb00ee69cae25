namespace EasyLinkBusiness.DTO.Job.SWMS
{
	using System;
	using EasyLinkBusiness.Models;

	/// <summary>
	/// <Description: SWMS signature data transfer object >
	/// </summary>
	public class DTOSignature
	{
		protected int? _ID;
		protected string _Base64Signature;
		protected DateTime _SignedDate;
		protected string _SignedName;

		/// <summary>
		/// Default Constructor
		/// </summary>
		public DTOSignature()
		{
		}

		public int? ID
		{
			get
			{
				return this._ID;
			}

			set
			{
				this._ID = value;
			}
		}

		public string Base64Signature
		{
			get
			{
				return this._Base64Signature;
			}

			set
			{
				this._Base64Signature = value;
			}
		}

		public DateTime SignedDate
		{
			get
			{
				return this._SignedDate;
			}

			set
			{
				this._SignedDate = value;
			}
		}

		public string SignedName
		{
			get
			{
				return this._SignedName;
			}

			set
			{
				this._SignedName = value;
			}
		}
	}
}
