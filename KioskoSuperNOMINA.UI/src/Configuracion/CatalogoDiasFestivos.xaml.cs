/*
 * Holiday catalogue page: each record is a DiaFestivo keyed by the year in "Clave", and its
 * holiday rows are edited in gridFestivos. The constructor configures ctrlAP, the record manager,
 * before the page loads. On the first Loaded event the page turns the busy indicator on and
 * subscribes to the print button, to RequestManager.FormComplete and to the grid events.
 * FormComplete leads to BuscarUltimaEntidad, whose callback turns the busy indicator off. ctrlAP's
 * ResultadoBusqueda then runs AsignarResultadoBusqueda, which binds the record and its rows to the
 * screen. Before saving, the grid rows are copied into the record.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using VelleLio.Silverlight.Controls;
using VelleLio.Silverlight.Base;
using VelleLio.Silverlight.Base.Extensions;
using VelleLio.Silverlight.Controls.Base.Permisos;
using KioskoSuperNOMINA.UI.Core;
using KioskoSuperNOMINA.UI.Servicios;
using KioskoSuperNOMINA.UI.Home;

namespace KioskoSuperNOMINA.UI.Configuracion
{
    /// <summary>
    /// Página del catálogo de días festivos
    /// </summary>
    public partial class CatalogoDiasFestivos : PaginaBase
    {
        #region "Variables Globales"
        private string _nombreArchivoUltimosTecleados = "contabilidad_inpc";
        private bool _imprimiendo;
        private bool _loaded;
        #endregion
        #region "Constructor"
        /// <summary>
        /// Constructor main
        /// </summary>
        /// <param name="principal">Página principal</param>
        public CatalogoDiasFestivos(Principal principal)
        {
            InitializeComponent();
            this.Loaded += CatalogoDiasFestivos_Loaded;
            // Runs in the constructor so ctrlAP's handlers are attached before FormComplete can
            // start the first search.
            InicializarAP();
            _imprimiendo = false;
            _principal = principal;
        }
        #endregion

        #region "Métodos"

        void CatalogoDiasFestivos_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire again if the page is re-added to the visual tree; without this flag
            // every handler below would be subscribed twice, opening two print popups and running
            // two searches per event.
            if (!_loaded)
            {

                busy_festivos.Focus();
                // The indicator stays on until the callback in BuscarUltimaEntidad sets IsBusy
                // back to false.
                busy_festivos.IsBusy = true;


                // PaginaBase is looked up as an ancestor on each access and may be null, in which
                // case printing and the initial search are not wired.
                if (PaginaBase != null)
                {
                    this.PaginaBase.btnImprimir_onClick += new EventHandler(delegate
                    {
                        var imprimir = new PopupImpresionDiasFestivos();
                        imprimir.Show();
                    });

                    PaginaBase.RequestManager.FormComplete += RequestManager_FormComplete;
                }

                gridFestivos.InicioEdicion += gridFestivos_InicioEdicion;
                gridFestivos.DespuesEliminarRegistro += gridFestivos_DespuesEliminarRegistro;
                gridFestivos.FinEdicionCelda += new EventHandler(gridFestivos_FinEdicionCelda);
                // Tells the grid which types to create for a new row and for its row list; they
                // match the types of DiaFestivo.Detalle.
                gridFestivos.TipoEntidadCaptura = typeof(DiaFestivoDetalle);
                gridFestivos.TipoEntidadCapturaLista = typeof(ListaDiaFestivoDetalle);
                // The count label is refreshed when a row is finished and when editing begins, not
                // after each cell.
                this.gridFestivos.FinEdicionRenglon += new EventHandler(delegate
                {
                    SumarTotalCapturado();
                });


                _loaded = true;
            }
        }

        void gridFestivos_InicioEdicion(object sender, EventArgs e)
        {
            //Inicio de captura
            ctrlFecha fecha = ((ctrlFecha)gridFestivos.ObtenerControlColumna(0));
            SumarTotalCapturado();
        }

        void gridFestivos_DespuesEliminarRegistro(object sender, EventArgs e)
        {
        }

        void gridFestivos_FinEdicionCelda(object sender, EventArgs e)
        {
            //Fin de edición
        }

        void RequestManager_FormComplete(object sender, EventArgs e)
        {
            BuscarUltimaEntidad();
        }

        void ctrlAP_ResultadoBusqueda(object sender, EventArgs e)
        {
            AsignarResultadoBusqueda();
        }

        /// <summary>
        /// Order matters: Detalle must hold the grid's current rows before EjecutarGrabar, or the
        /// record is saved with its previous rows.
        /// </summary>
        void ctrlAP_AntesGrabarEntidad(object sender, EventArgs e)
        {
            ((DiaFestivo)ctrlAP.Entidad).Detalle = gridFestivos.ObtenerListaDatos();
            ctrlAP.EjecutarGrabar();
        }

        private void SumarTotalCapturado()
        {
            // For example, three rows in the grid show "Total Días Registrados: 3".
            lblTotalRegistros.Text = string.Format("Total Días Registrados: {0}", gridFestivos.ObtenerListaDatos().Count);
        }

        /// <summary>
        /// Posts to "Contabilidad/ActualizarINPC" with no data; the response is not read, and
        /// completion only reloads the record through BuscarUltimaEntidad, which also clears the
        /// busy indicator.
        /// </summary>
        private void MetodoActualizar()
        {
            busy_festivos.IsBusy = true;
            VelleLio.Silverlight.Base.AjaxRequest ao_ajax = new VelleLio.Silverlight.Base.AjaxRequest();
            ao_ajax.Uri = "Contabilidad/ActualizarINPC";

            ao_ajax.AjaxResponse = new System.Net.UploadStringCompletedEventHandler(
                    delegate(object ss, System.Net.UploadStringCompletedEventArgs aa)
                    {

                        BuscarUltimaEntidad();
                    });
            ao_ajax.Request(null, null);
        }

        #region "Botones"
        private void btn_LostFocus(object sender, RoutedEventArgs e)
        {
            var boton = (Boton)sender;
            cambiarFondo(boton, false);
        }

        private void btn_GotFocus(object sender, RoutedEventArgs e)
        {
            var boton = (Boton)sender;
            cambiarFondo(boton, true);
        }

        /// <summary>
        /// Swaps the button's StackPanel background between the page resources "lgbBase_over"
        /// (focused) and "lgbBase"; a button whose content is not a StackPanel makes the cast
        /// throw.
        /// </summary>
        private void cambiarFondo(Boton btn, bool seleccionado)
        {
            var content = (StackPanel)btn.Content;
            var color = seleccionado ? "lgbBase_over" : "lgbBase";
            LinearGradientBrush LGB = (LinearGradientBrush)this.Resources[color];
            content.Background = LGB;
        }
        #endregion

        private void BuscarUltimaEntidad()
        {
            // Requests the record through "Clave" with key value 0; when it arrives, the callback
            // clears the busy indicator and calls Foco on cboClave with 700.
            ctrlAP.ObtenerEntidad(enumTipoBusquedaEntidad.PorLlave, 0, "Clave", this.busy_festivos, delegate { busy_festivos.IsBusy = false; cboClave.Foco(700); }, 0);
        }
        private void AsignarResultadoBusqueda()
        {
            PaginaBase.ObtenerBarraBotones().ModificarBarra(false);
            ctrlAP.TotalRegistros();
            // An Id of 0 marks a record that has not been saved: it gets an empty row list, and a
            // Clave of 1 is replaced by DateTime.Now.Year.
            if (((DiaFestivo)ctrlAP.Entidad).Id == 0)
            {

                ((DiaFestivo)ctrlAP.Entidad).Detalle = new ListaDiaFestivoDetalle();
                if (((DiaFestivo)ctrlAP.Entidad).Clave == 1)
                {
                    ((DiaFestivo)ctrlAP.Entidad).Clave = DateTime.Now.Year;
                }
            }
            // The grid is bound to the record's own Detalle list, and the DataContext is set after
            // that so the bound fields read the adjusted Clave.
            gridFestivos.FuenteDatos = ((DiaFestivo)ctrlAP.Entidad).Detalle;
            LayoutRoot_Fuente.DataContext = ctrlAP.Entidad;
            // After binding, if the key combo is still empty for a new record, both the record and
            // the combo are set to the current year.
            if (((DiaFestivo)ctrlAP.Entidad).Id == 0 && cboClave.Text == "")
            {
                ((DiaFestivo)ctrlAP.Entidad).Clave = DateTime.Now.Year;
                cboClave.Text = DateTime.Now.Year.ToString(); 
            }
            SumarTotalCapturado();
        }

        private void InicializarAP()
        {
            this.ctrlAP.Busy = this.busy_festivos;
            this.ctrlAP.TipoEntidad = typeof(DiaFestivo);
            this.ctrlAP.TipoEntidadLista = typeof(ListaDiaFestivo);
            this.ctrlAP.ControlFoco = this.gridFestivos.Name;
            this.ctrlAP.ControlClave = this.cboClave.Name;
            this.ctrlAP.PropiedadClave = "Clave";
            // The generic search window is opened with this caption whenever ctrlAP asks for a
            // generic search.
            this.ctrlAP.ResultadoObtenerBusquedaGenerica += delegate
            {
                ServiciosBusquedaGenerica.MostrarBusquedaGenerica(ctrlAP, "Configuración-Días Festivos");
            };

            this.ctrlAP.ResultadoClaveSiguiente += delegate
            {
            };

            this.ctrlAP.ResultadoBusqueda += ctrlAP_ResultadoBusqueda;
            this.ctrlAP.AntesGrabarEntidad += ctrlAP_AntesGrabarEntidad;
            // Automatic counting is off; AsignarResultadoBusqueda calls TotalRegistros itself.
            this.ctrlAP.CosultarTotalRegistros = false;
        }

        #endregion

        #region "Asincrono"
        #endregion

        #region "Propiedades"
        private KioskoSuperNOMINA.UI.Home.Principal _principal;
        public KioskoSuperNOMINA.UI.Home.Principal Principal
        {
            get { return _principal; }
            set { _principal = value; }
        }
        private PaginaBase PaginaBase
        {
            get
            {
                return (PaginaBase)AdministradorPersistencia.ObtenerPadre(typeof(PaginaBase), this);
            }
        }
        #endregion
    }
}
