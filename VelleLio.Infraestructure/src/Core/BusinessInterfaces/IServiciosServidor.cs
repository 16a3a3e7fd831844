/*
 * Declares two server listings: generic query rows, or Servidor entities.
 */
using System.Collections.Generic;

namespace VelleLio.Infraestructure.Core.BusinessInterfaces
{
	public interface IServiciosServidor
	{
		IList<ConsultaGenerica> ObtenerListaServidoresSL();
        IList<Servidor> ObtenerListaServidores();
    }
}
