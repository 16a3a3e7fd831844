/*
 * Runs an employee capture page. The constructor connects a persistence administrator (AdminP) to
 * the page's controls and hooks the editing events. On first load it reloads the catalog combo
 * boxes one after another and then fetches the employee. Each search result becomes the data
 * context, fills the IMSS movement grid and fills the vacation boxes from the current year's row.
 * Edits to the daily salary are written into the entity's IMSS movement list, and edits to any
 * vacation box recompute the balance into the current-year vacation movement.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using VelleLio.Silverlight.Controls;
using KioskoSuperNOMINA.UI.Core;
using KioskoSuperNOMINA.UI.Home;
using VelleLio.Silverlight.Base;
using System.Linq;


namespace KioskoSuperNOMINA.UI.Configuracion {
    public partial class CatalogoEmpleados: PaginaBase {

        /// <summary>
        /// Guards Captura_Loaded so the combo reloads and the entity fetch run once, even if the
        /// Loaded event is raised again.
        /// </summary>
        private bool _loaded;
        /// <summary>
        /// Passed as the last argument of AdminP.ObtenerEntidad when the page first loads.
        /// </summary>
        private int _idEmpleado;
        /// <summary>
        /// Holds the most recent salary-change popup; a new one is created on every hyperlink
        /// click.
        /// </summary>
        private PopupCambioSueldo PopUp;
        /// <summary>
        /// Supplies the user Id stamped on new vacation movements in calcularVac.
        /// </summary>
        private Principal _principal;

        public CatalogoEmpleados(Principal principal) {
            // InitializeComponent must run before IniciaAdministrador, which reads named controls
            // such as busy_captura.
            InitializeComponent();
            IniciaAdministrador();

            _loaded = false;
            _principal = principal;

            // An empty EmpleadoKiosko gives bindings and the DataContext casts in the handlers
            // below a target until AdminP_ResultadoBusqueda replaces it.
            LayoutRoot_Fuente.DataContext = new EmpleadoKiosko();

            this.Loaded += new RoutedEventHandler(Captura_Loaded);

            // Before the address editor opens, it receives the entity's address, or a new
            // Direccion when that is null, plus the page toolbar.
            txtDomicilio.AntesAbrirCaptura += (s, a) => {
                txtDomicilio.EntidadDireccion = ((EmpleadoKiosko)LayoutRoot_Fuente.DataContext).Direccion;
                if (txtDomicilio.EntidadDireccion == null) txtDomicilio.EntidadDireccion = new Direccion();
                txtDomicilio.Barra = PaginaBase.ObtenerBarraBotones();
            };
            // On accept the sender is the edited Direccion, stored back on the entity; then the
            // second tab is selected and the salary box is focused.
            txtDomicilio.Aceptar_Click += (s, a) => {
                ((EmpleadoKiosko)LayoutRoot_Fuente.DataContext).Direccion = (Direccion)s;
                tabPadre.SelectedIndex = 1;
                txtSalarioDiario.Foco();
            };

            // Opens a popup over the entity's IMSS movement list; the popup edits that list.
            lblModificaSueldo.Hipervinculo_onClick += (s, a) => {
                PopUp = new PopupCambioSueldo(((EmpleadoKiosko)LayoutRoot_Fuente.DataContext).MovimientoIMSS);
                PopUp.aceptarCambio += new EventHandler((o, e) => {
                    // After a change is accepted, the grid is refreshed and the salary box shows
                    // the Sueldo of the latest-dated movement. Because the comparison is strict,
                    // an earlier entry wins a tie of dates, and an empty list shows "0". Example:
                    // movements of 300 and a later one of 350 give "350".
                    gridMovtos.FuenteDatos = ((EmpleadoKiosko)AdminP.Entidad).MovimientoIMSS;
                    DateTime f = DateTime.MinValue;
                    decimal sdo = 0;
                    foreach(EmpleadoMovimientoIMSS m in ((EmpleadoKiosko)AdminP.Entidad).MovimientoIMSS){
                        if(m.Fecha > f)
                        {
                            f = m.Fecha;
                            sdo = m.Sueldo;
                        }
                    }
                    txtSalarioDiario.Text = sdo.ToString();
                    PaginaBase.ObtenerBarraBotones().ModificarBarra(true);
                });
                PopUp.Show();
            };

            // Focuses the first field of the selected tab, chosen by the tab's Name; any other tab
            // name focuses nothing.
            tabPadre.SelectionChanged += (s, a) => {
                switch (((TabItem)tabPadre.SelectedItem).Name) {
                    case "tabGenerales":
                        txtRFC.Foco();
                        break;
                    case "tabSalario":
                        txtSalarioDiario.Foco();
                        break;
                    case "tabDatosPersonales":
                        txtFechaNacimiento.Foco();
                        break;
                }
            };

            txtAnterior.CajaTexto_KeyDown += (s, a) => { a.Handled = true; };
            // Each vacation box recomputes the balance and the current-year movement when it loses
            // focus.
            txtAnterior.LostFocus += (s, a) => { calcularVac(); };
            txtActual.CajaTexto_KeyDown += (s, a) => { a.Handled = true; };
            txtActual.LostFocus += (s, a) => { calcularVac(); };
            txtDisfrutadas.CajaTexto_KeyDown += (s, a) => { a.Handled = true; };
            txtDisfrutadas.LostFocus += (s, a) => { calcularVac(); };
            txtCanceladas.CajaTexto_KeyDown += (s, a) => { a.Handled = true; };
            txtCanceladas.LostFocus += (s, a) => { calcularVac(); };

            txtSalarioDiario.CajaTexto_KeyDown += (s, a) =>
            {
                a.Handled = true;
            };
            txtSalarioDiario.CajaTexto_KeyUp += new EventHandler<KeyEventArgs>(txtSalarioDiario_CajaTexto_KeyUp);
            // The salary is applied only when the hire date holds a value, since Fecha.Value is
            // read here. The same update also runs on a navigation key in the KeyUp handler.
            txtSalarioDiario.LostFocus += (s, a) => { if (txtFechaIngreso.Fecha.HasValue) CambioSueldo(txtSalarioDiario.Text, txtFechaIngreso.Fecha.Value); };
        }

        private PaginaBase PaginaBase {
            // Finds the enclosing PaginaBase through AdministradorPersistencia.ObtenerPadre;
            // Captura_Loaded skips all loading when none is found.
            get { return (PaginaBase)AdministradorPersistencia.ObtenerPadre(typeof(PaginaBase), this); }
        }

        /// <summary>
        /// Parses the text with decimal.TryParse. Zero, negative or unparseable text leaves the
        /// movements untouched, but the grid is still refreshed. Only the first movement's Sueldo
        /// is overwritten for an existing employee with movements; its date is kept.
        /// </summary>
        private void CambioSueldo(string strsdo, DateTime fecha)
        {
            decimal sdo;
            decimal.TryParse(strsdo, out sdo);

            if (sdo > 0)
            {
                // A new employee (Id 0) has its list cleared even if it holds entries, so it ends
                // with exactly one movement of type "R" dated at the hire date. Example: "250.5"
                // with Id 0 gives one movement, Sueldo 250.5.
                if (((EmpleadoKiosko)LayoutRoot_Fuente.DataContext).Id == 0 || ((EmpleadoKiosko)LayoutRoot_Fuente.DataContext).MovimientoIMSS.Count() == 0)
                {
                    ((EmpleadoKiosko)LayoutRoot_Fuente.DataContext).MovimientoIMSS.Clear();
                    ((EmpleadoKiosko)LayoutRoot_Fuente.DataContext).MovimientoIMSS.Add(new EmpleadoMovimientoIMSS() { Fecha = fecha, Estatus = 1, Motivo = 0, SDI = 0, Tipo = "R", Sueldo = sdo });
                }
                else
                {
                    ((EmpleadoKiosko)LayoutRoot_Fuente.DataContext).MovimientoIMSS[0].Sueldo = sdo;
                }
            }
            // The grid is rebound from AdminP.Entidad, which AdminP_ResultadoBusqueda also makes
            // the data context.
            gridMovtos.FuenteDatos = ((EmpleadoKiosko)AdminP.Entidad).MovimientoIMSS;
        }

        /// <summary>
        /// Balance = previous + current − taken − cancelled, with unparseable boxes counted as 0.
        /// Example: 6 + 12 − 4 − 2 = 12. The result can be negative, since nothing bounds it.
        /// </summary>
        private void calcularVac()
        {
            bool movto = false;
            int ant = 0, act = 0, disf = 0, can = 0, sdo = 0;
            int.TryParse(txtAnterior.Text, out ant);
            int.TryParse(txtActual.Text, out act);
            int.TryParse(txtDisfrutadas.Text, out disf);
            int.TryParse(txtCanceladas.Text, out can);

            sdo = ant + act - disf - can;
            txtSaldo.Text = sdo.ToString();

            // Every row whose Periodo equals the current year is updated with the same values.
            if (((EmpleadoKiosko)AdminP.Entidad).MovimientoVAC != null)
            {
                foreach (EmpleadosMovimientosVAC m in ((EmpleadoKiosko)AdminP.Entidad).MovimientoVAC)
                {
                    if (m.Periodo == DateTime.Now.Year)
                    {
                        movto = true;
                        m.Anterior = ant;
                        m.Actual = act;
                        m.Disfrutadas = disf;
                        m.Saldo = sdo;
                        m.Canceladas = can;
                    }
                }
            }
            else
            {
                ((EmpleadoKiosko)AdminP.Entidad).MovimientoVAC = new ListaEmpleadosMovimientosVAC();
            }

            if (movto)
            {
                ((EmpleadoKiosko)AdminP.Entidad).SaldoVAC = sdo;
            }
            else
            {
                // With no current-year row, a new one is added, stamped with the current time,
                // Proceso 1 and the user's Id. SaldoVAC takes the balance in both branches.
                EmpleadosMovimientosVAC m = new EmpleadosMovimientosVAC()
                {
                    Periodo = DateTime.Now.Year,
                    Anterior = ant,
                    Actual = act,
                    Disfrutadas = disf,
                    Canceladas = can,
                    Saldo = sdo,
                    Fecha = DateTime.Now,
                    Proceso = 1,
                    Usuario = _principal.Usuario.Id
                };
                ((EmpleadoKiosko)AdminP.Entidad).MovimientoVAC.Add(m);
                ((EmpleadoKiosko)AdminP.Entidad).SaldoVAC = sdo;
            }
        }

        /// <summary>
        /// Evento para realizar la primera carga o inicialización de la página,
        /// se definen botones de barra de botón superior y accíon que realizan los mismos.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Captura_Loaded(object sender, RoutedEventArgs e) {
            if (!_loaded) {
                if (PaginaBase != null) {
                    // Hides the delete button for this page.
                    PaginaBase.ObtenerBarraBotones().MostrarBoton(enumTipoBoton.Eliminar, false);
                    busy_captura.IsBusy = true;

                    // Each Recargar callback starts the next, so the catalogs load in a fixed
                    // order. The entity is fetched only after all have loaded, so the combos hold
                    // their items when it binds. The busy indicator stays on until the final
                    // callback.
                    cboPeriodo.Recargar("", (s, a) => {
                        cboPuesto.Recargar("", (ss, aa) => {
                            cboZonas.Recargar("", (sss, aaa) => {
                                cboDiasLaborables.Recargar("", (_sss, _aaa) => {
                                    cboTiposIntegracion.Recargar("", (_ssss, _aaaa) => {
                                        cboClasesLaborales.Recargar("", (_sssss, _aaaas) => {
                                            cboTipoDescuentoInfonavit.Recargar("", (_ssssss, _aaaaaa) =>
                                            {
                                                cboFormasPago.Recargar("", (_ssssssw, _aaaaaaw) =>
                                                {
                                                    cboBancos.Recargar("", (_sssssss, _aaaaaaa) =>
                                                    {
                                                        cboTiposVivienda.Recargar("", (_ssssssss, _aaaaaaaa) =>
                                                        {
                                                            cboEstadosCivil.Recargar("", (_sssssdd, _aaaaddd) =>
                                                            {
                                                                AdminP.ObtenerEntidad(enumTipoBusquedaEntidad.Clave, 0, "Clave", busy_captura, (ssseew, aaasds) =>
                                                                {
                                                                    busy_captura.IsBusy = false;
                                                                    // The print handler is attached inside the callback;
                                                                    // the _loaded guard keeps it from being attached
                                                                    // more than once.
                                                                    PaginaBase.btnImprimir_onClick += (ssssssssss, aaaaaaaaaa) =>
                                                                    {
                                                                        ((ChildWindow)new PopupImpresionEmpleados()).Show();
                                                                    };
                                                                } , _idEmpleado);
                                                            });
                                                        });
                                                    });
                                                });
                                            });
                                        });
                                    });
                                });
                            });
                        });
                    });
                }

                // Set even when no PaginaBase was found, so loading is not retried on a later
                // Loaded event.
                _loaded = true;
            }
        }
        
        private void cargarUltimoEmpleado(){
        }

        /// <summary>
        /// Iniciar la configuramos el controlador de datos
        /// </summary>
        private void IniciaAdministrador() {
            // The key property and the key and focus controls are given by name as strings, so
            // they must match the XAML names.
            AdminP.Busy = busy_captura;
            AdminP.TipoEntidad = typeof(EmpleadoKiosko);
            AdminP.TipoEntidadLista = typeof(ListaEmpleadoKiosko);
            AdminP.PropiedadClave = "Clave";
            // Generic search results are shown through ServiciosBusquedaGenerica under the
            // "Configuracion-Captura" key.
            AdminP.ResultadoObtenerBusquedaGenerica += (s, a) => { Servicios.ServiciosBusquedaGenerica.MostrarBusquedaGenerica((AdministradorPersistencia)s, "Configuracion-Captura", ""); };
            AdminP.ResultadoBusqueda += new EventHandler(AdminP_ResultadoBusqueda);
            AdminP.ControlClave = "cboClave";
            AdminP.ControlFoco = "txtAppPaterno";
            AdminP.AntesGrabarEntidad += new EventHandler(AdminP_AntesGrabarEntidad);
            AdminP.CosultarTotalRegistros = false;
        }

        void AdminP_ResultadoBusqueda(object sender, EventArgs e) {
            EmpleadoKiosko emp = (EmpleadoKiosko)AdminP.Entidad;
            // Hire date and salary are editable only for a new employee (Id 0); an existing one
            // changes salary through the popup.
            txtFechaIngreso.IsEnabled = emp.Id == 0;
            txtSalarioDiario.IsEnabled = emp.Id == 0;

            MostrarEstado();
            LayoutRoot_Fuente.DataContext = emp;

            gridMovtos.FuenteDatos = emp.MovimientoIMSS;

            asignaVac(emp);
            txtAppPaterno.Foco();
            busy_captura.IsBusy = false;
        }

        /// <summary>
        /// Every save first marks the employee as Alta, then runs the save through
        /// AdminP.EjecutarGrabar.
        /// </summary>
        void AdminP_AntesGrabarEntidad(object sender, EventArgs e) {
            ((EmpleadoKiosko)AdminP.Entidad).Estado = EnumEstadoEmpleadoKiosko.Alta;
            AdminP.EjecutarGrabar();
        }

        /// <summary>
        /// A null FechaBaja shows the state label with the current Estado; any FechaBaja shows the
        /// BAJA panel instead.
        /// </summary>
        private void MostrarEstado() {
            if (((EmpleadoKiosko)AdminP.Entidad).FechaBaja == null) {
                borderEstado.Visibility = Visibility.Visible;
                borderBAJA.Visibility = Visibility.Collapsed;
                lblEstado.Text = string.Format("Estado: {0}", ((EmpleadoKiosko)AdminP.Entidad).Estado.ToString());
            } else {
                borderEstado.Visibility = Visibility.Collapsed;
                borderBAJA.Visibility = Visibility.Visible;
            }
        }

        private void txtSalarioDiario_CajaTexto_KeyUp(object sender, KeyEventArgs e)
        {
            // Applies the salary only on a navigation key and only when the hire date has a value.
            if (Tools.teclaNavegacionSiguiente(e) && txtFechaIngreso.Fecha.HasValue)
            {
                CambioSueldo(txtSalarioDiario.Text, txtFechaIngreso.Fecha.Value);
            }
        }

        /// <summary>
        /// Resets every vacation box to "0", then copies the current-year row. With several
        /// matching rows the last one wins, and a null or empty list leaves the zeros. The balance
        /// shown is the stored Saldo, not recomputed.
        /// </summary>
        private void asignaVac(EmpleadoKiosko emp)
        {
            txtAnterior.Text = "0";
            txtActual.Text = "0";
            txtDisfrutadas.Text = "0";
            txtCanceladas.Text = "0";
            txtSaldo.Text = "0";

            if (emp.MovimientoVAC != null)
            {
                if(emp.MovimientoVAC.Count > 0)
                {
                    foreach (EmpleadosMovimientosVAC m in emp.MovimientoVAC)
                    {
                        if (m.Periodo == DateTime.Now.Year)
                        {
                            txtAnterior.Text = m.Anterior.ToString();
                            txtActual.Text = m.Actual.ToString();
                            txtDisfrutadas.Text = m.Disfrutadas.ToString();
                            txtCanceladas.Text = m.Canceladas.ToString();
                            txtSaldo.Text = m.Saldo.ToString();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fábrica del programa
        /// </summary>
        public Principal Principal {
            get { return _principal; }
            set { _principal = value; }
        }
    }
}
