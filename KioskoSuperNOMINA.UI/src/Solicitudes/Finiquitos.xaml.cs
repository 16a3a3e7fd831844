/*
 * Edits a SolicitudFiniquito through the page's persistence manager, Pmanager. The constructor
 * sets up the manager and wires the input events. On first load, the page hooks the parent page's
 * print button and its FormComplete event, which fetches the request by _idSolicitud, and fills
 * the status combo. Before a save, AdminP_AntesGrabarEntidad checks the indemnity fields, copies
 * hour and status into the entity and only then calls EjecutarGrabar. Search results come back
 * through AdminP_ResultadoBusqueda, which rebinds LayoutRoot_Fuente.DataContext. SolicitudActual
 * reads its entity from that DataContext.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using KioskoSuperNOMINA.UI.Core;
using CajaTexto = VelleLio.Silverlight.Controls.CajaTexto;
using ctrlFecha = VelleLio.Silverlight.Controls.ctrlFecha;
using VelleLio.Silverlight.Base;
using VelleLio.Silverlight.Controls;
using VelleLio.Silverlight.Controls.Core;
using KioskoSuperNOMINA.UI.Servicios;

namespace KioskoSuperNOMINA.UI.Solicitudes
{
    public partial class Finiquitos : PaginaBase
    {
        /// <summary>
        /// Guards Finiquitos_Loaded, because Loaded can fire more than once and the handlers and
        /// combo items must not be added twice.
        /// </summary>
        bool _loaded = false;
        /// <summary>
        /// Id that FormComplete asks Pmanager to load; 0 when the page is opened without a request.
        /// </summary>
        int _idSolicitud = 0;
        /// <summary>
        /// When true, the status combo is shown and its selection is written into the entity on
        /// save.
        /// </summary>
        bool _cambiarEstado = false;

        private Home.Principal _principal;

        public Finiquitos(int idSolicitud = 0, bool cambiarEstado = false)
        {
            InitializeComponent();
            // Runs right after InitializeComponent so Pmanager is set up before any event handler
            // below can use it.
            IniciaAdministrador();
            _loaded = false;
            _idSolicitud = idSolicitud;
            _cambiarEstado = cambiarEstado;

            Loaded += new RoutedEventHandler(Finiquitos_Loaded);

            #region "Eventos de Captura"

            // Each click builds a new catalog popup bound to cboCausaBaja, with a two-column grid
            // over CausaBajaFiniquito.
            cboCausaBaja.Hipervinculo_onClick +=
                delegate(object s, EventArgs a)
                {

                    #region Causa de Baja

                    var lstClavesBaja = new ListaColumnaGrid
                    {
                        new ColumnaGrid
                        {
                            // Unico marks Clave as the key column; input is limited to 8 numeric
                            // characters.
                            Unico=true,Encabezado = "Clave",TipoEditor =enumTipoEditor.Texto ,EsObligatorio=true,TextoObligatorio="Debe de indicar la Clave.",Longitud=8,TipoDato=enumTipoDato.TextoNumerico,PropiedadMapeo="Clave"
                        },
                        new ColumnaGrid
                        {
                            Encabezado = "Nombre",TipoEditor = enumTipoEditor.Texto,EsObligatorio=true,Longitud=100,TextoObligatorio="Debe de indicar el nombre.",TipoDato=enumTipoDato.Texto,Width=350,PropiedadMapeo="Nombre"
                        }
                    };

                    var popupClaveBaja = new ctrlCatalogoGenerico(cboCausaBaja)
                    {
                        Icono = new Image
                        {
                            Source = new BitmapImage(new Uri("../Content/imagenes/menuusuario/descuentos_comisiones.png", UriKind.Relative))
                        },
                        Titulo = "Solicitudes - Finiquitos - Causas de Baja (Altas, Bajas, Cambios, Consulta y/o Impresión)",
                        CampoOrdenar = "Clave",
                        Width = 574,
                        EtiquetaClave = "Causa de Baja",
                        EtiquetaTotales = "Causas de Baja",
                        TituloReporte = "Causas de Baja", //Es el título del Reporte
                        Filtro = "",
                        TipoEntidad = typeof(CausaBajaFiniquito),
                        TipoEntidadLista = typeof(ListaCausaBajaFiniquito),
                        Columnas = lstClavesBaja
                    };
                    popupClaveBaja.Show();

                    #endregion
                };

            chkTipoUrgente.Click += new EventHandler(delegate(object s, EventArgs a)
                                                       {
                                                           // The hour field is editable only for urgent
                                                           // requests, and unchecking clears it so a stale hour
                                                           // is not kept.
                                                           txtHora.IsEnabled = chkTipoUrgente.IsChecked;
                                                           if (!txtHora.IsEnabled)
                                                           {
                                                             txtHora.Text = "";
                                                           }
                                                       });

            // One switch controls all indemnity inputs; turning it off clears the texts and
            // unchecks the three options so none of them linger.
            chkIndemnizacionSi.Click += new EventHandler(delegate(object s, EventArgs a)
                                                       {
                                                           txtPorcentajeIndemnizacion.IsEnabled = chkIndemnizacionSi.IsChecked;
                                                           txtSalarioFiniquito.IsEnabled = chkIndemnizacionSi.IsChecked;

                                                           chk3MesesSueldoSi.IsEnabled = chkIndemnizacionSi.IsChecked;
                                                           chk20DiasAñoSi.IsEnabled = chkIndemnizacionSi.IsChecked;
                                                           chkPrimaAntiguedadSi.IsEnabled = chkIndemnizacionSi.IsChecked;

                                                           if (!txtPorcentajeIndemnizacion.IsEnabled)
                                                           {
                                                             txtPorcentajeIndemnizacion.Text = "";
                                                           }
                                                           if (!txtSalarioFiniquito.IsEnabled)
                                                           {
                                                             txtSalarioFiniquito.Text = "";
                                                           }
                                                           if (!chk3MesesSueldoSi.IsEnabled)
                                                           {
                                                             chk3MesesSueldoSi.IsChecked = false;
                                                           }
                                                           if (!chk20DiasAñoSi.IsEnabled)
                                                           {
                                                             chk20DiasAñoSi.IsChecked = false;
                                                           }
                                                           if (!chkPrimaAntiguedadSi.IsEnabled)
                                                           {
                                                             chkPrimaAntiguedadSi.IsChecked = false;
                                                           }
                                                       });

            this.txtInformacionGenerica.Aceptar_Click +=
                new EventHandler(delegate(object s, EventArgs a)
                {
                    // The control passes the edited InformacionGenerica as the sender.
                    SolicitudActual.InformacionGenerica = (InformacionGenerica)s;
                });
            this.txtInformacionGenerica.AntesAbrirCaptura +=
                new EventHandler(delegate(object s, EventArgs a)
                {
                    // An empty InformacionGenerica is supplied when the request has none, so the
                    // capture dialog always has an entity to edit.
                    txtInformacionGenerica.EntidadInformacionGenerica = SolicitudActual.InformacionGenerica;
                    if (SolicitudActual.InformacionGenerica == null)
                    {
                        txtInformacionGenerica.EntidadInformacionGenerica = new InformacionGenerica();
                    }

                    // The button bar and manager are assigned again before every opening.
                    txtInformacionGenerica.Barra = PaginaBase.ObtenerBarraBotones();
                    txtInformacionGenerica.Ap = Pmanager;
                });

            //Eventos para los catalogos y navegación
            this.txtEmpleado.CajaTexto_KeyDown +=
                new EventHandler<System.Windows.Input.KeyEventArgs>(delegate(object s, System.Windows.Input.KeyEventArgs a)
                                                                        {
                                                                          // Marks every key-down as handled; key handling for
                                                                          // this box happens in txtEmpleado_CajaTexto_KeyUp.
                                                                          a.Handled = true;
                                                                      });

            this.txtEmpleado.CajaTexto_KeyUp += new EventHandler<KeyEventArgs>(txtEmpleado_CajaTexto_KeyUp);
            // Moving back from the cause field returns focus to the employee box.
            this.cboCausaBaja.OnControlAtras += new EventHandler(delegate(object s, EventArgs a)
            {
                this.txtEmpleado.Foco(100);
            });
            // Moving forward past the last option opens the generic-information capture.
            this.chkPrimaAntiguedadSi.OnControlAdelante += new EventHandler(delegate(object s, EventArgs a)
            {
                this.txtInformacionGenerica.MostrarInformarcionGenerica();
            });
            #endregion

            cboEstados.Visibility = _cambiarEstado ? Visibility.Visible : Visibility.Collapsed;
        }

        void Finiquitos_Loaded(object sender, RoutedEventArgs e)
        {
            // First load only: the print and FormComplete handlers are added once, and the status
            // items are added once.
            if (!_loaded)
            {
                if (PaginaBase != null)
                {
                    PaginaBase.btnImprimir_onClick += (s, a) =>
                    {
                        var win = new PopupImpresionFiniquitos();
                        win.Show();
                    };

                    PaginaBase.RequestManager.FormComplete += (s, a) =>
                    {
                        // Loads the request by id into the busy indicator's scope; the result
                        // arrives through ResultadoBusqueda.
                        Pmanager.ObtenerEntidad(enumTipoBusquedaEntidad.PorId, 0, busyIndicator: busy_finiquitos, idEntidad: _idSolicitud);
                    };
                }

                // Must run only once, because AgregarItemCombo appends to the existing list.
                ObtenerEstados();

                _loaded = true;
            }
        }

        #region "Funciones y Procedimientos"

        /// <summary>
        /// Sets Pmanager up for SolicitudFiniquito, keyed by the "Clave" property.
        /// </summary>
        private void IniciaAdministrador()
        {
            Pmanager.Busy = this.busy_finiquitos;
            Pmanager.TipoEntidad = typeof(SolicitudFiniquito);
            Pmanager.TipoEntidadLista = typeof(ListaSolicitudFiniquito);
            Pmanager.PropiedadClave = "Clave";
            Pmanager.ResultadoObtenerBusquedaGenerica +=
                ((s, a) => ServiciosBusquedaGenerica.MostrarBusquedaGenerica((AdministradorPersistencia)s, "Solicitud - Finiquitos"));
            Pmanager.ResultadoBusqueda += new EventHandler(AdminP_ResultadoBusqueda);
            // The key, focus and duplicate-check controls are named by string and must match the
            // XAML names.
            Pmanager.ControlClave = "cboClave";
            Pmanager.ControlFoco = "cboEmpleados";
            Pmanager.ControlValidarDuplicado = "cboEmpleados";
            Pmanager.AntesGrabarEntidad += new EventHandler(AdminP_AntesGrabarEntidad);
            Pmanager.CosultarTotalRegistros = false;
        }

        /// <summary>
        /// Runs instead of a direct save: any failed check returns before EjecutarGrabar, so
        /// nothing is saved.
        /// </summary>
        void AdminP_AntesGrabarEntidad(object sender, EventArgs e)
        {
            decimal Num;
            if (chkTipoUrgente.IsChecked)
            {
                // The hour is copied only when the request is urgent; otherwise the entity's value
                // is left as it is.
                SolicitudActual.HoraUrgente = txtHora.Text;
            }
            if (chkIndemnizacionSi.IsChecked)
            {
                // A failed parse leaves Num at 0, so text such as "abc" or an empty box fails the
                // check just like "-5". A value such as "12.5" passes.
                decimal.TryParse(txtPorcentajeIndemnizacion.Text, out Num);
                if (Num <= 0)
                {
                    CajaAlerta.Mostrar("Debe especificar el % de indemización.", enumTipoAlerta.Informacion, callbackOK: (ss, aa) => txtPorcentajeIndemnizacion.Foco(200), tipoSecuencia: enumTipoSecuenciaBotones.Automatico);
                    return;
                }

                decimal.TryParse(txtSalarioFiniquito.Text, out Num);
                if (Num <= 0)
                {
                    CajaAlerta.Mostrar("Debe especificar el salario finiquito.", enumTipoAlerta.Informacion, callbackOK: (ss, aa) => txtSalarioFiniquito.Foco(200), tipoSecuencia: enumTipoSecuenciaBotones.Automatico);
                    return;
                }
            }

            if(_cambiarEstado)
            {
                // The combo ids are the enum's integer values, added by ObtenerEstados.
                SolicitudActual.Estado = (EnumEstadoSolicitudFiniquito)cboEstados.SelectedId;
            }

            // Reached only after every check passes.
            Pmanager.EjecutarGrabar();
        }

        void AdminP_ResultadoBusqueda(object sender, EventArgs e)
        {
            AsignarResultadoBusqueda((SolicitudFiniquito)Pmanager.Entidad);
        }

        void AsignarResultadoBusqueda(SolicitudFiniquito entity)
        {
            // After the first result, later FormComplete loads ask for id 0 instead of the
            // original request.
            _idSolicitud = 0;
            // A new entity showing key "0" is shown as "1".
            if (entity.Id == 0 && cboClave.Text == "0")
            {
                cboClave.Text = "1";
            }

            // Enables the hour and indemnity fields to match the loaded entity. The option
            // checkboxes are not enabled or disabled here.
            txtHora.IsEnabled = entity.TipoUrgente;
            if (entity.TipoUrgente)
            {
                txtHora.Text = entity.HoraUrgente;
            }

            txtPorcentajeIndemnizacion.IsEnabled = entity.EsIndemnizacion;
            txtSalarioFiniquito.IsEnabled = entity.EsIndemnizacion;

            // MostrarEstado reads Pmanager.Entidad, which is the same entity when called from
            // AdminP_ResultadoBusqueda.
            MostrarEstado();
            lblEmpleado.Text = entity.Empleado != null ? entity.Empleado.Nombre : "";
            cboEstados.SelectedId = (int)entity.Estado;

            // Rebinding comes last; from here on, SolicitudActual returns this entity.
            LayoutRoot_Fuente.DataContext = entity;
            txtEmpleado.Foco(0);
        }

        private void ObtenerEstados()
        {
            // Adds one item per status value, using its integer as Id and its name as text, in
            // enum order.
            foreach (EnumEstadoSolicitudFiniquito status in Enum.GetValues(typeof(EnumEstadoSolicitudFiniquito)))
            {
                AgregarItemCombo(cboEstados, (int)status, status.ToString());
            }
        }

        private void AgregarItemCombo(ComboText cbo, int id, string nombre)
        {
            // Creates the backing list on first use, so later calls append to it.
            if (cbo.ItemsSource == null)
            {
                cbo.ItemsSource = new ListaConsultaGenerica();
            }

            ((ListaConsultaGenerica)cbo.ItemsSource).Add(new ConsultaGenerica
            {
                Id = id,
                Clave = nombre,
                Nombre = nombre,
                ClaveNombre = nombre
            });
        }

        private void MostrarEstado()
        {
            borderEstado.Visibility = System.Windows.Visibility.Visible;
            lblEstado.Text = string.Format("Estado: {0}", ((SolicitudFiniquito)Pmanager.Entidad).Estado.ToString());
        }

        private void txtEmpleado_CajaTexto_KeyUp(object sender, KeyEventArgs e)
        {
            // F2 opens the generic employee search, filtered by the box's text.
            if (e.Key == Key.F2)
            {
                new ServiciosBusquedaGenerica().FiltrarBusqueda(e.Key, typeof(Empleado), txtEmpleado, callback: (s, a) =>
                {
                    var empleado = (Empleado)s;
                    AsignarEmpleado(empleado);
                });
            }

            // A navigation key looks up the typed key directly. Non-numeric text fails TryParse
            // and does nothing.
            if (Tools.teclaNavegacionSiguiente(e))
            {
                var num = 0;
                if (int.TryParse(txtEmpleado.Text, out num))
                {
                    ServiciosEmpleado.BuscarEmpleadoPorClave(num, (s, a) =>
                    {
                        var empleado = (Empleado)s;
                        AsignarEmpleado(empleado);

                        // Focus moves to the cause field after the callback returns, even when
                        // AsignarEmpleado has shown the not-found alert.
                        cboCausaBaja.Focus();
                    });
                }
            }
        }

        private void AsignarEmpleado(Empleado _empleado)
        {
            // An Id of 0 is taken as employee not found. The alert sends focus back to the box and
            // nothing is assigned.
            if (_empleado.Id == 0)
            {
                CajaAlerta.Mostrar("El Empleado No existe", enumTipoAlerta.Informacion, callbackOK: (ss, aa) => txtEmpleado.Foco(0), tipoSecuencia: enumTipoSecuenciaBotones.Automatico);
                return;
            }

            ((SolicitudFiniquito)Pmanager.Entidad).Empleado = _empleado;
            // The employee is set on Pmanager.Entidad and then on the bound entity.
            SolicitudActual.Empleado = ((SolicitudFiniquito)Pmanager.Entidad).Empleado;
            lblEmpleado.Text = SolicitudActual.Empleado.Nombre;
        }

        private PaginaBase PaginaBase
        {
            // Walks up the visual parents to the hosting PaginaBase; the Loaded handler checks it
            // for null, since the page may not be hosted.
            get { return ((PaginaBase)AdministradorPersistencia.ObtenerPadre(typeof(PaginaBase), this)); }
        }

        public SolicitudFiniquito SolicitudActual
        {
            // Returns whatever AsignarResultadoBusqueda last bound as the DataContext.
            get { return ((SolicitudFiniquito)LayoutRoot_Fuente.DataContext); }
            set { }
        }

        public Home.Principal Principal
        {
            get { return _principal; }
            set { _principal = value; }
        }
        #endregion
    }
}
