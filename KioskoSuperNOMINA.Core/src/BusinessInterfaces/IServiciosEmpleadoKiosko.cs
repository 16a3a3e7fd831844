using System.Collections.Generic;
using VelleLio.Infraestructure.Core.BusinessInterfaces;


namespace KioskoSuperNOMINA.Core.BusinessInterfaces
{
    /// <summary>
    /// Services for an employee's kiosk data, including the yearly vacation processes.
    /// </summary>
    public interface IServiciosEmpleadoKiosko : VelleLio.Infraestructure.Core.BusinessInterfaces.IGenericServices<EmpleadoKiosko, int>
    {
        IList<EmpleadoKiosko> FindByQueryFiltered(string query);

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
