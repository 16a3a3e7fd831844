/*
 * Builds and sends the print request for the employee catalogue report. The constructor connects
 * eight filter text boxes to one shared search service and wires the button bar's Print and Exit
 * buttons. On load, the popup fills the content, order and status combos. MetodoImprimir then
 * turns the filter boxes and combo texts into a filter and an order, adds a discharge condition
 * chosen by the status combo, and hands everything to the generic print service. The _imprimiendo
 * flag blocks a second print while one is running.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using VelleLio.Silverlight.Controls;
using VelleLio.Silverlight.Controls.Core;
using VelleLio.Silverlight.Base;
using System.Collections.Generic;
using System;
using KioskoSuperNOMINA.UI.Servicios;
using KioskoSuperNOMINA.UI.Core;
using ConsultaGenerica = VelleLio.Silverlight.Controls.Core.ConsultaGenerica;

namespace KioskoSuperNOMINA.UI.Configuracion
{
    public partial class PopupImpresionEmpleados : Popup
    {
        /// <summary>
        /// Re-entry guard for MetodoImprimir. It is set just before the print service is called and
        /// cleared after GrabarParametrosCatalago returns.
        /// </summary>
        bool _imprimiendo;

        public PopupImpresionEmpleados()
        {
            InitializeComponent();

            this.Loaded += new RoutedEventHandler(PopupImpresionEmpleados_Loaded);

            _imprimiendo = false;

            // A single search service instance is captured by all eight key-down lambdas, so every
            // filter box shares it.
            ServiciosBusquedaGenerica _busqueda = new ServiciosBusquedaGenerica();

            txtFiltroEmpleado.CajaTexto_KeyDown += (s, a) =>
            {
                // Each key press is forwarded with the pressed key, the entity type the box
                // searches and the box itself.
                _busqueda.FiltrarBusqueda(a.Key, typeof(EmpleadoKiosko), txtFiltroEmpleado, true);
            };

            txtFiltroAgrupacion.CajaTexto_KeyDown += (s, a) =>
            {
                _busqueda.FiltrarBusqueda(a.Key, typeof(Agrupacion), txtFiltroAgrupacion, true);
            };

            txtFiltroCentroCosto.CajaTexto_KeyDown += (s, a) =>
            {
                _busqueda.FiltrarBusqueda(a.Key, typeof(CentroCostoKiosko), txtFiltroCentroCosto, true);
            };

            txtFiltroDepartamento.CajaTexto_KeyDown += (s, a) =>
            {
                _busqueda.FiltrarBusqueda(a.Key, typeof(DepartamentoKiosko), txtFiltroDepartamento, true);
            };

            txtFiltroPuesto.CajaTexto_KeyDown += (s, a) =>
            {
                _busqueda.FiltrarBusqueda(a.Key, typeof(Puesto), txtFiltroPuesto, true);
            };

            txtFiltroZona.CajaTexto_KeyDown += (s, a) =>
            {
                _busqueda.FiltrarBusqueda(a.Key, typeof(Zona), txtFiltroZona, true);
            };

            txtFiltroClaseLaboral.CajaTexto_KeyDown += (s, a) =>
            {
                _busqueda.FiltrarBusqueda(a.Key, typeof(ClaseLaboral), txtFiltroClaseLaboral, true);
            };

            txtFiltroEstadoCivil.CajaTexto_KeyDown += (s, a) =>
            {
                _busqueda.FiltrarBusqueda(a.Key, typeof(EstadoCivil), txtFiltroEstadoCivil, true);
            };

            bbEmpleados.btnImprimir_onClick += (s, a) =>
            {
                MetodoImprimir();
            };

            bbEmpleados.btnSalir_onClick += (s, a) =>
            {
                this.Close();
            };
        }

        private void PopupImpresionEmpleados_Loaded(object sender, RoutedEventArgs e)
        {
            cargarCombos();

            // The base pick button is hidden, leaving only Exit and Print visible for this popup.
            bbEmpleados.MostrarBoton(enumTipoBoton.BasePick, false);
            bbEmpleados.MostrarBoton(enumTipoBoton.Salir, true);
            bbEmpleados.MostrarBoton(enumTipoBoton.Imprimir, true);

            #region "Combo imprimir"
            // MetodoImprimir reads these ids. Id 2 adds a condition that FechaBaja is null, id 3
            // adds a condition that it is not null, and id 1 adds no condition.
            AgregarItemCombo(cboImprimir, 1, "Todos");
            AgregarItemCombo(cboImprimir, 2, "Vigentes");
            AgregarItemCombo(cboImprimir, 3, "Bajas");

            cboImprimir.SelectedId = 1;
            #endregion

            txtNombreReporte.Foco(1000);
        }

        /// <summary>
        /// Fills the content and order combos and selects id 1 in each. MetodoImprimir passes the
        /// visible Text of both combos to ObtenerFiltros and GrabarParametrosCatalago, so renaming
        /// a label changes what those calls receive.
        /// </summary>
        private void cargarCombos()
        {
            #region "Combo contenido"
            AgregarItemCombo(cboContenido, 1, "Completo");
            AgregarItemCombo(cboContenido, 2, "Clave y Nombre");

            cboContenido.SelectedId = 1;
            #endregion

            #region "Combo ordenPor"
            AgregarItemCombo(cboOrdenPor, 1, "Numérico");
            AgregarItemCombo(cboOrdenPor, 2, "Alfabético");

            cboOrdenPor.SelectedId = 1;
            #endregion
        }

        /// <summary>
        /// Creates the combo's ListaConsultaGenerica on first use, then appends an item whose
        /// Clave, Nombre and ClaveNombre all carry the same display text.
        /// </summary>
        private void AgregarItemCombo(ComboText cbo, int id, string nombre)
        {
            if (cbo.ItemsSource == null)
            {
                cbo.ItemsSource = new ListaConsultaGenerica();
            }

            (((ListaConsultaGenerica)cbo.ItemsSource)).Add(new ConsultaGenerica()
            {
                Id = id,
                Clave = nombre,
                Nombre = nombre,
                ClaveNombre = nombre
            });
        }

        /// <summary>
        /// Does nothing while a print is in progress or when the controls inside
        /// busy_impresion_empleados fail validation.
        /// </summary>
        private void MetodoImprimir()
        {
            if (_imprimiendo == false)
            {
                if (Tools.ValidarControles(busy_impresion_empleados))
                {
                    _imprimiendo = true;

                    String _filtro = string.Empty;
                    String _orden = string.Empty;
                    String _condicionAdicional = "";

                    // ObtenerFiltros reads these boxes to build the filter text.
                    IList<object> _listaControlesTexto = new List<object>();

                    _listaControlesTexto.Add(txtFiltroEmpleado);
                    _listaControlesTexto.Add(txtFiltroAgrupacion);
                    _listaControlesTexto.Add(txtFiltroCentroCosto);
                    _listaControlesTexto.Add(txtFiltroDepartamento);
                    _listaControlesTexto.Add(txtFiltroPuesto);
                    _listaControlesTexto.Add(txtFiltroZona);
                    _listaControlesTexto.Add(txtFiltroClaseLaboral);
                    _listaControlesTexto.Add(txtFiltroClaseLaboral);
                    _listaControlesTexto.Add(txtFiltroEstadoCivil);

                    ServiciosImpresionGenerica _impresion = new ServiciosImpresionGenerica();

                    // The filter and order strings come back through the out parameters. The
                    // entity name and the combo texts decide their content.
                    _impresion.ObtenerFiltros(out _filtro, out _orden, "EmpleadoKiosko", cboContenido.Text, cboOrdenPor.Text, _listaControlesTexto);

                    if (cboImprimir.SelectedId == 2)
                    {
                        _condicionAdicional = " where ent.FechaBaja = null ";
                    }
                    else if (cboImprimir.SelectedId == 3)
                    {
                        _condicionAdicional = " where ent.FechaBaja != null";
                    }

                    // A status condition is merged into the filter. For example, with id 2 and a
                    // filter of " ent where x = 1", "where" becomes " where ent.FechaBaja = null
                    // and ", giving " ent  where ent.FechaBaja = null  and  x = 1".
                    if (_condicionAdicional.Length > 0)
                    {
                        if (_filtro.IndexOf("where", 0) > 0)
                        {
                            _filtro = _filtro.Replace("where", _condicionAdicional + " and ");
                        }
                        else
                        {
                            // Runs when "where" is not found at an index above zero.
                            // String.Replace inserts the condition after every occurrence of "ent"
                            // in the filter.
                            _filtro = _filtro.Replace("ent", "ent " + _condicionAdicional);
                        }
                    }

                    // Passes the finished filter and order, the report name typed by the user, the
                    // content combo text, the entity name and its singular and plural labels to
                    // the print service.
                    _impresion.GrabarParametrosCatalago
                    (
                        _filtro,
                        _orden,
                        txtNombreReporte.Text,
                        cboContenido.Text,
                        "EmpleadoKiosko",
                        "Empleado",
                        "Empleados",
                        1,
                        3,
                        "",
                        0,
                        0,
                        0
                    );

                    // Clearing the flag lets the next Print click run again.
                    _imprimiendo = false;
                }
            }
        }
    }
}
