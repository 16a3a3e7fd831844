/*
 * Ties an NHibernate session and transaction to each MVC request. Before the action runs, a
 * transaction is begun on the database named by sm.currentDataBase and that database's session is
 * bound as the current session. After the result has executed, the session is unbound, its
 * transaction is committed or rolled back, and the session is closed. Both hooks rely on
 * currentDataBase naming the same database at each point.
 */
using System;
using System.Configuration;
using System.Web.Mvc;
using VelleLio.Base.Data;
using VelleLio.Base.View;
using NHibernate.Context;
using log4net;

namespace VelleLio.Base.ActionFilters
{
    public class SessionPerRequestFilter : ActionFilterAttribute
    {
        private SessionManager sm = new SessionManager();

        public override void OnActionExecuting(ActionExecutingContext filterContext1)
        {
            // Null means no database is selected, so nothing is bound here and OnResultExecuted
            // skips both commit and close.
            if (sm.currentDataBase != null){
            NHibernateHelper.Instance.BeginTransactionOn(sm.currentDataBase);
            CurrentSessionContext.Bind(VelleLio.Base.Data.NHibernateHelper.Instance.GetSessionFrom(sm.currentDataBase));
            }

        }
        public override void OnResultExecuted(ResultExecutedContext filterContext)
        {
             // Any setting other than "0" counts as demo mode, which skips commit and rollback but
             // still closes the session in the finally block.
             bool EsDemo = (ConfigurationManager.AppSettings["EsDemo"].ToString() == "0") ? false : true;

            try
            {
                if (!EsDemo)
                {
                    var baseDatos = sm.currentDataBase;
                    if (!string.IsNullOrEmpty(baseDatos))
                    {
                        // Unbind returns the session bound for that factory, or null if none was
                        // bound.
                        var sesion = CurrentSessionContext.Unbind(NHibernateHelper.Instance.GetSessionFrom(baseDatos).SessionFactory);

                        if (sesion != null)
                        {
                            try
                            {
                                if (sesion.Transaction.IsActive)
                                {
                                    NHibernateHelper.Instance.CommitTransactionOn(baseDatos);
                                }
                            }
                            catch (Exception ex)
                            {
                                ILog _logger = LogManager.GetLogger(baseDatos);

                                _logger.Error(ex.StackTrace);
                                // A failed commit is logged under a logger named after the
                                // database, rolled back and rethrown; the finally block still
                                // closes the session.
                                NHibernateHelper.Instance.RollbackTransactionOn(baseDatos);
                                throw;
                            }
                        }
                        else
                        {
                            NHibernateHelper.Instance.RollbackTransactionOn(baseDatos);
                        }
                    }
                }

            
            }
            finally /*precaucion en caso de error esta linea siempre se ejecuta */
            {
                if (sm.currentDataBase != null)
                { 
                    NHibernateHelper.Instance.CloseSessionOn(sm.currentDataBase);
                }
            }
        }
    }
}
