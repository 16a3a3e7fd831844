/*
 * Exposes accepted-receipt persistence to the web layer, and every member forwards to the
 * IReciboAceptadoDAO passed to the constructor. That DAO is also handed to the
 * ServiciosBarraBotones base, and the service keeps no state beyond that reference.
 */
using System.Collections.Generic;
using System.Web;
using KioskoSuperNOMINA.Core;
using VelleLio.Base.View;
using System.Collections;
using KioskoSuperNOMINA.Core.DataInterfaces;
using KioskoSuperNOMINA.Core.BusinessInterfaces;
using Spring.Context.Support;
using Spring.Context;
using VelleLio.Infraestructure.Core.BusinessInterfaces;

namespace KioskoSuperNOMINA.Web.Models
{
    public class ServiciosReciboAceptado : ServiciosBarraBotones<ReciboAceptado, int>, IServiciosReciboAceptado
    {
        /// <summary>
        /// This is the same DAO instance the base class receives, kept as its concrete interface so
        /// receipt-specific calls such as reciboAceptado can be reached.
        /// </summary>
        private IReciboAceptadoDAO _DAO;

        public ServiciosReciboAceptado(IReciboAceptadoDAO dao) : base(dao)
        {
            this._DAO = dao;

        }

        public bool reciboAceptado(Recibo rec, int idUsuario)
        {
            return _DAO.reciboAceptado(rec, idUsuario);
        }

        public ReciboAceptado Save(ReciboAceptado entity)
        {
            return this._DAO.Save(entity);
        }

        public ReciboAceptado FindById(int id)
        {
            return this._DAO.FindById(id);
        }

        public IList<ReciboAceptado> FindAll()
        {
            return this._DAO.FindAll();
        }

        public ReciboAceptado Update(ReciboAceptado entity)
        {
            return this._DAO.Update(entity);
        }

        public void Delete(ReciboAceptado entity)
        {
            // Deletion goes through the DAO's MakeTransient.
            this._DAO.MakeTransient(entity);
        }

    }
}
