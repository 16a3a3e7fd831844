/*
 * Gives access to server listings by passing both calls to the injected IServidorDAO. Neither
 * result is changed.
 */
using System.Collections.Generic;
using VelleLio.Infraestructure.Core;
using VelleLio.Infraestructure.Core.BusinessInterfaces;
using VelleLio.Infraestructure.Core.DataInterfaces;

namespace VelleLio.Infraestructure.Services
{
    public class ServiciosServidor : IServiciosServidor
    {
        #region Variables Globales
        private readonly IServidorDAO _DAO;
        #endregion

        #region Constructors
        public ServiciosServidor(IServidorDAO dao)
        {
            _DAO = dao;
        }
        #endregion

        #region Metodos Públicos
        /// <summary>
        /// The SL variant returns generic query rows instead of Servidor entities.
        /// </summary>
        public IList<ConsultaGenerica> ObtenerListaServidoresSL()
        {
            return _DAO.ObtenerListaServidoresSL();
        }

        public IList<Servidor> ObtenerListaServidores()
        {
            return _DAO.ObtenerListaServidores();
        }
        #endregion
    }
}
