namespace EasyLinkBusiness.DataAccess.Repository.Job
{
    using System.Linq;
    using UOWPatternLib;
    using EasyLinkBusiness.Models;

    public class JobNoteRespository : RepositoryMS<DALDEFENJobViewNote>
    {
        public JobNoteRespository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public override DALDEFENJobViewNote getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public override IQueryable<DALDEFENJobViewNote> GetQueryByID(int id)
        {
            return GetQuery().Where(n => n.ID == id);
        }

        protected internal IQueryable<DALDEFENJobViewNote> GetQuery()
        {
            return Context<EasyLinkEntities>().DALDEFENJobViewNote.Select(_n => _n);
        }

        protected internal IQueryable<DALDEFENJobViewNote> GetQueryByJobID(int jobID)
        {
            return GetQuery().Where(n => n.JobViewID == jobID);
        }

        protected internal IQueryable<DALDEFENJobViewNote> GetQueryByJobIDNoteType(int jobID, EasyLinkGlobals.Enums.JobNoteTypes noteType)
        {
            return GetQueryByJobID(jobID).Where(n => n.NoteTypeID.HasValue && n.NoteTypeID.Value == (int)noteType);
        }
    }

}
