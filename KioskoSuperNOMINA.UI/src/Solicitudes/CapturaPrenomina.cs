/*
 * Captures payroll incidence requests for one period and one incidence type through an editable
 * grid, saving each row to the server as it is finished. When the page first loads, it builds an
 * employee filter from the user's level, then loads the periods and after that the incidences, and
 * only then enables the grid. Confirming an incidence parses its Extra text into _esAnual and
 * _formaCaptura and reloads the rows through BuscarSolicitudes. Grid events check the employee and
 * the quantity and then call MetodoGuardar, which fills SolicitudActual, posts it, and reloads the
 * grid. The _guardando flag allows only one save request at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Browser;

using VelleLio.Silverlight.Controls;
using VelleLio.Silverlight.Controls.Core;
using VelleLio.Silverlight.Base;
using KioskoSuperNOMINA.UI.Core;
using KioskoSuperNOMINA.UI.Catalagos;
using KioskoSuperNOMINA.UI.Home;

namespace KioskoSuperNOMINA.UI.Solicitudes {
    public partial class CapturaPrenomina : PaginaBase {
        /// <summary>
        /// Guards Incidencias_Loaded so its one-time wiring runs once, because a Silverlight
        /// element's Loaded event can fire each time it re-enters the visual tree.
        /// </summary>
        private bool _loaded;
        //Representa el estado del _guardado
        private bool _guardando;
        /// <summary>
        /// Set from the selected incidence's Extra text and sent with every save; a _formaCaptura
        /// value below 4 also disables and clears the date column when a row edit starts.
        /// </summary>
        private int _esAnual;
        private int _formaCaptura;
        /// <summary>
        /// The profile level read at construction; Incidencias_Loaded builds a filter only for
        /// levels 1, 2 and 3, and any other level leaves the employee filter empty.
        /// </summary>
        int iNivelUser;
        /// <summary>
        /// Both are captured at the start of each BuscarSolicitudes call and sent as query
        /// parameters; _incidenciaId stays 0 when the incidence combo text is not numeric.
        /// </summary>
        private int _periodoId;
        private int _incidenciaId;
        /// <summary>
        /// Copied once from the session user and stamped as UsuarioAlta on every request that
        /// MetodoGuardar sends.
        /// </summary>
        private int _idUsuarioAlta;
        private int _iFormaCaptura = 0;
        private KioskoSuperNOMINA.UI.Home.Principal _principal;
        /// <summary>
        /// Row position remembered before a deletion, so the same index can be selected again once
        /// the list has reloaded.
        /// </summary>
        private int _indice;
        /// <summary>
        /// Employee query text that is passed to the grid's employee combo at every row edit start;
        /// it stays empty until FormComplete has fired.
        /// </summary>
        private string filtroEmpleados = "";
        
        /// <summary>
        /// Representa la Pagina base de la aplicación que funciona como controlador
        /// </summary>
        private PaginaBase PaginaBase { 
            // Walks up from this control to the enclosing PaginaBase on every access instead of
            // caching it; Incidencias_Loaded checks the result for null before wiring events to
            // it.
            get {
                return (PaginaBase)AdministradorPersistencia.ObtenerPadre(typeof(PaginaBase), this, "");
            } 
        }

        /// <summary>
        /// Representa la solicitud utilizada en la captura de las incidencias
        /// </summary>
        public SolicitudIncidencia SolicitudActual {
            // The request lives in LayoutRoot_Fuente's DataContext, so bindings under that root
            // show and edit the same object that MetodoGuardar serializes.
            get { return (SolicitudIncidencia)LayoutRoot_Fuente.DataContext; }
            set { LayoutRoot_Fuente.DataContext = value; }
        }

        #region Properties
        /// <summary>
        /// Representa la vista principal del proyecto
        /// </summary>
        public KioskoSuperNOMINA.UI.Home.Principal Principal {
            get { return _principal; }
            set { _principal = value; }
        }
        #endregion
                                
        /// <summary>
        /// Contructor de la clase la cual recibe como parametro principal la Vista Principal del Proyecto
        /// </summary>
        /// <param name="Principal">Propiedad de referencia de la vista principal</param>
        public CapturaPrenomina(KioskoSuperNOMINA.UI.Home.Principal Principal) {
            InitializeComponent();
            _principal = Principal;
            _guardando = false;

            // The Principal passed in must already carry a Usuario with a Perfil; both values are
            // read once here and then reused for filters and saves.
            _idUsuarioAlta = _principal.Usuario.Id;
            Loaded += new RoutedEventHandler(Incidencias_Loaded);
            iNivelUser = _principal.Usuario.Perfil.Nivel;

            // Tells the grid which entity and list types to create for its rows and data source.
            gridIncidencias.TipoEntidadCaptura = typeof(SolicitudIncidencia);
            gridIncidencias.TipoEntidadCapturaLista = typeof(ListaSolicitudIncidencia);
            gridIncidencias.FinEdicionRenglon += gridIncidencias_FinEdicionRenglon;
            gridIncidencias.FinEdicionCelda += gridIncidencias_FinEdicionCelda;
            gridIncidencias.InicioEdicion += gridIncidencias_InicioEdicion;
            gridIncidencias.AntesEliminarRegistro += new EventHandler(gridIncidencias_AntesEliminarRegistro);

            // Runs when the user moves forward from the incidence combo; a SelectedId of 0 counts
            // as no incidence and only raises the alert.
            cboIncidencia.OnControlAdelante +=(s,a) =>{
                string strextra = "";
                //Si la extra trae la forma de Captura y si es anual la extraigo
                if (cboIncidencia.SelectedId != 0)
                {
                    strextra = ((ConsultaGenerica)cboIncidencia.SelectedItem).Extra;
                    if (strextra.Trim().Length > 0)
                    {
                        // The Extra text is split on single spaces, and at least two tokens are
                        // needed. For example, "1 5" gives _esAnual = 1 and _formaCaptura = 5.
                        // With fewer tokens, the values from the previous incidence are kept.
                        var forma = strextra.Split(' ');
                        if (forma.Length > 1){
                            _esAnual = (forma.GetValue(0).ToString() == "1" ? 1 : 0);
                            // TryParse writes 0 into _formaCaptura when the second token is not an
                            // integer, and 0 then disables the date column.
                            int.TryParse(forma.GetValue(1).ToString(), out _formaCaptura);
                        }
                    }
                    // After reloading, selects the index equal to the row count, which is one past
                    // the last zero-based existing row.
                    this.BuscarSolicitudes((ss, aa) => {
                        ListaSolicitudIncidencia lista = (ListaSolicitudIncidencia)gridIncidencias.FuenteDatos;
                        gridIncidencias.SeleccionarRenglon(lista.Count, false, false, false, false, true);
                    });

                }
                else
                {
                    CajaAlerta.Mostrar(string.Format("Debe indicar el número de incidencia, por favor verifique.") 
                                        , enumTipoAlerta.Critica
                                        , enumTipoSecuenciaBotones.Aceptar
                                        , (ss, aa) => { cboIncidencia.Foco(1); });
                }
            
            };

            // Turns the period's Extra text into start and end dates as day/month/year. Tokens 0
            // to 2 hold the start as month abbreviation, day and year, and tokens 4 to 6 hold the
            // end; token 3 is skipped. For example, "Feb 16 YYYY x Feb 28 YYYY" gives "16/02/YYYY"
            // and "28/02/YYYY".
            cboPeriodos.ElementoSeleccionado += (s, a) =>
            {
                // Obtengo el inicio y fin del rango de fechas
                string strextra = "";
                strextra = ((ConsultaGenerica)cboPeriodos.SelectedItem).Extra;
                // Double spaces are collapsed once, so padded days such as "Feb  1" still split
                // into the expected token positions.
                strextra = strextra.Replace("  ", " ");
                if (strextra.Trim().Length > 0)
                {                  
                    var fechas = strextra.Split(' ');
                    if (fechas.Length > 1)
                    {
                        txtFini.Text = fechas.GetValue(1).ToString() + "/" + mes2str(fechas.GetValue(0).ToString()) + "/" + fechas.GetValue(2).ToString();
                        txtFFin.Text = fechas.GetValue(5).ToString() + "/" + mes2str(fechas.GetValue(4).ToString()) + "/" + fechas.GetValue(6).ToString();                        
                    }                    
                }
            };

            // The popup passes the edited InformacionGenerica as sender, and it is stored on the
            // current request.
            txtInformacionGenerica.Aceptar_Click += (s, a) =>
            {
                ((SolicitudIncidencia)LayoutRoot_Fuente.DataContext).InformacionGenerica = (InformacionGenerica)s;
            };

            // Before the popup opens, it is given the current request's generic information, or a
            // new empty one when the request has none, so the popup never edits null.
            txtInformacionGenerica.AntesAbrirCaptura += (s, a) =>
            {
                txtInformacionGenerica.EntidadInformacionGenerica = ((SolicitudIncidencia)LayoutRoot_Fuente.DataContext).InformacionGenerica;
                if (((SolicitudIncidencia)LayoutRoot_Fuente.DataContext).InformacionGenerica == null)
                {
                    txtInformacionGenerica.EntidadInformacionGenerica = new InformacionGenerica();
                }
            };

            // Assigned before any combo or grid event can fire, because the handlers cast the
            // DataContext without checking it for null.
            SolicitudActual = new SolicitudIncidencia();

            // Numeric combo text is copied into Incidencia.Clave and the right-hand label into
            // Nombre; non-numeric text leaves both unchanged. MetodoGuardar later replaces the
            // whole Incidencia with one that holds only the Id.
            cboIncidencia.ElementoSeleccionado += (sender, e) =>
            {                
                int iIncidencia;
                if (int.TryParse(cboIncidencia.Text, out iIncidencia))
                {
                    this.SolicitudActual.Incidencia.Clave = iIncidencia;
                    this.SolicitudActual.Incidencia.Nombre = cboIncidencia.EtiquetaDerecha;
                }
            };            
        }
                       
        /// <summary>
        /// The sender is the row entity that is about to be removed. Its Id is sent to the server,
        /// and after the reply the list reloads and the index saved here is selected again.
        /// </summary>
        void gridIncidencias_AntesEliminarRegistro(object sender, EventArgs e)
        {
            this._indice = gridIncidencias.IndiceSeleccionado;
            SolicitudIncidencia incidencia = (SolicitudIncidencia)sender;
            new AjaxRequest() { Uri = "Configuracion/EliminarIncidencia", Params = new Dictionary<string, object>() { {"idIncidencia",incidencia.Id} },
                AjaxResponse = (sss, aaa) =>
                {
                             BuscarSolicitudes((ss, aa) =>
                             {
                                 gridIncidencias.SeleccionarRenglon(this._indice, false, false, false, false, true);
                             });
                }
            }.Request();
        }

        /// <summary>
        /// Prepares the editors each time a row edit starts. Column 5 is the date, 1 the employee
        /// and 3 the period.
        /// </summary>
        void gridIncidencias_InicioEdicion(object sender, EventArgs e) {
            ctrlFecha ctrlFecha = (ctrlFecha)gridIncidencias.ObtenerControlColumna(5);
            if(_formaCaptura < 4)
            {
                // When _formaCaptura is below 4, the date is cleared as well as disabled, so a
                // date from an earlier row is not carried into this one.
                ctrlFecha.IsEnabled = false;
                ctrlFecha.Text = "";
            }else
            {
                ctrlFecha.IsEnabled = true;
            }
            ComboText cboEmpleado = (ComboText)gridIncidencias.ObtenerControlColumna(1);
            // The employee list is reloaded with the level-based filter on every edit, so it
            // follows the filter that was set at load time.
            cboEmpleado.Recargar(this.filtroEmpleados, (ssss, aaaa) =>{}, null, "0");

            ComboText cboPeriodo = (ComboText)gridIncidencias.ObtenerControlColumna(3);
            cboPeriodo.SelectedId = 4; // Siempre mandamos La segunda quincena fija
            cboPeriodo.IsEnabled = false;
        }
        /// <summary>
        /// The sender is an object array whose element 1 is the index of the column just left; only
        /// column 1 (employee) and column 4 (quantity) are handled.
        /// </summary>
        void gridIncidencias_FinEdicionCelda(object sender, EventArgs e) {
            int idEmpleado = 0;
            int iIndice = Convert.ToInt32(((object[])sender)[1]);
            CajaTexto txtCantidad = (CajaTexto)this.gridIncidencias.ObtenerControlColumna(4);

            switch (iIndice)
            {
                case 1://Columna del empleado
                    ComboText cbo = (ComboText)gridIncidencias.ObtenerControlColumna(1);
                    if (cbo.SelectedId != 0)
                    {
                        //Obtengo el empleado seleccionado y lo pongo en el label derecho
                        ConsultaGenerica empleado = cbo.SelectedItem;
                        Etiqueta ctrlLabelIzq = (Etiqueta)gridIncidencias.ObtenerControlColumna(2);
                        // The employee's name goes into the label in column 2 and into
                        // SolicitudActual's person data. This needs
                        // SolicitudActual.InformacionGenerica to be set already, and Int32.Parse
                        // throws if the combo text is not an integer.
                        ctrlLabelIzq.Text = empleado.Nombre;
                        SolicitudActual.InformacionGenerica.CodigoPersona.Nombre = empleado.Nombre;
                        SolicitudActual.InformacionGenerica.CodigoPersona.Id = Int32.Parse(cbo.Text);
                    }
                    else
                    {
                        CajaAlerta.Mostrar(string.Format("Debe indicar el número de trabajador, por favor verifique."),
                                            enumTipoAlerta.Critica,
                                            enumTipoSecuenciaBotones.Aceptar,
                                            (ss,aa) => { cbo.Foco(1); });
                        return;
                    }

                    //Antes de seguir vamos a validar que el empleado no fue capturado antes
                    int.TryParse(cbo.Text, out idEmpleado);
                    // The duplicate check runs only when the checkbox is ticked. It compares each
                    // loaded row's person Clave with the typed number and stops at the first
                    // match, so at most one prompt is shown.
                    if (chkDuplicado.IsChecked)
                    {
                        ListaSolicitudIncidencia lista = (ListaSolicitudIncidencia)gridIncidencias.FuenteDatos;
                        foreach (SolicitudIncidencia solicitud in lista)
                        {
                            if (solicitud.InformacionGenerica.CodigoPersona.Clave == idEmpleado)
                            {
                                CajaAlerta.Mostrar(string.Format("El empleado ya fue capturado para este concepto, ¿ desea continuar ?.")
                                                  ,enumTipoAlerta.Critica
                                                  ,enumTipoSecuenciaBotones.AceptarCancelar
                                                  ,(ss,aa) =>{ 
                                                      // Cancel returns focus to the employee column and
                                                      // Accept moves on to the quantity, so a duplicate
                                                      // can still be captured on purpose.
                                                      enumTipoBotonAlerta btn = (enumTipoBotonAlerta)ss;
                                                      if (btn == enumTipoBotonAlerta.Cancelar){
                                                          cbo.Foco(1);
                                                      }else{
                                                          txtCantidad.Focus();
                                                      }
                                                  });
                                return; 
                            }// valido si es el empleado
                        }//Fin Foreach
                    }
                    break; // Caso 1
                case 4:
                    {
                        // An empty quantity counts as 0, and decimal.Parse throws on text that is
                        // not numeric. A value of 0 or less keeps the focus on the quantity
                        // column.
                        decimal q = string.IsNullOrEmpty(txtCantidad.Text) ? 0 : decimal.Parse(txtCantidad.Text);
                        if (q <= 0)
                        {
                            txtCantidad.Foco(1);
                        }
                        ctrlFecha ctrlFecha = (ctrlFecha)this.gridIncidencias.ObtenerControlColumna(5);   
                        // When the date column is disabled, the quantity is the last editable
                        // column, so the row edit is finalized from here.
                        if (ctrlFecha.IsEnabled == false)
                        {
                            gridIncidencias.FinalizarEdicionRenglon(true);       
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Finishes a row: it requires an employee, writes the employee into the selected grid
        /// item, checks the quantity and then saves. Each failed check returns before MetodoGuardar
        /// is called.
        /// </summary>
        void gridIncidencias_FinEdicionRenglon(object sender, EventArgs e) {
            
            ComboText cbo = (ComboText)gridIncidencias.ObtenerControlColumna(1);
            if (cbo.SelectedId == 0)
            {
                CajaAlerta.Mostrar(string.Format("Debe indicar el número de trabajador, por favor verifique."),
                                    enumTipoAlerta.Critica,
                                    enumTipoSecuenciaBotones.Aceptar,
                                    (ss, aa) => { cbo.Foco(1); });
                return;
            }

            ConsultaGenerica empleado = cbo.SelectedItem;
            // The selected item may have no InformacionGenerica yet, so one is created around the
            // person. Otherwise only CodigoPersona is replaced, and the rest of the generic
            // information is kept.
            if (((SolicitudIncidencia)gridIncidencias.ItemSeleccionado).InformacionGenerica == null)
            {
                ((SolicitudIncidencia)gridIncidencias.ItemSeleccionado).InformacionGenerica = new InformacionGenerica()
                {
                    CodigoPersona = new UsuarioDTO()
                    {
                        Id = empleado.Id, Clave = Int32.Parse(empleado.Clave), Nombre = empleado.Nombre
                    }
                };
            }
            else
            {
                ((SolicitudIncidencia)gridIncidencias.ItemSeleccionado).InformacionGenerica.CodigoPersona = 
                    new UsuarioDTO(){Id = empleado.Id, Clave = Int32.Parse(empleado.Clave), Nombre = empleado.Nombre};
            }

            
            // Validaciones Finales
            CajaTexto txtCantidad  = (CajaTexto)this.gridIncidencias.ObtenerControlColumna(4);            
            decimal q = string.IsNullOrEmpty(txtCantidad.Text) ? 0 : decimal.Parse(txtCantidad.Text);
            if(q <= 0)
            {
                // CancelarEdicion stays true while the alert is open and is reset in the alert's
                // callback after focus returns to the quantity.
                this.gridIncidencias.CancelarEdicion = true;
                CajaAlerta.Mostrar("Debe de indicar la cantidad.", enumTipoAlerta.Informacion, enumTipoSecuenciaBotones.Aceptar, (ss, aa) => { txtCantidad.Foco(1); this.gridIncidencias.CancelarEdicion = false; });
                return;
            }
            
            ctrlFecha ctrlFecha = (ctrlFecha)this.gridIncidencias.ObtenerControlColumna(5);
            // Fecha can be null when the date column is disabled; MetodoGuardar then leaves
            // SolicitudActual.FechaInicio as it was.
            DateTime? fechaincidencia = ctrlFecha.Fecha;

            int idEmpleado = 0;
            int.TryParse(cbo.Text, out idEmpleado);
            
            // The values are passed explicitly because MetodoGuardar writes them into
            // SolicitudActual, not into the grid item that was updated above.
            MetodoGuardar(idEmpleado, q, fechaincidencia);
        }
                           
        /// <summary>
        /// Runs once. It starts the grid with an empty list and keeps it disabled until periods and
        /// incidences have loaded, and the rest of the setup waits for the page's FormComplete
        /// event. If PaginaBase is null, nothing is wired, and the grid stays disabled with the
        /// busy indicator on.
        /// </summary>
        private void Incidencias_Loaded(object sender, RoutedEventArgs e) {
            if (!_loaded) {
                busy_incidencias.IsBusy = true;
                gridIncidencias.FuenteDatos = new ListaSolicitudIncidencia();
                gridIncidencias.Habilitar = false;
                 if (PaginaBase != null){

                    PaginaBase.RequestManager.FormComplete += (s, a) =>{

                        // Las condiciones para filtrar empleados son diferentes según el nivel de acceso del usuario
                        string filtroEmpleados = "";

                        // Level 2 sees employees whose vacation or incidence supervisor fields
                        // hold the current user's Id, level 1 only the user's own Clave, and level
                        // 3 every user.
                        if(iNivelUser == 2)
                        {
                            filtroEmpleados = "entidad.Clave in (select user.Clave from Usuario as user where user.SupervisorVacaciones1 = " + 
                                this._principal.Usuario.Id + " or user.SupervisorVacaciones2 = " + this._principal.Usuario.Id + 
                                " or user.SupervisorIncidencias1 = " + this._principal.Usuario.Id + 
                                " or user.SupervisorIncidencias2 = " + this._principal.Usuario.Id + ")";
                        }
                        if(iNivelUser == 1)
                        {
                            filtroEmpleados = "entidad.Clave in (" + this._principal.Usuario.Clave + ")";
                        }
                        if(iNivelUser == 3)
                        {
                            filtroEmpleados = "entidad.Clave in ( Select user.Clave from Usuario as user )";
                        }

                        // The local variable with the same name hides the field, so only this
                        // assignment makes the filter visible to gridIncidencias_InicioEdicion.
                        this.filtroEmpleados = filtroEmpleados;

                        // Only active periods are loaded, and the last one in the list is
                        // selected. Incidences load only inside this callback, so a period is
                        // always chosen first.
                        cboPeriodos.Recargar("entidad.Activo = 1", (sssss, aaaaa) => {
                                /*Establecer el ultimo elemento de la lista*/
                                if (cboPeriodos.ListaItems.Count > 0)
                                {
                                    cboPeriodos.SelectedId = cboPeriodos.ListaItems[cboPeriodos.ListaItems.Count - 1].Id;
                                }
                                //Sólo se pueden utilizar las incidencias correspondientes al perfil del usuario
                                cboIncidencia.Recargar("entidad.idPerfil = " + this._principal.Usuario.Perfil.Id, (sss, aaa) => {
                                        gridIncidencias.Habilitar = true;
                                        PaginaBase.EsCatalogo = false;
                                        PaginaBase.ObtenerBarraBotones().Visibility = Visibility.Collapsed;
                                        // The print button opens the incidence print popup with
                                        // the user's Clave and profile level.
                                        PaginaBase.btnImprimir_onClick += (ss, aa) =>
                                        {
                                            PopupImpresionIncidencias popup = new PopupImpresionIncidencias(_principal.Usuario.Clave,
                                                _principal.Usuario.Perfil.Nivel);
                                            popup.Show();                                     
                                        };
                                        busy_incidencias.IsBusy = false;
                                        cboPeriodos.Foco(0);
                                }, null, "esAnual,formaCaptura");
                        }, null, "Inicio,Fin");
                    };
                }
                _loaded = true;
            }
        }

        /// <summary>
        /// Maps a three-letter Spanish month abbreviation to its two-digit number, for example
        /// "Ago" to "08". Any other text, including different capitalization, returns an empty
        /// string.
        /// </summary>
        private string mes2str(string mes)
        {
            string retorno = "";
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
        /// Fills SolicitudActual from the header combos and the given values, then posts it as
        /// Base64-encoded JSON together with _esAnual and _formaCaptura. While _guardando is true,
        /// further calls do nothing, so a row finished twice sends only one request.
        /// </summary>
        private void MetodoGuardar(int p_iEmp, decimal p_uni, DateTime? fechainicio)
        {            
            int idIncidencia = 0, idEmpleado = 0;
            idEmpleado = p_iEmp;

            if (!_guardando)
            {
                // The incidence Id comes from the combo text and is 0 when that text is not
                // numeric.
                int.TryParse(cboIncidencia.Text, out idIncidencia);
                this.SolicitudActual.Incidencia = new Incidencia() { Id = idIncidencia };
                if (fechainicio != null)
                {
                    this.SolicitudActual.FechaInicio = fechainicio;
                }
                // This needs SolicitudActual.InformacionGenerica.CodigoPersona to exist, as set in
                // gridIncidencias_FinEdicionCelda.
                this.SolicitudActual.InformacionGenerica.CodigoPersona.Id = idEmpleado;

                // The period comes from the header combo, not from the locked period column in the
                // grid.
                this.SolicitudActual.Periodo = cboPeriodos.SelectedId;

                this.SolicitudActual.Cantidad = p_uni;

                // Esto viene de la sesión del usuario que accesa al kiosko
                this.SolicitudActual.UsuarioAlta = new UsuarioDTO() { Id = _idUsuarioAlta };
                
                _guardando = true;
                busy_incidencias.IsBusy = true;

                string JSON = JsonManager.ConvertObjectToJSON(this.SolicitudActual);
                new AjaxRequest()
                {
                    Uri = "Configuracion/GuardarActualizarIncidenciaSinNotoficacion",
                    Params = new Dictionary<string, object>() { { "objEntity", Security.Base64Encode(JSON) },{"esAnual",this._esAnual},{"formaCaptura",this._formaCaptura} },
                    AjaxResponse = (ss, aa) =>
                    {
                        // Reset before the result is checked, so an empty reply still allows the
                        // next save.
                        _guardando = false;
                        if (!string.IsNullOrEmpty(aa.Result))
                        {
                            BuscarSolicitudes((sss,aaa)=> {
                                ListaSolicitudIncidencia lista = (ListaSolicitudIncidencia)gridIncidencias.FuenteDatos;
                                gridIncidencias.SeleccionarRenglon(lista.Count, false, false, false, false, true);
                                // After reloading, editing starts at the index equal to the total
                                // record count, so the user can type the next row straight away.
                                gridIncidencias.IniciarEdicion(gridIncidencias.ObtenerTotalRegistros());
                            });
                            busy_incidencias.IsBusy = false;
                        }
                        else
                        {
                            busy_incidencias.IsBusy = false;
                        }
                    }
                }.Request();
            }//Fin Guardado
        }//Fin Metodo Guardar

        /// <summary>
        /// Loads the requests for the header period and incidence with estatus 0 and replaces the
        /// grid's data source. The busy indicator is cleared and the callback runs only when the
        /// reply is not empty.
        /// </summary>
        private void BuscarSolicitudes(EventHandler callback = null)
        {
            busy_incidencias.IsBusy = true;
            this._periodoId = this.cboPeriodos.SelectedId;
            int.TryParse(this.cboIncidencia.Text, out this._incidenciaId);
            new AjaxRequest()
            {
                Uri = "Configuracion/ObtenerIncidenciasUsuarioPeriodo",
                Params = new Dictionary<string, object>() { { "periodo", this._periodoId }, { "incidencia", this._incidenciaId }, { "estatus", 0 } },
                AjaxResponse = (ss, aa) =>
                {
                    if (!string.IsNullOrEmpty(aa.Result))
                    {
                        ListaSolicitudIncidencia lista = (ListaSolicitudIncidencia)JsonManager.ConvertJsonToObject(typeof(ListaSolicitudIncidencia), aa.Result);
                        gridIncidencias.FuenteDatos = lista;
                        busy_incidencias.IsBusy = false;
                        if (callback != null)
                        {
                            callback(null, new EventArgs());
                        }
                    }
                }
            }.Request();
        }

        private void PaginaBase_Loaded(object sender, RoutedEventArgs e){
        }
        
        private void txtFini_Loaded(object sender, RoutedEventArgs e){

        }

    }
}
