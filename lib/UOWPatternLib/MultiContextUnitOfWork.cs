using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace UOWPatternLib
{
    /// <summary>
    /// A unit of work over several DbContexts, one of each type, each created from its own connection string
    /// </summary>
    public class MultiContextUnitOfWork : IDisposable
    {
        private readonly Dictionary<Type, DbContext> contexts = new Dictionary<Type, DbContext>();
        private readonly bool saveOnDispose;

        public MultiContextUnitOfWork(bool saveOnDispose)
        {
            this.saveOnDispose = saveOnDispose;
        }

        protected void register<C>(string efConnectionString) where C : DbContext
        {
            if (contexts.TryGetValue(typeof(C), out DbContext old)) old.Dispose();
            contexts[typeof(C)] = (C)Activator.CreateInstance(typeof(C), efConnectionString);
        }

        public C context<C>() where C : DbContext
        {
            if (!contexts.TryGetValue(typeof(C), out DbContext ctx))
                throw new InvalidOperationException(typeof(C).Name + " is not registered with this unit of work");
            return (C)ctx;
        }

        /// <summary>
        /// The registered context whose model holds the entity type T
        /// </summary>
        public DbContext contextFor<T>() where T : class
        {
            foreach (DbContext ctx in contexts.Values)
                if (ctx.GetType().GetProperties().Any(p => p.PropertyType == typeof(DbSet<T>))) return ctx;
            throw new InvalidOperationException(typeof(T).Name + " is not in any context registered with this unit of work");
        }

        /// <summary>
        /// Saves the changes of every registered context. With newTransaction each context saves in a transaction of its own,
        /// otherwise in the one already open on it; commit commits a transaction that was already open.
        /// </summary>
        public int save(bool commit = false, bool newTransaction = true)
        {
            int changes = 0;
            foreach (DbContext ctx in contexts.Values)
            {
                DbContextTransaction open = ctx.Database.CurrentTransaction;
                if (newTransaction && open == null)
                {
                    using (DbContextTransaction tran = ctx.Database.BeginTransaction())
                    {
                        changes += ctx.SaveChanges();
                        tran.Commit();
                    }
                }
                else
                {
                    changes += ctx.SaveChanges();
                    if (commit && open != null) open.Commit();
                }
            }
            return changes;
        }

        public void Dispose()
        {
            if (saveOnDispose) save();
            foreach (DbContext ctx in contexts.Values) ctx.Dispose();
            contexts.Clear();
        }
    }
}
