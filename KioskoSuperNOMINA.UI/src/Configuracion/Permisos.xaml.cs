/*
 * User permissions page: it loads a Usuario through Pmanager, shows the user's name and binds the
 * record to the form. The constructor configures Pmanager and stores an optional user id. On the
 * first Loaded event it subscribes to FormComplete, which requests the record with that id, and to
 * the print button. Each search result resets the id and sends focus to the profile combo. Saving
 * goes straight to EjecutarGrabar.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using VelleLio.Silverlight.Controls;
using KioskoSuperNOMINA.UI.Home;
using VelleLio.Silverlight.Base;
using VelleLio.Silverlight.Base.Extensions;
using VelleLio.Silverlight.Controls.Base.Permisos;
using KioskoSuperNOMINA.UI.Core;
using KioskoSuperNOMINA.UI.Servicios;

namespace KioskoSuperNOMINA.UI.Configuracion
{
    /// <summary>
    /// Página de permisos de usuario
    /// </summary>
    public partial class Permisos : PaginaBase
    {
        #region "Variables Globales"
        private bool _loaded;
        private int _idUsuario;
        #endregion

        #region "Constructor"
        /// <summary>
        /// Constructor main
        /// </summary>
        /// <param name="principal">Página principal</param>
        public Permisos(Principal principal, int idusuario = 0)
        {
            InitializeComponent();
            IniciaAdministrador();
            _loaded = false;
            // Defaults to 0; FormComplete passes it as the last argument of ObtenerEntidad.
            _idUsuario = idusuario;
            this.Loaded += new RoutedEventHandler(Permisos_Loaded);
        }
        #endregion

        #region "Métodos de Inicialización"
        private void Permisos_Loaded(object sender, RoutedEventArgs e)
        {
            // Prevents duplicate subscriptions when Loaded fires again.
            if (!_loaded)
            {
                busy_permisos.Focus();
                busy_permisos.IsBusy = true;
                //Eventos
                if (PaginaBase != null)
                {
                    PaginaBase.RequestManager.FormComplete += delegate
                    {
                        // The delegate reads _idUsuario each time it runs, so after
                        // AsignarResultadoBusqueda resets it, later loads pass 0; the callback
                        // only clears the busy indicator.
                        Pmanager.ObtenerEntidad(enumTipoBusquedaEntidad.PorLlave, 0, "", this.busy_permisos, delegate { busy_permisos.IsBusy = false; }, _idUsuario);
                    };

                    PaginaBase.btnImprimir_onClick += delegate
                    {
                        var imprime = new PopupImpresionUsuarios();
                        imprime.Show();
                    };
                }

                _loaded = true;
            }
        }

        private void IniciaAdministrador()
        {
            this.Pmanager.Busy = this.busy_permisos;
            this.Pmanager.TipoEntidad = typeof(Usuario);
            this.Pmanager.TipoEntidadLista = typeof(ListaUsuario);

            Pmanager.PropiedadClave = "Clave";

            this.Pmanager.ResultadoObtenerBusquedaGenerica += delegate
            {
                ServiciosBusquedaGenerica.MostrarBusquedaGenerica(Pmanager, "Configuración - Usuarios");
                
            };
            this.Pmanager.ResultadoBusqueda += this.AdminP_ResultadoBusqueda;
            this.Pmanager.ControlClave = this.cboClave.Name;
            this.Pmanager.ControlFoco = this.cboPerfiles.Name;
            this.Pmanager.AntesGrabarEntidad += AdminP_AntesGrabarEntidad;
            this.Pmanager.CosultarTotalRegistros = false;
        }

        /// <summary>
        /// Asigna el resultado de la busqueda a los controles de la página
        /// </summary>
        void AdminP_ResultadoBusqueda(object sender, EventArgs e)
        {
            AsignarResultadoBusqueda((Usuario)Pmanager.Entidad);
        }

        private void AsignarResultadoBusqueda(Usuario entity)
        {
            // Cleared so the user id given to the constructor is used only for the first load.
            _idUsuario = 0;
            // The employee lookup runs only for a positive Clave, and no callback is given, so its
            // result is only used to refocus the profile combo.
            if (entity.Clave > 0)
            {
                BuscarEmpleadoPorClave(entity.Clave, null);
            }
            this.LayoutRoot_Fuente.DataContext = entity;
            lblEmpleado.Text = entity.Nombre;
            // Gives the profile combo focus with its list closed; BuscarEmpleadoPorClave does this
            // again when the lookup returns.
            cboPerfiles.Foco();
            cboPerfiles.OcultarLista();
        }

        void AdminP_AntesGrabarEntidad(object sender, EventArgs e)
        {
            Pmanager.EjecutarGrabar();
        }

        /// <summary>
        /// Propiedad de páginabase
        /// </summary>
        private PaginaBase PaginaBase
        {
            get
            {
                return (PaginaBase)AdministradorPersistencia.ObtenerPadre(typeof(PaginaBase), this);
            }
        }
        /// <summary>
        /// The lookup is asynchronous: the result is cast to Empleado, passed to _callback if one
        /// was given, and then focus returns to the profile combo.
        /// </summary>
        private void BuscarEmpleadoPorClave(int numeroEmpleado, EventHandler _callback = null)
        {
            ServiciosEmpleado.BuscarEmpleadoPorClave(numeroEmpleado,(s,a)=>{
                var resultado = (Empleado)s;

                if(_callback!=null){
                    _callback(resultado, new EventArgs());
                }
                cboPerfiles.Foco();
                cboPerfiles.OcultarLista();
            });
        }
        #endregion
    }
}
