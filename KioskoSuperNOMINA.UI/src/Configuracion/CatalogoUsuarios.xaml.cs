/*
 * Code-behind of the user catalog page. The constructor sets up Pmanager with the Usuario entity
 * types, the key property and the control names. On the first Loaded event the page reloads the
 * profile combo and the ten supervisor combos strictly one after another, each inside the previous
 * callback, and then asks Pmanager for the entity with _idUsuario. When a search result arrives,
 * AsignarResultadoBusqueda binds the Usuario to LayoutRoot_Fuente and, for an existing user, fills
 * gridMovtos with its supervised users through an AJAX call.
 */
using System;
using System.Windows.Controls;
using VelleLio.Silverlight.Base;
using System.Collections.Generic;
using System.Windows;
using VelleLio.Silverlight.Controls;
using KioskoSuperNOMINA.UI.Core;
using KioskoSuperNOMINA.UI.Servicios;

namespace KioskoSuperNOMINA.UI.Configuracion {
    public partial class CatalogoUsuarios : PaginaBase {
        /// <summary>
        /// Guards the Loaded handler so its setup and event subscriptions happen once, because
        /// Silverlight can raise Loaded again when the page re-enters the visual tree.
        /// </summary>
        private bool _loaded;
        /// <summary>
        /// Id taken from the constructor and passed to ObtenerEntidad on first load;
        /// AsignarResultadoBusqueda resets it to 0 whenever a result is shown.
        /// </summary>
        private int _idUsuario = 0;
        public KioskoSuperNOMINA.UI.Home.Principal Principal
        {
            get
            {
                return _principal;
            }
            set
            {
                _principal = value;
            }
        }
        Home.Principal _principal;

        /// <summary>
        /// Walks up from this page to the nearest ancestor PaginaBase through
        /// AdministradorPersistencia.ObtenerPadre, on every access; when it yields null, the Loaded
        /// handler skips toolbar and data setup entirely.
        /// </summary>
        private VelleLio.Silverlight.Controls.PaginaBase PaginaBase {
            get {
                return (VelleLio.Silverlight.Controls.PaginaBase)  VelleLio.Silverlight.Controls.AdministradorPersistencia.ObtenerPadre(typeof(VelleLio.Silverlight.Controls.PaginaBase), this, "");
            }
        }
        public CatalogoUsuarios(Home.Principal principal,int idusuario=0) {
            InitializeComponent();


            // Must follow InitializeComponent, because IniciaAdministrador reads Pmanager and
            // busy_usuarios, which are null until the markup is loaded.
            IniciaAdministrador(); 
            _loaded = false;
            _idUsuario = idusuario;
            _principal = principal;
           

            this.Loaded += new System.Windows.RoutedEventHandler(CatalogoUsuarios_Loaded);
            cboClave.OnControlAdelante += (s, a) => {
                Int32 idEmpleado = 0;
                Int32.TryParse(cboClave.Text, out idEmpleado);

            };

            // Opens PopupPerfiles from the profile combo's link; when the popup closes, the combo
            // is reloaded so changes made there show up, and focus returns to it once the reload
            // finishes.
            cboPerfiles.Hipervinculo_onClick += (s, a) => {
                var poPerfiles = new PopupPerfiles();
                poPerfiles.Closing += (ss, aa) => {
                    cboPerfiles.Recargar("", (sss, aaa) => {
                        cboPerfiles.Foco(0);
                    });
                };
                poPerfiles.Show();
            };
        }

        void CatalogoUsuarios_Loaded(object sender, RoutedEventArgs e) {
            if (!_loaded) {
                // The busy indicator stays on until the final entity request calls back.
                this.busy_usuarios.Focus();
                this.busy_usuarios.IsBusy = true;
                if (this.PaginaBase != null) {
                    this.PaginaBase.ObtenerBarraBotones().MostrarBoton(enumTipoBoton.limpiar, false);
                    // Each Recargar starts only inside the previous one's callback, so the eleven
                    // combos reload in turn and the entity request runs only after all have
                    // finished; if any callback never fires, the chain stops and busy_usuarios
                    // stays busy.
                    cboPerfiles.Recargar("", (s, a) => {

                        cboSupervisorIncidencias1.Recargar("", (ss, aa) => {
                            cboSupervisorIncidencias2.Recargar("", (sss, aaa) => {
                                cboSupervisorIncidencias3.Recargar("", (ssss, aaaa) => {
                                    cboSupervisorIncidencias4.Recargar("", (sssss, aaaaa) => {
                                        cboSupervisorIncidencias5.Recargar("", (ssssss, aaaaaa) => {
                                            cboSupervisorVacaciones1.Recargar("", (sssssss, aaaaaaa) => {
                                                cboSupervisorVacaciones2.Recargar("", (ssssssss, aaaaaaaa) => {
                                                    cboSupervisorVacaciones3.Recargar("", (sssssssss, aaaaaaaaa) => {
                                                        cboSupervisorVacaciones4.Recargar("", (ssssssssss, aaaaaaaaaa) => {
                                                            cboSupervisorVacaciones5.Recargar("", (sssssssssss, aaaaaaaaaaa) => {
                                                                // Requests the entity by key with _idUsuario as the
                                                                // final argument; this callback does nothing but
                                                                // clear the busy indicator.
                                                                Pmanager.ObtenerEntidad(enumTipoBusquedaEntidad.clave, 0, "", busy_usuarios, (ssssssssssss, aaaaaaaaaaaa) => {                                                                    

                                                                    busy_usuarios.IsBusy = false;
                                                                    
                                                                }, _idUsuario);
                                                        }); }); }); }); }); }); }); }); }); });
                    });
                    // Subscribed inside the _loaded guard so a print click opens one
                    // PopupImpresionUsuarios, not one per Loaded event.
                    this.PaginaBase.btnImprimir_onClick += (s, a) => {
                        PopupImpresionUsuarios pp = new PopupImpresionUsuarios();
                      

                        pp.Show();
                    };
                }
                // Set even when no parent PaginaBase was found, so setup is not attempted again on
                // later Loaded events.
                _loaded = true;
            }
        }

        /// <summary>
        /// Looks up an employee by number, then passes the result, cast to Empleado, to the
        /// optional callback as its sender, and afterwards moves focus to the profile combo with
        /// its list closed.
        /// </summary>
        private void BuscarEmpleadoPorClave(int numeroEmpleado, EventHandler _callback = null)
        {

            ServiciosEmpleado.BuscarEmpleadoPorClave(numeroEmpleado, (s, a) =>
            {
                Empleado _empleado = (Empleado)s;
                if (_callback != null)
                    _callback(_empleado, new EventArgs());
                cboPerfiles.Foco(0);
                cboPerfiles.OcultarLista();

            });
           



            
        }
        /// <summary>
        /// Inicia el administrador de los eventos mas comunes del catalogo parametrizado "Usuarios"
        /// </summary>
        private void IniciaAdministrador() {
            Pmanager.Busy = busy_usuarios;
            Pmanager.TipoEntidad = typeof(Usuario);
            Pmanager.TipoEntidadLista = typeof(ListaUsuario);
            // Names the entity property Pmanager treats as the key; it must exist on Usuario.
            Pmanager.PropiedadClave = "Clave";

            Pmanager.ResultadoObtenerBusquedaGenerica += (s, a) => {
                ServiciosBusquedaGenerica.MostrarBusquedaGenerica((AdministradorPersistencia)s, "Configuración - Usuarios", "", null);
            }
            ;
            Pmanager.ResultadoBusqueda += new EventHandler(AdminP_ResultadoBusqueda);
            // Controls are named by string, so these must match the XAML names cboClave and
            // cboPerfiles exactly.
            Pmanager.ControlClave = "cboClave";
            Pmanager.ControlFoco = "cboPerfiles";
            Pmanager.AntesGrabarEntidad+=new EventHandler(AdminP_AntesGrabarEntidad);
            Pmanager.CosultarTotalRegistros = false;
        }
        /// <summary>
        /// Antes de grabar el catalogo ejecuta la grabacion de la entidad
        /// </summary>
        private void AdminP_AntesGrabarEntidad(object sender,EventArgs e) {
            
            // Responds to the before-save event by having Pmanager carry out the save itself.
            Pmanager.EjecutarGrabar();
        }
        void cargarSuperVisados(Int32 idUsuario)
        {
            // Sends idUsuario to Configuracion/BuscarSupervisados; the JSON reply is parsed as a
            // list of Usuario and becomes gridMovtos' data source. Request returns at once and the
            // grid updates later, in the response handler.
            AjaxRequest ajax = new AjaxRequest
            {
                Uri = "Configuracion/BuscarSupervisados",
                Params = new Dictionary<string, object>
                                {
                                  
                                    {"idUsuario",idUsuario}
                                   
                                },
                AjaxResponse = (ss, aa) =>
                {
                    var entidad = (IList<Usuario>)JsonManager.ConvertJsonToObject(typeof(IList<KioskoSuperNOMINA.UI.Core.Usuario>), aa.Result);

                    gridMovtos.FuenteDatos = entidad;

                }
            };
            ajax.Request(null);

        }
        private void AdminP_ResultadoBusqueda(object sender, EventArgs e)
        {
            
          // The cast holds because IniciaAdministrador set Pmanager.TipoEntidad to Usuario.
          AsignarResultadoBusqueda((Usuario)Pmanager.Entidad); 
      
        }
        /// <summary>
        /// Al ejecutar la busqueda y obtener el resultado en la entidad,llena los controles necesarios con sus valores correspondienetes
        /// </summary>
        private void AsignarResultadoBusqueda(Usuario entity) {
            _idUsuario = 0;
            // Only a stored user (Id above 0) fetches its supervised list; for a new entity
            // gridMovtos keeps whatever it showed before.
            if (entity.Id > 0)
            {
                cargarSuperVisados(entity.Id);
            }
            // A new entity whose key text is "0" gets key "1" instead, e.g. Id 0 with "0" becomes
            // "1"; any other key text is left as typed.
            if (entity.Id == 0&&cboClave.Text=="0") 
                cboClave.Text = "1";
                    
           
            // Binding the entity here populates every control in the layout that binds to it.
            LayoutRoot_Fuente.DataContext = entity;
            lblEmpleado.Text = entity.Nombre;
            cboPerfiles.Foco(0);
            cboPerfiles.OcultarLista();
            
          
        }

        
    }
}
