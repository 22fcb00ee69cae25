using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using JLGUtilitiesLibrary;
using UOWPatternLib;
using EasyLinkBusiness.DataAccess.Repository.Job;
using EasyLinkBusiness.Models;
using static EasyLinkGlobals.Enums;
using Microsoft.VisualBasic;

namespace EasyLinkBusiness.EntityServices.Job
{
    public partial class JobNoteES : EntityServiceMC<EHAJobViewNote>
    {
        public JobNoteES(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public EHAJobViewNote CreateNewNote(EHAJobView job, string noteText, string username, JobNoteTypes noteType)
        {
            return CreateNewNote(noteText, job, null, username, noteType, null);
        }

        /// <summary>
        /// Create a new job note
        /// </summary>
        /// <param name="jobID"></param>
        /// <param name="noteText"></param>
        /// <param name="username"></param>
        /// <param name="noteType"></param>
        /// <returns></returns>
        protected internal EHAJobViewNote CreateNewNote(int jobID, string noteText, string username, JobNoteTypes noteType)
        {
            return CreateNewNote(noteText, null, jobID, username, noteType, null);
        }

        /// <summary>
        /// Create a new job note with mnemonic
        /// </summary>
        /// <param name="jobID"></param>
        /// <param name="noteText"></param>
        /// <param name="username"></param>
        /// <param name="noteType"></param>
        /// <returns></returns>
        protected internal EHAJobViewNote CreateNewNote(int jobID, string noteText, string username, JobNoteTypes noteType, string mnemonic)
        {
            return CreateNewNote(noteText, null, jobID, username, noteType, mnemonic);
        }

        /// <summary>
        /// Create job notes
        /// </summary>
        /// <param name="noteText"></param>
        /// <param name="job"></param>
        /// <param name="jobID"></param>
        /// <param name="username"></param>
        /// <param name="noteType"></param>
        /// <param name="mnemonic"></param>
        /// <returns></returns>
        private EHAJobViewNote CreateNewNote(string noteText, EHAJobView job, int? jobID, string username, JobNoteTypes noteType, string mnemonic)
        {
            //Get EHAJobViewNote table fields max length manually
            int NotesMaxLength = 1000;
            int MnemonicMaxLength = 50;

            //Truncate notes if too long to keep Entity Framework validation from throwing exceptions
            if (noteText.Length > NotesMaxLength)
                noteText = Strings.Left(noteText, NotesMaxLength);

            //Remove mnemonic if null, empty, or whitepace
            if (string.IsNullOrWhiteSpace(mnemonic))
                mnemonic = null;

            //Do a little validation to protect the system from Entity Framework's wrath
            if (mnemonic != null && Strings.Len(mnemonic) > MnemonicMaxLength)
                throw new InvalidConstraintException(string.Format("Mnemonic {0} is too long to create a job note: {1} chars", mnemonic, Strings.Len(mnemonic)));

            EasyLinkEntities core = unitOfWork.context<EasyLinkEntities>();

            EHAJobViewNote note = new EHAJobViewNote();
            note.AddedBy = username;
            note.AddedDate = System.DateTime.Now;

            if (job == null)
            {
                note.JobViewID = jobID.GetValueOrDefault();
            }
            else
            {
                note.EHAJobView = job;
            }

            note.Internal = GetVisibilityMode(noteType);
            note.Notes = noteText;
            note.NoteTypeID = (int)noteType;
            note.Mnemonic = mnemonic;

            core.EHAJobViewNote.Add(note);

            return note;
        }

        /// <summary>
        /// Gets the job note TYPE.
        /// </summary>
        /// <param name="noteTypeID">ID of the note type.</param>
        /// <returns></returns>
        private MenuEHAJobNoteType GetNoteType(int noteTypeID)
        {
            MenuJobNoteTypeRepository repo = new MenuJobNoteTypeRepository(unitOfWork);
            return repo.GetByID(noteTypeID);
        }

        /// <summary>
        /// Gets the visibility mode.
        /// </summary>
        /// <param name="noteType">Type of the note.</param>
        /// <returns></returns>
        /// <exception cref="System.NullReferenceException"></exception>
        private bool GetVisibilityMode(JobNoteTypes noteType)
        {
            MenuEHAJobNoteType ntv = GetNoteType((int)noteType);

            if (ntv == null)
                throw new NullReferenceException("Could not find MenuJobNoteType for ID: " + ((int)noteType).ToString());

            return ntv.Internal;
        }
    }
}
