/*
 * Builds a print request for the holiday catalogue. The constructor wires the year filter box and
 * the bar's print and exit buttons. On Loaded, the content and order combos are filled and locked,
 * and the bar's button visibility is set. MetodoImprimir turns the year filter into SQL and
 * display filters, then records them as catalogue print parameters through
 * ServiciosImpresionGenerica, together with the report name and the content choice.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using VelleLio.Silverlight.Controls;
using VelleLio.Silverlight.Base;
using System.Windows.Input;
using VelleLio.Silverlight.Controls.Core;
using System.Collections;
using KioskoSuperNOMINA.UI.Servicios;

namespace KioskoSuperNOMINA.UI.Configuracion
{
    public partial class PopupImpresionDiasFestivos : Popup
    {
        /// <summary>
        /// Set just before the filter and parameter calls in MetodoImprimir and cleared right after
        /// them; while it is true, a call to MetodoImprimir does nothing.
        /// </summary>
        private Boolean _imprimiendo;

        public PopupImpresionDiasFestivos()
        {
            InitializeComponent();
            Loaded += PopupImpresionDiasFestivos_Loaded;
            _imprimiendo = false;

            // One search-service instance is captured by the key handler below and reused for
            // every key pressed in the year box.
            ServiciosBusquedaGenerica sbg = new ServiciosBusquedaGenerica();
            txtFiltroAnio.CajaTexto_KeyDown += delegate(Object s, KeyEventArgs a)
            {
                sbg.FiltrarBusqueda(a.Key, typeof(KioskoSuperNOMINA.UI.Core.DiaFestivo), txtFiltroAnio, true,
                null, "Clave", 0, "", false, "", "");
            };

            this.bbDiasFestivos.btnImprimir_onClick += delegate(Object s, EventArgs a)
            {
                this.MetodoImprimir();
            };

            this.bbDiasFestivos.btnSalir_onClick += delegate(Object s, EventArgs a)
            {
                Close();
            };
        }

        private void PopupImpresionDiasFestivos_Loaded(object sender, RoutedEventArgs e)
        {
            // The combos are filled before the bar buttons change and focus moves to the report
            // name box.
            this.cargarCombos();
            bbDiasFestivos.MostrarBoton(enumTipoBoton.Paginado, false);
            bbDiasFestivos.MostrarBoton(enumTipoBoton.Imprimir, true);
            bbDiasFestivos.MostrarBoton(enumTipoBoton.Salir, true);
            txtNombreReporte.Foco(1000);
        }

        private void cargarCombos()
        {
            AgregarItemCombo(cboContenido, 1, "Completo");
            AgregarItemCombo(cboContenido, 2, "Clave y Nombre");
            // Both combos are preselected to id 1 and then disabled, so content and order cannot
            // be changed from this popup.
            cboContenido.SelectedId = 1;
            cboContenido.IsEnabled = false;

            AgregarItemCombo(cboOrdenPor, 1, "Numérico");
            AgregarItemCombo(cboOrdenPor, 2, "Alfabético");
            cboOrdenPor.SelectedId = 1;
            cboOrdenPor.IsEnabled = false;
        }

        /// <summary>
        /// Appends an item whose Clave, Nombre and ClaveNombre all hold the same label, so the
        /// combo shows that text whichever field it displays. The list is created on first use, and
        /// an ItemsSource of any other type makes the cast throw.
        /// </summary>
        private void AgregarItemCombo(ComboText cbo, int id, string nombre)
        {
            if (cbo.ItemsSource == null)
            {
                cbo.ItemsSource = new ListaConsultaGenerica();
            }
            ((ListaConsultaGenerica)cbo.ItemsSource).Add(
                    new ConsultaGenerica { Id = id, Clave = nombre, Nombre = nombre, ClaveNombre = nombre }
                    );
        }

        private void MetodoImprimir()
        {
            // Runs only when no print is under way and the controls inside the busy container pass
            // validation; otherwise the click has no effect.
            if (!_imprimiendo && Tools.ValidarControles(busy_impresion_dias_festivos))
            {
                _imprimiendo = true;
                String filtrosSQL = String.Empty,
                    filtrosMostrar = String.Empty,
                    ColumnaCatOrigInformix = String.Empty,
                    ColumnaCatOrigSqlserver = String.Empty;

                //Cargar la lista de los filtros que fueron escritos en la página
                IList<Object> controles = new List<Object>();
                // The year box is the only control passed as a filter source.
                controles.Add(txtFiltroAnio);

                ServiciosImpresionGenerica sig = new ServiciosImpresionGenerica();
                // ObtenerFiltros must run first, because GrabarParametrosCatalago saves the two
                // filter strings it produces alongside the report name and the content text.
                sig.ObtenerFiltros(out filtrosSQL, out filtrosMostrar, "DiaFestivoDetalle",
                    cboContenido.Text, cboOrdenPor.Text, controles);
                sig.GrabarParametrosCatalago(filtrosSQL, filtrosMostrar, txtNombreReporte.Text, cboContenido.Text,
                    "DiaFestivoDetalle", "Día Festivo", "Días Festivos", 1, 3);
                _imprimiendo = false;
            }
        }
    }
}
