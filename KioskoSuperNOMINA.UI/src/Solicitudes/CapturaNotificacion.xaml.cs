/*
 * Captures incidence notifications for employees and lists the pending ones for the selected
 * period. The constructor wires the combo boxes so that choosing a period or an incidence type
 * refreshes the grid through BuscarSolicitudes. The first Loaded event loads the period, employee
 * and incidence combos one after another, each in the previous one's callback. The request being
 * edited lives as the DataContext of LayoutRoot_Fuente, so assigning SolicitudActual rebinds the
 * form. MetodoGuardar posts that request as Base64-encoded JSON, then resets the form and reloads
 * the grid; the grid's delete column posts a removal and reloads the grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using VelleLio.Silverlight.Base;
using VelleLio.Silverlight.Ayuda;
using VelleLio.Silverlight.Controls;
using VelleLio.Silverlight.Controls.Core;
using System.Windows.Browser;
using System.Windows.Resources;
using Divelements.SilverlightTools.Palette;
using KioskoSuperNOMINA.UI.Core;
using KioskoSuperNOMINA.UI.Catalagos;
using KioskoSuperNOMINA.UI.Home;

namespace KioskoSuperNOMINA.UI.Solicitudes
{
    public partial class CapturaNotificacion : PaginaBase
    {
        /// <summary>
        /// Set after the first Loaded event so the server reloads and handler hookups happen once,
        /// even if the page is loaded again.
        /// </summary>
        private bool _loaded;
        /// <summary>
        /// True while a save request is in flight; MetodoGuardar ignores clicks until the response
        /// handler clears it.
        /// </summary>
        private bool _guardando;
        KioskoSuperNOMINA.UI.Home.Principal _principal;
        /// <summary>
        /// Taken from the first token of the selected incidence's Extra text and sent with each
        /// save; keeps its old value when Extra has fewer than two tokens.
        /// </summary>
        private int _esAnual;
        /// <summary>
        /// Taken from the second token of the incidence's Extra text; values below 4 disable and
        /// clear the date box, and it is sent with each save.
        /// </summary>
        private int _formaCaptura;
        /// <summary>
        /// Profile level of the logged-in user; levels 1, 2 and 3 pick the employee filter, and the
        /// Empleado level changes how the employee combo is reset.
        /// </summary>
        private int iNivelUser;
        private int _periodoId;
        private int _incidenciaId;
        private int _idUsuarioAlta;

        public CapturaNotificacion(Principal Principal)
        {
            InitializeComponent();
            _principal = Principal;

            _guardando = false;
            this.Loaded += new RoutedEventHandler(Incidencias_Loaded);
            // Level and user id are cached here; the save uses _idUsuarioAlta as the creating
            // user.
            this.iNivelUser = _principal.Usuario.Perfil.Nivel;
            this._idUsuarioAlta = _principal.Usuario.Id;
            // Hyperlink cells report their row and column through this event; column 5 is the
            // delete link.
            gridIncidencias.HipervinculoCeldaClic += new EventHandler(gridIncidencias_HipervinculoCeldaClic);
            gridIncidencias.TipoEntidadCaptura = typeof(SolicitudIncidencia);
            gridIncidencias.TipoEntidadCapturaLista = typeof(ListaSolicitudIncidencia);
            // Runs only when a non-zero incidence is chosen. Example: Extra "1 4" gives _esAnual 1
            // and _formaCaptura 4, so the date stays enabled; Extra "0 2" gives 0 and 2, so the
            // date box is disabled and emptied.
            cboIncidencia.OnControlAdelante += new EventHandler((s, a) =>
                {
                    string valor = "";
                    if(cboIncidencia.SelectedId!=0)
                    {
                        valor = ((ConsultaGenerica)this.cboIncidencia.SelectedItem).Extra;
                        if (valor.Trim().Length > 0)
                        {
                            var items = valor.Split(' ');
                            if (items.Length > 1)
                            {
                                // Anything other than the token "1" counts as not annual.
                                _esAnual = items.GetValue(0).ToString() == "1" ? 1 : 0;
                                int.TryParse(items.GetValue(1).ToString(), out _formaCaptura);
                            }
                        }

                        if (_formaCaptura < 4)
                        {
                            txtFecha.IsEnabled = false;
                            txtFecha.Text = "";
                        }
                        else
                        {
                            txtFecha.IsEnabled = true;
                        }
                        // A new incidence type refreshes the grid and moves focus to the employee
                        // field.
                        BuscarSolicitudes();
                        this.cboEmpleado.Foco(0);
                    }
                    
                });
            // Builds the start and end text from the period's Extra tokens: tokens 0 to 2 become
            // the start as month/token1/token2, with token 0 turned into a two-digit month by
            // mes2str; tokens 4 to 6 become the end the same way; token 3 is not used.
            this.cboPeriodos.ElementoSeleccionado += new EventHandler((s, a) =>
            {
                string extra = "";
                extra = ((ConsultaGenerica)this.cboPeriodos.SelectedItem).Extra;
                if (extra.Trim().Length > 0)
                {
                    var items = extra.Split(' ');
                    if (items.Length > 1)
                    {
                        this.txtFini.Text = this.mes2str(items.GetValue(0).ToString()) + "/" + items.GetValue (1).ToString() + "/" + items.GetValue(2).ToString();
                        this.txtFFin.Text = this.mes2str(items.GetValue(4).ToString()) + "/" + items.GetValue(5).ToString() + "/" + items.GetValue(6).ToString();                             
                    }
                }
                BuscarSolicitudes();
                this.cboEmpleado.Foco(0);
            });
            // Moving past the notify-user field opens the generic-information capture.
            this.cboUsuarioNotifica.OnControlAdelante += new EventHandler((s, a) =>
            {
                txtInformacionGenerica.MostrarInformarcionGenerica();
            });

            // The capture control passes the accepted InformacionGenerica as the sender; it is
            // stored on the current request before focus moves to Save.
            txtInformacionGenerica.Aceptar_Click  += new EventHandler((s, a) => 
            {
                this.SolicitudActual.InformacionGenerica = (InformacionGenerica)s;
                btnGuardar.Foco(0);
            });
            // Before the capture opens it gets the request's existing information, or a new empty
            // InformacionGenerica when there is none yet.
            txtInformacionGenerica.AntesAbrirCaptura += new EventHandler((s, a) => 
                {
                    txtInformacionGenerica.EntidadInformacionGenerica = this.SolicitudActual.InformacionGenerica;
                    if(this.SolicitudActual.InformacionGenerica  ==  null )
                    {
                        this.txtInformacionGenerica.EntidadInformacionGenerica = new InformacionGenerica();
                    }
                });

            // Marking the press as handled stops it from bubbling to parent elements; the save
            // itself runs on the button release below.
            btnGuardar.MouseLeftButtonDown += new MouseButtonEventHandler((s, a) => 
            {
                a.Handled = true;
            });
            btnGuardar.MouseLeftButtonUp += new MouseButtonEventHandler((s, a) =>
            {
                MetodoGuardar();
            });

            // Must come before any handler reads SolicitudActual, since the getter casts the
            // DataContext and every handler writes into it.
            this.SolicitudActual = new SolicitudIncidencia();
            // Copies the typed code and its label into the request only when the combo text is
            // numeric; MetodoGuardar later replaces Incidencia with an object carrying only the
            // Id.
            this.cboIncidencia.ElementoSeleccionado += new EventHandler((s, a) => 
                {
                    int i = 0;
                    if (int.TryParse(this.cboIncidencia.Text , out i))
                    {
                        this.SolicitudActual.Incidencia.Clave = i ;
                        this.SolicitudActual.Incidencia.Nombre = this.cboIncidencia.EtiquetaDerecha;
                    }
                });
            
        }

        void Incidencias_Loaded(object sender, RoutedEventArgs e)
        {
            // PaginaBase is found by walking up the visual tree; if no parent page is found, no
            // combos are loaded and no print handler is attached.
            if (!_loaded)
            {
                if (PaginaBase != null)
                    PaginaBase.RequestManager.FormComplete += new EventHandler((s, a) =>
                    {
                        var filtro = "";

                        // Level 2 sees the employees it supervises for vacations or incidences;
                        // level 1 sees only its own Clave; level 3 sees every user. Any other
                        // level leaves the filter empty.
                        if (iNivelUser == 2)
                            filtro = "entidad.Clave in (select user.Clave from Usuario as user where user.SupervisorVacaciones1 = " + _principal.Usuario.Id + " or user.SupervisorVacaciones2 = " + _principal.Usuario.Id + " or user.SupervisorIncidencias1 = " + _principal.Usuario.Id + " or user.SupervisorIncidencias2 = " + _principal.Usuario.Id + ")";

                        if (iNivelUser == 1)
                            filtro = "entidad.Clave in (" + _principal.Usuario.Clave + ")";

                        if (iNivelUser == 3)
                            filtro = "entidad.Clave in ( Select user.Clave from Usuario as user )";

                        // The reloads are nested so each starts after the previous finishes:
                        // periods, then employees, then incidence types. The level-1 employee text
                        // can only be set once the employee list has arrived.
                        cboPeriodos.Recargar("",
                            new EventHandler((sssss, aaaaa) =>
                            {
                                //Recargar el cboPeriodo

                                cboEmpleado.Recargar(filtro,
                                    new EventHandler((ssss, aaaa) =>
                                    {
                                        //Recargar el cboEmpleados
                                        if (iNivelUser == 1)
                                            cboEmpleado.Text = _principal.Usuario.Clave.ToString();

                                        // Incidence types are limited to those tied to the user's
                                        // profile id.
                                        cboIncidencia.Recargar("entidad.idPerfil = " + _principal.Usuario.Perfil.Id ,
                                            new EventHandler((sss, aaa) =>
                                            {
                                                //Recargar el cboIncidencias
                                                PaginaBase.EsCatalogo = false;
                                                // The last callback turns the host page into a
                                                // non-catalog page, hides its button bar and points
                                                // its print button at the incidence print popup.
                                                PaginaBase.ObtenerBarraBotones().Visibility = Visibility.Collapsed;
                                                PaginaBase.btnImprimir_onClick += new EventHandler((ss, aa) =>
                                                    {
                                                        PopupImpresionIncidencias vacPop = new PopupImpresionIncidencias (_principal.Usuario.Clave, _principal.Usuario.Perfil.Nivel);
                                                        vacPop.Show();
                                                    });
                                                this.cboPeriodos.Foco(0);
                                            }), null, "esAnual,formaCaptura");

                                    }), null, "0");


                            }), null, "Inicio,Fin");

                        // Recipients of the notification are users whose profile level is above 1;
                        // this reload runs alongside the period chain, not after it.
                        var filtroAllUsers = "";

                        filtroAllUsers = "entidad.Clave in (select user.Clave from Usuario as user where user.Perfil.Nivel > 1) ";

                        cboUsuarioNotifica.Recargar(filtroAllUsers,
                            new EventHandler((ssssss, aaaaaa) =>
                            {
                            }), null, "0");

                    });


                _loaded = true;
            }

        }       
        private void gridIncidencias_HipervinculoCeldaClic(object sender, EventArgs e)
        {
            // The sender is an object array holding the 1-based row and the column.
            int fila =(int)((object[])sender)[0];
            int columna = (int)((object[])sender)[1];

            // The 1-based row is shifted down by one to index the grid's data list; row 1 maps to
            // element 0.
            var s = ((ListaSolicitudIncidencia)gridIncidencias.ObtenerListaDatos())[fila - 1];

            gridIncidencias.SeleccionarRenglon(fila, false, false, false, false, true);


            // Only column 5 does anything beyond selecting the row: it asks for confirmation and
            // then deletes.
            switch (columna)
            {
                case 5:

                    var str = string.Format("¿Desea eliminar la Notificación?");
                    CajaAlerta.Mostrar(str, enumTipoAlerta.Pregunta, enumTipoSecuenciaBotones.AceptarCancelar,
                        new EventHandler((ss, aa) =>
                            {
                                var res = (enumTipoBotonAlerta)ss;
                                if (res == enumTipoBotonAlerta.Aceptar)
                                {
                                    AjaxRequest ajax = new AjaxRequest();
                                    ajax.Uri = "Configuracion/EliminarIncidencia";
                                    ajax.Params = new Dictionary<string, object> { { "idIncidencia", s.Id } };
                                    // The grid is reloaded when the delete response arrives,
                                    // without checking the server's result.
                                    ajax.AjaxResponse = new UploadStringCompletedEventHandler((sss, aaa) =>
                                        {
                                            BuscarSolicitudes();
                                        });
                                    ajax.Request();
                                }

                            }));
                    break;
            }
        }

        private void gridIncidencias_AntesDibujarCelda(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Turns a Spanish three-letter month abbreviation into its two-digit number, for example
        /// "Ago" into "08"; any other text gives an empty string.
        /// </summary>
        private String mes2str(string mes)
        {
            String retorno = "";
            switch (mes)
            {
                case "Ene":
                    retorno = "01";
                    break;
                case "Feb":
                    retorno = "02";
                    break;
                case "Mar":
                    retorno = "03";
                    break;
                case "Abr":
                    retorno = "04";
                    break;
                case "May":
                    retorno = "05";
                    break;
                case "Jun":
                    retorno = "06";
                    break;
                case "Jul":
                    retorno = "07";
                    break;
                case "Ago":
                    retorno = "08";
                    break;
                case "Sep":
                    retorno = "09";
                    break;
                case "Oct":
                    retorno = "10";
                    break;
                case "Nov":
                    retorno = "11";
                    break;
                case "Dic":
                    retorno = "12";
                    break;

            }
            return retorno;
        }            
        /// <summary>
        /// Fills the remaining fields of SolicitudActual from the combos, posts it, and on success
        /// starts a new empty request.
        /// </summary>
        private void MetodoGuardar()
        {
            int iIncidencia = 0;
            int iEmpleado = 0;

            if (!_guardando)
            {
                // A non-numeric incidence text leaves the Id at 0.
                int.TryParse(this.cboIncidencia.Text, out iIncidencia);
                this.SolicitudActual.Incidencia = new Incidencia() { Id = iIncidencia };

                int.TryParse(this.cboEmpleado.Text, out iEmpleado);  
                // An empty or non-numeric employee number gives 0, so the save stops here with a
                // message and refocuses the employee field.
                if (iEmpleado <= 0)
                {
                    var strMensaje = string.Format("Debe indicar el número de Empleado de la notificación.");
                    CajaAlerta.Mostrar(strMensaje, enumTipoAlerta.Informacion, enumTipoSecuenciaBotones.Aceptar, new EventHandler((ss, aa) =>
                    {
                        this.cboEmpleado.Foco(100);
                    }));
                    return;
                }
                // Expects InformacionGenerica and its CodigoPersona to be present on the request,
                // as set through the generic-information capture.
                this.SolicitudActual.InformacionGenerica.CodigoPersona.Id = iEmpleado;
                this.SolicitudActual.UsuarioNotificar = new UsuarioDTO() { Id = this.cboUsuarioNotifica.SelectedId };

                this.SolicitudActual.Periodo = this.cboPeriodos.SelectedId;
                // When the incidence's form of capture disables the date, a fixed placeholder date
                // is sent in its place.
                if (txtFecha.IsEnabled == false)
                    this.SolicitudActual.Fecha = new DateTime(1900,1,1);
                this.SolicitudActual.Estado = EnumEstadoSolicitudIncidencia.EnProceso;
                this.SolicitudActual.UsuarioAlta = new UsuarioDTO() { Id = this._idUsuarioAlta };
                                
                // The flag and busy indicator are set just before the request so a second click
                // cannot send a duplicate.
                _guardando = true;
                busy_incidencias.IsBusy = true;
                var data = JsonManager.ConvertObjectToJSON(this.SolicitudActual);
                AjaxRequest ajax = new AjaxRequest();
                ajax.Uri = "Configuracion/GuardarActualizarIncidenciaSinNotoficacion";
                // The JSON body is Base64-encoded; esAnual and formaCaptura come from the last
                // incidence selection, not from the request object.
                ajax.Params = new Dictionary<string, object> { { "objEntity", Security.Base64Encode(data) }, { "esAnual", this._esAnual }, { "formaCaptura", this._formaCaptura } };
                ajax.AjaxResponse = new UploadStringCompletedEventHandler((s, a) =>
                {
                    // Cleared before the result is read, so the user can save again on success or
                    // failure.
                    _guardando = false;
                    var res = (ServerResult)JsonManager.ConvertJsonToObject(typeof(ServerResult), a.Result);

                    if (res.success)
                    {
                        // A new request rebinds the form to empty values, ready for the next
                        // capture.
                        this.SolicitudActual = new SolicitudIncidencia();
                        // For the Empleado level the first employee item is selected before
                        // SelectedId is cleared.
                        if (iNivelUser == (int)EnumNivel.Empleado)
                        {
                            cboEmpleado.SeleccionarPrimerItem();
                        }

                        this.cboEmpleado.Foco(0);
                        this.cboEmpleado.SelectedId = 0;
                        BuscarSolicitudes();
                        busy_incidencias.IsBusy = false;
                    }
                    else
                    {
                        if (iNivelUser == (int)EnumNivel.Empleado)
                        {
                            cboEmpleado.SeleccionarPrimerItem();
                            this.cboEmpleado.SelectedId = 0;
                        }

                        // On failure the request is kept as it was, so the user can correct it and
                        // save again.
                        var strMensaje = res.message;
                        CajaAlerta.Mostrar(strMensaje, enumTipoAlerta.Informacion, enumTipoSecuenciaBotones.Aceptar, new EventHandler((ss, aa) =>
                        {
                            this.cboEmpleado.Foco(0);
                        }));
                        busy_incidencias.IsBusy = false;


                    }
                });
                ajax.Request();
            }

        }
        /// <summary>
        /// Loads the in-process requests for the selected period into the grid.
        /// </summary>
        private void BuscarSolicitudes()
        {
            busy_incidencias.IsBusy = true;
            _periodoId = this.cboPeriodos.SelectedId;
            // The incidence code is parsed into _incidenciaId, while the query sends incidence 0.
            int.TryParse(this.cboIncidencia.Text, out this._incidenciaId);
            AjaxRequest ajax = new AjaxRequest();
            ajax.Uri = "Configuracion/ObtenerIncidenciasUsuarioPeriodo";
            ajax.Params = new Dictionary<string, object> { { "periodo", this._periodoId }, { "incidencia", 0 }, { "estatus", (int)EnumEstadoSolicitudIncidencia.EnProceso } };
            ajax.AjaxResponse = new UploadStringCompletedEventHandler((s, a) =>
            {
                // An empty response leaves the grid as it was; the busy indicator is cleared in
                // both cases.
                if (!string.IsNullOrEmpty(a.Result))
                {
                    var ser = (ListaSolicitudIncidencia)JsonManager.ConvertJsonToObject(typeof(ListaSolicitudIncidencia), a.Result);
                    gridIncidencias.FuenteDatos = ser;
                    
                    if (iNivelUser == (int)EnumNivel.Empleado)
                    {
                        cboEmpleado.Foco(500);
                    }
                    busy_incidencias.IsBusy = false;
                }
                busy_incidencias.IsBusy = false;
            });
            ajax.Request();
        }       
        /// <summary>
        /// Looked up again on every access by walking up the parent chain to the nearest
        /// PaginaBase.
        /// </summary>
        private PaginaBase PaginaBase { get { return (PaginaBase)VelleLio.Silverlight.Controls.AdministradorPersistencia.ObtenerPadre(typeof(PaginaBase), this); } }
        /// <summary>
        /// Stored as the DataContext of LayoutRoot_Fuente, so replacing it refreshes every bound
        /// field of the form.
        /// </summary>
        public SolicitudIncidencia SolicitudActual
        { get { return (SolicitudIncidencia)this.LayoutRoot_Fuente.DataContext; } set { this.LayoutRoot_Fuente.DataContext = value; } }

        public Principal Principal { get { return _principal; } set { _principal = value; } }

        private void PaginaBase_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void txtFini_Loaded(object sender, RoutedEventArgs e)
        {

        }
    }    
}
