/*
 * A page where the signed-in employee reviews and updates their own personal data, bound through
 * the DataContext of LayoutRoot_Fuente. On first load it hides the parent page's toolbar and
 * reloads the housing-type and civil-status combos in sequence. It then fetches the employee by
 * the user's key and binds the result. Saving sends the bound entity as Base64-encoded JSON and
 * rebinds whatever the server returns. Address editing goes through txtDomicilio, which reads the
 * current address before opening and writes the accepted one back.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using VelleLio.Silverlight.Base;
using VelleLio.Silverlight.Controls;
using VelleLio.Silverlight.Controls.Core;
using KioskoSuperNOMINA.UI.Core;
using KioskoSuperNOMINA.UI.Home;

namespace KioskoSuperNOMINA.UI.Configuracion
{
    public partial class ActualizarDatos : PaginaBase
    {
        #region Constructor(es)

        /// <summary>
        /// Makes the Loaded work run once even if Loaded fires again; it is set even when no parent
        /// page is found, so there is no retry.
        /// </summary>
        private bool _loaded;
        private Principal _principal;

        public ActualizarDatos(Principal principal)
        {
            InitializeComponent();
            this._loaded = false;
            this._principal = principal;

            // An empty entity is bound at once so the address handlers and bindings have an object
            // before the server reply replaces it.
            LayoutRoot_Fuente.DataContext = new EmpleadoKiosko();
            this.Loaded += new RoutedEventHandler(Captura_Loaded);

            this.btnGuardar.Boton_Click += metodoGuardar;
            // Before the address capture opens, the current address is copied in; a null address
            // is replaced by a new Direccion so the capture always has an entity.
            this.txtDomicilio.AntesAbrirCaptura += (s, a) =>
            {
                this.txtDomicilio.EntidadDireccion = ((EmpleadoKiosko) this.LayoutRoot_Fuente.DataContext).Direccion;
                if (this.txtDomicilio.EntidadDireccion == null)
                {
                    this.txtDomicilio.EntidadDireccion = new KioskoSuperNOMINA.UI.Core.Direccion();
                }
                this.txtDomicilio.Barra = this.PaginaBase.ObtenerBarraBotones();
            };
            // The sender is the accepted Direccion, stored back on the bound entity.
            this.txtDomicilio.Aceptar_Click += (s, a) =>
            {
                ((EmpleadoKiosko) this.LayoutRoot_Fuente.DataContext).Direccion = (KioskoSuperNOMINA.UI.Core.Direccion) s;
            };
        }

        #endregion Constructor(es)

        #region Métodos

        private PaginaBase PaginaBase
        {
            // Walks up to the nearest PaginaBase ancestor on each access, so the result is null
            // when the page is not hosted in one.
            get { return (PaginaBase)AdministradorPersistencia.ObtenerPadre(typeof(PaginaBase), this); }
        }

        private void Captura_Loaded(object sender, RoutedEventArgs e)
        {
            if (!this._loaded)
            {
                if (PaginaBase != null)
                {
                    this.PaginaBase.ObtenerBarraBotones().Visibility = System.Windows.Visibility.Collapsed;
                    
                    busy_actualizar.IsBusy = true;

                    // Only users whose profile level is 3 may edit the address.
                    if (_principal.Usuario.Perfil.Nivel != 3)
                    {
                        txtDomicilio.IsEnabled = false;    
                    }
                    
                    // The nested callbacks fix the order: housing types, then civil status, and
                    // the employee data is requested only after both combos have reloaded.
                    cboTiposVivienda.Recargar("", (_s, _a) =>
                    {
                        cboEstadosCivil.Recargar("", (_sd, _ad) =>
                        {
                            AjaxRequest r = new AjaxRequest
                            {
                                Uri = "Configuracion/BuscarEmpleadoKioskoPorClave",
                                Params = new Dictionary<string, object>()
                                {
                                    {"ClaveEmpleado", _principal.Usuario.Clave}
                                },
                                AjaxResponse = (s, a) =>
                                {
                                    KioskoSuperNOMINA.UI.Core.EmpleadoKiosko respuesta = (KioskoSuperNOMINA.UI.Core.EmpleadoKiosko)JsonManager.ConvertJsonToObject(typeof(KioskoSuperNOMINA.UI.Core.EmpleadoKiosko), a.Result);
                                    this.PaginaBase.ObtenerBarraBotones().ModificarBarra(false);
                                    this.SolicitudActual = respuesta;

                                    busy_actualizar.IsBusy = false;
                                }
                            };
                            // No indicator is passed here; busy_actualizar is switched on and off
                            // by hand around the request.
                            r.Request();
                        });
                    });                    
                }
                this._loaded = true;
            }
        }

        private void salir(object sender, EventArgs e) { }

        /// <summary>
        /// Blocks repeated saves while one is pending; it is cleared only in the save reply.
        /// </summary>
        private bool _guardando;
        private void metodoGuardar(object sender, EventArgs e)
        {
            if (!this._guardando)
            {
                _guardando = true;
                
                // The whole bound entity is serialized and then Base64-encoded into the single
                // objEntity parameter.
                string entidadJson = JsonManager.ConvertObjectToJSON(this.SolicitudActual);

                busy_actualizar.IsBusy = true;

                //  Realizar la llamada al servicio en el servidor para guardar los datos del empleado
                AjaxRequest r = new AjaxRequest
                {
                    Uri = "Configuracion/GuardarActualizarEmpleadokiosko",
                    Params = new Dictionary<string, object>()
                        {
                            {"objEntity", VelleLio.Silverlight.Base.Security.Base64Encode(entidadJson)}
                        },
                    AjaxResponse = (_s, _a) =>
                    {
                        //  Recuperar el objeto enviado desde el servidor
                        KioskoSuperNOMINA.UI.Core.EmpleadoKiosko respuesta = (KioskoSuperNOMINA.UI.Core.EmpleadoKiosko)JsonManager.ConvertJsonToObject(typeof(KioskoSuperNOMINA.UI.Core.EmpleadoKiosko), _a.Result);
                        // The server's copy replaces the bound entity, so the screen shows what
                        // was saved rather than what was typed.
                        SolicitudActual = respuesta;

                        this.PaginaBase.ObtenerBarraBotones().ModificarBarra(false);
                        _guardando = false;

                        busy_actualizar.IsBusy = false;
                    }
                };
                r.Request();
            }
        }

        #endregion Métodos

        /// <summary>
        /// Reads and writes the DataContext directly; the getter casts, so it depends on the bound
        /// object always being an EmpleadoKiosko.
        /// </summary>
        public EmpleadoKiosko SolicitudActual
        {
            get { return (EmpleadoKiosko)this.LayoutRoot_Fuente.DataContext; }
            set { this.LayoutRoot_Fuente.DataContext = value; }
        }


        #region Propiedades públicas

        /// <summary>
        /// Replacing the user here after the first load has no effect on the data already fetched,
        /// since loading runs once.
        /// </summary>
        public KioskoSuperNOMINA.UI.Home.Principal Principal
        {
            get { return this._principal; }
            set { this._principal = value; }
        }
        #endregion
    }
}
