/*
 * Shows a popup that collects a server name, user and password for a SQL Server, checks them
 * through an AJAX call to Config/VerificarAccesoServidor, and on success opens the popup that
 * matches the pantallaAbrir mode it was built with. The server type combo splits the flow: Id 1
 * validates the fields and verifies against the server, while Id 2 skips verification and opens
 * the target popup at once. The constructors set _pantalla and _menu, and both FuncionProceder and
 * VerificarAccesoServidor read them. Every mode except alta reads the selected item of
 * _menu.TreeMenu, so those modes rely on a menu being passed. The server list comes from
 * Config/ObtenerListaServidoresSL after Loaded, through a one-shot timer.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using VelleLio.Silverlight.Controls;
using VelleLio.Silverlight.Controls.Core;
using VelleLio.Silverlight.Base;
using KioskoSuperNOMINA.UI.Core;
using System.Net;

namespace KioskoSuperNOMINA.UI.Home
{
    public partial class PopupLoginServidor : Popup
    {

        /// <summary>
        /// The mode decides which popup opens after a successful check, and whether a database name
        /// goes to the server.
        /// </summary>
        public enum pantallaAbrir { alta = 0, baja = 1, cambio = 2, sql = 3, usuariosSesion = 4 };
        /// <summary>
        /// The parameterless constructor never assigns this field, so it keeps its default value of
        /// 0, which is alta.
        /// </summary>
        private pantallaAbrir _pantalla;
        private string _factoryConfigPath = "";
        private MenuBaseDatos _menu;

        /// <summary>
        /// With this constructor the mode stays alta and _menu stays null.
        /// </summary>
        public PopupLoginServidor()
            : base(Application.Current.RootVisual as UserControlContainer)
        {
            InitializeComponent();

            this.CargarcboTipoServidor();            
            // The Loaded handler locks the type combo to server and starts loading the server
            // list.
            this.Loaded += new RoutedEventHandler(PopupLoginServidor_Loaded);
            this.AddHandlers();
        }

        //Constructor añadido para llamar al nuevo popup de creacion de base de datos.
        public PopupLoginServidor(pantallaAbrir pantalla, string titulo) : base(Application.Current.RootVisual as UserControlContainer)
        {
            InitializeComponent();

            this.CargarcboTipoServidor();            
            this.Titulo = titulo;
            _pantalla = pantalla;
            this.Loaded += new RoutedEventHandler(PopupLoginServidor_Loaded);
            this.AddHandlers();
        }

        /// <summary>
        /// For baja, cambio, sql and usuariosSesion the server is fixed to nombreServidor and no
        /// Loaded handler is attached, so no server list is fetched. Only alta loads the list and
        /// lets the user pick a server.
        /// </summary>
        public PopupLoginServidor(pantallaAbrir pantalla, string titulo, MenuBaseDatos menu, string nombreServidor ="") : base(Application.Current.RootVisual as UserControlContainer)
        {
            InitializeComponent();

            this.CargarcboTipoServidor();            
            this.Titulo = titulo;
            _menu = menu;
            if (pantalla.Equals(pantallaAbrir.baja) || pantalla.Equals(pantallaAbrir.cambio) || pantalla.Equals(pantallaAbrir.sql) || pantalla.Equals(pantallaAbrir.usuariosSesion))
            {
                cboServidor.IsEnabled = false;
                // The text is set directly because no items have been loaded into the combo in
                // this branch.
                cboServidor.Text = nombreServidor;
                this.cboTipoServidor.SelectedId = 1;                
                this.cboTipoServidor.IsEnabled = false;
                
                this.busy_login_servidor.IsBusy = false;
                txtUsuario.Foco(600);
            }
            else
            {
                this.Loaded += new RoutedEventHandler(PopupLoginServidor_Loaded);
                cboServidor.IsEnabled = true;
            }

            _pantalla = pantalla;
            this.AddHandlers();
        }

        #region Eventos y Métodos
        /// <summary>
        /// The quick-key event and KeyDown share one handler. The type selection event switches the
        /// inputs between the server and file paths.
        /// </summary>
        private void AddHandlers()
        {        
            this.KeyDown += new KeyEventHandler(PopupLoginServidor_KeyDown);
            this.Tecla_Rapida += new EventHandler<KeyEventArgs>(PopupLoginServidor_KeyDown);
            this.cboTipoServidor.ElementoSeleccionado += new EventHandler(cboTipoServidor_ElementoSeleccionado);
        }

        /// <summary>
        /// FuncionProceder and cboTipoServidor_ElementoSeleccionado test Ids 1 and 2, so these two
        /// Ids must stay as they are.
        /// </summary>
        private void CargarcboTipoServidor()
        {            
            ListaConsultaGenerica lconsulta = new ListaConsultaGenerica();
            lconsulta.Add(new ConsultaGenerica() { Id = 1, Nombre = "Sql Server 2005/2008 Estándar o Express" });
            lconsulta.Add(new ConsultaGenerica() { Id = 2, Nombre = "Archivo de Base de Datos." });
            this.cboTipoServidor.ItemsSource = lconsulta;
        }

        private void PopupLoginServidor_Loaded(object sender, RoutedEventArgs e)
        {            
            this.cboServidor.ControlSiguiente = txtUsuario;
            busy_login_servidor.BusyContent = "Cargando lista de Servidores...";
            this.cboTipoServidor.SelectedId = 1;            
            this.cboTipoServidor.IsEnabled = false;

            // The list load waits for a one-shot timer of 120, so it runs after the popup has
            // finished loading.
            Tools.TimerUnaSolaVez(120, (s,a)=>
            {            
                this.CargarListaServidores();
            });
        }

        /// <summary>
        /// Id 1 reloads the servers and enables the credential inputs. Any other Id disables them
        /// and moves focus to Proceder, because the file path needs no credentials.
        /// </summary>
        void cboTipoServidor_ElementoSeleccionado(object sender, EventArgs e)
        {
            if (cboTipoServidor.SelectedId == 1)
            {                
                this.CargarListaServidores();
            
                txtUsuario.IsEnabled = true;
                txtContrasena.IsEnabled = true;
                cboServidor.IsEnabled = true;
            }
            else
            {
                btnProceder.Foco(0);
      
                txtUsuario.IsEnabled = false;
                txtContrasena.IsEnabled = false;
                cboServidor.IsEnabled = false;
            }
        }

        /// <summary>
        /// The busy indicator shows while the request runs and is cleared in the response. On an
        /// error nothing is shown and the combo keeps its earlier items.
        /// </summary>
        private void CargarListaServidores()
        {
            busy_login_servidor.IsBusy = true;
            AjaxRequest ajax = new AjaxRequest();
            ajax.Uri = "Config/ObtenerListaServidoresSL";
            ajax.AjaxResponse += new UploadStringCompletedEventHandler((s, a) => {
                this.busy_login_servidor.IsBusy = false;

                if (a.Error == null)
                {
                    // The response body is deserialized straight into the combo's item list type.
                    ListaConsultaGenerica lc = (ListaConsultaGenerica)JsonManager.ConvertJsonToObject(typeof(ListaConsultaGenerica), a.Result);
                    this.cboServidor.ItemsSource = lc;

                    this.cboServidor.Focus();
                }
            });
            ajax.Request(busy_login_servidor);
        }

        private void cboServidor_ElementoSeleccionado(object sender, EventArgs e)
        {
            ConsultaGenerica cg = this.cboServidor.SelectedItem;
        }

        private void PopupLoginServidor_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void btnProceder_Boton_Click(object sender, EventArgs e)
        {
            FuncionProceder();     
        }

        /// <summary>
        /// Runs when Proceder is clicked. The server path validates and then verifies
        /// asynchronously; the file path opens the target popup without checking.
        /// </summary>
        private void FuncionProceder()
        {
            if (cboTipoServidor.SelectedId == 1)
            {
                // Records which field failed, so the alert's callback can return focus to it. It
                // stays 0 for any other synchronous exception, and then focus is left alone.
                int tipoError = 0;
                try
                {

                    if (string.IsNullOrEmpty(cboServidor.Text))
                    {
                        tipoError = 1;
                        throw new Exception("Debe de indicar el Servidor.");
                    }
                    if (string.IsNullOrEmpty(txtUsuario.Text))
                    {
                        tipoError = 2;
                        throw new Exception("Debe de indicar el Usuario.");
                    }

                    // This only sends the request. Its outcome is handled in the response
                    // callback, so this catch sees only exceptions thrown before the call returns.
                    VerificarAccesoServidor();

                }
                catch (Exception ex)
                {
                    busy_login_servidor.IsBusy = false;
                    string mensaje = ex.Message;
                    enumTipoAlerta tipoAlerta = enumTipoAlerta.Error;
                    enumTipoSecuenciaBotones secuencia = enumTipoSecuenciaBotones.Proceder;
                    EventHandler accion = (s, a) =>
                    {
                        if (tipoError.Equals(1)) cboServidor.Foco(100);
                        else if (tipoError.Equals(2)) txtUsuario.Foco(100);
                    };

                    CajaAlerta.Mostrar(mensaje, tipoAlerta, secuencia, accion);
                }
            }//si eligio el segundo combo (archivo)
            else
            {
                // The close is delayed by 200 while the next popup is shown right away, so the new
                // popup appears before this one goes.
                Tools.TimerUnaSolaVez(200, (s, a) =>
                {
                    this.Close();
                });
                switch (_pantalla)
                {
                    //Si estábamos en alta y se elige archivo, abrimos el popup de alta
                    case pantallaAbrir.alta:
                        new PopupAltaBaseDatos(this.txtUsuario.Text, this.txtContrasena.Text, this.cboServidor.Text, _menu).Show();
                        break; 
                    //SI estábamos en baja y se elige archivo, abrimos el popup de la baja.
                    case pantallaAbrir.baja:
                        new PopupBajaBaseDatos(_menu).Show();
                        break;
                    //SI estábamos en Cambio y se elige archivo, abrimos el popup del cambio.
                    case pantallaAbrir.cambio:
                        new PopupCambioBaseDatos((_menu.TreeMenu.SelectedItem as BaseDatos), _menu).Show();
                        break;
                    //SI estábamos en Analizador de consulta y se elige archivo, abrimos el popup del analizador.
                    case pantallaAbrir.sql:
                        new PopupAnalizadorConsultas((_menu.TreeMenu.SelectedItem as BaseDatos)).Show();
                        break;
                    case pantallaAbrir.usuariosSesion:
                        new PopupUsuariosSesion(_menu.TreeMenu.SelectedItem as BaseDatos).Show();
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// baseDatos stays empty for alta. For the other modes it holds the name of the selected
        /// tree item, but only when that item's exact runtime type is BaseDatos.
        /// </summary>
        public void VerificarAccesoServidor()
        {
            string baseDatos = "";
            if (_pantalla != pantallaAbrir.alta)
            {
                if (_menu.TreeMenu.SelectedItem.GetType().Equals(typeof(BaseDatos)))
                    baseDatos = (_menu.TreeMenu.SelectedItem as BaseDatos).nombre;
            }

            AjaxRequest ajax = new AjaxRequest();
            ajax.Params = new Dictionary<string, object>();
            ajax.Params.Add("usuario", txtUsuario.Text);
            ajax.Params.Add("contrasena", txtContrasena.Text);
            ajax.Params.Add("servidor", cboServidor.Text);
            ajax.Params.Add("baseDatos", baseDatos);            

            ajax.Uri = "Config/VerificarAccesoServidor";
            ajax.AjaxResponse += new UploadStringCompletedEventHandler((s, a) =>
            {
                // The reply is read as a ServerResult, and success leads to the same mode switch
                // that the file path uses.
                ServerResult result = JsonManager.ConvertJsonToObject(typeof(ServerResult), a.Result) as ServerResult;
                this.busy_login_servidor.IsBusy = false;
                if (result.success)
                {
                    Tools.TimerUnaSolaVez(200, (ss, aa) =>
                    {
                        this.Close();
                    });
                    switch (_pantalla)
                    {
                        case pantallaAbrir.alta:
                            new PopupAltaBaseDatos(this.txtUsuario.Text, this.txtContrasena.Text, this.cboServidor.Text, _menu).Show();
                            break;
                        case pantallaAbrir.baja:
                            new PopupBajaBaseDatos(_menu).Show();
                            break;
                        case pantallaAbrir.cambio:
                            new PopupCambioBaseDatos((_menu.TreeMenu.SelectedItem as BaseDatos), _menu).Show();
                            break;
                        case pantallaAbrir.sql:
                             new PopupAnalizadorConsultas((_menu.TreeMenu.SelectedItem as BaseDatos)).Show(); 
                            break;
                        case pantallaAbrir.usuariosSesion:
                            new PopupUsuariosSesion(_menu.TreeMenu.SelectedItem as BaseDatos).Show();
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    // NumError 1 shows an error alert and returns focus to the user box. NumError
                    // 2 asks a yes/no question. Any other value shows nothing and leaves the popup
                    // open with busy cleared.
                    switch (result.NumError)
                    {                        
                        case 1:
                            string mensaje = result.message;
                            enumTipoAlerta tipoAlerta = enumTipoAlerta.Error;
                            enumTipoSecuenciaBotones secuencia = enumTipoSecuenciaBotones.Proceder;
                            EventHandler accion = (snd, arg) =>
                            {
                                txtUsuario.Foco(100);
                            };
                            CajaAlerta.Mostrar(mensaje, tipoAlerta, secuencia, accion);
                            break;  
                        case 2:
                            string mensaje2 = result.message;
                            enumTipoAlerta tipoAlerta2 = enumTipoAlerta.Atencion;
                            enumTipoSecuenciaBotones secuencia2 = enumTipoSecuenciaBotones.NO;
                            EventHandler accion2 = (ss, aa) =>
                            {
                                // The callback's sender holds the pressed alert button. SI removes
                                // the selected database from the XML through a PopupBajaBaseDatos
                                // instance that is never shown, then closes this popup.
                                if (((enumTipoBotonAlerta)ss).Equals(enumTipoBotonAlerta.SI))
                                {
                                    Tools.TimerUnaSolaVez(200, (sss, aaa) =>
                                    {
                                        this.Close();
                                    });
                                    PopupBajaBaseDatos popbaja = new PopupBajaBaseDatos(_menu);
                                    popbaja.EliminarBaseDatosDeXml((_menu.TreeMenu.SelectedItem as BaseDatos), null);
                                }
                                else txtUsuario.Foco(100);
                            };
                            CajaAlerta.Mostrar(mensaje2, tipoAlerta2, secuencia2, accion2);
                            break;
                        default :
                            break;
                    }                    
                }
            });
            ajax.Request(busy_login_servidor);
            // Busy is switched on after the request starts. The response callback switches it off.
            busy_login_servidor.IsBusy = true;
        }

        #endregion

        private void boton1_Boton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Escape cancels the button's own navigation and sends focus back to the server combo when
        /// it is enabled, otherwise to the user box.
        /// </summary>
        private void btnProceder_Boton_KeyDown(object sender, EventArgs e)
        {
            var boton = sender as KeyEventArgs;
            if (boton.Key.Equals(Key.Escape))
            {
                this.btnProceder.CancelarNavegacion = true;
                if (cboServidor.IsEnabled == true) cboServidor.Foco(1);
                else txtUsuario.Foco(1);
            }
        }

        /// <summary>
        /// Handles Escape on the button that closes the popup, with the same focus rule as
        /// Proceder.
        /// </summary>
        private void boton1_Boton_KeyDown(object sender, EventArgs e)
        {
            var boton = sender as KeyEventArgs;
            if (boton.Key.Equals(Key.Escape))
            {
                this.boton1.CancelarNavegacion = true;
                if (cboServidor.IsEnabled == true) cboServidor.Foco(1);
                else txtUsuario.Foco(1);
            }
        }
    }
}
