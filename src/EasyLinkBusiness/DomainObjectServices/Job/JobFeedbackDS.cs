using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository.Job.Feedback;
using EasyLinkBusiness.Models;
using EasyLinkGlobals;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Reflection;

namespace EasyLinkBusiness.DomainObjectServices.Job {
    public class JobFeedbackDS {

        int _UserID;
        int? _SessionID;

        public JobFeedbackDS(int userID, int? sessionID) {
            _UserID = userID;
            _SessionID = sessionID;
        }

        public static List<EasyLinkKVP<string,string>> GetFeedbackCategoriesForDDL(bool showBlank) {
            List<EasyLinkKVP<string, string>> lstFeedbackCategories = new List<EasyLinkKVP<string, string>>();
            if (showBlank)
                lstFeedbackCategories.Add(new EasyLinkKVP<string, string> { Key = "0", Value = string.Empty });

            using (UnitOfWorkMC uow = new UnitOfWorkMC()) {
                MenuFeedbackCategoryRepository catRepo = new MenuFeedbackCategoryRepository(uow);
                lstFeedbackCategories.AddRange(catRepo.GetQueryByActive().OrderBy(c => c.ListOrder).Select(c => new EasyLinkKVP<string, string> { Key = c.ID.ToString(), Value = c.Name }).ToList());
            }
            return lstFeedbackCategories;
        }

        public static List<EasyLinkKVP<string, string>> GetFeedbackTypesForDDL(bool showBlank) {
            List<EasyLinkKVP<string, string>> lstFeedbackTypes = new List<EasyLinkKVP<string, string>>();
            if (showBlank)
                lstFeedbackTypes.Add(new EasyLinkKVP<string, string> { Key = "0", Value = string.Empty });

            using (UnitOfWorkMC uow = new UnitOfWorkMC()) {
                MenuFeedbackTypeRepository typeRepo = new MenuFeedbackTypeRepository(uow);
                lstFeedbackTypes.AddRange(typeRepo.GetQueryByActive().OrderBy(c => c.ListOrder).Select(c => new EasyLinkKVP<string, string> { Key = c.ID.ToString(), Value = c.Name }).ToList());
            }
            return lstFeedbackTypes;
        }

        public static List<EasyLinkKVP<string, string>> GetFeedbackSeveritiesForDDL(bool showBlank) {
            List<EasyLinkKVP<string, string>> lstFeedbackSeverities = new List<EasyLinkKVP<string, string>>();
            if (showBlank)
                lstFeedbackSeverities.Add(new EasyLinkKVP<string, string> { Key = "0", Value = string.Empty });

            using (UnitOfWorkMC uow = new UnitOfWorkMC()) {
                MenuFeedbackSeverityRepository sevRepo = new MenuFeedbackSeverityRepository(uow);
                lstFeedbackSeverities.AddRange(sevRepo.GetQueryByActive().OrderBy(c => c.ListOrder).Select(c => new EasyLinkKVP<string, string> { Key = c.ID.ToString(), Value = c.Name }).ToList());
            }
            return lstFeedbackSeverities;
        }

        public List<vw_EHAActiveFeedback> GetActiveFeedback(int? clientFilterID, int? vendorFilterID, int? categoryFilterID, int? typeFilterID, int? severityFilterID, string orderByColumn, string sortOrder) {
            if (string.IsNullOrWhiteSpace(orderByColumn))
                orderByColumn = "ID";
            if (string.IsNullOrWhiteSpace(sortOrder))
                sortOrder = "ASC";

            PropertyInfo orderByProperty = typeof(vw_EHAActiveFeedback).GetProperty(orderByColumn.Trim(), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (orderByProperty == null)
                throw new ArgumentException("Unknown sort column", "orderByColumn");
            orderByColumn = orderByProperty.Name;

            sortOrder = sortOrder.Trim();
            if (string.Equals(sortOrder, "ASC", StringComparison.OrdinalIgnoreCase) || string.Equals(sortOrder, "ASCENDING", StringComparison.OrdinalIgnoreCase))
                sortOrder = "ASC";
            else if (string.Equals(sortOrder, "DESC", StringComparison.OrdinalIgnoreCase) || string.Equals(sortOrder, "DESCENDING", StringComparison.OrdinalIgnoreCase))
                sortOrder = "DESC";
            else
                throw new ArgumentException("Unknown sort order", "sortOrder");

            using (UnitOfWorkMC uow = new UnitOfWorkMC()) {
                vw_ActiveFeedbackRepository feedRepo = new vw_ActiveFeedbackRepository(uow);
                return feedRepo.GetQueryByFilters(clientFilterID, vendorFilterID, categoryFilterID, typeFilterID, severityFilterID).OrderBy(orderByColumn + " " + sortOrder).ToList();
            }
        }
    }
}
