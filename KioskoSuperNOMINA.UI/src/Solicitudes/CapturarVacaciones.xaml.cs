/*
 * Captures vacation requests. One server call loads the user's vacation balance, rest-day
 * preference and existing requests, and the requests are shown in a grid. From there the user can
 * save a new request, delete one from the grid, or print a format. The request being edited is the
 * DataContext of LayoutRoot_Fuente and is replaced by a fresh instance after each successful save.
 * BuscarSolicitudes fills iSaldo, bNOPreguntarDias and sDiasDesc, which the quantity check and
 * MetodoGuardar then read. _guardando and _imprimiendo keep the save and print actions from
 * starting again while their server call is pending.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using VelleLio.Silverlight.Base;
using KioskoSuperNOMINA.UI.Core;
using VelleLio.Silverlight.Controls;
using System.Windows.Browser;
using VelleLio.Silverlight.Base.Secure;
using KioskoSuperNOMINA.UI.Home;
using Divelements.SilverlightTools.Commands;
using System.ServiceModel;
using KioskoSuperNOMINA.UI.Core.RL;
using KioskoSuperNOMINA.UI.Solicitudes.Reportes;

using VelleLio.Silverlight.Controls.Grids;
using KioskoSuperNOMINA.UI.Catalagos;

namespace KioskoSuperNOMINA.UI.Solicitudes
{
    public partial class CapturarVacaciones : PaginaBase
    {
        /// <summary>
        /// Keeps the Loaded setup, including the host print subscription and the first data load,
        /// from running more than once per instance.
        /// </summary>
        private bool _loaded;
        /// <summary>
        /// Set once a save request is about to be sent and cleared in both branches of its
        /// response, so MetodoGuardar ignores clicks in between.
        /// </summary>
        private bool _guardando;
        /// <summary>
        /// Set when the print notice is accepted and cleared when the server answers the parameter
        /// request.
        /// </summary>
        private bool _imprimiendo;
        /// <summary>
        /// Vacation balance parsed from the balance label; it stays 0 when the text is not an
        /// integer, so any positive quantity then triggers the over-balance warning.
        /// </summary>
        private int iSaldo;
        /// <summary>
        /// When true, MetodoGuardar skips the rest-day popup and builds the rest days from
        /// sDiasDesc; it is only set true by an 8-character preference segment.
        /// </summary>
        private bool bNOPreguntarDias;
        /// <summary>
        /// Seven characters for Monday through Sunday, where "S" marks a rest day; for example
        /// "NNNNNSS" yields Saturday and Sunday.
        /// </summary>
        private string sDiasDesc;

        private Principal _principal;


        public CapturarVacaciones(Principal principal)
        {
            InitializeComponent();
            _guardando = false;
            _loaded = false;
            _principal = principal;
            this.Loaded += new RoutedEventHandler(CapturarVacaciones_Loaded);
            // On moving past the quantity field, the days entered are compared with the balance.
            // Text that is not a number parses as 0 and passes. Exceeding the balance shows a
            // warning and returns focus to the field; otherwise the generic information capture
            // opens.
            txtCantidad.OnControlAdelante += new EventHandler((object s, EventArgs a) =>
            {
                int iCantidad;
                int.TryParse(txtCantidad.Text, out iCantidad);
                if (iCantidad > iSaldo)
                {
                    string sMensaje = string.Format("La cantidad de días a solicitar es mayor al saldo de vacaciones, por favor verifique.");
                    CajaAlerta.Mostrar(sMensaje, enumTipoAlerta.Informacion, enumTipoSecuenciaBotones.SinGuardarCancelar
                    , (object ss, EventArgs aa) =>
                    {
                        txtCantidad.Foco(100);
                    }
                    , "", "_Aceptar", "_Si", "_No", "_Cancelar", 270);
                }
                else
                {
                    txtInformacionGenerica.MostrarInformarcionGenerica();
                }
            });

            gridSolicitudesVacaciones.AntesDibujarCelda += new EventHandler(gridSolicitudesVacaciones_AntesDibujarCelda);
            gridSolicitudesVacaciones.HipervinculoCeldaClic += new EventHandler(gridSolicitudesVacaciones_HipervinculoCeldaClic);
            gridSolicitudesVacaciones.TipoEntidadCaptura = typeof(SolicitudVacacion);
            gridSolicitudesVacaciones.TipoEntidadCapturaLista = typeof(ListaSolicitudVacacion);

            // The captured information object arrives as the sender and is stored on the bound
            // request before focus moves to the save button.
            txtInformacionGenerica.Aceptar_Click += (s, a) =>
            {
                ((SolicitudVacacion)this.LayoutRoot_Fuente.DataContext).InformacionGenerica = (InformacionGenerica)s;
                btnGuardar.Foco(0);
            };
            // Prefills the editor with the request's current information, or a new empty object
            // when the request has none.
            txtInformacionGenerica.AntesAbrirCaptura += (s, a) =>
            {
                txtInformacionGenerica.EntidadInformacionGenerica = ((SolicitudVacacion)this.LayoutRoot_Fuente.DataContext).InformacionGenerica;
                if (((SolicitudVacacion)this.LayoutRoot_Fuente.DataContext).InformacionGenerica == null)
                {
                    txtInformacionGenerica.EntidadInformacionGenerica = new InformacionGenerica();
                }
            };
            // The press is marked handled so it does not bubble further, and the save itself runs
            // on the release.
            btnGuardar.MouseLeftButtonDown += (s, a) => { a.Handled = true; };
            btnGuardar.MouseLeftButtonUp += (s, a) =>
            {
                MetodoGuardar();
            };

            btnImprimirFto.MouseLeftButtonDown += (s, a) => { a.Handled = true; };
            btnImprimirFto.MouseLeftButtonUp += (s, a) =>
            {
                MetodoImprimir();
            };


            // Binds an empty request so the form starts blank.
            SolicitudActual = new SolicitudVacacion();
        }

        /// <summary>
        /// Nearest ancestor of type PaginaBase, looked up on each access; the Loaded handler checks
        /// it for null before using it.
        /// </summary>
        private PaginaBase PaginaBase
        {
            get
            {
                return (PaginaBase)AdministradorPersistencia.ObtenerPadre(typeof(PaginaBase), this, "");
            }
        }

        /// <summary>
        /// Assigning a new instance rebinds the whole form, which is how a successful save clears
        /// the captured fields.
        /// </summary>
        public SolicitudVacacion SolicitudActual
        {
            get
            {
                return (SolicitudVacacion)this.LayoutRoot_Fuente.DataContext;
            }
            set
            {
                this.LayoutRoot_Fuente.DataContext = value;
            }
        }

        public Principal Principal
        {
            get { return _principal; }
            set { _principal = value; }
        }


        #region Eventos

        /// <summary>
        /// Shows the busy indicator, sets today's date and hides the host's button bar. It also
        /// makes the host print button open the print popup with the user's key and profile level.
        /// BuscarSolicitudes clears the busy indicator again.
        /// </summary>
        private void CapturarVacaciones_Loaded(object sender, RoutedEventArgs e)
        {
            if (!_loaded)
            {
                busy_vacaciones.IsBusy = true;
                txtFecha.Fecha = DateTime.Now;
                if (this.PaginaBase != null)
                {
                    this.PaginaBase.EsCatalogo = false;
                    this.PaginaBase.ObtenerBarraBotones().Visibility = Visibility.Collapsed;
                    this.PaginaBase.btnImprimir_onClick += (s, a) =>
                    {
                        PopupImpresionVacaciones popupImpresionVacaciones = new PopupImpresionVacaciones(_principal.Usuario.Clave, _principal.Usuario.Perfil.Nivel);
                        popupImpresionVacaciones.Show();
                    };
                }
                _loaded = true;

                BuscarSolicitudes();
            }
        }
        private void gridSolicitudesVacaciones_HipervinculoCeldaClic(object sender, EventArgs e)
        {
            // The sender is an object array holding row and column; rows are 1-based, so row 3
            // maps to list index 2.
            Int32 iRenglon = (Int32)((object[])sender)[0];
            Int32 iColumna = (Int32)((object[])sender)[1];
            ListaSolicitudVacacion ocultasListaSolicitud = gridSolicitudesVacaciones.ObtenerListaDatos();
            var itemSolicitud = ocultasListaSolicitud[iRenglon - 1];
            gridSolicitudesVacaciones.SeleccionarRenglon(iRenglon);
            switch (iColumna)
            {
                // Column 4 is the delete link and other columns do nothing. After the user answers
                // Si, the delete request is sent and the grid reloads when any response arrives,
                // whatever its content.
                case 4:
                    string sMensaje = string.Format("¿Desea eliminar la Solicitud de Vacaciones con el folio: {0} ?",
                        itemSolicitud.Clave);
                    CajaAlerta.Mostrar(sMensaje, enumTipoAlerta.Peligro, enumTipoSecuenciaBotones.SiNo,
                     (object ss, EventArgs aa) =>
                     {
                         enumTipoBotonAlerta eRespuestaUsuario = (enumTipoBotonAlerta)ss;
                         if (eRespuestaUsuario == enumTipoBotonAlerta.Si)
                         {
                             AjaxRequest request = new AjaxRequest();
                             request.Uri = "Configuracion/EliminarSolicitudVacaciones";
                             request.Params = new Dictionary<string, object> { { "idSolicitudVacaciones", itemSolicitud.Id } };
                             request.AjaxResponse = (r, a) =>
                             {
                                 BuscarSolicitudes();
                             };
                             request.Request();
                         }
                     }
                    , "", "_Aceptar", "_Si", "_No", "_Cancelar", 270);
                    break;
            }
        }
        private void gridSolicitudesVacaciones_AntesDibujarCelda(object sender, EventArgs e)
        {
        }



        /// <summary>
        /// Nothing happens while a save is pending or when ValidarControles rejects the controls
        /// inside busy_vacaciones.
        /// </summary>
        private void MetodoGuardar()
        {
            if (!_guardando && VelleLio.Silverlight.Base.Tools.ValidarControles(this.busy_vacaciones))
            {
                // In the popup path, _guardando is set only after a rest-day selection, so closing
                // the popup without choosing leaves the page ready to save again.
                if (!bNOPreguntarDias)
                {
                    PopupDiasDescanso popupDiasDescanso = new PopupDiasDescanso();
                    popupDiasDescanso.DiasDescansoSeleccionado += (s, a) =>
                    {
                        _guardando = true;

                        SolicitudActual.DiasDescanso = (DiasDescanso)s;

                        // The request is serialized to JSON and sent Base64-encoded as the
                        // objEntity parameter.
                        string dataRequest = JsonManager.ConvertObjectToJSON(SolicitudActual);

                        busy_vacaciones.IsBusy = true;
                        AjaxRequest request = new AjaxRequest { Uri = "Configuracion/GuardarActualizarSolicitudVacaciones", Params = new Dictionary<string, object> { { "objEntity", VelleLio.Silverlight.Base.Security.Base64Encode(dataRequest) } }, AjaxResponse = ((ss, aa) =>
                        {
                            ServerResult result = (ServerResult)JsonManager.ConvertJsonToObject(typeof(ServerResult), aa.Result);
                            // On success the form is reset and the list reloaded, which also
                            // clears the busy indicator; on failure the entered data stays so the
                            // user can correct it.
                            if (result.success)
                            {
                                CajaAlerta.Mostrar(result.message, enumTipoAlerta.Informacion);
                                SolicitudActual = new SolicitudVacacion();
                                _guardando = false;
                                BuscarSolicitudes();
                            }
                            else
                            {
                                CajaAlerta.Mostrar(result.message, enumTipoAlerta.Informacion);
                                _guardando = false;
                                busy_vacaciones.IsBusy = false;
                            }
                        }) };
                        request.Request();
                    };
                    popupDiasDescanso.Show();
                }
                else
                {
                    _guardando = true;
                    // Characters 0 to 6 map Monday to Sunday. This branch runs only when
                    // bNOPreguntarDias is true, which happens only when a 7-character sDiasDesc
                    // was stored alongside it.
                    SolicitudActual.DiasDescanso = new DiasDescanso()
                    {
                        Lunes = sDiasDesc.Substring(0, 1) == "S" ? true : false,
                        Martes = sDiasDesc.Substring(1, 1) == "S" ? true : false,
                        Miercoles = sDiasDesc.Substring(2, 1) == "S" ? true : false,
                        Jueves = sDiasDesc.Substring(3, 1) == "S" ? true : false,
                        Viernes = sDiasDesc.Substring(4, 1) == "S" ? true : false,
                        Sabado = sDiasDesc.Substring(5, 1) == "S" ? true : false,
                        Domingo = sDiasDesc.Substring(6, 1) == "S" ? true : false,
                    };

                    string dataRequest = JsonManager.ConvertObjectToJSON(SolicitudActual);

                    // Focus moves to the busy container before it becomes busy, taking it off the
                    // form controls during the save.
                    busy_vacaciones.Focus();
                    busy_vacaciones.IsBusy = true;
                    AjaxRequest request = new AjaxRequest { Uri = "Configuracion/GuardarActualizarSolicitudVacaciones", Params = new Dictionary<string, object> { { "objEntity", VelleLio.Silverlight.Base.Security.Base64Encode(dataRequest) } }, AjaxResponse = ((ss, aa) =>
                 {
                     ServerResult result = (ServerResult)JsonManager.ConvertJsonToObject(typeof(ServerResult), aa.Result);
                     if (result.success)
                     {
                         CajaAlerta.Mostrar(result.message, enumTipoAlerta.Informacion);
                         busy_vacaciones.IsBusy = false;
                         SolicitudActual = new SolicitudVacacion();
                         _guardando = false;
                         BuscarSolicitudes();
                     }
                     else
                     {
                         CajaAlerta.Mostrar(result.message, enumTipoAlerta.Informacion);
                         _guardando = false;
                         busy_vacaciones.IsBusy = false;
                     }
                 }) };
                    request.Request();
                }
            }
        }

        #endregion

        #region Métodos
        /// <summary>
        /// The response is plain text: a "balance@preference" prefix followed by a JSON array. For
        /// example "12@SNNNNNSS[{...}]" gives balance "12", bNOPreguntarDias true and sDiasDesc
        /// "NNNNNSS".
        /// </summary>
        private void BuscarSolicitudes()
        {
            // Clears the busy indicator set by the caller before the request starts; it is cleared
            // again when a non-empty response arrives.
            busy_vacaciones.IsBusy = false;
            new AjaxRequest { Uri = "Configuracion/ObtenerSolicitudesVacacionesUsuario", AjaxResponse = (r, a) =>
            {
                if (!string.IsNullOrEmpty(a.Result))
                {
                    string sDiasDescanso = "";
                    string[] data = a.Result.Split(new[] { '[' });
                    // Split drops the '[' separator, so it is put back to make the array JSON
                    // parseable.
                    data[1] = "[" + data[1];

                    lblSaldo.Text = data[0].Split(new[] { '@' })[0];
                    sDiasDescanso = data[0].Split(new[] { '@' })[1];
                    // Only an 8-character segment, one flag character plus seven day characters,
                    // updates the preference; any other length keeps the previous values.
                    if (sDiasDescanso.Length == 8)
                    {
                        this.bNOPreguntarDias = data[0].Split(new[] { '@' })[1].Substring(0, 1) == "S" ? true : false;
                        this.sDiasDesc = data[0].Split(new[] { '@' })[1].Substring(1, 7);
                    }
                    // iSaldo comes from the label text just set, keeping the quantity check and
                    // the displayed balance in sync.
                    int.TryParse(lblSaldo.Text, out iSaldo);
                    ListaSolicitudVacacion solicitudesData = (ListaSolicitudVacacion)JsonManager.ConvertJsonToObject(typeof(ListaSolicitudVacacion), data[1]);
                    gridSolicitudesVacaciones.FuenteDatos = solicitudesData;
                    txtFecha.Foco(0);
                    busy_vacaciones.IsBusy = false;
                    
                }
            } }.Request();
        }

        private void BuscarSaldoVacaciones()
        {
            new AjaxRequest { Uri = "Configuracion/ObtenerSolicitudesVacacionesUsuario", AjaxResponse = (r, a) =>
            {
                if (!string.IsNullOrEmpty(a.Result))
                {
                    ListaSolicitudVacacion solicitudesData = (ListaSolicitudVacacion)JsonManager.ConvertJsonToObject(typeof(ListaSolicitudVacacion), a.Result);
                    gridSolicitudesVacaciones.FuenteDatos = solicitudesData;
                    txtFecha.Foco(0);
                }
            } }.Request();
        }

        /// <summary>
        /// After the notice that only authorized vacations print, the balance shown on screen is
        /// sent as the "saldo" parameter, and the report viewer opens once the server replies.
        /// </summary>
        private void MetodoImprimir()
        {
            if (!_imprimiendo)
            {
                string sMensaje = string.Format("Solo se imprimirán las vacaciones Autorzadas.");
                CajaAlerta.Mostrar(sMensaje, enumTipoAlerta.Informacion, enumTipoSecuenciaBotones.SinGuardarCancelar, (object ss, EventArgs aa) =>
                {
                    _imprimiendo = true;
                    string sSaldo = lblSaldo.Text;

                    AjaxRequest request = new AjaxRequest { Uri = "Configuracion/GuardarParametrosFormatoVacacion", Params = new Dictionary<string, object> { { "saldo", sSaldo } }, AjaxResponse = (r, a) =>
                            {
                                _imprimiendo = false;
                                VelleLio.Silverlight.Base.Tools.AbrirVisualizadorReporte(true);
                            } };
                    request.Request();
                }
                , "", "_Aceptar", "_Si", "_No", "_Cancelar", 270);
                _imprimiendo = false;
            }
        }
        #endregion

    }
}
