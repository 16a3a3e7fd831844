/*
 * Queries payroll periods in three ways: one period's Tipo, Numero and Nombre; the periods of a
 * year with optional month, type and number filters, newest first; and the distinct years that
 * have periods.
 */
using System;
using System.Collections;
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
    public class PeriodoDAO : VelleLio.Infraestructure.Data.GenericNHibernateDAO<Periodo, int>, IPeriodoDAO
    {
        public PeriodoDAO(string sf) : base(sf) { }

        /// <summary>
        /// If no row matches, a new Periodo with default values comes back. With several rows the
        /// last one wins, and only Tipo, Numero and Nombre are set.
        /// </summary>
        public Periodo ObtenerPerido(int tipo, int numero,int Anio, int Mes)
        {
            Periodo res = new Periodo();
            string hql = string.Format(" Select p.Tipo,p.Numero,p.Nombre from Periodo p where p.Tipo={0} and p.Numero={1} and p.Anio={2} and p.Mes={3} ", tipo, numero,Anio,Mes);
            IList lista = this.FindObjectsByQuery(hql);

            foreach (object[] parte in lista)
            {
                res.Tipo = Convert.ToInt32(parte.ToArray()[0].ToString());
                res.Numero = Convert.ToInt32(parte.ToArray()[1].ToString());
                res.Nombre = parte.ToArray()[2].ToString();
            }
           
            return res;
        }

        public List<Periodo> ObtenerPeriodosHistoricos(int anio = 0, int mes = 0, int tipo = 0, int numero = 0)
        {
            string hql = "";

            List<Periodo> lista = new List<Periodo>();
            // The year filter is always applied, even at 0, while month, type and number are
            // filtered only when above zero.
            hql = string.Format(" select distinct p from Periodo p where p.Anio={0} ", anio);
            if (mes > 0)
            {
                hql += string.Format(" and p.Mes={0} ", mes);
            }
            if (tipo > 0)
            {
                hql += string.Format(" and p.Tipo={0} ", tipo);
            }
            if (numero > 0)
            {
                hql += string.Format(" and p.Numero={0} ", numero);
            }

            hql += string.Format(" order by p.Mes desc, p.Tipo desc, p.Numero desc");
            
            lista = this.FindObjectsByQuery(hql).Cast<Periodo>().ToList();

            return lista;
        }

        public List<int> ObtenerAniosPeriodos()
        {
            List<int> lista = new List<int>();
            string hql = "";

            // Results come back newest year first; each value is cast to int as the loop reads it.
            hql = string.Format("SELECT DISTINCT p.Anio as year FROM Periodo p Order by p.Anio desc");

            IList rangos = this.FindObjectsByQuery(hql);
            foreach (int rango in rangos)
            {
                lista.Add(rango);
            }

            return lista;
        }
    }
}
