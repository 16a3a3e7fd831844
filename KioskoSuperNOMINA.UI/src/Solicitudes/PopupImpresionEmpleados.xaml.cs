/*
 * Code-behind of the settlement-request print popup. Key presses in each filter textbox go to one
 * shared ServiciosBusquedaGenerica together with the entity type that box filters. On load, the
 * content and order combos are filled, both dates are set to now and the toolbar buttons are
 * shown. The print button runs MetodoImprimir, which validates the controls, gathers filters from
 * seven controls and saves the report parameters through ServiciosImpresionGenerica.
 */
using System;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using KioskoSuperNOMINA.UI.Core;
using KioskoSuperNOMINA.UI.Servicios;
using VelleLio.Silverlight.Controls;
using VelleLio.Silverlight.Base;
using System.Collections.Generic;
using VelleLio.Silverlight.Controls.Core;
using System.Windows;

namespace KioskoSuperNOMINA.UI.Solicitudes {
    public partial class PopupImpresionFiniquitos : Popup {
        /// <summary>
        /// Re-entry guard for MetodoImprimir: set before the filter and parameter calls and cleared
        /// right after they return.
        /// </summary>
        private Boolean _imprimiendo = false;
        public PopupImpresionFiniquitos() {
            InitializeComponent();

            this.Loaded += new System.Windows.RoutedEventHandler(PopupImpresionFiniquitos_Loaded);
            // A single instance serves every filter box, so its handlers share any state it holds.
            ServiciosBusquedaGenerica sbg = new ServiciosBusquedaGenerica();
            txtFiltroFiniquito.CajaTexto_KeyDown += (s, a) => {
                sbg.FiltrarBusqueda(a.Key, typeof(SolicitudFiniquito), txtFiltroFiniquito);
            };
            
            txtFiltroEmpleado.CajaTexto_KeyDown += (s, a) => {
                sbg.FiltrarBusqueda(a.Key, typeof(EmpleadoKiosko), txtFiltroEmpleado);
            };
            txtFiltroCausaBaja.CajaTexto_KeyDown += (s, a) => {
                sbg.FiltrarBusqueda(a.Key, typeof(CausaBajaFiniquito), txtFiltroCausaBaja);
            };
            txtFiltroUsuario.CajaTexto_KeyDown += (s, a) => {
                sbg.FiltrarBusqueda(a.Key, typeof(Usuario), txtFiltroUsuario);
            };
            // The authorising supervisor filter searches the same Usuario type as the user filter.
            txtFiltroSupervisorAutoriza.CajaTexto_KeyDown += (s, a) => {
                sbg.FiltrarBusqueda(a.Key, typeof(Usuario), txtFiltroSupervisorAutoriza);
            };
            

            bbFiniquitos.btnImprimir_onClick+= (s, a) => {
                MetodoImprimir();
            };
            bbFiniquitos.btnSalir_onClick += (s, a) => {
                this.Close();
            };
             
        }
        
        private void PopupImpresionFiniquitos_Loaded(object sender, RoutedEventArgs e) {
            cargarCombos();
            txtFecha1.Fecha = DateTime.Now;
            txtFecha12.Fecha= DateTime.Now;
            bbFiniquitos.MostrarBoton(enumTipoBoton.imprimir, true);
            bbFiniquitos.MostrarBoton(enumTipoBoton.cancelar, true);
            bbFiniquitos.MostrarBoton(enumTipoBoton.x, true);
            txtNombreReporte.Foco(1000);
        }
        private void cargarCombos() {

            // Content is fixed to id 1, "Completo", and the combo is disabled; order offers ids 1
            // and 2 and defaults to 1.
            AgregarItemCombo(cboContenido,1,"Completo");
            AgregarItemCombo(cboContenido, 2, "Clave y Nombre");

            cboContenido.SelectedId = 1;
            cboContenido.IsEnabled = false;
            AgregarItemCombo(cboOrdenPor, 1, "Numérico");
            AgregarItemCombo(cboOrdenPor, 2,"Alfabético");

            cboOrdenPor.SelectedId = 1;
        }
        /// <summary>
        /// Creates the combo's ListaConsultaGenerica on first use; an ItemsSource of any other type
        /// makes the cast throw. The one text fills Clave, Nombre and ClaveNombre alike.
        /// </summary>
        private void AgregarItemCombo(ComboText cbo, int id, string nombre) {

            if (cbo.ItemsSource == null)
                cbo.ItemsSource = new ListaConsultaGenerica();
            ((ListaConsultaGenerica)cbo.ItemsSource).Add(
                new ConsultaGenerica {
                    Id = id,
                    Clave = nombre,
                    Nombre = nombre,

                    ClaveNombre = nombre
                });
        
        }
        private void MetodoImprimir() {

            if (!_imprimiendo) {
                // If validation of the controls under the busy indicator fails, nothing happens
                // and the flag stays false.
                if (Tools.ValidarControles(busy_impresion_finiquitos)) {
                    _imprimiendo = true;
                    var filtrosDatos = string.Empty;
                    var filtrosKeyValue = string.Empty;
                    var parametrosKeyValue = string.Empty;
                    var parametrosDatos = string.Empty;


                    var controlesFiltro = new List<object> { txtFiltroFiniquito, 
                                                             txtFiltroEmpleado,
                                                             txtFiltroCausaBaja, 
                                                             txtFiltroUsuario,
                                                             txtFiltroSupervisorAutoriza,
                                                             txtFecha1,
                                                             txtFecha12
                                                            };
                    var xss = new ServiciosImpresionGenerica();
                    // The combos pass their display text, such as "Completo" or "Numérico", rather
                    // than their ids.
                    xss.ObtenerFiltros(out filtrosDatos, out filtrosKeyValue, "SolicitudFiniquito", cboContenido.Text, cboOrdenPor.Text, controlesFiltro);
                    xss.GrabarParametrosCatalago(filtrosDatos, filtrosKeyValue, txtNombreReporte.Text, cboContenido.Text, "SolicitudFiniquito","Solicitud Finiquito","Solicitudes Finiquitos",1,3);
                    // Cleared only on the validated path, once both service calls have returned.
                    _imprimiendo = false;
                }

            }
        }
    }
}
