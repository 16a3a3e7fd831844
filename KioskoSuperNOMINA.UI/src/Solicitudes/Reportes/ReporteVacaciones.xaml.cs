/*
 * Vacation report page. Once loaded, it reloads the payroll and employee-type combos in sequence,
 * then hooks the parent page's print button, fills the fixed combos and asks the server for the
 * years available in history. Printing builds an HQL condition from the filter controls and adds
 * the year, employee state and sort order. It then Base64-encodes the query and posts it with the
 * cut-off date to Configuracion/GuardarParametrosReporteVacaciones before opening the report
 * viewer. The busy indicator set on load is cleared only by the years response.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using VelleLio.Silverlight.Base;
using VelleLio.Silverlight.Controls;
using VelleLio.Silverlight.Controls.Core;
using KioskoSuperNOMINA.UI.Core;
using KioskoSuperNOMINA.UI.Servicios;

namespace KioskoSuperNOMINA.UI.Solicitudes.Reportes
{
    public partial class ReporteVacaciones : PaginaBase
    {
        private Boolean _imprimiendo;
        private bool _loaded = false;

        public ReporteVacaciones()
        {
            InitializeComponent();
            ServiciosBusquedaGenerica sbg = new ServiciosBusquedaGenerica();

            txtFiltroCcto.CajaTexto_KeyDown += (s, a) => { sbg.FiltrarBusqueda(a.Key, typeof(CentroCostoKiosko), txtFiltroCcto); };
            txtFiltroDepto.CajaTexto_KeyDown += (s, a) => { sbg.FiltrarBusqueda(a.Key, typeof(DepartamentoKiosko), txtFiltroDepto); };
            txtFiltroEmpleado.CajaTexto_KeyDown += (s, a) => { sbg.FiltrarBusqueda(a.Key, typeof(Empleado), txtFiltroEmpleado); };
            Loaded += new RoutedEventHandler(RelacionNomina_Loaded);
        }

        private PaginaBase PaginaBase
        {
            get { return (PaginaBase)AdministradorPersistencia.ObtenerPadre(typeof(PaginaBase), this); }
        }

        /// <summary>
        /// Setup runs only on the first Loaded event. The nested callbacks load the employee-type
        /// combo only after the payroll combo has loaded, and run the rest of setup only after
        /// both.
        /// </summary>
        void RelacionNomina_Loaded(object sender, RoutedEventArgs e)
        {
            if (!_loaded)
            {
                busy_reportevacaciones.Focus();
                busy_reportevacaciones.IsBusy = true;
                if (PaginaBase != null)
                {
                    cboNomina.Recargar("", (sss, aaa) =>
                        {
                            cboTipoEmpleado.Recargar("", (ss, aa) =>
                                {
                                    PaginaBase.ObtenerBarraBotones().Visibility = Visibility.Collapsed;
                                    // Attached once, because the _loaded flag stops this chain
                                    // from running again.
                                    PaginaBase.btnImprimir_onClick += (s, a) => { MetodoImprimir(); };

                                    txtNombreReporte.Text = "Reporte de Vacaciones";
                                    // The cut-off date defaults to today in day/month/year form
                                    // and is sent as the box's text.
                                    txtFechaCorte.Text = DateTime.Now.ToString("dd/MM/yyyy");
                                    cargarCombos();
                                }
                            );
                        }
                    );
                    
                }
                _loaded = true;                
            }
        }

        void cargarCombos()
        {
            AgregarItemCombo(cboImprimir, 1, "Todos");
            AgregarItemCombo(cboImprimir, 2, "Vigentes");
            AgregarItemCombo(cboImprimir, 3, "Bajas");
            cboImprimir.SelectedId = 2;

            AgregarItemCombo(cboOrden1, 1, "Numérico");
            AgregarItemCombo(cboOrden1, 2, "Alfabético");
            AgregarItemCombo(cboOrden1, 3, "Departamental");
            cboOrden1.SelectedId = 1;

            // The year combo is filled asynchronously; the busy indicator stays on until this
            // reply is handled.
            var ajax = new AjaxRequest
            {
                Uri = "Configuracion/ObtenerAniosHistorico",
                Params = new Dictionary<string, object>()
                ,
                AjaxResponse = (sss, aaa) =>
                {
                    // The server returns the years that have history; each becomes a combo item
                    // whose id is the year itself.
                    var info = (List<int>)JsonManager.ConvertJsonToObject(typeof(List<int>), aaa.Result);
                    foreach (int anio in info)
                    {
                        AgregarItemCombo(cboAnio, anio, anio.ToString());
                    }
                    // If the current year is missing from the list, the selection reads 0, so the
                    // current year is added and then selected.
                    cboAnio.SelectedId = DateTime.Now.Year;
                    if (cboAnio.SelectedId == 0)
                    {
                        AgregarItemCombo(cboAnio, DateTime.Now.Year, DateTime.Now.Year.ToString());
                        cboAnio.SelectedId = DateTime.Now.Year;
                    }
                    busy_reportevacaciones.IsBusy = false;
                }
            };
            ajax.Request();
 
        }

        /// <summary>
        /// Creates the backing list on first use, then appends an item whose key, name and display
        /// texts all equal the given label.
        /// </summary>
        void AgregarItemCombo(ComboText cbo, int id, string nombre)
        {
            if (cbo.ItemsSource == null)
            {
                cbo.ItemsSource = new ListaConsultaGenerica();
            }
            ((ListaConsultaGenerica)cbo.ItemsSource).Add(new ConsultaGenerica() { Id = id, Clave = nombre, Nombre = nombre, ClaveNombre = nombre });
        }

        void MetodoImprimir()
        {
            // Blocks re-entry while a print request is being built.
            if (!_imprimiendo)
            {
                _imprimiendo = true;

                String FiltroSQL = string.Empty;
                String FiltroDesc = string.Empty;
                String Entidad = string.Empty;
                String asignaAlias = string.Empty;
                string filtroVigente = "";

                IList<object> entidadesConFiltro = new List<object>();
                entidadesConFiltro.Add(txtFiltroCcto);
                entidadesConFiltro.Add(txtFiltroDepto);
                entidadesConFiltro.Add(txtFiltroEmpleado);
                // Both combos join the text filters, so ObtenerFiltros also restricts by payroll
                // and employee type for EmpleadosMovimientosVAC.
                entidadesConFiltro.Add(cboNomina);
                entidadesConFiltro.Add(cboTipoEmpleado);
                var s = new KioskoSuperNOMINA.UI.Servicios.ServiciosImpresionGenerica();
                s.ObtenerFiltros(out FiltroSQL, out FiltroDesc, "EmpleadosMovimientosVAC", "", "", entidadesConFiltro, false, "", "", false, 0);
                if (cboImprimir.SelectedId == 2)//Vigentes
                {
                    filtroVigente = " and Empleado.FechaBaja = null ";
                }
                else
                    if (cboImprimir.SelectedId == 3)//Bajas
                    {
                        filtroVigente = " and Empleado.FechaBaja != null";
                    }                
               
                    // Each order choice appends the year condition, the state filter and its sort.
                    // Example: Alfabético with Bajas appends " where Periodo = <year> and
                    // Empleado.FechaBaja != null order by Empleado.ApellidoPaterno". If no order
                    // option matches, nothing is appended here.
                    if (cboOrden1.SelectedId == 1)//Numerico
                    {
                        FiltroSQL += "  where Periodo = " + cboAnio.SelectedId + filtroVigente
                           + " order by  Empleado.Clave";
                       
                    }
                    else if (cboOrden1.SelectedId == 2)//Alfabetico
                    {
                        FiltroSQL += "  where Periodo = " + cboAnio.SelectedId + filtroVigente
                           + " order by  Empleado.ApellidoPaterno";
                       
                    }
                    else if (cboOrden1.SelectedId == 3)//Departamental
                    {
                        FiltroSQL += "  where Periodo = " + cboAnio.SelectedId + filtroVigente
                           + " order by  Empleado.CentroCosto.Clave,Empleado.Clave ";                        

                    }

                // The whole query text is Base64-encoded before being posted as Hql.
                FiltroSQL = Security.Base64Encode(FiltroSQL);
     
                
                // orden carries the first sort option and fecha carries the cut-off date text; the
                // viewer opens once the server replies.
                var aj = new AjaxRequest
                {
                    Uri = "Configuracion/GuardarParametrosReporteVacaciones",
                    Params = new Dictionary<string, Object>()
                {
                    { "Hql", FiltroSQL },
                    { "orden", cboOrden1.SelectedId },
                    { "fecha", txtFechaCorte.Text }
                },
                    AjaxResponse = (sss, aaa) =>
                    {
                        Tools.AbrirVisualizadorReporte();
                    }
                };
                aj.Request(busy: null);
                _imprimiendo = false;
            }
        }
    }
}
