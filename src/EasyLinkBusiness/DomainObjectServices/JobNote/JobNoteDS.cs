using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;

using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository.Job;
using EasyLinkBusiness.Models;
using EasyLinkBusiness.EntityServices.Job;
using EasyLinkBusiness.Utilities;
using EasyLinkBusiness.ApplicationServices;
using static EasyLinkGlobals.Enums;

namespace EasyLinkBusiness.DomainObjectServices.Job {
	public class JobNoteDS {
		int _UserID;
		int? _SessionID;
		const string JoinedAtIncidentContractorNoteTest = "Please note that this is the first time this member has used the product. Take extra care to give the best experience possible.";
		public JobNoteDS(int userID, int? sessionID = null) {
			_UserID = userID;
			_SessionID = sessionID;
		}

		public string GetContractorNoteTextByJobID(int jobID) {
			string noteText;
			using (UnitOfWorkMC uow = new UnitOfWorkMC()) {
				JobRepository jobRepo = new JobRepository(uow);
				if (!jobRepo.GetQueryByID(jobID).Any())
					throw new NullReferenceException("Job doesn't exist");

				int? noteID = jobRepo.GetQueryByID(jobID).Select(j => j.ContractorNoteID).FirstOrDefault();
				if (noteID == null) {
					noteText = string.Empty;
				} else {
					NoteStoreRepository noteStoreRepo = new NoteStoreRepository(uow);
					noteText = noteStoreRepo.GetQueryByID(noteID.Value).Select(n => n.NoteText).FirstOrDefault();
				}
			}
			return noteText;
		}

		public EHANoteStore SaveContractorNote(int jobID, string noteText) {
			EHANoteStore noteStore = null;
			noteText = StringHelper.StripHTML(noteText);
			if (string.IsNullOrWhiteSpace(noteText))
				noteText = string.Empty;
			noteStore = SaveContractorNote(jobID, noteText, EasyLinkGlobals.Enums.JobNoteTypes.Job, true);
			return noteStore;
		}

		public string GetMDTComment(int jobID) {
			string mdtComment;
			using (UnitOfWorkMC uow = new UnitOfWorkMC()) {
				JobRepository jobRepo = new JobRepository(uow);
				mdtComment = jobRepo.GetQueryByID(jobID).Select(j => j.MDTComment).FirstOrDefault();
			}
			return mdtComment;
		}

		public EHANoteStore ImportMDTComment(int jobID, string clientName, string mdtComment) {
			if (string.IsNullOrWhiteSpace(clientName))
				clientName = "Client";
			EHANoteStore noteStore = null;
			if (!string.IsNullOrWhiteSpace(mdtComment)) {
				string noteText = string.Format("{0} Comment: {1}", clientName, mdtComment);
				noteStore = SaveContractorNote(jobID, noteText, EasyLinkGlobals.Enums.JobNoteTypes.MDT, false);

			}
			return noteStore;
		}

		public EHANoteStore AddJoinedAtIncidentContractorNote(int jobID) {
			string contractorNote = GetContractorNoteTextByJobID(jobID);
			if (string.IsNullOrWhiteSpace(contractorNote))
				contractorNote = JoinedAtIncidentContractorNoteTest;
			else
				contractorNote += "\r\n" + JoinedAtIncidentContractorNoteTest;
			return SaveContractorNote(jobID, contractorNote);
		}

		public EHANoteStore RemoveJoinedAtIncidentContractorNote(int jobID) {
			string contractorNote = GetContractorNoteTextByJobID(jobID);
			if (string.IsNullOrWhiteSpace(contractorNote))
				return null;
			contractorNote = contractorNote.Replace(JoinedAtIncidentContractorNoteTest, string.Empty).Trim();
			return SaveContractorNote(jobID, contractorNote);
		}

		protected internal EHANoteStore UpdateMDTComment(int jobID, string clientName, string mdtComment) {
			if (string.IsNullOrWhiteSpace(clientName))
				clientName = "Client";
			EHANoteStore noteStore = null;
			if (!string.IsNullOrWhiteSpace(mdtComment)) {
				string noteText = GetContractorNoteTextByJobID(jobID);
				if (string.IsNullOrWhiteSpace(noteText))
					noteText = string.Format("{0} Comment: {1}", clientName, mdtComment);
				else
					noteText += "\r\n" + string.Format("{0} Comment: {1}", clientName, mdtComment);
				noteStore = SaveContractorNote(jobID, noteText, EasyLinkGlobals.Enums.JobNoteTypes.MDT, true);
			}
			return noteStore;
		}
		protected internal List<EHAJobViewNote> CopyNotesToAnotherJob(int jobtoCopyFromID, int jobToCopyToID, EasyLinkGlobals.Enums.JobNoteTypes jobNoteType, string username) {
			List<EHAJobViewNote> createdNotes = new List<EHAJobViewNote>();
			using (UnitOfWorkMC uow = new UnitOfWorkMC()) {
				createdNotes = CopyNotesToAnotherJob(uow, jobtoCopyFromID, jobToCopyToID, jobNoteType, username);
				uow.SaveAllChanges();
			}

			return createdNotes;
		}

		protected internal List<EHAJobViewNote> CopyNotesToAnotherJob(UnitOfWorkMC uow, int jobtoCopyFromID, int jobToCopyToID, EasyLinkGlobals.Enums.JobNoteTypes jobNoteType, string username) {
			List<EHAJobViewNote> createdNotes = new List<EHAJobViewNote>();
			JobNoteES noteES = new JobNoteES(uow);
			JobNoteRespository noteRepo = new JobNoteRespository(uow);

			List<EHAJobViewNote> notesToCopy = noteRepo.GetQueryByJobIDNoteType(jobtoCopyFromID, jobNoteType).ToList();
			foreach (EHAJobViewNote note in notesToCopy) {
				createdNotes.Add(noteES.CreateNewNote(jobToCopyToID, note.Notes, username, (EasyLinkGlobals.Enums.JobNoteTypes)note.NoteTypeID.Value));
			}

			return createdNotes;
		}

		EHANoteStore SaveContractorNote(int jobID, string noteText, EasyLinkGlobals.Enums.JobNoteTypes generalNoteType, bool prefixOnNote) {
			EHANoteStore savedNoteStore;
			EHANoteStore noteStore = null;
			using (UnitOfWorkMC uow = new UnitOfWorkMC()) {
				JobRepository jobRepo = new JobRepository(uow);
				NoteStoreRepository noteStoreRepo = new NoteStoreRepository(uow);
				JobNoteES noteES = new JobNoteES(uow);

				EHAJobView job = jobRepo.GetQueryByID(jobID).Include(j => j.EHANoteStore).FirstOrDefault();
				if (job == null)
					throw new NullReferenceException("Job doesn't exist");

				if (job.EHANoteStore == null) {
					noteStore = noteStoreRepo.Add(_UserID, noteText);
					job.EHANoteStore = noteStore;
				} else {
					noteStore = noteStoreRepo.Update(job.EHANoteStore.ID, job.EHANoteStore, _UserID, noteText);
				}

				if (prefixOnNote)
					noteText = "Contractor Note: " + noteText;
				noteES.CreateNewNote(job, noteText, UserAS.GetLoginName(_UserID), generalNoteType);

				uow.SaveAllChanges();
			}
			savedNoteStore = noteStore;
			return savedNoteStore;
		}
	}
}
