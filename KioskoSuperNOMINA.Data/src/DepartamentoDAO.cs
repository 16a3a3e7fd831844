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
    /// Clase de acceso a datos del objeto Departamento
    /// </summary>
    public class DepartamentoDAO : GenericNHibernateDAO<Departamento, int>, IDepartamentoDAO
    {
        #region Constructor
        public DepartamentoDAO(String sf)
            : base(sf)
        {
        }
        #endregion

        /// <summary>
        /// Este método obtiene el departamento de acuerdo a la clave proporcionada
        /// </summary>
        /// <example>ObtenerDepartamento(String clave)</example>
        /// <param name="clave">Recibe la clave del departamento</param>
        /// <returns>Regresa el objeto Departamento</returns>
        public Departamento ObtenerDepartamento(String clave)
        {            
            // With no single match, this returns a new, empty Departamento instead of null.
            Departamento entity = new Departamento();
            string hql = " from Departamento dto where dto.Clave=:clave";
            IQuery query = _sf.GetCurrentSession().CreateQuery(hql);
            // A null clave is searched as an empty string rather than passed as a null parameter.
            query.SetString("clave", clave ?? String.Empty);
            IList lstEmpleado = query.List();

            if (lstEmpleado.Count == 1)
            {
                entity = (Departamento)lstEmpleado[0];
            }
            return entity;
        }
    }
}
