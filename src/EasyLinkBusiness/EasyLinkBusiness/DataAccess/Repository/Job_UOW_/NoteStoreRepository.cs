using System;
using System.Linq;

using UOWPatternLib;
using EasyLinkBusiness.Models;

namespace EasyLinkBusiness.DataAccess.Repository.Job
{
    public class NoteStoreRepository : RepositoryMS<EHANoteStore>
    {
        public NoteStoreRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public override EHANoteStore getEntityByID(int id)
        {
            return (GetQueryByID(id)).FirstOrDefault();
        }

        public override IQueryable<EHANoteStore> GetQueryByID(int id)
        {
            return (from n in GetQuery() where n.ID == id select n);
        }

        protected internal IQueryable<EHANoteStore> GetQuery()
        {
            return (from _n in Context<EasyLinkEntities>().EHANoteStore select _n);
        }

        protected internal EHANoteStore Add(int userID, string noteText)
        {
            EHANoteStore addedNote = new EHANoteStore();

            addedNote.NoteText = noteText;
            addedNote.UpdatedByID = userID;
            addedNote.UpdatedDate = DateTime.Now;
            
            Context<EasyLinkEntities>().EHANoteStore.Add(addedNote);
            return addedNote;
        }

        protected internal EHANoteStore Update(int noteID, EHANoteStore note, int userID, string noteText)
        {
            if (note == null)
                note = getEntityByID(noteID);

            if (note == null)
                throw new NullReferenceException("Could not find note for ID: " + noteID);

            if (Context<EasyLinkEntities>().Entry(note).State == System.Data.Entity.EntityState.Detached)
                Context<EasyLinkEntities>().EHANoteStore.Attach(note);

            note.NoteText = noteText;
            note.UpdatedByID = userID;
            note.UpdatedDate = DateTime.Now;

            return note;
        }
    }
}
