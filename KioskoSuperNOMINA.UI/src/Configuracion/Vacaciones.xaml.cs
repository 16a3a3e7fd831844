/*
 * Shows the signed-in user's vacation table read-only. On first load it fetches a ClaseLaboral for
 * the user's Clave, binds it to the layout and splits its Dias string into three 20-row grids
 * numbered 1–20, 21–40 and 41–60. The page is marked as not a catalog and its button bar is
 * hidden.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using KioskoSuperNOMINA.UI.Core;
using VelleLio.Silverlight.Base;
using VelleLio.Silverlight.Controls;
using KioskoSuperNOMINA.UI.Home;
using System;
using System.Windows;

namespace KioskoSuperNOMINA.UI.Configuracion
{
    public partial class Vacaciones : PaginaBase
    {
        #region VARIABLES PRIVADAS

        private Boolean _loaded;
        /// <summary>
        /// Key of the user whose table is requested, taken from the Principal at construction.
        /// </summary>
        private int idUsuario;
        #endregion
        
        #region PROPIEDADES DE CONTROL

        public ClaseLaboral SolicitudActual
        {
            // Cast of the layout's DataContext; the getter throws if something other than a
            // ClaseLaboral is bound there.
            get { return (ClaseLaboral)LayoutRoot_Fuente.DataContext; }
            set { LayoutRoot_Fuente.DataContext = value; }
        }
        #endregion

        #region EVENTOS

        public Vacaciones(Principal principal)
        {
            InitializeComponent();
            _loaded = false;
            idUsuario = principal.Usuario.Clave;
            Loaded += Vacaciones_Loaded;
        }
        #endregion

        #region FUNCIONES PRIVADAS

        private void Vacaciones_Loaded(object sender, RoutedEventArgs e)
        {
            // The fetch runs only on the first Loaded event; _loaded is set even when no parent
            // page is found.
            if (!_loaded)
            {
                busy_Vacaciones.Focus();
                // The busy indicator is cleared only in the response handler, and only for a
                // non-empty result.
                busy_Vacaciones.IsBusy = true;
                if (PaginaBase != null)
                {
                    LeerDatosClaseLaboral();
                    PaginaBase.EsCatalogo = false;
                    PaginaBase.ObtenerBarraBotones().Visibility= Visibility.Collapsed;
                }
                _loaded = true;
            }
        }
        private PaginaBase PaginaBase
        {
            get { return (PaginaBase)AdministradorPersistencia.ObtenerPadre(typeof(PaginaBase), this, ""); }
        }

        /// <summary>
        /// Dias holds 20 slots of 10 characters per column, each read as 9 characters. Columns
        /// start at offsets 0, 200 and 400. For example, row i=3 (k=20) reads characters 20–28 as
        /// "3", 220–228 as "23" and 420–428 as "43", one slot per year as ClaseLaboral.DiasVAC reads
        /// them. Dias needs at least 399 characters or Substring throws; third-column slots past its
        /// end are shown blank.
        /// </summary>
        private void cargarTabla(string Dias)
        {
            List<ConsultaGenerica> lstColumn1 = new List<ConsultaGenerica>();
            List<ConsultaGenerica> lstColumn2 = new List<ConsultaGenerica>();
            List<ConsultaGenerica> lstColumn3 = new List<ConsultaGenerica>();

            string strClave2,strClave3,strClave4;
            int k = 0;
            // Twenty rows; row i fills grid slots i, i+20 and i+40.
            for (int i = 1; i < 21; i++)
            {
                #region : Se lee el string de la clase laboral y se descomponen los datos para que muestre en la tabla correctamente
                strClave2 = Dias.Substring(k, 9);
                strClave3 = Dias.Substring(k + 200, 9);
                // Third-column slot read only when all 9 characters at k+400 exist, that is Length
                // ≥ k+409. For example, with 415 characters only row 1 (slot 41) gets a value.
                strClave4 = Dias.Length >= k + 409 ? Dias.Substring(k + 400, 9) : "";
                lstColumn1.Add(new ConsultaGenerica() { Clave = i.ToString(), Nombre = strClave2 });
                lstColumn2.Add(new ConsultaGenerica() { Clave = (i + 20).ToString(), Nombre = strClave3 });
                lstColumn3.Add(new ConsultaGenerica() { Clave = (i + 40).ToString(), Nombre = strClave4 });
                k = k + 10;
                #endregion
            }
            gridVacaciones.FuenteDatos = lstColumn1;
            gridVacaciones2.FuenteDatos = lstColumn2;
            gridVacaciones3.FuenteDatos = lstColumn3;
        }

        /// <summary>
        /// Requests the table for idUsuario; an empty result leaves the grids unfilled and the busy
        /// indicator on.
        /// </summary>
        private void LeerDatosClaseLaboral()
        {
            AjaxRequest ajaxSupClass = new AjaxRequest
            {
                Uri = "Configuracion/BuscarTablaVacacionesPorUsuario",
                Params = new Dictionary<String, Object> { { "idUsuario", idUsuario } },
                AjaxResponse = (ss, aa) =>
                {
                    if (!string.IsNullOrEmpty(aa.Result))
                    {
                        ClaseLaboral clase = (ClaseLaboral)JsonManager.ConvertJsonToObject(typeof(ClaseLaboral), aa.Result);
                        // Bound before splitting Dias, so the layout already holds the record if
                        // cargarTabla throws on a short string.
                        SolicitudActual = clase;
                        string strDias = clase.Dias;
                        cargarTabla(strDias);
                        busy_Vacaciones.IsBusy = false;
                    }
                }
            };
            ajaxSupClass.Request();
        }
        #endregion
    }
}
