/*
 * Shows a popup for printing the user catalog. The user gives a report name, picks a content level
 * and an ordering, and may narrow the list through five user filter boxes. On load the combos are
 * filled and the bar buttons are set. The bar's print button calls MetodoImprimir, which turns the
 * combo texts and filter boxes into filter and ordering strings and passes them, with the report
 * name, to ServiciosImpresionGenerica to store the report parameters.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using VelleLio.Silverlight.Base;
using VelleLio.Silverlight.Controls;
using VelleLio.Silverlight.Controls.Core;
using KioskoSuperNOMINA.UI.Core;
using KioskoSuperNOMINA.UI.Servicios;

namespace KioskoSuperNOMINA.UI.Configuracion
{
    public partial class PopupImpresionUsuarios : Popup
    {
        #region Constructores
        public PopupImpresionUsuarios()
        {
            InitializeComponent();

            this.Loaded += new System.Windows.RoutedEventHandler(PopupImpresionEmpleados_Loaded);


            this._imprimiendo = false;

            // All five key handlers below share this one search service instance; each passes the
            // key, the Usuario type and its own box, so typing in any box runs the same user
            // search against that box.
            ServiciosBusquedaGenerica sbg = new ServiciosBusquedaGenerica();
            this.txtFiltroUsuario.CajaTexto_KeyDown += new System.EventHandler<KeyEventArgs>((s, a) =>
            {
                sbg.FiltrarBusqueda(a.Key, typeof(Usuario), this.txtFiltroUsuario,true);
            });
            this.txtFiltroSupervisorFiniquito.CajaTexto_KeyDown += new System.EventHandler<KeyEventArgs>((s, a) =>
            {
                sbg.FiltrarBusqueda(a.Key, typeof(Usuario), this.txtFiltroSupervisorFiniquito, true);
            });
            this.txtFiltroSupervisorIncapacidades.CajaTexto_KeyDown += new System.EventHandler<KeyEventArgs>((s, a) =>
            {
                sbg.FiltrarBusqueda(a.Key, typeof(Usuario), this.txtFiltroSupervisorIncapacidades, true);
            });
            this.txtFiltroSupervisorIncidencia.CajaTexto_KeyDown += new System.EventHandler<KeyEventArgs>((s, a) =>
            {
                sbg.FiltrarBusqueda(a.Key, typeof(Usuario), this.txtFiltroSupervisorIncidencia, true);
            });
            this.txtFiltroSupervisorVacaciones.CajaTexto_KeyDown += new System.EventHandler<KeyEventArgs>((s, a) =>
            {
                sbg.FiltrarBusqueda(a.Key, typeof(Usuario), this.txtFiltroSupervisorVacaciones, true);
            });

            // Printing goes through MetodoImprimir so that its reentry guard applies to every
            // click.
            this.bbEmpleados.btnImprimir_onClick += new EventHandler((s, a) =>
                {
                    this.MetodoImprimir();
                });
            this.bbEmpleados.btnSalir_onClick += new EventHandler((s, a) =>
            {
                this.Close();
            });
        }

        void PopupImpresionEmpleados_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            cargarCombos();

            this.bbEmpleados.MostrarBoton(enumTipoBoton.ExportarPrevia, false);
            this.bbEmpleados.MostrarBoton(enumTipoBoton.Salir, true);
            this.bbEmpleados.MostrarBoton(enumTipoBoton.Imprimir_Reporte_Grafica_Exportar, true);

            this.txtNombreReporte.Foco(1000);
        }

        /// <summary>
        /// Each combo gets Ids 1 and 2 and starts on Id 1, so a fresh popup prints Completo content
        /// in Numérico order; MetodoImprimir later reads the combos' Text, not these Ids.
        /// </summary>
        private void cargarCombos()
        {
            this.AgregarItemCombo(this.cboContenido, 1, "Completo");
            this.AgregarItemCombo(this.cboContenido, 2, "Clave y Nombre");
            this.cboContenido.SelectedId = 1;

            this.AgregarItemCombo(this.cboOrdenPor, 1, "Numérico");
            this.AgregarItemCombo(this.cboOrdenPor, 2, "Alfabético");
            this.cboOrdenPor.SelectedId = 1;
        }

        /// <summary>
        /// ItemsSource must be null or already a ListaConsultaGenerica, since it is cast directly.
        /// The same text fills Clave, Nombre and ClaveNombre, so the option reads the same
        /// whichever field the combo displays.
        /// </summary>
        private void AgregarItemCombo(ComboText cbo, int id, string nombre)
        {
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
        #endregion


        /// <summary>
        /// True while MetodoImprimir runs, so a second print click returns at once; it is cleared
        /// after GrabarParametrosCatalago returns.
        /// </summary>
        private bool _imprimiendo;

        private void MetodoImprimir()
        {
            {
                if (this._imprimiendo)
                {
                    return;
                }
                // The flag is set only after validation passes, so a failed validation leaves
                // printing available.
                if (Tools.ValidarControles(this.busy_impresion_usuarios))
                {
                    this._imprimiendo = true;

                    string _filtros, _ordenamiento, _campoOrdenamientoInt, _campoOrdenamientoString;
                    _filtros = string.Empty;
                    _ordenamiento = string.Empty;
                    _campoOrdenamientoInt = string.Empty;
                    _campoOrdenamientoString = string.Empty;
                    // Only these five filter boxes are read for filters; the report name and the
                    // combos are passed separately.
                    System.Collections.Generic.IList<object> controlesLegibles = new System.Collections.Generic.List<object>();
                    
                    controlesLegibles.Add(this.txtFiltroUsuario);
                    controlesLegibles.Add(this.txtFiltroSupervisorFiniquito);
                    controlesLegibles.Add(this.txtFiltroSupervisorIncapacidades);
                    controlesLegibles.Add(this.txtFiltroSupervisorIncidencia);
                    controlesLegibles.Add(this.txtFiltroSupervisorVacaciones);

                    ServiciosImpresionGenerica sig = new ServiciosImpresionGenerica();
                    // The entity name "Usuario" and the two combo texts shape the filter and
                    // ordering strings, and both out values go straight into the save call below.
                    sig.ObtenerFiltros(out _filtros, out _ordenamiento, "Usuario", this.cboContenido.Text, this.cboOrdenPor.Text, controlesLegibles, false, "ent");
                    sig.GrabarParametrosCatalago(_filtros, _ordenamiento,
                        this.txtNombreReporte.Text,
                        this.cboContenido.Text,
                        "Usuario","Usuario","Usuarios",
                        1, 3,
                        "",
                        0, 0, 0);
                    this._imprimiendo = false;
                }
            }
        }
    }
}
