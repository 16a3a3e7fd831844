/*
 * Declares writing one log entry, with a transaction flag defaulting to true.
 */
namespace VelleLio.Infraestructure.Core.DataInterfaces
{
    public interface IBitacoraDAO
    {
        void GrabarBitacora(Bitacora b, string cadenaConexion, bool usarTransaccion = true);
    }
}
