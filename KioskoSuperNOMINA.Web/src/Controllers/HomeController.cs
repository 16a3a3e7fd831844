/*
 * Runs the kiosk's web front: employees prove who they are, register, log in, page through their
 * payroll receipts, download them and send mail, and a supervisor configures mail, images,
 * templates, profiles and the log. Services are looked up by name in the Spring.NET application
 * context. State carried between actions lives as JSON strings on the SessionManager field sm. A
 * login or verification fills UsuarioJSON, ObtenerRecibos adds the receipt list and
 * ReciboActualJSON, and MostrarRecibo, GuardarBitacora, cambiarStatusAceptado and the download
 * actions then read them. VerificarBaseDatos prepares the configured database and most entry
 * actions call it first. Replies are hand-built JSON, and many actions ending in SL return a bare
 * serialized object instead of the success/mensaje wrapper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
using VelleLio.Base.View;
using KioskoSuperNOMINA.Core.BusinessInterfaces;
using System.Text;
using KioskoSuperNOMINA.Core;
using VelleLio.Infraestructure.Core.BusinessInterfaces;
using MessagingToolkit.QRCode.Codec;
using DataDynamics.ActiveReports.Export.Pdf;
using DataDynamics.ActiveReports;
using System.IO;
using Ionic.Zip;
using VelleLio.Infraestructure.Core;
using System.Net;
using System.Configuration;
using System.Globalization;
using System.Data;
using System.Reflection;
using Spring.Context;
using Spring.Context.Support;
using System.Net.Mail;
using VelleLio.Base.Utils;
using VelleLio.Base.Security;
using VelleLio.Base.Handlers;

namespace KioskoSuperNOMINA.Web.Controllers
{
    /// <summary>
    /// HandleError lets MVC render the shared Error view for unhandled exceptions when custom
    /// errors are enabled. Every action below reports its own outcome as hand-built JSON, so that
    /// view only shows for exceptions no action catches.
    /// </summary>
    [HandleError]
    public class HomeController : ControllerBase
    {
        /// <summary>
        /// Each controller instance creates its own SessionManager. Its properties
        /// (currentDataBase, UsuarioJSON, UsuarioDemoJSON, ReciboActualJSON, ListaBitacoraJSON,
        /// cadenaConexion and others) are how one action hands data to the next across requests, so
        /// the order in which the client calls actions matters.
        /// </summary>
        SessionManager sm = new SessionManager();

        #region Vistas

        /// <summary>
        /// Plain view for the main page; no session state is read or checked here.
        /// </summary>
        public ActionResult Principal()
        {
            return View();
        }

        /// <summary>
        /// Checks the config files and work folders before the login view is served. That way
        /// Almacen, Temp and Archivos exist before the receipt and download actions try to write
        /// into them.
        /// </summary>
        public ActionResult Login()
        {
            VerificarArchivosCreados();

            return View();
        }

        /// <summary>
        /// VerificarBaseDatos returns how many databases are configured, with a missing database
        /// counted as 0. The number goes to the client unquoted inside the message string, e.g.
        /// message:'1'.
        /// </summary>
        public ActionResult VerificaBaseDatos()
        {
            int baseDatos = this.VerificarBaseDatos();
            return new JsonDataResult("{success:true,message:'" + baseDatos + "'}");
        }

        /// <summary>
        /// Checks that an employee number, birth date and birth-state key match a current employee.
        /// If a kiosk user with that number already exists, it is loaded into the session so a
        /// later CrearUsuario updates it instead of inserting.
        /// </summary>
        [VelleLio.Base.ActionFilters.SessionPerRequestFilter]
        public ActionResult VerificarEmpleado
            (int noEmpleado, string fechaNacimiento, string claveEstadoNacimiento)
        {
            // The flags start as success; each failed check below overwrites both success and the
            // message shown to the user.
            string success = "true";
            string mensaje = "";

            KioskoSuperNOMINA.Core.Usuario usuario = new KioskoSuperNOMINA.Core.Usuario();
            // Called only for its side effects of building the session factory and refreshing
            // session data. Its count is ignored, and the branch below tests sm.currentDataBase
            // instead.
            VerificarBaseDatos();

            if (!string.IsNullOrEmpty(sm.currentDataBase))
            {

                // Services come from the Spring.NET context by bean name. A name with no matching
                // definition makes GetObject fail before any check runs.
                IApplicationContext ctx = ContextRegistry.GetContext();
                IServiciosEmpleado servicios = (IServiciosEmpleado)ctx.GetObject("ServiciosEmpleado");
                IServiciosUsuario serviciosUsuario = (IServiciosUsuario)ctx.GetObject("ServiciosUsuario");

                usuario.Clave = noEmpleado;
                // Only an existing user is loaded and stored in UsuarioJSON. When the number has
                // no user yet, the reply carries a blank user whose Clave is the typed number and
                // whose Id is 0.
                if (serviciosUsuario.VerificaUsuarioExistente(usuario))
                {
                    usuario = serviciosUsuario.ObtenerUsuarioPorClave(usuario);
                    sm.UsuarioJSON = JsonManager.ConvertObjectToJSON(usuario, null);
                }
                
                
                if (success == "true")
                {
                    Empleado empleado = new Empleado();
                    empleado.Clave = noEmpleado;
                    empleado.EstadoNacimientoClave = claveEstadoNacimiento;
                    // The date must be exactly yyyyMMdd in invariant culture. For example
                    // "19850307" becomes 7 March 1985, while "1985-03-07" makes ParseExact throw a
                    // FormatException that this action does not catch.
                    empleado.FechaNacimiento = DateTime.ParseExact
                        (fechaNacimiento, "yyyyMMdd", CultureInfo.InvariantCulture);
                    // Two checks run in order: the identity data must match an employee, and only
                    // then is that employee tested for being current. The message tells which one
                    // failed.
                    if (servicios.VerificarEmpleadoExistente(empleado))
                    {
                        if (servicios.VerificaEmpleadoVigente(empleado))
                        {
                            success = "true";
                        }
                        else
                        {
                            success = "false";
                            mensaje = "Empleado dado de baja.";
                        }
                    }
                    else
                    {
                        success = "false";
                        mensaje = "Empleado no encontrado o datos incorrectos.";
                    }
                }
            }
            else
            {
                success = "false"; mensaje = "No se ha creado una Base de Datos.";
            }
            // The reply uses the keys mensaje and usuario. The SL variant of this check answers
            // with message and ObjUsuario instead, so each client must read its own key names.
            return new JsonDataResult("{success:" + success + ",mensaje:'" + mensaje + "',usuario:" + JsonManager.ConvertObjectToJSON(usuario, string.Empty)  + "}");
        }
       
        /// <summary>
        /// Checks the employee data used for recovering access. The JSON is deserialized into an
        /// Empleado, and the service's boolean becomes success in lower case ("true" or "false").
        /// </summary>
        [VelleLio.Base.ActionFilters.SessionPerRequestFilter]
        public ActionResult VerificaEmpleadoRecuperar(string objEmpleado)
        {
            Empleado empleado = (Empleado)JsonManager.ConvertJsonToObject(typeof(Empleado), objEmpleado);
            VerificarBaseDatos();
            string success="false";
            // The message keeps its default text on both outcomes. It only changes when the
            // service throws, and then success stays "false".
            string message="Los datos son invalidos";
            if (!string.IsNullOrEmpty(sm.currentDataBase))
            {
                IApplicationContext ctx = ContextRegistry.GetContext();
                IServiciosEmpleado servicios = (IServiciosEmpleado)ctx.GetObject("ServiciosEmpleado");
                try
                {
                    bool resultado = servicios.VerificaEmpleadoRecuperar(empleado);
                    success = resultado.ToString().ToLower();
                }
                catch
                {
                    message = "Ocurrió un error al verificar.";
                }
            }
            return new JsonDataResult("{success:" + success +",message:'" + message + "'}");
        }

        /// <summary>
        /// Same identity check as VerificarEmpleado, but the employee arrives as JSON with its
        /// dates as strings.
        /// </summary>
        [VelleLio.Base.ActionFilters.SessionPerRequestFilter]
        public ActionResult VerificarEmpleadoSL(string objEmpleado)
        {
            KioskoSuperNOMINA.Core.Empleado empleado = (KioskoSuperNOMINA.Core.Empleado)JsonManager.ConvertJsonToObject(typeof(KioskoSuperNOMINA.Core.Empleado), objEmpleado);
            // Only an exactly eight-character string is read, as year, month and day taken from
            // fixed positions. For example "20100115" gives 15 January 2010. Any other length
            // leaves FechaAlta as deserialized, and a non-digit slice makes Convert.ToInt32 throw.
            if (empleado.FechaAltaString.Length == 8)
            {
                empleado.FechaAlta = new DateTime(Convert.ToInt32(empleado.FechaAltaString.Substring(0, 4)),
                    Convert.ToInt32(empleado.FechaAltaString.Substring(4, 2)), Convert.ToInt32(empleado.FechaAltaString.Substring(6, 2)));
            }
            if (empleado.FechaNacimientoString.Length == 8)
            {
                empleado.FechaNacimiento = new DateTime(Convert.ToInt32(empleado.FechaNacimientoString.Substring(0, 4)),
                                                        Convert.ToInt32(empleado.FechaNacimientoString.Substring(4, 2)),
                                                        Convert.ToInt32(empleado.FechaNacimientoString.Substring(6, 2)));
            }



            string success = "true";
            string message = "";

            KioskoSuperNOMINA.Core.Usuario usuario = new KioskoSuperNOMINA.Core.Usuario();
            VerificarBaseDatos();

            if (!string.IsNullOrEmpty(sm.currentDataBase))
            {

                IApplicationContext ctx = ContextRegistry.GetContext();
                IServiciosEmpleado servicios = (IServiciosEmpleado)ctx.GetObject("ServiciosEmpleado");
                IServiciosUsuario serviciosUsuario = (IServiciosUsuario)ctx.GetObject("ServiciosUsuario");

                // The kiosk user is looked up by the employee's Clave from the JSON. When found,
                // it is stored in UsuarioJSON before the employee checks run, so it stays in the
                // session even if those checks fail.
                usuario.Clave = empleado.Clave;
                if (serviciosUsuario.VerificaUsuarioExistente(usuario))
                {
                    usuario = serviciosUsuario.ObtenerUsuarioPorClave(usuario);
                    sm.UsuarioJSON = JsonManager.ConvertObjectToJSON(usuario, null);
                }

                if (success == "true")
                {
                    if (servicios.VerificarEmpleadoExistente(empleado))
                    {
                        if (servicios.VerificaEmpleadoVigente(empleado))
                        {
                            success = "true";
                        }
                        else
                        {
                            success = "false";
                            message = "Empleado dado de baja.";
                        }
                    }
                    else
                    {
                        success = "false";
                        message = "Empleado no encontrado o datos incorrectos.";
                    }
                }
            }
            else
            {
                success = "false"; message = "No se ha creado una Base de Datos.";
            }
            // The user is returned under ObjUsuario with the message key, unlike the
            // mensaje/usuario keys of VerificarEmpleado.
            return new JsonDataResult("{success:" + success + ",message:'" + message + "',ObjUsuario:" + JsonManager.ConvertObjectToJSON(usuario, string.Empty) + "}");
        }

        /// <summary>
        /// Creates a kiosk user with a profile chosen by id, refusing when a user with the same
        /// Clave already exists.
        /// </summary>
        [VelleLio.Base.ActionFilters.SessionPerRequestFilter]
        public ActionResult CrearNuevoUsuarioSL(string objUsuario, int idPerfil)
        {

            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosUsuario servicios = (IServiciosUsuario)ctx.GetObject("ServiciosUsuario");
            IServiciosPerfil perfiles = (IServiciosPerfil)ctx.GetObject("ServiciosPerfil");
            
            
            KioskoSuperNOMINA.Core.Usuario usuario = (KioskoSuperNOMINA.Core.Usuario)JsonManager.ConvertJsonToObject(typeof(KioskoSuperNOMINA.Core.Usuario), objUsuario);

            IServiciosEmpleado servEmpleados = (IServiciosEmpleado)ctx.GetObject("ServiciosEmpleado");
            Empleado emp = servEmpleados.BuscarEmpleadoPorClave(usuario.Clave);

            // An id of 0 from ObtenerIdUsuarioPorClave means no user holds this Clave, and that is
            // the only case that leads to a save.
            int idUsuario = servicios.ObtenerIdUsuarioPorClave(usuario.Clave);
            Perfil perfil = perfiles.FindById(idPerfil);

            // Estatus 1 is the active status; the login actions accept only users with this value.
            usuario.Estatus = 1;
            usuario.Perfil = perfil;

            string success = "true";
            string sMensaje = "";

            // EsDemo is read as an integer and converted to bool. "0" means a real kiosk and any
            // other number means demo mode. A missing or non-numeric setting makes int.Parse
            // throw.
            bool demo = Convert.ToBoolean(int.Parse(ConfigurationManager.AppSettings["EsDemo"]));
            if(!demo)
            {
                if (idUsuario == 0)
                {
                    usuario.Perfil = perfil;
                    servicios.Save(usuario);

                    sMensaje = "El Usuario ha quedado registrado.";
                }
                else
                {
                    sMensaje = "No fue posible dar de alta el usaurio porque ya existe, por favor verifique.";
                    success = "false";
                }
            }
            else
            {
                // In demo mode nothing is written to the database. The user only lives in
                // UsuarioDemoJSON, and the mail actions read that copy ahead of UsuarioJSON.
                sm.UsuarioDemoJSON = JsonManager.ConvertObjectToJSON(usuario, null);
            }
            return new JsonDataResult("{success:" + success + ",message:'" + sMensaje + "'}");
        }

        /// <summary>
        /// Registers or updates the session user's contact data and password from separate form
        /// fields.
        /// </summary>
        [VelleLio.Base.ActionFilters.SessionPerRequestFilter]
        public ActionResult CrearUsuario(int clave, string password, 
            string telefono, string celular, string email, string nextel, string msn)
        {

            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosUsuario servicios = (IServiciosUsuario)ctx.GetObject("ServiciosUsuario");

            KioskoSuperNOMINA.Core.Usuario usuario = new KioskoSuperNOMINA.Core.Usuario();

            // Starting from UsuarioJSON keeps the Id loaded by VerificarEmpleado, so an existing
            // user is updated. With no session user, the fresh object has Id 0 and is inserted.
            if (!string.IsNullOrEmpty(sm.UsuarioJSON))
            {
                usuario = (KioskoSuperNOMINA.Core.Usuario)JsonManager.ConvertJsonToObject
                    (typeof(KioskoSuperNOMINA.Core.Usuario), sm.UsuarioJSON);
            }


            string success = "true";
            string sMensaje = "";

            usuario.Clave = clave;
            usuario.Password = password;
            usuario.Telefono = telefono;
            usuario.Celular = celular;
            usuario.Email = email;
            usuario.Nextel = nextel;
            usuario.MSN = msn;
            // Every field sent in the form overwrites the stored value, so empty strings from the
            // client clear those fields.
            usuario.Estatus = 1;

            bool demo = Convert.ToBoolean(int.Parse(ConfigurationManager.AppSettings["EsDemo"]));
            if (!demo)
            {
                if (usuario.Id == 0)
                {
                    servicios.Save(usuario);

                    sMensaje = "El Usuario ha quedado registrado.";
                }
                else
                {

                    servicios.Update(usuario);
                    sMensaje = "Tus Datos han quedado actualizados.";
                }
            }
            else
            {
                // Demo mode saves nothing and leaves UsuarioJSON untouched; only the demo copy
                // gets the typed data.
                sm.UsuarioDemoJSON = JsonManager.ConvertObjectToJSON(usuario, null);
            }

            return new JsonDataResult("{success:" + success + ",mensaje:'" + sMensaje + "'}");

        }

        /// <summary>
        /// Passes the employee number and new password to the user service. It reports success:true
        /// whenever that call returns without throwing.
        /// </summary>
        [VelleLio.Base.ActionFilters.SessionPerRequestFilter]
        public ActionResult ActualizaPass(int claveEmp, string pass)
        {
            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosUsuario servUsuarios = (IServiciosUsuario)ctx.GetObject("ServiciosUsuario");

            servUsuarios.ActualizaPass(claveEmp, pass);
            return new JsonDataResult("{success:true}");
        }
        /// <summary>
        /// Updates contact data in the database by user id, then copies the same values into the
        /// session user so later reads such as ObtenerMisDatos and the mail footer show them
        /// without reloading.
        /// </summary>
        [VelleLio.Base.ActionFilters.SessionPerRequestFilter]
        public ActionResult ActualizarDatosUsuario(string email, string telefono, string celular, string nextel, string msn, int idusuario)
        {
            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosUsuario servUsuarios = (IServiciosUsuario)ctx.GetObject("ServiciosUsuario");

            // The database update and the session copy share one try block. An exception in the
            // session step still returns success:false, even though the database update has
            // already run by then.
            try
            {
                servUsuarios.ActualizarDatosUsuario(email, telefono, celular, nextel, msn, idusuario);

                Usuario datosUsuario = (KioskoSuperNOMINA.Core.Usuario)JsonManager.ConvertJsonToObject(typeof(KioskoSuperNOMINA.Core.Usuario), sm.UsuarioJSON);
                datosUsuario.Email = email;
                datosUsuario.Telefono = telefono;
                datosUsuario.Celular = celular;
                datosUsuario.Nextel = nextel;
                datosUsuario.MSN = msn;

                sm.UsuarioJSON = JsonManager.ConvertObjectToJSON(datosUsuario, "");

            }
            catch
            {
                return new JsonDataResult("{success:false, message:'Ocurrio un error al actualizar los datos'}");
            }

            return new JsonDataResult("{success:true}");

        }
        /// <summary>
        /// Saves a user sent as JSON. The user is inserted when its Id is 0 and updated otherwise,
        /// and the employee record supplies the display name.
        /// </summary>
        [VelleLio.Base.ActionFilters.SessionPerRequestFilter]
        public ActionResult CrearUsuarioSL(string objUsuario)
        {

            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosUsuario servicios = (IServiciosUsuario)ctx.GetObject("ServiciosUsuario");
            IServiciosPerfil perfiles = (IServiciosPerfil)ctx.GetObject("ServiciosPerfil");
            KioskoSuperNOMINA.Core.Usuario usuario = null;
            usuario = (KioskoSuperNOMINA.Core.Usuario)JsonManager.ConvertJsonToObject(typeof(KioskoSuperNOMINA.Core.Usuario), objUsuario);
            



            
            IServiciosEmpleado servEmpleados = (IServiciosEmpleado)ctx.GetObject("ServiciosEmpleado");
            // The employee is looked up by the user's Clave, and its name replaces the user's name
            // only when it is not null.
            Empleado emp = servEmpleados.BuscarEmpleadoPorClave(usuario.Clave);
            
            usuario.Estatus = 1;
            if (emp.Nombre != null)
            {
                usuario.Nombre = emp.Nombre;
            }
  
            // New users always get the configured employee profile, so whatever profile the client
            // sent is not kept for inserts.
            if (usuario.Id == 0)
            {
                usuario.Perfil = perfiles.ObtenerPerfilEmpleado();
            }
            string success = "true";
            string sMensaje = "";

            bool demo = Convert.ToBoolean(int.Parse(ConfigurationManager.AppSettings["EsDemo"]));
            if (!demo)
            {
                if (usuario.Id == 0)
                {

                    usuario.Perfil = perfiles.ObtenerPerfilEmpleado();
                    servicios.Save(usuario);

                    sMensaje = "El Usuario ha quedado registrado.";
                }
                else
                {
                    servicios.Update(usuario);
                    sMensaje = "Tus Datos han quedado actualizados.";
                }

                // The saved user becomes the session user right away, so later actions see the new
                // Id without another login.
                sm.UsuarioJSON = JsonManager.ConvertObjectToJSON(usuario, null);
            }
            else
            {
                sm.UsuarioDemoJSON = JsonManager.ConvertObjectToJSON(usuario, null);
            }
            return new JsonDataResult("{success:" + success + ",message:'" + sMensaje + "'}");
        }

        /// <summary>
        /// Logs in with employee number and password. Supervisors, demo users and employees each
        /// take their own path, and the resulting user is left in UsuarioJSON.
        /// </summary>
        [VelleLio.Base.ActionFilters.SessionPerRequestFilter]
        public ActionResult LoginUsuario(int clave, string password)
        {
            string success = "true";
            string mensaje = "";
            VerificarBaseDatos();

            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosUsuario servUsuarios = (IServiciosUsuario)ctx.GetObject("ServiciosUsuario");


            KioskoSuperNOMINA.Core.Usuario usuario = new KioskoSuperNOMINA.Core.Usuario();
            usuario.Clave = clave;
            usuario.Password = password;
            
            usuario.EsSupervisor = false;
            // Supervisor status is decided by the static model helper from the typed credentials,
            // before any database lookup.
            usuario.EsSupervisor = KioskoSuperNOMINA.Web.Models.ServiciosUsuario.VerificaUsuarioSupervisor(usuario);

            bool demo = Convert.ToBoolean(int.Parse(ConfigurationManager.AppSettings["EsDemo"]));
            // In demo mode every non-supervisor becomes the stored user with Clave 1. The name is
            // shown as "Usuario Demo" and contact fields are blanked, so no real contact data
            // reaches the demo screens.
            if (demo && !usuario.EsSupervisor)
            {
                usuario.Clave = 1;
                usuario = servUsuarios.ObtenerUsuarioPorClave(usuario);
                usuario.Nombre = "Usuario Demo";
                usuario.Celular = "";
                usuario.Email = "";
                usuario.MSN = "";
                usuario.Nextel = "";
                usuario.Telefono = "";
            }
            else
            {
                if (!string.IsNullOrEmpty(sm.currentDataBase)&& !usuario.EsSupervisor)
                {
                    
                    IServiciosEmpleado servEmpleados = (IServiciosEmpleado)ctx.GetObject("ServiciosEmpleado");
                    IServiciosLog logServicios = (IServiciosLog)ctx.GetObject("ServiciosLog");
                    // ValidaUsuario returns the stored user for matching credentials. The code
                    // treats Id 0 or an Estatus other than 1 as a failed login.
                    usuario = servUsuarios.ValidaUsuario(usuario);

                    if (usuario.Id != 0 && usuario.Estatus == 1)
                    {
                        // The session id is set as soon as the credentials pass, before the
                        // employment check below can reject the login.
                        sm.idUsuario = usuario.Clave.ToString();
                        Empleado empleado = new Empleado();
                        empleado.Clave = clave;
                        if (servEmpleados.VerificaEmpleadoVigente(empleado))
                        {
                            if (!usuario.EsSupervisor)
                            {
                                // Each successful employee login writes a log row with the user's
                                // Clave, name, the time and the client address from REMOTE_ADDR,
                                // under the screen name "Login".
                                Log log = new Log();
                                log.IdUsuario = usuario.Clave;
                                log.Fecha = DateTime.Now;
                                log.Ip = HttpContext.Request.ServerVariables["REMOTE_ADDR"];
                                log.NombreUsuario = usuario.Nombre;
                                log.Pantalla = "Login";
                                log.Descripcion = "Accesó al Kiosko.";
                                logServicios.Save(log);
                            }
                        }
                        else
                        {
                            success = "false";
                            mensaje = "Empleado dado de baja.";
                        }
                    }
                    else
                    {
                        success = "false";
                        mensaje = "Usuario no válido o la contraseña no es correcta.";
                    }
                }
                else
                {
                    // A supervisor with no database still succeeds here, because the supervisor is
                    // the one who must configure it.
                    if (!usuario.EsSupervisor)
                    {
                        success = "false";
                        mensaje = "No se ha creado una Base de Datos.";
                    }
                }
            }
            // The user is stored whatever the outcome, so a failed attempt replaces the previous
            // session user with the object the checks produced.
            sm.UsuarioJSON = JsonManager.ConvertObjectToJSON(usuario, null);

            return new JsonDataResult("{success:" + success + ",mensaje:'" + mensaje + "'}");
        }

        /// <summary>
        /// JSON variant of LoginUsuario with the same branches. It also records claveEmpleado in
        /// the ASP.NET session on success and returns the user itself.
        /// </summary>
        [VelleLio.Base.ActionFilters.SessionPerRequestFilter]
        public ActionResult LoginUsuarioSL(string objUsuario)
        {
            string success = "true";
            string mensaje = "";
            VerificarBaseDatos();

            IApplicationContext ctx = ContextRegistry.GetContext();

            KioskoSuperNOMINA.Core.Usuario usuario = (KioskoSuperNOMINA.Core.Usuario)JsonManager.ConvertJsonToObject(typeof(KioskoSuperNOMINA.Core.Usuario), objUsuario);

            usuario.EsSupervisor = KioskoSuperNOMINA.Web.Models.ServiciosUsuario.VerificaUsuarioSupervisor(usuario);

            bool demo = Convert.ToBoolean(int.Parse(ConfigurationManager.AppSettings["EsDemo"]));
            if (demo && !usuario.EsSupervisor)
            {

                IServiciosUsuario servUsuarios = (IServiciosUsuario)ctx.GetObject("ServiciosUsuario");
                usuario.Clave = 1;
                usuario = servUsuarios.ObtenerUsuarioPorClave(usuario);
                usuario.Nombre = "Usuario Demo";
                usuario.Celular = "";
                usuario.Email = "";
                usuario.MSN = "";
                usuario.Nextel = "";
                usuario.Telefono = "";
            }
            else
            {
                if (!string.IsNullOrEmpty(sm.currentDataBase) && !usuario.EsSupervisor)
                {

                    IServiciosUsuario servUsuarios = (IServiciosUsuario)ctx.GetObject("ServiciosUsuario");
                    IServiciosEmpleado servEmpleados = (IServiciosEmpleado)ctx.GetObject("ServiciosEmpleado");
                    IServiciosLog logServicios = (IServiciosLog)ctx.GetObject("ServiciosLog");
                    usuario = servUsuarios.ValidaUsuario(usuario);
                    
                    if (usuario.Id != 0 && usuario.Estatus == 1)
                    {
                        sm.idUsuario = usuario.Clave.ToString();
                        Empleado empleado = new Empleado();
                        // The employment check uses the Clave returned by ValidaUsuario, not a
                        // separate parameter as in LoginUsuario.
                        empleado.Clave = usuario.Clave;
                        if (servEmpleados.VerificaEmpleadoVigente(empleado))
                        {
                            if (!usuario.EsSupervisor)
                            {
                                Log log = new Log();
                                log.IdUsuario = usuario.Clave;
                                log.Fecha = DateTime.Now;
                                log.Ip = HttpContext.Request.ServerVariables["REMOTE_ADDR"];
                                log.NombreUsuario = usuario.Nombre;
                                log.Pantalla = "Login";
                                log.Descripcion = "Accesó al Kiosko.";
                                logServicios.Save(log);
                            }
                        }
                        else
                        {
                            success = "false";
                            mensaje = "Empleado dado de baja.";
                        }
                    }
                    else
                    {
                        success = "false";
                        mensaje = "Usuario no válido o la contraseña no es correcta.";
                    }
                }
                else
                {
                    if (!usuario.EsSupervisor)
                    {
                        success = "false";
                        mensaje = "No se ha creado una Base de Datos.";
                    }
                    
                }
            }
            sm.UsuarioJSON = JsonManager.ConvertObjectToJSON(usuario, null);
            // success only ever holds "true" or "false", so Boolean.Parse cannot fail.
            // VerificarConexion reads the claveEmpleado entry set here.
            if (Boolean.Parse(success))
            {
                Session.Add("claveEmpleado", usuario.Clave);
            }

            return new JsonDataResult("{success:" + success + ", message:'" + mensaje + "', ObjUsuario:" + JsonManager.ConvertObjectToJSON(usuario, null) + "}");
            
        }

        /// <summary>
        /// Lets the client ask whether its session still holds a logged-in employee. It returns the
        /// stored Clave as the message, or success:false once the entry is gone, e.g. after Salir
        /// cleared the session.
        /// </summary>
        public ActionResult VerificarConexion()
        {
            if (Session["claveEmpleado"] == null)
            {
                return new JsonDataResult("{success:false}");
            }
            else
            {
                return new JsonDataResult("{success:true, message:'" + Session["claveEmpleado"].ToString() + "'}");
            }
        }


        /// <summary>
        /// Returns success:false only when the company's trimmed name equals one specific literal.
        /// With no company, or any other name, it returns true.
        /// </summary>
        [VelleLio.Base.ActionFilters.SessionPerRequestFilter]
        public ActionResult HabilitarBeneficios()
        {
            string success = "true";

            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosEmpresa empServicios = (IServiciosEmpresa)ctx.GetObject("ServiciosEmpresa");
            Empresa empresa = empServicios.ObtenerEmpresa();                
            if (empresa != null)
            {
                if (empresa.Nombre.Trim() == "SOLNOTO SERVICIOS S. DE R.L. DE C.V.")
                {
                    success = "false";
                }
            }
            return new JsonDataResult("{success:" + success + "}");
        }

        /// <summary>
        /// Stores the client computer's identifier in the session; ObtenerGUID reads it back.
        /// </summary>
        public ActionResult GuardarGUID(string guid)
        {
            sm.APPCOMPUTERID = guid;
            return new JsonDataResult("{success:true}");
        }

        /// <summary>
        /// Reports demo mode from the EsDemo setting under the esDemo key. success is always true,
        /// and a bad setting throws before any reply is built.
        /// </summary>
        public ActionResult VerificaDemo()
        {
            string success = "true";
            bool demo = Convert.ToBoolean(int.Parse(ConfigurationManager.AppSettings["EsDemo"]));

            string esDemo = "true";
            if (!demo) esDemo = "false";

            return new JsonDataResult("{success:" + success + ",esDemo:" + esDemo + "}");
        }
        #endregion

        #region servicios PRIMERPAGINA
        public ActionResult PrimerPagina()
        {
            return View();
        }

        /// <summary>
        /// Used by the first page to decide what to show. With no usable database (count 0) it
        /// loads the supervisor from the model and marks it as supervisor in UsuarioJSON, so
        /// CargarMenu builds the supervisor menu and setup can begin.
        /// </summary>
        public ActionResult VerificaBD()
        {
            string success = "true";

            int baseDatos = this.VerificarBaseDatos();

            KioskoSuperNOMINA.Core.Usuario usuario = new KioskoSuperNOMINA.Core.Usuario();
            if (baseDatos == 0)
            {
                usuario = KioskoSuperNOMINA.Web.Models.ServiciosUsuario.ObtenerSupervisor();
                usuario.EsSupervisor = true;
                sm.UsuarioJSON = JsonManager.ConvertObjectToJSON(usuario, null);
            }

            return new JsonDataResult("{success:" + success + ",baseDatos:" + baseDatos + "}");
        }
        #endregion


        #region Servicios INDEX
        /// <summary>
        /// Verifica que la BD exista
        /// </summary>
        /// <returns>0: no ha sido creada, 1: proceso exitoso</returns>
        public int VerificarBaseDatos()
        {
            // ConfigController is used here only as a helper to read the database list and build
            // the session factory.
            ConfigController oConfig = new ConfigController();
            IApplicationContext ctx = ContextRegistry.GetContext();


            // Each entry of the config XML describes one database connection. Only a list with
            // exactly one entry is acted on; a list with more entries is returned as its count
            // without building anything.
            System.Collections.Generic.IList<BaseDatosXML> baseDatosXMLCollection = oConfig.ObtenerListaBasesDeDatosXML();

            if (baseDatosXMLCollection.Count == 1)
            {
                BaseDatosXML baseDatosXML = baseDatosXMLCollection[0];

                // Crear la nhsession
                oConfig.CrearNHSessionFactory(baseDatosXML.Login, baseDatosXML.Password, baseDatosXML.Servidor, baseDatosXML.Nombre);

                VelleLio.Infraestructure.Core.BaseDatos currentDatabase =
                    new VelleLio.Infraestructure.Core.BaseDatos();

                // The XML keeps login and password base64-encoded. They are decoded for the
                // existence and version checks, while CrearNHSessionFactory above received them
                // still encoded.
                currentDatabase.Login = EncryptionHelper.Base64Decode(baseDatosXML.Login);
                currentDatabase.Password = EncryptionHelper.Base64Decode(baseDatosXML.Password);
                currentDatabase.Servidor = baseDatosXML.Servidor;
                currentDatabase.NombreBaseDatos = baseDatosXML.Nombre;

                VelleLio.Infraestructure.Core.BusinessInterfaces.IServiciosBaseDatos servBaseDatos =
                    (VelleLio.Infraestructure.Core.BusinessInterfaces.IServiciosBaseDatos)
                        ctx.GetObject("ServiciosBaseDatos");

                if (servBaseDatos.ExisteBaseDatos(currentDatabase))
                {
                    currentDatabase.VersionActual = servBaseDatos.ObtenerVersionBaseDatos(currentDatabase);


                    // Versions are compared as decimals, so both strings must convert with the
                    // current culture. For example a database at "1.005" and an assembly at
                    // "1.010" compare as 1.005 < 1.010, which triggers the repair.
                    decimal versionBaseDatosActual = Convert.ToDecimal(currentDatabase.VersionActual);
                    decimal versionActualApp = Convert.ToDecimal(Tools.GetAssemblyVersion());

                    if (versionBaseDatosActual < versionActualApp)
                    {
                        // The target version is set before RepararBaseDatos runs, so the repair
                        // receives the version it should bring the database to.
                        currentDatabase.VersionActual = Tools.GetAssemblyVersion();
                        servBaseDatos.RepararBaseDatos(currentDatabase, false, 0, null);
                        try
                        {
                            // Runs the mail account query against the repaired database. Its
                            // result is discarded and any exception is ignored, so a failure there
                            // does not stop the check.
                            this.ObtenerCuentasCorreo();
                        }
                        catch (Exception){}

                    }
                }
                else
                {
                    // When the configured database does not exist on the server, the list is
                    // replaced by an empty one so the method returns 0, just as if nothing were
                    // configured.
                    baseDatosXMLCollection = new List<BaseDatosXML>();
                }
                
            }


            // The assembly description is refreshed on every call, whatever the outcome.
            sm.AssemblyDescription = Tools.GetAssemblyDescription();


            return baseDatosXMLCollection.Count;
        }

        /// <summary>
        /// Verifica que la BD exista NN
        /// </summary>
        /// <returns>0: no ha sido creada, 1: proceso exitoso</returns>
        public int VerificarBaseDatosSL(string usuario, string contrasena, string servidor, string baseDatos)
        {
            // Works like VerificarBaseDatos, but the connection comes from the parameters instead
            // of the config XML. The factory is built only once the database is known to exist.
            ConfigController oConfig = new ConfigController();
            IApplicationContext ctx = ContextRegistry.GetContext();

            int resultado = 0;
            Assembly assembly = Assembly.GetExecutingAssembly();
            // The version string is the major number, a dot, then the minor number padded to three
            // digits. For example 2.5 gives "2.005" and 2.12 gives "2.012", so the decimal
            // comparison below orders minors correctly up to 999.
            string sVersion = assembly.GetName().Version.Major + "." + assembly.GetName().Version.Minor.ToString("00#");

            VelleLio.Infraestructure.Core.BaseDatos currentDatabase =
                    new VelleLio.Infraestructure.Core.BaseDatos();

            currentDatabase.Login = EncryptionHelper.Base64Decode(usuario);
            currentDatabase.Password = EncryptionHelper.Base64Decode(contrasena);
            currentDatabase.Servidor = servidor;
            currentDatabase.NombreBaseDatos = baseDatos;

            VelleLio.Infraestructure.Core.BusinessInterfaces.IServiciosBaseDatos servBaseDatos =
                (VelleLio.Infraestructure.Core.BusinessInterfaces.IServiciosBaseDatos)
                    ctx.GetObject("ServiciosBaseDatos");

            // A missing database leaves resultado at 0, with no factory built and no repair
            // attempted.
            if (servBaseDatos.ExisteBaseDatos(currentDatabase))
            {
                resultado = 1;
                oConfig.CrearNHSessionFactory(usuario, contrasena, currentDatabase.Servidor, currentDatabase.NombreBaseDatos);
                currentDatabase.VersionActual = servBaseDatos.ObtenerVersionBaseDatos(currentDatabase);
                decimal versionBaseDatosActual = Convert.ToDecimal(currentDatabase.VersionActual);
                decimal versionActualApp = Convert.ToDecimal(sVersion);

                if (versionBaseDatosActual < versionActualApp)
                {
                    currentDatabase.VersionActual = sVersion;
                    // The repair is called with true as its second argument here, where
                    // VerificarBaseDatos passes false.
                    servBaseDatos.RepararBaseDatos(currentDatabase, true, 0, null);
                    try
                    {
                        this.ObtenerCuentasCorreo();
                    }
                    catch (Exception) { }

                }
            }

            sm.AssemblyDescription = Tools.GetAssemblyDescription();
            return resultado;
        }


        

        

   

        /// <summary>
        /// Verificar si existe el directorio y la carpeta de configura. si no existe se crean
        /// </summary>
        public void VerificarArchivosCreados()
        {
            // A forced collection runs before touching the config files, as also happens at the
            // start of the download actions.
            GC.Collect();

            string sPath = AppDomain.CurrentDomain.BaseDirectory.ToString();
            string sPathConfig = sPath + @"Config\";

            // The global config file is created by the model only when it is missing; an existing
            // one is not touched.
            if (!System.IO.File.Exists(sPathConfig + @"ConfiguracionGlobal.config"))
            {
                 KioskoSuperNOMINA.Web.Models.ServiciosUsuario.CrearModificarArchivoConfiguracionGlobal("");
            }

            // The template and profile models check their own configuration on each call.
            KioskoSuperNOMINA.Web.Models.ServiciosPlantillaReporte.VerificiaConfiguracion();
            KioskoSuperNOMINA.Web.Models.ServiciosPerfil.VerificiaConfiguracion();

            
            // Almacen holds stored receipt archives, Temp receives generated downloads and
            // extracted files, and Archivos is a third work folder. All are relative to the
            // application base directory, which ends in a backslash.
            if (!System.IO.Directory.Exists(sPath + @"Almacen"))
            {
                System.IO.Directory.CreateDirectory(sPath + @"Almacen");
            }

            if (!System.IO.Directory.Exists(sPath + @"Temp"))
            {
                System.IO.Directory.CreateDirectory(sPath + @"Temp");
            }


            if (!System.IO.Directory.Exists(sPath + @"Archivos"))
            {
                System.IO.Directory.CreateDirectory(sPath + @"Archivos");
            }
        }

        /// <summary>
        /// Builds the toolbar as a JavaScript array literal rather than JSON, since the items carry
        /// handler functions. It is returned as text/plain for the client to evaluate. The session
        /// user must already be in UsuarioJSON.
        /// </summary>
        [VelleLio.Base.ActionFilters.SessionPerRequestFilter]
        public ActionResult CargarMenu()
        {
            KioskoSuperNOMINA.Core.Usuario usuario = 
                (KioskoSuperNOMINA.Core.Usuario)JsonManager.ConvertJsonToObject
                (typeof(KioskoSuperNOMINA.Core.Usuario), sm.UsuarioJSON);

            StringBuilder sb = new StringBuilder();
            string contenido = "{ text:\"Espacio\" }";
            string sep = ",";
            string sCalc = "{ handler: function() { Calc(); }, text: \"\", iconCls: \"x-tbar-sc\", tooltip: \"Calculadora\"}";
            // Most handlers reach into the iframe with id workspaceNew and call code in its
            // window, so they work only while that frame holds a page exposing these namespaces.
            string sSalir = "{ handler: function() { document.getElementById(\"workspaceNew\").contentWindow.CommonVarsNameSpace.cerrarVentana();location.href = \"../Home/Login\"; }, text: \"Salir\", iconCls: \"x-tbar-out\", id: \"btn_salir_tb\"}";
            sb.Append("[");
            // Both menus share the same layout: two action buttons, Salir, a spacer text item, the
            // calculator and a help button. Only the actions and the help page differ.
            if (!usuario.EsSupervisor)
            {
                // For employees, Salir first asks Ext.Recibos.fx.botonSalir(). It only closes the
                // window and returns to the login page when that call returns a truthy value.
                sSalir = "{ handler: function() { if(document.getElementById(\"workspaceNew\").contentWindow.Ext.Recibos.fx.botonSalir()){ document.getElementById(\"workspaceNew\").contentWindow.CommonVarsNameSpace.cerrarVentana(); location.href = \"../Home/Login\"; } }, text: \"Salir\", iconCls: \"x-tbar-out\", id: \"btn_salir_tb\"}";
                sb.Append(elementoMenu("Ext.Recibos.fx.crearUsuario()", "Enviar Correo", "x-tbar-impuestos", "btn_enviar_solicitud_tb"));
                sb.Append(sep);
                sb.Append(elementoMenu("Ext.Recibos.fx.cambiarPassword()", "Cambiar Contraseña", "x-tbar-captura-movimientos", "btn_cambiar_password_tb"));
                sb.Append(sep);
                sb.Append(sSalir);
                sb.Append(sep);
                sb.Append(contenido);
                sb.Append(sep);
                sb.Append(sCalc);
                sb.Append(sep);

                sb.Append(mostrarAyudaMenu("AyudaSN11-05SegundaPantallaKiosko.htm"));
            }
            else
            {
                sb.Append(elementoMenu("Ext.Supervisor.fx.imprimirConfiguracion()", "Imprimir Configuración", "x-tbar-database-table", "btn_imprimir_configuracion_tb")); 
                sb.Append(sep); 
                sb.Append(elementoMenu("Ext.Supervisor.fx.imprimirBitacora()", "Imprimir Bitácora", "x-tbar-database-table", "btn_imprimir_bitacora_tb"));
                sb.Append(sep);
                sb.Append(sSalir);
                sb.Append(sep);
                sb.Append(contenido);
                sb.Append(sep);
                sb.Append(sCalc);
                sb.Append(sep);
                sb.Append(mostrarAyudaMenu("AyudaSN11-03ConfiguracionKiosko.htm"));
            }
            sb.Append("]");


           



            return Content(sb.ToString(), "text/plain");
        }

        /// <summary>
        /// Builds a help button that opens the given page through CommonVarsNameSpace.mostrarAyuda
        /// in the panel_principal panel. The page name is inserted inside double quotes with no
        /// escaping.
        /// </summary>
        private string mostrarAyudaMenu(string pagina)
        {
            return "{ handler: function() { CommonVarsNameSpace.mostrarAyuda(\"" + pagina + "\", \"panel_principal\"); }, text: \"\", iconCls: \"x-tbar-help\", tooltip: \"Mostrar Ayuda\"}";
        }

        /// <summary>
        /// Funcion is pasted into the handler body as raw code, so it must be a complete call
        /// expression such as "Ext.Supervisor.fx.imprimirBitacora()". Texto, Icono and Id go inside
        /// double quotes without escaping, so they must not contain a double quote.
        /// </summary>
        private string elementoMenu(string Funcion, string Texto, string Icono, string Id)
        {               
                                    
            return "{ handler: function() { document.getElementById(\"workspaceNew\").contentWindow."+ Funcion +" },  leaf:true, text: \"" + Texto + "\",  iconCls: \"" + Icono  + "\",  id: \"" + Id  + "\" }";
        }

        public StringBuilder ConstruirSubmenus(StringBuilder sb, ISet<Menu> subMenus)
        {
            return sb;
        }



        /// <summary>
        /// Returns the label for the employee-number field. "Número de Asociado" is used when the
        /// company's trimmed name equals one specific literal, and "Número de Empleado" otherwise,
        /// including when no company exists.
        /// </summary>
        [VelleLio.Base.ActionFilters.SessionPerRequestFilter]
        public ActionResult ObtenerNombreEtiqueEmpleado()
        {
            string nombreEtiqueta = "Número de Empleado";

            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosEmpresa empServicios = (IServiciosEmpresa)ctx.GetObject("ServiciosEmpresa");
            Empresa empresa = empServicios.ObtenerEmpresa();
            if (empresa != null)
            {
                if (empresa.Nombre.Trim() == "SOLNOTO SERVICIOS S. DE R.L. DE C.V.")
                {
                    nombreEtiqueta = "Número de Asociado";
                }
            }
            return new JsonDataResult("{success:true,nombreEtiqueta:'" + nombreEtiqueta + "'}");
        }

        /// <summary>
        /// Same label logic as above, but the label is returned under the message key instead of
        /// nombreEtiqueta.
        /// </summary>
        [VelleLio.Base.ActionFilters.SessionPerRequestFilter]
        public ActionResult ObtenerNombreEtiqueEmpleadoSL()
        {
            string nombreEtiqueta = "Número de Empleado";

            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosEmpresa empServicios = (IServiciosEmpresa)ctx.GetObject("ServiciosEmpresa");
            Empresa empresa = empServicios.ObtenerEmpresa();
            if (empresa != null)
            {
                if (empresa.Nombre.Trim() == "SOLNOTO SERVICIOS S. DE R.L. DE C.V.")
                {
                    nombreEtiqueta = "Número de Asociado";
                }
            }
            return new JsonDataResult("{success:true,message:'" + nombreEtiqueta + "'}");
        }


        /// <summary>
        /// Packs the current receipt into a zip under Temp and returns its relative URL. It needs
        /// ReciboActualJSON from a receipt action.
        /// </summary>
        public ActionResult DescargarComprobantesSL()
        {
            GC.Collect();
            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosRecibo servRecibo = (IServiciosRecibo)ctx.GetObject("ServiciosRecibo");
            KioskoSuperNOMINA.Web.Models.ServiciosPlantillaReporte servPlantilla = new KioskoSuperNOMINA.Web.Models.ServiciosPlantillaReporte();
            KioskoSuperNOMINA.Core.Recibo reciboActual = (KioskoSuperNOMINA.Core.Recibo)JsonManager.ConvertJsonToObject(typeof(KioskoSuperNOMINA.Core.Recibo), sm.ReciboActualJSON);

            string success = "true";

            // A receipt counts as electronic only when it carries XML and a report template with a
            // non-empty name is configured. Otherwise it is printed with rptRecibo and no XML goes
            // into the archive.
            bool esReciboElectronico = (string.IsNullOrEmpty(reciboActual.XML) || string.IsNullOrEmpty(servPlantilla.ObtenerPlantilla().Nombre)) ? false : true;

            string path = AppDomain.CurrentDomain.BaseDirectory.ToString() + @"Temp\";
            string sLink = "";
            if (esReciboElectronico)
            {
                // The base name is EmisorRFC_ReceptorRFC_day-name for electronic receipts and
                // RFC_period number_day-name otherwise. The same base name is used for the .xml,
                // the .pdf and the .zip.
                sLink = String.Format("{0}_{1}_{2}", reciboActual.EmisorRFC, reciboActual.ReceptorRFC,
                    Tools.ObtenerNombreArchivoHoy());
            }
            else
            {
                sLink = String.Format("{0}_{1}_{2}", reciboActual.Empleado.RFC, reciboActual.PeriodoNumero, Tools.ObtenerNombreArchivoHoy());
            }

            



            // The returned path uses forward slashes and is relative to the site root, while files
            // are written using the physical Temp path.
            string mensaje = string.Format("Temp/{0}.zip", sLink);

            //Exportar a PDF

            ActiveReport reporte = new ActiveReport();

            if (esReciboElectronico)
            {
                reporte = (ActiveReport)servRecibo.ObtenerReporteRecibo();
            }
            else
            {
                // The printed receipt's report is bound to a one-item list holding the current
                // receipt.
                reporte = (ActiveReport)(new KioskoSuperNOMINA.Web.Reports.rptRecibo() { DataSource = new System.Collections.Generic.List<KioskoSuperNOMINA.Core.Recibo>() { reciboActual } });
            }


            if (esReciboElectronico)
            {
                // A leftover XML with the same name is removed before the current XML text is
                // written.
                if (System.IO.File.Exists(path + sLink + ".xml"))
                {
                    System.IO.File.Delete(path + sLink + ".xml");
                }

                StreamWriter sw = new StreamWriter(path + sLink + ".xml");
                sw.Write(reciboActual.XML);
                sw.Flush();
                sw.Close();
                sw.Dispose();
            }

            // The report must run before export, because PdfExport writes the document the run
            // produced.
            reporte.Run();

            PdfExport pdf = new PdfExport();

            // FileMode.Create truncates any existing PDF of the same name.
            Stream file = new FileStream(path + sLink + ".pdf",
                FileMode.Create, FileAccess.ReadWrite);
            pdf.Export(reporte.Document, file);
            file.Flush();
            file.Position = 0;
            file.Close();
            file.Dispose();


            ZipFile zip = new ZipFile(path + sLink + ".zip");

            if (esReciboElectronico)
            {
                // An empty directory argument puts each file at the root of the archive.
                zip.AddFile(path + sLink + ".xml", "");
            }

            zip.AddFile(path + sLink + ".pdf", "");

            zip.Save();
            zip.Dispose();

            if (esReciboElectronico)
            {
                // Only the zip stays in Temp; the loose XML and PDF are deleted once they are
                // inside it.
                System.IO.File.Delete(path + sLink + ".xml");
            }

            System.IO.File.Delete(path + sLink + ".pdf");

            return new JsonDataResult("{success:" + success + ",message:'" + mensaje + "'}");
        }

        /// <summary>
        /// Serves a receipt stored under Almacen. The stored zip is copied into a new Temp folder
        /// and unpacked there, and the path of a PDF with the receipt's file name is returned.
        /// </summary>
        public ActionResult ObtenerURLReciboElectronico()
        {
            GC.Collect();
            KioskoSuperNOMINA.Core.Recibo reciboActual = (KioskoSuperNOMINA.Core.Recibo)JsonManager.ConvertJsonToObject(typeof(KioskoSuperNOMINA.Core.Recibo), sm.ReciboActualJSON);

            string success = "true";

            string path = AppDomain.CurrentDomain.BaseDirectory.ToString() + @"Temp\";
            // The day-name from the tools helper names both the working folder and the copied zip,
            // and also the fallback name in mensaje.
            string sFecha = VelleLio.Base.Utils.Tools.ObtenerNombreArchivoHoy();
            string mensaje = "Comprobantes_" + sFecha + ".zip";

   
            // Ruta is joined directly to NombreArchivo, so it must end in a backslash when it
            // names a folder. For example Ruta "Lote1\" and NombreArchivo "R01" give
            // Almacen\Lote1\R01.zip.
            if (reciboActual.Ruta != "")
            {
                if (System.IO.File.Exists(AppDomain.CurrentDomain.BaseDirectory.ToString() + @"Almacen\" + reciboActual.Ruta +  reciboActual.NombreArchivo + ".zip"))
                {
                    ZipFile zip;
                    GC.Collect();

                    System.IO.Directory.CreateDirectory(path + sFecha);
                    string rutaOriginal = AppDomain.CurrentDomain.BaseDirectory.ToString() + @"Almacen\" + reciboActual.Ruta + reciboActual.NombreArchivo + ".zip";
                    System.IO.File.Copy(rutaOriginal, path + sFecha + @"\" + sFecha +".zip");
                    zip = new ZipFile(path + sFecha + @"\" + sFecha+ ".zip");

                    zip.ExtractAll(path + sFecha + @"\");
                    // The returned path assumes the archive contains NombreArchivo.pdf at its
                    // root; this method does not check that it was extracted.
                    mensaje = @"Temp/" + sFecha + @"/" + reciboActual.NombreArchivo + ".pdf";

                }
                else
                {
                    success = "false";
                    mensaje="El Archivo no se encuentra en el servidor.";
                }
            }
            else
            {
                success = "false";
                mensaje="El Archivo no se encuentra en el servidor.";
            }

  

            return new JsonDataResult("{success:" + success + ",message:'" + mensaje + "'}");
        }

        #endregion

        #region servicios RECIBOS

        /// <summary>
        /// Plain view for the receipts screen; the receipt data comes from the JSON actions below.
        /// </summary>
        public ActionResult Recibos()
        {
            return View();
        }
        #region Métodos de SL
        /// <summary>
        /// Loads the session user's receipts into Usuario.Recibos and stores the user back. It then
        /// makes the last receipt in the list the current one, which MostrarRecibo pages from.
        /// </summary>
        [VelleLio.Base.ActionFilters.SessionPerRequestFilter]
        public ActionResult ObtenerRecibos()
        {
            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosRecibo serv = (IServiciosRecibo)ctx.GetObject("ServiciosRecibo");
            IServiciosLog Serv = (IServiciosLog)ctx.GetObject("ServiciosLog");

            string success = "true";
            string mensaje = "";


            KioskoSuperNOMINA.Core.Usuario Usuario =
                   (KioskoSuperNOMINA.Core.Usuario)JsonManager.ConvertJsonToObject
                   (typeof(KioskoSuperNOMINA.Core.Usuario), sm.UsuarioJSON);

            Usuario.Recibos = serv.ObtenerRecibos(Usuario);

            sm.UsuarioJSON = JsonManager.ConvertObjectToJSON(Usuario, null);

            // With no receipts, a blank Recibo becomes the current receipt, so later actions still
            // find something in ReciboActualJSON.
            KioskoSuperNOMINA.Core.Recibo reciboActual = new Core.Recibo();

            if (Usuario.Recibos.Count > 0)
            {
                reciboActual = Usuario.Recibos[Usuario.Recibos.Count - 1];

                // A log row is written only when receipts were found, with the count in its text.
                // No client address is recorded here.
                Log log = new Log();
                log.IdUsuario = Usuario.Clave;
                log.NombreUsuario = Usuario.Nombre;                
                log.Pantalla = "Recibos";                
                log.Fecha = DateTime.Now;
                log.Descripcion = "Se Obtuvieron " + Usuario.Recibos.Count.ToString() + " recibos.";

                Serv.Save(log);
            }

            sm.ReciboActualJSON = JsonManager.ConvertObjectToJSON(reciboActual, null);

            return new JsonDataResult("{success:" + success + ",mensaje:'" + mensaje +
                 "',entRecibo:" + JsonManager.ConvertObjectToJSON(reciboActual, string.Empty) + "}");

        }

        /// <summary>
        /// Same load as ObtenerRecibos, returning the current receipt as bare JSON.
        /// </summary>
        [VelleLio.Base.ActionFilters.SessionPerRequestFilter]
        public ActionResult ObtenerRecibosSL()
        {
            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosRecibo serv = (IServiciosRecibo)ctx.GetObject("ServiciosRecibo");
            IServiciosLog Serv = (IServiciosLog)ctx.GetObject("ServiciosLog");

            KioskoSuperNOMINA.Core.Usuario Usuario =
                   (KioskoSuperNOMINA.Core.Usuario)JsonManager.ConvertJsonToObject
                   (typeof(KioskoSuperNOMINA.Core.Usuario), sm.UsuarioJSON);

            Usuario.Recibos = serv.ObtenerRecibos(Usuario);

            sm.UsuarioJSON = JsonManager.ConvertObjectToJSON(Usuario, null);

            KioskoSuperNOMINA.Core.Recibo reciboActual = new Core.Recibo();

            if (Usuario.Recibos.Count > 0)
            {
                reciboActual = Usuario.Recibos[Usuario.Recibos.Count - 1];
                Log log = new Log();
                log.IdUsuario = Usuario.Clave;
                log.NombreUsuario = Usuario.Nombre;
                log.Pantalla = "Recibos";
                log.Fecha = DateTime.Now;
                log.Descripcion = string.Format("Se Obtuvieron {0} recibos.", Usuario.Recibos.Count.ToString());

                Serv.Save(log);
            }
            else
            {
                // When no receipt exists, the blank receipt is given the company record so the
                // returned object still carries company data.
                IServiciosEmpresa empresaServ = (IServiciosEmpresa)ctx.GetObject("ServiciosEmpresa");
                Empresa empresa = empresaServ.ObtenerEmpresa();

                reciboActual.Empresa = empresa;

            }

            sm.ReciboActualJSON = JsonManager.ConvertObjectToJSON(reciboActual, null);

            return new JsonDataResult(JsonManager.ConvertObjectToJSON(reciboActual, null));

        }
        #endregion
        /// <summary>
        /// Moves through the session user's receipts. tipoRecibo is 0 first, 1 previous, 2 next and
        /// 3 last, and noReciboActual is the current 1-based position.
        /// </summary>
        [VelleLio.Base.ActionFilters.SessionPerRequestFilter]
        public ActionResult MostrarRecibo(int tipoRecibo, int noReciboActual)
        {
            KioskoSuperNOMINA.Core.Recibo reciboActual = new Core.Recibo();

            string success = "true";
            string mensaje = "";



            KioskoSuperNOMINA.Core.Usuario Usuario =
                   (KioskoSuperNOMINA.Core.Usuario)JsonManager.ConvertJsonToObject
                   (typeof(KioskoSuperNOMINA.Core.Usuario), sm.UsuarioJSON);

            // For example, with 5 receipts and position 3, previous picks index 1 (the 2nd
            // receipt) and next picks index 3 (the 4th). At position 1, previous stays on the
            // first receipt. At position 5, next stays on the last.
            switch (tipoRecibo)
            {
                case 0:
                    // First and last read the list directly, so they need at least one receipt.
                    // Positions outside these cases, or an unknown tipoRecibo, leave the blank
                    // receipt as current.
                    reciboActual = Usuario.Recibos[0];
                    break;
                case 1:
                    if (noReciboActual > 1)
                    {
                        reciboActual = Usuario.Recibos[noReciboActual - 2];
                    }
                    if (noReciboActual == 1)
                    {
                        reciboActual = Usuario.Recibos[0];
                    }
                    break;
                case 2:
                    if (noReciboActual < Usuario.Recibos.Count)
                    {
                        reciboActual = Usuario.Recibos[noReciboActual];
                    }
                    if (noReciboActual == Usuario.Recibos.Count)
                    {
                        reciboActual = Usuario.Recibos[Usuario.Recibos.Count - 1];
                    }
                    break;
                case 3:
                    reciboActual = Usuario.Recibos[Usuario.Recibos.Count - 1];
                    break;
            }


            // The chosen receipt becomes the current one for downloads, the log and acceptance.
            sm.ReciboActualJSON = JsonManager.ConvertObjectToJSON(reciboActual, null);

            return new JsonDataResult("{success:" + success + ",mensaje:'" + mensaje +
                "',entRecibo:" + JsonManager.ConvertObjectToJSON(reciboActual, string.Empty) + "}");


        }
        /// <summary>
        /// The attribute sits above the region directive but still applies to MostrarReciboSL. That
        /// method repeats the paging rules above and returns the receipt as bare JSON.
        /// </summary>
        [VelleLio.Base.ActionFilters.SessionPerRequestFilter]
        #region Métodos de SL
        public ActionResult MostrarReciboSL(int tipoRecibo, int noReciboActual)
        {
            KioskoSuperNOMINA.Core.Recibo reciboActual = new Core.Recibo();



            KioskoSuperNOMINA.Core.Usuario Usuario =
                   (KioskoSuperNOMINA.Core.Usuario)JsonManager.ConvertJsonToObject
                   (typeof(KioskoSuperNOMINA.Core.Usuario), sm.UsuarioJSON);

            switch (tipoRecibo)
            {
                case 0:
                    reciboActual = Usuario.Recibos[0];
                    break;
                case 1:
                    if (noReciboActual > 1)
                    {
                        reciboActual = Usuario.Recibos[noReciboActual - 2];
                    }
                    if (noReciboActual == 1)
                    {
                        reciboActual = Usuario.Recibos[0];
                    }
                    break;
                case 2:
                    if (noReciboActual < Usuario.Recibos.Count)
                    {
                        reciboActual = Usuario.Recibos[noReciboActual];
                    }
                    if (noReciboActual == Usuario.Recibos.Count)
                    {
                        reciboActual = Usuario.Recibos[Usuario.Recibos.Count - 1];
                    }
                    break;
                case 3:
                    reciboActual = Usuario.Recibos[Usuario.Recibos.Count - 1];
                    break;
            }


            sm.ReciboActualJSON = JsonManager.ConvertObjectToJSON(reciboActual, null);

            return new JsonDataResult(JsonManager.ConvertObjectToJSON(reciboActual, null) );
        }
        #endregion
        /// <summary>
        /// Sends the user's message to recipients joined by '|', with an HTML footer of the
        /// sender's data. It needs exactly one stored mail configuration.
        /// </summary>
        [VelleLio.Base.ActionFilters.SessionPerRequestFilter]
        public ActionResult EnviarCorreoElectronico(string CorreosPara, string MensajeCorreo)
        {
            string success = "true";
            string mensaje = "";

            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosConfiguracionCorreoElectronico serv = (IServiciosConfiguracionCorreoElectronico)ctx.GetObject("ServiciosConfiguracionCorreoElectronico");
            IServiciosLog serv2 = (IServiciosLog)ctx.GetObject("ServiciosLog");
            System.Collections.Generic.IList<ConfiguracionCorreoElectronico> oConfiguraCorreoLst = serv.FindAll();

            if (oConfiguraCorreoLst.Count == 1)
            {

                KioskoSuperNOMINA.Core.ConfiguracionCorreoElectronico entConfiguraCorreo = oConfiguraCorreoLst[0];

                // Both inputs arrive base64-encoded and are decoded before use.
                CorreosPara = EncryptionHelper.Base64Decode(CorreosPara);
                MensajeCorreo = EncryptionHelper.Base64Decode(MensajeCorreo);

                KioskoSuperNOMINA.Core.Usuario usuario =
               (KioskoSuperNOMINA.Core.Usuario)JsonManager.ConvertJsonToObject
               (typeof(KioskoSuperNOMINA.Core.Usuario), sm.UsuarioJSON);
                // When a demo user exists in UsuarioDemoJSON, its data fills the footer instead of
                // the session user's.
                if (!string.IsNullOrEmpty(sm.UsuarioDemoJSON))
                {
                     usuario =
               (KioskoSuperNOMINA.Core.Usuario)JsonManager.ConvertJsonToObject
               (typeof(KioskoSuperNOMINA.Core.Usuario), sm.UsuarioDemoJSON);
                }

                // For example "first|second" gives two recipients. An empty part between bars
                // stays in the array as an empty entry.
                string[] CorreoAEnvarLst = CorreosPara.Split('|');
                MensajeCorreo = MensajeCorreo  +"<br> ---------------------------------------------------- <br>"; ;
                MensajeCorreo = MensajeCorreo + "Datos del Empleado <br>";
                MensajeCorreo = MensajeCorreo + "Nombre: " + usuario.Nombre + " <br>";
                MensajeCorreo = MensajeCorreo + "No. Empleado: " + usuario.Clave + " <br>";
                MensajeCorreo = MensajeCorreo + "Correo Electrónico: " + usuario.Email + " <br>";
                MensajeCorreo = MensajeCorreo + "Telefono: " + usuario.Telefono + " <br>";
                MensajeCorreo = MensajeCorreo + "Celular: " + usuario.Celular + " <br>";
                MensajeCorreo = MensajeCorreo + "Nextel: " + usuario.Nextel + " <br>";
                MensajeCorreo = MensajeCorreo + "MSN: " + usuario.MSN + " <br>";
                MensajeCorreo = MensajeCorreo + "---------------------------------------------------- <br>";

                try
                {
                    // The log row is saved before sending, so an attempt is logged even when the
                    // send then throws.
                    Log log = new Log();
                    log.IdUsuario = usuario.Clave;
                    log.NombreUsuario = usuario.Nombre;
                    log.Pantalla = "Enviar Correo";
                    log.Fecha = DateTime.Now;

                    log.Descripcion = string.Format("Envió un correo para {0}", CorreosPara);

                    serv2.Save(log);

                    VelleLio.Base.Utils.CorreoElectronico.Enviar
                      (entConfiguraCorreo.CuentaCorreo, entConfiguraCorreo.ServidorSMTP,
                      entConfiguraCorreo.PuertoSMTP, entConfiguraCorreo.SSL, entConfiguraCorreo.UsuarioCorreo,
                      entConfiguraCorreo.PasswordCorreo, CorreoAEnvarLst, entConfiguraCorreo.AsuntoCorreo,
                      MensajeCorreo, null, "");
                    mensaje = "Correo Enviado.";

                }
                catch (Exception)
                {
                    mensaje = "";
                }

                mensaje = "Correo Enviado.";
            }
            else
            {
                mensaje = "No se ha configurado el servidor de Correo Electrónico";
            }

            return new JsonDataResult("{success:" + success + ",mensaje:'" + mensaje + "'}");
        }



        /// <summary>
        /// SL variant of the mail sender. It also turns the HTML entities &amp;lt;, &amp;gt;,
        /// &amp;quot; and &amp;apos; back into characters and reports a send failure instead of
        /// hiding it.
        /// </summary>
        [VelleLio.Base.ActionFilters.SessionPerRequestFilter]
        public ActionResult EnviarCorreoElectronicoSL(string CorreosPara, string MensajeCorreo)
        {
            string success = "true";
            string mensaje = "";

            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosConfiguracionCorreoElectronico serv = (IServiciosConfiguracionCorreoElectronico)ctx.GetObject("ServiciosConfiguracionCorreoElectronico");
            IServiciosLog serv2 = (IServiciosLog)ctx.GetObject("ServiciosLog");
            System.Collections.Generic.IList<ConfiguracionCorreoElectronico> oConfiguraCorreoLst = serv.FindAll();

            if (oConfiguraCorreoLst.Count == 1)
            {

                KioskoSuperNOMINA.Core.ConfiguracionCorreoElectronico entConfiguraCorreo = oConfiguraCorreoLst[0];

                CorreosPara = EncryptionHelper.Base64Decode(CorreosPara);
                MensajeCorreo = EncryptionHelper.Base64Decode(MensajeCorreo);
                // Only these four entities are decoded. For example "&lt;b&gt;" becomes "<b>",
                // while "&amp;" is left as written.
                MensajeCorreo = MensajeCorreo.Replace("&lt;", "<").Replace("&gt;", ">").Replace("&quot;", "\"").Replace("&apos;", "'");
                KioskoSuperNOMINA.Core.Usuario usuario =
               (KioskoSuperNOMINA.Core.Usuario)JsonManager.ConvertJsonToObject
               (typeof(KioskoSuperNOMINA.Core.Usuario), sm.UsuarioJSON);
                if (!string.IsNullOrEmpty(sm.UsuarioDemoJSON))
                {
                    usuario =
              (KioskoSuperNOMINA.Core.Usuario)JsonManager.ConvertJsonToObject
              (typeof(KioskoSuperNOMINA.Core.Usuario), sm.UsuarioDemoJSON);
                }

                string[] CorreoAEnvarLst = CorreosPara.Split('|');
                MensajeCorreo = MensajeCorreo + "<br> ---------------------------------------------------- <br>"; ;
                MensajeCorreo = MensajeCorreo + "Datos del Empleado <br>";
                MensajeCorreo = MensajeCorreo + "Nombre: " + usuario.Nombre + " <br>";
                MensajeCorreo = MensajeCorreo + "No. Empleado: " + usuario.Clave + " <br>";
                MensajeCorreo = MensajeCorreo + "Correo Electrónico: " + usuario.Email + " <br>";
                MensajeCorreo = MensajeCorreo + "Telefono: " + usuario.Telefono + " <br>";
                MensajeCorreo = MensajeCorreo + "Celular: " + usuario.Celular + " <br>";
                MensajeCorreo = MensajeCorreo + "Nextel: " + usuario.Nextel + " <br>";
                MensajeCorreo = MensajeCorreo + "MSN: " + usuario.MSN + " <br>";
                MensajeCorreo = MensajeCorreo + "---------------------------------------------------- <br>";

                try
                {
                    Log log = new Log();
                    log.IdUsuario = usuario.Clave;
                    log.NombreUsuario = usuario.Nombre;
                    log.Pantalla = "Enviar Correo";
                    log.Fecha = DateTime.Now;

                    log.Descripcion = string.Format("Envió un correo para {0}", CorreosPara);

                    serv2.Save(log);

                    VelleLio.Base.Utils.CorreoElectronico.Enviar
                      (entConfiguraCorreo.CuentaCorreo, entConfiguraCorreo.ServidorSMTP,
                      entConfiguraCorreo.PuertoSMTP, entConfiguraCorreo.SSL, entConfiguraCorreo.UsuarioCorreo,
                      entConfiguraCorreo.PasswordCorreo, CorreoAEnvarLst, entConfiguraCorreo.AsuntoCorreo,
                      MensajeCorreo, null, "");
                    mensaje = "Correo Enviado.";

                }
                catch (Exception ex)
                {
                    success = "false";
                    // The exception text goes into a single-quoted JSON string without escaping.
                    mensaje = ex.Message;
                }
            }
            else
            {
                success = "false";
                mensaje = "No se ha configurado el servidor de Correo Electrónico";
            }

            return new JsonDataResult("{success:" + success + ",message:'" + mensaje + "'}");
        }
        
        /// <summary>
        /// Returns the session user's account and contact fields. Only the scalar fields are copied
        /// into a new object, so receipts, profile and other members stay out of the reply.
        /// </summary>
        public ActionResult ObtenerMisDatos()
        {
            string success = "true";
            string mensaje = "";

            KioskoSuperNOMINA.Core.Usuario Usuario =
                   (KioskoSuperNOMINA.Core.Usuario)JsonManager.ConvertJsonToObject
                   (typeof(KioskoSuperNOMINA.Core.Usuario), sm.UsuarioJSON);


            Usuario newUsuario = new Usuario();
            newUsuario.Celular = Usuario.Celular; 
            newUsuario.Clave = Usuario.Clave;
            newUsuario.Email = Usuario.Email;
            newUsuario.EsSupervisor = Usuario.EsSupervisor;
            newUsuario.Estatus = Usuario.Estatus;
            newUsuario.Id = Usuario.Id;
            newUsuario.MSN = Usuario.MSN;
            newUsuario.Nextel = Usuario.Nextel;
            newUsuario.Nombre = Usuario.Nombre;
            newUsuario.Password = Usuario.Password;
            newUsuario.Telefono = Usuario.Telefono;

            return new JsonDataResult("{success:" + success + ",mensaje:'" + mensaje +
                 "',usuario:" + JsonManager.ConvertObjectToJSON(newUsuario, string.Empty) + "}");
        }

        /// <summary>
        /// Returns the whole session user. If deserialization throws, the error text is returned
        /// with a blank user and success:false.
        /// </summary>
        public ActionResult ObtenerMisDatosSL()
        {
            string success = "true";
            string mensaje = "";
            KioskoSuperNOMINA.Core.Usuario Usuario = new KioskoSuperNOMINA.Core.Usuario();
            try
            {
                Usuario =
                       (KioskoSuperNOMINA.Core.Usuario)JsonManager.ConvertJsonToObject
                       (typeof(KioskoSuperNOMINA.Core.Usuario), sm.UsuarioJSON);
            }
            catch (Exception ex)
            {
                success = "false";
                mensaje = ex.Message;
            }

            return new JsonDataResult("{success:" + success + ",message:'" + mensaje +
                 "',ObjUsuario:" + JsonManager.ConvertObjectToJSON(Usuario, string.Empty) + "}");
        }

        /// <summary>
        /// Writes a log row for the given screen, adding the current receipt's period name to the
        /// description.
        /// </summary>
        [VelleLio.Base.ActionFilters.SessionPerRequestFilter]
        public ActionResult GuardarBitacora(string pantalla, string descripcion)
        {
            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosLog Serv = (IServiciosLog)ctx.GetObject("ServiciosLog");
            IServiciosRecibo servRec = (IServiciosRecibo)ctx.GetObject("ServiciosRecibo");

            KioskoSuperNOMINA.Core.Usuario Usuario =
                   (KioskoSuperNOMINA.Core.Usuario)JsonManager.ConvertJsonToObject
                   (typeof(KioskoSuperNOMINA.Core.Usuario), sm.UsuarioJSON);


            KioskoSuperNOMINA.Core.Recibo reciboActual = (KioskoSuperNOMINA.Core.Recibo)JsonManager.ConvertJsonToObject
                   (typeof(KioskoSuperNOMINA.Core.Recibo), sm.ReciboActualJSON);


            // The period name follows a space. For example description "Acepto el Recibo" with
            // period "Quincena 5" is logged as "Acepto el Recibo Quincena 5".
            string descPeriodo = string.Format(" {0}", reciboActual.Periodo.Nombre);

            // Any description containing "Acepto el Recibo" marks the current receipt accepted in
            // both session copies. The list entry is matched by NoRecibo and only the first match
            // is changed. This action writes no acceptance record to the database.
            if (descripcion.Contains("Acepto el Recibo"))
            {

                reciboActual.Aceptado = true;
                foreach (Recibo rec in Usuario.Recibos)
                {
                    if (rec.NoRecibo == reciboActual.NoRecibo)
                    {
                        rec.Aceptado = true;
                        break;
                    }
                }
                sm.ReciboActualJSON = JsonManager.ConvertObjectToJSON(reciboActual, null);
                sm.UsuarioJSON = JsonManager.ConvertObjectToJSON(Usuario, null);
            }

            Log log = new Log();
            log.IdUsuario = Usuario.Clave;
            log.NombreUsuario = Usuario.Nombre;
            log.Pantalla = pantalla;
            log.Fecha = DateTime.Now;

            log.Descripcion = descripcion + descPeriodo;

            Serv.Save(log);



            return new JsonDataResult("{success:true}");

        }
        /// <summary>
        /// Stores the acceptance of the current receipt in the database, then marks it accepted in
        /// the session.
        /// </summary>
        [VelleLio.Base.ActionFilters.SessionPerRequestFilter]
        public ActionResult cambiarStatusAceptado()
        {
            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosReciboAceptado Serv = (IServiciosReciboAceptado)ctx.GetObject("ServiciosReciboAceptado");

            KioskoSuperNOMINA.Core.Usuario Usuario =
                   (KioskoSuperNOMINA.Core.Usuario)JsonManager.ConvertJsonToObject
                   (typeof(KioskoSuperNOMINA.Core.Usuario), sm.UsuarioJSON);


            KioskoSuperNOMINA.Core.Recibo reciboActual = (KioskoSuperNOMINA.Core.Recibo)JsonManager.ConvertJsonToObject
                   (typeof(KioskoSuperNOMINA.Core.Recibo), sm.ReciboActualJSON);


            // The record is keyed by year, payroll year, month, period number and type plus the
            // user's Id, not the employee Clave.
            ReciboAceptado recAce = new ReciboAceptado()
            {
                Anio = reciboActual.Anio,
                AnioNomina = reciboActual.AnioNomina,
                Mes = reciboActual.Mes,
                PeriodoNumero = reciboActual.PeriodoNumero,
                PeriodoTipo = reciboActual.PeriodoTipo,
                IdUsuario = Usuario.Id
            };

            Serv.Save(recAce);


            // Every receipt with the same NoRecibo is marked, unlike GuardarBitacora, which stops
            // at the first match.
            foreach (Recibo rec in Usuario.Recibos)
            {
                if (rec.NoRecibo == reciboActual.NoRecibo)
                {
                    rec.Aceptado = true;
                }
            }

            reciboActual.Aceptado = true;

            sm.ReciboActualJSON = JsonManager.ConvertObjectToJSON(reciboActual, null);
            sm.UsuarioJSON = JsonManager.ConvertObjectToJSON(Usuario, null);

            return new JsonDataResult("{success:true}");

        }

        #endregion

        #region Servicios SUPERVISOR

        /// <summary>
        /// Plain view for the supervisor screen.
        /// </summary>
        public ActionResult Supervisor()
        {
            return View();
        }

        #region Configuración de BD

        public ActionResult ObtenerInformacionBaseDatos()
        {
            string success = "true";
            string mensaje = "";
            return new JsonDataResult("{success:" + success + ",mensaje:'" + mensaje + "'}");
        }

        #endregion

        #region Configuración Correo Electrónico

        /// <summary>
        /// Lists the stored recipient mail accounts under listaCorreos. An empty list still returns
        /// success:true, with a message saying there are none.
        /// </summary>
        [VelleLio.Base.ActionFilters.SessionPerRequestFilter]
        public ActionResult ObtenerCuentasCorreo()
        {
            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosCorreoElectronico servCorreo = (IServiciosCorreoElectronico)ctx.GetObject("ServiciosCorreoElectronico");


            string success = "true";
            string mensaje = "";

            System.Collections.Generic.IList<KioskoSuperNOMINA.Core.CorreoElectronico> correoLst = servCorreo.FindAll();

            if (correoLst.Count == 0)
            {
                mensaje = "No hay Correos Electronicos.";
            }

            return new JsonDataResult("{success:" + success + ",mensaje:'" + mensaje +
                 "',listaCorreos:" + JsonManager.ConvertObjectToJSON(correoLst, string.Empty) + "}");

        }

        /// <summary>
        /// Returns the accounts as a bare JSON array sorted by Nombre. Any error while loading is
        /// swallowed and yields an empty array.
        /// </summary>
        [VelleLio.Base.ActionFilters.SessionPerRequestFilter]
        public ActionResult ObtenerCuentasCorreoSL()
        {
            IApplicationContext ctx = ContextRegistry.GetContext();
            System.Collections.Generic.IList<KioskoSuperNOMINA.Core.CorreoElectronico> correoLst = new System.Collections.Generic.List<KioskoSuperNOMINA.Core.CorreoElectronico>();
            try
            {
                IServiciosCorreoElectronico servCorreo = (IServiciosCorreoElectronico)ctx.GetObject("ServiciosCorreoElectronico");
                correoLst = servCorreo.FindAll();
                
            }
            catch (Exception)
            {
            }
            correoLst = correoLst.OrderBy(P => P.Nombre).Cast<KioskoSuperNOMINA.Core.CorreoElectronico>().ToList();
            return new JsonDataResult(JsonManager.ConvertObjectToJSON(correoLst, null));

        }

        /// <summary>
        /// Saves the outgoing mail settings as a single record. The existing record is edited only
        /// when exactly one exists; otherwise a new object with Id 0 is inserted.
        /// </summary>
        [VelleLio.Base.ActionFilters.SessionPerRequestFilter]
        public ActionResult GuardarConfiguracionCorreoElectronico(string ServidorSMTP, int PuertoSMTP, bool ssl, string CuentaCorreo, string UsuarioCorreo, string PasswordCorreo, string AsuntoCorreo)
        {
            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosConfiguracionCorreoElectronico serv = (IServiciosConfiguracionCorreoElectronico)ctx.GetObject("ServiciosConfiguracionCorreoElectronico");

            KioskoSuperNOMINA.Core.ConfiguracionCorreoElectronico reqConfiguracion = new KioskoSuperNOMINA.Core.ConfiguracionCorreoElectronico();

            string success = "true";
            string mensaje = "";

            System.Collections.Generic.IList<ConfiguracionCorreoElectronico> oConfiguraCorreoLst = serv.FindAll();

            if (oConfiguraCorreoLst.Count == 1)
            {
                reqConfiguracion = oConfiguraCorreoLst[0];
            }

            reqConfiguracion.ServidorSMTP = ServidorSMTP;
            reqConfiguracion.PuertoSMTP = PuertoSMTP;
            reqConfiguracion.SSL = ssl;
            reqConfiguracion.CuentaCorreo = CuentaCorreo;
            reqConfiguracion.UsuarioCorreo = UsuarioCorreo;
            reqConfiguracion.PasswordCorreo = PasswordCorreo;
            reqConfiguracion.AsuntoCorreo = AsuntoCorreo;

            if (reqConfiguracion.Id == 0)
            {
                serv.Save(reqConfiguracion);
            }
            else
            {
                serv.Update(reqConfiguracion);
            }

            return new JsonDataResult("{success:" + success + ",mensaje:'" + mensaje +
                 "'}");
        }

        /// <summary>
        /// The client's JSON decides insert or update: Id 0 inserts, and any other Id updates that
        /// record as sent.
        /// </summary>
        [VelleLio.Base.ActionFilters.SessionPerRequestFilter]
        public ActionResult GuardarConfiguracionCorreoElectronicoSL(string objConfiguracion)
        {
            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosConfiguracionCorreoElectronico serv = (IServiciosConfiguracionCorreoElectronico)ctx.GetObject("ServiciosConfiguracionCorreoElectronico");

            KioskoSuperNOMINA.Core.ConfiguracionCorreoElectronico reqConfiguracion = (KioskoSuperNOMINA.Core.ConfiguracionCorreoElectronico)JsonManager.ConvertJsonToObject(typeof(KioskoSuperNOMINA.Core.ConfiguracionCorreoElectronico), objConfiguracion);
                        
                        

            if (reqConfiguracion.Id == 0)
            {
                serv.Save(reqConfiguracion);
            }
            else
            {
                serv.Update(reqConfiguracion);
            }

            return new JsonDataResult("{success:true}");
        }
        
        /// <summary>
        /// Id greater than 0 loads the stored account, changes its name and address and updates it.
        /// Zero or a negative Id inserts a new account.
        /// </summary>
        [VelleLio.Base.ActionFilters.SessionPerRequestFilter]
        public ActionResult GuardarActualizarCorreo(int Id, string Nombre, string Correo)
        {
            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosCorreoElectronico serv = (IServiciosCorreoElectronico)ctx.GetObject("ServiciosCorreoElectronico");

            KioskoSuperNOMINA.Core.CorreoElectronico entCorreo = new KioskoSuperNOMINA.Core.CorreoElectronico();


            string success = "true";
            string mensaje = "";

            if (Id > 0)
            {
                entCorreo = serv.FindById(Id);
            }

            entCorreo.Nombre = Nombre;
            entCorreo.Correo = Correo;

            if (Id > 0)
            {
                serv.Update(entCorreo);
            }
            else
            {
                serv.Save(entCorreo);
            }

            return new JsonDataResult("{success:" + success + ",mensaje:'" + mensaje + "'}");

        }

        /// <summary>
        /// Same insert-or-update rule as GuardarActualizarCorreo, using the Id inside the JSON.
        /// </summary>
        [VelleLio.Base.ActionFilters.SessionPerRequestFilter]
        public ActionResult GuardarActualizarCorreoSL(string correo)
        {
            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosCorreoElectronico serv = (IServiciosCorreoElectronico)ctx.GetObject("ServiciosCorreoElectronico");
            KioskoSuperNOMINA.Core.CorreoElectronico entCorreo = (KioskoSuperNOMINA.Core.CorreoElectronico)JsonManager.ConvertJsonToObject(typeof(KioskoSuperNOMINA.Core.CorreoElectronico), correo);
            
            if (entCorreo.Id > 0)
            {
                serv.Update(entCorreo);
            }
            else
            {
                serv.Save(entCorreo);
            }

            return new JsonDataResult("{success:true}");

        }


        /// <summary>
        /// Deletes the account with the given Id after loading it. The reply carries the fixed text
        /// "Correo Eliminado!" once Delete returns.
        /// </summary>
        [VelleLio.Base.ActionFilters.SessionPerRequestFilter]
        public ActionResult EliminarCorreo(int Id)
        {
            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosCorreoElectronico serv = (IServiciosCorreoElectronico)ctx.GetObject("ServiciosCorreoElectronico");

            string success = "true";
            string mensaje = "";

            KioskoSuperNOMINA.Core.CorreoElectronico entCorreo = new KioskoSuperNOMINA.Core.CorreoElectronico();

            if (Id > 0)
            {
                entCorreo = serv.FindById(Id);
            }


            serv.Delete(entCorreo);

            mensaje = "Correo Eliminado!";


            return new JsonDataResult("{success:" + success + ",mensaje:'" + mensaje + "'}");

        }

        /// <summary>
        /// Returns the single mail configuration under entity. When zero or several exist, a blank
        /// entity is returned with a message.
        /// </summary>
        [VelleLio.Base.ActionFilters.SessionPerRequestFilter]
        public ActionResult ObtenerConfiguracionCorreoElectronico()
        {
            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosConfiguracionCorreoElectronico serv = (IServiciosConfiguracionCorreoElectronico)ctx.GetObject("ServiciosConfiguracionCorreoElectronico");

            KioskoSuperNOMINA.Core.ConfiguracionCorreoElectronico entConfiguracion = new KioskoSuperNOMINA.Core.ConfiguracionCorreoElectronico();


            string success = "true";
            string mensaje = "";

            System.Collections.Generic.IList<ConfiguracionCorreoElectronico> oConfiguraCorreoLst = serv.FindAll();

            if (oConfiguraCorreoLst.Count == 1)
            {
                entConfiguracion = oConfiguraCorreoLst[0];
            }
            else
            {
                mensaje = "No hay una Configuración de Correo Electrónico.";
            }

            return new JsonDataResult("{success:" + success + ",mensaje:'" + mensaje +
                 "',entity:" + JsonManager.ConvertObjectToJSON(entConfiguracion, string.Empty) + "}");

        }
        
        /// <summary>
        /// Returns the full list of stored configurations as a bare JSON array, which may hold zero
        /// or more entries.
        /// </summary>
        [VelleLio.Base.ActionFilters.SessionPerRequestFilter]
        public ActionResult ObtenerConfiguracionCorreoElectronicoSL()
        {
            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosConfiguracionCorreoElectronico serv = (IServiciosConfiguracionCorreoElectronico)ctx.GetObject("ServiciosConfiguracionCorreoElectronico");

            KioskoSuperNOMINA.Core.ConfiguracionCorreoElectronico entConfiguracion = new KioskoSuperNOMINA.Core.ConfiguracionCorreoElectronico();

            System.Collections.Generic.IList<ConfiguracionCorreoElectronico> oConfiguraCorreoLst = serv.FindAll();

            if (oConfiguraCorreoLst.Count == 1)
            {
                entConfiguracion = oConfiguraCorreoLst[0];
            }

            return new JsonDataResult(JsonManager.ConvertObjectToJSON(oConfiguraCorreoLst, null));

        }



        #endregion

        #region Cambiar imagenes (Fondo y Logotipo)
        /// <summary>
        /// Saves an image that an earlier upload left in Session["file"]. The file goes into the
        /// folder named by the pathSettings section's RutaRaizBD, below the application base
        /// directory, and is recorded as background or logo.
        /// </summary>
        public ActionResult GuardarImagen(string nombreImagen)
        {
            string success = "true";
            string mensaje = "";
            VelleLio.Base.Handlers.PathSettings pathSettings = (VelleLio.Base.Handlers.PathSettings)System.Configuration.ConfigurationManager.GetSection("pathSettings");
            string mapPath = AppDomain.CurrentDomain.BaseDirectory.ToString() + pathSettings.RutaRaizBD;

            try
            {
                PostedFile file = (PostedFile)Session["file"];

                // A file with the same name is deleted first, so the new upload replaces it.
                if (System.IO.File.Exists(mapPath + file.FileName))
                {
                    System.IO.File.Delete(mapPath + file.FileName);
                }

                
                file.SaveAs(mapPath + file.FileName);   


                file.FileFisic.Dispose();
                file.FileFisic.Close();
                mensaje = "Imagen guardada.";

                // Only the exact value "fondo" selects the background; any other value changes the
                // logo.
                if (nombreImagen == "fondo")
                {
                    KioskoSuperNOMINA.Web.Models.ServiciosUsuario.ModificarFondo(file.FileName);
                }
                else
                {
                    KioskoSuperNOMINA.Web.Models.ServiciosUsuario.ModificarLogotipo(file.FileName);
                }
            }
            catch (Exception ex)
            {
                success = "false";
                mensaje = ex.Message;

             
            }

            return new JsonDataResult("{success:" + success + ",message:'" + mensaje + "'}");
        }

        /// <summary>
        /// Returns the logo path as plain text, straight from the model.
        /// </summary>
        public string ObtenerRutaLogotipo()
        {
            VelleLio.Base.Handlers.PathSettings pathSettings = (VelleLio.Base.Handlers.PathSettings)System.Configuration.ConfigurationManager.GetSection("pathSettings");
            return KioskoSuperNOMINA.Web.Models.ServiciosUsuario.ObtenerLogotipo();
        }

        /// <summary>
        /// Returns the background path as plain text from the model.
        /// </summary>
        public string ObtenerRutaFondo()
        {
            return KioskoSuperNOMINA.Web.Models.ServiciosUsuario.ObtenerFondo();
        }

        #endregion

        #region Supervisor

        /// <summary>
        /// Returns the supervisor account kept by the model, under the supervisor key.
        /// </summary>
        public ActionResult ObtenerSupervisor()
        {
            string success = "true";
            string mensaje = "";

            KioskoSuperNOMINA.Core.Usuario usuario = KioskoSuperNOMINA.Web.Models.ServiciosUsuario.ObtenerSupervisor();



            return new JsonDataResult("{success:" + success + ",mensaje:'" + mensaje +
                 "',supervisor:" + JsonManager.ConvertObjectToJSON(usuario, string.Empty) + "}");
        }

        /// <summary>
        /// Returns the supervisor account as bare JSON.
        /// </summary>
        public ActionResult ObtenerSupervisorSL()
        {


            KioskoSuperNOMINA.Core.Usuario usuario = KioskoSuperNOMINA.Web.Models.ServiciosUsuario.ObtenerSupervisor();



            return new JsonDataResult(JsonManager.ConvertObjectToJSON(usuario, null));
        }

        /// <summary>
        /// Passes the new supervisor name and password to the model. The reply reports success:true
        /// whenever that call returns without throwing.
        /// </summary>
        public ActionResult ModificarSupervisor(string usuario, string password)
        {
            string success = "true";
            string mensaje = "";


            KioskoSuperNOMINA.Web.Models.ServiciosUsuario.ModificarSupervisor(usuario, password);



            return new JsonDataResult("{success:" + success + ",mensaje:'" + mensaje + "'}");
        }

        #endregion

        #region Bitácora

        /// <summary>
        /// Lists the screens found in the log, wrapped in an object under the registros key.
        /// </summary>
        [VelleLio.Base.ActionFilters.SessionPerRequestFilter]
        public ActionResult ObtenerPantallasBitacora()
        {
            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosLog serv = (IServiciosLog)ctx.GetObject("ServiciosLog");
            System.Collections.Generic.List<KioskoSuperNOMINA.Core.PantallaBitacora> pantallaColeccion = serv.obtenerListaPantallas();

            return new JsonDataResult(JsonManager.CreateJSONObjectWithMessage("registros", JsonManager.ConvertObjectToJSON(pantallaColeccion, String.Empty)));
        }

        /// <summary>
        /// Same screen list as a bare JSON array.
        /// </summary>
        [VelleLio.Base.ActionFilters.SessionPerRequestFilter]
        public ActionResult ObtenerPantallasBitacoraSL()
        {
            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosLog serv = (IServiciosLog)ctx.GetObject("ServiciosLog");
            System.Collections.Generic.List<KioskoSuperNOMINA.Core.PantallaBitacora> pantallaColeccion = serv.obtenerListaPantallas();

            return new JsonDataResult(JsonManager.ConvertObjectToJSON(pantallaColeccion, null));
        }

        /// <summary>
        /// Lists the users found in the log, wrapped under registros.
        /// </summary>
        [VelleLio.Base.ActionFilters.SessionPerRequestFilter]
        public ActionResult ObtenerUsuariosBitacora()
        {
            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosLog serv = (IServiciosLog)ctx.GetObject("ServiciosLog");
            System.Collections.Generic.List<KioskoSuperNOMINA.Core.PantallaBitacora> usuarioColeccion = serv.obtenerListaUsuarios();

            return new JsonDataResult(JsonManager.CreateJSONObjectWithMessage("registros", JsonManager.ConvertObjectToJSON(usuarioColeccion, String.Empty)));
        }

        /// <summary>
        /// Same user list as a bare JSON array.
        /// </summary>
        [VelleLio.Base.ActionFilters.SessionPerRequestFilter]
        public ActionResult ObtenerUsuariosBitacoraSL()
        {
            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosLog serv = (IServiciosLog)ctx.GetObject("ServiciosLog");
            System.Collections.Generic.List<KioskoSuperNOMINA.Core.PantallaBitacora> usuarioColeccion = serv.obtenerListaUsuarios();

            return new JsonDataResult(JsonManager.ConvertObjectToJSON(usuarioColeccion, null));
        }

        /// <summary>
        /// Runs a log query and keeps the result in ListaBitacoraJSON for later actions; the reply
        /// itself only says success.
        /// </summary>
        [VelleLio.Base.ActionFilters.SessionPerRequestFilter]
        public ActionResult GuardarParametrosBitacora(
            string fechaInicio, string fechaFin, string pantalla, string usuario)
        {
            // All four filters arrive base64-encoded. The dates are then converted by the tools
            // helper, whose accepted format decides which strings parse.
            fechaInicio = EncryptionHelper.Base64Decode(fechaInicio);
            fechaFin = EncryptionHelper.Base64Decode(fechaFin);
            pantalla = EncryptionHelper.Base64Decode(pantalla);
            usuario = EncryptionHelper.Base64Decode(usuario);


            
            DateTime fechaI = Tools.convertirStringToDateTime(fechaInicio);
            DateTime fechaFi = Tools.convertirStringToDateTime(fechaFin);

            IApplicationContext ctx = ContextRegistry.GetContext();

            IServiciosLog servLogs = (IServiciosLog)ctx.GetObject("ServiciosLog");

            System.Collections.Generic.List<Log> registroLogs = servLogs.ObtenerListaLog(fechaI, fechaFi, pantalla, usuario);

            sm.ListaBitacoraJSON = JsonManager.ConvertObjectToJSON(registroLogs, null);

            return new JsonDataResult("{success:true}");
        }

        /// <summary>
        /// Same query as above, with the filters taken from one ParametrosBitacora JSON object.
        /// </summary>
        [VelleLio.Base.ActionFilters.SessionPerRequestFilter]
        public ActionResult GuardarParametrosBitacoraSL(string objParametrosBitacora)
        {
            

            IApplicationContext ctx = ContextRegistry.GetContext();

            IServiciosLog servLogs = (IServiciosLog)ctx.GetObject("ServiciosLog");
            KioskoSuperNOMINA.Core.ParametrosBitacora parametrosBitacora = (KioskoSuperNOMINA.Core.ParametrosBitacora)JsonManager.ConvertJsonToObject(typeof(KioskoSuperNOMINA.Core.ParametrosBitacora), objParametrosBitacora);
            System.Collections.Generic.List<Log> registroLogs = servLogs.ObtenerListaLog(parametrosBitacora);

            sm.ListaBitacoraJSON = JsonManager.ConvertObjectToJSON(registroLogs, null);

            return new JsonDataResult("{success:true}");
        }


        #endregion

        #region Plantillas

        /// <summary>
        /// Lists the available report templates from the template model.
        /// </summary>
        public ActionResult ObtenerPlantillas()
        {
            KioskoSuperNOMINA.Web.Models.ServiciosPlantillaReporte serv = new KioskoSuperNOMINA.Web.Models.ServiciosPlantillaReporte();
            return new JsonDataResult(JsonManager.ConvertObjectToJSON(serv.ObtenerPlantillas(), null));
        }

        /// <summary>
        /// Returns the selected template. DescargarComprobantesSL checks the Nombre of this same
        /// object to decide whether a receipt is electronic.
        /// </summary>
        public ActionResult ObtenerPlantillaSL()
        {
            KioskoSuperNOMINA.Web.Models.ServiciosPlantillaReporte serv = new KioskoSuperNOMINA.Web.Models.ServiciosPlantillaReporte();
            return new JsonDataResult(JsonManager.ConvertObjectToJSON(serv.ObtenerPlantilla(), null));
        }

        #endregion

        #region PerfilEmpleado

        /// <summary>
        /// Returns the employee profile serialized inside the single-quoted message string, so the
        /// client must parse that string again. No profile leaves success:false with an empty
        /// message.
        /// </summary>
        [VelleLio.Base.ActionFilters.SessionPerRequestFilter]
        public ActionResult ObtenerPerfilEmpleado()
        {
            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosPerfil serv = (IServiciosPerfil)ctx.GetObject("ServiciosPerfil");

            string success = "false";
            string mensaje = "";
            
            Perfil episode = serv.ObtenerPerfilEmpleado();
            if (episode != null)
            {
                success = "true"; mensaje = JsonManager.ConvertObjectToJSON(episode, null);
            }
            
            return new JsonDataResult("{success:" + success + ",message:'" + mensaje + "'}");
        }

        /// <summary>
        /// Stores which profile id new employees get through the static model. CrearUsuarioSL uses
        /// the profile service's ObtenerPerfilEmpleado for new users.
        /// </summary>
        public ActionResult GuardarPerfilEmpleado(int idPerfil)
        {
            KioskoSuperNOMINA.Web.Models.ServiciosPerfil.ModificarPerfilEmpleado(idPerfil);

            return new JsonDataResult("{success:true}");

        }

        /// <summary>
        /// Records the chosen template name through the template model.
        /// </summary>
        public ActionResult ModificarPlantilla(string nombrePlantilla)
        {
            KioskoSuperNOMINA.Web.Models.ServiciosPlantillaReporte serv = new KioskoSuperNOMINA.Web.Models.ServiciosPlantillaReporte();
            serv.ModificarPlantilla(nombrePlantilla);

            return new JsonDataResult("{success:true}");
        }

        #endregion
        #endregion
      
        #region Servicios Configuración
        /// <summary>
        /// Reads the session length in minutes through the database service, using the connection
        /// string kept in sm.cadenaConexion.
        /// </summary>
        public ActionResult ObtenerMinutosSesion()
        {
            IApplicationContext ctx = ContextRegistry.GetContext();
            VelleLio.Infraestructure.Core.BusinessInterfaces.IServiciosBaseDatos serv =
                   (VelleLio.Infraestructure.Core.BusinessInterfaces.IServiciosBaseDatos)ctx.GetObject
                        ("ServiciosBaseDatos");

            return new JsonDataResult("{success:true,message:'" + serv.ObtenerMinutosSesionUsuario(sm.cadenaConexion).ToString() + "'}");
        }

        /// <summary>
        /// Stores the session length in minutes, over the same connection string.
        /// </summary>
        public ActionResult GuardarActualizarMinutosSesionUsuario(int minutos)
        {
            IApplicationContext ctx = ContextRegistry.GetContext();
            VelleLio.Infraestructure.Core.BusinessInterfaces.IServiciosBaseDatos serv =
                   (VelleLio.Infraestructure.Core.BusinessInterfaces.IServiciosBaseDatos)ctx.GetObject
                        ("ServiciosBaseDatos");

            serv.GuardarActualizarMinutosSesionUsuario(sm.cadenaConexion, minutos);

            return new JsonDataResult("{success:true}");
        }

        /// <summary>
        /// Writes a key-value setting to the database named by sm.cadenaConexion.
        /// </summary>
        public ActionResult ConfigPut(string llave, string valor)
        {
            IApplicationContext ctx = ContextRegistry.GetContext();
            VelleLio.Infraestructure.Core.BusinessInterfaces.IServiciosBaseDatos serv =
                   (VelleLio.Infraestructure.Core.BusinessInterfaces.IServiciosBaseDatos)ctx.GetObject
                        ("ServiciosBaseDatos");

            serv.ConfigPut(sm.cadenaConexion, llave, valor);

            return new JsonDataResult("{success:true}");
        }

        /// <summary>
        /// Reads a setting by key and returns its text inside single quotes.
        /// </summary>
        public ActionResult ConfigGet(string llave)
        {
            IApplicationContext ctx = ContextRegistry.GetContext();
            VelleLio.Infraestructure.Core.BusinessInterfaces.IServiciosBaseDatos serv =
                   (VelleLio.Infraestructure.Core.BusinessInterfaces.IServiciosBaseDatos)ctx.GetObject
                        ("ServiciosBaseDatos");

            return new JsonDataResult("{success:true,message:'" + serv.ConfigGet(sm.cadenaConexion, llave).ToString() + "'}");
        }

        #region Días Recordar Contraseña
        /// <summary>
        /// Returns the configured number of days for the password reminder.
        /// </summary>
        public ActionResult ObtenerDiasRecordarContrasena()
        {
            IApplicationContext ctx = ContextRegistry.GetContext();
            VelleLio.Infraestructure.Core.BusinessInterfaces.IServiciosBaseDatos serv =
                   (VelleLio.Infraestructure.Core.BusinessInterfaces.IServiciosBaseDatos)ctx.GetObject
                        ("ServiciosBaseDatos");



            return new JsonDataResult("{success:true,message:'" + serv.ObtenerDiasRecordarContrasena(sm.cadenaConexion).ToString() + "'}");
        }

        /// <summary>
        /// Stores the number of days for the password reminder.
        /// </summary>
        public ActionResult GuardarActualizarDiasRecordarContrasena(int dias)
        {
            IApplicationContext ctx = ContextRegistry.GetContext();
            VelleLio.Infraestructure.Core.BusinessInterfaces.IServiciosBaseDatos serv =
                   (VelleLio.Infraestructure.Core.BusinessInterfaces.IServiciosBaseDatos)ctx.GetObject
                        ("ServiciosBaseDatos");

            serv.GuardarActualizarDiasRecordarContrasena(sm.cadenaConexion, dias);

            return new JsonDataResult("{success:true}");
        }
        #endregion
        #endregion


        /// <summary>
        /// Plain view for the HTML editor page.
        /// </summary>
        public ActionResult EditorHTML2()
        {
            return View();
        }


        

        /// <summary>
        /// The client sends its connection before every request; a session that lost its database (it
        /// expired) gets it back, and the session keeps the client's computer, company and branch.
        /// </summary>
        public ActionResult ActualizarVariablesSesion(string usuarioDB, string contrasenaDB, string servidorDB, string baseDatos, string usuarioSA, string AppComputerID, string idEmpresa, string idSucursal)
        {
            // The factory is rebuilt only when the session has no current database and the client
            // sent a database name. The credentials are passed exactly as received.
            if (sm.currentDataBase == null && !String.IsNullOrEmpty(baseDatos))
                new ConfigController().CrearNHSessionFactory(usuarioDB, contrasenaDB, servidorDB, baseDatos);
            // These values are overwritten on every call, so a request without them sets them to
            // null.
            sm.APPCOMPUTERID = AppComputerID;
            sm.idEmpresa = idEmpresa;
            sm.idSucursal = idSucursal;
            sm.AssemblyDescription = Tools.GetAssemblyDescription();
            return new JsonDataResult("{\"success\":true}");
        }

        /// <summary>
        /// Borrar la datos de la session
        /// </summary>
        /// <returns>true o false</returns>
        public ActionResult Salir()
        {
            Session.Clear();
            // Without its mirror file the emptied session is not restored on the next request.
            sm.BorrarArchivoSesion();
            return new JsonDataResult("{success:true}");
        }


       
        /// <summary>
        /// Plain error views for general, not-found and status 499 pages. ErrorSL answers JSON
        /// clients with success:false.
        /// </summary>
        public ActionResult Error()
        {
            return View();
        }

        public ActionResult ErrorSL()
        {
            return new JsonDataResult("{success:false}");
        }

        public ActionResult Error404()
        {
            return View();
        }

        public ActionResult Error499()
        {
            return View();
        }

        /// <summary>
        /// Returns the server's IPv4 addresses from IniciarServidorSockets as the message.
        /// </summary>
        public ActionResult StartSocketFromClient()
        {
            return new JsonDataResult("{success:true,message:'" + IniciarServidorSockets() + "'}");
        }

        /// <summary>
        /// Resolves the host's own name and keeps only IPv4 addresses, joined by '|'. For two
        /// addresses A and B the result is "A|B", and with none it is an empty string. No socket is
        /// opened here.
        /// </summary>
        public string IniciarServidorSockets()
        {
            string hostname = Dns.GetHostName();

            StringBuilder StringIP = new StringBuilder();

            IPHostEntry ipEntry = Dns.GetHostEntry(hostname);

            IPAddress[] addr = ipEntry.AddressList;

            foreach (var ip in addr)
            {
                if (ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                {
                    StringIP.Append(ip.ToString() + "|");
                }
            }

            if (StringIP.Length > 0)
            {
                // Removes the single trailing separator left by the loop.
                StringIP.Remove(StringIP.Length - 1, 1);
            }
            return StringIP.ToString();
        }

        public ActionResult ObtenerGUID()
        {
            // A local SessionManager hides the field but reads the same APPCOMPUTERID set by
            // GuardarGUID or ActualizarVariablesSesion. A null value is returned as an empty
            // string.
            VelleLio.Base.View.SessionManager sm = new VelleLio.Base.View.SessionManager();
            return new JsonDataResult("{success:true, message:'" + (sm.APPCOMPUTERID == null ? "" : sm.APPCOMPUTERID.ToString() ) + "'}");
        }


    } // fin clase HomeController
}
