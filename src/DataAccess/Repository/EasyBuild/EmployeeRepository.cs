using EasyLinkBusiness.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EasyLinkBusiness.DataAccess.Repository.EasyBuild
{
    public class EmployeeRepository : UOWPatternLib.RepositoryMS<Employees>
    {
        public EmployeeRepository(UOWPatternLib.MultiContextUnitOfWork uow)
        {
            unitOfWork = uow;
        }
        public Employees getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public IQueryable<Employees> GetQueryByID(int id)
        {
            var srch = Context<EasyBuildCoreEntities>().Employees;

            return srch.Where(_e => _e.RecordID == id).Select(_e => _e);
        }

        protected internal IQueryable<Employees> GetQueryByIDList(List<int> idList)
        {
            return Context<EasyBuildCoreEntities>().Employees.Where(e => idList.Contains(e.RecordID)).Select(_e => _e);
        }
    }
}
