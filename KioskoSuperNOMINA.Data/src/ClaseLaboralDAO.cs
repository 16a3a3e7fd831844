/*
 * Looks up one ClaseLaboral by its Clave with an HQL query run through the generic NHibernate
 * base.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using NHibernate;
using NHibernate.Criterion;
using NHibernate.SqlCommand;

using KioskoSuperNOMINA.Core.DataInterfaces;
using KioskoSuperNOMINA.Core;
using VelleLio.Infraestructure.Core;

namespace KioskoSuperNOMINA.Data
{
    public class ClaseLaboralDAO : VelleLio.Infraestructure.Data.GenericNHibernateDAO<ClaseLaboral, int>
        , IClaseLaboralDAO
    {
        public ClaseLaboralDAO(string sf) : base(sf) { }

        public ClaseLaboral BuscarClaseLaboralPorClave(int ClaveClase)
        {
            ClaseLaboral ClaseResponse = new ClaseLaboral();

            string hql = string.Format(" from ClaseLaboral clase where clase.Clave = {0} ", ClaveClase);
            IList lista = this.FindObjectsByQuery(hql);
            // Only an exact single match is returned; zero or several matches yield a new, empty
            // ClaseLaboral, so callers never receive null.
            if (lista.Count == 1)
            {
                ClaseResponse = (ClaseLaboral)lista[0];
            }


            return ClaseResponse;
        }
    }
}
