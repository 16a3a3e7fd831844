using System.Collections.Generic;
using VelleLio.Infraestructure.Core.BusinessInterfaces;

namespace KioskoSuperNOMINA.Core.BusinessInterfaces
{
    /// <summary>
    /// Profile services.
    /// </summary>
    public interface IServiciosPerfil : VelleLio.Infraestructure.Core.BusinessInterfaces.IGenericServices<Perfil, int>
    {
        Perfil BuscarPerfilPorUsuario(int idUsuario);
        /// <summary>
        /// Nullable clave and idPerfil allow the caller to leave them unset. The menus array lists
        /// the menus assigned to the profile.
        /// </summary>
        Perfil Guardar(int? clave, string nombre, int? idPerfil, string[] menus);
        /// <summary>
        /// método para obtener perfiles para reporte de perfiles
        /// </summary>
        /// <param name="listObject">cadena de objetos que trae la lista de clave</param>
        /// <returns>lista de perfiles</returns>
        List<Perfil> ObtenerListaReporte(object listObject);
        /// <summary>
        /// Método para obtener perfil de empleado
        /// </summary>
        /// <returns>objeto perfil</returns>
        Perfil ObtenerPerfilEmpleado();
        /// <summary>
        /// Buscar  perfil por medio del la sesion
        /// </summary>
        /// <param name="idUsuario"></param>
        /// <returns></returns>
        Perfil BuscarPerfilPorUsuarioSL(int idUsuario);
    }
}
