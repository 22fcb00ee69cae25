using System.Collections.Generic;
using System.Linq;
using UOWPatternLib;
using System.Linq.Dynamic.Core;
using System;
using Microsoft.VisualBasic;
using EasyLinkBusiness.Models;
using EasyLinkBusiness.DTO;
using EasyLinkBusiness.DTO.Admin;
using EasyLinkBusiness.DataAccess.Repository.Account;
using EasyLinkBusiness.DTO.JSTree;
using EasyLinkBusiness.ApplicationServices;
using System.Data.Entity;
using System.Reflection;
using static EasyLinkGlobals.Enums;
using EasyLinkGlobals;

namespace EasyLinkBusiness.EntityServices.Account
{
    public class UserES : EntityServiceMC<Users>
    {
        #region Constructor

        public UserES(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        #endregion

        #region Public

        public EHAToken CreateNewToken(int userID, EasyLinkGlobals.Enums.EHAApplication applicationID)
        {
            EHAToken token = new EHAToken();
            token.EHAApplicationID = (int)applicationID;
            token.LastAccessed = DateTime.Now;
            token.Token = System.Guid.NewGuid().ToString();
            token.UserID = userID;

            unitOfWork.context<EasyLinkEntities>().EHAToken.Add(token);

            return token;
        }

        public void UpdateAvailability(Users user, int userID, bool Available, int updatingUserID)
        {
            if (user == null)
            {
                user = this.GetByID(userID);
                if (user == null) throw new EasyLinkException("User not found");
            }

            user.Available = (byte)(Available ? 1 : 0);
            user.ModifiedByID = updatingUserID;
            user.ModifiedDate = DateTime.Now;
        }

        public int SetUserPhoto(int TargetUserID, Byte[] Photo, int UserID)
        {
            var UP = unitOfWork.context<EasyBuildDocumentEntities>().EHAUserPhotoes.Where( p => p.UserID == TargetUserID).FirstOrDefault();
            if (UP == null)
            {
                UP = new EHAUserPhoto()
                {
                    UserID = TargetUserID,
                    InsertedByID = UserID,
                    InsertedDate = DateTime.Now,
                    Photo = Photo,
                    Status = true
                };
                unitOfWork.context<EasyBuildDocumentEntities>().EHAUserPhotoes.Add(UP);
            }
            else
            {
                UP.Photo = Photo;
                UP.Status = true;
            }
            unitOfWork.save();            
            return UP.ID;
        }

        public void DeleteUserPhoto(int PhotoID)
        {
            var UP = unitOfWork.context<EasyBuildDocumentEntities>().EHAUserPhotoes.Where(p => p.ID == PhotoID).FirstOrDefault();
            if (UP != null)
                UP.Status = false;
            unitOfWork.save();            
        }

        public void UpdateExternalID(Users user, int userID, string ExternalID, int updatingUserID)
        {
            if (user == null)
            {
                user = this.GetByID(userID);
                if (user == null) throw new EasyLinkException("User not found");
            }

            user.ExternalID = ExternalID;
            user.ModifiedByID = updatingUserID;
            user.ModifiedDate = DateTime.Now;
        }

        public JQGridDTO GetUserListForJQGrid(int pageNum, int pageSize, bool search, string searchField, string searchOper, string searchString, string sidx, string sord, int clientID, int vendorID, int statusID, int userID, Enums.UserMode mode)
        {
            int pageIndex = (pageNum - 1) * pageSize;

            bool? status = null;
            if (statusID == 1) status = true;
            else if (statusID == 0) status = false;

            int? vendor = null;
            if (vendorID != 0) vendor = vendorID;

            int? client = null;
            if (clientID != 0) client = clientID;

            UserRepository r = new UserRepository(unitOfWork);

            int? user_clientCompanyID = null;
            int? user_vendorCompanyID = null;
            r.GetUserVendorClientByUserID(userID, ref user_clientCompanyID, ref user_vendorCompanyID);

            if (user_clientCompanyID.HasValue) client = user_clientCompanyID.Value;
            if (user_vendorCompanyID.HasValue) vendor = user_vendorCompanyID.Value;

            var fullList = r.GetUsersByClientVendorStatus(client, status, vendor, mode);

            fullList = fullList.Where(x => search == true ? x.Name.IndexOf(searchString) >= 0 || x.UserName.IndexOf(searchString) >= 0 : true);

            int totalRecords = fullList.Count();

            string sort = BuildSortExpression(fullList, sidx, sord);

            var dataList =
             fullList.Distinct().OrderBy(sort).Skip(pageIndex).Take(pageSize).ToList();

            var rows = new List<GridRow>();
            foreach (var d in dataList)
            {
                rows.Add(new GridRow()
                {
                    id = d.ID,
                    cell = new List<string>()
                    {
                        string.Format("{0}",d.ID),
                        string.Format("{0}",d.Name),
                        string.Format("{0}",d.UserName),
                        string.Format("{0}",d.Company),
                        string.Format("{0}",d.Title),
                        string.Format("{0}",d.Status.HasValue && d.Status.Value? "Active":"Inactive")
                    }
                });
            }

            JQGridDTO jqgrid = new JQGridDTO();
            jqgrid.rows = rows;
            jqgrid.page = pageNum;
            jqgrid.records = totalRecords;
            jqgrid.total = (int)Math.Round(Math.Truncate((double)(totalRecords + pageSize - 1) / pageSize));

            return jqgrid;
        }

        public JQGridDTO GetPermissionHistoryListForJQGrid(int pageNum, int pageSize, string sidx, string sord, int userID, Enums.UserMode mode)
        {
            int pageIndex = (pageNum - 1) * pageSize;

            var repo = new UserPermissionHistoryRepository(unitOfWork);
            var historyList = repo.GetUserPermissionHistory(userID, mode);
            string sort = BuildSortExpression(historyList, sidx, sord);

            int totalRecords = historyList.Count();

            var dataList = historyList.Distinct().OrderBy(sort).Skip(pageIndex).Take(pageSize).ToList();

            var rows = new List<GridRow>();
            foreach (var d in dataList)
            {
                rows.Add(new GridRow()
                {
                    id = d.ID,
                    cell = new List<string>()
                    {
                        string.Format("{0}",d.ID.ToString()),
                        string.Format("{0}", d.AlteredBy),
                        string.Format("{0}", d.Permission),
                        string.Format("{0}", d.Action.ToString()),
                        string.Format("{0}", d.Changed.ToString("dd MMM yyyy h:mm:ss tt"))
                    }
                });
            }

            JQGridDTO jqgrid = new JQGridDTO();
            jqgrid.rows = rows;
            jqgrid.page = pageNum;
            jqgrid.records = totalRecords;
            jqgrid.total = (int)Math.Round(Math.Truncate((double)(totalRecords + pageSize - 1) / pageSize));

            return jqgrid;
        }

        #endregion

        #region Protected Internal

        protected internal Users GetByID(int userID)
        {
            UserRepository r = new UserRepository(unitOfWork);
            return r.getEntityByID(userID);            
        }

        protected internal JSTreeDTO GetUserPermissionListForJSTree(int userID, Enums.UserMode mode)
        {
            UserRepository r = new UserRepository(this.unitOfWork);
            var permissionList = r.GetUserAssignedPermissions(userID, mode);

            return this.ConvertDenormalisedPermissionList(permissionList);
        }

        protected internal object GetBasePermissionListForJSTree(Enums.UserMode Mode)
        {
            MenuUserPermissionRepository r = new MenuUserPermissionRepository(this.unitOfWork);
            var permissionList = r.GetAssignablePermissions(Mode);

            return this.ConvertDenormalisedPermissionList(permissionList);
        }

        protected internal Users AddNewAPIUser(int userID, string username, string firstname,
            string lastname, int clientCompanyID, string companyName, int sessionLength, string description, string password,
            List<int> permissions)
        {
            Users user = new Users();

            if (username.Length > 15)
                throw new EasyLinkException("Username is too long");

            if (firstname.Length > 50)
                firstname = Strings.Left(firstname, 50);
            if (lastname.Length > 50)
                lastname = Strings.Left(lastname, 50);
            if (description.Length > 200)
                description = Strings.Left(description, 200);
            if (companyName.Length > 100)
                companyName = Strings.Left(companyName, 100);

            user.UserID = username;
            user.FirstName = firstname;
            user.LastName = lastname;
            user.ClientCompanyID = clientCompanyID;
            user.Status = true;
            user.Company = companyName;
            user.Available = 0;
            user.DesignatedVendor = false;

            user.AddedByID = userID;
            user.AddedDate = DateTime.Now;

            user.ManagementOnCall = 0;
            user.TermsAccepted = false;

            user.Salt = UserAS.GetNewSalt();
            user.Password = UserAS.HashPassword(user.Salt, password);

            Context<EasyLinkEntities>().Users.Add(user);

            //add api
            user.EHAUserAPI = new EHAUserAPI()
            {
                Description = description,
                InsertedByID = userID,
                InsertedDate = DateTime.Now,
                SessionLength = sessionLength
            };

            foreach (int p in permissions)
                user.EHAUserPermission.Add(new EHAUserPermission() { PermissionDetailID = p });

            return user;
        }

        protected internal Users UpdateAPIUser(int userID, int updatingUserID, string username, string firstname,
            string lastname, int clientCompanyID, string companyName, bool status, int sessionLength, string description)
        {
            if (username.Length > 15) 
                throw new EasyLinkException("Username is too long");

            if (firstname.Length > 50)
                firstname = Strings.Left(firstname, 50);
            if (lastname.Length > 50)
                lastname = Strings.Left(lastname, 50);
            if (description.Length > 200)
                description = Strings.Left(description, 200);
            if (companyName.Length > 100)
                companyName = Strings.Left(companyName, 100);

            Users user = GetByID(userID);

            if (user == null)
                throw new EasyLinkException("User not found");

            user.ModifiedByID = updatingUserID;
            user.ModifiedDate = DateTime.Now;

            user.UserID = username;
            user.FirstName = firstname;
            user.LastName = lastname;
            user.ClientCompanyID = clientCompanyID;
            user.Company = companyName;
            user.Status = status;

            if (user.EHAUserAPI == null)
                user.EHAUserAPI = new EHAUserAPI()
                {
                    InsertedByID = updatingUserID,
                    InsertedDate = DateTime.Now
                };
        
            user.EHAUserAPI.SessionLength = sessionLength;
            user.EHAUserAPI.Description = description;

            return user;
        }

        protected internal Users UpdatePassword(Users user, int userID, int updatingUserID, string password)
        {
            if (user == null)
            {
                user = GetByID(userID);
                if (user == null)
                    throw new EasyLinkException("User not found");
            }

            user.ModifiedByID = updatingUserID;
            user.ModifiedDate = DateTime.Now;

            user.Salt = UserAS.GetNewSalt();
            user.Password = UserAS.HashPassword(user.Salt, password);

            return user;
        }

        protected internal void UpdatePermissions(int userID, List<int> assignedPermissions, int updatingUserID, EasyLinkGlobals.Enums.UserMode mode)
        {
            UserRepository r = new UserRepository(this.unitOfWork);
            MenuUserPermissionRepository menuRepo = new MenuUserPermissionRepository(this.unitOfWork);
            
            //eager load the user permissions
            var user = r.GetQueryByID(userID).
                Include(u => u.EHAUserPermission).FirstOrDefault();

            if (user == null)
                throw new EasyLinkException("User not found");

            //get assignable permissions
            var basePermissionsList = menuRepo.GetAssignablePermissionIDList(mode);
            var userPermissionList = r.GetUserAssignedPermissionIDList(userID, mode);

            //compare changes side by side
            List<int> notInUser = new List<int>();
            List<int> notInAssign = new List<int>();

            foreach (var p in basePermissionsList)
            {
                int u = userPermissionList.Find(x => x == p);
                int a = assignedPermissions.Find(x => x == p);

                if (u == 0 && a != 0)
                    notInUser.Add(p);
                else if (u != 0 && a == 0)
                    notInAssign.Add(p);
            }

            //apply changes
            foreach (int p in notInUser)
                user.EHAUserPermission.Add(new EHAUserPermission() { PermissionDetailID = p });

            foreach (int p in notInAssign)
            {
                var toRemove = user.EHAUserPermission.FirstOrDefault(x => x.PermissionDetailID == p);
                if (toRemove != null)
                    this.Context<EasyLinkEntities>().EHAUserPermission.Remove(toRemove);
            }

            this.AddNewPermissionHistories(userID, updatingUserID, notInUser, notInAssign);
        }

        #endregion

        #region Private

        private static string BuildSortExpression<T>(IEnumerable<T> source, string sidx, string sord)
        {
            string[] path = (sidx ?? string.Empty).Trim().Split('.');
            Type type = typeof(T);
            for (int i = 0; i < path.Length; i++)
            {
                PropertyInfo property = type.GetProperty(path[i].Trim(),
                    BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (property == null)
                    throw new EasyLinkException("Invalid sort column");
                path[i] = property.Name;
                type = property.PropertyType;
            }

            string direction = (sord ?? string.Empty).Trim().ToLowerInvariant();
            if (direction != "" && direction != "asc" && direction != "desc"
                && direction != "ascending" && direction != "descending")
                throw new EasyLinkException("Invalid sort order");

            return string.Join(".", path) + " " + direction;
        }

        private JSTreeDTO ConvertDenormalisedPermissionList(List<UserPermissionDTO> permissionList)
        {
            permissionList = permissionList.OrderBy(p => p.HeaderName)
                    .ThenBy(p => p.PermissionName).ToList();

            JSTreeDTO root = new JSTreeDTO();
            root.RootNodes = new List<HeaderNode>();

            HeaderNode currentHeader = null;

            foreach (var p in permissionList)
            {
                if (currentHeader == null || p.HeaderID != currentHeader.id)
                {
                    currentHeader = new HeaderNode();
                    currentHeader.children = new List<Node>();
                    currentHeader.id = p.HeaderID;
                    currentHeader.text = p.HeaderName;
                    currentHeader.state = new State()
                    {
                        opened = true
                    };

                    root.RootNodes.Add(currentHeader);
                }

                currentHeader.children.Add(new Node()
                {
                    id = p.PermissionID,
                    text = p.PermissionName,
                    state = new State()
                    {
                        selected = p.Granted
                    }
                });
            }

            return root;
        }

        private void AddNewPermissionHistories(int userID, int updatingUserID,
            List<int> added, List<int> removed)
        {                        
            foreach (var p in added)
                AddPermissionHistory(userID, updatingUserID, p,
                    HistoryAction.Added);

            foreach (var p in removed)
                AddPermissionHistory(userID, updatingUserID, p,
                    HistoryAction.Removed);
        }

        private EHAUserPermissionHistory AddPermissionHistory(int userID, int updatingUserID,
            int permissionID, HistoryAction action)
        {
            EHAUserPermissionHistory history =
                new EHAUserPermissionHistory();

            history.UserID = userID;
            history.PermissionDetailID = permissionID;
            history.ChangedByID = updatingUserID;
            history.Changed = DateTime.Now;
            history.Action = (int)action;

            this.Context<EasyLinkEntities>().EHAUserPermissionHistory.Add(history);

            return history;
        }

        enum HistoryAction
        {
            Added = 1,
            Removed = 2
        }

        #endregion
    }
}
