using EasyLinkGlobals;
namespace EasyLinkBusiness.CRMData
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using EasyLinkBusiness.Models;
    using EasyLinkBusiness.Utilities;

    /// <summary>
    /// The client filter data.
    /// </summary>
    public class ClientFilterData
    {
        /// <summary>
        /// The clients for transfer.
        /// </summary>
        /// <param name="userID">
        /// The <see cref="int"/> parameter.
        /// </param>
        /// <returns>
        /// The <see cref="List"/>.
        /// </returns>
        public static List<EasyLinkListItem> ClientsForTransfer(int userID)
        {
            var clientList = new List<EasyLinkListItem>();

            using (var ebCtx = new EasyBuildCoreEntities())
            {
                using (var ebclnCtx = new EasyBuildClientEntities())
                {
                    using (var elCtx = new EasyLinkEntities())
                    {
                        var userClientID = GetUserClient(elCtx, userID);

                        if (userClientID.HasValue)
                        {
                            clientList.Add(GetClient(ebCtx, userClientID.Value));
                        }
                        else
                        {
                            var inUse = ebclnCtx.TransferItems.Select(_ti => _ti.ClientCompanyID).Distinct().ToList();

                            clientList.AddRange(GetClients(ebCtx, inUse));
                        }
                    }
                }
            }

            return clientList;
        }
        
        /// <summary>
        /// The clients for member.
        /// </summary>
        /// <param name="userID">
        /// The <see cref="int"/> parameter.
        /// </param>
        /// <returns>
        /// The <see cref="List"/>.
        /// </returns>
        public static List<EasyLinkListItem> ClientsForMember(int userID)
        {
            var clientList = new List<EasyLinkListItem>();

            ClientMappingServiceHelper _clientServices = new ClientMappingServiceHelper();

            using (var ebCtx = new EasyBuildCoreEntities())
            {
                using (var ebclnCtx = new EasyBuildClientEntities())
                {
                    using (var elCtx = new EasyLinkEntities())
                    {
                        var userClientID = GetUserClient(elCtx, userID);

                        if (userClientID.HasValue)
                        {
                            var mappedClients = _clientServices.getMappedClients(userID, userClientID.Value);

                            if (mappedClients.Count > 0)
                            {
                                foreach (int _res in mappedClients)
                                {
                                    clientList.Add(new EasyLinkListItem()
                                                        {
                                                            Value = _res.ToString(),
                                                            Text = EasyLinkBusiness.ApplicationServices.ClientCompanyAS.GetName(_res)
                                                        });
                                }
                            }
                            else
                            {
                                clientList.Add(GetClient(ebCtx, userClientID.Value));
                            }
                        }
                        else
                        {
                            var inUse = ebclnCtx.Member.Select(_m => _m.ClientCompanyID).Distinct().ToList();

                            clientList.AddRange(GetClients(ebCtx, inUse));
                        }
                    }
                }
            }

            return clientList;
        }

        /// <summary>
        /// The clients for action.
        /// </summary>
        /// <param name="userID">
        /// The <see cref="int"/> parameter.
        /// </param>
        /// <returns>
        /// The <see cref="List"/>.
        /// </returns>
        public static List<EasyLinkListItem> ClientsForAction(int userID)
        {
            var clientList = new List<EasyLinkListItem>();

            using (var ebCtx = new EasyBuildCoreEntities())
            {
                using (var ebclnCtx = new EasyBuildClientEntities())
                {
                    using (var elCtx = new EasyLinkEntities())
                    {
                        var userClientID = GetUserClient(elCtx, userID);

                        if (userClientID.HasValue)
                        {
                            clientList.Add(GetClient(ebCtx, userClientID.Value));
                        }
                        else
                        {
                            var inUse = ebclnCtx.TransferAction.Select(_ta => _ta.ClientCompanyID).Distinct().ToList();

                            clientList.AddRange(GetClients(ebCtx, inUse));
                        }
                    }
                }
            }

            return clientList;
        }
        
        /// <summary>
        /// The can user access transfer .
        /// </summary>
        /// <param name="userID">
        /// The <see cref="int"/> parameter.
        /// </param>
        /// <param name="transferID">
        /// The <see cref="int"/> parameter.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public static bool CanUserAccessTransfer(int userID, int transferID)
        {

            using (var ebclnCtx = new EasyBuildClientEntities())
            {
                using (var ebCtx = new EasyBuildCoreEntities())
                {
                    using (var elCtx = new EasyLinkEntities())
                    {
                        var userClientID = elCtx.Users.Where(_u => _u.ID == userID).Select(_u => _u.ClientCompanyID).FirstOrDefault();

                        if (userClientID.HasValue)
                        {
                            int transferClientID = ebclnCtx.TransferItems.Where(_ti => _ti.ID == transferID).Select(_ti => _ti.ClientCompanyID).FirstOrDefault();

                            if (transferClientID == userClientID.Value)
                            {
                                return true;
                            }
                            return false;
                        }

                        return true;
                    }
                }
            }
        }
        
        /// <summary>
        /// The get user client.
        /// </summary>
        /// <param name="ebCtx">
        /// The <see cref="EasyLinkEntities"/> parameter.
        /// </param>
        /// <param name="userID">
        /// The <see cref="int"/> parameter.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        private static int? GetUserClient(EasyLinkEntities ebCtx, int userID)
        {
            return ebCtx.Users.Where(_u => _u.ID == userID).Select(_u => _u.ClientCompanyID).FirstOrDefault();
        }
        
        /// <summary>
        /// The get client.
        /// </summary>
        /// <param name="ebCtx">
        /// The <see cref="EasyBuildCoreEntities"/> parameter.
        /// </param>
        /// <param name="clientID">
        /// The <see cref="int"/> parameter.
        /// </param>
        /// <returns>
        /// The <see cref="EasyLinkListItem"/>.
        /// </returns>
        private static EasyLinkListItem GetClient(EasyBuildCoreEntities ebCtx, int clientID)
        {
            return ebCtx.ClientCompany.Where(_c => _c.ID == clientID).OrderBy(_c => _c.Name).Select(_c => new EasyLinkListItem { Value = _c.ID.ToString(), Text = _c.Name }).FirstOrDefault();
        }
        
        /// <summary>
        /// The get clients.
        /// </summary>
        /// <param name="ebCtx">
        /// The <see cref="EasyBuildCoreEntities"/> parameter.
        /// </param>
        /// <param name="inUse">
        /// The <see cref="List"/> parameter.
        /// </param>
        /// <returns>
        /// The <see cref="List"/>.
        /// </returns>
        private static List<EasyLinkListItem> GetClients(EasyBuildCoreEntities ebCtx, List<int> inUse)
        {
            return ebCtx.ClientCompany.Where(x => inUse.Contains(x.ID)).OrderBy(_c => _c.Name).Select(_c => new EasyLinkListItem { Value = _c.ID.ToString(), Text = _c.Name }).ToList();
        }
    }
}
