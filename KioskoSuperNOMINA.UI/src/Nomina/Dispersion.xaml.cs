/*
 * Builds the payroll bank-dispersion export screen: the user picks a period in a popup, narrows
 * employees with filter boxes, sets sequence, application date and output flags, then uses the
 * host page's print button. Setup runs once on the first Loaded event, which fills the combos,
 * fetches the company bank account and adds the print handler. Printing checks the inputs and
 * combines the filter query with the popup's period condition and a sort order. It sends that and
 * a pipe-delimited parameter string to the server, then opens the generated zip and the report
 * viewer.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using VelleLio.Silverlight.Base;
using VelleLio.Silverlight.Controls;
using System.Collections.Generic;
using VelleLio.ToolBar.Controles;
using KioskoSuperNOMINA.UI.Consultas;
using System.IO;
using KioskoSuperNOMINA.UI.Servicios;
using KioskoSuperNOMINA.UI.Core;

namespace KioskoSuperNOMINA.UI.Nomina {
    public partial class Dispersion : PaginaBase {

        /// <summary>
        /// Starts as a placeholder popup so MetodoImprimir can read anio before any period is
        /// chosen; mostrarSeleccion replaces it each time the nomina box is clicked.
        /// </summary>
        private PopupSeleccionNomina PopUp = new PopupSeleccionNomina(0);

        /// <summary>
        /// Set while a print request is being assembled so a re-entrant click skips building a
        /// second request.
        /// </summary>
        private Boolean _imprimiendo = false;

        /// <summary>
        /// Guards the Loaded handler so setup, and the print subscription in particular, happens
        /// only once even if Loaded fires again.
        /// </summary>
        private Boolean _loaded = false;

        private Boolean esNordanix;
        private Boolean esCalvezo;

        public Dispersion(int idSolicitud = 0, Boolean cambiarEstado = false, string empresa = "") {
            InitializeComponent();

            // Ordinal, case-sensitive prefix test; the flag later pre-checks two output options
            // and becomes the last field of the parameter string.
            esNordanix = empresa.StartsWith("NORDANIX", StringComparison.Ordinal);

            ServiciosBusquedaGenerica sbg = new ServiciosBusquedaGenerica();

            this.txtFiltroNomina.CajaTexto_KeyDown += (s, a) => { sbg.FiltrarBusqueda(a.Key, typeof(Core.Nomina), this.txtFiltroNomina); };
            // Cost-centre and department lookups share the Empleado-style filter but pass a level
            // condition string ("Nivel = 1" or "Nivel = 2") and the "Clave" column.
            this.txtFiltroCcto.CajaTexto_KeyDown += (s, a) => { sbg.FiltrarBusqueda(a.Key, typeof(Core.CentroCosto), this.txtFiltroCcto, true, null, "Clave", 0, "Nivel = 1", false, "", ""); };
            this.txtFiltroDepto.CajaTexto_KeyDown += (s, a) => { sbg.FiltrarBusqueda(a.Key, typeof(Core.Departamento), this.txtFiltroDepto, true, null, "Clave", 0, "Nivel = 2", false, "", ""); };
            this.txtFiltroEmpleado.CajaTexto_KeyDown += (s, a) => { sbg.FiltrarBusqueda(a.Key, typeof(Core.Empleado), this.txtFiltroEmpleado); };
            this.txtFiltroConcepto.CajaTexto_KeyDown += (s, a) => { sbg.FiltrarBusqueda(a.Key, typeof(Core.Concepto), this.txtFiltroConcepto); };


            this.Loaded += new RoutedEventHandler(RelacionNomina_Loaded);
            this.txtNomina.MouseLeftButtonDown += (s, a) => { mostrarSeleccion(); };
        }

        /// <summary>
        /// Creates a new popup on each call, so the period read when printing always comes from the
        /// most recently opened popup.
        /// </summary>
        void mostrarSeleccion() {
            PopUp = new PopupSeleccionNomina(0);
            PopUp.selecciona += SeleccionaPeriodo;
            PopUp.Show();
        }

        void SeleccionaPeriodo(object s, EventArgs e) {
            PopupSeleccionNomina p = (PopupSeleccionNomina)s;
            txtNomina.Text = p.Nombre;
        }


        /// <summary>
        /// Resolved again on each access through ObtenerPadre; callers check it for null before
        /// using it.
        /// </summary>
        private PaginaBase PaginaBase {
            get { return (PaginaBase)AdministradorPersistencia.ObtenerPadre(typeof(PaginaBase), this); }
        }

        private void RelacionNomina_Loaded(object sender, RoutedEventArgs e) {
            // The flag is set even when no parent page is found, so setup is attempted at most
            // once per instance.
            if (!_loaded) {



                if (PaginaBase != null) {
                    PaginaBase.ObtenerBarraBotones().Visibility = System.Windows.Visibility.Visible;

                    PaginaBase.btnImprimir_onClick += (s, a) => { MetodoImprimir(); };

                    this.txtNombreReporte.Text = "Archivo de dispersión de nómina";

                    cargarCombos();

                    cargarCuenta();

                    // Defaults to today in dd/MM/yyyy, the exact layout the substring slicing in
                    // MetodoImprimir expects.
                    txtAplicacionD.Text = DateTime.Now.ToString("dd/MM/yyyy");

                    txtSecuencia.Text = "1";

                    if (esNordanix) {
                        chkOClaves.IsChecked = true;
                        chkONombre.IsChecked = true;
                    }
                    

                }
                _loaded = true;
            }
        }

        private void cargarCuenta() {

            // Asynchronous: txtCuenta is filled only when the response arrives, so an early print
            // may send an empty account.
            AjaxRequest ajax = new AjaxRequest {
                Uri = "Configuracion/ObtenerCuentaBanco",
                Params = new Dictionary<string, object> { },
                AjaxResponse = (a, t) => {
                    Core.Empresa em = (Core.Empresa)VelleLio.Silverlight.Base.JsonManager.ConvertJsonToObject(typeof(Core.Empresa), t.Result);
                    txtCuenta.Text = em.Cuenta;
                }
            };
            ajax.Request();

        }


        /// <summary>
        /// Ids are what the print logic compares against; the visible text is only for display.
        /// </summary>
        private void cargarCombos() {

            AgregarItemCombo(cboImprimir, 1, "Todos");
            AgregarItemCombo(cboImprimir, 2, "Vigentes");
            AgregarItemCombo(cboImprimir, 3, "Bajas");
            cboImprimir.SelectedId = 1;

            AgregarItemCombo(cboDesglose, 1, "Detalle");
            AgregarItemCombo(cboDesglose, 2, "Totales");
            cboDesglose.SelectedId = 1;

            AgregarItemCombo(cboOrden1, 1, "Numérico");
            AgregarItemCombo(cboOrden1, 2, "Alfabético");
            AgregarItemCombo(cboOrden1, 3, "Departamental");
            cboOrden1.SelectedId = 1;

            AgregarItemCombo(cboOrden2, 1, "Numérico");
            AgregarItemCombo(cboOrden2, 2, "Alfabético");
            cboOrden2.SelectedId = 1;

        }

        /// <summary>
        /// Creates the backing list on first use, then appends; the same text fills Clave, Nombre
        /// and ClaveNombre.
        /// </summary>
        private void AgregarItemCombo(ComboText cbo, int id, string nombre) {
            if (cbo.ItemsSource == null) {
                cbo.ItemsSource = new VelleLio.Silverlight.Controls.Core.ListaConsultaGenerica();
            }
            ((VelleLio.Silverlight.Controls.Core.ListaConsultaGenerica)cbo.ItemsSource).Add(new VelleLio.Silverlight.Controls.Core.ConsultaGenerica { Id = id, Clave = nombre, Nombre = nombre, ClaveNombre = nombre });
        }

        /// <summary>
        /// Returns an empty string when the dialog is cancelled or closed; otherwise it joins the
        /// directory name and the file name as plain strings.
        /// </summary>
        private String archivoNombre() {

            String sRutaBase;

            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "Archivo de texto|*.txt";
            dlg.DefaultFileName = "Dispersion_Bancaria.txt";

            Boolean? result = dlg.ShowDialog();

            if (result != true) return "";

            System.IO.FileInfo fi;
            fi = new FileInfo(dlg.SafeFileName);
            sRutaBase = fi.DirectoryName + dlg.SafeFileName;

            return sRutaBase;
        }


        private void MetodoImprimir() {
            // anio stays 0 until a period is chosen in the popup, so printing is blocked until
            // then.
            if (PopUp.anio == 0) {
                CajaAlerta.Mostrar("¿Debe indicar el período a imprimir?", enumTipoAlerta.Informacion, enumTipoSecuenciaBotones.AceptarCancelar,
                    (ss, aa) => {
                        // Both buttons just close the alert; the outer return is what stops the
                        // print.
                        return;
                    });
                return;
            }
            if (txtSecuencia.Text.Length == 0) {
                CajaAlerta.Mostrar("¿Debe indicar el número de secuencia?", enumTipoAlerta.Informacion, enumTipoSecuenciaBotones.AceptarCancelar,
                    (ss, aa) => {
                        txtSecuencia.Focus();
                    });
                return;
            }
            // A length of at least 10 is the only check, and it is what keeps the Substring calls
            // below within range.
            if (txtAplicacionD.Text.Length < 10) {
                CajaAlerta.Mostrar("¿Debe indicar la fecha de aplicación?", enumTipoAlerta.Informacion, enumTipoSecuenciaBotones.AceptarCancelar,
                    (ss, aa) => {
                        txtAplicacionD.Focus();
                    });
                return;
            }

            if (!_imprimiendo) {

                _imprimiendo = true;
                string Hql = string.Empty, HqlAux = string.Empty;
                string order = "";
                int iDesgloce = Convert.ToInt32(cboDesglose.SelectedId);

                string sParam = "";
                string fecha = "";
                // Filter controls handed to ObtenerFiltros, which builds the query text and the
                // initial order from them.
                IList<Object> EI = new List<Object>();
                EI.Add(txtFiltroNomina);
                EI.Add(txtFiltroCcto);
                EI.Add(txtFiltroDepto);
                EI.Add(txtFiltroEmpleado);
                EI.Add(txtFiltroConcepto);
                EI.Add(txtFiltroConceptoImpo);
                EI.Add(txtFiltroConceptoUni);
                EI.Add(txtFechaAlta);

                // Rearranges dd/MM/yyyy into yyMMdd: characters 8-9 are the last two year digits,
                // 3-4 the month, 0-1 the day.
                fecha = txtAplicacionD.Text.Substring(8, 2);
                fecha += txtAplicacionD.Text.Substring(3, 2);
                fecha += txtAplicacionD.Text.Substring(0, 2);

                // Field order is sequence|date|claves|nombre|direccion|date|account|nordanix flag,
                // with each flag sent as 1 or 0 and the date repeated in fields two and six.
                sParam = txtSecuencia.Text + "|" + fecha + "|" + (chkOClaves.IsChecked ? "1" : "0") + "|" + (chkONombre.IsChecked ? "1" : "0") + "|" + (chkODireccion.IsChecked ? "1" : "0") + "|"
                    + fecha + "|" + txtCuenta.Text + "|" + (esNordanix ? "1" : "0");

                ServiciosImpresionGenerica sig = new ServiciosImpresionGenerica();
                sig.ObtenerFiltros(out Hql, out order, "HistoricoNominaDTO", "", "", EI, false, "", "", false, 0);

                // Both lists start with the separator and pair by position: "Neto a pagar" with
                // 999 and "Cuenta Banco" with 899.
                string sDescA = "|Neto a pagar|Cuenta Banco";
                string sCveA = "|999|899";

                // Overrides whatever order ObtenerFiltros returned. cboOrden2 is consulted only
                // when cboOrden1 is 3: value 2 sorts by name within the grouping, and anything
                // else sorts by key.
                if (cboOrden1.SelectedId == 1)
                    order = " order by Empleado.Clave, Concepto.Clave";
                else if (cboOrden1.SelectedId == 2)
                    order = " order by Empleado.Nombre, Concepto.Clave";
                else if (cboOrden1.SelectedId == 3 && cboOrden2.SelectedId == 2)
                    order = " order by Empleado.NNOMI, Empleado.NCCTO, Empleado.NDEP,Empleado.Nombre,Concepto.Clave";
                else order = " order by Empleado.NNOMI, Empleado.NCCTO, Empleado.NDEP,Empleado.Clave,Concepto.Clave";

                // Case-insensitive search for an existing WHERE decides whether the period
                // condition starts the clause or is joined with "and"; HqlAux is still empty at
                // this point.
                if (Hql.ToUpper().IndexOf("WHERE") < 0) {
                    Hql = Hql + HqlAux + "  where " + PopUp.hql + order;
                }
                else {
                    Hql = Hql + " and " + PopUp.hql + order;
                }

                AjaxRequest ajax = new AjaxRequest();
                ajax.Uri = "Configuracion/GuardarParametrosDispersion";
                ajax.Params = new Dictionary<string, object> {
                    {"Hql", Hql },
                    {"esDetalle", cboDesglose.SelectedId },
                    {"orden", cboOrden1.SelectedId },
                    {"sDesc", sDescA },
                    {"sCve", sCveA },
                    {"param", sParam },
                    {"cuenta", txtCuenta.Text }

                };

                ajax.AjaxResponse = (sss, aaa) => {
                    // Opens the server-side zip by running script in the hosting browser window
                    // once the parameters are saved.
                    HtmlPage.Window.Eval("window.open(\"" + VelleLio.Silverlight.Base.Tools.ServerUri() + "Dispersion_Bancaria.zip\")");
                    
                    VelleLio.Silverlight.Base.Tools.AbrirVisualizadorReporte(true);

                };
                ajax.Request();

                // Runs right after the request is sent, not inside the response callback, so the
                // flag only guards this synchronous block.
                _imprimiendo = false;

            }

        }


    }
}
