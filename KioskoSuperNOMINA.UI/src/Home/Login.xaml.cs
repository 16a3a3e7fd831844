/*
 * Runs the kiosk's login screen: on load it checks that the PC culture is es-MX, maximizes the
 * browser window and chains server requests that save the computer ID, show the last update time,
 * validate the database, and then load the employee field label, the benefits flag and the
 * background image. The constructor-supplied BaseDatos is shared state read by the database check,
 * the company name label and the screens opened after login. Login posts the employee number and
 * password and switches the root container to the Supervisor or Principal screen, or shows the
 * server's message. A one-shot timer chain can periodically reload a hidden session image.
 */
using VelleLio.Silverlight.Base;
using VelleLio.Silverlight.Controls;
using VelleLio.Silverlight.Controls.Servicios;
using KioskoSuperNOMINA.UI.Core;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace KioskoSuperNOMINA.UI.Home
{
    public partial class Login : PaginaBase
    {
        #region Campos
        /// <summary>
        /// True while the help popup is shown; the popup's close callback resets it so the next
        /// click can open the help again.
        /// </summary>
        private bool _ayudaAbierta = false;
        /// <summary>
        /// Grows by one on each session refresh and goes into the refresh URL, so each request has
        /// a different query string.
        /// </summary>
        private Int32 refreshCounter = 0;
        /// <summary>
        /// Set only from the Home/HabilitarBeneficios response and read by abrirBeneficios; while
        /// false, the benefit links open nothing.
        /// </summary>
        private bool _habilitarBeneficios = false;
        /// <summary>
        /// May be null through the optional parameter, but the load sequence and both post-login
        /// screens read it, so the normal flow expects a real instance.
        /// </summary>
        private BaseDatos _baseDatos;
        #endregion
        #region Eventos

        #endregion

        #region Constructores
        public Login(BaseDatos baseDatos = null)
        {
            InitializeComponent();

            _baseDatos = baseDatos;

            // Server calls wait for the Loaded event, so the page's controls exist before any
            // response writes to them.
            this.Loaded += new RoutedEventHandler(Login_Loaded);

            Navegacion.AsignarNavegacion(busyIndicator);

            txtNumeroEmpleado.CajaTexto_KeyUp += delegate(object s, KeyEventArgs a)
            {
            };


            lnkNuevoUsuario.Hipervinculo_onClick += (sender, e) => new PopupNuevoUsuario().Show();
            lnkOlvidoContrasena.Hipervinculo_onClick += (sender, e) => new PopupNuevoUsuario(true).Show();
            btnProceder.Boton_Click += new EventHandler(btnProceder_Boton_Click);

            // Both input fields write their own help text into the one shared help box when they
            // receive focus.
            txtNumeroEmpleado.GotFocus += (s, a) => (txtAyudaGenerica as TextBox).Text = txtNumeroEmpleado.TextoAyuda;
            txtContrasena.GotFocus += (s, a) => (txtAyudaGenerica as TextBox).Text = txtContrasena.TextoAyuda;

            txtNumeroEmpleado.Focus();


            // The press is marked handled so it does not bubble to parent elements; the About
            // popup opens on the button release.
            imgAcercaDe.MouseLeftButtonDown += (s, a) => a.Handled = true;
            imgAcercaDe.MouseLeftButtonUp += (s, a) => AbrirPopupAcercaDe();


            txtAcercaDe.MouseLeftButtonDown += (s, a) => a.Handled = true;
            txtAcercaDe.MouseLeftButtonUp += (s, a) => AbrirPopupAcercaDe();

            // Replaces the whole page in the root container with the database menu, leaving the
            // login flow.
            lnkMenuBaseDatos.Hipervinculo_onClick += (s, a) => (Application.Current.RootVisual as UserControlContainer).SwitchControl(new MenuBaseDatos());

        }
        #endregion

        #region Métodos
        /// <summary>
        /// The culture check only warns; whatever the culture, loading continues with the window
        /// resize and the server start-up chain.
        /// </summary>
        void Login_Loaded(object sender, RoutedEventArgs e)
        {
            //Verificar cultura de la PC
            bool esCultura = (new System.Windows.Controls.CultureCalendarInfo().Culture.Name.Equals("es-MX"));

            if (!esCultura)
            {
                StringBuilder str = new StringBuilder();

                str.Append("Para el correcto funcionamiento del sistema, favor de verificar la configuración regional y de idioma de la PC:\n");
                str.Append("- En la pestaña de Formatos seleccione \"Español (México)\".\n");
                str.Append("- En la pestaña Ubicación debe seleccionar \"México\".\n");
                // The message ends with the culture display name actually found, so the user can
                // compare it with the required Spanish (Mexico) setting.
                str.Append("La configuración encontrada en la PC es: "+(new System.Windows.Controls.CultureCalendarInfo().Culture.DisplayName));

                CajaAlerta.Mostrar(str.ToString(), enumTipoAlerta.Advertencia, enumTipoSecuenciaBotones.Aceptar);  
            }


            AgrandarPantalla();
            inciarAplicacion();
        }

        /// <summary>
        /// Sends this computer's application ID to the server; focus returns to the employee number
        /// whether or not the save succeeds.
        /// </summary>
        private void obtenerGUID()
        {
            string guid = VelleLio.Silverlight.Base.AppComputerGUID.getAppComputerID();
            new AjaxRequest
            {                
                Uri = "Home/GuardarGUID",
                Params = new Dictionary<string, object>()
                {
                    {"guid",guid}                 
                },
                AjaxResponse = (s, a) =>
                {
                    txtNumeroEmpleado.Focus();
                }
            }.Request();
        }

        /// <summary>
        /// On success the server message becomes the employee field's label. HabilitarBeneficios
        /// runs after any response, even an error, so the benefits check always follows.
        /// </summary>
        private void ObtenerNombreEtiqueEmpleado()
        {
            new AjaxRequest
            {
                Uri = "Home/ObtenerNombreEtiqueEmpleadoSL",
                Params = new Dictionary<string, object>()
                {  
                },
                AjaxResponse = (s, a) =>
                {
                    if (a.Error == null)
                    {
                        var serverResult = (ServerResult)JsonManager.ConvertJsonToObject(typeof(ServerResult), a.Result);

                        if (serverResult.success)
                        {
                            txtNumeroEmpleado.Etiqueta = serverResult.message;
                        }
                    }

                    HabilitarBeneficios();
                }
            }.Request();
        }

        /// <summary>
        /// Home/Login is the first request; only its response starts the GUID, update-time and
        /// database steps, so none of them runs before it.
        /// </summary>
        private void inciarAplicacion()
        {
            busyIndicator.Focus();
            busyIndicator.IsBusy = true;
            busyIndicator.Focus();
            new AjaxRequest
            {
                Uri = "Home/Login",
                AjaxResponse = (s, a) =>
                    {
                        obtenerGUID();
                        ObtenerHoraActualizacion();

                            // The label, benefits and background requests run only after the
                            // database check reports 1; on any other value the page is replaced by
                            // the database menu.
                            VerificaBaseDatos(delegate{
                                ObtenerNombreEtiqueEmpleado();
                                ObtenerFondo();                            
                            });

                        // This runs right after the database request is sent, not after it
                        // answers, and reads the company name straight from the
                        // constructor-supplied BaseDatos.
                        lblNombreEmpresa.Text = _baseDatos.nombreEmpresa;
                    }
            }.Request();
        }

        void ObtenerFondo()
        {                
            // The image is loaded from fondo.png at the server root returned by Tools.ServerUri.
            BitmapImage bitmap = new BitmapImage(new Uri(Tools.ServerUri() + "fondo.png"));
            imgFondo.Source = bitmap;
        }

        /// <summary>
        /// Sends the stored login, password, server and database name for validation. A response of
        /// 1 calls the optional callback with a null sender. Any other number switches to
        /// MenuBaseDatos. On a transport error nothing happens.
        /// </summary>
        void VerificaBaseDatos(EventHandler callback=null)
        {
            new AjaxRequest
            {
                Uri = "Home/VerificarBaseDatosSL",
                Params = new Dictionary<string, object>()
                {
                    {"usuario", _baseDatos.login},
                    {"contrasena", _baseDatos.password},
                    {"servidor", _baseDatos.servidor},
                    {"baseDatos", _baseDatos.nombre}

                },
                AjaxResponse = (s, a) =>
                    {
                        if (a.Error == null)
                        {
                            var serverResult = Convert.ToInt32(a.Result);

                            if (serverResult == 1)
                            {
                                if (callback != null)
                                    callback(null, new EventArgs());
                            }
                            else
                            {
                                (Application.Current.RootVisual as UserControlContainer).SwitchControl(new MenuBaseDatos());
                            }
                        }
                    }
            }.Request(busyIndicator);

            busyIndicator.IsBusy = true;
        }

        /// <summary>
        /// In demo mode both fields get fixed values and are disabled, so the user cannot type
        /// other credentials. The busy indicator is cleared after the response either way.
        /// </summary>
        void verificaDemo()
        {
            new AjaxRequest
            {
                Uri = "Home/VerificaDemo",
                AjaxResponse = (s, a) =>
                    {
                        var serverResult = (ServerResult)JsonManager.ConvertJsonToObject(typeof(ServerResult), a.Result);

                        if (serverResult.esDemo)
                        {
                            txtNumeroEmpleado.Text = "1810";
                            txtNumeroEmpleado.Habilitar = false;
                            txtNumeroEmpleado.IsEnabled = false;

                            txtContrasena.Text = "1810";
                            txtContrasena.Habilitar = false;
                            txtContrasena.IsEnabled = false;
                        }

                        busyIndicator.IsBusy = false;
                    }
            }.Request();
        }

        /// <summary>
        /// On an error the flag keeps its previous value, which starts as false.
        /// </summary>
        void HabilitarBeneficios()
        {
            new AjaxRequest
            {
                Uri = "Home/HabilitarBeneficios",
                AjaxResponse = (s, a) =>
                {
                    if (a.Error == null)
                    {
                        var serverResult = (ServerResult)JsonManager.ConvertJsonToObject(typeof(ServerResult), a.Result);
                         _habilitarBeneficios = serverResult.success;
                    }
                }
            }.Request();
        }

        /// <summary>
        /// Moves the top browser window to the screen origin and sizes it to the available screen
        /// area. Any exception from the script calls is swallowed, so the window may simply stay as
        /// it was.
        /// </summary>
        void AgrandarPantalla()
        {
            try
            {
                HtmlPage.Window.Eval("top.window.moveTo(0, 0);");
                HtmlPage.Window.Eval("top.window.resizeTo(screen.availWidth, screen.availHeight)");
            }
            catch (Exception)
            {
            }
        }

        void MenuClick(object sender, EventArgs e)
        {
            VelleLio.ToolBar.MenuItem m = sender as VelleLio.ToolBar.MenuItem;

            switch (m.Name)
            {
                case "mnuAlta":
                    break;
                case "mnuBaja":
                    break;            
                default:

                    break;
            }
        }


        /// <summary>
        /// Each benefit link passes a fixed file name to abrirBeneficios.
        /// </summary>
        private void lnkSuperADMINISTRADOR_Click(object sender, RoutedEventArgs e)
        {
            abrirBeneficios("SuperADMINISTRADOR_BENEFICIOS");
        }

        private void lnkSuperCONTABILIDAD_Click(object sender, RoutedEventArgs e)
        {
            abrirBeneficios("SuperCONTABILIDAD_BENEFICIOS");
        }

        private void lnkSuperNOMINA_Click(object sender, RoutedEventArgs e)
        {
            abrirBeneficios("SuperNOMINA_BENEFICIOS");
        }

        private void lnkSuperASISTENCIA_Click(object sender, RoutedEventArgs e)
        {
            abrirBeneficios("SuperASISTENCIA_BENEFICIOS");
        }

        private void lnkSuperCOMPRAS_Click(object sender, RoutedEventArgs e)
        {
            abrirBeneficios("SuperCOMPRAS-GOB_BENEFICIOS");
        }

        /// <summary>
        /// For example, nombre "SuperNOMINA_BENEFICIOS" opens ServerUri +
        /// "beneficios/SuperNOMINA_BENEFICIOS.swf" in a new window. Nothing happens until
        /// HabilitarBeneficios has set the flag.
        /// </summary>
        void abrirBeneficios(string nombre)
        {
            if (_habilitarBeneficios)
                HtmlPage.Window.Eval("window.open('" + Tools.ServerUri() + "beneficios/" + nombre + ".swf')");
        }
        #endregion

        /// <summary>
        /// The label and the image handler below both route to MostrarAyuda, which shares the
        /// single open flag.
        /// </summary>
        private void label1_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            MostrarAyuda();
        }

        private void MostrarAyuda()
        {
            if (!_ayudaAbierta)
            {
                // The help page path is fixed and built on the server root URI.
                string urlAyuda = string.Format("{0}Ayuda/AyudaSN11-04PrimeraPantallaKiosko.htm",
                    VelleLio.Silverlight.Base.Tools.ServerUri());
                // The flag is set after Mostrar is called, and the lambda passed to Mostrar clears
                // it.
                ctrlPopupAyuda.Mostrar(urlAyuda, (s, a) => { this._ayudaAbierta = false; }, null, false,
                    Application.Current.RootVisual as UserControlContainer);
                this._ayudaAbierta = true;
            }
        }

        private void image1_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            HtmlPage.Window.Eval("window.open(\"http://www.proveedor.example\")");
        }

        private void Image_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            MostrarAyuda();
        }

        private void clickDerecho_ClickMenu(object sender, EventArgs e)
        {
            switch (sender.ToString())
            {
                case "itemMenuAlta":
                    break;
            }
        }
        /// <summary>
        /// Gets the last synchronization time from the server and updates the Login.txtActualizacion.Text
        /// </summary>
        public void ObtenerHoraActualizacion()
        {
            AjaxRequest request = new AjaxRequest()
            {
                Uri = "Config/ObtenerHoraActualizacion",
                AjaxResponse = (s, a) =>
                {
                    // The raw result text is shown after the label without a check for a.Error.
                    txtActualizacion.Text = string.Format("Actualización: {0}", a.Result);
                }
            };
            request.Request();
        }

        void AbrirPopupAcercaDe()
        {
            new PopupAcercaDe().Show();
        }

        /// <summary>
        /// Any response ends with either a screen switch or a message whose OK returns focus to the
        /// employee number.
        /// </summary>
        void btnProceder_Boton_Click(object sender, EventArgs e)
        {
            // The employee number must be numeric text within Int32 range. Otherwise a message is
            // shown and focus goes back to the employee number.
            int clave;
            // For example, "00123" parses to 123 and continues, while "12a" or an empty box stops
            // here.
            if (!Int32.TryParse(txtNumeroEmpleado.Text, out clave))
            {
                CajaAlerta.Mostrar("Favor de capturar un número de empleado válido.", enumTipoAlerta.Advertencia,
                    enumTipoSecuenciaBotones.Aceptar, (ss, aa) =>
                    {
                        txtNumeroEmpleado.Focus();
                    });
                return;
            }

            var usuario = new Usuario()
            {
                Clave = clave,
                Password = txtContrasena.Text
            };

            new AjaxRequest
            {
                Uri = "Home/LoginUsuarioSL",
                Params = new Dictionary<string, object>()
                {
                    {"objUsuario", JsonManager.ConvertObjectToJSON(usuario)},                  
                },
                AjaxResponse = (s, a) =>
                    {
                        if (a.Error == null)
                        {

                            var serverResult = (ServerResult)JsonManager.ConvertJsonToObject(typeof(ServerResult), a.Result);
                            if (serverResult.success)
                            {
                                // A successful response without a user object is still shown as a
                                // message, the same as a failed login.
                                if (serverResult.ObjUsuario != null)
                                {
                                    // The EsSupervisor flag returned by the server picks the
                                    // screen, and both screens receive the same BaseDatos.
                                    if (serverResult.ObjUsuario.EsSupervisor)
                                        (Application.Current.RootVisual as UserControlContainer).SwitchControl(new Supervisor(_baseDatos));
                                    else
                                        (Application.Current.RootVisual as UserControlContainer).SwitchControl(new Principal(_baseDatos));
                                }
                                else
                                {
                                    CajaAlerta.Mostrar(serverResult.message, enumTipoAlerta.Informacion,
                                    enumTipoSecuenciaBotones.Aceptar, (ss, aa) =>
                                       {
                                           txtNumeroEmpleado.Focus();
                                       });
                                }
                            }
                            else
                            {
                                CajaAlerta.Mostrar(serverResult.message, enumTipoAlerta.Informacion,
                                    enumTipoSecuenciaBotones.Aceptar, (ss, aa) =>
                                    {
                                        txtNumeroEmpleado.Focus();
                                    });
                            }

                        }


                    }
            }.Request(busyIndicator);

            busyIndicator.IsBusy = true;

        }

        /// <summary>
        /// Schedules one refresh after 60000 ms (60 seconds). verificarServidor calls this method
        /// again, so once started the refresh repeats every minute.
        /// </summary>
        private void iniciaVerificarServidor()
        {
            try
            {
                const int tiempo = 60000;

                Tools.TimerUnaSolaVez(tiempo, (s, a) =>
                {
                    verificarServidor();
                });
            }
            catch (Exception)
            {
                // Any exception from scheduling the timer is replaced by one with a fixed message,
                // so the original exception is not passed on.
                throw (new Exception("No se pudo refrescar la session"));
            }
        }
        private void verificarServidor()
        {

            refreshCounter++;

            // This needs the host HTML page to contain an element with id imgSessionAlive.
            HtmlElement frame = HtmlPage.Document.GetElementById("imgSessionAlive");
            // With refreshCounter at 3, src becomes ServerUri +
            // "RefreshSessionState.aspx?counter=3", so each refresh asks the server for a new URL.
            frame.SetProperty("src", Tools.ServerUri() + "RefreshSessionState.aspx?counter=" + refreshCounter.ToString());

            iniciaVerificarServidor();

        }
    }
}
