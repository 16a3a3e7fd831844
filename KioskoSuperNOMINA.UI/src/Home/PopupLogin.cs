/*
 * Runs the login popup for a database chosen before it opens, talking to the server through
 * AjaxRequest calls whose JSON replies are parsed into ServerResult. The BaseDatos constructor
 * first asks the server whether the database exists and then fetches the caption for the user
 * field; when the popup loads, it asks for the last session recorded for this computer and either
 * logs in straight away as a demo user or pre-fills the saved credentials. Pressing Proceder
 * validates the fields and posts the login; on success the chosen database is saved to isolated
 * storage and the root container switches to a Supervisor or Principal view.
 * VerificarVersionSistema can offer a database repair, which RepararBaseDatos runs while
 * LeerSocket shows progress pushed over a socket tied to the session id.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using VelleLio.Silverlight.Base;
using VelleLio.Silverlight.Controls;
using KioskoSuperNOMINA.UI.Core;
using KioskoSuperNOMINA.UI.Sockets;
using System.Collections.Generic;
using System.IO.IsolatedStorage;

namespace KioskoSuperNOMINA.UI.Home
{
    public partial class PopupLogin : Popup
    {
        /// <summary>
        /// Set only when the last session is restored; FuncionProceder compares it with the typed
        /// user to decide whether the remembered company and branch still apply.
        /// </summary>
        string _ultimoUsuarioLogin = "";
        /// <summary>
        /// This constructor never assigns _bdSeleccionada, so the public field must be set before
        /// Loaded fires, because BuscarUltimaSesion reads it then.
        /// </summary>
        public PopupLogin()
            : base((UserControlContainer)Application.Current.RootVisual)
        {
            InitializeComponent();
            AddHandlers();
            // Zero means normal mode; BuscarUltimaSesion sets 1 when the server reports a demo
            // database.
            _esDemo = 0;
        }

        public PopupLogin(BaseDatos bdSeleccionada)
            : base((UserControlContainer)Application.Current.RootVisual)
        {
            InitializeComponent();
            // Every server call in this popup sends connection details taken from this object, so
            // it is stored before the handlers can run.
            _bdSeleccionada = bdSeleccionada;
            _esDemo = 0;
            AddHandlers();

            var nombreBD = _bdSeleccionada.nombre;
            var servidor = _bdSeleccionada.servidor;
            var usuario = _bdSeleccionada.login;
            var contrasena = _bdSeleccionada.password;
            // The caption request is chained in the callback, so it starts only after the
            // existence check has answered, whether or not the database was found.
            VerificarBaseDatos(nombreBD, servidor, usuario, contrasena, (s, a) =>
            {

                ObtenerNombreEtiqueEmpleado();
            });
        }

       
        /// <summary>
        /// Asks the server for the caption to show on the user field. On an error or an
        /// unsuccessful result the field keeps its default caption and nothing is reported.
        /// </summary>
        private void ObtenerNombreEtiqueEmpleado()
        {
            var ajax = new AjaxRequest();
            ajax.Uri = "Home/ObtenerNombreEtiqueEmpleadoSL";
            ajax.Params = new Dictionary<string, object>();
            ajax.AjaxResponse += (s, a) =>
            {
                if (a.Error == null)
                {
                    var result = (ServerResult)JsonManager.ConvertJsonToObject(typeof(ServerResult), a.Result);
                    if (result.success)
                    {
                        // The server returns the caption text in message rather than a dedicated
                        // field.
                        txtUsuario.Etiqueta = result.message;
                    }
                }
            };
            ajax.Request(null);
        }

        /// <summary>
        /// Company and branch from the restored session; FuncionProceder resets both to 0 when a
        /// different user logs in.
        /// </summary>
        public int _ultimaEmpresaLogin = 0;
        public int _ultimasucursalLogin = 0;

        private void AddHandlers()
        {
            // The last-session lookup waits until the popup is loaded, after the constructor has
            // started its own requests, so the two can answer in either order.
            Loaded += (s, a) =>
                {
                    BuscarUltimaSesion();
                };

            KeyDown += new KeyEventHandler(PopupLogin_KeyDown);
            Tecla_Rapida += new EventHandler<KeyEventArgs>(PopupLogin_KeyDown);
            lblEnviarContrasenaCorreo.Hipervinculo_onClick+= new EventHandler(lblEnviarContrasenaCorreo_Hipervinculo_onClick);
        }

        void lblEnviarContrasenaCorreo_Hipervinculo_onClick(object sender, EventArgs e)
        {
            // The server looks up the mail account by user key, so nothing is sent without one;
            // the alert callback returns focus to the user field.
            if (string.IsNullOrEmpty(txtUsuario.Text))
            {
                CajaAlerta.Mostrar("Debe de indicar el nombre de Usuario.", enumTipoAlerta.Error, callback: (s, a) =>
                {

                    txtUsuario.Foco(500);
                });
                return;
            }
            var ajax = new AjaxRequest();
            ajax.Uri = "Home/ObtenerCuentaCorreoPorUsuario";
            ajax.Params = new Dictionary<string, object>
                                                        {
                                                            {"servidor",_bdSeleccionada.servidor},
                                                            {"baseDeDatos",_bdSeleccionada.nombre},
                                                            {"usuarioBd",_bdSeleccionada.login},
                                                            {"passBd",_bdSeleccionada.password},
                                                            {"claveAccesoUsuario",txtUsuario.Text},
                                                        };
            ajax.AjaxResponse = (s, a) =>
            {
            };
            ajax.Request();

        }
        /// <summary>
        /// Restores the last login recorded for this computer, using the id from AppComputerGUID
        /// together with the selected database's credentials.
        /// </summary>
        private void BuscarUltimaSesion()
        {
            txtUsuario.Foco(1);
            var ajax = new AjaxRequest();

            ajax.Uri = "Configuracion/ObtenerUltimoUsuarioLoginSL";

            ajax.Params = new Dictionary<string, object>
                {
                    {"servidor",_bdSeleccionada.servidor},
                    {"bd",_bdSeleccionada.nombre},
                    {"usuarioBd",_bdSeleccionada.login},
                    {"contrasena",_bdSeleccionada.password},
                    {"AppComputerID",AppComputerGUID.getAppComputerID()}
                };
            ajax.AjaxResponse += (s, a) =>
                {
                    var result = (ServerResult)JsonManager.ConvertJsonToObject(typeof(ServerResult), a.Result);
                    // In demo mode the credentials are filled in and FuncionProceder runs at once,
                    // so the user never types anything.
                    if (result.esDemo)
                    {
                        // Always 1 inside this branch; it lets FuncionProceder accept the
                        // non-numeric user name.
                        _esDemo = result.esDemo ? 1 : 0;
                        txtUsuario.Text = "Supervisor";
                        txtContrasena.Text = "Supervisor";
                        FuncionProceder();
                    }
                    else
                    {
                        if (result.success)
                        {
                            txtUsuario.Text = result.usuario.ToString();
                            _ultimoUsuarioLogin = result.usuario.ToString();
                            // The stored password arrives Base64-encoded and is decoded before it
                            // goes into the password box.
                            txtContrasena.Text = Security.Base64Decode(result.contrasena.ToString());
                            // Checking Recordar reflects that a saved session was found; an
                            // unsuccessful result leaves the fields empty and the box unchanged.
                            chkRecordar.IsChecked = true;
                            _ultimaEmpresaLogin = result.empresa;
                            _ultimasucursalLogin = result.sucursal;
                        }
                        txtUsuario.Foco(1);
                    }
                };
            ajax.Request();
        }
        public void VerificaUsuarioExistente(string baseDatos, string usuarioSA, string contrasenaSA, string servidor, string usuarioBd, string contrasenaBD, int idEmpresa, int idSucursal, string contrasenaEncrypt)
        {
        }
        /// <summary>
        /// Asks the server whether the database schema matches for this computer. A locked database
        /// only shows an alert; a mismatch leads to a repair offer, and the repair can only start
        /// once no other users are connected.
        /// </summary>
        public void VerificarVersionSistema(int idEmpresa, int idSucursal)
        {
            bi_login.IsBusy = true;
            AjaxRequest ajax = new AjaxRequest();
            ajax.Uri = "Configuracion/VerificarVersion";
            ajax.Params = new Dictionary<string, object>() { { "AppComputerID",AppComputerGUID.getAppComputerID()} };
            ajax.AjaxResponse += (s, a) =>
                {
                    if (a.Error == null)
                    {
                        var result = (ServerResult)JsonManager.ConvertJsonToObject(typeof(ServerResult), a.Result);
                        // estadoBaseDatos false means the database is blocked while a repair is in
                        // progress, which the else branch reports.
                        if (result.estadoBaseDatos)
                        {
                            this._usuariosConectadosEmpresaDEMO = result.usuariosConectados.Count;
                            // success false is the case in which the database needs repair; when
                            // success is true nothing further happens here.
                            if (!result.success)
                            {
                                if (result.usuariosConectados.Count == 0)
                                {
                                    bi_login.IsBusy = false;
                                    CajaAlerta.Mostrar("Se han realizado cambios importantes a la Base de Datos, es necesario reparar para el correcto funcionamiento del Sistema.",
                                        enumTipoAlerta.Aviso, enumTipoSecuenciaBotones.SiNo, (ss, aa) =>
                                                                             {
                                                                                 // CajaAlerta passes the pressed button as the
                                                                                 // sender, so it is cast to enumTipoBotonAlerta to
                                                                                 // tell Si from No.
                                                                                 if (((enumTipoBotonAlerta)ss).Equals(enumTipoBotonAlerta.Si))
                                                                                 {
                                                                                     RepararBaseDatos(_bdSeleccionada.nombre, txtUsuario.Text, txtContrasena.Text,
                                                                                        _bdSeleccionada.servidor, _bdSeleccionada.login, _bdSeleccionada.password, idEmpresa,
                                                                                        idSucursal, MD5.GetMd5String(txtContrasena.Text),result.IdSession);
                                                                                 }
                                                                                 else
                                                                                 {
                                                                                     btnProceder.IsEnabled = true;
                                                                                     txtUsuario.Foco(100);

                                                                                 }
                                                                             });
                                }
                                else
                                {
                                    bi_login.IsBusy = false;
                                    btnProceder.IsEnabled = true;
                                    string usuariosString = string.Empty;
                                    foreach (var u in result.usuariosConectados)
                                    {
                                        // Builds one line per connected user; with users X and Y
                                        // the list reads "- X \r\n- Y \r\n", followed by the
                                        // notice appended below.
                                        usuariosString += string.Format("- {0} \r\n", u.Nombre);
                                    }
                                  usuariosString += "No podrá reparar la Base de Datos mientras haya Usuarios conectados.\r\n Presione Aceptar para eliminar sesiones e iniciar proceso de reparación.";
                                        CajaAlerta.Mostrar("Actualmente se encuentran conectados al sistema los siguientes Usuarios:\r\n"+ usuariosString,
                                            enumTipoAlerta.Error, enumTipoSecuenciaBotones.SiNo, (ss, aa) =>
                                                  {

                                                      if ((enumTipoBotonAlerta)ss == enumTipoBotonAlerta.Si)
                                                      {
                                                          bi_login.IsBusy = true;
                                                          // Answering Si first deletes the other users'
                                                          // sessions on the server; the repair starts in that
                                                          // request's callback whatever it returns, using the
                                                          // session id from the version check.
                                                          var ajaxEliminar = new AjaxRequest();
                                                          ajaxEliminar.Uri = "Configuracion/EliminarSesionesUsuarios";
                                                          ajaxEliminar.AjaxResponse += (se, ar) =>
                                                                                           {
                                                                                               bi_login.IsBusy = false;
                                                                                               RepararBaseDatos(_bdSeleccionada.nombre, txtUsuario.Text, txtContrasena.Text,
                                                                                                _bdSeleccionada.servidor, _bdSeleccionada.login, _bdSeleccionada.password, 1, 1,
                                                                                                MD5.GetMd5String(txtContrasena.Text),result.IdSession);
                                                                                           };
                                                          ajaxEliminar.Request();
                                                      }
                                                      
                                                  });
                                }
                            }
                        }
                        else
                        {
                            CajaAlerta.Mostrar("La Base de Datos se encuentra bloqueada por las siguientes razones:\r\n- Actualmente la Base de Datos esta siendo reparada.\r\n  Intente de nuevo unos minutos mas tarde.", enumTipoAlerta.Error, callback: (ss, aa) =>
                                {

                                    txtContrasena.Foco(100);
                                });

                        }
                    }
                };
            ajax.Request();
        }

        /// <summary>
        /// Starts the socket reader before posting the repair so progress messages for sessionId
        /// can show while the long request runs. The request itself sends only the credentials of
        /// _bdSeleccionada, not the arguments passed in.
        /// </summary>
        public void RepararBaseDatos(string baseDatos, string usuarioSA, string contrasenaSA, string servidor, string usuarioBD,
            string contrasenaBD, int idEmpresa, int idSucursal, string contrasenaEncrypt,string sessionId)
        {
            LeerSocket(sessionId);
            var datos = new Dictionary<string, object>();
            datos.Add("usuario", _bdSeleccionada.login);
            datos.Add("contrasena", _bdSeleccionada.password);
            datos.Add("servidor", _bdSeleccionada.servidor);
            datos.Add("baseDatos", _bdSeleccionada.nombre);

            var ajax = new AjaxRequest();
            ajax.Uri = "Config/RepararBaseDatos";
            ajax.Params = datos;
            ajax.AjaxResponse += (s, a) =>
            {
                // Any reply, success or failure, ends the repair state and hides the progress
                // panel before the result is parsed.
                _reparando = false;
                progresoReparacion.Visibility = Visibility.Collapsed;

                var result = (ServerResult)JsonManager.ConvertJsonToObject(typeof(ServerResult), a.Result);
                if (result.success)
                {

                    // Once the repair has succeeded, socket reading is stopped so progress
                    // messages no longer reach the panel.
                    new SocketService().DetenerSocket();

                    CajaAlerta.Mostrar("La Base de Datos se reparó satisfactoriamente.", enumTipoAlerta.Aviso, callback: (ss, aa) =>
                  {
                  });
                }
                else
                {
                    if (progresoReparacion.Visibility.Equals(Visibility.Visible))
                    {
                        progresoReparacion.Visibility = Visibility.Collapsed;
                    }
                    // On failure the user is returned to the login form with the button enabled
                    // and the server's message shown.
                    btnProceder.IsEnabled = true;
                    bi_login.IsBusy = false;
                    CajaAlerta.Mostrar(result.message, enumTipoAlerta.Aviso);
                }
            };
            ajax.Request();
            _reparando = true;
        }

        /// <summary>
        /// Resets the progress panel to 0 and shows it in place of the busy indicator, then
        /// subscribes to socket messages for this session.
        /// </summary>
        private void LeerSocket(string sessionId)
        {
            progresoReparacion.MensajeProgreso = "Iniciando Reparación Base Datos...";
            progresoReparacion.ValorProgreso = 0;
            bi_login.IsBusy = false;
            progresoReparacion.Visibility = Visibility.Visible;
            var socketService = new SocketService();
            socketService.IniciarLecturaSocket(sessionId,(sender, a) =>
            {
                // Each message arrives as the sender; empty ones are skipped, and messages that
                // fail to parse are swallowed by the catch, so the panel keeps its last value.
                if (!string.IsNullOrEmpty(sender.ToString()))
                {
                    try
                    {
                        bi_login.IsBusy = false;
                        var msg = sender.ToString();
                        var m = (SocketMessage)JsonManager.ConvertJsonToObject(typeof(SocketMessage), msg);
                        progresoReparacion.MensajeProgreso = m.Message;
                        progresoReparacion.ValorProgreso = m.Porcentage;
                    }
                    catch { }
                }
            } );
        }

        void PopupLogin_KeyDown(object sender, KeyEventArgs e)
        {
        }
        private SocketReparacion _socketReparacion;
        public BaseDatos _bdSeleccionada = null;
        bool _reparando = false;
        private int _esDemo = 0;
        int _usuariosConectadosEmpresaDEMO = 0;

        /// <summary>
        /// Deletes the file before writing, so it holds only the latest choice, stored as
        /// "grupo|nombre"; for example, group G1 and database Nomina give "G1|Nomina".
        /// </summary>
        private void GrabarUltimaBaseDatosLogin(BaseDatos bd)
        {
            IsolatedStorage.BorrarArchivo("UltimaBaseDatos.txt");
            IsolatedStorage.GrabarArchivo(string.Format("{0}|{1}", bd.grupo, bd.nombre), "UltimaBaseDatos.txt");
        }

        private void btnProceder_Boton_Click(object sender, EventArgs e)
        {
            FuncionProceder();
        }

        private void FuncionProceder()
        {
            int clave;
            // In demo mode the user is filled in as "Supervisor"; the server logs such a user in as its demo user.
            if (string.IsNullOrEmpty(txtUsuario.Text) || string.IsNullOrEmpty(txtContrasena.Text) || (_esDemo == 0 && !Int32.TryParse(txtUsuario.Text, out clave)))
            {
                bi_login.IsBusy = false;
                CajaAlerta.Mostrar("Debe indicar los datos del Usuario", callback:(ss,aa)=>
                {

                    txtUsuario.Foco(1);
                });
                return;
            }
            if (!string.IsNullOrEmpty(_ultimoUsuarioLogin))
            {
                // If the saved user was 5 and 7 is typed, the remembered company and branch are
                // reset to 0 because they belong to the other user.
                if (_ultimoUsuarioLogin != txtUsuario.Text && !string.IsNullOrEmpty(_ultimoUsuarioLogin))
                {
                    _ultimaEmpresaLogin = 0;
                    _ultimasucursalLogin = 0;
                }
            }

            // Disabling the button blocks a second login request; AccesarAplicacion enables it
            // again as soon as any reply arrives.
            btnProceder.IsEnabled = false;
            bi_login.IsBusy = true;

            AccesarAplicacion();
        }
        private void VerificarBaseDatos(string baseDatos, string servidor, string usuario, string contrasena,EventHandler callback = null)
        {
            var ajax = new AjaxRequest();
            ajax.Uri = "Home/VerificarBaseDatosSL";
            ajax.Params = new Dictionary<string, object>()
                {
                    {"usuario",_bdSeleccionada.login},
                    {"contrasena",_bdSeleccionada.password},
                    {"servidor",_bdSeleccionada.servidor},
                    {"baseDatos",_bdSeleccionada.nombre}
            };
            ajax.AjaxResponse = (s, a) =>
                {
                    bi_login.IsBusy = false;
                    if (a.Error == null)
                    {

                        // The endpoint answers with the plain text "1" when the database exists;
                        // anything else shows an alert. On a transport error no alert appears, and
                        // the callback still runs in both cases.
                        if (a.Result != "1")
                        {
                            CajaAlerta.Mostrar("No existe la Base de Datos", enumTipoAlerta.Error);

                        }

                    }
                    if (callback != null)
                    {
                        callback(null, new EventArgs());
                    }
                };

                ajax.Request(bi_login);
        }

        private void AccesarAplicacion()
        {
            int clave;
            // The result of TryParse is ignored: the demo user "Supervisor" does not parse, so the
            // key sent is 0 and only the password reaches the server.
            Int32.TryParse(txtUsuario.Text, out clave);
            var password = txtContrasena.Text;
            var usuario = new Usuario();
            usuario.Clave = clave;
            usuario.Password = password;

            var ajax = new AjaxRequest();
            ajax.Uri = "Home/LoginUsuarioSL";
            ajax.Params = new Dictionary<string, object>() { { "objUsuario", JsonManager.ConvertObjectToJSON(usuario) } };
            ajax.AjaxResponse += (s, a) =>
                {
                    btnProceder.IsEnabled = true;
                    if (a.Error == null)
                    {
                        var result = (ServerResult)JsonManager.ConvertJsonToObject(typeof(ServerResult), a.Result);
                        if (result.success)
                        {
                            // A successful reply without a user object is handled like a failure,
                            // showing the server's message.
                            if (result.ObjUsuario != null)
                            {
                                // The database is saved before switching views, so it is recorded
                                // only after a login that succeeded.
                                GrabarUltimaBaseDatosLogin(_bdSeleccionada);
                                // The server's EsSupervisor flag decides which main view replaces
                                // the root content; both receive the same selected database.
                                if (result.ObjUsuario.EsSupervisor)
                                {
                                    ((UserControlContainer)Application.Current.RootVisual).SwitchControl(new Supervisor(_bdSeleccionada));
                                }
                                else
                                {
                                    ((UserControlContainer)Application.Current.RootVisual).SwitchControl(new Principal(_bdSeleccionada));
                                }
                                // The popup closes only after the new view is in place; on any
                                // failure it stays open with focus on the user field.
                                Close();
                            }
                            else
                            {
                                CajaAlerta.Mostrar(result.message, callback: (ss, aa) =>
                                {

                                    txtUsuario.Focus();
                                });
                            }
                        }
                        else
                        {
                            CajaAlerta.Mostrar(result.message, callback: (ss, aa) =>
                            {

                                txtUsuario.Focus();
                            });
                        }
                    }
                };
            ajax.Request(bi_login);
            bi_login.IsBusy = true;
        }

        private void boton1_Boton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void CargarUsuarios()
        {
            var ajax = new AjaxRequest();
            ajax.Params = new Dictionary<string, object>();
            ajax.Uri = "Utilerias/ObtenerUsuariosConectadosSL";
            ajax.AjaxResponse += (s, a) =>
                {

                    if (a.Error == null)
                    {
                        var users = (ListaUsuario)JsonManager.ConvertJsonToObject(typeof(ListaUsuario), a.Result);
                        if (users.Count > 0)
                        {
                            CajaAlerta.Mostrar("En empresas en Demostración solo se permite un usuario a la vez.", enumTipoAlerta.Aviso, callback: (ss, aa) =>
                        {
                            txtUsuario.Foco(200);
                        });

                        }


                    }
                };
            ajax.Request();


        }

    }
}
