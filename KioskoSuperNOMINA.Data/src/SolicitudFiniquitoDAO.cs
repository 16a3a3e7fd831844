/*
 * Finds settlement requests awaiting a given supervisor.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;

using NHibernate;
using NHibernate.Criterion;
using NHibernate.SqlCommand;

using KioskoSuperNOMINA.Core.DataInterfaces;
using KioskoSuperNOMINA.Core;
using VelleLio.Infraestructure.Core;

namespace KioskoSuperNOMINA.Data
{
    public class SolicitudFiniquitoDAO : VelleLio.Infraestructure.Data.GenericNHibernateDAO<SolicitudFiniquito, int>
        , ISolicitudFiniquitoDAO
    {
        public SolicitudFiniquitoDAO(string sf) : base(sf) { }

        public List<SolicitudFiniquito> ObtenerFiniquitosPendientes(int idUsuario)
        {
            List<SolicitudFiniquito> ListaResponse = new List<SolicitudFiniquito>();
            EnumEstadoSolicitudFiniquito _estado = EnumEstadoSolicitudFiniquito.Pendiente;

            SolicitudFiniquito _SolicitudFiniquito = new SolicitudFiniquito();
            // A request qualifies when its person is a user whose first, second or third
            // settlement supervisor has the given id, and its Estado is Pendiente stored as an
            // int.
            string hql = string.Format(@"from SolicitudFiniquito as sf where sf.InformacionGenerica.CodigoPersona.Id in ( select user.Id from Usuario as user where ( user.SupervisorFiniquitos1.Id = {0} or user.SupervisorFiniquitos2.Id = {0} or user.SupervisorFiniquitos3.Id = {0} ) ) and sf.Estado = {1} ", idUsuario, (int)_estado);
            ListaResponse = this.FindObjectsByQuery(hql).Cast<SolicitudFiniquito>().ToList();
            return ListaResponse;
        }
    }
}
