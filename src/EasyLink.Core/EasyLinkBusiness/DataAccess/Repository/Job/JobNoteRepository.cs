namespace EasyLinkBusiness.DataAccess.Repository.Job
{
    using System.Linq;
    using UOWPatternLib;
    using EasyLinkBusiness.Models;

    public class JobNoteRespository : RepositoryMS<EHAJobViewNote>
    {
        public JobNoteRespository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public override EHAJobViewNote getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public override IQueryable<EHAJobViewNote> GetQueryByID(int id)
        {
            return GetQuery().Where(n => n.ID == id);
        }

        protected internal IQueryable<EHAJobViewNote> GetQuery()
        {
            return Context<EasyLinkEntities>().EHAJobViewNote.Select(_n => _n);
        }

        protected internal IQueryable<EHAJobViewNote> GetQueryByJobID(int jobID)
        {
            return GetQuery().Where(n => n.JobViewID == jobID);
        }

        protected internal IQueryable<EHAJobViewNote> GetQueryByJobIDNoteType(int jobID, EasyLinkGlobals.Enums.JobNoteTypes noteType)
        {
            return GetQueryByJobID(jobID).Where(n => n.NoteTypeID.HasValue && n.NoteTypeID.Value == (int)noteType);
        }
    }

}
