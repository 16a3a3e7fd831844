/*
 * Collects filters for printing incidence requests and saves them as report parameters. The
 * constructor stores the employee key and access level and wires key-down filtering on four filter
 * boxes, focus navigation and the button bar. On the first Loaded event it fills the fixed combos
 * and sets both dates to today. It then reloads periods, payrolls and employee types one after
 * another, and selects the last period only when all three are done. Printing builds a query from
 * the filter controls and adds extra conditions to it for payroll, employee type and, at level 2,
 * supervisor.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Collections.Generic;

using VelleLio.Silverlight.Base;
using VelleLio.Silverlight.Controls;
using VelleLio.Silverlight.Controls.Reportes;
using VelleLio.Silverlight.Controls.Core;

using KioskoSuperNOMINA.UI.Core;
using KioskoSuperNOMINA.UI.Servicios;


namespace KioskoSuperNOMINA.UI.Solicitudes
{
    public partial class PopupImpresionIncidencias : Popup
    {
        #region Variables Globales
        /// <summary>
        /// Set while a print is being built so that a second click returns at once.
        /// </summary>
        private Boolean _imprimiendo;
        private Int32 _claveEmpleado;
        /// <summary>
        /// Level 1 locks the user filter to _claveEmpleado; level 2 limits results to users whose
        /// SupervisorIncidencias1 key equals _claveEmpleado.
        /// </summary>
        private Int32 _nivel;
        /// <summary>
        /// Variable que indica que el formulario a cargado completamente.
        /// </summary>
        private Boolean _loaded;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor del Popup de Impresión de la Incidencia.
        /// </summary>
        public PopupImpresionIncidencias(Int32 claveEmpleado, Int32 nivel)
        {
            this.InitializeComponent();

            this._loaded = false;
            this.Loaded += PopupImpresionIncidencias_Loaded;

            this._imprimiendo = false;
            
            _nivel = nivel;
            _claveEmpleado = claveEmpleado;

            // All four filter handlers share this one search service through their closures.
            ServiciosBusquedaGenerica sbg = new ServiciosBusquedaGenerica();

            #region Eventos para buscar por el Filtro
            txtFiltroIncidencia.CajaTexto_KeyDown += (s, a) => {
                sbg.FiltrarBusqueda(a.Key,typeof(SolicitudIncidencia),txtFiltroIncidencia, true,null,"Clave",0);
            };

            txtFiltroTipoIncidencia.CajaTexto_KeyDown += (s, a) => {
                sbg.FiltrarBusqueda(a.Key, typeof(Incidencia), txtFiltroTipoIncidencia, true, null, "Clave", 0);
            };

            txtFiltroUsuario.CajaTexto_KeyDown += (s, a) => {
                sbg.FiltrarBusqueda(a.Key, typeof(Usuario), txtFiltroUsuario, true, null, "Clave", 0);
            };

            // At level 1 with a positive key the user filter is filled with the employee's own key
            // and disabled, so it cannot be changed.
            if (nivel == 1 && _claveEmpleado > 0){
                txtFiltroUsuario.Text = _claveEmpleado.ToString();
                txtFiltroUsuario.IsEnabled = false;
            }

            txtFiltroSupervisorAutoriza.CajaTexto_KeyDown += (s, a) => {
                sbg.FiltrarBusqueda(a.Key, typeof(Usuario), txtFiltroSupervisorAutoriza, true, null, "Clave", 0);
            };
            #endregion

            // Le indica al Control de Fecha cuál será el siguiente foco cuando se presione la tecla Enter
            txtFecha12.ControlSiguiente = bbIncidencias;

            // Métodos que asigna para los botones de la Barra de Botones
            bbIncidencias.btnImprimir_onClick += (s, a) => { MetodoImprimir(); };
            bbIncidencias.btnSalir_onClick += (s, a) => { this.Close(); };

            // Enter on the sort combo moves to the period combo, and Enter on the employee-type
            // combo moves to the button bar.
            cboOrdenPor.OnControlAdelante += (s, a) => { cboPeriodos.Foco(1); };
            cboTipoEmpleado.OnControlAdelante += (s, a) => { bbIncidencias.EnviarFoco(); };
        }
        #endregion

        #region Eventos

        void PopupImpresionIncidencias_Loaded(object sender, RoutedEventArgs e)
        {
            if (!this._loaded)
            {
                // The busy indicator is cleared only in the innermost reload callback below.
                this.busy_impresion_incidencias.IsBusy = true;
                cargarCombos();

                txtFecha1.Fecha = DateTime.Now;
                txtFecha12.Fecha = DateTime.Now;

                bbIncidencias.MostrarBoton(enumTipoBoton.Seguridad, false);
                bbIncidencias.MostrarBoton(enumTipoBoton.Imprimir, true);
                bbIncidencias.MostrarBoton(enumTipoBoton.Salir, true);

                this._loaded = true;

                // The reloads are nested so each starts after the previous one finishes; only
                // active periods are loaded.
                cboPeriodos.Recargar("entidad.Activo = 1", (s, a) => {
                    cboNomina.Recargar(string.Empty, (sNomina, sa) => {
                        cboTipoEmpleado.Recargar(string.Empty, (sTipoEmpleado, saTipoEmpleado) => {
                            // The last period is selected, e.g. with 3 items the one at index 2;
                            // an empty list leaves the selection unchanged.
                            if (cboPeriodos.ListaItems.Count > 0)
                                cboPeriodos.SelectedId = cboPeriodos.ListaItems[cboPeriodos.ListaItems.Count - 1].Id;
                            cboPeriodos.Foco(1);
                            busy_impresion_incidencias.IsBusy = false;

                        });
                    });
                });
                
            }            
        }

        #endregion

        #region Métodos Auxiliares

        /// <summary>
        /// Carga los Combos de la Forma.
        /// </summary>
        private void cargarCombos()
        {
            AgregarItemCombo(cboContenido, 1, "Completo");
            AgregarItemCombo(cboContenido, 2, "Clave y Nombre");
            cboContenido.SelectedId = 1;
            // The content combo is fixed to "Completo" and disabled.
            cboContenido.IsEnabled = false; 

            AgregarItemCombo(cboOrdenPor, 1, "Numérico");
            AgregarItemCombo(cboOrdenPor, 2, "Alfabético");
            cboOrdenPor.SelectedId = 1;

            foreach (EnumEstadoSolicitudIncidencia estado in Enum.GetValues(typeof(EnumEstadoSolicitudIncidencia)))
            {
                // Each enum value becomes one item whose id is its number and whose Clave is that
                // number as text, so value 2 gets ClaveNombre "2 " followed by its name.
                AgregarItemCombo(cboEstado, (int) estado, estado.ToString(), ((int) estado).ToString());   
            }
        }

        /// <summary>
        /// Agrega un item a un Combo.
        /// </summary>
        /// <param name="cbo">Combo</param>
        /// <param name="id">Id</param>
        /// <param name="nombre">Nombre</param>
        private void AgregarItemCombo(ComboText cbo, int id, String nombre, String clave = "")
        {
            // The list is created on the first add; any other existing ItemsSource type would make
            // the cast below throw.
            if (cbo.ItemsSource == null)
                cbo.ItemsSource = new ListaConsultaGenerica();

            ((ListaConsultaGenerica)cbo.ItemsSource).Add(new ConsultaGenerica()
            {
                Id = id,
                Clave = String.IsNullOrEmpty(clave) ? nombre : clave,
                Nombre = nombre,
                ClaveNombre = String.IsNullOrEmpty(clave) ? nombre : (clave + " " + nombre)
            });
        }

        /// <summary>
        /// Método que se ejecuta cuando se presiona el botón Imprimir.
        /// </summary>
        private void MetodoImprimir()
        {
            // The period check runs before the re-entry guard, so a missing period always shows
            // the alert.
            if (cboPeriodos.SelectedId == 0)
            {
                CajaAlerta.Mostrar(string.Format("Debe indicar el período al que pertenece la incidencia."),
                    enumTipoAlerta.Error, enumTipoSecuenciaBotones.Aceptar, (s, a) => { cboPeriodos.Foco(1); });
                return;
            }

            if (this._imprimiendo)
                return;

            if (Tools.ValidarControles(this.busy_impresion_incidencias))
            {
                this._imprimiendo = true;
                string vQuerySelect = string.Empty, vQueryWhere = string.Empty, vWhereNomina ="";

                IList<object> controles = new List<object>();

                controles.Add(txtFiltroIncidencia);
                controles.Add(txtFiltroTipoIncidencia);
                // A state id of 0 means no state filter, so the combo is left out of the filter
                // list.
                if(cboEstado.SelectedId > 0)
                    controles.Add(cboEstado);
                controles.Add(txtFiltroUsuario);
                controles.Add(txtFiltroSupervisorAutoriza);
                controles.Add(cboPeriodos);

                ServiciosImpresionGenerica servicios = new ServiciosImpresionGenerica();
                // The generic service fills vQuerySelect and vQueryWhere from the listed controls.
                servicios.ObtenerFiltros(out vQuerySelect, out vQueryWhere, "SolicitudIncidencia", cboContenido.Text, cboOrdenPor.Text, controles, false, "ent", "", false, 0);


                if (cboNomina.SelectedId > 0 || cboTipoEmpleado.SelectedId > 0)
                {
                    // For payroll 5 and type 3 this builds "  ( emp.Agrupacion.Id = 5 and
                    // emp.ClaseLaboral.Id = 3)". With type only, it builds " (
                    // emp.ClaseLaboral.Id = 3)".
                    if (cboNomina.SelectedId > 0)
                        vWhereNomina = "  ( emp.Agrupacion.Id = " + cboNomina.SelectedId;

                    if (cboTipoEmpleado.SelectedId > 0)
                    {
                        vWhereNomina += vWhereNomina.Length > 0 ? " and " : " ( ";
                        vWhereNomina += " emp.ClaseLaboral.Id = " + cboTipoEmpleado.SelectedId;
                    }

                    vWhereNomina += ")";

                    // The clause ends in "and" so the select's own conditions follow it after the
                    // substitution.
                    vWhereNomina = " where ent.InformacionGenerica.CodigoPersona.Clave in ( select emp.Clave from EmpleadoKiosko emp where " + vWhereNomina + ") and ";

                    // Replace substitutes every occurrence of "where" in the select with this
                    // prefix.
                    vQuerySelect = vQuerySelect.Replace("where", vWhereNomina);
                }

                if (this._nivel == 2) {
                    // Only format argument {1} is used, so key 42 gives
                    // "user.SupervisorIncidencias1.Clave = 42".
                    String empleadoNomina = String.Format(" where ent.InformacionGenerica.CodigoPersona.Id in ( select user.Id from Usuario as user where " + 
                        "  user.SupervisorIncidencias1.Clave = {1} ) and  ", _claveEmpleado, _claveEmpleado);
                    // Only the first ordinal "where" (5 characters) is swapped for the supervisor
                    // clause; with none found the query is left unchanged.
                    int idxWhere = vQuerySelect.IndexOf("where", StringComparison.Ordinal);
                    if (idxWhere >= 0)
                        vQuerySelect = vQuerySelect.Remove(idxWhere, 5).Insert(idxWhere, empleadoNomina);
                }

                // The report name from txtNombreReporte is saved together with the built query.
                servicios.GrabarParametrosCatalago(vQuerySelect, vQueryWhere, txtNombreReporte.Text, cboContenido.Text,
                                               "SolicitudIncidencia", "Solicitud Incidencia", "Solicitudes Incidencias",
                                               1, 3);

                // The flag is cleared once the parameters are saved, so Imprimir works again.
                this._imprimiendo = false;
            }
        }

        #endregion
    }
}
