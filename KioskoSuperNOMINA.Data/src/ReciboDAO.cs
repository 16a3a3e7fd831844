/*
 * Lists one employee's receipts as distinct period keys for the listed period types, ordered by
 * year, month, type, number and payroll year.
 */
using KioskoSuperNOMINA.Core;
using KioskoSuperNOMINA.Core.DataInterfaces;


using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using NHibernate;
using NHibernate.Criterion;
using NHibernate.SqlCommand;

using VelleLio.Infraestructure.Core;

namespace KioskoSuperNOMINA.Data
{
    public class ReciboDAO : VelleLio.Infraestructure.Data.GenericNHibernateDAO<Recibo, int>, IReciboDAO
    {
        public ReciboDAO(string sf) : base(sf) { }

        /// <summary>
        /// Each returned Recibo holds only those six projected values, and its Empleado carries
        /// only Clave.
        /// </summary>
        public IList<Recibo> ObtenerRecibos(Usuario entity)
        {
            Recibo dato = new Recibo();
            IList<Recibo> _objLista = new List<Recibo>();

            string hql = string.Format(@"select distinct rec.Anio,rec.Mes,rec.PeriodoTipo,rec.PeriodoNumero,rec.Empleado.Clave,rec.AnioNomina from Recibo rec where rec.Empleado.Clave = {0} and rec.PeriodoTipo in (1,2,3,4,5,8,9) order by rec.Anio asc, rec.Mes asc, rec.PeriodoTipo asc, rec.PeriodoNumero asc, rec.AnioNomina asc", entity.Clave);
            IList lista = this.FindObjectsByQuery(hql);

            foreach (object[] parte in lista)
            {
                Recibo p = new Recibo();
                p.Anio = Convert.ToInt32(parte.ToArray()[0].ToString());
                p.Mes = Convert.ToInt32(parte.ToArray()[1].ToString());
                p.PeriodoTipo = Convert.ToInt32(parte.ToArray()[2].ToString());
                p.PeriodoNumero = Convert.ToInt32(parte.ToArray()[3].ToString());
                p.Empleado = new EmpleadoRecibo() { Clave = Convert.ToInt32(parte.ToArray()[4].ToString()) };
                p.AnioNomina = Convert.ToInt32(parte.ToArray()[5].ToString());
                _objLista.Add(p);
            }
            return _objLista;
        }
    }
}
