/*
 * Lets users file incidence requests for employees, review them in a grid and delete them. The
 * constructor wires the control events. On the first Loaded, once the host page's request manager
 * reports the form complete, the employee combo is reloaded with a filter built from the user's
 * profile level, then the incidence combo, then the request list. Selecting an incidence fills
 * _esAnual and _formaCaptura from its Extra text, and selecting an employee fetches their vacation
 * balance into _saldoVac. MetodoGuardar reads all three when it validates and posts, and
 * _guardando blocks another save until the server answers.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using VelleLio.Silverlight.Controls;
using System.Collections.Generic;
using KioskoSuperNOMINA.UI.Core;
using VelleLio.Silverlight.Base;

namespace KioskoSuperNOMINA.UI.Solicitudes
{
    public partial class Incidencias : PaginaBase
    {
        /// <summary>
        /// Keeps the FormComplete subscription and the chained reloads in Incidencias_Loaded to a
        /// single run, even if Loaded is raised again.
        /// </summary>
        private bool _loaded = false;
        /// <summary>
        /// Set just before the save request is sent and cleared when its response arrives; while it
        /// is true MetodoGuardar returns at once, so repeated clicks post only one request.
        /// </summary>
        private bool _guardando = false;
        /// <summary>
        /// 1 when the first token of the selected incidence's Extra is "1", otherwise 0; it is sent
        /// as esAnual with the save.
        /// </summary>
        private int _esAnual = 0;
        /// <summary>
        /// Second token of Extra. Below 4 the date box is disabled, and 3 makes MetodoGuardar check
        /// the vacation balance instead of the typed quantity. A token that does not parse sets it
        /// to 0.
        /// </summary>
        private int _formaCaptura = 0;
        /// <summary>
        /// Profile level of the signed-in user. The filters in Incidencias_Loaded give level 1 only
        /// their own key, level 2 themself plus the users they supervise, and level 3 every user.
        /// The level also decides focus and form resets.
        /// </summary>
        int iNivelUser = 0;
        /// <summary>
        /// Actual value of the first MovimientoVAC entry of the last employee looked up, or 0 when
        /// that employee has none.
        /// </summary>
        private int _saldoVac;
        
        #region Propiedades

        /// <summary>
        /// Looked up from the visual ancestors through AdministradorPersistencia on every access,
        /// not cached; it can be null when no such ancestor exists, which Incidencias_Loaded
        /// checks.
        /// </summary>
        private VelleLio.Silverlight.Controls.PaginaBase PaginaBase
        {
            get
            {
                return (PaginaBase)AdministradorPersistencia.ObtenerPadre(typeof(PaginaBase), this, "");
            } 
        }

        /// <summary>
        /// The request being edited is the DataContext of LayoutRoot_Fuente, so bound controls edit
        /// it directly and assigning a new instance clears the form.
        /// </summary>
        public SolicitudIncidencia SolicitudActual
        {
            get { return (SolicitudIncidencia)LayoutRoot_Fuente.DataContext; }
            set { LayoutRoot_Fuente.DataContext = value; }
        }

        private KioskoSuperNOMINA.UI.Home.Principal _principal;
        public KioskoSuperNOMINA.UI.Home.Principal Principal
        {
            get { return _principal; }
            set { _principal = value; }
        }

        #endregion        

        /// <summary>
        /// Principal must already carry Usuario.Perfil, because the user level is read here and
        /// reused by every later handler.
        /// </summary>
        public Incidencias(KioskoSuperNOMINA.UI.Home.Principal Principal)
        {
            InitializeComponent();

            _principal = Principal;
            _guardando = false;
            this.Loaded += Incidencias_Loaded;
            iNivelUser = _principal.Usuario.Perfil.Nivel;

            gridIncidencias.HipervinculoCeldaClic += new EventHandler(gridIncidencias_HipervinculoCeldaClic);

            this.gridIncidencias.TipoEntidadCaptura = typeof(KioskoSuperNOMINA.UI.Core.SolicitudIncidencia);
            this.gridIncidencias.TipoEntidadCapturaLista = typeof(KioskoSuperNOMINA.UI.Core.ListaSolicitudIncidencia);

            

            // Extra is expected as space-separated values: "1 4" gives _esAnual 1 and
            // _formaCaptura 4 and enables the date, while "0 2" gives 0 and 2 and disables it.
            // With no incidence selected nothing changes.
            cboIncidencia.OnControlAdelante += (s, a) =>
            {
                string Extra = "";
                if (cboIncidencia.SelectedId != 0)
                {
                    Extra = ((VelleLio.Silverlight.Controls.Core.ConsultaGenerica)this.cboIncidencia.SelectedItem).Extra;
                    if (Extra.Trim().Length > 0)
                    {
                        var rgx = Extra.Split(' ');
                        // With fewer than two tokens both fields keep the values of the previously
                        // selected incidence, and the date box follows that old _formaCaptura.
                        if (rgx.Length > 1)
                        {
                            _esAnual = rgx.GetValue(0).ToString() == "1" ? 1 : 0;
                            int.TryParse(rgx.GetValue(1).ToString(), out _formaCaptura);
                        }
                    }
                    if (_formaCaptura < 4)
                        this.txtFecha.IsEnabled = false;
                    else
                        this.txtFecha.IsEnabled = true;
                }
            };

            // The combo text is parsed as the employee key and the balance is fetched
            // asynchronously. Non-numeric text leaves _saldoVac as it was.
            cboEmpleado.ElementoSeleccionado += (s, a) =>
            {
                var empleado = 0;
                if (int.TryParse(cboEmpleado.Text, out empleado))
                {
                    CargarSaldoVacaciones(empleado);
                }                
            };

            // decimal.TryParse yields 0 on bad text, so both "abc" and "0" raise the alert and
            // return focus to the quantity. A positive value opens the generic information
            // capture.
            txtCantidad.OnControlAdelante += (s, a) =>
            {
                decimal cantidad;
                decimal.TryParse(txtCantidad.Text, out cantidad);
                if (cantidad <= 0)
                    CajaAlerta.Mostrar(String.Format("La cantidad de unidades debe de ser mayor a 0, por favor verifique."), enumTipoAlerta.Alerta, enumTipoSecuenciaBotones.Aceptar, (ss, aa) => { this.txtCantidad.Foco(100); });
                else
                {
                    this.txtInformacionGenerica.MostrarInformarcionGenerica();
                }  
            };

            // The capture control passes the edited InformacionGenerica as the sender; it is
            // stored on the request, and focus moves on to save.
            this.txtInformacionGenerica.Aceptar_Click += (s, a) =>
            {
                SolicitudActual.InformacionGenerica = (InformacionGenerica)s;
                this.btnGuardar.Foco(0);
            };

            // Reopening the capture shows the information already on the request, or a new empty
            // instance when there is none, so the control always gets an object.
            this.txtInformacionGenerica.AntesAbrirCaptura += (s, a) =>
                {
                    txtInformacionGenerica.EntidadInformacionGenerica = SolicitudActual.InformacionGenerica;
                    if (SolicitudActual.InformacionGenerica == null)
                        txtInformacionGenerica.EntidadInformacionGenerica = new InformacionGenerica();
                };

            // The press is marked handled so it does not route to parent elements; the save itself
            // runs on release.
            this.btnGuardar.MouseLeftButtonDown += (s, a) => { a.Handled = true; };            
            this.btnGuardar.MouseLeftButtonUp += (s, a) =>
            {
                MetodoGuardar();
            };

            // A fresh request is bound before the incidence handler below writes into
            // SolicitudActual.Incidencia.
            this.SolicitudActual = new SolicitudIncidencia();
            cboIncidencia.ElementoSeleccionado += (s, a) =>
            {
                int idIncidencia;
                if(int.TryParse(cboIncidencia.Text,out idIncidencia))
                {
                    SolicitudActual.Incidencia.Clave = idIncidencia;
                    SolicitudActual.Incidencia.Nombre = cboIncidencia.EtiquetaDerecha;
                }
            };
        }

        /// <summary>
        /// Setup waits for FormComplete instead of loading immediately. The busy indicator stays on
        /// until BuscarSolicitudes gets a non-empty response.
        /// </summary>
        void Incidencias_Loaded(object sender, RoutedEventArgs e)
        {
            if (!_loaded)
            {
                busy_incidencias.IsBusy = true;

                if (this.PaginaBase != null)
                {
                    this.PaginaBase.RequestManager.FormComplete += (s, a) =>
                        {
                            string Filtro = "";
                            // Example: a level 1 user with Clave 25 gets "entidad.Clave in (25)".
                            // At level 2 the user's Id is matched against the four supervisor
                            // columns and their own Clave is OR'ed in. Any other level leaves the
                            // filter empty.
                            if (iNivelUser == 2)
                            {
                                Filtro = "entidad.Clave in (select user.Clave from Usuario as user where user.SupervisorVacaciones1 = " + _principal.Usuario.Id + " or user.SupervisorVacaciones2 = " + _principal.Usuario.Id + " or user.SupervisorIncidencias1 = " + _principal.Usuario.Id + " or user.SupervisorIncidencias2 = " + _principal.Usuario.Id + ") or entidad.Clave = " + _principal.Usuario.Clave;
                            }
                            if (iNivelUser == 1)
                            {
                                Filtro = "entidad.Clave in (" + _principal.Usuario.Clave + ")";
                            }
                            if (iNivelUser == 3)
                            {
                                Filtro = "entidad.Clave in ( Select user.Clave from Usuario as user )";
                            }

                            // The steps run in order: employees, then incidences, then the list,
                            // each started from the previous callback, so the level 1 preselection
                            // happens only after the employee items exist.
                            this.cboEmpleado.Recargar(Filtro, (ssss, aaaa) =>
                            {
                                if (iNivelUser == 1)
                                {
                                    this.cboEmpleado.Text = _principal.Usuario.Clave.ToString();
                                    CargarSaldoVacaciones(_principal.Usuario.Clave);
                                }
                                // Incidences are limited to the user's profile Id and requested
                                // with the extra fields "esAnual,formaCaptura".
                                this.cboIncidencia.Recargar("entidad.idPerfil = " + _principal.Usuario.Perfil.Id, (sss, aaa) =>
                                {
                                    BuscarSolicitudes();

                                    this.PaginaBase.EsCatalogo = false;
                                    this.PaginaBase.ObtenerBarraBotones().Visibility = Visibility.Collapsed;
                                    // Printing opens the incidence print popup with the signed-in
                                    // user's key and level, not the employee selected in the
                                    // combo.
                                    this.PaginaBase.btnImprimir_onClick += (ss, aa) =>
                                    {
                                         new KioskoSuperNOMINA.UI.Solicitudes.PopupImpresionIncidencias(_principal.Usuario.Clave, _principal.Usuario.Perfil.Nivel).Show();
                                    };
                                }, null, "esAnual,formaCaptura");
                            }, null, "0");
                        };
                }

                _loaded = true;
            }
        }

        /// <summary>
        /// The grid passes the clicked row and column as a two-element object array in sender. Rows
        /// are 1-based, hence iRow - 1, and only column 6 does anything: a confirmed delete.
        /// </summary>
        void gridIncidencias_HipervinculoCeldaClic(object sender, EventArgs e)
        {
            int iRow = (int)((object[])sender)[0];
            int iCel = (int)((object[])sender)[1];

            ListaSolicitudIncidencia ListaSolicitudIncidencia = gridIncidencias.ObtenerListaDatos();
            KioskoSuperNOMINA.UI.Core.SolicitudIncidencia solicitud = ListaSolicitudIncidencia[iRow - 1];
            this.gridIncidencias.SeleccionarRenglon(iRow, false, false, false, false, true);

            switch (iCel)
            {
                case 6:

                    string Mensaje = String.Format("¿Desea eliminar la Incidencia \"{0}\" con el folio: {1} ?", solicitud.IncidenciaRender, solicitud.Clave);
                    // Only the Si button sends the delete; No and Cancel close the prompt and
                    // change nothing. Once the server responds, the list is reloaded without
                    // looking at the result.
                    CajaAlerta.Mostrar(Mensaje, enumTipoAlerta.Pregunta, enumTipoSecuenciaBotones.SiNoCancelar, (ss, aa) =>
                        {
                            enumTipoBotonAlerta botonPresionado = (enumTipoBotonAlerta)ss;
                            if (botonPresionado == enumTipoBotonAlerta.Si)
                            {
                                new VelleLio.Silverlight.Base.AjaxRequest()
                                {
                                    Uri = "Configuracion/EliminarIncidencia",
                                    Params = new Dictionary<string, object>()
                                    {
                                        {"idIncidencia", solicitud.Id }
                                    },
                                    AjaxResponse = (sss, aaa) =>
                                    {
                                        BuscarSolicitudes();
                                    }
                                }.Request();
                            }
                        });
                    break;
            }

        }


        /// <summary>
        /// The balance is reset to 0 before it is read, so an employee with no movements does not
        /// keep the previous employee's value. Because the call is asynchronous, a save clicked
        /// before it returns uses the older balance.
        /// </summary>
        private void CargarSaldoVacaciones(int empleado)
        {
            new VelleLio.Silverlight.Base.AjaxRequest()
            {
                Uri = "Configuracion/BuscarEmpleadoKioskoPorClave",
                Params = new Dictionary<string, object>()
                {
                    {"ClaveEmpleado", empleado}
                },
                AjaxResponse = (ss, aa) =>
                {
                    KioskoSuperNOMINA.UI.Core.EmpleadoKiosko empleadoKiosko = (KioskoSuperNOMINA.UI.Core.EmpleadoKiosko)JsonManager.ConvertJsonToObject(typeof(KioskoSuperNOMINA.UI.Core.EmpleadoKiosko), aa.Result);
                    _saldoVac = 0;
                    if (empleadoKiosko.MovimientoVAC.Count > 0)
                    {
                        _saldoVac = empleadoKiosko.MovimientoVAC[0].Actual;
                    }
                }
            }.Request();
        }

        private void gridIncidencias_AntesDibujarCelda(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Checks run in this order: quantity or balance, then employee. Each failure shows an
        /// alert and returns before _guardando is set. Example: _formaCaptura 3 with _saldoVac 0
        /// stops here whatever quantity was typed.
        /// </summary>
        private void MetodoGuardar()
        {
            int idIncidencia = 0;
            int numeroEmpleado = 0;
            decimal cantidad = 0;
            decimal cantidadPV = 0;

            if (!_guardando)
            {
                if (_formaCaptura != 3)
                {
                    decimal.TryParse(txtCantidad.Text, out cantidad);
                    if (cantidad <= 0)
                    {
                        CajaAlerta.Mostrar(String.Format("La cantidad de unidades debe de ser mayor a 0, por favor verifique."), enumTipoAlerta.Alerta, enumTipoSecuenciaBotones.Aceptar, (ss, aa) => { this.txtCantidad.Foco(100); });
                        return;
                    }
                }
                else
                {
                    // validar que tenga saldo en prima vacacional
                    cantidadPV = _saldoVac;
                    if (cantidadPV <= 0)
                    {
                        CajaAlerta.Mostrar(String.Format("La cantidad de unidades para el pago de prima vacacional debe ser mayor a 0, por favor verifique el campo 'Actual' del catálogo de empleados, en la seccción de vacaciones."), enumTipoAlerta.Alerta, enumTipoSecuenciaBotones.Aceptar, (ss, aa) =>
                        {
                        });
                        return;
                    }
                }
                
                int.TryParse(cboIncidencia.Text, out idIncidencia);
                // This replaces the Incidencia filled by the combo handler with one that carries
                // only Id, so the Clave and Nombre set earlier are not sent.
                SolicitudActual.Incidencia = new Incidencia() { Id = idIncidencia };

                int.TryParse(cboEmpleado.Text, out numeroEmpleado);

                if (numeroEmpleado <= 0)
                {
                    CajaAlerta.Mostrar(String.Format("Debe indicar el número de Empleado que solicita la Incidencia."), enumTipoAlerta.Alerta, enumTipoSecuenciaBotones.Aceptar, (ss, aa) => { this.cboEmpleado.Foco(100); });
                    return;
                }
                
                // The employee key is written into the generic information's CodigoPersona, so it
                // travels inside the serialized request instead of as its own parameter.
                SolicitudActual.InformacionGenerica.CodigoPersona.Id = numeroEmpleado;

                _guardando = true;
                busy_incidencias.IsBusy = true;
                // The request is serialized to JSON and Base64-encoded into objEntity; the two
                // flags from the selected incidence are sent as separate parameters.
                string SolicitudSerializada = VelleLio.Silverlight.Base.JsonManager.ConvertObjectToJSON(SolicitudActual);
                new VelleLio.Silverlight.Base.AjaxRequest()
                {
                    Uri = "Configuracion/GuardarActualizarIncidencia",
                    Params = new Dictionary<string, object>() { 
                        {"objEntity", VelleLio.Silverlight.Base.Security.Base64Encode(SolicitudSerializada)}, 
                        {"esAnual", _esAnual },
                        { "formaCaptura", _formaCaptura}
                    },
                    AjaxResponse = (ss, aa) =>
                    {
                        // Cleared first, so another save is allowed whatever the result.
                        _guardando = false;
                        ServerResult serverResult = (ServerResult)JsonManager.ConvertJsonToObject(typeof(ServerResult), aa.Result);
                        // On success the form resets only after the alert is acknowledged: a new
                        // request, no incidence, quantity enabled and the list reloaded, with a
                        // level 1 user's own key reselected. The return skips the busy reset
                        // below, and BuscarSolicitudes clears the indicator later.
                        if (serverResult.success)
                        {
                            String Mensaje = String.Format(serverResult.message);
                            CajaAlerta.Mostrar(Mensaje, enumTipoAlerta.Alerta, enumTipoSecuenciaBotones.Aceptar, (sss, aaa) =>
                            {
                                SolicitudActual = new SolicitudIncidencia();
                                if (iNivelUser == 1)
                                {
                                    cboEmpleado.SeleccionarPrimerItem();
                                    txtFecha.Foco(500);
                                }

                                this.cboIncidencia.SelectedId = 0;
                                this.txtCantidad.IsEnabled = true;
                                BuscarSolicitudes();
                            });
                            return;
                        }

                        // On failure only level 1 users have the combos reset; other users keep
                        // their entries to correct them.
                        if (!serverResult.success)
                        {
                            if (iNivelUser == 1)
                            {
                                cboEmpleado.SeleccionarPrimerItem();
                                this.cboIncidencia.SelectedId = 0;
                                this.txtCantidad.IsEnabled = true;
                            }
                            string Mensaje = serverResult.message;
                            CajaAlerta.Mostrar(Mensaje, enumTipoAlerta.Alerta, enumTipoSecuenciaBotones.Aceptar, (ssss, aaaa) =>
                            {
                                this.txtFecha.Foco(500);
                            });                            
                        }
                        busy_incidencias.IsBusy = false;

                    }
                }.Request();
            }
        }

        /// <summary>
        /// Fetches the list without parameters and binds it to the grid. An empty response leaves
        /// the grid and the busy indicator as they were. Focus then goes to the date for level 1
        /// users and to the employee combo for levels 2 and 3.
        /// </summary>
        private void BuscarSolicitudes()
        {
            busy_incidencias.IsBusy = true;
            new VelleLio.Silverlight.Base.AjaxRequest()
            {
                Uri = "Configuracion/ObtenerIncidenciasUsuario",
                AjaxResponse = (ss, aa) =>
                {
                    if (!String.IsNullOrEmpty(aa.Result))
                    {
                        KioskoSuperNOMINA.UI.Core.ListaSolicitudIncidencia obj = (KioskoSuperNOMINA.UI.Core.ListaSolicitudIncidencia)JsonManager.ConvertJsonToObject(typeof(KioskoSuperNOMINA.UI.Core.ListaSolicitudIncidencia), aa.Result);
                        this.gridIncidencias.FuenteDatos = obj;
                        if (iNivelUser == 1)
                        {
                            txtFecha.Foco(0);
                        }
                        else if (iNivelUser == 2 || iNivelUser == 3)
                        {
                            cboEmpleado.Foco(200);
                        }
                        busy_incidencias.IsBusy = false;
                    }
                }
            }.Request();
        }
    }
}
