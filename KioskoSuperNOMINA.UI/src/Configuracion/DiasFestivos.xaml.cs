/*
 * Edits a DiaFestivo entity whose Clave holds a year and whose Detalle list of days is edited in
 * gridFestivos. The constructor configures the persistence control ctrlAP. Nothing is fetched
 * until the parent page's request manager raises FormComplete; then the last saved entity is
 * requested, and ctrlAP's ResultadoBusqueda event binds it to the grid and the layout. An unsaved
 * entity (Id 0) gets an empty detail list and defaults to the current year. A day-count label is
 * refreshed after each bind and after every grid row edit.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using VelleLio.Silverlight.Base;
using VelleLio.Silverlight.Controls;
using KioskoSuperNOMINA.UI.Core;
using KioskoSuperNOMINA.UI.Servicios;
using System.Windows.Browser;
using KioskoSuperNOMINA.UI.Home;
using System.Windows.Controls.Primitives;

namespace KioskoSuperNOMINA.UI.Configuracion
{
    public partial class DiasFestivos : PaginaBase
    {
        #region Atributos.
        /// <summary>
        /// Guards the Loaded handler so the print, FormComplete and row-edit subscriptions are
        /// attached only once, even if the page loads again.
        /// </summary>
        private Boolean _loaded;
        private KioskoSuperNOMINA.UI.Home.Principal _principal;
        #endregion

        #region Constructor.
        public DiasFestivos(KioskoSuperNOMINA.UI.Home.Principal principal)
        {
            InitializeComponent();

            this.Loaded += new RoutedEventHandler(CatalogoDiasFestivos_Loaded);

            // Runs before the page loads, so the ResultadoBusqueda handler is attached before any
            // fetch that FormComplete starts.
            InicializarAP();
            _principal = principal;
        }

        #endregion

        #region Eventos.

        #region Página.

        private void CatalogoDiasFestivos_Loaded(object sender, RoutedEventArgs e)
        {
            if (_loaded == false)
            {
                busy_festivos.Focus();
                // Busy stays on until the fetch in BuscarUltimaEntidad completes and its callback
                // clears it.
                busy_festivos.IsBusy = true;

                // PaginaBase is resolved by walking up the parents; if none is found, printing and
                // the automatic first fetch are not wired.
                if (PaginaBase != null)
                {
                    PaginaBase.btnImprimir_onClick += (s, a) =>
                    {
                        new PopupImpresionDiasFestivos().Show();
                    };

                    PaginaBase.RequestManager.FormComplete += new EventHandler(RequestManager_FormComplete);

                    PaginaBase.ObtenerBarraBotones().Visibility = System.Windows.Visibility.Collapsed;
                }

                // Tells the grid which types to create for new rows and for the row list.
                gridFestivos.TipoEntidadCaptura = typeof(DiaFestivoDetalle);
                gridFestivos.TipoEntidadCapturaLista = typeof(ListaDiaFestivoDetalle);

                gridFestivos.FinEdicionRenglon += (s, a) =>
                {
                    SumarTotalCapturado();
                };

                _loaded = true;
            }
        }

        #endregion

        #region RequestManager.

        private void RequestManager_FormComplete(object sender, EventArgs e)
        {
            // The only path that starts loading data on this page.
            BuscarUltimaEntidad();
        }

        #endregion

        #region Administrador Persistencia.

        private void ctrlAP_ResultadoBusqueda(object sender, EventArgs e)
        {
            AsignarResultadoBusqueda();
        }

        #endregion

        #endregion

        #region Métodos.

        private void SumarTotalCapturado()
        {
            // Counts the rows now in the grid's data list; with 12 rows the label reads "Total
            // Días Registrados: 12".
            lblTotalRegistros.Text = string.Format("Total Días Registrados: {0}", gridFestivos.ObtenerListaDatos().Count);
        }

        private void BuscarUltimaEntidad()
        {
            // Requests the last entity by the Clave property while busy_festivos is shown; the
            // callback clears busy and moves focus to cboClave.
            ctrlAP.ObtenerEntidad(
                enumTipoBusquedaEntidad.Ultimo, 0, "Clave", busy_festivos, (s, a) =>
                {
                    busy_festivos.IsBusy = false;
                    cboClave.Foco(700);
                }, 0);
        }

        private void AsignarResultadoBusqueda()
        {
            ctrlAP.TotalRegistros();

            // Id 0 marks an unsaved entity: it gets an empty detail list so the grid has something
            // to bind, and a Clave of 1 is replaced by the current year.
            if (((DiaFestivo)ctrlAP.Entidad).Id == 0)
            {
                ((DiaFestivo)ctrlAP.Entidad).Detalle = new ListaDiaFestivoDetalle();

                if (((DiaFestivo)ctrlAP.Entidad).Clave == 1)
                    ((DiaFestivo)ctrlAP.Entidad).Clave = DateTime.Now.Year;
            }

            gridFestivos.FuenteDatos = ((DiaFestivo)ctrlAP.Entidad).Detalle;
            LayoutRoot_Fuente.DataContext = ctrlAP.Entidad;

            // Second default for a new entity: if the combo still shows no text, both the entity
            // and the combo are set to the current year.
            if (((DiaFestivo)ctrlAP.Entidad).Id == 0 && cboClave.Text == "")
            {
                ((DiaFestivo)ctrlAP.Entidad).Clave = DateTime.Now.Year;
                cboClave.Text = DateTime.Now.Year.ToString();
            }

            SumarTotalCapturado();
        }

        private void InicializarAP()
        {
            ctrlAP.Busy = busy_festivos;
            ctrlAP.TipoEntidad = typeof(DiaFestivo);
            ctrlAP.TipoEntidadLista = typeof(ListaDiaFestivo);
            // Focus and key controls are given by name, so renaming gridFestivos or cboClave also
            // requires changing these strings.
            ctrlAP.ControlFoco = "gridFestivos";
            ctrlAP.ControlClave = "cboClave";
            ctrlAP.PropiedadClave = "Clave";

            ctrlAP.ResultadoObtenerBusquedaGenerica += (s, a) =>
            {
                // Opens the shared search dialog titled for this catalog, passing the control that
                // raised the event.
                ServiciosBusquedaGenerica.MostrarBusquedaGenerica((AdministradorPersistencia)s, "Configuración-Días Festivos", "", null, false);
            };

            ctrlAP.ResultadoClaveSiguiente += (s, a) =>
                {
                };

            ctrlAP.ResultadoBusqueda += new EventHandler(ctrlAP_ResultadoBusqueda);
            // Automatic counting is off, while AsignarResultadoBusqueda still calls
            // ctrlAP.TotalRegistros on each result.
            ctrlAP.CosultarTotalRegistros = false;
        }

        #endregion

        #region Propiedades.

        public KioskoSuperNOMINA.UI.Home.Principal Principal
        {
            get { return _principal; }
            set { _principal = value; }
        }

        private PaginaBase PaginaBase
        {
            // Re-evaluated on every access, walking up from this control to the nearest PaginaBase
            // ancestor.
            get { return (PaginaBase)AdministradorPersistencia.ObtenerPadre(typeof(PaginaBase), this, ""); }
        }

        #endregion
    }
}
