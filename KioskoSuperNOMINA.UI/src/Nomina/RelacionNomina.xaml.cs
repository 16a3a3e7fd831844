/*
 * Payroll listing report page. The user picks a period through PopupSeleccionNomina and sets
 * filter boxes and combo options. The parent page's print button then builds an HQL query string
 * and posts it, with the chosen options, to Configuracion/GuardarParametrosRelacionNomina, opening
 * the report viewer when the server replies. Setup runs once, on the first Loaded event, and needs
 * an enclosing PaginaBase. The PopUp field is shared between selection and printing: its anio
 * shows whether a period was picked, and its hql supplies the period condition.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using VelleLio.Silverlight.Base;
using VelleLio.Silverlight.Controls;
using VelleLio.Silverlight.Controls.Core;
using KioskoSuperNOMINA.UI.Core;
using KioskoSuperNOMINA.UI.Servicios;

namespace KioskoSuperNOMINA.UI.Nomina
{
    public partial class RelacionNomina : PaginaBase
    {
        /// <summary>
        /// Starts with year 0, which MetodoImprimir treats as no period chosen.
        /// </summary>
        PopupSeleccionNomina PopUp = new PopupSeleccionNomina(0);

        public RelacionNomina(int idSolicitud = 0, bool cambiarEstado = false)
        {
            InitializeComponent();
            ServiciosBusquedaGenerica sbg = new ServiciosBusquedaGenerica();
            
            // Each filter box runs a generic search against its own entity type on key presses.
            txtFiltroNomina.CajaTexto_KeyDown += (s, a) => { sbg.FiltrarBusqueda(a.Key, typeof(Core.Nomina), txtFiltroNomina); };
            txtFiltroCcto.CajaTexto_KeyDown += (s, a) => { sbg.FiltrarBusqueda(a.Key, typeof(CentroCostoKiosko), txtFiltroCcto); };
            txtFiltroDepto.CajaTexto_KeyDown += (s, a) => { sbg.FiltrarBusqueda(a.Key, typeof(DepartamentoKiosko), txtFiltroDepto); };
            txtFiltroEmpleado.CajaTexto_KeyDown += (s, a) => { sbg.FiltrarBusqueda(a.Key, typeof(Empleado), txtFiltroEmpleado); };
            txtFiltroConcepto.CajaTexto_KeyDown += (s, a) => { sbg.FiltrarBusqueda(a.Key, typeof(Concepto), txtFiltroConcepto); };
            Loaded += new RoutedEventHandler(RelacionNomina_Loaded);
            txtNomina.MouseLeftButtonDown += (s, a) => { mostrarSeleccion(); };            
        }    
        
        /// <summary>
        /// Looks up the nearest enclosing PaginaBase on every read; it is null when the page is not
        /// hosted in one.
        /// </summary>
        private PaginaBase PaginaBase
        {
            get { return (PaginaBase)AdministradorPersistencia.ObtenerPadre(typeof(PaginaBase), this); }
        }
        private void mostrarSeleccion() 
        {
            // A fresh popup is created on each click but seeded with the previous year, so the
            // chosen year carries over.
            PopUp = new PopupSeleccionNomina(PopUp.anio);
            PopUp.selecciona += SeleccionaPeriodo;
            PopUp.Show();
        }
        private void SeleccionaPeriodo(object s, EventArgs e)
        {
            var popUp = (PopupSeleccionNomina)s;
            txtNomina.Text = popUp.Nombre;
        }

        Boolean _imprimiendo;
        private bool _loaded = false;
        void RelacionNomina_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire more than once; the flag keeps the print handler from being attached
            // twice and the combos from being filled again. It is set even when no parent page is
            // found, so setup is not retried.
            if (!_loaded)
            {
                if (PaginaBase != null)
                {
                    PaginaBase.ObtenerBarraBotones().Visibility = Visibility.Collapsed;
                    PaginaBase.btnImprimir_onClick += (s, a) => { MetodoImprimir(); };
                    
                    txtNombreReporte.Text = "Relación de Nómina";
                    cargarCombos();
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
            // Printing needs a period: year 0 means the selection popup never reported one.
            if (PopUp.anio==0)
            {
                CajaAlerta.Mostrar("¿Debe indicar el período a imprimir ?", enumTipoAlerta.Pregunta, enumTipoSecuenciaBotones.AceptarSiNoCancelar, (ss, aa) =>
                {
                    return;
                });
                return;
            }

            // Blocks re-entry while a print request is being built.
            if (!_imprimiendo)
            {
                _imprimiendo = true;
               
                String FiltroSQL = string.Empty;
                String FiltroDesc = string.Empty;
                String Entidad = string.Empty;
                String asignaAlias = string.Empty;
                String filtroVigente = "";
            
                var desglose = Convert.ToInt32(cboDesglose.SelectedId);
 
                IList<object> entidadesConFiltro = new List<object>();
                entidadesConFiltro.Add(txtFiltroNomina);
                entidadesConFiltro.Add(txtFiltroCcto);    
                entidadesConFiltro.Add(txtFiltroDepto);
                entidadesConFiltro.Add(txtFiltroEmpleado);
                entidadesConFiltro.Add(txtFiltroConcepto);
                entidadesConFiltro.Add(txtFiltroConceptoImpo);
                entidadesConFiltro.Add(txtFiltroConceptoUni);                
                entidadesConFiltro.Add(txtFechaAlta);
                var s = new KioskoSuperNOMINA.UI.Servicios.ServiciosImpresionGenerica();
                // ObtenerFiltros turns the controls listed above into an HQL condition for
                // HistoricoNominaDTO plus a description.
                s.ObtenerFiltros(out FiltroSQL, out FiltroDesc, "HistoricoNominaDTO", "", "", entidadesConFiltro, false, "", "", false, 0);

                if (cboImprimir.SelectedId ==  2)//Vigentes
                {
                    if (FiltroSQL.IndexOf("where", 0) > 0)
                        FiltroSQL += " and Empleado.Vigente = true";
                    else
                        FiltroSQL += " where Empleado.Vigente = true";
                }
                else
                    if(cboImprimir.SelectedId ==  3)//Bajas
                    {
                        if (FiltroSQL.IndexOf("where", 0) > 0)
                            FiltroSQL += " and Empleado.Vigente = false";
                        else
                            FiltroSQL += " where Empleado.Vigente = false";
                    }

                    string ordenFiltro;
                    // Numérico sorts by employee key and Alfabético by employee name.
                    // Departamental sorts by payroll, cost centre and department, then by name
                    // when the second order is Alfabético, otherwise by key. Example:
                    // Departamental plus Alfabético yields order by Empleado.NNOMI,
                    // Empleado.NCCTO, Empleado.NDEP,Empleado.Nombre,Concepto.Clave.
                    if (cboOrden1.SelectedId == 1)
                        ordenFiltro = " order by Empleado.Clave, Concepto.Clave";
                    else
                        if(cboOrden1.SelectedId == 2)
                            ordenFiltro = " order by Empleado.Nombre, Concepto.Clave";
                        else
                            if(cboOrden1.SelectedId == 3 && cboOrden2.SelectedId == 2)
                                ordenFiltro = " order by Empleado.NNOMI, Empleado.NCCTO, Empleado.NDEP,Empleado.Nombre,Concepto.Clave";
                            else
                                ordenFiltro = " order by Empleado.NNOMI, Empleado.NCCTO, Empleado.NDEP,Empleado.Clave,Concepto.Clave";

                    // The popup's period condition always goes last, just before the order clause;
                    // unlike the checks above, this one ignores case.
                    if (FiltroSQL.ToUpper().IndexOf("WHERE") < 0)
                        FiltroSQL += "  where " + PopUp.hql + ordenFiltro;
                    else
                        FiltroSQL += " and " + PopUp.hql + ordenFiltro;

                // esDetalle carries the Desglose id (1 Detalle, 2 Totales) and orden carries the
                // first sort option.
                var aj = new AjaxRequest
                {
                    Uri = "Configuracion/GuardarParametrosRelacionNomina",
                    Params = new Dictionary<string, Object>() 
                    { 
                        { "Hql", FiltroSQL }, 
                        { "esDetalle", cboDesglose.SelectedId },
                        { "orden", cboOrden1.SelectedId }
                    },
                    AjaxResponse = (sss, aaa) =>
                    {
                        Tools.AbrirVisualizadorReporte();
                    }
                };
                aj.Request(busy:null);
                _imprimiendo = false;
            }
        }
    }
}
