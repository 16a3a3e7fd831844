/*
 * Declares city lookups: all cities of a country, or one city by postal code within a state.
 */
using System.Collections.Generic;

namespace VelleLio.Infraestructure.Core.DataInterfaces
{
	public interface ICiudadDAO
	{
        IList<Ciudad> ObtenerCiudades(Pais entityPais);
        Ciudad ObtenerCiudadPorCP(int codigoPostal, Estado entityEstado);
        
	}
}
