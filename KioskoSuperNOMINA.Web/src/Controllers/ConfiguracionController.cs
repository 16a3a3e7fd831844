/*
 * Serves the kiosk's AJAX calls for menus, employee records, incident, vacation, disability and
 * severance requests, IMSS movements, login defaults and report parameters. Each action resolves
 * its services by name from the Spring ContextRegistry and answers with text or JSON built by
 * JsonManager. Many actions identify the caller through the SessionManager field, whose idUsuario
 * holds the user's Clave and is turned into the internal user id with ObtenerIdUsuarioPorClave.
 * Most client entities arrive as Base64-encoded JSON, and an Id of 0 chooses Save over Update.
 * Request and state-change actions send HTML mail through EnviarCorreoElectronicoVacacion, and
 * report actions leave their rows and settings in ReportesController's static members.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using KioskoSuperNOMINA.Core;
using System.Web.Mvc;
using KioskoSuperNOMINA.Core.BusinessInterfaces;
using VelleLio.Base.Utils;
using VelleLio.Base.ActionFilters;
using System.Configuration;
using Spring.Context;
using Spring.Context.Support;
using System.Text;
using log4net;
using KioskoSuperNOMINA.Web.Controllers;
using System.Xml.Serialization;
using System.Collections;
using System.IO;
using VelleLio.Base.View;
using VelleLio.Infraestructure.Core.BusinessInterfaces;


namespace KioskoSuperNOMINA.Web.Controllers
{
    /// <summary>
    /// The only instance state is the session helper below; services are fetched again from the
    /// application context inside each action rather than kept in fields.
    /// </summary>
    public class ConfiguracionController : ControllerBase
    {

        /// <summary>
        /// Session accessor used by the actions. Its idUsuario is a string holding the user's
        /// Clave, parsed with int.Parse or Convert.ToInt32 at each use, and its UsuarioJSON holds
        /// the logged-in Usuario serialized as JSON.
        /// </summary>
        private SessionManager sm = new SessionManager();



        #region Menú Dinámico SL v4.0


        /// <summary>
        /// Returns the menus the caller's profile allows as a JavaScript array literal sent as
        /// text/plain. Roots (Padre null) are walked in Id order, and each appears only when
        /// RevisarHijosMenu finds an enabled direct child; children come from ConstruirSubmenusSL.
        /// Example shape: [{idLink: 1,text:"A",nivel:1, Ayuda:'',menu:[{ idLink:
        /// 7,text:'B',consulta:true,...}]}].
        /// </summary>
        [SessionPerRequestFilter]
        public ActionResult CargarMenuSL()
        {
            var applicationContext = ContextRegistry.GetContext();
            var _servicio = (IServiciosMenu)applicationContext.GetObject("ServiciosMenu");
            var _svcPerfil = (IServiciosPerfil)applicationContext.GetObject("ServiciosPerfil");

            var context = _servicio.FindAll();
            var sm = new SessionManager();
            // The profile is looked up with the session value parsed as an int; its Menus entries
            // carry the per-menu flags that decide which children are written.
            var perfil = _svcPerfil.BuscarPerfilPorUsuario(Int32.Parse(sm.idUsuario));

            var sb = new StringBuilder();
            sb.Append("[");
            // A root's own profile entry is not consulted; only its direct children are checked,
            // so a root whose children are all disabled or missing from the profile is left out
            // entirely.
            foreach (var padre in context.OrderBy(f => f.Id))
            {
                if (padre.Padre == null && RevisarHijosMenu(sb, padre.SubMenu, perfil))
                {

                    // Root text goes inside double quotes and Ayuda inside single quotes, inserted
                    // as they are; nivel is fixed at 1 for every root.
                    sb.Append(string.Format("{{idLink: {0},text:\"{1}\",nivel:1, Ayuda:'{2}'", padre.Id.ToString(), padre.Nombre, padre.Ayuda));

                    if (padre.SubMenu.Count > 0)
                    {
                        sb.Append(",menu:");
                        ConstruirSubmenusSL(sb, padre.SubMenu, perfil);
                    }

                    // Each emitted root ends with a comma; the trailing one is trimmed once the
                    // loop is over.
                    sb.Append("},");
                }
            }
            // Only the last comma goes; a profile that allows no menu keeps its "[".
            if (sb.Length > 1)
                sb.Remove(sb.Length - 1, 1);

            sb.Append("]");
            return Content(sb.ToString(), "text/plain");
        }

        /// <summary>
        /// Appends one bracketed array of the given children to sb and returns the same builder. A
        /// child is written only when the profile holds an entry whose IdMenu equals its Id with
        /// Habilitado true; when several entries match, the first wins. Grandchildren are appended
        /// recursively under menu: only when at least one of them is enabled. An empty list appends
        /// nothing, not even brackets.
        /// </summary>
        public StringBuilder ConstruirSubmenusSL(StringBuilder sb, IList<Menu> subMenus, Perfil perfil)
        {

            // Counts the children written, so the trailing comma is removed only when something
            // was appended; with none enabled the result is [].
            int i = 0;
            if (subMenus.Count > 0)
            {

                sb.Append("[");
                foreach (var subHijo in subMenus)
                {
                    var permisoHijo = (from obj in perfil.Menus where obj.IdMenu.Equals(subHijo.Id) select obj).FirstOrDefault();
                    
                    if (permisoHijo != null && permisoHijo.Habilitado == true)
                    {
                        i++;
                        // Child objects use single-quoted text, unlike the double-quoted text of
                        // root entries.
                        sb.Append("{ idLink: " + subHijo.Id.ToString() + ",text:'" + subHijo.Nombre + "'");


                        if (permisoHijo != null)
                        {
                            var Consulta = permisoHijo.Consulta == true ? "true" : "false";
                            var Mantenimiento = permisoHijo.Mantenimiento == true ? "true" : "false";
                            var Oculto = permisoHijo.Oculto == true ? "true" : "false";


                            // Flags are written as bare true or false, nombreTab repeats Nombre,
                            // and Nombre and Ayuda are placed inside single quotes unchanged.
                            sb.Append(string.Format(",consulta:{0},mantenimiento:{1},oculto:{2},nombreTab:'{3}', Ayuda:'{4}'", Consulta, Mantenimiento, Oculto, subHijo.Nombre, subHijo.Ayuda));
                            if (permisoHijo.Habilitado == true)
                                sb.Append(",activado:false");
                            else
                                sb.Append(",activado:true");
                        }
                        else
                        {
                            sb.Append(string.Format(",nombreTab:'{0}'", subHijo.Nombre));
                        }

                        // The recursion is entered only when a grandchild is enabled, so no empty
                        // nested menu array appears under a child.
                        if (subHijo.SubMenu.Count > 0 && RevisarHijosMenu(sb, subHijo.SubMenu, perfil))
                        {
                            sb.Append(",menu:");
                            ConstruirSubmenusSL(sb, subHijo.SubMenu, perfil);
                        }
                        sb.Append("},");
                    }
                }
                if (i > 0)
                {
                    sb.Remove(sb.Length - 1, 1);
                }

                sb.Append("]");
            }
            return sb;
        }

        /// <summary>
        /// Returns true when at least one direct child in subMenus has a profile entry with
        /// Habilitado true; deeper levels are not looked at and the builder is not written to. An
        /// empty list gives false. Example: children whose entries are {Habilitado false} and none
        /// give false; one child with {Habilitado true} makes it true.
        /// </summary>
        public bool RevisarHijosMenu(StringBuilder sb, IList<Menu> subMenus, Perfil perfil)
        {
            int i = 0;
            if (subMenus.Count > 0)
            {

                foreach (var subHijo in subMenus)
                {
                    var permisoHijo = (from obj in perfil.Menus where obj.IdMenu.Equals(subHijo.Id) select obj).FirstOrDefault();
                    
                    if (permisoHijo != null && permisoHijo.Habilitado == true)
                    {
                        i++;
                    }
                }
                
            }

            if (i > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns every menu, with no profile filter, as an array literal of roots built by
        /// DesglosaNodoSL. With no menus at all the response is an empty string rather than [].
        /// </summary>
        [SessionPerRequestFilter]
        public ActionResult BuscarMenusSL()
        {
            var applicationContext = ContextRegistry.GetContext();
            var _servicio = (IServiciosMenu)applicationContext.GetObject("ServiciosMenu");
            var lstMenu = _servicio.FindAll();
            var sb = new StringBuilder();
            if (lstMenu.Count > 0)
            {
                sb = DesglosaNodoSL(lstMenu);
                sb.Insert(0, "[");
                sb.Append("]");
            }
            return Content(sb.ToString(), "text/plain");
        }

        /// <summary>
        /// Writes the roots (Padre null) in Id order as comma-separated objects with Nombre, Id and
        /// Icono in single quotes; a root with children also gets a SubMenu array filled by
        /// DesglosaChildSL. Non-root menus in the list are skipped here and reached only through
        /// their parent's SubMenu.
        /// </summary>
        private StringBuilder DesglosaNodoSL(IList<Menu> item)
        {
            item = item.OrderBy(f => f.Id).ToList();
            var bld = new StringBuilder();
            for (var i = 0; i < item.Count(); i++)
            {
                if (item[i].Padre == null)
                {
                    // A comma precedes each root after the first, so no trailing comma has to be
                    // trimmed.
                    if (bld.Length != 0)
                        bld.Append(",");
                    bld.Append(string.Format("{{Nombre:'{0}'", item[i].Nombre));
                    bld.Append(string.Format(",Id:'{0}'", item[i].Id));
                    bld.Append(string.Format(",Icono:'{0}'", item[i].Icono));
                    if (item[i].SubMenu.Count > 0)
                    {
                        bld.Append(",SubMenu:[");
                        var td = DesglosaChildSL(item[i].SubMenu);
                        bld.Append(td);
                        bld.Append("]");

                    }
                    bld.Append("}");
                }
            }
            return bld;
        }

        /// <summary>
        /// Flattens a subtree into one comma-separated list of leaf objects. Each level is sorted
        /// by Nombre; a leaf is written with Mantenimiento and Consulta fixed to 'false', while a
        /// child with children is not written itself and its leaf descendants take its place.
        /// Example: children A (with leaves D and C) and B (a leaf) give C, D, then B.
        /// </summary>
        private StringBuilder DesglosaChildSL(IList<Menu> item)
        {
            var bld = new StringBuilder();
            item = item.OrderBy(f => f.Nombre).ToList();
            foreach (var menu in item)
            {
                // The separator goes before each item once bld holds text, including before the
                // recursive result of a child that has children.
                if (bld.Length != 0)
                    bld.Append(",");

                if (menu.SubMenu.Count == 0)
                {
                    bld.Append("{Nombre:'" + menu.Nombre + "',");
                    bld.Append("Mantenimiento:'false',Consulta:'false',");
                    bld.Append("Id:'" + menu.Id + "',");
                    bld.Append("Icono:'" + menu.Icono + "'");
                    bld.Append("}");
                }
                if (menu.SubMenu.Count > 0)
                {
                    var td = DesglosaChildSL(menu.SubMenu);
                    bld.Append(td);
                }
            }
            return bld;
        }
        #endregion

        #region Empleado




        #region Guardar Datos Empleado Kiosko
        /// <summary>
        /// Decodes objEntity from Base64 into JSON, builds an EmpleadoKiosko from it, saves it when
        /// Id is 0 and updates it otherwise, then echoes the same entity back as JSON.
        /// </summary>
        [SessionPerRequestFilter]
        public ActionResult GuardarActualizarEmpleadokiosko(string objEntity)
        {
             var applicationContext = ContextRegistry.GetContext();
            var _servicio = (IServiciosEmpleadoKiosko)applicationContext.GetObject("ServiciosEmpleadoKiosko");
            var entity = (EmpleadoKiosko)JsonManager.ConvertJsonToObject(typeof(EmpleadoKiosko), VelleLio.Base.Security.EncryptionHelper.Base64Decode(objEntity));
            if (entity.Id == 0)
            {
                _servicio.Save(entity);
            }
            else
            {
                _servicio.Update(entity);
            }
            
            return new JsonDataResult(JsonManager.ConvertObjectToJSON(entity));
        }
        #endregion


        #region CuentasBanco

        /// <summary>
        /// Returns only the first company record from FindAll as JSON; the code indexes [0]
        /// directly, so at least one company record has to exist.
        /// </summary>
        [SessionPerRequestFilter]
        public ActionResult ObtenerCuentaBanco()
        {
             var applicationContext = ContextRegistry.GetContext();
            var _servicio = (IServiciosEmpresa)applicationContext.GetObject("ServiciosEmpresa");
            var entity = _servicio.FindAll();
            
            return new JsonDataResult(JsonManager.ConvertObjectToJSON(entity[0]));
        }

        #endregion

        #region SupraNomina

        #region Colaboradores



        /// <summary>
        /// Delegates the lookup by employee key to the employee service and returns whatever it
        /// finds as JSON.
        /// </summary>
        [SessionPerRequestFilter]
        public ActionResult BuscarEmpleadoPorClave(int ClaveEmpleado)
        {
            var applicationContext = ContextRegistry.GetContext();
            var _servicio = (IServiciosEmpleado)applicationContext.GetObject("ServiciosEmpleado");
            var entity = _servicio.BuscarEmpleadoPorClave(ClaveEmpleado);
            
            return new JsonDataResult(JsonManager.ConvertObjectToJSON(entity));
        }

        /// <summary>
        /// Queries kiosk employees by Clave with an HQL string and returns the first row; an empty
        /// result has no [0] to return.
        /// </summary>
        [SessionPerRequestFilter]
        public ActionResult BuscarEmpleadoKioskoPorClave(int ClaveEmpleado)
        {
             var applicationContext = ContextRegistry.GetContext();
            var _servicio = (IServiciosEmpleadoKiosko)applicationContext.GetObject("ServiciosEmpleadoKiosko");
            var lstEmpleadoKiosko = _servicio.FindByQueryFiltered(" from EmpleadoKiosko as emp where emp.Clave = " + ClaveEmpleado);
            return new JsonDataResult(JsonManager.ConvertObjectToJSON(lstEmpleadoKiosko[0]));
        }
        #endregion

        #region Usuario

        /// <summary>
        /// Returns the users that the service lists as supervised by idUsuario, passing the
        /// argument through unchanged.
        /// </summary>
        [SessionPerRequestFilter]
        public ActionResult BuscarSupervisados(int idUsuario)
        {
            
            var applicationContext = ContextRegistry.GetContext();
            var _servicioUsuario = (IServiciosUsuario)applicationContext.GetObject("ServiciosUsuario");
            var lstUsuarios = _servicioUsuario.BuscarSupervisados(idUsuario);
            return new JsonDataResult(JsonManager.ConvertObjectToJSON(lstUsuarios));
        }

        /// <summary>
        /// Converts the session Clave to the internal user id, then returns the pending severance
        /// requests for that id.
        /// </summary>
        [SessionPerRequestFilter]
        public ActionResult ObtenerFiniquitosPendientes()
        {
            var applicationContext = ContextRegistry.GetContext();
            var _servicioUsuario = (IServiciosUsuario)applicationContext.GetObject("ServiciosUsuario");
            var _servFiniquitos = (IServiciosSolicitudFiniquito)applicationContext.GetObject("ServiciosSolicitudFiniquito");

            int idUsuario = _servicioUsuario.ObtenerIdUsuarioPorClave(Convert.ToInt32(sm.idUsuario));
            var lstFiniquitos = _servFiniquitos.ObtenerFiniquitosPendientes(idUsuario);
            return new JsonDataResult(JsonManager.ConvertObjectToJSON(lstFiniquitos));
        }
        /// <summary>
        /// Looks the caller up twice: ObtenerIdUsuarioPorClave yields the id passed to the service,
        /// and ObtenerUsuarioPorClave yields the full Usuario whose Perfil.Nivel also goes in, with
        /// 0 as the last argument.
        /// </summary>
        [SessionPerRequestFilter]
        public ActionResult ObtenerIncidenciasPendientesUsuario()
        {
            var applicationContext = ContextRegistry.GetContext();
            var _servicioUsuario = (IServiciosUsuario)applicationContext.GetObject("ServiciosUsuario");
            var _servSolicitudIncidencia = (IServiciosSolicitudIncidencia)applicationContext.GetObject("ServiciosSolicitudIncidencia");
            int idUsuario = _servicioUsuario.ObtenerIdUsuarioPorClave(Convert.ToInt32(sm.idUsuario));
            // ObtenerUsuarioPorClave takes a Usuario carrying only Clave and returns the stored
            // one, so the local is replaced by its result.
            Usuario usuario = new Usuario();
            usuario.Clave = int.Parse(sm.idUsuario);
            usuario = _servicioUsuario.ObtenerUsuarioPorClave(usuario);
            List<SolicitudIncidencia> lstIncidencias = null;

            lstIncidencias = _servSolicitudIncidencia.ObtenerIncidenciasPendientes(idUsuario, usuario.Perfil.Nivel, 0);
          
            return new JsonDataResult(JsonManager.ConvertObjectToJSON(lstIncidencias, ""));
        }

        /// <summary>
        /// Same lookups as ObtenerIncidenciasPendientesUsuario but with 98 as the last service
        /// argument. When the caller's Usuario has no Perfil the action returns null, which ASP.NET
        /// MVC turns into an empty response.
        /// </summary>
        [SessionPerRequestFilter]
        public ActionResult ObtenerNotificacionesPendientesUsuario()
        {
            var applicationContext = ContextRegistry.GetContext();
            var _servicioUsuario = (IServiciosUsuario)applicationContext.GetObject("ServiciosUsuario");
            var _servSolicitudIncidencia = (IServiciosSolicitudIncidencia)applicationContext.GetObject("ServiciosSolicitudIncidencia");
            int idUsuario = _servicioUsuario.ObtenerIdUsuarioPorClave(Convert.ToInt32(sm.idUsuario));
            Usuario usuario = new Usuario();
            usuario.Clave = int.Parse(sm.idUsuario);
            usuario = _servicioUsuario.ObtenerUsuarioPorClave(usuario);
            List<SolicitudIncidencia> lstIncidencias = null;
            if (usuario.Perfil != null)
            {
                lstIncidencias = _servSolicitudIncidencia.ObtenerIncidenciasPendientes(idUsuario, usuario.Perfil.Nivel, 98);
                return new JsonDataResult(JsonManager.ConvertObjectToJSON(lstIncidencias, ""));
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Pending vacation requests for the session user: the internal id comes from the Clave and
        /// the profile level from the stored Usuario.
        /// </summary>
        [SessionPerRequestFilter]
        public ActionResult ObtenerVacacionesPendientes()
        {
            var applicationContext = ContextRegistry.GetContext();
            var _servicioUsuario = (IServiciosUsuario)applicationContext.GetObject("ServiciosUsuario");
            var _servSolicitudVacacion = (IServiciosSolicitudVacacion)applicationContext.GetObject("ServiciosSolicitudVacacion");
            int idUsuario = _servicioUsuario.ObtenerIdUsuarioPorClave(Convert.ToInt32(sm.idUsuario));
            Usuario usuario = new Usuario();
            usuario.Clave = int.Parse(sm.idUsuario);
            usuario = _servicioUsuario.ObtenerUsuarioPorClave(usuario);
            List<SolicitudVacacion> lstVacaciones = _servSolicitudVacacion.ObtenerVacacionesPendientes(idUsuario, usuario.Perfil.Nivel);
            return new JsonDataResult(JsonManager.ConvertObjectToJSON(lstVacaciones, ""));
        }

        /// <summary>
        /// Like ObtenerVacacionesPendientes, except that the requests listed belong to the
        /// _idUsuario argument, read as a Clave, while the profile level still comes from the
        /// session user.
        /// </summary>
        [SessionPerRequestFilter]
        public ActionResult ObtenerPVACPendiente(int _idUsuario)
        {
            var applicationContext = ContextRegistry.GetContext();
            var _servicioUsuario = (IServiciosUsuario)applicationContext.GetObject("ServiciosUsuario");
            var _servSolicitudVacacion = (IServiciosSolicitudVacacion)applicationContext.GetObject("ServiciosSolicitudVacacion");
            int idUsuario = _servicioUsuario.ObtenerIdUsuarioPorClave(Convert.ToInt32(_idUsuario));
            Usuario usuario = new Usuario();
            usuario.Clave = int.Parse(sm.idUsuario);
            usuario = _servicioUsuario.ObtenerUsuarioPorClave(usuario);
            List<SolicitudVacacion> lstVacaciones = _servSolicitudVacacion.ObtenerVacacionesPendientes(idUsuario, usuario.Perfil.Nivel);
            return new JsonDataResult(JsonManager.ConvertObjectToJSON(lstVacaciones, ""));
        }



        /// <summary>
        /// Points the user at another profile: Perfil is replaced by a new Perfil object carrying
        /// only idPerfil as Id before Update, and the answer is a fixed success literal.
        /// </summary>
        [SessionPerRequestFilter]
        public ActionResult AsignarPerfilUsuario(int idUsuario, int idPerfil)
        {
            var applicationContext = ContextRegistry.GetContext();
            var _servicioUsuario = (IServiciosUsuario)applicationContext.GetObject("ServiciosUsuario");
            var _servPerfil = (IServiciosPerfil)applicationContext.GetObject("ServiciosPerfil");

            Usuario usuario = _servicioUsuario.FindById(idUsuario);
            usuario.Perfil = new Perfil { Id = idPerfil };
            _servicioUsuario.Update(usuario);
            return new JsonDataResult("{success:true}");
        }
        #endregion

        #region movimientos

        #region Baja
        /// <summary>
        /// Records an employee's leaving date. The kiosk employee gets FechaBaja and is updated
        /// first; then a type "B" movement is looked up for the same employee and date. Only when
        /// that lookup returns Id 0 is the movement filled in and saved, so repeating the call for
        /// the same date adds no second movement.
        /// </summary>
        [SessionPerRequestFilter]
        public ActionResult BajaEmpleado(int idEmpleado, DateTime fechaBaja, int motivo)
        {
            var applicationContext = ContextRegistry.GetContext();
            var _servicioEmpleadoKios = (IServiciosEmpleadoKiosko)applicationContext.GetObject("ServiciosEmpleadoKiosko");
            var _servMovimientoIMSS = (IServiciosEmpleadoMovimientoIMSS)applicationContext.GetObject("ServiciosEmpleadoMovimientoIMSS");

            var empleado = _servicioEmpleadoKios.FindById(idEmpleado);
            empleado.Id = idEmpleado;
            empleado.FechaBaja = fechaBaja;

            _servicioEmpleadoKios.Update(empleado);
            // The result is read without a null check, so the service has to return an object even
            // when nothing matches, with Id 0 in that case.
            var movImssBaja = _servMovimientoIMSS.BuscarMovimientoImss(idEmpleado, fechaBaja, "B");
            int id = movImssBaja.Id;
            if (id == 0)
            {
                movImssBaja.Clave = idEmpleado;
                movImssBaja.Empleado = empleado;
                movImssBaja.Fecha = fechaBaja;
                movImssBaja.Tipo = "B";
                movImssBaja.Motivo = motivo;
                // A new movement starts with Estatus 0 and Clave equal to the employee id passed
                // in.
                movImssBaja.Estatus = 0;
                _servMovimientoIMSS.Save(movImssBaja);
            }
            return new JsonDataResult("{success:true}");
        }
        #endregion
        #region Cambio de Salario
        /// <summary>
        /// Sets the kiosk employee's SalarioDiario and records a type "M" movement for the date,
        /// saved only when none exists for that employee, date and type. sueldo defaults to 0, so a
        /// call without it writes 0 both to the employee and to a new movement.
        /// </summary>
        [SessionPerRequestFilter]
        public ActionResult CambioSueldo(int idEmpleado, string fecha, decimal sueldo = 0)
        {
            var applicationContext = ContextRegistry.GetContext();
            var _servicioEmpleadoKios = (IServiciosEmpleadoKiosko)applicationContext.GetObject("ServiciosEmpleadoKiosko");

            var empleado = _servicioEmpleadoKios.FindById( idEmpleado);
            empleado.Id = idEmpleado;
            empleado.SalarioDiario = sueldo;

            _servicioEmpleadoKios.Update(empleado);
            // fecha is parsed with DateTime.Parse under the server's current culture after the
            // salary update has already been made; an unparseable string throws here with that
            // update in place.
            DateTime fechaSueldo = DateTime.Parse(fecha);
            var _servMovimientoIMSS = (IServiciosEmpleadoMovimientoIMSS)applicationContext.GetObject("ServiciosEmpleadoMovimientoIMSS");
            var movImssCambio = _servMovimientoIMSS.BuscarMovimientoImss(idEmpleado, fechaSueldo, "M");
            int id = movImssCambio.Id;
            if (id == 0)
            {
                movImssCambio.Clave = idEmpleado;
                movImssCambio.Empleado = empleado;
                movImssCambio.Fecha = fechaSueldo;
                movImssCambio.Tipo = "M";
                movImssCambio.Sueldo = sueldo;
                movImssCambio.Estatus = 0;
                // The movement stores the same sueldo just written to the employee, with Estatus
                // 0.
                _servMovimientoIMSS.Save(movImssCambio);
            }
            return new JsonDataResult("{success:true}");   

        }
        #endregion
        #endregion
        #endregion
        #endregion

        #region VERIFICACION DE SOLICITUDES PENDIENTES USUARIO
        #region Finiquitos
        /// <summary>
        /// Changes a severance request to the given state and records the caller's internal id. The
        /// enum cast accepts any int, including values that name no member.
        /// </summary>
        [SessionPerRequestFilter]
        public ActionResult CambiarEstadoSolicitudFiniquito(int idSolicitud, int estado)
        {
            var applicationContext = ContextRegistry.GetContext();
            var _servicioUsuario = (IServiciosUsuario)applicationContext.GetObject("ServiciosUsuario");
            var _servFiniquitos = (IServiciosSolicitudFiniquito)applicationContext.GetObject("ServiciosSolicitudFiniquito");
            int idUsuario = _servicioUsuario.ObtenerIdUsuarioPorClave(Convert.ToInt32(sm.idUsuario));
            _servFiniquitos.CambiarEstado(idSolicitud, (EnumEstadoSolicitudFiniquito)estado, idUsuario);
            return new JsonDataResult("{success:true}");
        }
        #endregion
        #region Incidencias
        /// <summary>
        /// Lists the caller's incidents with no period, incident or status filter (all three 0).
        /// The id passed is usuario.Id from the stored record, not a separate
        /// ObtenerIdUsuarioPorClave call.
        /// </summary>
        [SessionPerRequestFilter]
        public ActionResult ObtenerIncidenciasUsuario()
        {
            var applicationContext = ContextRegistry.GetContext();
            var _servicioUsuario = (IServiciosUsuario)applicationContext.GetObject("ServiciosUsuario");
            var _servSolicitudIncidencia = (IServiciosSolicitudIncidencia)applicationContext.GetObject("ServiciosSolicitudIncidencia");
            Usuario usuario = new Usuario();
            usuario.Clave = int.Parse(sm.idUsuario);
            usuario = _servicioUsuario.ObtenerUsuarioPorClave(usuario);

            // The profile level is passed beside the id; the three zeros are the unfiltered values
            // that ObtenerIncidenciasUsuarioPeriodo replaces with its arguments.
            var lstIncidencias = _servSolicitudIncidencia.ObtenerIncidenciasUsuario(usuario.Id, usuario.Perfil.Nivel, 0, 0, 0);
            
            return new JsonDataResult(JsonManager.ConvertObjectToJSON(lstIncidencias));
        }

        //Obtiene las incidencias del usuario que corresponda de acuerdo al filtro del periodo, tipo de incidencia y estatus
        [SessionPerRequestFilter]
        public ActionResult ObtenerIncidenciasUsuarioPeriodo(int periodo, int incidencia, int estatus)
        {
            var applicationContext = ContextRegistry.GetContext();
            var _servicioUsuario = (IServiciosUsuario)applicationContext.GetObject("ServiciosUsuario");
            var _servSolicitudIncidencia = (IServiciosSolicitudIncidencia)applicationContext.GetObject("ServiciosSolicitudIncidencia");
            Usuario usuario = new Usuario();
            usuario.Clave = int.Parse(sm.idUsuario);
            usuario = _servicioUsuario.ObtenerUsuarioPorClave(usuario);

            var lstIncidencias = _servSolicitudIncidencia.ObtenerIncidenciasUsuario(usuario.Id, usuario.Perfil.Nivel, periodo, incidencia, estatus);

            return new JsonDataResult(JsonManager.ConvertObjectToJSON(lstIncidencias));
        }

        /// <summary>
        /// Loads the incident request by id and deletes it.
        /// </summary>
        [SessionPerRequestFilter]
        public ActionResult EliminarIncidencia(int idIncidencia)
        {

            var applicationContext = ContextRegistry.GetContext();
            var _servicio = (IServiciosSolicitudIncidencia)applicationContext.GetObject("ServiciosSolicitudIncidencia");

            var entity = _servicio.FindById(idIncidencia);
            _servicio.Delete(entity);

            return new JsonDataResult("{success:true}");
        }

        /// <summary>
        /// Saves or updates an incident request without sending mail. The body is Base64-encoded
        /// JSON, the incident is resolved from its catalog Clave, and a request still in state
        /// Nuevo is moved to Pendiente before saving.
        /// </summary>
        [SessionPerRequestFilter]
        public ActionResult GuardarActualizarIncidenciaSinNotoficacion(string objEntity, int esAnual, int formaCaptura)
        {

            var applicationContext = ContextRegistry.GetContext();

            var _svConfiguracionCorreoElectronico = (IServiciosConfiguracionCorreoElectronico)applicationContext.GetObject("ServiciosConfiguracionCorreoElectronico");
            var configuracion_correo_elect = _svConfiguracionCorreoElectronico.FindAll();
            var _servicio = (IServiciosSolicitudIncidencia)applicationContext.GetObject("ServiciosSolicitudIncidencia");
            var _servicioUsuario = (IServiciosUsuario)applicationContext.GetObject("ServiciosUsuario");
            var entity = (SolicitudIncidencia)JsonManager.ConvertJsonToObject(typeof(SolicitudIncidencia), VelleLio.Base.Security.EncryptionHelper.Base64Decode(objEntity));
            var usuario = new Usuario();
            usuario.Clave = entity.InformacionGenerica.CodigoPersona.Id;
            usuario = _servicioUsuario.ObtenerUsuarioPorClave(usuario);
            // FirstOrDefault leaves Incidencia null when no catalog entry has the Clave sent by
            // the client.
            var _servIncidencias = (IServiciosIncidencia)applicationContext.GetObject("ServiciosIncidencia");
            // The client sends the incidence's Clave (its combo's text) in Incidencia.Id.
            entity.Incidencia = _servIncidencias.FindAll().FirstOrDefault(i => i.Clave == entity.Incidencia.Id);

            // Only Nuevo is promoted to Pendiente; a request sent in any other state keeps it.
            if (entity.Estado == EnumEstadoSolicitudIncidencia.Nuevo)
            {
                entity.Estado = EnumEstadoSolicitudIncidencia.Pendiente;
            }

            if (entity.Id == 0)
            {
                _servicio.Save(entity);
            }
            else
            {
                _servicio.Update(entity);
            }
            // The saved entity, with its resolved Incidencia, is echoed back as JSON.
            return new JsonDataResult(JsonManager.ConvertObjectToJSON(entity));
        }



        /// <summary>
        /// Saves an incident request, then mails each configured incident supervisor and the
        /// requester. When esAnual is 1 a second request for the same incident in the same calendar
        /// year is refused. Unlike the variant without mail, Estado is saved as sent. The answer
        /// lists one message line per mail attempted.
        /// </summary>
        [SessionPerRequestFilter]
        public ActionResult GuardarActualizarIncidencia(string objEntity, int esAnual, int formaCaptura)
        {
            var mensajeCorreo = "";
            var applicationContext = ContextRegistry.GetContext();

            var _svConfiguracionCorreoElectronico = (IServiciosConfiguracionCorreoElectronico)applicationContext.GetObject("ServiciosConfiguracionCorreoElectronico");
            var configuracion_correo_elect = _svConfiguracionCorreoElectronico.FindAll();
            var _servicio = (IServiciosSolicitudIncidencia)applicationContext.GetObject("ServiciosSolicitudIncidencia");
            var _servicioUsuario = (IServiciosUsuario)applicationContext.GetObject("ServiciosUsuario");
            var entity = (SolicitudIncidencia)JsonManager.ConvertJsonToObject(typeof(SolicitudIncidencia), VelleLio.Base.Security.EncryptionHelper.Base64Decode(objEntity));
            var usuario = new Usuario();
            // InformacionGenerica.CodigoPersona.Id holds the requester's Clave: it becomes
            // usuario.Clave here and is turned into the internal id inside the yearly query.
            usuario.Clave = entity.InformacionGenerica.CodigoPersona.Id;
            usuario = _servicioUsuario.ObtenerUsuarioPorClave(usuario);
            IList<SolicitudIncidencia> incidencias;
            // The yearly check must run before the catalog lookup, because until then
            // entity.Incidencia.Id still holds the Clave that the query compares with
            // Incidencia.Clave. Example: a request for Clave 12 meets an earlier one of the same
            // year, and the answer is success:false quoting the earlier date as dd/MM/yyyy.
            if (esAnual == 1)
            {
                incidencias = _servicio.FindByQueryFiltered("from SolicitudIncidencia where year(Fecha) = " + entity.Fecha.Year + " and Incidencia.Clave = " + entity.Incidencia.Id + " and InformacionGenerica.CodigoPersona = " + _servicioUsuario.ObtenerIdUsuarioPorClave(entity.InformacionGenerica.CodigoPersona.Id));
                if (incidencias.Count > 0)
                    return new JsonDataResult("{success:false,message:'Solo es posible solicitar este concepto una vez por año, la solicitud para este concepto se hizo el dia: " + incidencias[0].Fecha.ToString("dd/MM/yyyy") + ". '}");
            }


            var _servIncidencias = (IServiciosIncidencia)applicationContext.GetObject("ServiciosIncidencia");
            // The client sends the incidence's Clave (its combo's text) in Incidencia.Id.
            entity.Incidencia = _servIncidencias.FindAll().FirstOrDefault(i => i.Clave == entity.Incidencia.Id);

            if (entity.Id == 0)
            {
                _servicio.Save(entity);
            }
            else
            {
                _servicio.Update(entity);
            }
            #region Obtenemos la lista de supervisores a los cuales se les enviaran un correo electrónico.

            // Five supervisor slots are visited in order. The mail body is rebuilt on every pass,
            // but a mail goes out only when the slot holds a supervisor whose Email is set.
            // Example: slots 1 and 3 filled with addresses give two mails and two lines in
            // mensajeCorreo.
            string correosSupervisores = "";
            string Cuerpo = "";
            string Asunto = "";
            var usuarioActual = usuario;
            int intIdUsualarioEnvio;
            for (int intCont = 1; intCont <= 5; intCont++)
            {
                // Reset on each pass so an empty slot does not reuse the previous supervisor's id.
                intIdUsualarioEnvio = 0;


                switch (intCont)
                {
                    case 1:
                        if (usuarioActual.SupervisorIncidencias1 != null)
                        {
                            intIdUsualarioEnvio = usuarioActual.SupervisorIncidencias1.Id;
                        }
                        break;
                    case 2:
                        if (usuarioActual.SupervisorIncidencias2 != null)
                        {
                            intIdUsualarioEnvio = usuarioActual.SupervisorIncidencias2.Id;
                        }
                        break;
                    case 3:
                        if (usuarioActual.SupervisorIncidencias3 != null)
                        {
                            intIdUsualarioEnvio = usuarioActual.SupervisorIncidencias3.Id;
                        }
                        break;
                    case 4:
                        if (usuarioActual.SupervisorIncidencias4 != null)
                        {
                            intIdUsualarioEnvio = usuarioActual.SupervisorIncidencias4.Id;
                        }
                        break;
                    case 5:
                        if (usuarioActual.SupervisorIncidencias5 != null)
                        {
                            intIdUsualarioEnvio = usuarioActual.SupervisorIncidencias5.Id;
                        }
                        break;
                    default:
                        break;
                }
                // Cleared on each pass so the length test below reflects only this slot's
                // supervisor.
                correosSupervisores = "";
                // Stays a blank Usuario when the slot is empty; the body is still built from its
                // empty fields but is not sent.
                var supervisorM = new Usuario();
                if (intIdUsualarioEnvio > 0)
                {
                    // Supervisors are loaded by internal id with FindById, unlike the requester,
                    // who was found by Clave.
                    supervisorM = _servicioUsuario.FindById(intIdUsualarioEnvio);
                    if (supervisorM.Email != null)
                    {
                        correosSupervisores = supervisorM.Email;
                    }
                }




                string servidor = "";
                servidor = HttpContext.Request.Url.AbsoluteUri.ToString();
                servidor = servidor.Replace("Configuracion/GuardarActualizarIncidencia", "default.aspx");

                Cuerpo = "<br> Estimado(a) " + supervisorM.Nombre + "(" + supervisorM.Email + ")" + "   <br> <br>";
                Cuerpo += "Usted tiene solicitudes de incidencias pendientes por validar de " + usuario.Nombre + " <br> <br>";
                // "###.00" prints two decimals and drops a leading zero: 5 becomes 5.00 and 0.5
                // becomes .50.
                Cuerpo += "Por concepto de: " + entity.Cantidad.ToString("###.00") + "  " + entity.Incidencia.Nombre + " <br> <br>";

                Cuerpo += "<br> ";
                Cuerpo += "<br> ---------------------------------------------------- <br>";
                Cuerpo += "Datos del Empleado <br>";
                Cuerpo += "Nombre: " + usuario.Nombre + " <br>";
                Cuerpo += "No. Empleado: " + usuario.Clave + " <br>";
                Cuerpo += "Correo Electrónico: " + usuario.Email + " <br>";
                Cuerpo += "Telefono: " + usuario.Telefono + " <br>";
                Cuerpo += "Celular: " + usuario.Celular + " <br>";
                Cuerpo += "Nextel: " + usuario.Nextel + " <br>";
                Cuerpo += "MSN: " + usuario.MSN + " <br>";
                Cuerpo += "---------------------------------------------------- <br>";

                Asunto = "Solicitud de incidencia - " + usuario.Nombre;


                #region Enviamos los correos

                // configuracion_correo_elect[0] is read only when there is an address, so with no
                // supervisor emails the mail configuration is not touched in this loop.
                if (correosSupervisores.Length > 0)
                {
                    if (EnviarCorreoElectronicoVacacion(correosSupervisores, Cuerpo, Asunto, configuracion_correo_elect[0]))
                    {
                        mensajeCorreo += "Notificación enviada a Supervisor : " + supervisorM.Nombre + " ( " + correosSupervisores + " )" + " " + "\r\n";

                    }

                    else
                    {
                        mensajeCorreo += "No fue posible enviar la Notificación enviada al Supervisor : " + supervisorM.Nombre + " ( " + correosSupervisores + " )" + " " + "\r\n";
                    }


                }

                #endregion

            }





            #endregion

            #region Proceso para notificar al usuariooo que realizo la Solicitud


            //se manda un correo al usuario que realizo la solicitud sobre el estatus en que ha quedado .
            if (usuarioActual.Email != null && usuarioActual.Email.Length > 0)
            {
                // The requester is confirmed only when their Email is non-empty, and the send is
                // tried only when a mail configuration exists; otherwise nothing is added to the
                // message.
                Asunto = "Confirmación de recepción de solicitud de incidencia";
                Cuerpo = "<br> Estimado(a) " + usuario.Nombre + "    <br> <br>";
                Cuerpo += "Este es un mensaje de confirmación de recepción de la solicitud de incidencia realizada  por usted el día " + DateTime.Now.ToString("dd/MM/yyyy") + " <br> <br>";
                Cuerpo += "Por concepto de: " + entity.Cantidad.ToString("###.00") + "  " + entity.Incidencia.Nombre + " <br> <br>";
                if (configuracion_correo_elect.Count > 0)
                {
                    if (EnviarCorreoElectronicoVacacion(usuarioActual.Email, Cuerpo, Asunto, configuracion_correo_elect[0]))
                    {
                        mensajeCorreo += "Notificación enviada a Solicitante: " + usuario.Nombre + " ( " + usuario.Email + " ) ";
                    }

                    else
                    {
                        mensajeCorreo += "No fue posible enviar la Notificación al Solicitante: " + usuario.Nombre + " ( " + usuario.Email + " ) ";
                    }

                }

            }
            #endregion


            // When no mail was attempted at all, the message says that no addresses are registered
            // instead of being empty.
            if (mensajeCorreo.Length == 0)
            {
                mensajeCorreo = "no hay correos registrados";
            }


            // The message is placed between single quotes in a hand-built literal and keeps the
            // \r\n separators added for each supervisor mail.
            return new JsonDataResult("{success:true,message:'" + mensajeCorreo + "'}");
        }




        /// <summary>
        /// Changes an incident request's state, recording the caller's internal id and comentario,
        /// then reloads the request so the mail can quote its Cantidad and Incidencia. The
        /// requester is found from idEmpleado as a Clave; mail goes only when notifica is true and
        /// that user has an Email, and otherwise mensaje stays empty, giving message:''.
        /// </summary>
        [SessionPerRequestFilter]
        public ActionResult CambiarEstadoSolicitudIncidencia(int idSolicitud, int estado, string comentario, int idEmpleado, string fecha, bool notifica)
        {
            var mensaje = "";
            var applicationContext = ContextRegistry.GetContext();
            var _svConfiguracionCorreoElectronico = (IServiciosConfiguracionCorreoElectronico)applicationContext.GetObject("ServiciosConfiguracionCorreoElectronico");
            var configuracion_correo_elect = _svConfiguracionCorreoElectronico.FindAll();
            var _servicioUsuario = (IServiciosUsuario)applicationContext.GetObject("ServiciosUsuario");
            var _servSolicitudIncidencia = (IServiciosSolicitudIncidencia)applicationContext.GetObject("ServiciosSolicitudIncidencia");
            int idUsuario = _servicioUsuario.ObtenerIdUsuarioPorClave(Convert.ToInt32(sm.idUsuario));
            _servSolicitudIncidencia.CambiarEstado(idSolicitud, (EnumEstadoSolicitudIncidencia)estado, idUsuario, comentario);
            // Reloaded after CambiarEstado so the entity reflects the state just stored.
            var entity = _servSolicitudIncidencia.FindById(idSolicitud);
            var _servicioEmpleado = (IServiciosEmpleadoKiosko)applicationContext.GetObject("ServiciosEmpleadoKiosko");
            // The kiosk employee is fetched by Clave and its first row taken before any mail is
            // built.
            var lstEmpleadoKiosko = _servicioEmpleado.FindByQueryFiltered("from EmpleadoKiosko o where o.Clave =" + idEmpleado);
            var empleado = lstEmpleadoKiosko[0];
            var idUsuarioEmpleado = _servicioUsuario.ObtenerIdUsuarioPorClave(idEmpleado);
            var usuario = _servicioUsuario.FindById(idUsuarioEmpleado);
            if (notifica)
            {
                if (usuario.Email != null && usuario.Email.Length > 0)
                {
                    var estatus = (EnumEstadoSolicitudIncidencia)estado;
                    var Cuerpo = "<br> Estimado(a) " + usuario.Nombre + "   <br> <br>";
                    Cuerpo += "El estatus de la solicitud realizada el día " + fecha + " por concepto de:  <br> <br>";
                    Cuerpo += "  " + entity.Cantidad.ToString("###.00") + " "+entity.Incidencia.Nombre+" <br> <br>";
                    Cuerpo += "fue cambiado a : " + estatus.ToString() + " <br> <br>";
                    // The comment paragraph is added only when comentario has text; an empty
                    // string adds nothing.
                    if (comentario.Length > 0)
                    {
                        Cuerpo += "Comentario: " + comentario + " <br> <br> ";
                    }

                    string Asunto = "Autorizaciones de Incidencias";
                    if (EnviarCorreoElectronicoVacacion(usuario.Email, Cuerpo, Asunto, configuracion_correo_elect[0]))
                    {
                        mensaje = "Se Cambio el estado de la Solicitud, Notificación enviada al solicitante : " + usuario.Nombre + " correo : " + usuario.Email;
                    }

                    else
                    {
                        mensaje = "Se Cambio el estado de la Solicitud, NO fue posible enviar la Notificación al Solicitante: " + usuario.Nombre + " correo : " + usuario.Email;
                    }


                }
            }

            return new JsonDataResult("{success:true,message:'" + mensaje + "'}");
        }
        #endregion
        #region Vacaciones
        /// <summary>
        /// Holidays of the server's current year, as JSON.
        /// </summary>
        [SessionPerRequestFilter]
        public ActionResult ObtenerDiasFestivos()
        {
            var applicationContext = ContextRegistry.GetContext();

            var _servicio = (IServiciosDiaFestivo)applicationContext.GetObject("ServiciosDiaFestivo");
            var lstVacacionesControl = _servicio.ObtenerDiasFestivosPorAnio(DateTime.Now.Year);

            return new JsonDataResult(JsonManager.ConvertObjectToJSON(lstVacacionesControl));
        }


        /// <summary>
        /// Delegates the start-of-year vacation processing for the given period and user to the
        /// kiosk employee service.
        /// </summary>
        [SessionPerRequestFilter]
        public ActionResult ProcesarVacacionesNuevoAnio(int periodo, int idUsuario)
        {

            var applicationContext = ContextRegistry.GetContext();

            var _servicio = (IServiciosEmpleadoKiosko)applicationContext.GetObject("ServiciosEmpleadoKiosko");
            _servicio.ProcesarVacacionesInicioAnio(periodo, idUsuario);


            return new JsonDataResult("{success:true}");
        }
        
        /// <summary>
        /// Delegates cancelling the vacation days not taken in the given period to the kiosk
        /// employee service.
        /// </summary>
        [SessionPerRequestFilter]
        public ActionResult CancelarVacacionesNuevoAnio(int periodo, int idUsuario)
        {

            var applicationContext = ContextRegistry.GetContext();

            var _servicio = (IServiciosEmpleadoKiosko)applicationContext.GetObject("ServiciosEmpleadoKiosko");
            _servicio.CancelarVacacionesNoDisfrutadas(periodo,idUsuario);


            return new JsonDataResult("{success:true}");
        }



        #endregion
        #region Incapacidades

        /// <summary>
        /// idEmpleado arrives as a string and goes through Convert.ToInt32, which gives 0 for null
        /// and throws FormatException for non-numeric text; the disabilities returned are those of
        /// that employee key.
        /// </summary>
        [SessionPerRequestFilter]
        public ActionResult ObtenerIncapacidadesUsuario(string idEmpleado)
        {
            int claveEmpleado = Convert.ToInt32(idEmpleado);
            var applicationContext = ContextRegistry.GetContext();
            var _servicioUsuario = (IServiciosUsuario)applicationContext.GetObject("ServiciosUsuario");
            var _servIncapacidad = (IServiciosSolicitudIncapacidad)applicationContext.GetObject("ServiciosSolicitudIncapacidad");
            int idUsuario = _servicioUsuario.ObtenerIdUsuarioPorClave(Convert.ToInt32(sm.idUsuario));
            var lstIncidencias = _servIncapacidad.ObtenerIncapacidadesUsuario(claveEmpleado);
          

            return new JsonDataResult(JsonManager.ConvertObjectToJSON(lstIncidencias));
        }

        /// <summary>
        /// Decodes the Base64 JSON body into a SolicitudIncapacidad, saves it when Id is 0 and
        /// updates it otherwise, then echoes it back.
        /// </summary>
        [SessionPerRequestFilter]
        public ActionResult GuardarActualizarIncapacidad(string objEntity)
        {
            var applicationContext = ContextRegistry.GetContext();
            var _servicio = (IServiciosSolicitudIncapacidad)applicationContext.GetObject("ServiciosSolicitudIncapacidad");
            var entity = (SolicitudIncapacidad)JsonManager.ConvertJsonToObject(typeof(SolicitudIncapacidad), VelleLio.Base.Security.EncryptionHelper.Base64Decode(objEntity));

            if (entity.Id == 0)
            {
                _servicio.Save(entity);
            }
            else
            {
                _servicio.Update(entity);
            }




            return new JsonDataResult(JsonManager.ConvertObjectToJSON(entity));
        }

        /// <summary>
        /// Same save-or-update pattern for a ClaseLaboral decoded from Base64 JSON.
        /// </summary>
        [SessionPerRequestFilter]
        public ActionResult GuardarActualizarClaseLaboral(string objEntity)
        {
            var applicationContext = ContextRegistry.GetContext();
            var _servicio = (IServiciosClaseLaboral)applicationContext.GetObject("ServiciosClaseLaboral");
            var entity = (ClaseLaboral)JsonManager.ConvertJsonToObject(typeof(ClaseLaboral), VelleLio.Base.Security.EncryptionHelper.Base64Decode(objEntity));

            
            if (entity.Id == 0)
            {
                _servicio.Save(entity);
            }
            else
            {
                _servicio.Update(entity);
            }


            return new JsonDataResult(JsonManager.ConvertObjectToJSON(entity));
        }

        /// <summary>
        /// Deletes whatever ObtenerIncapacidadesUsuarioFecha returns for the employee and
        /// issue-date pair.
        /// </summary>
        [SessionPerRequestFilter]
        public ActionResult EliminarIncapacidad(int idEmpleado, DateTime fechaExpedicion)
        {

            var applicationContext = ContextRegistry.GetContext();
            var _servicio = (IServiciosSolicitudIncapacidad)applicationContext.GetObject("ServiciosSolicitudIncapacidad");

            var entity = _servicio.ObtenerIncapacidadesUsuarioFecha(idEmpleado,fechaExpedicion);
            _servicio.Delete(entity);

            return new JsonDataResult("{success:true}");
        }

        /// <summary>
        /// Returns one disability by its id, as JSON.
        /// </summary>
        [SessionPerRequestFilter]
        public ActionResult ObtenerIncapacidadePorId(int Id)
        {
            var applicationContext = ContextRegistry.GetContext();
            var _servicio = (IServiciosSolicitudIncapacidad)applicationContext.GetObject("ServiciosSolicitudIncapacidad");

            var enity = _servicio.FindById(Id);

            return new JsonDataResult(JsonManager.ConvertObjectToJSON(enity));
        }

        #endregion
        #region Solicitud de vacaciones al usuario

        /// <summary>
        /// Walks forward from FechaInicio until DiasTotal days are counted and returns the first
        /// and last counted dates as "dd/MM/yyyy - dd/MM/yyyy". A date is skipped when its weekday
        /// is a rest day, when it is a holiday, or when the session user already has a state-2
        /// request starting that day. Example: DiasTotal 3 from a Friday, with Saturday and Sunday
        /// as rest days, counts Friday, skips two days, then counts Monday and Tuesday: "Friday -
        /// Tuesday".
        /// </summary>
        private string obtenerDiasVacaciones(SolicitudVacacion entity)
        {
            DateTime? fechaInicio = new DateTime?();
            DateTime? fechaFin = new DateTime?();

            var applicationContext = ContextRegistry.GetContext();
            var _servicioDiaFestivo = (IServiciosDiaFestivo)applicationContext.GetObject("ServiciosDiaFestivo");
            var _servSolicitudVacacion = (IServiciosSolicitudVacacion)applicationContext.GetObject("ServiciosSolicitudVacacion");
            // Holidays are loaded once, for FechaInicio's year only, so dates that run into the
            // next year are checked against that same list.
            var lstDiasFestivos = _servicioDiaFestivo.ObtenerDiasFestivosPorAnio(entity.FechaInicio.Value.Year);

            int DiasNoAplicados = 0;
            int DiasContados = 0;
            bool aplicaDia;

            string queryDias;
            IList<SolicitudVacacion> lstVacaciones;

            while (DiasContados < entity.DiasTotal)
            {
                // The date under test is FechaInicio plus the days counted and skipped so far;
                // each pass raises exactly one of the two counters, so the offset moves one day
                // per pass.
                DateTime _fechaSolicitud = entity.FechaInicio.Value.AddDays(DiasContados + DiasNoAplicados);
                aplicaDia = true;

                #region Verificar Dias Semana
                //no se aplican los dias de descanso

                if (_fechaSolicitud.DayOfWeek == DayOfWeek.Monday && entity.DiasDescanso.Lunes)
                {
                    aplicaDia = false;
                    DiasNoAplicados++;
                }
                if (_fechaSolicitud.DayOfWeek == DayOfWeek.Tuesday && entity.DiasDescanso.Martes)
                {
                    aplicaDia = false;
                    DiasNoAplicados++;
                }
                    
                if (_fechaSolicitud.DayOfWeek == DayOfWeek.Wednesday && entity.DiasDescanso.Miercoles)
                {
                    aplicaDia = false;
                    DiasNoAplicados++;
                }
                    
                if (_fechaSolicitud.DayOfWeek == DayOfWeek.Thursday && entity.DiasDescanso.Jueves)
                {
                    aplicaDia = false;
                    DiasNoAplicados++;
                }
                    
                if (_fechaSolicitud.DayOfWeek == DayOfWeek.Friday && entity.DiasDescanso.Viernes)
                {
                    aplicaDia = false;
                    DiasNoAplicados++;
                }
                    
                if (_fechaSolicitud.DayOfWeek == DayOfWeek.Saturday && entity.DiasDescanso.Sabado)
                {
                    aplicaDia = false;
                    DiasNoAplicados++;
                }
                if (_fechaSolicitud.DayOfWeek == DayOfWeek.Sunday && entity.DiasDescanso.Domingo)
                {
                    aplicaDia = false;
                    DiasNoAplicados++;
                }
                #endregion

                #region Verificar Dia Festivo
                // Holiday and booked-day checks run only for dates not yet skipped, so one date
                // never raises DiasNoAplicados twice. Dates are compared as yyyyMMdd strings,
                // ignoring time of day.
                if (aplicaDia)
                {
                    if ((from o in lstDiasFestivos where o.Fecha.ToString("yyyyMMdd") == _fechaSolicitud.ToString("yyyyMMdd") select o).ToList().Count > 0)
                    {
                        aplicaDia = false;
                        DiasNoAplicados++;
                    }                    
                }
                #endregion

                #region Verificar Vacaciones ya asignadas del Empleado
                if (aplicaDia)
                {
                    // SQL Server convert style 112 renders FechaInicio as yyyymmdd, the same form
                    // as ToString("yyyyMMdd") here, so the match is on the day only. The employee
                    // is the session user's Clave, not the request's Empleado.
                    queryDias = string.Format("from SolicitudVacacion o where o.Empleado.Clave = " + Convert.ToInt32(sm.idUsuario) + " and  o.Estado = 2 and  convert(varchar,o.FechaInicio,112) = '{0}'"
                     , _fechaSolicitud.ToString("yyyyMMdd"));

                    lstVacaciones = _servSolicitudVacacion.FindByQueryFiltered(queryDias);

                    if (lstVacaciones.Count > 0)
                    {
                        aplicaDia = false;
                        DiasNoAplicados++;
                    }

                }
                #endregion

                #region Incrementar Contador de vacaciones
                if (aplicaDia)
                {
                    // The first counted date opens the range; each later one overwrites fechaFin,
                    // which so ends on the last counted day.
                    if (fechaInicio.HasValue == false)
                        fechaInicio = _fechaSolicitud;
                    else
                        fechaFin = _fechaSolicitud;

                    DiasContados++;
                }
                #endregion
            }

            // With DiasTotal 1 only fechaInicio is set, and the range shows that day twice.
            if (!fechaFin.HasValue)
                fechaFin = fechaInicio;
            return fechaInicio.Value.ToString("dd/MM/yyyy") + " - " + fechaFin.Value.ToString("dd/MM/yyyy");

        }

        /// <summary>
        /// Saves a vacation request and notifies supervisors and the requester. The request is
        /// refused with success:false when the session user already has a state-2 request starting
        /// the same day. Supervisor slots and requester data come from the Usuario in the session
        /// JSON; the five SupervisorVacaciones slots are tried in order, as in
        /// GuardarActualizarIncidencia.
        /// </summary>
        [SessionPerRequestFilter]
        public ActionResult GuardarActualizarSolicitudVacaciones(string objEntity)
        {
            string mensaje = "";
            var applicationContext = ContextRegistry.GetContext();

            var _svConfiguracionCorreoElectronico = (IServiciosConfiguracionCorreoElectronico)applicationContext.GetObject("ServiciosConfiguracionCorreoElectronico");
            var configuracion_correo_elect = _svConfiguracionCorreoElectronico.FindAll();
            var _servicio = (IServiciosSolicitudVacacion)applicationContext.GetObject("ServiciosSolicitudVacacion");
            var _servicioUsuario = (IServiciosUsuario)applicationContext.GetObject("ServiciosUsuario");
            var entity = (SolicitudVacacion)JsonManager.ConvertJsonToObject(typeof(SolicitudVacacion), VelleLio.Base.Security.EncryptionHelper.Base64Decode(objEntity));


            //Verificar si fecha ya esta solicitada
            string queryFecha = string.Format("from SolicitudVacacion o where o.Empleado.Clave = " + Convert.ToInt32(sm.idUsuario) + " and  o.Estado = 2 and  convert(varchar,o.FechaInicio,112) = '{0}'"
                   , entity.FechaInicio.Value.ToString("yyyyMMdd"));


            // The duplicate check runs before the save, so a refused request is not stored.
            var lstVacaciones = _servicio.FindByQueryFiltered(queryFecha);

            if (lstVacaciones.Count > 0)
            {
                mensaje = "La fecha de solicitud ya ha sido capturada anteriormente por favor verifique.";
                return new JsonDataResult("{success:false,message:'" + mensaje + "'}");
            }
            

            if (entity.Id == 0)
            {
                _servicio.Save(entity);

            }
            else
            {
                _servicio.Update(entity);
            }

            #region Se calculan los dias de vaciones para la notificacion

            #region Se aplican dias inactivos
            // Computes the working-day range by the rules of obtenerDiasVacaciones; the mails
            // below print the FechaInicio and FechaFin sent with the request.
            string fechasProceso = obtenerDiasVacaciones(entity);
            #endregion
            #endregion
            #region Obtenemos la lista de supervisores a los cuales se les enviaran un correo electrónico.
            Usuario usuarioActual;
            // The requester is read from the session's UsuarioJSON rather than reloaded, so
            // contact data and supervisor slots are those held in the session.
            usuarioActual = (Usuario)JsonManager.ConvertJsonToObject(typeof(Usuario), sm.UsuarioJSON);
            string correosSupervisores = "";
            string Cuerpo = "";
            string Asunto = "";
            // Both dates are read with .Value, so the request has to carry FechaInicio and
            // FechaFin.
            var fechaIni = entity.FechaInicio.Value;
            var fechaFin1 = entity.FechaFin.Value;
            int intIdUsualarioEnvio = 0;

            for (int intCont = 1; intCont <= 5; intCont++)
            {
                intIdUsualarioEnvio = 0;


                switch (intCont)
                {
                    case 1:
                        if (usuarioActual.SupervisorVacaciones1 != null)
                        {
                            intIdUsualarioEnvio = usuarioActual.SupervisorVacaciones1.Id;
                        }
                        break;
                    case 2:
                        if (usuarioActual.SupervisorVacaciones2 != null)
                        {
                            intIdUsualarioEnvio = usuarioActual.SupervisorVacaciones2.Id;
                        }
                        break;
                    case 3:
                        if (usuarioActual.SupervisorVacaciones3 != null)
                        {
                            intIdUsualarioEnvio = usuarioActual.SupervisorVacaciones3.Id;
                        }
                        break;
                    case 4:
                        if (usuarioActual.SupervisorVacaciones4 != null)
                        {
                            intIdUsualarioEnvio = usuarioActual.SupervisorVacaciones4.Id;
                        }
                        break;
                    case 5:
                        if (usuarioActual.SupervisorVacaciones5 != null)
                        {
                            intIdUsualarioEnvio = usuarioActual.SupervisorVacaciones5.Id;
                        }
                        break;
                    default:
                        break;
                }
                correosSupervisores = "";
                var supevisorM = new Usuario();
                if (intIdUsualarioEnvio > 0)
                {
                    supevisorM = _servicioUsuario.FindById(intIdUsualarioEnvio);
                    if (supevisorM.Email != null)
                    {
                        correosSupervisores = supevisorM.Email;
                    }
                }




                string servidor = "";
                servidor = HttpContext.Request.Url.AbsoluteUri.ToString();
                servidor = servidor.Replace("Configuracion/GuardarActualizarSolicitudVacaciones", "default.aspx");

                Cuerpo = "<br> Estimado(a) " + supevisorM.Nombre + "(" + supevisorM.Email + ")" + "   <br> <br>";
                Cuerpo += "Usted tiene solicitudes de vacaciones pendientes por validar de " + entity.Empleado.Nombre + " <br> <br>";
                Cuerpo += "Días solicitados: " + entity.DiasTotal + " <br> <br>";
                Cuerpo += "Fechas " + fechaIni.ToString("dd/MM/yyyy") + " - " + fechaFin1.ToString("dd/MM/yyyy") + "<br> <br>";
                Cuerpo += "<br> ";
                Cuerpo += "<br> ---------------------------------------------------- <br>";
                Cuerpo += "Datos del Empleado <br>";
                Cuerpo += "Nombre: " + usuarioActual.Nombre + " <br>";
                Cuerpo += "No. Empleado: " + usuarioActual.Clave + " <br>";
                Cuerpo += "Correo Electrónico: " + usuarioActual.Email + " <br>";
                Cuerpo += "Telefono: " + usuarioActual.Telefono + " <br>";
                Cuerpo += "Celular: " + usuarioActual.Celular + " <br>";
                Cuerpo += "Nextel: " + usuarioActual.Nextel + " <br>";
                Cuerpo += "MSN: " + usuarioActual.MSN + " <br>";
                Cuerpo += "---------------------------------------------------- <br>";

                Asunto = "Solicitud de vacaciones - " + entity.Empleado.Nombre;


                #region Enviamos los correos

                // As in the incident flow, configuracion_correo_elect[0] is read only when this
                // supervisor has an address.
                if (correosSupervisores.Length > 0)
                {
                    if (EnviarCorreoElectronicoVacacion(correosSupervisores, Cuerpo, Asunto, configuracion_correo_elect[0]))
                    {
                        mensaje += "Notificación enviada a Supervisor : " + supevisorM.Nombre + " ( " + correosSupervisores + ")" + " " + "\r\n";
                    }

                    else
                    {
                        mensaje += "No fue posible enviar la Notificación enviada al Supervisor : " + supevisorM.Nombre + " ( " + correosSupervisores + " )" + " " + "\r\n";
                    }
                    

                }

                #endregion

            }





            #endregion

            #region Proceso para notificar al usuariooo que realizo la Solicitud

            //se manda un correo al usuario que realizo la solicitud sobre el estatus en que ha quedado .
            if (usuarioActual.Email != null )
            {
                // The confirmation is attempted whenever Email is non-null, and quotes the
                // request's dates as sent.
                Asunto = "Confirmación de recepción de solicitud de vacaciones";
                Cuerpo = "<br> Estimado(a) " + usuarioActual.Nombre + "    <br> <br>";
                Cuerpo += "Este es un mensaje de confirmación de recepción de la solicitud de vacaciones realizada  por usted el día " + DateTime.Now.ToString("dd/MM/yyyy") + " <br> <br>";
                Cuerpo += "días solicitados: " + entity.DiasTotal + " <br> <br>";
                Cuerpo += "fechas " + fechaIni.ToString("dd/MM/yyyy") + " - " + fechaFin1.ToString("dd/MM/yyyy") + "<br> <br>";

                
                if (EnviarCorreoElectronicoVacacion(usuarioActual.Email, Cuerpo, Asunto, configuracion_correo_elect[0]))
                {
                    mensaje += "Notificación enviada a Solicitante: " + usuarioActual.Nombre + " ( " + usuarioActual.Email + ")" + " " + "\r\n";
                }

                else
                {
                    mensaje += "No fue posible enviar la Notificación al Solicitante: " + usuarioActual.Nombre + " ( " + usuarioActual.Email + ")" + " " + "\r\n";
                }


            }
            #endregion


            return new JsonDataResult("{success:true,message:'" + mensaje + "'}");
        }





        /// <summary>
        /// Answers with a composite string rather than plain JSON: the kiosk vacation balance, an
        /// @, the ClaseLaboral Opciones text, then the JSON list of the caller's requests. Example:
        /// balance 12 and Opciones "X" give 12@X[...]. With no kiosk record the prefix is 0@, and
        /// null Opciones add nothing.
        /// </summary>
        [SessionPerRequestFilter]
        public ActionResult ObtenerSolicitudesVacacionesUsuario()
        {
            int SaldoVac = 0;
            string _Clase = "";
            var applicationContext = ContextRegistry.GetContext();
            var _servicioUsuario = (IServiciosUsuario)applicationContext.GetObject("ServiciosUsuario");
            var _servSolicitudVacacion = (IServiciosSolicitudVacacion)applicationContext.GetObject("ServiciosSolicitudVacacion");
            int idUsuario = _servicioUsuario.ObtenerIdUsuarioPorClave(Convert.ToInt32(sm.idUsuario));

            var _servEmpleadoKio = (IServiciosEmpleadoKiosko)applicationContext.GetObject("ServiciosEmpleadoKiosko");
            var lstEmpleadoKiosko = _servEmpleadoKio.FindByQueryFiltered(" from EmpleadoKiosko where Clave =" + Convert.ToInt32(sm.idUsuario));
            if (lstEmpleadoKiosko.Count > 0)
            {
                var saldo = lstEmpleadoKiosko[0].SaldoVAC;
                // Only the first kiosk row for the Clave is used for the balance and the class
                // options.
                SaldoVac = lstEmpleadoKiosko[0].SaldoVAC;
                
                if(lstEmpleadoKiosko[0].ClaseLaboral.Opciones != null)
                {
                    _Clase = lstEmpleadoKiosko[0].ClaseLaboral.Opciones;
                }
                else
                {
                    _Clase = "";
                }
            }


            return new JsonDataResult(SaldoVac.ToString() + "@" + _Clase +JsonManager.ConvertObjectToJSON(_servSolicitudVacacion.ObtenerSolicitudesVacacionesUsuario(idUsuario)));
        }

        /// <summary>
        /// Deletes a vacation request and returns one day to the employee. The kiosk record is
        /// found by the request's Empleado.Clave; the first MovimientoVAC whose Periodo equals the
        /// start year gets Disfrutadas minus 1 and Saldo plus 1. SaldoVAC rises by 1 even when no
        /// period matches, and the employee is updated before the request is deleted.
        /// </summary>
        [SessionPerRequestFilter]
        public ActionResult EliminarSolicitudVacaciones(int idSolicitudVacaciones)
        {

            var applicationContext = ContextRegistry.GetContext();
            var _servicio = (IServiciosSolicitudVacacion)applicationContext.GetObject("ServiciosSolicitudVacacion");
            var _servicioEmpleadoKio = (IServiciosEmpleadoKiosko)applicationContext.GetObject("ServiciosEmpleadoKiosko");
            var entity = _servicio.FindById(idSolicitudVacaciones);
            var lstEmpleadoKiosko = _servicioEmpleadoKio.FindByQueryFiltered(" from EmpleadoKiosko o where o.Clave = " + entity.Empleado.Clave);
            var EmpleadoKios = lstEmpleadoKiosko[0];
            int pos = 0;
            bool BuscaRegistro = false;
            
            var AnioInicio = entity.FechaInicio.Value.Year;
            // Stops at the first matching period, so at most one movement per year is adjusted.
            for(int i=0;i<EmpleadoKios.MovimientoVAC.Count;i++)
            {
                if (EmpleadoKios.MovimientoVAC[i].Periodo == AnioInicio )
                {
                    pos = i;
                    BuscaRegistro = true;
                    break;
                }
            }  
            if(BuscaRegistro){
                EmpleadoKios.MovimientoVAC[pos].Disfrutadas -= 1;
                EmpleadoKios.MovimientoVAC[pos].Saldo += 1;
            }
            EmpleadoKios.SaldoVAC +=1;
            _servicioEmpleadoKio.Update(EmpleadoKios);
            _servicio.Delete(entity);


            return new JsonDataResult("{success:true}");
        }





        /// <summary>
        /// Only mails the requester about a state; no request is changed here. The recipient is the
        /// user whose Clave is idEmpleado, and when that user has no Email, mensaje stays empty. An
        /// Autorizado state adds a line asking the user to enter the portal and print the required
        /// form.
        /// </summary>
        [SessionPerRequestFilter]
        public ActionResult enviarCorreoSolicitudVacacion(int idSolicitud, int estado, string comentario, int idEmpleado, string fecha)
        {
            var mensaje = "";
            var applicationContext = ContextRegistry.GetContext();
            var _svConfiguracionCorreoElectronico = (IServiciosConfiguracionCorreoElectronico)applicationContext.GetObject("ServiciosConfiguracionCorreoElectronico");
            var configuracion_correo_elect = _svConfiguracionCorreoElectronico.FindAll();
            var _servicioUsuario = (IServiciosUsuario)applicationContext.GetObject("ServiciosUsuario");

            int idUsuario = _servicioUsuario.ObtenerIdUsuarioPorClave(idEmpleado);
            var usuario = _servicioUsuario.FindById(idUsuario);
            int idUsuarioSolicitante = _servicioUsuario.ObtenerIdUsuarioPorClave(Convert.ToInt32(sm.idUsuario));
            if (usuario.Email != null && usuario.Email.Length > 0)
            {

                // The state is cast from the int argument and printed with the enum's ToString, so
                // the mail shows the member name.
                var estatus = (EnumEstadoSolicitudVacacion)estado;
                var Cuerpo = "<br> Estimado(a) " + usuario.Nombre + "   <br> <br>";
                Cuerpo += "El estatus de la vacación solicitada el día " + fecha + " fue cambiado a " + estatus.ToString() + " <br> <br>";
                if (comentario.Length > 0)
                {
                    Cuerpo += "Comentario: " + comentario + " <br> <br> ";
                }
                if (estatus == EnumEstadoSolicitudVacacion.Autorizado)
                {
                    Cuerpo += "Favor de ingresar al portal para imprimir el formato requerido <br> ";
                }
                string Asunto = "Autorización de vacaciones";
                if (EnviarCorreoElectronicoVacacion(usuario.Email, Cuerpo, Asunto, configuracion_correo_elect[0]))
                {
                    mensaje = "Se Cambio el estado de la Solicitud, Notificación enviada al solicitante : " + usuario.Nombre + " correo : " + usuario.Email;
                }

                else
                {
                    mensaje = "Se Cambio el estado de la Solicitud, NO fue posible enviar la Notificación al Solicitante: " + usuario.Nombre + " correo : " + usuario.Email;
                }

            }



            return new JsonDataResult("{success:true,message:'" + mensaje + "'}");
        }



        /// <summary>
        /// Mail-only counterpart for incidents: it loads the request by idSolicitud to quote
        /// Cantidad and Incidencia, then mails the user whose Clave is idEmpleado about the given
        /// state, without saving anything.
        /// </summary>
        [SessionPerRequestFilter]
        public ActionResult enviarCorreoSolicitudIncidencia(int idSolicitud, int estado, string comentario, int idEmpleado, string fecha)
        {
            var mensaje = "";
            var applicationContext = ContextRegistry.GetContext();
            var _svConfiguracionCorreoElectronico = (IServiciosConfiguracionCorreoElectronico)applicationContext.GetObject("ServiciosConfiguracionCorreoElectronico");
            var configuracion_correo_elect = _svConfiguracionCorreoElectronico.FindAll();
            var _servicioUsuario = (IServiciosUsuario)applicationContext.GetObject("ServiciosUsuario");
            var _servSolicitudIncidencia = (IServiciosSolicitudIncidencia)applicationContext.GetObject("ServiciosSolicitudIncidencia");
            int idUsuarioa = _servicioUsuario.ObtenerIdUsuarioPorClave(Convert.ToInt32(sm.idUsuario));
            var entity = _servSolicitudIncidencia.FindById(idSolicitud);
            int idUsuario = _servicioUsuario.ObtenerIdUsuarioPorClave(idEmpleado);
            var usuario = _servicioUsuario.FindById(idUsuario);
            if (usuario.Email != null && usuario.Email.Length > 0)
            {
                var estatus = (EnumEstadoSolicitudIncidencia)estado;
                var Cuerpo = "<br> Estimado(a) " + usuario.Nombre + "   <br> <br>";
                Cuerpo += "El estatus de la solicitud realizada el día " + fecha + " por concepto de:  <br> <br>";
                Cuerpo += "  " + entity.Cantidad.ToString("###.00") + " " + entity.Incidencia.Nombre + " <br> <br>";
                Cuerpo += "fue cambiado a : " + estatus.ToString() + " <br> <br>";
                if (comentario.Length > 0)
                {
                    Cuerpo += "Comentario: " + comentario + " <br> <br> ";
                }

                string Asunto = "Autorizaciones de Incidencias";
                if (EnviarCorreoElectronicoVacacion(usuario.Email, Cuerpo, Asunto, configuracion_correo_elect[0]))
                {
                    mensaje = "Se Cambio el estado de la Solicitud, Notificación enviada al solicitante : " + usuario.Nombre + " correo : " + usuario.Email;
                }

                else
                {
                    mensaje = "Se Cambio el estado de la Solicitud, NO fue posible enviar la Notificación al Solicitante: " + usuario.Nombre + " correo : " + usuario.Email;
                }

            }



            return new JsonDataResult("{success:true,message:'" + mensaje + "'}");
        }





        /// <summary>
        /// Applies one state to a batch of vacation requests. objEntity is plain JSON, with no
        /// Base64 step, read into a ListaSolicitudVacacion, and only entries with DiasSeptimo equal
        /// to 1 are processed. For each, the change is recorded with the caller's internal id and
        /// an empty comment; Cancelado returns a day to the employee, and the requester is mailed
        /// when they have an Email.
        /// </summary>
        [SessionPerRequestFilter]
        public ActionResult CambiarEstadoSolicitudVacaciones(string objEntity,int estado)
        {
            string mensaje = "";
            int iAnio = 0;
            // iCont starts at 1 and grows after each mail attempt, so after the final decrement it
            // counts requests whose owner had an Email. Example: three processed entries, two with
            // addresses: iCont ends at 3, drops to 2, and the message ends "2 Solicitud(es)
            // actualizada(s)".
            int iCont = 1;

            ListaSolicitudVacacion lsv   = (ListaSolicitudVacacion)JsonManager.ConvertJsonToObject(typeof(ListaSolicitudVacacion), objEntity);
            var applicationContext = ContextRegistry.GetContext();
            var _svConfiguracionCorreoElectronico = (IServiciosConfiguracionCorreoElectronico)applicationContext.GetObject("ServiciosConfiguracionCorreoElectronico");
            var configuracion_correo_elect = _svConfiguracionCorreoElectronico.FindAll();

            foreach (SolicitudVacacion entety in lsv)
            {
                if (entety.DiasSeptimo == 1)
                {
                    iAnio = entety.FechaInicio.Value.Year;
                    


                    

                    #region Enviamos el correo

                    var usuarioC = new Usuario();
                    var diaSolicitud = entety.FechaInicio.Value.ToString("dd/MM/yyyy");

                    var _servicioUsuario = (IServiciosUsuario)applicationContext.GetObject("ServiciosUsuario");
                    // CodigoPersona.Id serves as the internal user id for FindById, while the
                    // cancellation below finds the kiosk record by CodigoPersona.Clave.
                    usuarioC = _servicioUsuario.FindById(entety.InformacionGenerica.CodigoPersona.Id);

                    int idUsuario = _servicioUsuario.ObtenerIdUsuarioPorClave(Convert.ToInt32(sm.idUsuario));
                    var _servSolicitudVacacion = (IServiciosSolicitudVacacion)applicationContext.GetObject("ServiciosSolicitudVacacion");
                    _servSolicitudVacacion.CambiarEstado(entety.Id, (EnumEstadoSolicitudVacacion)estado, idUsuario, "");

                    EnumEstadoSolicitudVacacion evIndex = (EnumEstadoSolicitudVacacion)estado;
                    // Only a Cancelado state touches the balances; any other state changes the
                    // request alone.
                    if (evIndex == EnumEstadoSolicitudVacacion.Cancelado)
                    {
                        var _servicioEmpleado = (IServiciosEmpleadoKiosko)applicationContext.GetObject("ServiciosEmpleadoKiosko");
                        var lstEmpleadoKiosko = _servicioEmpleado.FindByQueryFiltered("from EmpleadoKiosko o where o.Clave =" + entety.InformacionGenerica.CodigoPersona.Clave);
                        var empleado = lstEmpleadoKiosko[0];
                        // The first period equal to the request's start year is adjusted and the
                        // loop stops; SaldoVAC then rises by one whether or not a period matched.
                        for (int j = 0; j < empleado.MovimientoVAC.Count; j++)
                        {
                            if (iAnio == empleado.MovimientoVAC[j].Periodo)
                            {
                                empleado.MovimientoVAC[j].Disfrutadas -= 1;
                                empleado.MovimientoVAC[j].Saldo += 1;
                                break;
                            }
                        }
                        empleado.SaldoVAC += 1;
                        _servicioEmpleado.Update(empleado);
                    }
                    if (usuarioC.Email != null && usuarioC.Email.Length > 0)
                    {
                        var Cuerpo = "<br> Estimado(a) " + usuarioC.Nombre + "   <br> <br>";
                        Cuerpo += "El estatus de la vacación solicitada el día " + diaSolicitud + " fue cambiado a " + evIndex.ToString() + " <br> <br>";

                        #region Notificaciones
                        string Asunto = "Autorización de vacaciones";
                        // Successful notices are numbered with iCont; failures are listed without
                        // a number.
                        if (EnviarCorreoElectronicoVacacion(usuarioC.Email, Cuerpo, Asunto, configuracion_correo_elect[0]))
                        {
                            mensaje += iCont.ToString () + ".- Se Cambio el estado de la Solicitud, Notificación enviada al solicitante : " + usuarioC.Nombre + " correo : " + usuarioC.Email + "\r\n";
                        }

                        else
                        {
                            mensaje += "NO fue posible enviar la Notificación al Solicitante: " + usuarioC.Nombre + " correo : " + usuarioC.Email +"\r\n";
                        }
                        #endregion

                        iCont++;

                    }

                    #endregion
                }
            }
            iCont--;

            mensaje += iCont + " Solicitud(es) actualizada(s)";
            return new JsonDataResult("{success:true,message:'" + mensaje + "'}");
        }



        /// <summary>
        /// Changes one vacation request's state, recording the caller's internal id and comentario,
        /// and mails the requester found from idEmpleado as a Clave. A Cancelado state returns one
        /// day to the kiosk employee for the year taken from fecha.
        /// </summary>
        [SessionPerRequestFilter]
        public ActionResult CambiarEstadoSolicitudVacacion(int idSolicitud, int estado, string comentario, int idEmpleado, string fecha)
        {
            string mensaje = "";
            int iAnio = 0;
            // The year is the text from index 6 on, which for a dd/MM/yyyy string is the
            // four-digit year; a string in another layout throws here or gives another number,
            // before anything is changed.
            iAnio = Int32.Parse(fecha.Substring(6));

            var applicationContext = ContextRegistry.GetContext();
            var _svConfiguracionCorreoElectronico = (IServiciosConfiguracionCorreoElectronico)applicationContext.GetObject("ServiciosConfiguracionCorreoElectronico");
            var configuracion_correo_elect = _svConfiguracionCorreoElectronico.FindAll();
            var _servicioUsuario = (IServiciosUsuario)applicationContext.GetObject("ServiciosUsuario");
            int idUsuario = _servicioUsuario.ObtenerIdUsuarioPorClave(idEmpleado);
            var usuario = _servicioUsuario.FindById(idUsuario);

            int idUsuarioa = _servicioUsuario.ObtenerIdUsuarioPorClave(Convert.ToInt32(sm.idUsuario));
            var _servSolicitudVacacion = (IServiciosSolicitudVacacion)applicationContext.GetObject("ServiciosSolicitudVacacion");
            _servSolicitudVacacion.CambiarEstado(idSolicitud, (EnumEstadoSolicitudVacacion)estado, idUsuarioa, comentario);

            EnumEstadoSolicitudVacacion evIndex = (EnumEstadoSolicitudVacacion)estado;

            // Only Cancelado adjusts balances; the state itself was already stored by
            // CambiarEstado above.
            if (evIndex == EnumEstadoSolicitudVacacion.Cancelado)
            {
                var _servicio = (IServiciosEmpleadoKiosko)applicationContext.GetObject("ServiciosEmpleadoKiosko");
                var lstEmpleadoKiosko = _servicio.FindByQueryFiltered("from EmpleadoKiosko o where o.Clave =" + idEmpleado);
                var empleado = lstEmpleadoKiosko[0];
                // This loop has no break, so every MovimientoVAC with that Periodo gets
                // Disfrutadas minus 1 and Saldo plus 1.
                for (int i = 0; i < empleado.MovimientoVAC.Count; i++)
                {
                    if (iAnio == empleado.MovimientoVAC[i].Periodo)
                    {
                        empleado.MovimientoVAC[i].Disfrutadas -= 1;
                        empleado.MovimientoVAC[i].Saldo += 1;
                    }
                }
                empleado.SaldoVAC +=1;
                _servicio.Update(empleado);
            }

            if (usuario.Email != null && usuario.Email.Length > 0)
            {
                var estatus = (EnumEstadoSolicitudVacacion)estado;

                var Cuerpo = "<br> Estimado(a) " + usuario.Nombre + "   <br> <br>";
                Cuerpo += "El estatus de la vacación solicitada el día " + fecha + " fue cambiado a " + estatus.ToString() + " <br> <br>";
                if (comentario.Length > 0)
                {
                    Cuerpo += "Comentario: " + comentario + " <br> <br> ";
                }
                string Asunto = "Autorización de vacaciones";
                if (EnviarCorreoElectronicoVacacion(usuario.Email, Cuerpo, Asunto, configuracion_correo_elect[0]))
                {
                    mensaje = "Se Cambio el estado de la Solicitud, Notificación enviada al solicitante : " + usuario.Nombre + " correo : " + usuario.Email;
                }

                else
                {
                    mensaje = "Se Cambio el estado de la Solicitud, NO fue posible enviar la Notificación al Solicitante: " + usuario.Nombre + " correo : " + usuario.Email;
                }

            }




            return new JsonDataResult("{success:true,message:'" + mensaje + "'}");
        }

        #region Correo Electronico
        /// <summary>
        /// Sends one HTML mail through CorreoElectronico.Enviar with the stored SMTP account,
        /// server, port, SSL flag and credentials. Returns true only when Enviar returns without
        /// throwing; a null configuration returns false with nothing sent, and a thrown exception
        /// is logged with its message and also gives false.
        /// </summary>
        public bool EnviarCorreoElectronicoVacacion(string CorreosPara, string MensajeCorreo, string asunto, ConfiguracionCorreoElectronico conf)
        {
            bool EnviadoCorreo = false;
            var applicationContext = ContextRegistry.GetContext();
            var _SvLog = (IServiciosLog)applicationContext.GetObject("ServiciosLog");
            if (conf != null)
            {
                var _confEmail = conf;

                var objUsuario = (Usuario)VelleLio.Base.View.JsonManager.ConvertJsonToObject(typeof(Usuario), sm.UsuarioJSON);
                Usuario objDemoUsuario;
                if (!string.IsNullOrEmpty(sm.UsuarioDemoJSON))
                    objDemoUsuario = (Usuario)VelleLio.Base.View.JsonManager.ConvertJsonToObject(typeof(Usuario), sm.UsuarioDemoJSON);

                // CorreosPara is split on '|' into the address array passed to Enviar, so "a|b"
                // yields two entries.
                string[] StrCto = CorreosPara.Split('|');

                try
                {
                    VelleLio.Base.Utils.CorreoElectronico.Enviar(
                                                                _confEmail.CuentaCorreo, _confEmail.ServidorSMTP, _confEmail.PuertoSMTP, _confEmail.SSL,
                                                                _confEmail.UsuarioCorreo, _confEmail.PasswordCorreo, StrCto, asunto, MensajeCorreo, null,
                                                                "Kiosko SuperNOMINA");
                    EnviadoCorreo = true;

                    // Successful sends are logged too, with the address string, through a logger
                    // named after the request URL.
                    var logger = LogManager.GetLogger(HttpContext.Request.Url.ToString());
                    logger.Error("Correo Enviado a > " + CorreosPara);
                }
                catch (Exception ex)
                {
                    var logger = LogManager.GetLogger(HttpContext.Request.Url.ToString());
                    logger.Error(ex.Message);
                }
            }

            return EnviadoCorreo;
        }
        #endregion

        /// <summary>
        /// Passes the employee key to the employee service's balance lookup and returns its result
        /// as JSON.
        /// </summary>
        [SessionPerRequestFilter]
        public ActionResult BuscarSaldoVacacionPorClave(int ClaveEmpleado)
        {
            var applicationContext = ContextRegistry.GetContext();
            var _servicio = (IServiciosEmpleado)applicationContext.GetObject("ServiciosEmpleado");
            var entity = _servicio.BuscarSaldoVacacionPorClave(ClaveEmpleado);

            return new JsonDataResult(JsonManager.ConvertObjectToJSON(entity));
        }

        /// <summary>
        /// Passes the session Clave straight to the service, without the ObtenerIdUsuarioPorClave
        /// conversion that other actions apply.
        /// </summary>
        [SessionPerRequestFilter]
        public ActionResult ObtenerVacacionesUsuario()
        {
            var applicationContext = ContextRegistry.GetContext();
            var _servicioUsuario = (IServiciosUsuario)applicationContext.GetObject("ServiciosUsuario");
            var _servSolicitudVacacion = (IServiciosSolicitudVacacion)applicationContext.GetObject("ServiciosSolicitudVacacion");
            var idUsuario = Convert.ToInt32(sm.idUsuario);


            return new JsonDataResult(JsonManager.ConvertObjectToJSON(_servSolicitudVacacion.ObtenerVacacionesUsuario(idUsuario)));
        }


        #endregion
        #region Movimientos IMSS

        /// <summary>
        /// Parses Empleado with int.Parse, so a non-numeric value throws FormatException, then
        /// returns that employee's IMSS movements.
        /// </summary>
        [SessionPerRequestFilter]
        public ActionResult LeerMovimientosIMSS(string Empleado)
        {
            //Datos para inicializar capa de negocios

            var applicationContext = ContextRegistry.GetContext();
            var _servicio = (IServiciosEmpleadoMovimientoIMSS)applicationContext.GetObject("ServiciosEmpleadoMovimientoIMSS");

            int Clave = int.Parse(Empleado);

            return new JsonDataResult(JsonManager.ConvertObjectToJSON(_servicio.BuscarMovimientoImssEmpleado(Clave)));
        }





        #endregion
        #endregion
        #region Vacaciones
        /// <summary>
        /// Deletes the vacation request whose id is Clave; unlike EliminarSolicitudVacaciones it
        /// leaves the employee's balances as they are.
        /// </summary>
        [SessionPerRequestFilter]
        public ActionResult EliminarVacaciones(int Clave)
        {

            var applicationContext = ContextRegistry.GetContext();
            var _servicio = (IServiciosSolicitudVacacion)applicationContext.GetObject("ServiciosSolicitudVacacion");

            var entity = _servicio.FindById(Clave);
            _servicio.Delete(entity);

            return new JsonDataResult("{success:true}");
        }

        /// <summary>
        /// Save-or-update of a vacation request from Base64 JSON, without the duplicate-date check
        /// or the mails of GuardarActualizarSolicitudVacaciones.
        /// </summary>
        [SessionPerRequestFilter]
        public ActionResult GuardarActualizarVacaciones(string objEntity)
        {
            var applicationContext = ContextRegistry.GetContext();
            var _servicio = (IServiciosSolicitudVacacion)applicationContext.GetObject("ServiciosSolicitudVacacion");
            var entity = (SolicitudVacacion)JsonManager.ConvertJsonToObject(typeof(SolicitudVacacion), VelleLio.Base.Security.EncryptionHelper.Base64Decode(objEntity));
            if (entity.Id == 0)
            {
                _servicio.Save(entity);
            }
            else
            {
                _servicio.Update(entity);
            }

            return new JsonDataResult(JsonManager.ConvertObjectToJSON(entity));
        }



        #region Configuración de dias de solicitudes
        /// <summary>
        /// Holiday details for the server's current year, as JSON.
        /// </summary>
        [SessionPerRequestFilter]
        public ActionResult ObtenerFestivosEjercicio()
        {
            var applicationContext = ContextRegistry.GetContext();
            var _servicio = (IServiciosDiaFestivoDetalle)applicationContext.GetObject("ServiciosDiaFestivoDetalle");
            var anio = DateTime.Now.Year;

            return new JsonDataResult(JsonManager.ConvertObjectToJSON(_servicio.ObtenerFestivosEjercicio(anio)));
        }
        #endregion
        #endregion
        #region Inicio
        /// <summary>
        /// Historical payroll periods of the given year; the three trailing zeros are passed to the
        /// service as they stand.
        /// </summary>
        [SessionPerRequestFilter]
        public ActionResult ObtenerPeriodosHistorico(int anio)
        {
            //Datos para inicializar capa de negocios
            var applicationContext = ContextRegistry.GetContext();
            var _servicio = (IServiciosPeriodo)applicationContext.GetObject("ServiciosPeriodo");

            return new JsonDataResult(JsonManager.ConvertObjectToJSON(_servicio.ObtenerPeriodosHistoricos(anio,0,0,0)));
        }      
        /// <summary>
        /// The years that ObtenerAniosPeriodos returns, as JSON.
        /// </summary>
        [SessionPerRequestFilter]
        public ActionResult ObtenerAniosHistorico()
        {
            var applicationContext = ContextRegistry.GetContext();
            var _servicio = (IServiciosPeriodo)applicationContext.GetObject("ServiciosPeriodo");

            return new JsonDataResult(JsonManager.ConvertObjectToJSON(_servicio.ObtenerAniosPeriodos()));
        }
        #endregion.

        #region Niveles de Vacaciones

        /// <summary>
        /// Vacation class lookup by its key, as JSON.
        /// </summary>
        [SessionPerRequestFilter]
        public ActionResult BuscarClaseLaboralPorClave(int ClaveClase)
        {
            var applicationContext = ContextRegistry.GetContext();
            var _servicio = (IServiciosClaseLaboral)applicationContext.GetObject("ServiciosClaseLaboral");
            var entity = _servicio.BuscarClaseLaboralPorClave(ClaveClase);
            return new JsonDataResult(JsonManager.ConvertObjectToJSON(entity));
        }

        #endregion
        #region tabla de vacaciones de los colaboradores
         /// <summary>
         /// idUsuario is used as a kiosk employee Clave; the first matching row's
         /// ClaseLaboral.Clave then selects the class returned.
         /// </summary>
         [SessionPerRequestFilter]
        public ActionResult BuscarTablaVacacionesPorUsuario(int idUsuario)
        {
            var applicationContext = ContextRegistry.GetContext();
            var _servicioEmpleadoKio = (IServiciosEmpleadoKiosko)applicationContext.GetObject("ServiciosEmpleadoKiosko");
            var _servClaseLaboral = (IServiciosClaseLaboral)applicationContext.GetObject("ServiciosClaseLaboral");
                      

            var lstEmpleadoKiosko = _servicioEmpleadoKio.FindByQueryFiltered(" from EmpleadoKiosko o where o.Clave = " + idUsuario);
            var entity = _servClaseLaboral.BuscarClaseLaboralPorClave(lstEmpleadoKiosko[0].ClaseLaboral.Clave);
           
            return new JsonDataResult(JsonManager.ConvertObjectToJSON(entity));
        }
        #endregion
        #region Altas y Bajas IMSS
        /// <summary>
        /// Exposes the same movement lookup that BajaEmpleado and CambioSueldo use to avoid
        /// duplicates.
        /// </summary>
        [SessionPerRequestFilter]
        public ActionResult BuscarMovimientoImss(int IdEmpleado,DateTime Fecha, string Tipo)
        {
            var applicationContext = ContextRegistry.GetContext();
            var _servicio = (IServiciosEmpleadoMovimientoIMSS)applicationContext.GetObject("ServiciosEmpleadoMovimientoIMSS");
            var entity = _servicio.BuscarMovimientoImss(IdEmpleado, Fecha,Tipo);
            return new JsonDataResult(JsonManager.ConvertObjectToJSON(entity));
        }


        /// <summary>
        /// Returns all IMSS movements of one employee, as JSON.
        /// </summary>
        [SessionPerRequestFilter]
        public ActionResult BuscarMovimientoImssEmpleado(int IdEmpleado)
        {
            var applicationContext = ContextRegistry.GetContext();
            var _servicio = (IServiciosEmpleadoMovimientoIMSS)applicationContext.GetObject("ServiciosEmpleadoMovimientoIMSS");
            var entity = _servicio.BuscarMovimientoImssEmpleado(IdEmpleado);
            return new JsonDataResult(JsonManager.ConvertObjectToJSON(entity));
        }
        #endregion



        #region Login Kiosko

        /// <summary>
        /// Reads the last login remembered for AppComputerID from the database named by the
        /// arguments; unlike the other actions it has no SessionPerRequestFilter. The database user
        /// and password arrive Base64-encoded and are decoded before the connection string is
        /// built. Both answers carry esDemo from the EsDemo app setting.
        /// </summary>
        public ActionResult ObtenerUltimoUsuarioLoginSL(string servidor, string bd, string usuarioBd, string contrasena, string AppComputerID )
        {

            var applicationContext = ContextRegistry.GetContext();
            var _svBaseDatos = (VelleLio.Infraestructure.Core.BusinessInterfaces.IServiciosBaseDatos)applicationContext.GetObject("ServiciosBaseDatos");
            //Obtener IP de cliente
            var ipUsuario = base.Request.ServerVariables["REMOTE_ADDR"].ToString();

            var ObjBd = new VelleLio.Infraestructure.Core.BaseDatos();
            ObjBd.Servidor = servidor;
            ObjBd.NombreBaseDatos = bd;
            ObjBd.Login = VelleLio.Base.Security.EncryptionHelper.Base64Decode(usuarioBd);
            ObjBd.Password = VelleLio.Base.Security.EncryptionHelper.Base64Decode(contrasena);
            // The backup path is the application's base directory followed by
            // RespaldoBD\BDFisicas\.
            ObjBd.RutaBasesDatos = AppDomain.CurrentDomain.BaseDirectory.ToString() + @"RespaldoBD\BDFisicas\";
            
            // int.Parse throws when the EsDemo setting is missing or not an integer, so the key
            // has to be present in configuration.
            int EsDemo = int.Parse(ConfigurationManager.AppSettings["EsDemo"]);


            var split = _svBaseDatos.ObtenerUltimoUsuarioLogin(_svBaseDatos.CrearCadenaConexion(ObjBd), AppComputerID);

            if (split.Length == 0)
            {
                // An empty result gives success:false with blank user fields and zero company and
                // branch.
                return new JsonDataResult("{success:false, usuario:'', contrasena:'', empresa:0, sucursal:0, esDemo: " + EsDemo + "}");
            }

            else
            {
                // Positions 0 to 3 are read as usuario, contrasena, empresa and sucursal; empresa
                // and sucursal go in unquoted, so they must be numeric text for the literal to
                // stay valid.
                return new JsonDataResult("{success:true, esDemo: " + EsDemo + ",  usuario:'" + split[0] + "', contrasena:'" + split[1] + "', empresa:" + split[2] + ", sucursal:" + split[3] + "}");

            }
        }

        #endregion Login


        // AQUI COMIENZAN LOS METODOS PARA PROCESAR LOS REPORTES Y PARA MANDAR AL CONTROLADOR DE REPORTES E IMPRIMIRLOS


        #region Relacion de Nomina


        [VelleLio.Base.ActionFilters.SessionPerRequestFilter]
        public ActionResult GuardarParametrosRelacionNomina(string hql, int esDetalle, int orden)
        {
            // Loads payroll rows for the hql filter through ObtenerRelacionNomina and stores them,
            // with report settings, in ReportesController's static ListObject and Parametros,
            // where they stay until the next such call replaces them. orden and esDetalle travel
            // as strings in Seleccion and IsTotalesDetalles, and Parametros.Hql is left empty
            // since the rows are already loaded here.
            ParametrosReporteDTO _parametrosReporte = new ParametrosReporteDTO();
            _parametrosReporte.TipoReporte = "True";
            _parametrosReporte.Entidad = "RelacionNomina";
            _parametrosReporte.Reporte = "Relación de Nomina";
            _parametrosReporte.Hql = "";
            _parametrosReporte.Titulo = "Relación de Nómina";
            _parametrosReporte.Seleccion = orden.ToString();
            _parametrosReporte.IsTotalesDetalles = esDetalle.ToString();

            var applicationContext = ContextRegistry.GetContext();
            var _SvRelacionNomina = (IServiciosHistoricoNominaDTO)applicationContext.GetObject("ServiciosHistoricoNominaDTO");

            IList<HistoricoNominaDTO> lstobj = _SvRelacionNomina.ObtenerRelacionNomina(hql);
            ReportesController.ListObject = lstobj;
            ReportesController.Parametros = _parametrosReporte;

            return new JsonDataResult("{success:true}");
        }
       
        
        #endregion
        #region FormatoVacacio
        [VelleLio.Base.ActionFilters.SessionPerRequestFilter]
        public ActionResult GuardarParametrosFormatoVacacion(string saldo)
        {
            // Prepares the vacation-request form report: saldo passes untouched in ExtraParams,
            // and the rows and settings go to ReportesController's static members like the other
            // report actions.
            ParametrosReporteDTO _parametrosReporte = new ParametrosReporteDTO();
            _parametrosReporte.TipoReporte = "True";
            _parametrosReporte.Entidad = "SolicitudVacacionFMTO";
            _parametrosReporte.Reporte = "Notificacion a Recursos Humanos";
            _parametrosReporte.Hql = "";
            _parametrosReporte.Titulo = "";
            _parametrosReporte.ExtraParams = saldo;
            var applicationContext = ContextRegistry.GetContext();
            var _SvSolicitudVacacion = (IServiciosSolicitudVacacion)applicationContext.GetObject("ServiciosSolicitudVacacion");

            // The authorized requests of the user of this session, as CapturarVacaciones prints them.
            var usuario = (Usuario)JsonManager.ConvertJsonToObject(typeof(Usuario), sm.UsuarioJSON);
            IList<SolicitudVacacion> lstobj = _SvSolicitudVacacion.FindByQueryFiltered("from SolicitudVacacion o where o.Estado = 3 and o.Empleado.Clave = " + usuario.Clave);
            ReportesController.ListObject = lstobj;
            ReportesController.Parametros = _parametrosReporte;

            return new JsonDataResult("{success:true}");
        }
        #endregion
        #region Reporte de Vacaciones
        [VelleLio.Base.ActionFilters.SessionPerRequestFilter]
        public ActionResult GuardarParametrosReporteVacaciones(string hql, string orden, string fecha)
        {
            ParametrosReporteDTO _parametrosReporte = new ParametrosReporteDTO();
            // Only this report action decodes its hql from Base64; the others pass hql as
            // received. orden goes in Seleccion and fecha in ExtraParams.
            hql = VelleLio.Base.Security.EncryptionHelper.Base64Decode(hql);
            _parametrosReporte.TipoReporte = "True";
            _parametrosReporte.Entidad = "Reporte de Vacaciones";
            _parametrosReporte.Reporte = "Reporte de Vacaciones";
            _parametrosReporte.Hql = "";
            _parametrosReporte.Titulo = "Reporte de Vacaciones";
            _parametrosReporte.Seleccion = orden;
            _parametrosReporte.ExtraParams = fecha;
            var applicationContext = ContextRegistry.GetContext();
            var _SvVacacionesControl = (IServiciosVacacionesControl)applicationContext.GetObject("ServiciosVacacionesControl");

            IList<EmpleadosMovimientosVAC> listadoRep = _SvVacacionesControl.FindByQueryFiltered(hql);
            ReportesController.ListObject = listadoRep;
            ReportesController.Parametros = _parametrosReporte;

            return new JsonDataResult("{success:true}");
        }
        #endregion
        #region "Relacion por Concepto"


        [VelleLio.Base.ActionFilters.SessionPerRequestFilter]
        public ActionResult GuardarParametrosRelacionPorConcepto(string hql, int esDetalle, int orden, string sDesc, string sCve)
        {
            ParametrosReporteDTO _parametrosReporte = new ParametrosReporteDTO();
            _parametrosReporte.TipoReporte = "True";
            _parametrosReporte.Entidad = "RelacionConcepto";
            _parametrosReporte.Reporte = "Relación Por Concepto";
            _parametrosReporte.Hql = "";
            _parametrosReporte.Titulo = "Relación Por Concepto";
            _parametrosReporte.Seleccion = orden.ToString();
            _parametrosReporte.IsTotalesDetalles = esDetalle.ToString();
            // ExtraParams is "description|key" here; the dispersion report uses the reverse order,
            // "key|description".
            _parametrosReporte.ExtraParams = sDesc + "|" + sCve;
            var applicationContext = ContextRegistry.GetContext();
            var _SvRelacionNomina = (IServiciosHistoricoNominaDTO)applicationContext.GetObject("ServiciosHistoricoNominaDTO");

            IList<HistoricoNominaDTO> lstobj = _SvRelacionNomina.ObtenerRelacionNomina(hql);
            ReportesController.ListObject = lstobj;
            ReportesController.Parametros = _parametrosReporte;

            return new JsonDataResult("{success:true}");
        }
        #endregion
        #region Dispersion
        [VelleLio.Base.ActionFilters.SessionPerRequestFilter]
        public ActionResult GuardarParametrosDispersion(string hql, int esDetalle, int orden, string sDesc, string sCve, string param, string cuenta)
        {
            // Before the dispersion rows are built, the first company record's Cuenta is
            // overwritten with the cuenta argument and saved, so that change stays even if the
            // later query fails. The rows come from ObtenerRelacionNominaDispersion with hql and
            // param.
            ParametrosReporteDTO _parametrosReporte = new ParametrosReporteDTO();

            var applicationContext = ContextRegistry.GetContext();
            var _SvRelacionNomina = (IServiciosHistoricoNominaDTO)applicationContext.GetObject("ServiciosHistoricoNominaDTO");

            //Actualizar cuenta del patron
            var _SvEmpresa = (IServiciosEmpresa)applicationContext.GetObject("ServiciosEmpresa");
            // FindAll()[0] takes the first company record; with none the indexing fails before
            // anything is saved.
            var empresa = _SvEmpresa.FindAll()[0];
            empresa.Cuenta = cuenta;
            _SvEmpresa.Update(empresa);

            IList<HistoricoNominaDTO> lstobj = _SvRelacionNomina.ObtenerRelacionNominaDispersion(hql, param);
            _parametrosReporte.TipoReporte = "True";
            _parametrosReporte.Entidad = "RelacionConcepto";
            _parametrosReporte.Reporte = "Dispersión de nómina";
            _parametrosReporte.Hql = "";
            _parametrosReporte.Titulo = "Dispersión de nómina";
            _parametrosReporte.Seleccion = orden.ToString();
            _parametrosReporte.IsTotalesDetalles = esDetalle.ToString();
            _parametrosReporte.ExtraParams = sCve + "|" + sDesc;
            ReportesController.ListObject = lstobj;
            ReportesController.Parametros = _parametrosReporte;

            return new JsonDataResult("{success:true}");
        }
        #endregion
       
        #region reporte de antigüedad de empleados

        [VelleLio.Base.ActionFilters.SessionPerRequestFilter]
        public ActionResult GuardarParametrosAntiguedad(string hql, string orden)
        {
            // Employee seniority rows for hql, with orden as Seleccion, handed to
            // ReportesController like the other reports.
            ParametrosReporteDTO _parametrosReporte = new ParametrosReporteDTO();
            _parametrosReporte.TipoReporte = "True";
            _parametrosReporte.Entidad = "Antiguedad";
            _parametrosReporte.Reporte = "Reporte de antigüedad de empleados";
            _parametrosReporte.Hql = ""; 
            _parametrosReporte.Titulo = "Reporte de antigüedad de empleados";
            _parametrosReporte.Seleccion = orden.ToString();
            var applicationContext = ContextRegistry.GetContext();
            var _SvEmpleado = (IServiciosEmpleado)applicationContext.GetObject("ServiciosEmpleado");

            IList<Empleado> lstobj = _SvEmpleado.AntiguedadEmpleados(hql);
            ReportesController.ListObject = lstobj;
            ReportesController.Parametros = _parametrosReporte;

            return new JsonDataResult("{success:true}");
        }


        #endregion

        #region Open XML Writer

        /// <summary>
        /// Serializes the list with XmlSerializer to a fixed file on the C: drive;
        /// StreamWriter(path) overwrites any existing file, and the writer is closed after
        /// Serialize returns.
        /// </summary>
        public static void WriteXML(List<HistoricoNominaDTO> lista)
        {

            XmlSerializer mySerializer = new XmlSerializer(typeof(List<HistoricoNominaDTO>));            

            StreamWriter myWriter = new StreamWriter("c:\\SerializationReporte.xml");

            mySerializer.Serialize(myWriter, lista);

            myWriter.Close();

        }

        #endregion
    }
}
