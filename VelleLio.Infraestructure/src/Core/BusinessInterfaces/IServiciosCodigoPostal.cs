/*
 * Declares the location catalog service for countries, states, municipalities and cities: reading
 * lists, looking up by id, name or integer postal code, and saving, updating or deleting countries
 * and states.
 */
using System.Collections.Generic;

namespace VelleLio.Infraestructure.Core.BusinessInterfaces
{
    public interface IServiciosCodigoPostal
    {
        IList<Pais> ObtenerPaises();
        Pais ObtenerPaisPorId(int id);
        
        void EliminarPais(int idPais);

		Pais ObtenerPaisPorNombre(string nombrePais);

		void GuardarActualizarPaisesSL(IList<Pais> paises);
		void GuardarActualizarEstadosSL(IList<EstadoPais> estados, int pais);

		/// <summary>
		/// The SL methods take typed lists, while these take an untyped System.Array, so element
		/// types are not checked when the code compiles.
		/// </summary>
		void GuardarActualizarEstados(System.Array paises, int pais);
		void EliminarEstado(int idEstado, int idPais);
        /// <summary>
        /// This returns EstadoPais items, while the single-state lookups return the separate Estado
        /// type.
        /// </summary>
        IList<EstadoPais> ObtenerEstados(int pais);
        Estado ObtenerEstadoPorCP(int codigoPostal, Pais entityPais);

		void GuardarActualizarPaises(System.Array paises);
		Estado ObtenerEstadoPorNombre(string nombreEstado, int idPais);
        IList<Municipio> ObtenerMunicipios(Pais entityPais);
        Municipio ObtenerMunicipioPorCP(int codigoPostal, Estado entityEstado);

        IList<Ciudad> ObtenerCiudades(Pais entityPais);
        Ciudad ObtenerCiudadPorCP(int codigoPostal, Estado entityEstado);

    }
}
