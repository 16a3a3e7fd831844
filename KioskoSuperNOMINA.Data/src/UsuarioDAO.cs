using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NHibernate;
using NHibernate.Dialect;
using KioskoSuperNOMINA.Core;
using KioskoSuperNOMINA.Core.DataInterfaces;
using VelleLio.Infraestructure.Data;
using VelleLio.Infraestructure.Core;
namespace KioskoSuperNOMINA.Data
{
    /// <summary>
    /// Clase de acceso a datos del objeto Usuario
    /// </summary>
    public class UsuarioDAO : GenericNHibernateDAO<Usuario, int>, IUsuarioDAO
    {
        #region Constructor
        public UsuarioDAO(String sf)
            : base(sf)
        {
        }
        #endregion

        /// <summary>
        /// Este método verifica que el usuario exista
        /// </summary>
        /// <example>VerificaUsuarioExistente(Usuario entity)</example>
        /// <param name="entity">Recibe los datos del usuario</param>
        /// <returns>Regresa true o false</returns>
        public bool VerificaUsuarioExistente(Usuario entity)
        {
            Boolean ok = false;

            string hql = String.Format(" from Usuario user where user.Clave = {0} ", entity.Clave.ToString());
            IList lstEmpleado = FindObjectsByQuery(hql);

            // Duplicate Clave values count as not existing.
            if (lstEmpleado.Count == 1)
            {
                ok = true;
            }

            return ok;
        }

        /// <summary>
        /// Este método obtiene al conjunto de usuarios ligados con el usuario actual en los diferente niveles de aprobación y supervisores
        /// </summary>
        /// <param name="idUsuario">Recibe el Id del usuario</param>
        /// <returns>Regresa una lista de Usuarios</returns>
        public IList<Usuario> BuscarSupervisados(int idUsuario)
        {
            // Unlike the pending-approvals query, this also includes users whose first incident
            // supervisor is this user.
            string hql = String.Format(" from Usuario user where user.SupervisorVacaciones1.Id = {0}  or user.SupervisorIncidencias1.Id = {0} or user.SupervisorVacaciones2.Id = {0} or user.SupervisorVacaciones3.Id = {0} or user.SupervisorVacaciones4.Id = {0} or user.SupervisorVacaciones5.Id = {0} ", idUsuario);
            List<Usuario> entities = new List<Usuario>();
            entities = FindObjectsByQuery(hql).Cast<Usuario>().ToList();
            
            return entities;
        }

        /// <summary>
        /// Este método obtiene al Usuario que coincida con la clave mandada
        /// </summary>
        /// <param name="entity">RecibE la clave del usuario</param>
        /// <returns>Regresa el objeto de usuario</returns>
        public Usuario ObtenerUsuarioPorClave(Usuario entity)
        {
            string hql = String.Format(" from Usuario user where user.Clave = {0} ", entity.Clave.ToString());
            IList lstEmpleado = FindObjectsByQuery(hql);

            if (lstEmpleado.Count == 1)
            {
                // When there is no single match, the same input object is returned, so callers
                // can't tell it apart from a hit by reference alone.
                entity = (Usuario)lstEmpleado[0];
            }

            return entity;
        }

        /// <summary>
        /// Returns the stored Usuario when exactly one row matches both Clave and Password;
        /// otherwise it returns the input object unchanged. The password is bound as a parameter,
        /// and null becomes an empty string.
        /// </summary>
        public Usuario ValidaUsuario(Usuario entity)
        {
            string hql = String.Format(" from Usuario user where user.Clave = {0} and user.Password=:password ", entity.Clave.ToString());
            IQuery query = _sf.GetCurrentSession().CreateQuery(hql);
            query.SetString("password", entity.Password ?? String.Empty);
            IList lstEmpleado = query.List();

            if (lstEmpleado.Count == 1)
            {
                entity = (Usuario)lstEmpleado[0];
            }

            return entity;
        }

        /// <summary>
        /// Returns 0 when there isn't exactly one user with that Clave.
        /// </summary>
        public int ObtenerIdUsuarioPorClave(int Clave)
        {
            int IdUsuerio=0;
            string hql = String.Format("select coalesce(user.id,0) from Usuario user where user.Clave = {0} ", Clave);
            IList lstEmpleado = FindObjectsByQuery(hql);

            if (lstEmpleado.Count == 1)
            {
                IdUsuerio = Convert.ToInt32(lstEmpleado.Cast<Object>().ToList()[0]);
            }

            return IdUsuerio;
        }
    }
}
