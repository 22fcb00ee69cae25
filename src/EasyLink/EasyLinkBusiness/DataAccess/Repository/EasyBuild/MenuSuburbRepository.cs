using System;
using System.Collections.Generic;
using System.Linq;
using UOWPatternLib;
using EasyLinkBusiness;
using System.Data.Entity;
using EasyLinkBusiness.Models;
using System.Linq.Expressions;
using EasyLinkBusiness.DTO.EasyBuild;

namespace EasyLinkBusiness.DataAccess.Repository.EasyBuild
{
    //  MenuSuburbRepository is inheriting from the RepositoryMS base (Repository using UOW Pattern)
    public class MenuSuburbRepository : RepositoryMS<MenuCountryStateCitySuburb>
    {

        //  ================================================================================
        //  Constructor
        //  
        public MenuSuburbRepository(MultiContextUnitOfWork uow)
        {
            this.unitOfWork = uow;
        }



        //  ================================================================================
        //  getEntityByID
        //  
        public MenuCountryStateCitySuburb getEntityByID(int id)
        {                               
            var query = GetQueryByID(id);
            return query.FirstOrDefault();
        }



        //  ================================================================================
        //  GetQueryByID
        //  
        public IQueryable<MenuCountryStateCitySuburb> GetQueryByID(int id)
        {
            IQueryable<MenuCountryStateCitySuburb> query = this.Context<EasyBuildCoreEntities>().MenuCountryStateCitySuburb;

            // Build Where Clause For ID
            Expression<Func<MenuCountryStateCitySuburb, bool>> whereClause = _s => _s.ID == id;
            ParameterExpression pe1 = Expression.Parameter(typeof(MenuCountryStateCitySuburb), "_s");
            Expression left = Expression.Property(pe1, typeof(MenuCountryStateCitySuburb).GetMethod("get_ID"));
            Expression right = Expression.Constant(id);
            Expression cond = Expression.Equal(left, right);                                    // Catch exact Matches
            whereClause = Expression.Lambda<Func<MenuCountryStateCitySuburb, bool>>(cond, pe1);

            // Add Where Clause
            query = query.Where(whereClause);

            // Build Select Clause For ID
            ParameterExpression pe2 = Expression.Parameter(typeof(MenuCountryStateCitySuburb), "_s");
            Expression<Func<MenuCountryStateCitySuburb, MenuCountryStateCitySuburb>> selectClause = Expression.Lambda<Func<MenuCountryStateCitySuburb, MenuCountryStateCitySuburb>>(pe2, new ParameterExpression[] { pe2 });

            // Add Select Clause
            query = query.Select(selectClause);

            return query;
        }



        //  ================================================================================
        //  FindSuburbQueryByName
        //  
        //  This query returns suburbs from the database based on a suburb search string and
        //  a postcode search string.
        //  The suburb string is required and is used to find exact matches (ignoring case)
        //  in the database. If a postcode is also supplied then it must be matched in addition
        //  to the suburb search string.
        protected internal IQueryable<MenuCountryStateCitySuburb> FindSuburbQueryByName(string suburbName, string postcode)
        {

            IQueryable<MenuCountryStateCitySuburb> query = this.Context<EasyBuildCoreEntities>().MenuCountryStateCitySuburb;

            // Build Where Clause (Search by whole of string supplied to Search Suburb Search String)
            Expression<Func<MenuCountryStateCitySuburb, bool>> whereClause;

            ParameterExpression pe1 = Expression.Parameter(typeof(MenuCountryStateCitySuburb), "_s");
            Expression left = null, right = null, right1 = null;
            Expression cond = null;

            // Check for exact Match (Which may include Postcode)
            left = Expression.Property(pe1, typeof(MenuCountryStateCitySuburb).GetMethod("get_Name"));
            left = Expression.Call(left, typeof(String).GetMethod("Trim", Type.EmptyTypes));

            right = Expression.Constant(suburbName);
            cond = Expression.Call(
                            left,
                            typeof(String).GetMethod("Equals", new Type[] { typeof(String), typeof(StringComparison) }),
                            right,
                            Expression.Constant(StringComparison.CurrentCultureIgnoreCase)
                            );

            // Check Postcode (If supplied)
            if (!string.IsNullOrWhiteSpace(postcode))
            {
                left = Expression.Property(pe1, typeof(MenuCountryStateCitySuburb).GetMethod("get_PostCode"));
                left = Expression.Call(left, typeof(String).GetMethod("Trim", Type.EmptyTypes));

                right1 = Expression.Constant(postcode);

                Expression cond1 = Expression.Call(
                                left,
                                typeof(String).GetMethod("Equals", new Type[] { typeof(String) }),
                                right1
                                );

                cond = Expression.AndAlso(cond, cond1);
            }

            whereClause = Expression.Lambda<Func<MenuCountryStateCitySuburb, bool>>(cond, pe1);

            // Add Where Clause
            query = query.Where(whereClause);

            // Build Select Clause
            ParameterExpression pe2 = Expression.Parameter(typeof(MenuCountryStateCitySuburb), "_s");
            Expression<Func<MenuCountryStateCitySuburb, MenuCountryStateCitySuburb>> selectClause = Expression.Lambda<Func<MenuCountryStateCitySuburb, MenuCountryStateCitySuburb>>(pe2, new ParameterExpression[] { pe2 });

            // Add Select Clause
            query = query.Select(selectClause);

            return query;
        }

        // ================================================================================
        //   Function: GetSuburbsByPostcodeQuery
        //   Parameters: Post code as String 
        //
        //   Description: This function will get a list of MenuCountryStateCitySuburb that match the postcode
        //                 that has been provided. 
        //  
        protected internal IQueryable<MenuCountryStateCitySuburb> GetSuburbsByPostcodeQuery(string postcode)
        {

            IQueryable<MenuCountryStateCitySuburb> query = this.Context<EasyBuildCoreEntities>().MenuCountryStateCitySuburb;

            // Build Where Clause (Search by whole of string supplied as Postcode)
            Expression<Func<MenuCountryStateCitySuburb, bool>> whereClause;

            ParameterExpression pe1 = Expression.Parameter(typeof(MenuCountryStateCitySuburb), "_s");
            Expression left = null;
            Expression right = null;
            Expression cond = null;

            // Check for exact Postcode Match
            left = Expression.Property(pe1, typeof(MenuCountryStateCitySuburb).GetMethod("get_PostCode"));
            left = Expression.Call(left, typeof(String).GetMethod("Trim", Type.EmptyTypes));

            right = Expression.Constant(postcode);

            cond = Expression.Call(
                            left,
                            typeof(String).GetMethod("Equals", new Type[] { typeof(String) }),
                            right
                            );

            whereClause = Expression.Lambda<Func<MenuCountryStateCitySuburb, bool>>(cond, pe1);

            // Add Where Clause
            query = query.Where(whereClause);

            // Build Select Clause
            ParameterExpression pe2 = Expression.Parameter(typeof(MenuCountryStateCitySuburb), "_s");
            Expression<Func<MenuCountryStateCitySuburb, MenuCountryStateCitySuburb>> selectClause = Expression.Lambda<Func<MenuCountryStateCitySuburb, MenuCountryStateCitySuburb>>(pe2, new ParameterExpression[] { pe2 });

            // Add Select Clause
            query = query.Select(selectClause);

            return query;
        }


        protected internal IQueryable<MenuCountryStateCitySuburb> GetQueryByIDList(List<int> idList)
        {
            IQueryable<MenuCountryStateCitySuburb> query = this.Context<EasyBuildCoreEntities>().MenuCountryStateCitySuburb;

            // Build Where Clause For ID
            Expression<Func<MenuCountryStateCitySuburb, bool>> whereClause;

            ParameterExpression pe1 = Expression.Parameter(typeof(MenuCountryStateCitySuburb), "s");
            Expression left = null;
            Expression right = null;
            Expression cond = null;

            // Check ID is contained in the supplied list
            left = Expression.Constant(idList);
            right = Expression.Property(pe1, typeof(MenuCountryStateCitySuburb).GetMethod("get_ID"));

            cond = Expression.Call(left, typeof(List<int>).GetMethod("Contains", new Type[] { typeof(int) }), right);

            whereClause = Expression.Lambda<Func<MenuCountryStateCitySuburb, bool>>(cond, pe1);

            // Add Where Clause
            query = query.Where(whereClause);

            // Build Select Clause For ID
            ParameterExpression pe2 = Expression.Parameter(typeof(MenuCountryStateCitySuburb), "_s");
            Expression<Func<MenuCountryStateCitySuburb, MenuCountryStateCitySuburb>> selectClause = Expression.Lambda<Func<MenuCountryStateCitySuburb, MenuCountryStateCitySuburb>>(pe2, new ParameterExpression[] { pe2 });

            // Add Select Clause
            query = query.Select(selectClause);

            return query;
        }


        protected internal IQueryable<SimpleSuburb> GetSimpleSuburbDTOQueryByStateIDList(List<int> stateIDList)
        {
            var query = this.Context<EasyBuildCoreEntities>().MenuCountryStateCitySuburb.Where(s => stateIDList.Contains(s.StateID));
            var query2 = this.Context<EasyBuildCoreEntities>().MenuCountryState;

            var query3 = query.Join(query2, _s => _s.StateID, _st => _st.ID, (_s, _st) => new SimpleSuburb()
                                                                                                        {
                                                                                                            ID = _s.ID,
                                                                                                            Name = _s.Name,
                                                                                                            Postcode = _s.PostCode,
                                                                                                            StateID = _s.StateID,
                                                                                                            StateName = _st.Name,
                                                                                                            CountryID = _st.CountryID
                                                                                                        }
                                    );


            return query3;
        }


        protected internal IQueryable<SimpleSuburb> GetSimpleSuburbDTOQuery()
        {
            var query = this.Context<EasyBuildCoreEntities>().MenuCountryStateCitySuburb;
            var query2 = this.Context<EasyBuildCoreEntities>().MenuCountryState;

            var query3 = query.Join(query2,
                                    _s => _s.StateID,
                                    _st => _st.ID,
                                    (_s, _st) => new SimpleSuburb() {
                                                                        ID          = _s.ID,
                                                                        Name        = _s.Name,
                                                                        Postcode    = _s.PostCode,
                                                                        StateID     = _s.StateID,
                                                                        StateName   = _st.Name,
                                                                        CountryID   = _st.CountryID
                                                                    }
                );


            return query3;
        }

        protected internal IQueryable<MenuCountryStateCitySuburb> GetQuery()
        {
            var query = this.Context<EasyBuildCoreEntities>().MenuCountryStateCitySuburb.Select(_s => _s);

            return query;
        }


    }
}
