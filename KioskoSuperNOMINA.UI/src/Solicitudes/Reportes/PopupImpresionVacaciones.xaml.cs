/*
 * Collects filters for the vacation request report and saves them as report parameters. The
 * constructor wires each search box to a ServiciosBusquedaGenerica lookup, Loaded fills the combos
 * once, and MetodoImprimir builds the query text through
 * ServiciosImpresionGenerica.ObtenerFiltros. MetodoImprimir then narrows the query by payroll and
 * employee type, and by supervisor at level 2, before passing it to GrabarParametrosCatalago. At
 * level 1 with a positive key, the user filter is locked to that employee.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using VelleLio.Silverlight.Controls;
using VelleLio.Silverlight.Base;
using KioskoSuperNOMINA.UI.Core;
using KioskoSuperNOMINA.UI.Servicios;

namespace KioskoSuperNOMINA.UI.Solicitudes.Reportes
{
    public partial class PopupImpresionVacaciones : Popup
    {
        /// <summary>
        /// Guards the body of MetodoImprimir against running again while it is already running.
        /// </summary>
        private bool _imprimiendo = false;
        private int _claveEmpleado = 0;
        private int _nivel = 3;
        /// <summary>
        /// Loaded can fire more than once. Without this flag the combos would get duplicate items,
        /// because AgregarItemCombo appends to the list.
        /// </summary>
        private bool _loaded = false;

        public PopupImpresionVacaciones(int claveEmpleado, int nivel)
        {
            InitializeComponent();
            this.Loaded += PopupImpresionVacaciones_Loaded;

            _claveEmpleado = claveEmpleado;
            _nivel = nivel;
            ServiciosBusquedaGenerica sbg = new ServiciosBusquedaGenerica();

            txtFiltroSolicitudVacacion.CajaTexto_KeyDown += (s, a) => {
                // A positive key limits the lookup to that employee: 25 gives
                // "InformacionGenerica.CodigoPersona.Clave=25". A key of 0 adds no condition.
                string sql = claveEmpleado > 0 ? "InformacionGenerica.CodigoPersona.Clave=" + claveEmpleado.ToString() : "";
                sbg.FiltrarBusqueda(a.Key, typeof(SolicitudVacacion), txtFiltroSolicitudVacacion, true, null, "Clave", 0, sql);
            };

            txtFiltroUsuario.CajaTexto_KeyDown += (s, a) => {
                sbg.FiltrarBusqueda(a.Key, typeof(Usuario), txtFiltroUsuario, true, null, "Clave");
            };
            if (nivel.Equals(1) && _claveEmpleado > 0)
            {
                txtFiltroUsuario.Text = _claveEmpleado.ToString();
                txtFiltroUsuario.IsEnabled = false;
            }
            txtFiltroSupervisorAutoriza.CajaTexto_KeyDown += (s, a) => {
                sbg.FiltrarBusqueda(a.Key, typeof(Usuario), txtFiltroSupervisorAutoriza, true, null, "Clave");
            };
            txtFecha12.ControlSiguiente = bbVacaciones;
            bbVacaciones.btnImprimir_onClick += (s, a) =>
            {
                MetodoImprimir();
            };
            bbVacaciones.btnSalir_onClick += (s, a) =>
            {
                this.Close();
            };
        }

        void PopupImpresionVacaciones_Loaded(object sender, RoutedEventArgs e)
        {
            if (!_loaded)
            {
                cargarCombos();
                txtFecha1.Fecha = DateTime.Now;
                txtFecha12.Fecha = DateTime.Now;
                bbVacaciones.MostrarBoton(enumTipoBoton.Limpiar, false);
                bbVacaciones.MostrarBoton(enumTipoBoton.Imprimir);
                bbVacaciones.MostrarBoton(enumTipoBoton.Salir);
                txtNombreReporte.Foco(1000);
                _loaded = true;
                // The employee type combo reloads only in the callback of the payroll combo
                // reload, so the two loads run one after the other.
                cboNomina.Recargar("", (s, a) =>
               {
                   cboTipoEmpleado.Recargar("", (ss, aa) =>
                   {
                   }, null, "0");
               }, null, "0");
            }
        }

        private void cargarCombos()
        {
            this.AgregarItemCombo(cboContenido, 1, "Completo");
            this.AgregarItemCombo(cboContenido, 2, "Clave y Nombre");
            cboContenido.SelectedId = 1;
            cboContenido.IsEnabled = false;

            this.AgregarItemCombo(cboOrdenPor, 1, "Numérico");
            this.AgregarItemCombo(cboOrdenPor, 2, "Alfabético");
            cboOrdenPor.SelectedId = 1;

            // Each enum value becomes one item, with its numeric value as Id and Clave and its
            // name as Nombre.
            foreach (EnumEstadoSolicitudVacacion item in Enum.GetValues(typeof(EnumEstadoSolicitudVacacion)))
            {
                this.AgregarItemCombo(cboEstado, (int)item, item.ToString(), ((int)item).ToString());
            }
        }

        /// <summary>
        /// The item list is created on first use. An empty clave falls back to the name, so
        /// "Alfabético" gets Clave and ClaveNombre "Alfabético", while clave "2" with a name gives
        /// ClaveNombre "2" plus a space and the name.
        /// </summary>
        private void AgregarItemCombo(ComboText cbo, int id, string nombre, string clave = "")
        {
            if (cbo.ItemsSource == null) cbo.ItemsSource = new VelleLio.Silverlight.Controls.Core.ListaConsultaGenerica();

            ((VelleLio.Silverlight.Controls.Core.ListaConsultaGenerica)cbo.ItemsSource).Add(new VelleLio.Silverlight.Controls.Core.ConsultaGenerica()
            {
                Id = id,
                Clave = string.IsNullOrEmpty(clave) ? nombre : clave,
                Nombre = nombre,
                ClaveNombre = string.IsNullOrEmpty(clave) ? nombre : (clave + " " + nombre)
            });
        }

        private void MetodoImprimir()
        {
            if (!_imprimiendo && Tools.ValidarControles(busy_impresion_incidencias))
            {
                _imprimiendo = true;
                string sql = string.Empty;
                string sqlLista = string.Empty;
                string sqlEmpleado = "";
                IList<object> controlesValidar = new List<object>();

                controlesValidar.Add(txtFiltroSolicitudVacacion);

                // The state filter is included only when a state is actually selected.
                if (cboEstado.SelectedId > 0) controlesValidar.Add(cboEstado);
                controlesValidar.Add(txtFiltroUsuario);
                controlesValidar.Add(txtFiltroSupervisorAutoriza);
                controlesValidar.Add(txtFecha1);
                controlesValidar.Add(txtFecha12);

                ServiciosImpresionGenerica sig = new ServiciosImpresionGenerica();

                sig.ObtenerFiltros(out sql, out sqlLista, "SolicitudVacacion", cboContenido.Text, cboOrdenPor.Text, controlesValidar);

                // Payroll 3 with type 5 gives "( emp.Agrupacion.Id = 3 and emp.ClaseLaboral.Id =
                // 5)". Type 5 alone gives "( emp.ClaseLaboral.Id = 5)". This block is then wrapped
                // in a subquery on EmpleadoKiosko.
                if (cboNomina.SelectedId > 0 || cboTipoEmpleado.SelectedId > 0)
                {
                    if (cboNomina.SelectedId > 0) sqlEmpleado += "  ( emp.Agrupacion.Id = " + cboNomina.SelectedId;
                    if (cboTipoEmpleado.SelectedId > 0)
                    {
                        sqlEmpleado += sqlEmpleado.Length > 0 ? " and " : " ( ";
                        sqlEmpleado += " emp.ClaseLaboral.Id = " + cboTipoEmpleado.SelectedId;
                    }
                    sqlEmpleado += ")";
                    sqlEmpleado = " where ent.InformacionGenerica.CodigoPersona.Clave in ( select emp.Clave from EmpleadoKiosko emp where " + sqlEmpleado + ") and ";
                    // Every "where" in the query is replaced by a where-clause that ends in "and",
                    // so the original filter conditions follow the inserted one.
                    sql = sql.Replace("where", sqlEmpleado);
                }

                // agregar consulta a solicitudes de usuarios deacuerdo a permisos
                if (_nivel == 2)
                {
                    // Level 2 keeps only requests from users whose first vacation supervisor has
                    // this key, and joins them in with the same where-replacement.
                    string sqlEmpleadoCrecen = string.Format(
                        " where ent.InformacionGenerica.CodigoPersona.Id in ( select user.Id from Usuario as user where ( user.SupervisorVacaciones1.Clave = {0}  )) and  "
                        , _claveEmpleado);
                    sql = sql.Replace("where", sqlEmpleadoCrecen);
                }

                sig.GrabarParametrosCatalago(sql, sqlLista, txtNombreReporte.Text, cboContenido.Text, "SolicitudVacacion", "Solicitud de Vacaciones", "Solicitudes de Vacaciones");
                _imprimiendo = false;
            }
        }
    }
}
