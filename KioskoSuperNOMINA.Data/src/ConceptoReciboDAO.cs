using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using VelleLio.Infraestructure.Data;
using KioskoSuperNOMINA.Core.DataInterfaces;
using KioskoSuperNOMINA.Core;

namespace KioskoSuperNOMINA.Data
{
    /// <summary>
    /// Clase queacede a la base de datos de conceptos de Recibo
    /// </summary>
    public class ConceptoReciboDAO : GenericNHibernateDAO<ConceptoRecibo, int>, IConceptoReciboDAO
    {

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        public ConceptoReciboDAO(string sf)
            : base(sf)
        {
        }


        /// <summary>
        /// Obtener los conceptos sql
        /// </summary>
        public IList<ConceptoRecibo> ObtenerConceptosPorRecibo(Recibo entity)
        {
            IList<ConceptoRecibo> lstConceptosRecibo = new List<ConceptoRecibo>();
            // This is a projection, so each row comes back as an object[] in the order Clave,
            // Nombre, DiasHoras, Importe; the reading loop depends on that order.
            string hql = string.Format(
              " SELECT cr.Clave,con.Nombre,cr.DiasHoras,cr.Importe from ConceptoRecibo cr,Concepto con where cr.Anio={0} and cr.Mes={1} and cr.PeriodoTipo={2} and cr.PeriodoNumero={3} and cr.NoEmpleado={4} and cr.NominaClave = {5} and cr.Clave=con.Clave",
                    entity.Anio,
                    entity.Mes,
                    entity.PeriodoTipo,
                    entity.PeriodoNumero,
                    entity.Empleado.Clave,
                    entity.Nomina.Clave);
            
            IList entityList = this.FindObjectsByQuery(hql);
            ConceptoRecibo cr;
            // Each cell goes through ToString before conversion, so a null DiasHoras or Importe
            // throws NullReferenceException.
            foreach (object[] concepto in entityList)
            {
                cr = new ConceptoRecibo();
                cr.Clave = Convert.ToInt32(concepto.ToArray<object>()[0].ToString());//liga con la clave del tipo de concepto
                cr.Descripcion =concepto.ToArray<object>()[1].ToString(); //Desripción del concepto
                // Convert.ToDecimal(string) parses with the current culture, so the thread culture
                // must match the ToString output.
                cr.DiasHoras = Convert.ToDecimal(concepto.ToArray<object>()[2].ToString());//Días o horas
                cr.Importe =Convert.ToDecimal(concepto.ToArray<object>()[3].ToString());//Importe que representa dentro del recibo
                lstConceptosRecibo.Add(cr);//INsertamos en la lista que será pasada al informe
            }

            return lstConceptosRecibo;
        }
    }
}
