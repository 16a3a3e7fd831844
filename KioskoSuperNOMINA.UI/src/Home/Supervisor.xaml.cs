/*
 * Runs a settings page for a kiosk supervisor. On first load it fills the page from the server,
 * and its button, link and field handlers send each change back through AjaxRequest calls to Home/
 * routes. Every server call is asynchronous, so results arrive in AjaxResponse callbacks that
 * write into the controls and into page fields such as _configuracionCorreo and _usurioSupervisor.
 * Some loads are chained so that later steps can use earlier results: the mail configuration, then
 * the mail accounts, then the supervisor user; and the template list before the saved template is
 * matched against it. The help and calculator popups are tracked by flags so the page doesn't
 * stack duplicates.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Net;
using VelleLio.Silverlight.Controls;
using VelleLio.Silverlight.Controls.Core;
using VelleLio.Silverlight.Base;
using VelleLio.Base.Security;
using KioskoSuperNOMINA.UI.Core;
using KioskoSuperNOMINA.UI.Configuracion;

namespace KioskoSuperNOMINA.UI.Home
{
    public partial class Supervisor : PaginaBase
    {
        #region Propiedades

        /// <summary>
        /// True while the calculator popup opened from this page is on screen. It is cleared by
        /// that popup's close callback and blocks a second instance.
        /// </summary>
        private bool _calculadoraAbierta = false;
        private VelleLio.Silverlight.Controls.CtrlCalculadora _caluladora;
        /// <summary>
        /// True while a help popup tracked in _ctrlAyuda is open. The page help and the calculator
        /// help share this flag and this reference, so only one help window is tracked at a time.
        /// </summary>
        private bool _ayudaAbierta = false;
        private ctrlPopupAyuda _ctrlAyuda;

        /// <summary>
        /// Mail server settings handed to PopupServidorCorreos. It starts as an empty object, and
        /// the load replaces it with the server's single record or with a default object whose Id
        /// is 0.
        /// </summary>
        private ConfiguracionCorreoElectronico _configuracionCorreo;
        /// <summary>
        /// Supervisor user handed to PopupSupervisor. It is replaced when ObtenerSupervisor
        /// succeeds and otherwise stays the empty instance created in the constructor.
        /// </summary>
        private Usuario _usurioSupervisor;
        private int refreshCounter = 0;

        /// <summary>
        /// Guards Supervisor_Loaded so the server loads run once, even if Loaded fires again when
        /// the page is re-added to the visual tree.
        /// </summary>
        private bool _loaded;
        private BaseDatos _baseDatos;
        public BaseDatos BaseDatos { get { return _baseDatos; } set { _baseDatos = value; } }
        #endregion

        /// <summary>
        /// Keeps the database descriptor for display and for the Login page on exit. The handlers
        /// below are attached once here, so each control gets exactly one subscription per page
        /// instance.
        /// </summary>
        public Supervisor(BaseDatos baseDatos)
        {
            InitializeComponent();

            _baseDatos = baseDatos;
            _configuracionCorreo = new ConfiguracionCorreoElectronico();
            _usurioSupervisor = new Usuario();
            _loaded = false;
            this.Loaded+=new RoutedEventHandler(Supervisor_Loaded);

            #region Eventos
            // Marking the press as handled stops it from bubbling to containing elements. The
            // action itself runs on button release, a pattern repeated for every button below.
            btnSalir.MouseLeftButtonDown += (s, a) => { a.Handled = true; };
            btnSalir.MouseLeftButtonUp += (s, a) =>
            {
                AjaxRequest request = new AjaxRequest();
                request.Uri = "Home/Salir";
                request.Params = new Dictionary<string, object>();
                // The response handler doesn't look at aa.Error, so once Home/Salir answers the
                // root container swaps to a new Login page with the same BaseDatos whatever the
                // outcome.
                request.AjaxResponse += delegate(object ss, UploadStringCompletedEventArgs aa)
                {

                    // The cast assumes the application's root visual is a UserControlContainer.
                    UserControlContainer container = Application.Current.RootVisual as UserControlContainer;

                    container.SwitchControl(new Login(_baseDatos));

                };
                request.Request();
            }
            ;

            btnSeleccionarPlantilla.MouseLeftButtonDown += (s, a) => { a.Handled = true; };
            btnSeleccionarPlantilla.MouseLeftButtonUp += (s, a) => 
            {

                SeleccionarPlantilla();

            };
            
            btnCalculadora.MouseLeftButtonDown += (s, a) => { a.Handled = true; };
            btnCalculadora.MouseLeftButtonUp += (s, a) =>
            {
                if (!_calculadoraAbierta)
                {
                    // The delegate passed to Mostrar runs when the calculator closes and resets
                    // the flag so the button can open a new one.
                    _caluladora = CtrlCalculadora.Mostrar(delegate(object ss, EventArgs sa)
                    {
                        _calculadoraAbierta = false;
                    });
                   
                    _calculadoraAbierta = true;
                    // Each new calculator instance gets its own subscription, so its help request
                    // opens the calculator help through _caluladora_MostrarAyuda.
                    _caluladora.MostrarAyuda += new EventHandler(_caluladora_MostrarAyuda);
                }
            }
            ;

            btnAyuda.MouseLeftButtonDown += (s, a) => { a.Handled = true; };
            btnAyuda.MouseLeftButtonUp += (s, a) => { MostrarAyuda(); };
         
            #region Impresiones
            btnImprimirConfiguracion.MouseLeftButtonDown += (s, a) => { a.Handled = true; };
            btnImprimirConfiguracion.MouseLeftButtonUp += (s, a) =>
            {
                // Opens the report viewer in a new browser window, passing the report name and its
                // title in the query string of the server URI.
                HtmlPage.Window.Navigate(new Uri(Tools.ServerUri() + "Reportes/Visualizador?ReporteNombre=rptConfiguracionKiosko&ReporteTitulo=CONFIGURACION DEL KIOSKO SuperNÓMINA"), "_blank", "resizable=1,scrollbars=1,toolbar=0,status=no,fullscreen=0,location=0");
            };
            #endregion

            btnImprimirBitacora.MouseLeftButtonDown += (s, a) => { a.Handled = true; };
            btnImprimirBitacora.MouseLeftButtonUp += (s, a) => 
            {
                PopupImprimirBitacora win = new PopupImprimirBitacora();
                win.Show();
            };

            btnAltaBaseDatos.MouseLeftButtonDown += (s, a) => { a.Handled = true; };
            btnAltaBaseDatos.MouseLeftButtonUp += (s, a) =>
            {
            };

            btnBajaBaseDatos.MouseLeftButtonDown += (s, a) => { a.Handled = true; };
            btnBajaBaseDatos.MouseLeftButtonUp += (s, a) =>
            {
            };

            // The popup receives the current _configuracionCorreo object together with this page.
            txtEnvioCorreos.Hipervinculo_onClick += delegate
            {
                PopupServidorCorreos win = new PopupServidorCorreos(_configuracionCorreo, this);
                win.Show();
            };

            btnAltaCorreo.MouseLeftButtonDown += (s, a) => { a.Handled = true; };
            btnAltaCorreo.MouseLeftButtonUp += (s, a) =>
            {
                // Passing null instead of an account opens the popup for a new mail account.
                PopupCuentaCorreo win = new PopupCuentaCorreo(this, null);
                win.Show();
            };

            btnBajaCorreo.MouseLeftButtonDown += (s, a) => { a.Handled = true; };
            btnBajaCorreo.MouseLeftButtonUp += (s, a) =>
            {
                // The page requires a selected row, and otherwise shows an information alert. The
                // popup is built around the selected account but not shown; only its
                // EliminarCorreo is called.
                if (gridCorreos.ItemSeleccionado != null)
                {
                    CorreoElectronico correoElectronico = (CorreoElectronico)gridCorreos.ItemSeleccionado;
                    PopupCuentaCorreo win = new PopupCuentaCorreo(this, correoElectronico);
                    win.EliminarCorreo();
                }
                else
                    CajaAlerta.Mostrar("Debe seleccionar un renglon previamente.",
                enumTipoAlerta.Informacion,
                enumTipoSecuenciaBotones.Aceptar);
            };

            btnCambioCorreo.MouseLeftButtonDown += (s, a) => { a.Handled = true; };
            btnCambioCorreo.MouseLeftButtonUp += (s, a) =>
            {
                if (gridCorreos.ItemSeleccionado != null)
                {
                    CorreoElectronico correoElectronico = (CorreoElectronico)gridCorreos.ItemSeleccionado;
                    PopupCuentaCorreo win = new PopupCuentaCorreo(this, correoElectronico);
                    win.Show();
                }
                else
                    CajaAlerta.Mostrar("Debe seleccionar un renglon previamente.",
                enumTipoAlerta.Informacion,
                enumTipoSecuenciaBotones.Aceptar);
            };

            // The grid passes the kind of click as the sender, so the cast reads it from s. Only a
            // double click opens the selected account for editing.
            gridCorreos.RenglonClic += delegate(object s, EventArgs a)
            {
                if ((TipoClicRenglon)s == TipoClicRenglon.ClicDoble)
                {
                    CorreoElectronico correoElectronico = (CorreoElectronico)gridCorreos.ItemSeleccionado;
                    PopupCuentaCorreo win = new PopupCuentaCorreo(this, correoElectronico);
                    win.Show();
                }
            };

            txtSupervisor.Hipervinculo_onClick += delegate
            {
                PopupSupervisor win = new PopupSupervisor(this, _usurioSupervisor);
                win.Show();
            };

            lnkSubirFondo.Hipervinculo_onClick += delegate
            {
                PopupUploadFile win = new PopupUploadFile(enumTipoImagen.fondo);
                win.Show();
            };

            lnkSubirLogo.Hipervinculo_onClick += delegate
            {
                PopupUploadFile win = new PopupUploadFile(enumTipoImagen.logo);
                win.Show();
            };

            lnkVerFondo.Hipervinculo_onClick += delegate
            {
                // The size values become the width and height of the browser window: 800 by 410
                // for the background and 210 by 40 for the logo.
                MostrarImagen("fondo", 800, 410);
            };

            lnkVerLogo.Hipervinculo_onClick += delegate
            {
                MostrarImagen("logo", 210, 40);
            };

            lblAsignarPerfil.Hipervinculo_onClick += delegate
            {
                PopupAsignarPerfilUsuario win = new PopupAsignarPerfilUsuario();
                win.Show();
            };

            lblNuevoUsuarioSupervisor.Hipervinculo_onClick += delegate
            {
                PopupNuevoUsuarioSupervisor win = new PopupNuevoUsuarioSupervisor();
                win.Show();
            };

            cboPerfilEmpleado.ElementoSeleccionado += delegate
            {
                // Only a positive id is saved, so a selection with id 0 or below never reaches
                // Home/GuardarPerfilEmpleado.
                if (cboPerfilEmpleado.SelectedId > 0)
                {
                    AjaxRequest ajax = new AjaxRequest();
                    ajax.Uri = "Home/GuardarPerfilEmpleado";
                    ajax.Params = new Dictionary<string, object>
                        {
                            { "idPerfil", cboPerfilEmpleado.SelectedId}
                        };

                    ajax.AjaxResponse += delegate(object ss, UploadStringCompletedEventArgs aa)
                    {
                        if (aa.Error == null)
                        { }
                    };

                    ajax.Request();
                }
            };


            // The key press is marked handled on KeyDown. The value is saved on KeyUp only when
            // Tools.teclaNavegacionSiguiente accepts the key, and it is saved again on LostFocus.
            // Leaving the field after such a key can therefore send the same value twice.
            txtTiempoSesion.CajaTexto_KeyDown += (s, a) => { a.Handled = true; };
            txtTiempoSesion.CajaTexto_KeyUp += delegate(object s, KeyEventArgs a)
            {
                if (Tools.teclaNavegacionSiguiente(a))
                    GuardarActualizarTiempoSesion();
            };
            txtTiempoSesion.LostFocus += (s, a) =>
            {
                GuardarActualizarTiempoSesion();
            };

            // Same save pattern as txtTiempoSesion: KeyDown handled, a save on an accepted KeyUp,
            // and another save on LostFocus.
            txtRecordarContrasena.CajaTexto_KeyDown += (s, a) => { a.Handled = true; };
            txtRecordarContrasena.CajaTexto_KeyUp += new EventHandler<KeyEventArgs>(delegate(object s, KeyEventArgs a)
            {
                if (Tools.teclaNavegacionSiguiente(a))
                    GuardarActualizarRecordarContrasena();
            });
            txtRecordarContrasena.LostFocus += (s, a) =>
            {
                GuardarActualizarRecordarContrasena();
            };


            #endregion
        }

        void Supervisor_Loaded(object sender, RoutedEventArgs e)
        {
            if (!_loaded)
            {
                Iniciar();
                // Builds the web service address from the URI of the loaded package by replacing
                // its ClientBin path with the service path. For example,
                // …/app/ClientBin/KioskoSuperNOMINA.UI.xap becomes
                // …/app/ServiciosKiosko.asmx?WSDL. If the package path differs, Replace leaves the
                // URI unchanged.
                txtURL.Text = Application.Current.Host.Source.AbsoluteUri.Replace("/ClientBin/KioskoSuperNOMINA.UI.xap", "/ServiciosKiosko.asmx?WSDL");
                _loaded = true;
            }
        }

        /// <summary>
        /// Starts six independent asynchronous loads. Their responses can arrive in any order, so
        /// each callback writes only to its own controls. The login is Base64-decoded for display.
        /// </summary>
        public void Iniciar()
        {
            txtInformacionBaseDatos.Text = String.Format("Servidor SQL: {0}\nUsuario: {1}  Contraseña: {2}\nBase de Datos: {3}", _baseDatos.Servidor, EncryptionHelper.Base64Decode(_baseDatos.Login), _baseDatos.Password, _baseDatos.nombre);            
            // Loads the mail configuration, which then chains to the mail accounts and the
            // supervisor user.
            ObtenerConfiguracionCorreoElectronico();
            // Loads the template list, which then chains to the saved template.
            ObtenerPlantillas();
            ObtenerPerfilEmpleado();
            ObtenerTiempoSession();
            ObtenerDiasRecordarContrasena();
            ObtenerSalirSinAceptarRecibo();
        }

        /// <summary>
        /// int.TryParse sets minutos to 0 when the text is not a number, so "15" sends 15 while ""
        /// or "abc" sends 0. The server reply is ignored.
        /// </summary>
        private void GuardarActualizarTiempoSesion()
        {
            int minutos = 0;
            int.TryParse(txtTiempoSesion.Text, out minutos);
            AjaxRequest Ajax = new AjaxRequest();
            Ajax.Uri = string.Format("Home/GuardarActualizarMinutosSesionUsuario");
            Ajax.Params = new Dictionary<string, object>
            {
                {"minutos",minutos}
            };
            Ajax.AjaxResponse += delegate(object ss, UploadStringCompletedEventArgs aa)
            {
            };
            Ajax.Request();
        }

        /// <summary>
        /// Parses the field the same way as the session time, so invalid or empty text sends 0
        /// days, and the reply is ignored.
        /// </summary>
        private void GuardarActualizarRecordarContrasena()
        {
            int dias = 0;
            int.TryParse(txtRecordarContrasena.Text, out dias);
            AjaxRequest Ajax = new AjaxRequest();
            Ajax.Uri = string.Format("Home/GuardarActualizarDiasRecordarContrasena");
            Ajax.Params = new Dictionary<string, object>
            {
                {"dias",dias}
            };
            Ajax.AjaxResponse += delegate(object ss, UploadStringCompletedEventArgs aa)
            {
            };
            Ajax.Request();
        }

        private void MostrarImagen(string img, int _width, int _height)
        {
            AjaxRequest reportesRequest = new AjaxRequest();
            // Any value other than "fondo" requests the logo route.
            reportesRequest.Uri = string.Format("Home/{0}", img == "fondo" ? "ObtenerRutaFondo" : "ObtenerRutaLogotipo");
            reportesRequest.Params = new Dictionary<string, object>();

            reportesRequest.AjaxResponse += delegate(object s, UploadStringCompletedEventArgs a)
            {
                // The server answers with a path relative to the server URI. That path is appended
                // to the URI and opened in a new window of the requested size.
                HtmlPage.Window.Navigate(
                                new Uri(VelleLio.Silverlight.Base.Tools.ServerUri() + a.Result),
                                "_blank",
                                "resizable=1,scrollbars=1,toolbar=no,menubar=no,status=no,fullscreen=0,location=0,width=" + _width + ",height=" + _height);
            };

            reportesRequest.Request();
        }

        private void ObtenerPlantillas()
        {
            AjaxRequest Ajax = new AjaxRequest();
            Ajax.Uri = "Home/ObtenerPlantillas";
            Ajax.Params = new Dictionary<string, object>();
            Ajax.AjaxResponse += delegate(object s, UploadStringCompletedEventArgs a)
            {
                if (a.Error == null)
                {
                    // Each template becomes a ConsultaGenerica whose Clave and Nombre both hold
                    // the template name and whose Id is a position counter starting at 1. Three
                    // templates A, B and C get ids 1, 2 and 3, so ids follow the order of the
                    // server list and are not stable keys.
                    ListaPlantillaReporte listaPlantillaReporte = (ListaPlantillaReporte)VelleLio.Silverlight.Base.JsonManager.ConvertJsonToObject(typeof(ListaPlantillaReporte), a.Result);
                    List<ConsultaGenerica> items = new List<ConsultaGenerica>();
                    int idCounter = 1;
                    foreach (PlantillaReporte plantilla in listaPlantillaReporte)
                    {
                        items.Add(new ConsultaGenerica { Clave = plantilla.Nombre, Nombre = plantilla.Nombre, Id = idCounter });
                        idCounter++;
                    }
                    cboPlantillas.ItemsSource = items;

                    // Called only after ItemsSource is set, because ObtenerPlantilla casts
                    // ItemsSource to the list built here and searches it.
                    ObtenerPlantilla();
                }
            };

            Ajax.Request();
        }

        private void ObtenerConfiguracionCorreoElectronico()
        {
            AjaxRequest Ajax = new AjaxRequest();
            Ajax.Uri = "Home/ObtenerConfiguracionCorreoElectronicoSL";
            Ajax.Params = new Dictionary<string, object>();
            Ajax.AjaxResponse += delegate(object s, UploadStringCompletedEventArgs a)
            {
                if (a.Error == null)
                {
                    ListaConfiguracionCorreoElectronico listaConfiguracionCorreo = (ListaConfiguracionCorreoElectronico)VelleLio.Silverlight.Base.JsonManager.ConvertJsonToObject(typeof(ListaConfiguracionCorreoElectronico), a.Result);
                    // Only exactly one record counts as a configuration; zero or several records
                    // fall through to the default branch.
                    if (listaConfiguracionCorreo.Count == 1)
                    {
                        _configuracionCorreo = listaConfiguracionCorreo[0];
                        txtEnvioCorreos.Text = String.Format("Servidor SMTP: {0}, Puerto SMTP: {1}, SSL: {2},\nCuenta de Correo: {3}, Contraseña: {4},\nAsunto Correo: {5}.",
                                                            listaConfiguracionCorreo[0].ServidorSMTP,
                                                            listaConfiguracionCorreo[0].PuertoSMTP,
                                                            listaConfiguracionCorreo[0].SSL,
                                                            listaConfiguracionCorreo[0].CuentaCorreo,
                                                            listaConfiguracionCorreo[0].PasswordCorreo,
                                                            listaConfiguracionCorreo[0].AsuntoCorreo
                                                            );
                    }
                    else
                    {
                        // The default object has Id 0, so the mail server popup always receives a
                        // populated object even when the server has no configuration.
                        _configuracionCorreo = new ConfiguracionCorreoElectronico { Id = 0, ServidorSMTP = "www.empresa.com", PuertoSMTP = 25, SSL = false,CuentaCorreo="kiosko@empresa.com", UsuarioCorreo = "Dominio\\Usuario", PasswordCorreo = "Kiosko123", AsuntoCorreo = "Kiosko SuperNÓMINA." }; 
                        txtEnvioCorreos.Text = "No hay una Configuración de Correo Electrónico.";
                    }
                    // Runs on either branch but only after a response without error, so a failed
                    // configuration load also skips the accounts and supervisor loads.
                    ObtenerCuentasCorreo();
                }
            };

            Ajax.Request();
        }

        private void ObtenerCuentasCorreo()
        {
            AjaxRequest Ajax = new AjaxRequest();
            Ajax.Uri = "Home/ObtenerCuentasCorreoSL";
            Ajax.Params = new Dictionary<string, object>();
            Ajax.AjaxResponse += delegate(object s, UploadStringCompletedEventArgs a)
            {
                if (a.Error == null)
                {
                    ListaCorreoElectronico listaCuentasCorreo = (ListaCorreoElectronico)VelleLio.Silverlight.Base.JsonManager.ConvertJsonToObject(typeof(ListaCorreoElectronico), a.Result);
                    // Loading the accounts replaces the grid's data source. On success it
                    // continues the chain with the supervisor user.
                    gridCorreos.FuenteDatos = listaCuentasCorreo;
                    ObtenerSupervisor();
                }
            };

            Ajax.Request();
        }

        private void ObtenerSupervisor()
        {
            AjaxRequest Ajax = new AjaxRequest();
            Ajax.Uri = "Home/ObtenerSupervisorSL";
            Ajax.Params = new Dictionary<string, object>();
            Ajax.AjaxResponse += delegate(object s, UploadStringCompletedEventArgs a)
            {
                if (a.Error == null)
                {
                    _usurioSupervisor = (Usuario)VelleLio.Silverlight.Base.JsonManager.ConvertJsonToObject(typeof(Usuario), a.Result);
                    txtSupervisor.Text = String.Format("Número de Empleado: {0}, Contraseña: {1}", _usurioSupervisor.Clave, EncryptionHelper.Base64Encode(_usurioSupervisor.Password));
                }
            };

            Ajax.Request();
        }
        /// <summary>
        /// Reads the value stored under the key SalirSinAceptarRecibo. The box is checked only when
        /// the message is exactly "1"; any other text leaves it unchecked.
        /// </summary>
        private void ObtenerSalirSinAceptarRecibo()
        {
            AjaxRequest ajax = new AjaxRequest();
            ajax.Uri = "Home/ConfigGet";
            ajax.Params = new Dictionary<string, object>
            {
                { "llave", "SalirSinAceptarRecibo"}
            };

            ajax.AjaxResponse += delegate(object ss, UploadStringCompletedEventArgs aa)
            {
                if (aa.Error == null)
                {
                    ServerResult result = (ServerResult)VelleLio.Silverlight.Base.JsonManager.ConvertJsonToObject(typeof(ServerResult), aa.Result);
                    chkPermitirOmitirRecibo.IsChecked = (result.message == "1");
                }

            };

            ajax.Request();
        }

        /// <summary>
        /// The saved profile comes back as JSON inside ServerResult.message and is decoded a second
        /// time into a Perfil.
        /// </summary>
        private void ObtenerPerfilEmpleado()
        {
            AjaxRequest Ajax = new AjaxRequest();
            Ajax.Uri = "Home/ObtenerPerfilEmpleado";
            Ajax.Params = new Dictionary<string, object>();
            Ajax.AjaxResponse += delegate(object s, UploadStringCompletedEventArgs a)
            {
                if (a.Error == null)
                {
                    ServerResult serverResult = (ServerResult)VelleLio.Silverlight.Base.JsonManager.ConvertJsonToObject(typeof(ServerResult), a.Result);
                    if (serverResult.success)
                    {
                        Perfil _perfilEmpleado = (Perfil)VelleLio.Silverlight.Base.JsonManager.ConvertJsonToObject(typeof(Perfil), serverResult.message);
                        // The combo is reloaded first, and the saved id is applied in the reload
                        // callback so the matching item exists when SelectedId is set.
                        cboPerfilEmpleado.Recargar(
                            "",
                            delegate(object ss, EventArgs aa)
                            {
                                cboPerfilEmpleado.SelectedId = _perfilEmpleado.Id;
                            },
                            null,
                            "0"
                        );
                    }
                    else
                    { 
                        // With no saved profile the combo is reloaded without a selection
                        // callback.
                        cboPerfilEmpleado.Recargar(
                            "",
                            null,
                            null,
                            "0"
                        );
                    }
                }

            };

            Ajax.Request();
        }

        /// <summary>
        /// Matches the saved template by name against the list built in ObtenerPlantillas and
        /// selects the first entry with that name. If no name matches, the combo keeps its current
        /// selection.
        /// </summary>
        private void ObtenerPlantilla()
        {
            AjaxRequest Ajax = new AjaxRequest();
            Ajax.Uri = "Home/ObtenerPlantillaSL";
            Ajax.Params = new Dictionary<string, object>();
            Ajax.AjaxResponse += delegate(object s, UploadStringCompletedEventArgs a)
            {
                if (a.Error == null)
                {
                    PlantillaReporte p = (PlantillaReporte)VelleLio.Silverlight.Base.JsonManager.ConvertJsonToObject(typeof(PlantillaReporte), a.Result);
                    foreach (ConsultaGenerica tmp in (List<ConsultaGenerica>)cboPlantillas.ItemsSource)
                    {
                        if (tmp.Nombre == p.Nombre)
                        {
                            cboPlantillas.SelectedId = tmp.Id;
                            break;
                        }
                    }
                }
            };

            Ajax.Request();
        }


        /// <summary>
        /// Two separate checks are used: the second one reads _ayudaAbierta after CerrarAyuda has
        /// run. Help opens only when the flag is false at that point, so the result depends on
        /// whether closing ran the close callback.
        /// </summary>
        private void MostrarAyuda()
        {
            if (_ayudaAbierta)
                _ctrlAyuda.CerrarAyuda();
            if (!_ayudaAbierta)
            {
                _ctrlAyuda = ctrlPopupAyuda.Mostrar(
                    Tools.ServerUri() + "Ayuda/AyudaSN11-03ConfiguracionKiosko.htm"
                    , delegate(object s, EventArgs a)
                    {
                        _ayudaAbierta = false;
                    }
                    );
                _ayudaAbierta = true;
            }
        }

        /// <summary>
        /// Opens the calculator's own help page. It uses the same _ayudaAbierta and _ctrlAyuda as
        /// the page help, so opening one help closes the other.
        /// </summary>
        private void _caluladora_MostrarAyuda(object sender, EventArgs e)
        {
            if (_ayudaAbierta)
                _ctrlAyuda.CerrarAyuda();
            if (!_ayudaAbierta)
            {
                _ctrlAyuda = ctrlPopupAyuda.Mostrar(
                    Tools.ServerUri() + "Ayuda/calculadora/help.htm"
                    , delegate(object s, EventArgs a)
                    {
                        _ayudaAbierta = false;
                    }
                    );
                _ayudaAbierta = true;
            }
        }

        /// <summary>
        /// Sends the selected template name, not its positional Id, to Home/ModificarPlantilla.
        /// Without a selection it shows an alert and sends nothing.
        /// </summary>
        private void SeleccionarPlantilla()
        {
            if (cboPlantillas.SelectedItem == null)
            {
                CajaAlerta.Mostrar("Debe seleccionar una plantilla previamente.",
                enumTipoAlerta.Informacion,
                enumTipoSecuenciaBotones.Aceptar);
                return;
            }
            string nombrePlantilla = ((ConsultaGenerica)cboPlantillas.SelectedItem).Nombre;
            AjaxRequest Ajax = new AjaxRequest();
            Ajax.Uri = "Home/ModificarPlantilla";
            Ajax.Params = new Dictionary<string, object>();
            Ajax.Params.Add("nombrePlantilla", nombrePlantilla);
            Ajax.AjaxResponse += delegate(object s, UploadStringCompletedEventArgs a)
            {
                if (a.Error == null)
                {
                    // The confirmation appears only when the request returned without error.
                    CajaAlerta.Mostrar("Ha quedado registrado la plantilla.", enumTipoAlerta.Correcto);
                }

            };

            Ajax.Request();
        }

        /// <summary>
        /// Fills the session minutes field. An unsuccessful ServerResult shows "0", and a request
        /// error leaves the field as it was.
        /// </summary>
        private void ObtenerTiempoSession()
        {
            AjaxRequest Ajax = new AjaxRequest();
            Ajax.Uri = "Home/ObtenerMinutosSesion";
            Ajax.Params = new Dictionary<string, object>();
            Ajax.AjaxResponse += delegate(object s, UploadStringCompletedEventArgs a)
            {
                if (a.Error == null)
                {
                    ServerResult result = (ServerResult)VelleLio.Silverlight.Base.JsonManager.ConvertJsonToObject(typeof(ServerResult), a.Result);
                    txtTiempoSesion.Text = result.success ? result.message : "0";
                }
            };

            Ajax.Request();
        }

        /// <summary>
        /// Fills the password reminder days field the same way: message on success, "0" when
        /// success is false, unchanged on a request error.
        /// </summary>
        private void ObtenerDiasRecordarContrasena()
        {
            AjaxRequest Ajax = new AjaxRequest();
            Ajax.Uri = "Home/ObtenerDiasRecordarContrasena";
            Ajax.Params = new Dictionary<string, object>();
            Ajax.AjaxResponse += delegate(object s, UploadStringCompletedEventArgs a)
            {
                if (a.Error == null)
                {
                    ServerResult result = (ServerResult)VelleLio.Silverlight.Base.JsonManager.ConvertJsonToObject(typeof(ServerResult), a.Result);
                    txtRecordarContrasena.Text = result.success ? result.message : "0";
                }
            };

            Ajax.Request();
        }

        /// <summary>
        /// Writes the key SalirSinAceptarRecibo. IsChecked is a nullable bool, so the comparison
        /// with true maps both false and null to "0" and only a checked box to "1", which matches
        /// what ObtenerSalirSinAceptarRecibo reads back.
        /// </summary>
        private void chkPermitirOmitirRecibo_Click(object sender, EventArgs e)
        {
            int minutos = 0;
            int.TryParse(txtTiempoSesion.Text, out minutos);
            AjaxRequest Ajax = new AjaxRequest();
            Ajax.Uri = string.Format("Home/ConfigPut");
            Ajax.Params = new Dictionary<string, object>
            {
                {"llave","SalirSinAceptarRecibo"},
                {"valor", chkPermitirOmitirRecibo.IsChecked == true ? "1" : "0"}
            };
            Ajax.AjaxResponse += delegate(object ss, UploadStringCompletedEventArgs aa)
            {
            };
            Ajax.Request();
        }
    }
}
