/*
 * Loads stamped electronic receipt data for a payroll receipt. An HQL projection selects six
 * ReciboElectronico columns matched on the employee's Clave and the receipt's year, month, period
 * type and period number, then copies them onto the passed Recibo and returns it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using KioskoSuperNOMINA.Core.DataInterfaces;
using KioskoSuperNOMINA.Core;
using VelleLio.Infraestructure.Data;
using System.Collections;

namespace KioskoSuperNOMINA.Data
{
	public class ReciboElectronicoDAO : GenericNHibernateDAO<ReciboElectronico, int>, IReciboElectronicoDAO
	{
		public ReciboElectronicoDAO(string sf)
			: base(sf)
		{
		}
		
		public Recibo ObtenerReciboElectronico(Recibo entity)
		{
			ReciboElectronico regresa = new ReciboElectronico();

			string query = string.Format ( "select _re.XML, _re.UUID, _re.EmisorRFC, _re.ReceptorRFC, _re.Total, _re.NombreArchivo from ReciboElectronico _re " +
                                            "where _re.Empleado.Clave = {0} and _re.Anio = {1} and _re.Mes = {2} and _re.PeriodoTipo = {3} and _re.PeriodoNumero = {4} ",
                                            entity.Empleado.Clave, entity.Anio, entity.Mes, entity.PeriodoTipo, entity.PeriodoNumero );

			IList listaObjetos = base.FindObjectsByQuery ( query );

			// Each row is an object[] in select order. With several matches the last row's values
			// remain, and with none the entity comes back unchanged.
			foreach ( object[] item in listaObjetos )
			{
				entity.XML = item.ToArray ( )[ 0 ].ToString ( );
				entity.UUID = item.ToArray ( )[ 1 ].ToString ( );
				entity.EmisorRFC = item.ToArray ( )[ 2 ].ToString ( );
				entity.ReceptorRFC = item.ToArray ( )[ 3 ].ToString ( );
				entity.Total = Convert.ToDecimal(item.ToArray()[4].ToString());
				// Convert.ToString turns a null file name into an empty string.
				entity.NombreArchivo = Convert.ToString(item.ToArray()[5]);
			}

			return entity;
		}
	}
}
