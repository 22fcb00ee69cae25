using System;
using System.Collections.Generic;
using System.Linq;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository.Admin;
using EasyLinkBusiness.DataAccess.Repository.Config;
using EasyLinkBusiness.DataAccess.Repository.Job;
using EasyLinkBusiness.EntityServices.Job;
using EasyLinkBusiness.Models;
using EasyLinkBusiness.ApplicationServices;
using static EasyLinkGlobals.Enums;

using JETypes = EasyLinkBusiness.AdminData.ScriptWorkflow.JobEvents;
using SMSTypes = EasyLinkBusiness.AdminData.MenuEHAEvent.SMSEventIDs;
using EasyLinkBusiness.DataAccess.Repository.ProductSMSConfig;
using EasyLinkBusiness.DTO.Job;

namespace EasyLinkBusiness.DomainObjectServices.Job
{
	public class JobCommunicationQueueDS
	{
		int _UserID;
		int? _SessionID;

		public JobCommunicationQueueDS(int userID, int? sessionID)
		{
			_UserID = userID;
			_SessionID = sessionID;
		}

		public List<EHAJobCommunicationQueue> AddJobToCommunicationQueue(int jobID, JETypes jobEventID, int clientCompanyID,int? jobTypeID)
		{
			var jev = jobEventID;
			var ccID = clientCompanyID;

			var newTasks = new List<EHAJobCommunicationQueue>();

			using (UnitOfWorkMC uow = new UnitOfWorkMC())
			{
				var menuRepo = new MenuEHACommunicationTaskRepository(uow);
				var smsEventRepo = new MenuEHAEventRepository(uow);

				var queueRepo = new JobCommunicationQueueRepository(uow);

				//These are tasks based on JobEventID
				var item = menuRepo.GetQuery()
					.FirstOrDefault(t => (t.ClientCompanyID.HasValue == false) && (t.Status == true) && (t.JobEventID == (int)jev));

				//If tasks were not found check for any that match client company
				if (item == null)
				{
					item = menuRepo.GetQuery()
						.FirstOrDefault(t => (t.ClientCompanyID.HasValue == true) && (t.ClientCompanyID.Value == ccID) && (t.Status == true) && (t.JobEventID == (int)jev));
				}

				//Check if an SMS message exists for jev in EHAEvent
				bool isSMS = smsEventRepo.GetQuery()
					.Any(e => e.JobEventID == (int)jev && e.ID != (int)SMSTypes.Reservation &&
						e.ID != (int)SMSTypes.ReservationAfterHours && e.ID != (int)SMSTypes.CloseOrRedirect);

				//Add SMS jobs first so that we don't interrupt document communication.

				if (item == null && !isSMS)
					return newTasks;

				if (isSMS)
				{
					newTasks.AddRange(AddSMSToJobCommunicationQueue(uow, queueRepo, smsEventRepo, jobID, jev, ccID,jobTypeID));
				}

				if (item != null)
				{
					newTasks.Add(queueRepo.Add(jobID, item.ID, _UserID));
				}

				uow.SaveAllChanges();

				return newTasks;
			}


		}

		private EHAJobCommunicationQueue AddSMSToJobCommunicationQueue(JobCommunicationQueueRepository queueRepo, int jobID, int taskID, string argumentCache)
		{
			var item = queueRepo.Add(jobID, taskID, _UserID);
			item.ArgumentCache = argumentCache;
			return item;
		}

		private List<EHAJobCommunicationQueue> AddSMSToJobCommunicationQueue(UnitOfWorkMC uow, JobCommunicationQueueRepository queueRepo, MenuEHAEventRepository smsEventRepo, int jobID, JETypes jobEventID, int clientCompanyID,int? jobTypeID)
		{
			var jev = jobEventID;

			List<EHAJobCommunicationQueue> newTasks = new List<EHAJobCommunicationQueue>();

			//This returns 1 for SMS, but only if we have a valid item
			var taskID = GetSMSTaskID(clientCompanyID);

			if (taskID.HasValue == false)
				return newTasks; //return empty task

			//Determine if any SMSMessages should be created for this event here. We use the AssignmentFor SMS case and we may need more than one sms message here.
			//Template ID can be null if no config exists for the current event.  We should be able to create as many SMSMessages as needed.

			JobNoteES noteRepo = new JobNoteES(uow);

			var smsEventIDList = smsEventRepo.GetQuery().Where(e => e.JobEventID == (int)jobEventID && e.ID != (int)SMSTypes.Reservation &&
				e.ID != (int)SMSTypes.ReservationAfterHours && e.ID != (int)SMSTypes.CloseOrRedirect).Select(e => e.ID).ToList();

			foreach (int smsEventID in smsEventIDList)
			{
				SMSMessageDTO dto = new SMSMessageDTO();
				dto.SMSEventID = smsEventID; //this gets used below
				int? templateID = GetSMSTemplateID(clientCompanyID, jobTypeID, smsEventID);

				if (templateID.HasValue)
				{
					dto.TemplateID = templateID.Value;

					//as long as our args are correct then adding should work the same
					EHAJobCommunicationQueue itemAdded = AddSMSToJobCommunicationQueue(queueRepo, jobID, taskID.Value, dto.Serialise());
					newTasks.Add(itemAdded);

					CreateSMSQueueNote(noteRepo, jobID, templateID.Value, (EasyLinkGlobals.Enums.EHAEvent)smsEventID);
				}
			}

			return newTasks;
		}

		private int? GetSMSTaskID(int clientCompanyID)
		{
			int? returnValue = null;

			using (UnitOfWorkMC uow = new UnitOfWorkMC())
			{
				var menuRepo = new MenuEHACommunicationTaskRepository(uow);

				var item = menuRepo.GetQuery()
					.Where(t => t.ClientCompanyID.HasValue == false && t.Status == true && t.JobEventID == 13)
					.Select(t => new { t.ID }).FirstOrDefault();

				if (item == null)
				{
					//These are tasks based on ClientCompanyID
					item = menuRepo.GetQuery()
						.Where(t => t.ClientCompanyID.HasValue == true && t.ClientCompanyID.Value == clientCompanyID && t.Status == true && t.JobEventID == 13)
						.Select(t => new { t.ID }).FirstOrDefault();

					if (item != null)
						returnValue = item.ID;

				}
				else
				{
					returnValue = item.ID;
				}

				return returnValue;

			}
		}

		protected internal int? GetSMSTemplateID(int clientCompanyID,int? jobTypeID, int smsEventID)
		{
			int? returnValue = null;

			using (UnitOfWorkMC uow = new UnitOfWorkMC())
			{
				var configRepo = new ProductSMSConfigRepository(uow);
				var configJTRepo = new ProductSMSConfigJobTypeRepository(uow);

				var item = configRepo.GetQuery()
					.FirstOrDefault(c => (c.ClientCompanyID.HasValue == false) && (c.EHAEventID == smsEventID));

				if (item != null)
				{
					returnValue = item.EHAMessageTemplateID;
				}
				else
				{
					item = configRepo.GetQuery()
						.FirstOrDefault(c => (c.ClientCompanyID.HasValue == true) && (c.ClientCompanyID.Value == clientCompanyID) && (c.EHAEventID == smsEventID) && c.EHAProductMessageConfigJobType.Any() == false);

					if (item != null)
					{
						returnValue = item.EHAMessageTemplateID;
					}
					else
					{
						//Last Chance here, let's try the job type config
						if (jobTypeID.HasValue)
						{
							item = configRepo.GetQuery()
								.FirstOrDefault(c => (c.ClientCompanyID.HasValue == true) && (c.ClientCompanyID.Value == clientCompanyID) && (c.EHAEventID == smsEventID) && c.EHAProductMessageConfigJobType.Where(jt=>jt.JobTypeID == jobTypeID.Value).Any() == true);

							if (item != null)
							{
								returnValue = item.EHAMessageTemplateID;
							}
						}

					}
				}

				return returnValue;

			}

		}
	
		EHAJobViewNote CreateSMSQueueNote(JobNoteES noteRepo, int jobID, int templateID, EHAEvent smsEvent)
		{
			string sentTo = string.Empty;

			//Add Note to Job that we are sending an SMS
			using (UnitOfWorkMC uow = new UnitOfWorkMC())
			{
				var templateRepo = new MessageTemplateRepository(uow);
				var templateTo = templateRepo.GetQueryByID(templateID)
					.Select(t => new { Name = t.TemplateName, To = t.MenuEHAMessageTemplateContactType.ContactType }).FirstOrDefault();

				if (templateTo != null)
				{
					sentTo = String.Format("SMS Message for {0} to {1} has been submitted for processing. Check these notes later for confirmation of sending.",
						templateTo.Name, templateTo.To);
				}

			}

			if (string.IsNullOrWhiteSpace(sentTo) == false)
			{
				string noteKey = null;
				if (smsEvent == EHAEvent.EnRouteMessage1)
					noteKey = "ENROUTEMSG1";
				if (smsEvent == EHAEvent.EnRouteMessageX)
					noteKey = "ENROUTEMSGX";

				return noteRepo.CreateNewNote(jobID, sentTo, UserAS.GetLoginName(_UserID), JobNoteTypes.SMS, noteKey);
			}

			return null;
		}

		public EHAJobCommunicationQueue AddManualSMSToCommunicationQueue(int jobID, int clientCompanyID, string phoneNumber, string name, string messageText)
		{
			if (string.IsNullOrWhiteSpace(phoneNumber))
				throw new NullReferenceException("SMS is missing a Mobile No");
			if (string.IsNullOrWhiteSpace(name))
				throw new NullReferenceException("SMS is missing a Name");
			if (string.IsNullOrWhiteSpace(messageText))
				throw new NullReferenceException("SMS is missing Message Content");

			SMSMessageDTO dto = SMSMessageDTO.BuildSMSMessageDTOFromManualMessage(5, phoneNumber, messageText, name);

			EHAJobCommunicationQueue item = null;

			var taskID = GetSMSTaskID(clientCompanyID);

			if (taskID.HasValue)
			{
				using (UnitOfWorkMC uow = new UnitOfWorkMC())
				{
					var queueRepo = new JobCommunicationQueueRepository(uow);

					item = AddSMSToJobCommunicationQueue(queueRepo, jobID, taskID.Value, dto.Serialise());

					if (item != null)
					{
						string loginName = UserAS.GetLoginName(_UserID);
						string noteText = "Manual SMS to " + name + " was submitted for processing for Mobile No: " + dto.PhoneNumber + "\r\n" + dto.SMSMessage;

						JobNoteES noteRepo = new JobNoteES(uow);
						noteRepo.CreateNewNote(jobID, noteText, loginName, JobNoteTypes.SMS);

						uow.SaveAllChanges();
					}
					else
					{
						throw new NullReferenceException("SMS was not scheduled as SMS could not be added to communication queue");
					}
				}
			}

			return item;
		}
	}
}
