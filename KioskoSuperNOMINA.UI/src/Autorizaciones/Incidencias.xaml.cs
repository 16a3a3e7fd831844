/*
 * Edits one incident request (SolicitudIncidencia) through the persistence manager Pmanager, which
 * loads, searches and saves the entity while the form binds to it through
 * LayoutRoot_Fuente.DataContext. The constructor configures Pmanager and wires the child controls.
 * On the first Loaded event the page subscribes to the parent page's FormComplete, hides toolbar
 * buttons and fills the state combo. FormComplete fetches the request, and each search result is
 * pushed into the form by AsignarResultadoBusqueda. Before a save the chosen state may be copied
 * into the request, and after a save a mail-notification request is posted with values read from
 * the form's controls.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using VelleLio.Silverlight.Base;
using VelleLio.Silverlight.CalculadoraNomina.Controles;
using VelleLio.Silverlight.Controls;
using VelleLio.Silverlight.Controls.Core;
using KioskoSuperNOMINA.UI.Common;
using KioskoSuperNOMINA.UI.Core;
using KioskoSuperNOMINA.UI.Home;
using KioskoSuperNOMINA.UI.Servicios;
using KioskoSuperNOMINA.UI.Catalagos;

namespace KioskoSuperNOMINA.UI.Autorizaciones
{
    public partial class Incidencias : PaginaBase
    {
        /// <summary>
        /// Guards Incidencias_Loaded so its setup runs once, because Loaded can fire again when the
        /// page re-enters the visual tree.
        /// </summary>
        private bool _loaded;
        /// <summary>
        /// Request id fetched when the parent form completes; AsignarResultadoBusqueda resets it to
        /// 0 after the first result arrives.
        /// </summary>
        private int _idSolicitud;
        /// <summary>
        /// When true, the state picked in cboEstados is written into the request before each save;
        /// otherwise the loaded state is saved unchanged.
        /// </summary>
        private bool _cambiarEstado;
        private Principal _principal;
        public Incidencias(int idSolicitud = 0, bool cambiarEstado = false)
        {
            InitializeComponent();
            // Runs after InitializeComponent because it hands the XAML element busy_incidencias to
            // Pmanager.
            IniciaAdministrador();
            _loaded = false;
            _idSolicitud = idSolicitud;
            _cambiarEstado = cambiarEstado;
            this.Loaded += new RoutedEventHandler(Incidencias_Loaded);
            // The incident combo's link opens a generic catalog window for creating and editing
            // Incidencia records.
            cboIncidencia.Hipervinculo_onClick += (s, a) =>
            {

                // Two required columns: Clave, an integer of up to 8 characters marked Unico, and
                // Nombre, text of up to 100 characters in a 350-wide column, each mapped to the
                // entity property of the same name.
                var columnas = new ListaColumnaGrid
                {
                    new ColumnaGrid()
                    {
                        Unico = true,
                        Encabezado = "Clave",
                        TipoEditor =
                            enumTipoEditor.Texto
                            ,EsObligatorio = true
                            , TextoObligatorio = "Debe de indicar la Clave.",
                        Longitud = 8,
                        TipoDato = enumTipoDato.NumeroEntero, PropiedadMapeo = "Clave"
                    },
                    new ColumnaGrid() 
                    {
                        Encabezado = "Nombre",
                        TipoEditor =
                            enumTipoEditor.Texto, EsObligatorio = true,
                        Longitud= 100, TextoObligatorio = "Debe de indicar el nombre.",
                        TipoDato = enumTipoDato.Cadena, Width = 350, PropiedadMapeo = "Nombre"
                    }
                };

                // The catalog is built around cboIncidencia, sorts by Clave and applies no filter.
                var controlAdmin = new ctrlCatalogoGenerico(cboIncidencia)
                {
                    Icono = new Image { Source = new BitmapImage(new Uri("../Content/imagenes/menuusuario/descuentos_comisiones.png", UriKind.RelativeOrAbsolute)) },
                    Titulo =
                        "Solicitudes - Captura de Incidencias - Incidencias (Altas, Bajas, Cambios, Consulta y/o Impresión)",
                    CampoOrdenar = "Clave",
                    Width = 574,
                    EtiquetaClave = "Incidencia",
                    EtiquetaTotales = "Incidencias",
                    TituloReporte = "Incidencias",
                    Filtro = "",
                    TipoEntidad = typeof(Incidencia),
                    TipoEntidadLista = typeof(ListaIncidencia),
                    Columnas = columnas
                };

                controlAdmin.Show();

            };
            // Moving forward from the incident combo opens the generic-information capture.
            cboIncidencia.OnControlAdelante += (s, a) =>
            {
                txtInformacionGenerica.MostrarInformarcionGenerica();
            };

            txtInformacionGenerica.Aceptar_Click += (s, a) =>
            {
                // The capture control passes the accepted InformacionGenerica as the sender, and
                // it is stored on the bound request.
                SolicitudActual.InformacionGenerica = (InformacionGenerica)s;
            };

            txtInformacionGenerica.AntesAbrirCaptura += (s, a) =>
            {
                // Pre-fills the capture with the request's current data, or with a fresh object
                // when the request has none yet.
                txtInformacionGenerica.EntidadInformacionGenerica = SolicitudActual.InformacionGenerica;
                if(SolicitudActual.InformacionGenerica == null)
                {
                    txtInformacionGenerica.EntidadInformacionGenerica = new InformacionGenerica();
                }
            };

        }

        void Incidencias_Loaded(object sender, RoutedEventArgs e)
        {
            // The state combo is filled inside this guard because AgregarItemCombo only appends,
            // so a second run would duplicate every state.
            if (!_loaded)
            {
                if (PaginaBase != null)
                {
                    // The handler reads _idSolicitud when it fires, not now, so a FormComplete
                    // after the first search result requests id 0.
                    PaginaBase.RequestManager.FormComplete += (s, a) =>
                    {
                        Pmanager.ObtenerEntidad(enumTipoBusquedaEntidad.Clave, 0, "", busy_incidencias, null,
                                                _idSolicitud);
                    };

                    PaginaBase.MostrarBotonImprimir = false;


                    PaginaBase.ObtenerBarraBotones().MostrarBoton(enumTipoBoton.Ayuda, false);
                    PaginaBase.ObtenerBarraBotones().MostrarBoton(enumTipoBoton.Actualizar, false);
                    PaginaBase.ObtenerBarraBotones().MostrarBoton(enumTipoBoton.Buscar, false);
                    PaginaBase.ObtenerBarraBotones().MostrarBoton(enumTipoBoton.NuevoFlotante, false);
                    PaginaBase.ObtenerBarraBotones().MostrarBoton(enumTipoBoton.CancelarFlotante, false);
                    PaginaBase.ObtenerBarraBotones().MostrarBoton(enumTipoBoton.RecalcularFlotante, false);
                    PaginaBase.ObtenerBarraBotones().MostrarBoton(enumTipoBoton.Eliminar, false);
                }

                ObtenerEstados();
                _loaded = true;
            }
        }

        #region Infraestructura

        private void IniciaAdministrador()
        {
            // Wires Pmanager to the page's controls and events: SolicitudIncidencia is the entity,
            // Clave its key property, and the save and search events are handled below.
            Pmanager.Busy = busy_incidencias;
            Pmanager.TipoEntidad = typeof(SolicitudIncidencia);
            Pmanager.TipoEntidadLista = typeof(ListaSolicitudIncidencia);
            Pmanager.PropiedadClave = "Clave";
            Pmanager.ResultadoObtenerBusquedaGenerica += (s, a) =>
            {
                ServiciosBusquedaGenerica.MostrarBusquedaGenerica((AdministradorPersistencia)s, "Solicitud - Finiquitos");
            };
            Pmanager.ResultadoBusqueda += AdminP_ResultadoBusqueda;
            // These controls are given to Pmanager by name as strings, not by reference.
            Pmanager.ControlClave = "cboClave";
            Pmanager.ControlFoco = "cboEmpleados";
            Pmanager.ControlValidarDuplicado = "cboEmpleados";
            Pmanager.AntesGrabarEntidad += AdminP_AntesGrabarEntidad;
            Pmanager.CosultarTotalRegistros = false;
            Pmanager.DespuesGrabarEntidad += AdminP_DespuesGrabarEntidad;
        }

        void AdminP_AntesGrabarEntidad(object sender, EventArgs e)
        {
            if(_cambiarEstado)
            {
                // Converts the combo's selected id back to the enum; ids come from the enum's
                // integer values in ObtenerEstados, so they match.
                SolicitudActual.Estado = (EnumEstadoSolicitudIncidencia)cboEstados.SelectedId;
            }
            // The save proceeds only through this call, after the optional state change above.
            Pmanager.EjecutarGrabar();
        }


        /// <summary>
        /// After a save, posts a notification request built from what the controls show, not from
        /// the saved entity.
        /// </summary>
        void AdminP_DespuesGrabarEntidad(object sender, EventArgs e)
        {
            var idSolicitud = 0;
            var estado = 0;
            var comentario = "";
            var idEmpleado = 0;
            var fecha = txtFecha.Text;

            // TryParse yields 0 when the text is not an integer, so a key of "abc" is sent as
            // idSolicitud 0; the employee id is handled the same way.
            int.TryParse(cboClave.Text, out idSolicitud);
            estado = cboEstados.SelectedId;
            int.TryParse(txtEmpleado.Text, out idEmpleado);
            var a = new AjaxRequest
                                    {
                                        Uri = "Configuracion/enviarCorreoSolicitudIncidencia",
                                        Params = new Dictionary<string, object>
                                                     {
                                                        {"idSolicitud", idSolicitud},
                                                        {"estado", estado},
                                                        {"comentario", comentario},
                                                        {"idEmpleado", idEmpleado},
                                                        {"fecha", fecha}
                                                     }
                                    };

            a.AjaxResponse += (ss, aa) =>
                                  {

                                      // The server message is shown only when success is true; any
                                      // other response produces no feedback.
                                      var r = (ServerResult)JsonManager.ConvertJsonToObject(typeof(ServerResult), aa.Result);
                                      if (r.success)
                                      {

                                          CajaAlerta.Mostrar(r.message, enumTipoAlerta.Informacion, enumTipoSecuenciaBotones.Aceptar);
                                      }
                                  };
            a.Request();
        }

        void AdminP_ResultadoBusqueda(object sender, EventArgs e)
        {
            AsignarResultadoBusqueda((SolicitudIncidencia)Pmanager.Entidad);

        }

        /// <summary>
        /// Copies a loaded request into the form; the DataContext is assigned last, after the
        /// labels and combo are set.
        /// </summary>
        private void AsignarResultadoBusqueda(SolicitudIncidencia entity)
        {
            _idSolicitud = 0;
            // A new request (Id 0) whose key box shows "0" is shown with key "1" instead.
            if (entity.Id == 0 && cboClave.Text == "0")
                cboClave.Text = "1";

            // MostrarEstado reads Pmanager.Entidad, which here is the same object that was passed
            // in.
            MostrarEstado();

            // The employee key and name are filled only when both the generic information and its
            // person are present; otherwise the previous text stays.
            if(entity.InformacionGenerica != null
                && entity.InformacionGenerica.CodigoPersona != null)
            {
                txtEmpleado.Text = entity.InformacionGenerica.CodigoPersona.Clave.ToString();
                lblEmpleado.Text = entity.InformacionGenerica.CodigoPersona.Nombre;
            }

            cboEstados.SelectedId = (int) entity.Estado;
            
            LayoutRoot_Fuente.DataContext = entity;
        }

        private void ObtenerEstados()
        {
            // Adds one combo item per enum value, with the integer value as id and the member name
            // as text.
            foreach (EnumEstadoSolicitudIncidencia estado in Enum.GetValues(typeof(EnumEstadoSolicitudIncidencia)))
            {
                AgregarItemCombo(cboEstados, (int)estado, estado.ToString());
            }
        }


        private void AgregarItemCombo(ComboText cbo, int id, string nombre)
        {
            // Creates the list on first use; later calls cast ItemsSource back to
            // ListaConsultaGenerica and append to it.
            if (cbo.ItemsSource == null)
                cbo.ItemsSource = new ListaConsultaGenerica();

            ((ListaConsultaGenerica)cbo.ItemsSource).Add(new ConsultaGenerica
            {
                Id = id,
                Clave = nombre,
                Nombre = nombre,
                ClaveNombre = nombre
            });

        }

        private void MostrarEstado()
        {
            borderEstado.Visibility = Visibility.Visible;
            lblEstado.Text = string.Format("Estado: {0}", ((SolicitudIncidencia) Pmanager.Entidad).Estado.ToString());
        }

        #endregion

        #region Propiedades

        /// <summary>
        /// Walks up the control tree to the enclosing PaginaBase; Incidencias_Loaded checks for
        /// null before using it.
        /// </summary>
        private PaginaBase PaginaBase
        {
            get { return (PaginaBase) AdministradorPersistencia.ObtenerPadre(typeof (PaginaBase), this); }
        }


        /// <summary>
        /// The request being edited is whatever object the form's root is bound to.
        /// </summary>
        public SolicitudIncidencia SolicitudActual
        {
            get { return (SolicitudIncidencia)LayoutRoot_Fuente.DataContext; }
            set { LayoutRoot_Fuente.DataContext = value; }
        }


        /// <summary>
        /// Principal
        /// </summary>
        public Principal Principal
        {
            get { return _principal; }
            set { _principal = value; }
        }

        #endregion
    }
}
