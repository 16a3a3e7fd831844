using VelleLio.Infraestructure.Core.DataInterfaces;

namespace KioskoSuperNOMINA.Core.DataInterfaces
{
    /// <summary>
    /// Data access for the yearly vacation processes. periodo is the year.
    /// </summary>
    public interface IEmpleadoKioskoDAO : VelleLio.Infraestructure.Core.DataInterfaces.IGenericDAO<EmpleadoKiosko, int>
    {
        /// <summary>
        /// Procesa las vacaciones a inicio de cada año. 
        /// Copia la tabla de derechos para el nuevo año
        /// Revisa la configuración de los días a entregar y pago de vacaciones no disfrutadas.
        /// </summary>
        void ProcesarVacacionesInicioAnio(int periodo, int idUsuario);

        /// <summary>
        /// Marcar como canceladas las vacaciones que no se disfrutaron y fueron enviadas a pagar.
        /// </summary>
        /// <param name="periodo">Año del que se quiere cancelar las vacaciones</param>
        /// <param name="idUsuario">Id del usuario que ejecuta el proceso</param>
        void CancelarVacacionesNoDisfrutadas(int periodo, int idUsuario);
    }
}
