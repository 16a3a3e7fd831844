/*
 * Runs the vacation-request page for the logged-in user. Pmanager fetches and saves a
 * SolicitudVacacion, which is bound as the DataContext of LayoutRoot_Fuente and read back through
 * SolicitudActual. A grid lists the user's requests as returned by the server. On first load the
 * key combo is filtered to the user's employee key and Pmanager fetches the request to show. Its
 * search result binds the entity and then fills in the employee details and vacation balance
 * asynchronously. Loading, deleting or saving a request refreshes the grid.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using KioskoSuperNOMINA.UI.Servicios;
using VelleLio.Silverlight.Controls;
using VelleLio.Silverlight.Base;
using KioskoSuperNOMINA.UI.Busquedas;
using System.Windows.Controls.Primitives;
using System.Windows.Controls.Data.Input;
using VelleLio.Silverlight.Controls.Core;
using KioskoSuperNOMINA.UI.Core;
using KioskoSuperNOMINA.UI.Home;
using VelleLio.SuperCALCULADORA;

namespace KioskoSuperNOMINA.UI.Solicitudes {
    public partial class Vacaciones : PaginaBase {
        /// <summary>
        /// Keeps the combo filter and the first fetch to a single run, because Loaded can fire
        /// again each time the page re-enters the visual tree.
        /// </summary>
        private bool _loaded;
        /// <summary>
        /// The request id to open on the first fetch; it is cleared once a search result arrives.
        /// </summary>
        private int _idSolicitud;
        private bool _cambiarEstado;
        private Usuario _usuario;
        /// <summary>
        /// Last vacation balance received for the employee.
        /// </summary>
        private VacacionSaldo _local;
        /// <summary>
        /// Set while a save posted by MetodoGuardar is in flight, so a second click does not post
        /// again.
        /// </summary>
        private bool _guardando;

        private Principal _principal;
	
        /// <summary>
        /// Constructor de la Clase
        /// </summary>
        public Vacaciones(Usuario usuario, int idSolicitud = 0, bool cambiarEstado = false) {
            InitializeComponent();
            // Must follow InitializeComponent, because it hands the busy_vacaciones control to
            // Pmanager.
            IniciaAdministrador();
            _loaded = false;
            _idSolicitud = idSolicitud;
            _cambiarEstado = cambiarEstado;
            _usuario = usuario;
            _guardando = false;

            Loaded += new RoutedEventHandler(Vacaciones_Loaded);
            gridVacaciones.AntesDibujarCelda += new EventHandler(gridVacaciones_AntesDibujarCelda);
            gridVacaciones.HipervinculoCeldaClic += new EventHandler(gridVacaciones_HipervinculoCeldaClic);

            // Rows captured in the grid are typed as SolicitudVacacion and collected in
            // ListaSolicitudVacacion.
            gridVacaciones.TipoEntidadCaptura = typeof(SolicitudVacacion);
            gridVacaciones.TipoEntidadCapturaLista = typeof(ListaSolicitudVacacion);

            btnGuardar.MouseLeftButtonDown += (s, a) => {
                // Marking the press as handled keeps it from bubbling to parent elements; the save
                // runs on release.
                a.Handled = true;
            };
            btnGuardar.MouseLeftButtonUp += (s, a) => {
                SolicitudActual.Nombre = lblEmpleado.Text;
                SolicitudActual.FechaCaptura = DateTime.Now;

                // An empty day count is treated as zero, which the check below rejects, so a
                // request needs at least one day before Pmanager saves it.
                int dias = txtDias.Text == "" ? 0 : int.Parse(txtDias.Text);
                if (dias <= 0) { 
                    MessageBox.Show("Los días de vacaciones deben ser por lo menos de 1 día. Por favor verifique.", "Solicitud de vacaciones", MessageBoxButton.OK);
                    return;
                }

                Pmanager.EjecutarGrabar();
            };
        }

        void Vacaciones_Loaded(object sender, RoutedEventArgs e) {
            if (!_loaded) {                
                // PaginaBase is null until the page sits inside a host page, and in that case the
                // filter and the fetch are skipped.
                if (this.PaginaBase != null) {
                    string sql = "entidad.Empleado.Clave = "+ _usuario.Clave;
                    cboClave.FiltroHQL = sql;
                    cboClave.Recargar(sql, (ss, aa) => {
                        // The fetch waits for the combo reload callback, so the combo already
                        // holds the filtered keys when the entity is located by ClaveEmpleado and
                        // _idSolicitud.
                        Pmanager.ObtenerEntidad(enumTipoBusquedaEntidad.ClaveCadena, 0, "ClaveEmpleado=" + _usuario.Clave,busy_vacaciones, null,_idSolicitud);
                        this.PaginaBase.EsCatalogo = false;
                        this.PaginaBase.ObtenerBarraBotones().Visibility = Visibility.Collapsed;
                    });
                }
                _loaded = true;
            }
            // Runs on every Loaded, not only the first, so the list is refreshed whenever the page
            // is shown.
            BuscarSolicitudes();
        }

        private void gridVacaciones_HipervinculoCeldaClic(object sender, System.EventArgs e) {
            // The grid passes the clicked cell as an object array of row and column, and rows are
            // 1-based, hence fila - 1 below.
            int fila = (int)((object[])sender)[0];
            int columna = (int)((object[])sender)[1];

            ListaSolicitudVacacion lsVacacion = gridVacaciones.ObtenerListaDatos();

            SolicitudVacacion vacacion = lsVacacion[fila - 1];
            gridVacaciones.SeleccionarRenglon(fila, false, false, false, false, true);

            switch (columna) {
                // Column 5 is the delete link.
                case 5: //Eliminar
                    string mensaje = String.Format("¿Desea eliminar la Solicitud de vacaciones \"{0}\" con el folio: {1} ?", vacacion.Clave, vacacion.Clave);
                    CajaAlerta.Mostrar(mensaje, enumTipoAlerta.Info, enumTipoSecuenciaBotones.SiNo, new EventHandler((ss, aa) => {
                        // Only the right-hand button of the Yes/No pair goes on to delete.
                        if ((enumTipoBotonAlerta)ss == enumTipoBotonAlerta.Derecho) {
                            AjaxRequest request = new AjaxRequest();
                            request.Uri = "Configuracion/EliminarVacaciones";
                            // The request's Id is sent under the parameter name Clave.
                            request.Params = new Dictionary<string, object> { { "Clave", vacacion.Id } };
                            request.AjaxResponse = new UploadStringCompletedEventHandler((sss,aaa)=>{
                                BuscarSolicitudes();
                            });                            
                            request.Request();
                        }
                    }));
                    break;
            }
        }

        void gridVacaciones_AntesDibujarCelda(object sender, System.EventArgs e) {
        }

        private void IniciaAdministrador() {
            Pmanager.Busy = busy_vacaciones;
            Pmanager.TipoEntidad = typeof(SolicitudVacacion);
            Pmanager.TipoEntidadLista = typeof(ListaSolicitudVacacion);
            Pmanager.PropiedadClave = "Clave";
            // When a generic search is asked for, the search dialog opens over this same
            // administrator, titled for vacation requests.
            Pmanager.ResultadoObtenerBusquedaGenerica += (s, a) => {
                //Logica Aqui se envia la busqueda
                ServiciosBusquedaGenerica.MostrarBusquedaGenerica((AdministradorPersistencia)s, "Solicitud - Vacaciones", "",null, false);
            };

            Pmanager.ResultadoBusqueda += AdminP_ResultadoBusqueda;
            Pmanager.ControlClave = "cboClave";
            Pmanager.ControlFoco = "cboEmpleados";
            Pmanager.ControlValidarDuplicado = "cboEmpleados";
            Pmanager.AntesGrabarEntidad += AdminP_AntesGrabarEntidad;
            // Turns off the record-count query on Pmanager.
            Pmanager.CosultarTotalRegistros = false;
        }

        /// <summary>
        /// Stamps the displayed employee name and the current time on the bound request just before
        /// Pmanager saves it, then runs the save.
        /// </summary>
        void AdminP_AntesGrabarEntidad(object sender, EventArgs e) {
            SolicitudActual.Nombre = lblEmpleado.Text;
            SolicitudActual.FechaCaptura = DateTime.Now;

            Pmanager.EjecutarGrabar();
        }

        void AdminP_ResultadoBusqueda(object sender, EventArgs e) {
            AsignarResultadoBusqueda((SolicitudVacacion)Pmanager.Entidad);
        }

        private void AsignarResultadoBusqueda(SolicitudVacacion entity) {
            // The requested id has now been used, so later searches do not reuse it.
            _idSolicitud = 0;
            if (entity.Id == 0) 
                entity.Estado = EnumEstadoSolicitudVacacion.Capturada;
            
            // A new request whose key combo shows 0 gets its combo text set to 1.
            if (entity.Id == 0 && cboClave.Text == "0") {
                cboClave.Text = "1";
            }

            // MostrarEstado reads Pmanager.Entidad, not the DataContext, so it works before the
            // binding below.
            MostrarEstado();
            
            lblEmpleado.Text = entity.Empleado != null ? entity.Empleado.Nombre : "";
            this.LayoutRoot_Fuente.DataContext = entity;
            // The employee key always comes from the logged-in user, and both lookups below parse
            // it from this box, so it must be set before they run.
            txtEmpleado.Text = _usuario.Clave.ToString();

            LeerDatosEmpleado();
            LeerSaldoVacacionesEmpleado();
			
			txtFechaInicio.Foco();
            BuscarSolicitudes();
        }

        /// <summary>
        /// Creates the combo's item list on first use, then appends an entry with nombre in Clave,
        /// Nombre and ClaveNombre.
        /// </summary>
        private void AgregarItemCombo(ComboText cbo, int id, string nombre) { 
            if(cbo.ItemsSource == null)
                cbo.ItemsSource = new ListaConsultaGenerica();

            ((ListaConsultaGenerica)cbo.ItemsSource).Add(new ConsultaGenerica { 
                Id = id,
                Clave = nombre,
                Nombre = nombre,
                ClaveNombre = nombre
            });
        }

        private void MostrarEstado() {
            borderEstado.Visibility = Visibility.Visible;
            lblEstado.Text = String.Format("Estado: {0}", ((SolicitudVacacion)Pmanager.Entidad).Estado.ToString());
        }

        /// <summary>
        /// Asks the server for the user's requests without parameters; an empty reply leaves the
        /// grid as it was.
        /// </summary>
        private void BuscarSolicitudes() {
            AjaxRequest request = new AjaxRequest();
            request.Uri = "Configuracion/ObtenerVacacionesUsuario";
            request.AjaxResponse = new UploadStringCompletedEventHandler((ss, aa) => {
                if (!String.IsNullOrEmpty(aa.Result)) {
                    ListaSolicitudVacacion lstVacacion = (ListaSolicitudVacacion)JsonManager.ConvertJsonToObject(typeof(ListaSolicitudVacacion), aa.Result);
                    gridVacaciones.FuenteDatos = lstVacacion;
                    txtFechaInicio.Foco();
                }
            });
            request.Request();
        }
        
        /// <summary>
        /// Lee la información del empleado.
        /// </summary>
        private void LeerDatosEmpleado() { 
            int _clave = 0;
            // A non-numeric key makes no lookup at all.
            if (Int32.TryParse(txtEmpleado.Text, out _clave)) {
                ServiciosEmpleado.BuscarEmpleadoPorClave(_clave, new EventHandler((s, a) => {
                    Empleado _empleado = (Empleado)s;
                    AsignarEmpleado(_empleado);
                }));
            }
        }

        /// <summary>
        /// Shows the AUNSA field with two decimals and digit grouping; for example, 1234.5 appears
        /// as 1,234.50 in a culture that groups with commas.
        /// </summary>
        private void LeerSaldoVacacionesEmpleado() {
            int _clave = 0;
            if (Int32.TryParse(txtEmpleado.Text, out _clave)) {
                ServiciosEmpleado.BuscarSaldoVacacionPorClave(_clave, new EventHandler((s, a) => {
                    _local = (VacacionSaldo)s;
                    decimal aunsa = _local.AUNSA;
                    txtSaldo.Text = aunsa.ToString("#,##0.00");
                }));
            }
        }

        private void AsignarEmpleado(Empleado _empleado) {
            // An Id of 0 is treated as employee not found: the user is warned and nothing is
            // assigned.
            if (_empleado.Id == 0) {
                string mensaje = "El Empleado No existe";
                CajaAlerta.Mostrar(mensaje, enumTipoAlerta.Alerta, enumTipoSecuenciaBotones.Aceptar, new EventHandler((ss, aa) => {
                    txtFechaInicio.Foco();
                }));
                return;
            }

            ((SolicitudVacacion)Pmanager.Entidad).Empleado = _empleado;

            SolicitudActual.Empleado = ((SolicitudVacacion)Pmanager.Entidad).Empleado;
            txtEmpleado.Text = _usuario.Clave.ToString();
            lblEmpleado.Text = SolicitudActual.Empleado.Nombre;
           
            DateTime fechaAlta = (DateTime)SolicitudActual.Empleado.FechaAlta;
            int anioA = fechaAlta.Year;
            int anioH = DateTime.Today.Year;
            // Seniority is the difference of calendar years only, so a hire late in one year
            // counts as 1 year early in the next, even after a few days.
            int years = anioH - anioA;
            // Keeps the first 11 characters of the default date text.
            txtIngreso.Text = fechaAlta.ToString().Remove(11);
            lblAntiguedad.Text = years.ToString() + " año(s) de antigüedad";
            txtCorresponden.Text = SolicitudActual.Empleado.PrimaVacacional;
						
        }

        private void MetodoGuardar() {
            // Posts only when no other save is pending and every control on the busy panel
            // validates.
            if (!_guardando) {
                if (Tools.ValidarControles(busy_vacaciones)) {
                    _guardando = true;
                    SolicitudActual.Nombre = lblEmpleado.Text;
                    SolicitudActual.FechaCaptura = DateTime.Now;

                    string JsItem = JsonManager.ConvertObjectToJSON(this.SolicitudActual);

                    AjaxRequest r = new AjaxRequest();
                    r.Uri = "Configuracion/GuardarActualizarVacaciones";
                    // The request is serialized to JSON and Base64-encoded before being sent as
                    // objEntity.
                    r.Params = new Dictionary<string, object> { { "objEntity", Security.Base64Encode(JsItem) } };
                    r.AjaxResponse = new UploadStringCompletedEventHandler((ss, aa) => {
                        SolicitudActual = (SolicitudVacacion)JsonManager.ConvertJsonToObject(typeof(SolicitudVacacion), aa.Result);
                        _guardando = false;

                        string sql = "entidad.Empleado.Clave = " + _usuario.Clave;
                        // Reloads the key combo with the user's filter and selects the id of the
                        // request that was just saved.
                        cboClave.Recargar(sql, (ss2, aa2) => {
                            cboClave.SelectedId = SolicitudActual.Id;
                        });
                        BuscarSolicitudes();

                        // Actualiza la cantidad de solicitudes
                        Pmanager.TotalRegistros();
                    });
                    r.Request();
                }
            }
        }

        private PaginaBase PaginaBase {
            // Walks up the parent chain to the enclosing PaginaBase, or returns null when the page
            // is not hosted in one.
            get { return (PaginaBase)AdministradorPersistencia.ObtenerPadre(typeof(PaginaBase), this); }
        }

        public SolicitudVacacion SolicitudActual {
            // The current request is whatever entity is bound to LayoutRoot_Fuente, as set by
            // AsignarResultadoBusqueda.
            get { return (SolicitudVacacion)this.LayoutRoot_Fuente.DataContext; }
            set { }
        }

        // Referencia al menu principal.
        public Principal Principal {
            get { return _principal; }
            set { _principal = value; }
        }

        private void txtDias7mo_LostFocus(object sender, RoutedEventArgs e) {
            // Both dates are parsed from the text boxes; while either is empty or unreadable
            // there is nothing to count.
            DateTime intermedio1, intermedio2;
            if (!DateTime.TryParse(txtFechaFin.Text, out intermedio1) || !DateTime.TryParse(txtFechaInicio.Text, out intermedio2))
                return;
            // Return day is the day after the end date.
            txtRegreso.Text = intermedio1.AddDays(1).ToString().Remove(11);
            TimeSpan difference = intermedio1.Subtract(intermedio2);
            // Counts both ends: a start on the 3rd and an end on the 9th give a 6-day difference,
            // so 7 days in total.
            int totalDias = difference.Days + 1;

            int dias7mo = txtDias7mo.Text == "" ? 0 : int.Parse(txtDias7mo.Text);
            // Days entered in txtDias7mo are subtracted; in the example above, 1 there leaves 6
            // days in txtDias.
            int diasFinales = totalDias - dias7mo;
            txtDias.Text = diasFinales.ToString();
        }

    }
}
