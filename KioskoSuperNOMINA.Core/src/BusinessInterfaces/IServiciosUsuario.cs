/*
 * Extends the VelleLio generic Usuario service with contact-data updates, a password change,
 * existence and validation checks, lookups by clave, the list of supervised users and a
 * query-filtered list.
 */
using System.Collections.Generic;
using VelleLio.Infraestructure.Core.BusinessInterfaces;
using KioskoSuperNOMINA.Core;

namespace KioskoSuperNOMINA.Core.BusinessInterfaces
{
    public interface IServiciosUsuario : VelleLio.Infraestructure.Core.BusinessInterfaces.IGenericServices<Usuario, int>
    {
       
        /// <summary>
        /// Each contact value is a separate string, and the user is chosen by idusuario.
        /// </summary>
        void ActualizarDatosUsuario(string email, string telefono, string celular,
                                               string nextel, string msn, int idusuario);
         /// <summary>
         /// Unlike ActualizarDatosUsuario, this keys the user by claveEmp rather than by id.
         /// </summary>
         void ActualizaPass( int claveEmp, string pass);
        bool VerificaUsuarioExistente(Usuario entity);
        Usuario ValidaUsuario(Usuario entity);
        Usuario ObtenerUsuarioPorClave(Usuario entity);
        int ObtenerIdUsuarioPorClave(int Clave);
        IList<Usuario> BuscarSupervisados(int idUsuario);

        IList<Usuario> FindByQueryFiltered( string query);
    }
   
}
