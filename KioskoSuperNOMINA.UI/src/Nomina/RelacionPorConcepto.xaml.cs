/*
 * Builds the parameters of a per-concept payroll report from on-screen filters and sends them to
 * the server, then opens the report viewer. The period comes from a PopupSeleccionNomina held in
 * the PopUp field, whose anio and hql values are later read by MetodoImprimir. On first load, the
 * three concept combos reload one after another and only then is the print button hooked and the
 * option combos filled. MetodoImprimir validates, builds an HQL string with filters, concept
 * clause and ordering, adds two pipe-separated column descriptors, and posts them all through
 * AjaxRequest.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Collections.Generic;
using VelleLio.Silverlight.Controls.Core;

namespace KioskoSuperNOMINA.UI.Nomina
{
    public partial class RelacionPorConcepto : VelleLio.Silverlight.Controls.PaginaBase
    {
        #region Atributos
        /// <summary>
        /// Holds the chosen period. It is replaced on each open of the selector, so MetodoImprimir
        /// reads whichever popup was opened last, or this initial one when none was.
        /// </summary>
        PopupSeleccionNomina PopUp = new PopupSeleccionNomina();
        /// <summary>
        /// Guards MetodoImprimir so a click while a print is being assembled does nothing.
        /// </summary>
        private bool _imprimiendo = false;
        /// <summary>
        /// Loaded can fire more than once; this keeps the combo reloads, print hook and combo fill
        /// to a single run.
        /// </summary>
        bool _loaded = false;
        #endregion
        #region Propiedades Públicas

        /// <summary>
        /// Looked up through AdministradorPersistencia.ObtenerPadre with the PaginaBase type on
        /// every access, not cached.
        /// </summary>
        private VelleLio.Silverlight.Controls.PaginaBase PaginaBase
        {
            get { return (VelleLio.Silverlight.Controls.PaginaBase)VelleLio.Silverlight.Controls.AdministradorPersistencia.ObtenerPadre(typeof(VelleLio.Silverlight.Controls.PaginaBase), this); }
        }

        #endregion

        public RelacionPorConcepto()
        {
            InitializeComponent();
            KioskoSuperNOMINA.UI.Servicios.ServiciosBusquedaGenerica sbg = new KioskoSuperNOMINA.UI.Servicios.ServiciosBusquedaGenerica();
            // Each filter box runs a generic search for its entity type on key-down, matching on
            // "Clave"; cost center and department add a level condition (Nivel 1 and Nivel 2).
            this.txtFiltroNomina.CajaTexto_KeyDown += (s, a) => { sbg.FiltrarBusqueda(a.Key, typeof(KioskoSuperNOMINA.UI.Core.Nomina), this.txtFiltroNomina, true, null, "Clave"); };
            this.txtFiltroCcto.CajaTexto_KeyDown += (s, a) => { sbg.FiltrarBusqueda(a.Key, typeof(KioskoSuperNOMINA.UI.Core.CentroCosto), this.txtFiltroCcto, true, null, "Clave", 0, "Nivel = 1"); };
            this.txtFiltroDepto.CajaTexto_KeyDown += (s, a) => { sbg.FiltrarBusqueda(a.Key, typeof(KioskoSuperNOMINA.UI.Core.Departamento), this.txtFiltroDepto, true, null, "Clave", 0, "Nivel = 2"); };
            this.txtFiltroEmpleado.CajaTexto_KeyDown += (s, a) => { sbg.FiltrarBusqueda(a.Key, typeof(KioskoSuperNOMINA.UI.Core.Empleado), this.txtFiltroEmpleado, true, null, "Clave"); };
            this.txtFiltroConcepto.CajaTexto_KeyDown += (s, a) => { sbg.FiltrarBusqueda(a.Key, typeof(KioskoSuperNOMINA.UI.Core.Concepto), this.txtFiltroConcepto, true, null, "Clave"); };
            this.Loaded += new RoutedEventHandler(RelacionPorConcepto_Loaded);
            this.txtNomina.MouseLeftButtonDown += (s, a) => { mostrarSeleccion(); };
            // A concept combo is enabled only while its option is id 1, "Total del Concepto"; the
            // other options do not use a concept.
            cboOpc1.ElementoSeleccionado += (s, a) => { this.cboConc1.IsEnabled = (cboOpc1.SelectedId.ToString() == "1"); };
            cboOpc2.ElementoSeleccionado += (s, a) => { this.cboConc2.IsEnabled = (cboOpc2.SelectedId.ToString() == "1"); };
            cboOpc3.ElementoSeleccionado += (s, a) => { this.cboConc3.IsEnabled = (cboOpc3.SelectedId.ToString() == "1"); };
        }

        private void mostrarSeleccion()
        {
            // A fresh popup each time, so the handler is attached once per instance.
            this.PopUp = new PopupSeleccionNomina();
            this.PopUp.selecciona += SeleccionaPeriodo;
            this.PopUp.Show();
        }

        void SeleccionaPeriodo(object s, EventArgs e)
        {
            PopupSeleccionNomina ven = (PopupSeleccionNomina)s;
            // Only the display text is set here; the period values stay on the popup and are read
            // again at print time.
            this.txtNomina.Text = ven.Nombre;

        }

        void RelacionPorConcepto_Loaded(object sender, RoutedEventArgs e)
        {
            if (!_loaded)
            {
                // Cleared only in the innermost reload callback, after every step of the chain has
                // run.
                busy_relacionConcepto.IsBusy = true;
                if (PaginaBase != null)
                {
                    // The three Recargar calls are nested so each starts after the previous one
                    // calls back, and setup runs only once all three have finished.
                    this.cboConc1.Recargar("", (ss, aa) =>
                    {
                        cboConc2.Recargar("", (sss, aaa) =>
                            {
                                cboConc3.Recargar("", (ssss, aaaa) =>
                                {
                                    //Asignamos los eventos de la barra de botones del PopUp heredada de PaginaBase
                                    this.PaginaBase.ObtenerBarraBotones().Visibility = Visibility.Collapsed;
                                    // The print handler is attached only after the combos load, so
                                    // printing is not possible before then.
                                    PaginaBase.btnImprimir_onClick += (s, a) => { MetodoImprimir(); };

                                    txtNombreReporte.Text = "Relación de Por Concepto";
                                    // Runs once under the _loaded guard; a second call would
                                    // append duplicate items through AgregarItemCombo.
                                    cargarCombos();

                                    busy_relacionConcepto.IsBusy = false;

                                });
                            });
                    });
                }
                _loaded = true;
            }
        }

        void cargarCombos()
        {
            // Ids matter elsewhere: MetodoImprimir maps cboImprimir 2 and 3 to the Vigente filter,
            // and the cboOpc ids 1, 2 and 3 pick concept total, net pay or bank account.
            AgregarItemCombo(this.cboImprimir, 1, "Todos");
            AgregarItemCombo(this.cboImprimir, 2, "Vigentes");
            AgregarItemCombo(this.cboImprimir, 3, "Bajas");
            this.cboImprimir.SelectedId = 2;

            AgregarItemCombo(this.cboDesglose, 1, "Detalle");
            AgregarItemCombo(this.cboDesglose, 2, "Totales");
            this.cboDesglose.SelectedId = 1;

            AgregarItemCombo(this.cboOrden1, 1, "Numérico");
            AgregarItemCombo(this.cboOrden1, 2, "Alfabético");
            AgregarItemCombo(this.cboOrden1, 3, "Departamental");
            this.cboOrden1.SelectedId = 1;

            AgregarItemCombo(this.cboOrden2, 1, "Numérico");
            AgregarItemCombo(this.cboOrden2, 2, "Alfabético");
            this.cboOrden2.SelectedId = 1;

            AgregarItemCombo(this.cboOpc1, 1, "Total del Concepto");
            AgregarItemCombo(this.cboOpc1, 2, "Neto a pagar");
            this.cboOpc1.SelectedId = 1;

            AgregarItemCombo(this.cboOpc2, 1, "Total del Concepto");
            AgregarItemCombo(this.cboOpc2, 2, "Neto a pagar");
            this.cboOpc2.SelectedId = 1;

            AgregarItemCombo(this.cboOpc3, 1, "Total del Concepto");
            AgregarItemCombo(this.cboOpc3, 2, "Neto a pagar");
            AgregarItemCombo(this.cboOpc3, 3, "Cuenta Banco");
            this.cboOpc3.SelectedId = 1;
        }

        void AgregarItemCombo(VelleLio.Silverlight.Controls.ComboText cbo, int id, string nombre)
        {
            // The list is created lazily on the first item. The text is copied into Clave, Nombre
            // and ClaveNombre, so the combo shows it in any display mode.
            if (cbo.ItemsSource == null)
                cbo.ItemsSource = new VelleLio.Silverlight.Controls.Core.ListaConsultaGenerica();

            ((VelleLio.Silverlight.Controls.Core.ListaConsultaGenerica)cbo.ItemsSource).Add(new VelleLio.Silverlight.Controls.Core.ConsultaGenerica() { Id = id, Clave = nombre, Nombre = nombre, ClaveNombre = nombre });
        }

        void MetodoImprimir()
        {
            // An anio of zero is taken as no period chosen, per the alert text.
            if (PopUp.anio == 0)
            {
                VelleLio.Silverlight.Controls.CajaAlerta.Mostrar("Debe indicar el período a imprimir.", VelleLio.Silverlight.Controls.enumTipoAlerta.Info, VelleLio.Silverlight.Controls.enumTipoSecuenciaBotones.Ninguno, (ss, aa) => { return; });
                return;
            }

            // Blocks only when every column is set to a concept total with no concept picked; a
            // column set to net pay or bank account is enough to print.
            if (cboConc1.SelectedId == 0 && cboConc2.SelectedId == 0 && cboConc3.SelectedId == 0 && cboOpc1.SelectedId == 1 && cboOpc2.SelectedId == 1 && cboOpc3.SelectedId == 1)
            {
                VelleLio.Silverlight.Controls.CajaAlerta.Mostrar("Debe indicar al menos un concepto a imprimir", VelleLio.Silverlight.Controls.enumTipoAlerta.Info, VelleLio.Silverlight.Controls.enumTipoSecuenciaBotones.Ninguno, (ss, aa) => { return; });
                return;
            }

            if (!_imprimiendo)
            {
                _imprimiendo = true;
                string hql = string.Empty, hqlcount = string.Empty;
                string sOrden = string.Empty;
                string sSeleccion = "";

                IList<object> ctrls = new List<object>();
                ctrls.Add(txtFiltroNomina);
                ctrls.Add(txtFiltroCcto);
                ctrls.Add(txtFiltroDepto);
                ctrls.Add(txtFiltroEmpleado);
                ctrls.Add(txtFiltroConcepto);
                ctrls.Add(txtFiltroConceptoImpo);
                ctrls.Add(txtFiltroConceptoUni);
                ctrls.Add(txtFechaAlta);
                KioskoSuperNOMINA.UI.Servicios.ServiciosImpresionGenerica sig = new KioskoSuperNOMINA.UI.Servicios.ServiciosImpresionGenerica();
                // Fills hql from the current values of the listed controls for the
                // HistoricoNominaDTO entity.
                sig.ObtenerFiltros(out hql, out hqlcount, "HistoricoNominaDTO", "", "", ctrls, false, "", "", false, 0);

                #region Filtro de Vigentes/Bajas
                if (cboImprimir.SelectedId == 2)//Vigentes
                {
                    // Appends with "and" when the generated query already has a lowercase "where"
                    // past its first character, otherwise opens the where clause.
                    if (hql.IndexOf("where") > 0)
                    { hql = hql + " and Empleado.Vigente = true"; }
                    else
                    { hql = hql + " where Empleado.Vigente = true"; }
                }
                else if (cboImprimir.SelectedId == 3)///Bajas
                {
                    if (hql.IndexOf("where") > 0)
                    { hql = hql + " and Empleado.Vigente = false"; }
                    else
                    { hql = hql + " where Empleado.Vigente = false"; }
                }
                #endregion

                string hqlConsceptos = "";
                string titulo1 = "";
                #region Multidimensional

                // Each connector is exactly five characters long (" or  ", "  or ", " And "),
                // which lets the trailing one be cut by a fixed Substring below.
                if (cboConc1.SelectedId != 0 && cboOpc1.SelectedId == 1)
                {
                    hqlConsceptos = hqlConsceptos + " Concepto.Clave =" + cboConc1.SelectedId.ToString() + " or  ";
                }
                if (cboConc2.SelectedId != 0 && cboOpc2.SelectedId == 1)
                {
                    hqlConsceptos += " Concepto.Clave =" + cboConc2.SelectedId.ToString() + "  or ";
                }
                if (cboConc3.SelectedId != 0 && cboOpc3.SelectedId == 1)
                {
                    hqlConsceptos += " Concepto.Clave =" + cboConc3.SelectedId.ToString() + " And ";
                }

                // Each option id is at least 1, so a sum of 3 means all three columns are concept
                // totals. Only then is the concept clause kept. Example: concepts 5, 7 and none
                // give "and ( Concepto.Clave =5 or   Concepto.Clave =7)".
                if (hqlConsceptos.Length > 0 && ((cboOpc1.SelectedId + cboOpc2.SelectedId + cboOpc3.SelectedId) == 3))
                { hqlConsceptos = "and (" + hqlConsceptos.Substring(0, hqlConsceptos.Length - 5) + ")"; }
                else { hqlConsceptos = ""; }

                // Column headers joined by "|": the concept combo's right label for a concept
                // total, otherwise "Neto a pagar", and "Cuenta Banco" for the third column's
                // option 3.
                titulo1 = (cboOpc1.SelectedId == 1 ? cboConc1.EtiquetaDerecha : "Neto a pagar") + "|";
                titulo1 = titulo1 + (cboOpc2.SelectedId == 1 ? cboConc2.EtiquetaDerecha : "Neto a pagar") + "|";
                if (cboOpc3.SelectedId != 3)
                { titulo1 += cboOpc3.SelectedId == 1 ? cboConc3.EtiquetaDerecha : "Neto a pagar"; }
                else
                { titulo1 += "Cuenta Banco"; }

                // Column codes matching titulo1: the concept id, 999 for net pay, 899 for bank
                // account. Example: opc1=1 with concept 5, opc2=2, opc3=3 gives "5|999|899".
                string desc = (cboOpc1.SelectedId == 1 ? cboConc1.SelectedId.ToString() : "999") + "|";
                desc += (cboOpc2.SelectedId == 1 ? cboConc2.SelectedId.ToString() : "999") + "|";
                if (cboOpc3.SelectedId != 3)
                { desc += cboOpc3.SelectedId == 1 ? cboConc3.SelectedId.ToString() : "999"; }
                else
                { desc += "899"; }

                #endregion
                //Order by
                //Ordenamiento primario
                if (Convert.ToInt32(cboOrden1.SelectedId) == 1)
                {
                    // Option 1 sorts by employee key and option 2 by employee name. Option 3 sorts
                    // by NNOMI, NCCTO and NDEP, then by name when cboOrden2 is 2 and by key
                    // otherwise.
                    sOrden = " order by Empleado.Clave, Concepto.Clave";
                }
                else if (Convert.ToInt32(cboOrden1.SelectedId) == 2)
                {
                    sOrden = " order by Empleado.Nombre, Concepto.Clave";
                }
                else if (Convert.ToInt32(cboOrden1.SelectedId) == 3 && Convert.ToInt32(cboOrden2.SelectedId) == 2)
                {
                    sOrden = " order by Empleado.NNOMI, Empleado.NCCTO, Empleado.NDEP,Empleado.Nombre,Concepto.Clave";
                }
                else
                {
                    sOrden = " order by Empleado.NNOMI, Empleado.NCCTO, Empleado.NDEP,Empleado.Clave,Concepto.Clave";
                }

                //agregamos la seleccion  del periodo
                sSeleccion = PopUp.hql;
                // The period selection either opens the where clause or is joined with "and". The
                // concept clause brings its own leading "and", and the ordering always goes last.
                if (hql.ToUpper().IndexOf("WHERE") < 0)
                {
                    hql = hql + "  where " + sSeleccion + hqlConsceptos + sOrden;
                }
                else
                {
                    hql = hql + " and " + sSeleccion + hqlConsceptos + sOrden;
                }

                #region llamada al ajax
                // The server stores these values under GuardarParametrosRelacionPorConcepto. The
                // viewer opens only in the response callback.
                VelleLio.Silverlight.Base.AjaxRequest AjaxRequest = new VelleLio.Silverlight.Base.AjaxRequest();
                AjaxRequest.Uri = "Configuracion/GuardarParametrosRelacionPorConcepto";
                AjaxRequest.Params = new Dictionary<string, object>();
                AjaxRequest.Params.Add("Hql", hql);
                AjaxRequest.Params.Add("esDetalle", cboDesglose.SelectedId);
                AjaxRequest.Params.Add("orden", cboOrden1.SelectedId);
                AjaxRequest.Params.Add("sDesc", desc);
                AjaxRequest.Params.Add("sCve", titulo1);
                AjaxRequest.AjaxResponse = (ss, aa) =>
                {
                    VelleLio.Silverlight.Base.Tools.AbrirVisualizadorReporte(true);
                };
                AjaxRequest.Request();
                // Cleared as soon as Request returns, not in the response callback.
                _imprimiendo = false;
                #endregion
            }
        }
    }
}
