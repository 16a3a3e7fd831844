/*
 * Lets the user pick a payroll period or an accumulated month range, then exposes the choice
 * through public fields and the hql property. On load, the popup requests the list of years from
 * the server and fills the year combo. It then requests that year's periods, which fill the
 * history grid, and adds eighteen fixed accumulated entries to the second grid. Each grid row
 * carries an Extra string of the form year-type-month1-month2-number. A row click parses that
 * string into anio, tipo, mes1, mes2 and numero, raises selecciona, and closes the popup.
 * Listeners should read the fields or hql inside the selecciona handler.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using KioskoSuperNOMINA.UI.Servicios;
using VelleLio.Silverlight.Controls.Core;
using VelleLio.Silverlight.Controls;
using VelleLio.Silverlight.Base;
using System.Collections.Generic;
using KioskoSuperNOMINA.UI.Core;
using ConsultaGenerica = KioskoSuperNOMINA.UI.Core.ConsultaGenerica;

namespace KioskoSuperNOMINA.UI.Nomina
{
    public partial class PopupSeleccionNomina : Popup
    {
        #region "Variables"
        /// <summary>
        /// These fields are filled only when a row is clicked. Until then they stay at their
        /// defaults.
        /// </summary>
        public int anio;
        public int mes1;
        public int mes2;
        public int tipo;
        public int numero;
        public string Nombre;
        /// <summary>
        /// The year requested by the constructor. Zero means the first year in the combo is
        /// selected.
        /// </summary>
        private int _anio;
        #endregion
        /// <summary>
        /// Builds a condition string from the selected fields. Type 99 gives a month range, so
        /// Extra "A-99-1-2-0" yields " IPYEAR = A AND IPMES &gt;= 1 AND IPMES &lt;= 2 ". Any other
        /// type matches one month, type and number exactly, and mes2 is not used.
        /// </summary>
        public string hql
        {
            get
            {
                string _hql = "";

                switch (tipo)
                {
                    case 99://Acumulados
                        _hql = " IPYEAR = " + anio + " AND IPMES >= " + mes1 + " AND IPMES <= " + mes2 + " ";
                        break;
                    default:
                        _hql = " IPYEAR = " + anio + " AND IPMES =" + mes1 + " AND IPTIPO =" + tipo + " AND IPNO = " + numero + " ";
                        break;
                }
                return _hql;
            }
        }
        public event EventHandler selecciona;
        /// <summary>
        /// Looks up the nearest PaginaBase ancestor of this popup through
        /// AdministradorPersistencia.
        /// </summary>
        private PaginaBase PaginaBase
        {
            get
            {
                return (PaginaBase)AdministradorPersistencia.ObtenerPadre(typeof(PaginaBase), this);
            }
        }
        public PopupSeleccionNomina(int anio=0)
        {
            InitializeComponent();
            _anio = anio;
            this.Loaded += new RoutedEventHandler(PopupSeleccionNomina_Loaded);
            gridHistorico.RenglonClic += new EventHandler(gridHistorico_RenglonClic);
            gridAcumulados.RenglonClic += new EventHandler(gridHistorico_RenglonClic);
            // Choosing another year reloads the history grid for that year.
            cboAnio.ElementoSeleccionado += (s, a) =>
            {
                fillGrid(cboAnio.SelectedId);
            };
        }
        void PopupSeleccionNomina_Loaded(object sender, RoutedEventArgs e)
        {
            fillAnios();
        }
        /// <summary>
        /// Both grids share this handler. The selection is taken only when the sender's text parses
        /// to 2, and any other value is ignored.
        /// </summary>
        void gridHistorico_RenglonClic(object sender, EventArgs e)
        {
            int o= 0;
            if (int.Parse(sender.ToString()) == 2)
            {
                var handler = selecciona;
                List<ConsultaGenerica> _lista;
                // Tab index 1 reads the history grid. Every other index reads the accumulated
                // grid.
                if (tabPadre.SelectedIndex == 1)
                {
                    _lista = (List<ConsultaGenerica>)gridHistorico.FuenteDatos;
                    o = gridHistorico.IndiceSeleccionado;
                }
                else
                {
                    _lista = (List<ConsultaGenerica>)gridAcumulados.FuenteDatos;
                    o=gridAcumulados.IndiceSeleccionado;
                }
                // IndiceSeleccionado is used as 1-based, hence o-1. The Extra fields are split on
                // '-' and read in the fixed order year, type, first month, last month, number.
                string[] _extra = _lista[o-1].Extra.Split('-');
                anio = Convert.ToInt32(_extra[0].ToString());
                tipo = Convert.ToInt32(_extra[1].ToString());
                mes1 = Convert.ToInt32(_extra[2].ToString());
                mes2 = Convert.ToInt32(_extra[3].ToString());
                numero = Convert.ToInt32(_extra[4].ToString());
                Nombre = _lista[o - 1].ClaveNombre;
                // The event fires before Close, while the fields hold the new selection.
                if (handler != null)
                    handler(this, EventArgs.Empty);
                this.Close();
            }
        }
        /// <summary>
        /// Appends an item whose Clave, Nombre and ClaveNombre are the same text. The list is
        /// created on the combo's first use.
        /// </summary>
        private void AgregarItemCombo(ComboText cbo, int id, string nombre)
        {
            if (cbo.ItemsSource == null)
            {
                cbo.ItemsSource = new ListaConsultaGenerica();
            }
            ((ListaConsultaGenerica)cbo.ItemsSource).Add(new VelleLio.Silverlight.Controls.Core.ConsultaGenerica()
                {
                    Id = id,
                   Clave=nombre,
                   Nombre=nombre,
                   ClaveNombre=nombre
                });
        }
        /// <summary>
        /// Adds one combo item per year returned by the server, with the year as both id and text.
        /// It then selects the requested year or the first item, and loads the grid for the
        /// selected year.
        /// </summary>
        private void fillAnios()
        {
            new AjaxRequest()
            {
                Uri = "Configuracion/ObtenerAniosHistorico",
                Params = new Dictionary<string, object>() {},
                AjaxResponse = (sss, aaa) =>
                    {
                        List<int> _Anios = (List<int>)JsonManager.ConvertJsonToObject(typeof(List<int>), aaa.Result);
                        foreach (int now in _Anios)
                        {
                            AgregarItemCombo(cboAnio,now,now.ToString());
                        }
                        if (_anio == 0)
                        {
                            cboAnio.SeleccionarPrimerItem();
                            cboAnio.SelectedId = cboAnio.SelectedId;
                        }
                        else
                        {
                            cboAnio.SelectedId = _anio;
                        }
                        fillGrid(Convert.ToInt32(cboAnio.SelectedId));
                    }
            }.Request();
        }
        /// <summary>
        /// Requests the periods of the given year. Each period becomes a history row whose Extra
        /// repeats Mes as both first and last month, so mes1 equals mes2 for a single period.
        /// </summary>
        private void fillGrid(int anio)
        {
            new AjaxRequest()
            {
                Uri = "Configuracion/ObtenerPeriodosHistorico",
                Params = new Dictionary<string, object>() { { "anio", anio } },
                AjaxResponse = (sss, aaa) =>
                {
                    string _anio="";
                    List<ConsultaGenerica> _listaHistorico = new List<ConsultaGenerica>();

                    List<Periodo> _lista = (List<Periodo>)JsonManager.ConvertJsonToObject(typeof(List<Periodo>), aaa.Result);
                    foreach (Periodo _ele in _lista)
                    {
                        // _anio keeps the year of the last period returned. If the list is empty
                        // it stays "", and the accumulated labels and Extra values below then
                        // start without a year.
                        _anio = _ele.Anio.ToString();
                        _listaHistorico.Add(new ConsultaGenerica()
                        {
                            Clave = _ele.Tipo.ToString(),
                            Nombre = _ele.Mes.ToString(),
                            ClaveNombre = _ele.Nombre,
                            Extra = _ele.Anio.ToString() + "-" + _ele.Tipo.ToString() + "-" + _ele.Mes.ToString() + "-" + _ele.Mes.ToString() + "-" + _ele.Numero.ToString()
                        });
                    }
                    gridHistorico.FuenteDatos = _listaHistorico;
                    List<ConsultaGenerica> _listaAcumulado = new List<ConsultaGenerica>();
                    // Every accumulated entry uses type 99 and number 0, so hql builds a month
                    // range. For example, the second-to-fourth bimester entry "-99-3-4-0" covers
                    // months 3 to 4, and the annual entry covers 1 to 12.
                    _listaAcumulado.Add(new ConsultaGenerica(){ClaveNombre="Acumulado Mensual Enero "+_anio, Extra=_anio+"-99-1-1-0"});
                    _listaAcumulado.Add(new ConsultaGenerica() { ClaveNombre="Acumulado Mensual Febrero " + _anio, Extra = _anio + "-99-2-2-0" });
                    _listaAcumulado.Add(new ConsultaGenerica() { ClaveNombre="Acumulado Mensual Marzo " + _anio, Extra = _anio + "-99-3-3-0" });
                    _listaAcumulado.Add(new ConsultaGenerica() { ClaveNombre="Acumulado Mensual Abril " + _anio, Extra = _anio + "-99-4-4-0" });
                    _listaAcumulado.Add(new ConsultaGenerica() { ClaveNombre="Acumulado Mensual Mayo " + _anio, Extra = _anio + "-99-5-5-0" });
                    _listaAcumulado.Add(new ConsultaGenerica() { ClaveNombre="Acumulado Mensual Junio " + _anio, Extra = _anio + "-99-6-6-0" });
                    _listaAcumulado.Add(new ConsultaGenerica() { ClaveNombre="Acumulado Mensual Julio " + _anio, Extra = _anio + "-99-7-7-0" });
                    _listaAcumulado.Add(new ConsultaGenerica() { ClaveNombre="Acumulado Mensual Agosto " + _anio, Extra = _anio + "-99-8-8-0" });
                    _listaAcumulado.Add(new ConsultaGenerica() { ClaveNombre="Acumulado Mensual Septiembre " + _anio, Extra = _anio + "-99-9-9-0" });
                    _listaAcumulado.Add(new ConsultaGenerica() { ClaveNombre="Acumulado Mensual Octubre " + _anio, Extra = _anio + "-99-10-10-0" });
                    _listaAcumulado.Add(new ConsultaGenerica() { ClaveNombre="Acumulado Mensual Noviembre " + _anio, Extra = _anio + "-99-11-11-0" });
                    _listaAcumulado.Add(new ConsultaGenerica() { ClaveNombre="Acumulado Mensual Diciembre " + _anio, Extra = _anio + "-99-12-12-0" });
                    _listaAcumulado.Add(new ConsultaGenerica() { ClaveNombre="Acumulado Bimestral Enero-Febrero " + _anio, Extra = _anio + "-99-1-2-0" });
                    _listaAcumulado.Add(new ConsultaGenerica() { ClaveNombre="Acumulado Bimestral Marzo-Abril " + _anio, Extra = _anio + "-99-3-4-0" });
                    _listaAcumulado.Add(new ConsultaGenerica() { ClaveNombre="Acumulado Bimestral Mayo-Junio " + _anio, Extra = _anio + "-99-5-6-0" });
                    _listaAcumulado.Add(new ConsultaGenerica() { ClaveNombre="Acumulado Bimestral Julio-Agosto " + _anio, Extra = _anio + "-99-7-8-0" });
                    _listaAcumulado.Add(new ConsultaGenerica() { ClaveNombre="Acumulado Bimestral Septiembre-Octubre " + _anio, Extra = _anio + "-99-9-10-0" });
                    _listaAcumulado.Add(new ConsultaGenerica() { ClaveNombre="Acumulado Bimestral Noviembre-Diciembre " + _anio, Extra = _anio + "-99-11-12-0" });
                    _listaAcumulado.Add(new ConsultaGenerica() { ClaveNombre = "Acumulado Anual "+_anio, Extra = _anio + "-99-1-12-0" });
                    gridAcumulados.FuenteDatos = _listaAcumulado;
                }
            }.Request();
        }


        /// <summary>
        /// Changing tab reloads the year combo and then the grids.
        /// </summary>
        private void tabPadre_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            fillAnios();
        }
    }
}
