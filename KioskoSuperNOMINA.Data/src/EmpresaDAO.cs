using System.Collections;
using System.Collections.Generic;
using System.Linq;

using NHibernate;
using NHibernate.Criterion;
using NHibernate.SqlCommand;

using KioskoSuperNOMINA.Core;


namespace KioskoSuperNOMINA.Data
{
    public class EmpresaDAO : VelleLio.Infraestructure.Data.GenericNHibernateDAO<Core.Empresa,int>
        , Core.DataInterfaces.IEmpresaDAO
    {
        public EmpresaDAO(string sf) : base( sf ) { }

        /// <summary>
        /// Obtiene el único registro de empresa con el que cuenta el sistema
        /// </summary>
        /// <returns>Información de la empresa</returns>
        public Empresa ObtenerEmpresa()
        {
            Empresa _obj = null;


            string hql;
            hql = "from Empresa emp";

            IList lista =this.FindObjectsByQuery( hql );
            if (lista.Count == 1) { ;
                _obj = (Empresa ) lista[0] ;
            }

            return _obj;
        }

    }
}
