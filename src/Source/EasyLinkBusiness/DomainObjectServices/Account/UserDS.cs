using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using EasyLinkBusiness.ApplicationServices;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository.Account;
using EasyLinkBusiness.DataAccess.Repository.Admin;
using EasyLinkBusiness.DataAccess.Repository.EasyBuild;
using EasyLinkBusiness.DTO;
using EasyLinkBusiness.DTO.Account;
using EasyLinkBusiness.DTO.Admin;
using EasyLinkBusiness.DTO.JSON;
using EasyLinkBusiness.EntityServices.Account;
using EasyLinkBusiness.Models;
using EasyLinkBusiness.Utilities;
using EasyLinkGlobals;
using static EasyLinkGlobals.Enums;
using Microsoft.VisualBasic;
using Newtonsoft.Json;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using EasyLinkBusiness.EntityServices.Admin;


namespace EasyLinkBusiness.DomainObjectServices.Account
{
    public class UserDS
    {
        #region Variables
        private int? mUserID;
        private int? mSessionID;
        #endregion

        #region Constructors
        public UserDS(int? userID, int? sessionID)
        {
            mUserID = userID;
            mSessionID = sessionID;
        }
        #endregion

        #region Public Methods

        public int SetUserPhoto(int TargetUserID, byte[] Photo)
        {
            using (var uow = new UnitOfWorkMC())
            {
                UserES tes = new UserES(uow);
                if (Photo.Length > 220160)
                    Photo = ReduceImage(Photo, 220160, 0.8M);
                return tes.SetUserPhoto(TargetUserID, Photo, mUserID.Value);
            }
        }

        private byte[] ReduceImage(byte[] largeImage, Int32 MaxFileSize, Decimal ReductionFactor)
        {
            if (largeImage.Length > MaxFileSize)
            {
                Bitmap largeBmp = BytesToBitmap(largeImage);
                int targetWidth = System.Convert.ToInt32(decimal.Multiply(largeBmp.Width, ReductionFactor));
                int targetHeight = System.Convert.ToInt32(decimal.Multiply(largeBmp.Height, ReductionFactor));
                Image newImage = new Bitmap(targetWidth, targetHeight);
                using (Graphics graphicsHandle = Graphics.FromImage(newImage))
                {
                    graphicsHandle.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    graphicsHandle.SmoothingMode = SmoothingMode.HighQuality;
                    graphicsHandle.PixelOffsetMode = PixelOffsetMode.HighQuality;
                    graphicsHandle.CompositingQuality = CompositingQuality.HighQuality;
                    graphicsHandle.DrawImage(largeBmp, 0, 0, targetWidth, targetHeight);
                }
                byte[] newBytes = imageToByteArray(newImage);
                if (newBytes.Length > MaxFileSize)
                    return ReduceImage(largeImage, MaxFileSize, ReductionFactor * 0.8M);
                else
                {
                    return newBytes;
                }
            }
            else { return largeImage; }

        }

        private byte[] imageToByteArray(System.Drawing.Image imageIn, System.Drawing.Imaging.ImageFormat format = null)
        {
            if (format == null)
                format = System.Drawing.Imaging.ImageFormat.Png;

            MemoryStream ms = new MemoryStream();
            imageIn.Save(ms, format);
            return ms.ToArray();
        }

        private System.Drawing.Bitmap BytesToBitmap(byte[] byteArray)
        {
            using (MemoryStream ms = new MemoryStream(byteArray))
            {
                using (System.Drawing.Image img = System.Drawing.Image.FromStream(ms))
                    return new Bitmap(img);
            }
        }

        public EHAUserPhoto GetUserPhoto(int UserID)
        {
            using (UnitOfWorkMC Context = new UnitOfWorkMC())
            {
                UserRepository UserRepo = new UserRepository(Context);
                return UserRepo.GetUserPhoto(UserID);
            }
        }


        public int DeleteUserPhoto(int TargetUserID)
        {
            using (UnitOfWorkMC Context = new UnitOfWorkMC())
            {
                UserES tes = new UserES(Context);
                var foundUser = Context.context<EasyBuildDocumentEntities>().EHAUserPhotoes.Where(P => P.UserID == TargetUserID).FirstOrDefault();
                if (foundUser != null)
                {
                    tes.DeleteUserPhoto(foundUser.ID);
                    UpdateImageClearedForReleaseSetting(TargetUserID, false);
                }
            }

            return 0;
        }

        public Boolean CheckIfUserPhotoAvailable(int TargetUserID)
        {
            using (UnitOfWorkMC Context = new UnitOfWorkMC())
            {
                var foundUser = Context.context<EasyBuildDocumentEntities>().EHAUserPhotoes.Where(P => P.UserID == TargetUserID && P.Status == true).FirstOrDefault();
                if (foundUser != null)
                    return true;

            }

            return false;
        }

        public DataTransferBaseJSON GetAPIUser(int TargetUserID)
        {
            DataTransferBaseJSON DTO = DataTransferBaseJSON.CreateNewTransferBase();
            using (UnitOfWorkMC Context = new UnitOfWorkMC())
            {
                UserRepository UserRepo = new UserRepository(Context);
                UserES UserES = new UserES(Context);
                var FoundAPIUser = UserRepo.GetQueryByID(TargetUserID).Include(u=>u.EHAUserAPI).Select(u => new APIUserDTO
                {
                    ClientCompanyID = u.ClientCompanyID.HasValue ? u.ClientCompanyID.Value : 0,
                    Description = u.EHAUserAPI != null ? u.EHAUserAPI.Description : string.Empty,
                    DisplayName = (u.FirstName + " " + u.LastName),
                    IsAPIUser = u.EHAUserAPI == null ? false : true,
                    SessionLength = u.EHAUserAPI != null ? u.EHAUserAPI.SessionLength : 0,
                    Status = u.Status.HasValue ? u.Status.Value : false,
                    UserID = u.ID,
                    Username = u.UserID

                }).FirstOrDefault();

                if (FoundAPIUser == null)
                {
                    DTO.Status = false;
                    DTO.ErrorMessages.Add("valNotFound", "User not found");
                    return DTO;
                }

                if (!(FoundAPIUser.IsAPIUser))
                {
                    DTO.Status = false;
                    DTO.ErrorMessages.Add("valNotAPIUser", "User is not an API User");
                    return DTO;
                }

                var SessionToken = UserRepo.GetLatestTokenByUserID(TargetUserID, EHAApplication.API);

                if (SessionToken == null)
                    DTO.Data.Add("LastLogin", "");
                else
                {
                    DTO.Data.Add("LastLogin", Strings.Format(SessionToken.LastAccessed ,"dd MMM yyyy hh:mm"));
                }

                DTO.Data.Add("APIUser", FoundAPIUser);
                DTO.Data.Add("UserPermissions", UserES.GetUserPermissionListForJSTree(TargetUserID, UserMode.API));
                
                DTO.Status = true;
            }

            return DTO;
        }

        public JQGridDTO GetUserListForJQGrid(int page, int rows, string sidx, string sord,
            bool search, string searchField, string searchOper, string searchString, string clientFilter, string vendorFilter, string statusFilter, int mode)
        {
            using (UnitOfWorkMC Context = new UnitOfWorkMC())
            {
                int clientid = 0;
                int vendorid = 0;
                int status = 2;

                Int32.TryParse(clientFilter, out clientid);
                Int32.TryParse(vendorFilter, out vendorid);
                if (!Int32.TryParse(statusFilter, out status))
                    status = 2;
                UserES UserSVC = new UserES(Context);


                return UserSVC.GetUserListForJQGrid(
                     page, rows, search, searchField, searchOper, searchString, sidx, sord,
                    clientid, vendorid, status, mUserID.Value, (UserMode)mode);
            }

        }

        public JQGridDTO GetPermissionHistoryListForJQGrid(int page, int rows, string sidx, string sord, int selectedUserID, int mode)
        {
            using (UnitOfWorkMC Context = new UnitOfWorkMC())
            {

                UserES UserSVC = new UserES(Context);
                return UserSVC.GetPermissionHistoryListForJQGrid(page, rows, sidx, sord, selectedUserID, (UserMode)mode);
            }
        }

        public DataTransferBaseJSON GetEmptyPermissionSet(UserMode Mode)
        {
            DataTransferBaseJSON Result = DataTransferBaseJSON.CreateNewTransferBase();
            using (UnitOfWorkMC Context = new UnitOfWorkMC())
            {
                UserES tesvc = new UserES(Context);
                Result.Data.Add("UserPermissions", tesvc.GetBasePermissionListForJSTree( Mode));
                Result.Status = true;
            }

            return Result;
        }




        public DataTransferBaseJSON SaveAPIUser(int? TargetUserID,bool Status, string Username, string Displayname,
                int ClientCompanyID, string Description, int SessionLength, string Password, List<int> Permissions,
                Boolean PasswordChanged)
        {
            DataTransferBaseJSON DTO = DataTransferBaseJSON.CreateNewTransferBase();
            DTO.Status = true;
            #region Validation

            if (string.IsNullOrWhiteSpace(Username))
            {
                DTO.ErrorMessages.Add("valUsername", "No Username");
                DTO.Status = false;
            }
            else
                if (Username.Length > 15)
            {
                DTO.ErrorMessages.Add("valLongUsername", "Username too long");
                DTO.Status = false;
            }
            if (SessionLength == 0)
            {
                DTO.ErrorMessages.Add("valSessionLength", "Zero session length");
                DTO.Status = false;
            }
            if (string.IsNullOrWhiteSpace(Displayname))
            {
                DTO.ErrorMessages.Add("valDisplayName", "No Display name");
                DTO.Status = false;
            }

            if (ClientCompanyID == 0)
            {
                DTO.ErrorMessages.Add("valClientCompany", "No Client Company");
                DTO.Status = false;
            }

            

            if (PasswordChanged || !TargetUserID.HasValue)
            {
                PasswordStrength PS = UserAS.RatePassword(Password);
                if (PS < PasswordStrength.Strong)
                {
                    DTO.ErrorMessages.Add("valRubbishPassword", "Password not good enough");
                    DTO.Status = false;
                }
            }
            #endregion

            if (DTO.Status)
            {
                String FirstName = string.Empty;
                String LastName = string.Empty;
                Description = StringHelper.StripHTML(Description);
                SplitDisplayName(Displayname, ref FirstName, ref LastName);
                using (UnitOfWorkMC Context = new UnitOfWorkMC())
                {
                    UserES UserSVC = new UserES(Context);
                    UserRepository UserRepo = new UserRepository(Context);
                    ClientCompanyRepository ClientCompanyRepo = new ClientCompanyRepository(Context);


                    if (TargetUserID.HasValue)
                    {
                        //Check that the username is not taken by someone else
                        if (UserRepo.GetUserListQuery().Where(u => u.ID != TargetUserID.Value && String.Compare(u.UserID, Username) == 0).Count() > 0)
                        {
                            DTO.ErrorMessages.Add("valDupeUsername", "Username already in use");
                            DTO.Status = false;
                            return DTO;
                        }
                    }
                    else
                    {
                        //check username is not taken at all
                        if (UserRepo.GetUserListQuery().Where(u => String.Compare(u.UserID, Username) == 0).Count() > 0)
                        {
                            DTO.ErrorMessages.Add("valDupeUsername", "Username already in use");
                            DTO.Status = false;
                            return DTO;
                        }
                    }



                    string SelectedClientCompanyName = ClientCompanyRepo.GetNameByID(ClientCompanyID);
                    if(string.IsNullOrEmpty(SelectedClientCompanyName))
                    {
                        DTO.ErrorMessages.Add("valClientCompany", "Client Company not found");
                        DTO.Status = false;
                        return DTO;
                    }
           

                    Users FoundUser = null;
                    try
                    {

                        if (TargetUserID.HasValue)
                        {
                            //edit existing
                            FoundUser = UserSVC.UpdateAPIUser(TargetUserID.Value, mUserID.Value, Username, FirstName, LastName,
                                                ClientCompanyID, SelectedClientCompanyName,Status, SessionLength, Description);
                            if (PasswordChanged)
                                FoundUser = UserSVC.UpdatePassword(FoundUser, FoundUser.ID, mUserID.Value, Password);

                            UserSVC.UpdatePermissions(TargetUserID.Value, Permissions, mUserID.Value, UserMode.API);
                        }
                        else
                        {
                            FoundUser = UserSVC.AddNewAPIUser(mUserID.Value, Username, FirstName, LastName,
                                               ClientCompanyID, SelectedClientCompanyName, SessionLength, Description,Password, Permissions);
                        }


                        Context.SaveAllChanges();
                    }
                    catch (EasyLinkException el)
                    {
                        Logging.LogMessage((el).ToString(), mUserID, mSessionID);
                        DTO.ErrorMessages.Add("valSaveFatal", "Save Failure");
                        DTO.Status = false;
                        return DTO;
                    }
                }
            }
            return DTO;
        }

        public Users UpdateImageClearedForReleaseSetting(int userID, bool setting)
        {
            using (UnitOfWorkMC Context = new UnitOfWorkMC())
            {
                UserRepository UserRepo = new UserRepository(Context);

                var foundUsers = UserRepo.GetQueryByID(userID);
                Users foundUser = foundUsers.FirstOrDefault();
                if(foundUser == null)
                {
                    throw new Exception("User not found");
                }
                foundUser.ImageClearedForRelease = setting;
                Context.SaveAllChanges();
                return foundUser;
            }
        }


        public UserSubscriptionDTO GetUserSubscriptions(int selectedUserID)
        {
            UserSubscriptionDTO DTO;
            using (UnitOfWorkMC Context = new UnitOfWorkMC())
            {
                DTO = new UserSubscriptionDTO();
                DTO.EmailValid = !string.IsNullOrWhiteSpace(UserAS.GetEmailAddress(selectedUserID));
                DTO.UserSubscriptions = GetSubscriptionsAvailableToUser(selectedUserID);

                SubscriptionUserRepository SubUserRepo = new SubscriptionUserRepository(Context);

                List<int> UserSubscriptionIDs = SubUserRepo.GetQueryByActiveUserID(selectedUserID).Select(su => su.SubscriptionID).ToList();

                foreach (var subScription in DTO.UserSubscriptions)
                {
                    int IsSelected = UserSubscriptionIDs.Where(us => us == subScription.ID).FirstOrDefault();

                    if (IsSelected != 0)
                        subScription.Selected = true;
                }
            }
            return DTO;
        }


        public List<EHASubscriptionUser> SaveUserSubscriptions(int selectedUserID, List<int> subscriptionsNowSelected)
        {
            List<EHASubscriptionUser> DTO = new List<EHASubscriptionUser>();

            using (UnitOfWorkMC Context = new UnitOfWorkMC())
            {
                SubscriptionUserRepository SubscriptionRepo = new SubscriptionUserRepository(Context);
                var Currentsubscriptions = SubscriptionRepo.GetQueryByActiveUserID(selectedUserID).Select(su => su.SubscriptionID).ToList();

                List<int> AlreadySubscribed = GetSubscriptionsAvailableToUser(selectedUserID).Select(s => s.ID).ToList();
                List<int> UnSubscribe = new List<int>();
                List<int> Subscribe = new List<int>();
                foreach (var item in subscriptionsNowSelected)
                {
                    var result = Currentsubscriptions.Where(ms => ms == item).Any();
                    if (!result)
                    {
                        bool blnMember = AlreadySubscribed.Where(sa => sa == item).Any();
                        if (blnMember)
                            Subscribe.Add(item);
                    }
                }

                foreach (var item in Currentsubscriptions)
                {
                    var result = subscriptionsNowSelected.Where(ss => ss == item).Any();
                    if (!result)
                        UnSubscribe.Add(item);
                }
                var permissionHistoryRepo = new UserPermissionHistoryRepository(Context);
                foreach (var item in Subscribe)
                {
                    DTO.Add(SubscriptionRepo.Add(selectedUserID, item, mUserID.Value));
                    permissionHistoryRepo.AddSubscribed(selectedUserID, item, mUserID.Value);
                }

                foreach (var item in UnSubscribe)
                {
                    DTO.Add(SubscriptionRepo.Delete(selectedUserID, item));
                    permissionHistoryRepo.AddUnsubscribed(selectedUserID, item, mUserID.Value);
                }
                Context.SaveAllChanges();
            }
            return DTO;

        }

        private List<UserSubscriptionItemDTO> GetSubscriptionsAvailableToUser(int selectedUserID)
        {
            List<UserSubscriptionItemDTO> DTO;
            using (UnitOfWorkMC Context = new UnitOfWorkMC())
            {
                //Permission Groups this user needs
                var UserRepo = new UserRepository(Context);
                List<int> userPermissionList = UserRepo.GetUserAssignedPermissionIDList(selectedUserID, UserMode.Normal);

                var subscriptionRepo = new MenuSubscriptionRepository(Context);
                DTO = subscriptionRepo.GetQueryByPermissionIDList(userPermissionList).OrderBy(s => s.ListOrder).Select(s => new UserSubscriptionItemDTO
                {
                    ID = s.ID,
                    Name = s.Name,
                    Description = s.Description,
                    Selected = false
                }).ToList();
            }
            return DTO;
        }



        #endregion

        #region Private Methods

        private bool SplitDisplayName(string displayName, ref string firstName, ref string lastName)
        {


            var split = displayName.Split(Convert.ToChar(" "));
            if (split.Count() < 2)
            {
                split = displayName.Split(Convert.ToChar("_"));
                if (split.Count() < 2)
                    split = displayName.Split(Convert.ToChar("-"));
            }

            if (split.Count() < 2)
            {
                firstName = string.Empty;
                lastName = displayName;
                return false;
            }
            else
            {
                firstName = split[0];
                lastName = string.Empty;
                for (int i = 1; i <= split.Length - 1; i++)
                {

                    lastName = lastName + split[i];
                    lastName = lastName + " ";
                }
                lastName = lastName.Trim();
                return true;
            }
        }
        #endregion

        public EasyLinkKVP<int, string> GetEasyBuildUserAuthenticationData(int UserID)
        {
            EasyLinkKVP<int, string> R = new EasyLinkKVP<int, string>();

            int eID = PermissionAS.GetEasyBuildUserID(UserID);
            if (eID == 0)//not found or not linked to an easbuild user
            {
                R.Key = 0;
                R.Value = string.Empty;
                return R;
            }
            R.Key = eID;
             SingleUseLoginTokenAS T = new SingleUseLoginTokenAS();
            String token = T.getToken(eID);
            R.Value = token;
            return R;
        }


    }
}
