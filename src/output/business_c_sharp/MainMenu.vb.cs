using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace EasyLinkBusiness.AdminData
{
	public class MainMenu
	{
		public class MenuHeader
		{
			private int mID;
            private string mName;
            private int mListOrder;
			#region Properties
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
			
			public string Name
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
			
			public int ListOrder
			{
				get
				{
					return mListOrder;
				}
				set
				{
                    mListOrder = value;
				}
			}
					#endregion

					#region Constructors
			
					#endregion
		}
		
		public class MenuItem
		{
			private int mID;
			private string mName;
			private string mLink;
			private int mListOrder;
			private int mTypeID;
			private int mHeaderID;
			private bool mDefault;
			private List<string> mPages;
			private bool mNeverInSubMenu;
			private string mTarget;
					#region Constructors
			
					#endregion
			#region Properties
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
			
			public string Name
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
			
			public string Link
			{
				get
				{
					return mLink;
				}
				set
				{
                    mLink = value;
				}
			}
			
			public int ListOrder
			{
				get
				{
					return mListOrder;
				}
				set
				{
                    mListOrder = value;
				}
			}
			
			public EasyLinkGlobals.Enums.MenuItemType Type
			{
				get
				{
					return (EasyLinkGlobals.Enums.MenuItemType) mTypeID;
				}
				set
				{
                    mTypeID = (int) value;
				}
			}
			
			public int HeaderID
			{
				get
				{
					return mHeaderID;
				}
				set
				{
                    mHeaderID = value;
				}
			}
			
			public bool IsDefault
			{
				get
				{
					return mDefault;
				}
				set
				{
                    mDefault = value;
				}
			}
			
			public List<string> ShowOnPages
			{
				get
				{
					return mPages;
				}
			}
			
			public bool NeverShowInSubMenu
			{
				get
				{
					return mNeverInSubMenu;
				}
				set
				{
                    mNeverInSubMenu = value;
				}
			}
			
			public string Target
			{
				get
				{
					return mTarget;
				}
				set
				{
                    mTarget = value;
				}
			}
			#endregion
			
			
			public void AddCommaDelimitedPages(string pages)
			{
				mPages = new List<string>();
				
				if (! pages.Equals(string.Empty))
				{
					string[] spl = Strings.Split(pages, ",", -1, CompareMethod.Binary);
					foreach (string s in spl)
					{
                        mPages.Add(s);
					}
				}
			}
			
			public bool ShowOnThisPage(string pageName)
			{
				bool result = true;
				
				if (mPages.Count > 0)
				{
                    string foundPage = mPages.Find(x => Operators.CompareString(Strings.UCase(x), Strings.UCase(pageName), false) == 0);

                    result = (string.IsNullOrEmpty(foundPage) ? false : true);
				}

				return result;
			}
		}
		
		public class MenuData
		{
			private List<MenuHeader> mHeaders;
			private List<MenuItem> mItems;
			public List<MenuHeader> Headers
			{
				get
				{
					return mHeaders;
				}
				set
				{
                    mHeaders = value;
				}
			}
			
			public List<MenuItem> Items
			{
				get
				{
					return mItems;
				}
				
				set
				{
                    mItems = value;
				}
			}
			
			public MenuData()
			{
                mHeaders = new List<MenuHeader>();
                mItems = new List<MenuItem>();
			}
		}
		
		public static MenuData GetMainMenu(int userID)
		{
			MenuData Result = new MenuData();
			int currentHeaderID = 0;
			
			using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
			{
				using (SqlCommand cmd = new SqlCommand("prSEL_MenuEHAMenuByUserID", cn))
				{
					cmd.Connection.Open();
					cmd.Parameters.AddWithValue("@UserID", userID);
					cmd.CommandType = CommandType.StoredProcedure;
					
					using (SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.CloseConnection))
					{
						while (reader.Read())
						{
							int headerID = Conversions.ToInteger((Information.IsDBNull(RuntimeHelpers.GetObjectValue(reader["HeaderID"])) ? (object)0 : reader["HeaderID"]));
							
							// add a new menu header if one is required.
							if (headerID != currentHeaderID)
							{
								MenuHeader header = new MenuHeader();
								header.ID = headerID;
								header.Name = (Information.IsDBNull(RuntimeHelpers.GetObjectValue(reader["HeaderName"])) ? string.Empty : reader["HeaderName"]) + "";
								header.ListOrder = Conversions.ToInteger((Information.IsDBNull(RuntimeHelpers.GetObjectValue(reader["HeaderListOrder"])) ? (object)999 : reader["HeaderListOrder"]));
								currentHeaderID = headerID;
								
								Result.Headers.Add(header);
							}
							
							// build the new menu item.
							MenuItem item = new MenuItem();
							item.ID = Conversions.ToInteger((Information.IsDBNull(RuntimeHelpers.GetObjectValue(reader["ItemID"])) ? (object)0 : reader["ItemID"]));
							item.ListOrder = Conversions.ToInteger((Information.IsDBNull(RuntimeHelpers.GetObjectValue(reader["ItemListOrder"])) ? (object)999 : reader["ItemListOrder"]));
							item.Name = (Information.IsDBNull(RuntimeHelpers.GetObjectValue(reader["Name"])) ? string.Empty : reader["Name"]) + "";
							item.Link = (Information.IsDBNull(RuntimeHelpers.GetObjectValue(reader["Link"])) ? string.Empty : reader["Link"]) + "";
							item.Type = (EasyLinkGlobals.Enums.MenuItemType) (Conversions.ToInteger((Information.IsDBNull(RuntimeHelpers.GetObjectValue(reader["MenuItemTypeID"])) ? (object)0 : reader["MenuItemTypeID"])));
							item.IsDefault = Conversions.ToBoolean(Information.IsDBNull(RuntimeHelpers.GetObjectValue(reader["IsDefault"])) ? (object)false : reader["IsDefault"]);
							item.AddCommaDelimitedPages(Conversions.ToString(Information.IsDBNull(RuntimeHelpers.GetObjectValue(reader["OnlyShowOnPages"])) ? (object)string.Empty : reader["OnlyShowOnPages"]));
							item.NeverShowInSubMenu = Conversions.ToBoolean(Information.IsDBNull(RuntimeHelpers.GetObjectValue(reader["NeverShowInSubMenu"])) ? (object)false : reader["NeverShowInSubMenu"]);
							item.HeaderID = headerID;
							item.Target = (Information.IsDBNull(RuntimeHelpers.GetObjectValue(reader["Target"])) ? "_self" : reader["Target"]) + "";
							Result.Items.Add(item);
						}
                    }
				}
            }
			
			return Result;
		}
	}
	
}
