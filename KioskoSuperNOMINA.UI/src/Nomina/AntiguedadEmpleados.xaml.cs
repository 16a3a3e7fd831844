/*
 * Builds the filter screen for an employee seniority report and hands its query to the server
 * before opening the report viewer. The constructor wires lookup searches to four filter boxes. On
 * first load the page hides the host page's button bar, hooks the host's print button and fills
 * the option combos. Printing gathers HQL conditions from the filter controls and adds a current
 * or terminated condition and an ordering clause. It then posts the result with the chosen order
 * and opens the viewer once the server replies.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using VelleLio.Silverlight.Base;
using VelleLio.Silverlight.Controls;
using VelleLio.Silverlight.Controls.Core;
using KioskoSuperNOMINA.UI.Core;
using KioskoSuperNOMINA.UI.Servicios;

namespace KioskoSuperNOMINA.UI.Nomina
{
    public partial class AntiguedadEmpleados : PaginaBase
    {
        /// <summary>
        /// Blocks a second MetodoImprimir from starting while one is building and sending its
        /// request.
        /// </summary>
        private bool _imprimiendo;
        private bool _loaded;

        /// <summary>
        /// Looks up the enclosing PaginaBase through AdministradorPersistencia.ObtenerPadre on
        /// every access. The Loaded handler sets up buttons only when it finds one.
        /// </summary>
        private PaginaBase PaginaBase
        {
            get
            {
                return (PaginaBase)AdministradorPersistencia.ObtenerPadre(typeof(PaginaBase), this);
            }
        }
        public AntiguedadEmpleados(int idSolicitud = 0, bool cambiarEstado = false)
        {
            InitializeComponent();
            ServiciosBusquedaGenerica sbg = new ServiciosBusquedaGenerica();
            // Each filter box runs a generic lookup on key presses for its entity type, keyed on
            // Clave. The cost-center and department boxes also pass "Nivel = 1" and "Nivel = 2" to
            // limit the lookup to that level.
            this.txtFiltroNomina.CajaTexto_KeyDown += new EventHandler<KeyEventArgs>((s, a) => { sbg.FiltrarBusqueda(a.Key, (typeof(KioskoSuperNOMINA.UI.Core.Nomina)), this.txtFiltroNomina, true,null,"Clave"); });
            this.txtFiltroCcto.CajaTexto_KeyDown += new EventHandler<KeyEventArgs>((s, a) => { sbg.FiltrarBusqueda(a.Key, typeof(KioskoSuperNOMINA.UI.Core.CentroCosto), this.txtFiltroCcto,true, null, "Clave",0, "Nivel = 1"); });
            this.txtFiltroDepto.CajaTexto_KeyDown += new EventHandler<KeyEventArgs>((s, a) => { sbg.FiltrarBusqueda(a.Key, typeof(KioskoSuperNOMINA.UI.Core.Departamento), this.txtFiltroDepto, true, null, "Clave", 0, "Nivel = 2"); });
            this.txtFiltroEmpleado.CajaTexto_KeyDown += new EventHandler<KeyEventArgs>((s, a) => { sbg.FiltrarBusqueda(a.Key, typeof(KioskoSuperNOMINA.UI.Core.Empleado), this.txtFiltroEmpleado, true, null, "Clave"); });

            this.Loaded += new System.Windows.RoutedEventHandler(this.AntiguedadEmpleados_Loaded);
        }
        private void AntiguedadEmpleados_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // _loaded becomes true after the first Loaded event even when no parent page is found,
            // so the setup is not retried later.
            if (this._loaded == false)
            {
                if (this.PaginaBase != null)
                {
                    //Asignacion de botones
                    this.txtAplicacion.Text = DateTime.Now.ToString("dd/MM/yyyy");
                    this.PaginaBase.ObtenerBarraBotones().Visibility = Visibility.Collapsed;

                    // Because it sits behind the _loaded guard, this handler is attached once, so
                    // each click prints once.
                    this.PaginaBase.btnImprimir_onClick += delegate {this.MetodoImprimir(); };

                    this.txtNombreReporte.Text = "Antiguedad de Empleados";
                    this.cargarCombos();
                }
                this._loaded = true;
            }
        }
        /// <summary>
        /// These Ids are the codes MetodoImprimir tests. Print: 1 all, 2 current, 3 terminated.
        /// Order: 1 by Clave, 2 by Nombre, 3 departmental, with cboOrden2 choosing the final key.
        /// Defaults are current employees, detail and numeric order.
        /// </summary>
        private void cargarCombos()
        {
            this.AgregarItemCombo(cboImprimir, 1, "Todos");
            this.AgregarItemCombo(cboImprimir, 2, "Vigentes");
            this.AgregarItemCombo(cboImprimir, 3, "Bajas");
            this.cboImprimir.SelectedId = 2;

            this.AgregarItemCombo(cboDesglose, 1, "Detalle");
            this.AgregarItemCombo(cboDesglose, 2, "Totales");
            this.cboDesglose.SelectedId = 1;

            this.AgregarItemCombo(cboOrden1, 1, "Numérico");
            this.AgregarItemCombo(cboOrden1, 2, "Alfabético");
            this.AgregarItemCombo(cboOrden1, 3, "Departamental");
            this.cboOrden1.SelectedId = 1;

            this.AgregarItemCombo(cboOrden2, 1, "Numérico");
            this.AgregarItemCombo(cboOrden2, 2, "Alfabético");
            this.cboOrden2.SelectedId = 1;

        }
        /// <summary>
        /// Creates the combo's list on first use and appends an item whose text fields all hold the
        /// label.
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
        private void MetodoImprimir()
        {
            if (_imprimiendo == false)
            {
                _imprimiendo = true;

                string hqlWhere = string.Empty,
                       hqlOrder = string.Empty,
                       propiedades = string.Empty,
                       filtroCamposPersonalizados = string.Empty;
                        string strOrder = "";
                        int desglose = Convert.ToInt32(this.cboDesglose.SelectedId);
                
                // The controls from which ObtenerFiltros builds conditions for the Empleado
                // entity.
                IList<object> filtros = new List<object>();
                filtros.Add(this.txtFiltroNomina);
                filtros.Add(this.txtFiltroCcto);
                filtros.Add(this.txtFiltroDepto);
                filtros.Add(this.txtFiltroEmpleado);
                filtros.Add(this.txtFechaAlta);  

                ServiciosImpresionGenerica sig = new ServiciosImpresionGenerica();
                // Fills hqlWhere from the filter controls, and the status and order clauses below
                // are appended to it.
                sig.ObtenerFiltros(out hqlWhere, out hqlOrder,"Empleado", "", "",filtros);
                if (this.cboImprimir.SelectedId == 2)
                {
                    if (hqlWhere.IndexOf("where") > 0)
                    {
                        hqlWhere += " and Vigente = true";
                    }
                    else
                    {
                        hqlWhere += " where Vigente = true";
                    }
                }
                else if (this.cboImprimir.SelectedId == 3)
                {
                    if (hqlWhere.IndexOf("where") > 0)
                    {
                        hqlWhere += " and Vigente = false";
                    }
                    else
                    {
                        hqlWhere += " where Vigente = false";
                    }
                }

                // Departmental order sorts by NCCTO and NDEP first, then by Clave or Nombre as
                // cboOrden2 says. Any case other than 1, 2, or 3 with numeric falls to the last
                // branch. For example, cboOrden1 3 with cboOrden2 2 yields " order by NCCTO,
                // NDEP,Nombre".
                if (this.cboOrden1.SelectedId == 1)
                {
                    strOrder = " order by Clave";
                }
                else if (this.cboOrden1.SelectedId == 2)
                {
                    strOrder = " order by Nombre";
                }
                else if (this.cboOrden1.SelectedId == 3 && this.cboOrden2.SelectedId == 1)
                {
                    strOrder = " order by NCCTO,NDEP,Clave";
                }
                else 
                {
                    strOrder = " order by NCCTO, NDEP,Nombre";
                }
                // The order clause is appended to the same string, so the Hql parameter carries
                // both the conditions and the ordering.
                hqlWhere += strOrder;

                new AjaxRequest()
                {
                    // The server receives the whole HQL and the first order choice. The viewer is
                    // opened from the reply callback, whatever the reply contains.
                    Uri = "Configuracion/GuardarParametrosAntiguedad",
                    Params = new System.Collections.Generic.Dictionary<string, object>{{"Hql",hqlWhere},{"orden",this.cboOrden1.SelectedId}},
                    AjaxResponse = delegate(object sss, System.Net.UploadStringCompletedEventArgs aaa)
                    {
                        Tools.AbrirVisualizadorReporte(true);
                    },
                }.Request();
                // Cleared right after Request returns, without waiting for the reply.
                _imprimiendo = false;
            }

        }
    }
}
