/*
 * Checks whether a user has already accepted a payroll receipt by querying for ReciboAceptado rows
 * that match the receipt's period fields and the user id, and answers true when at least one
 * exists.
 */
using System.Collections.Generic;
using System.Linq;
using KioskoSuperNOMINA.Core.DataInterfaces;
using KioskoSuperNOMINA.Core;
using VelleLio.Infraestructure.Data;
using System.Collections;

namespace KioskoSuperNOMINA.Data
{
	public class ReciboAceptadoDAO : GenericNHibernateDAO<ReciboAceptado, int>, IReciboAceptadoDAO
	{
		public ReciboAceptadoDAO(string sf)
			: base(sf)
		{
		}

		public bool reciboAceptado(Recibo rec, int idUsuario)
		{
			bool aceptado = false;
			ReciboAceptado objeto = new ReciboAceptado();
			string query = string.Format("from ReciboAceptado obj where obj.Anio={0} and obj.Mes={1} and obj.PeriodoTipo={2} and obj.PeriodoNumero={3} and obj.AnioNomina={4} and obj.IdUsuario={5} ", rec.Anio, rec.Mes, rec.PeriodoTipo, rec.PeriodoNumero, rec.AnioNomina, idUsuario);

			
			// Any number of matching rows counts as accepted, while a null or empty result leaves
			// the answer false.
			IList listaRegresa = base.FindObjectsByQuery(query);
            if (listaRegresa != null && listaRegresa.Count>0 )
            {
                aceptado = true;
            }
			return aceptado;
		}
	}
}
