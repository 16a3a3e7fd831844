/*
 * Captures incapacidad requests for one employee, and lists, opens, saves and deletes them through
 * AjaxRequest calls to Configuracion endpoints. The request being edited lives in the DataContext
 * of LayoutRoot_Fuente, exposed as SolicitudActual, so the form's bindings edit it directly and
 * assigning a new instance resets the form. Choosing an employee, by typed clave or an F2 search,
 * goes through AsignarEmpleado, which starts a fresh request and refills the grid. The three
 * combos cascade: the type picks which claves cboControl offers and whether cboSecuela is enabled,
 * and the secuela can narrow them again. Saving posts the request and then resets the form for the
 * same employee.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using VelleLio.Silverlight.Base;
using VelleLio.Silverlight.Controls;
using KioskoSuperNOMINA.UI.Core;
using KioskoSuperNOMINA.UI.Servicios;

namespace KioskoSuperNOMINA.UI.Solicitudes
{
    public partial class Incapacidades : PaginaBase
    {
        /// <summary>
        /// Wires every handler once; the combo rules and the date check all run inside these
        /// lambdas rather than in named methods.
        /// </summary>
        public Incapacidades()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(Incapacidades_Loaded);
            this.gridIncapacidad.HipervinculoCeldaClic += new EventHandler(gridIncidencias_HipervinculoCeldaClic);
            this.gridIncapacidad.RenglonClic += new EventHandler(gridIncidencias_RenglonClic);
            // Runs after each date pick and only warns when the aplicación date is earlier than
            // the expedición date; the date stays as chosen and the empty callback lets any button
            // close the alert.
            this.txtFechaAplicacion.FechaSeleccionada += (s, a) =>
            {
                if (this.txtFechaAplicacion.Fecha < this.txtFecha.Fecha)
                {
                    CajaAlerta.Mostrar("La fecha de aplicación no puede ser menor a la fecha de expedición", enumTipoAlerta.Advertencia, enumTipoSecuenciaBotones.SiNoCancelar, (_a, _s) =>
                    {
                    });
                }
            };

            this.cboTipoIncapacidad.OnControlAdelante += (s, a) =>
            {

            };
            // Id "0" counts as no choice, so it snaps back to the first item. Types 0 to 2 keep
            // cboSecuela off; 0 and 1 offer control claves 1–4, the rest offer 7–9. Example:
            // picking type 4 enables cboSecuela and limits cboControl to claves 7, 8 and 9. Ids
            // outside 0–5 leave both combos unchanged.
            this.cboTipoIncapacidad.ElementoSeleccionado += (s, a) =>
            {

                switch (this.cboTipoIncapacidad.SelectedId.ToString())
                {
                    case "0":
                        this.cboTipoIncapacidad.SeleccionarPrimerItem();
                        this.cboSecuela.IsEnabled = false;
                        this.cboControl.Recargar("entidad.Clave in (1,2,3,4)", null, null, "0");
                        break;
                    case "1":
                        this.cboSecuela.IsEnabled = false;
                        this.cboControl.Recargar("entidad.Clave in (1,2,3,4)", null, null, "0");
                        break;
                    case "2":
                        this.cboSecuela.IsEnabled = false;
                        this.cboControl.Recargar("entidad.Clave in (7,8,9)", null, null, "0");
                        break;
                    case "3":
                    case "4":
                    case "5":
                        this.cboSecuela.IsEnabled = true;
                        this.cboControl.Recargar("entidad.Clave in (7,8,9)", null, null, "0");
                        break;
                }
            
            };

            // Reloads cboControl with its own filter, replacing the one the type set; for example,
            // secuela 4 leaves only clave 6, and 2, 3, 6, 7 or 9 leave only clave 5.
            this.cboSecuela.ElementoSeleccionado += (s, a) =>
            {
                switch (this.cboSecuela.SelectedId.ToString())
                {
                    case "0":
                        this.cboSecuela.SeleccionarPrimerItem();
                        this.cboControl.Recargar("entidad.Clave in (1,2,3,4)", null, null, "0");
                        break;
                    case "1":
                    case "5":
                    case "8":
                        this.cboControl.Recargar("entidad.Clave in (1,2,3,4)", null, null, "0");
                        break;
                    case "2":
                    case "3":
                    case "6":
                    case "7":
                    case "9":
                        this.cboControl.Recargar("entidad.Clave in (5)", null, null, "0");
                        break;
                    case "4":
                        this.cboControl.Recargar("entidad.Clave in (6)", null, null, "0");
                        break;
                }
            };

            // Keeps the "0" placeholder from staying selected by moving to the first real item.
            this.cboControl.ElementoSeleccionado += (s, a) =>
            {
                if (this.cboControl.SelectedId.ToString() == "0")
                {
                    this.cboControl.SeleccionarPrimerItem();
                }
            };

            this.btnGuardar.MouseLeftButtonUp += (s, a) =>
            {
                MetodoGuardar();
            };

            this.txtEmpleado.CajaTexto_KeyDown += new EventHandler<KeyEventArgs>(txtEmpleado_CajaTexto_KeyDown);


            // Gives the bindings an object before any employee is chosen; its Empleado stays unset
            // until AsignarEmpleado replaces the whole request.
            this.SolicitudActual = new SolicitudIncapacidad();

            // The sender is the captured InformacionGenerica; it is stored on the current request
            // and focus moves on to the save button.
            this.txtInformacionGenerica.Aceptar_Click += (s, a) =>
            {

                this.SolicitudActual.InformacionGenerica = (InformacionGenerica)s;
                this.btnGuardar.Foco();
            };

            // Seeds the capture editor with the request's current data, or a new empty instance
            // when there is none, so the editor never opens on null.
            this.txtInformacionGenerica.AntesAbrirCaptura += (s, a) =>
            {
                this.txtInformacionGenerica.EntidadInformacionGenerica = this.SolicitudActual.InformacionGenerica;
                if (this.SolicitudActual.InformacionGenerica == null)
                {
                    this.txtInformacionGenerica.EntidadInformacionGenerica = new InformacionGenerica();
                }
            };

        }



        /// <summary>
        /// Looks up the nearest PaginaBase ancestor on every read; it can be null, which
        /// Incapacidades_Loaded checks.
        /// </summary>
        private PaginaBase PaginaBase
        {
            get
            {
                return (PaginaBase)AdministradorPersistencia.ObtenerPadre(typeof(PaginaBase), this);
            }
        }

        /// <summary>
        /// Set after the first Loaded so the combos load only once even if Loaded fires again.
        /// </summary>
        bool _loaded = false;
        private void Incapacidades_Loaded(object sender, RoutedEventArgs e)
        {
            if (!_loaded)
            {
                if (this.PaginaBase != null)
                {
                    // Each combo reloads only in the previous one's callback, so the button bar is
                    // hidden after all three have loaded. If PaginaBase is null nothing loads, yet
                    // _loaded is still set.
                    this.cboTipoIncapacidad.Recargar("", (_s, _a) =>
                    {
                        this.cboSecuela.Recargar("", (__s, __a) =>
                        {
                            this.cboControl.Recargar("", (___s, ___a) =>
                             {
                                 this.PaginaBase.EsCatalogo = false;
                                 this.PaginaBase.ObtenerBarraBotones().Visibility = System.Windows.Visibility.Collapsed;

                             }, null, "0");
                        }, null, "0");

                    }, null, "0");
                }
                _loaded = true;
            }
            // Runs on every Loaded, so the employee box gets focus each time the page is shown.
            this.txtEmpleado.Foco();
        }

        private void gridIncidencias_HipervinculoCeldaClic(object sender, EventArgs e)
        {
            // The sender is an object array holding the row and then the column; rows are 1-based,
            // hence the fila - 1 below.
            int fila = (int)((object[])sender)[0];
            int columna = (int)((object[])sender)[1];

            ListaSolicitudIncapacidades fuente = gridIncapacidad.ObtenerListaDatos();

            SolicitudIncapacidad _actual = fuente[fila - 1];
            this.gridIncapacidad.SeleccionarRenglon(fila, false, false, false, false, true);
            switch (columna)
            {
                // Only column 5, the delete link, does anything; clicks in other columns only
                // select the row.
                case 5:
                    string pregunta = "¿Desea eliminar la incapacidad ?";
                    enumTipoAlerta tipo = enumTipoAlerta.Pregunta;
                    enumTipoSecuenciaBotones secuencia = enumTipoSecuenciaBotones.SiNoCancelar;
                    CajaAlerta.Mostrar(pregunta, tipo, secuencia, (ss, aa) =>
                    {
                        enumTipoBotonAlerta resultado = (enumTipoBotonAlerta)ss;
                        if (resultado == enumTipoBotonAlerta.Si)
                        {
                            // The delete request is keyed by employee and expedición date in
                            // dd/MM/yyyy form, not by record Id, and the grid is reloaded in the
                            // response whatever it holds.
                            new AjaxRequest()
                            {
                                Uri = "Configuracion/EliminarIncapacidad",
                                Params = new System.Collections.Generic.Dictionary<string, object>()
                                {
                                    {"idEmpleado", this.txtEmpleado.Valor},
                                    {"fechaExpedicion",_actual.FechaExpedicion.ToString("dd/MM/yyyy")},
                                },
                                AjaxResponse = (sss, aaa) =>
                                {
                                    fillGrid();
                                },
                            }.Request();
                        }
                    });
                    break;
            }
        }


        private void gridIncidencias_RenglonClic(object sender, EventArgs e)
        {
            // Here the sender is just the 1-based row number.
            int fila = (int)(sender);

            ListaSolicitudIncapacidades fuente = gridIncapacidad.ObtenerListaDatos();

            SolicitudIncapacidad _actual = fuente[fila - 1];

            // Fetches the full record by Id and assigns it to SolicitudActual, which rebinds the
            // whole form to that record.
            AjaxRequest _request = new AjaxRequest()
            {
                Uri = "Configuracion/ObtenerIncapacidadePorId",
                Params = new System.Collections.Generic.Dictionary<string, object>()
                {
                    {"Id", _actual.Id},
                },
                AjaxResponse = (sss, aaa) =>
                {
                    SolicitudActual = (SolicitudIncapacidad)JsonManager.ConvertJsonToObject(typeof(SolicitudIncapacidad), aaa.Result);
                },
            };
            _request.Request();
        }

        /// <summary>
        /// Blocks a second save while one is pending; it is cleared only inside the response
        /// callback.
        /// </summary>
        bool _guardando = false;
        private void MetodoGuardar()
        {
            if (!_guardando)
            {

                // Validates the controls inside busy_incapacidades; when validation fails nothing
                // is sent and _guardando stays false.
                if (VelleLio.Silverlight.Base.Tools.ValidarControles(busy_incapacidades))
                {
                    _guardando = true;
                    // The request is serialized to JSON and then Base64-encoded into the objEntity
                    // parameter.
                    string datos = JsonManager.ConvertObjectToJSON(SolicitudActual);
                    new AjaxRequest()
                    {
                        Uri = "Configuracion/GuardarActualizarIncapacidad",
                        Params = new System.Collections.Generic.Dictionary<string, object>()
                        {
                            {"objEntity", Security.Base64Encode(datos)},
                        },
                        AjaxResponse = (ss, aa) =>
                        {
                            // Keeps the employee so that AsignarEmpleado can start a blank request
                            // for them and reload their grid.
                            Empleado emp = SolicitudActual.Empleado;
                            SolicitudActual = new SolicitudIncapacidad();
                            this.AsignarEmpleado(emp);
                            _guardando = false;
                        }
                    }.Request();
                }
            }
        }


        private void fillGrid()
        {
            AjaxRequest _requestSalto = new AjaxRequest()
            {
                Uri = "Configuracion/ObtenerIncapacidadesUsuario",
                Params = new System.Collections.Generic.Dictionary<string, object>()
                {
                    {"idEmpleado", this.txtEmpleado.Valor},
                },
                AjaxResponse = (ss, aa) =>
                {
                    // An empty response leaves the grid and focus as they were.
                    if (!string.IsNullOrEmpty(aa.Result))
                    {
                        ListaSolicitudIncapacidades _lista = (ListaSolicitudIncapacidades)JsonManager.ConvertJsonToObject(typeof(ListaSolicitudIncapacidades), aa.Result);

                        this.gridIncapacidad.FuenteDatos = _lista;

                        this.txtFecha.Foco();
                    }
                }
            };
            _requestSalto.Request();
        }

        private void AsignarEmpleado(Empleado _empleado)
        {
            // An Id of 0 is how a failed lookup comes back; the current request is kept and focus
            // returns to the employee box once the alert is closed.
            if (_empleado.Id == 0)
            {
                string pregunta = "El Empleado No existe";
                enumTipoAlerta tipo = enumTipoAlerta.Advertencia;
                enumTipoSecuenciaBotones secuencia = enumTipoSecuenciaBotones.Aceptar;
                CajaAlerta.Mostrar(pregunta, tipo, secuencia, (ss, aa) =>
                {
                    this.txtEmpleado.Foco();
                });
            }
            else
            {
                // A fresh request drops any unsaved edits before the new employee is bound.
                SolicitudActual = new SolicitudIncapacidad();
                SolicitudActual.Empleado = _empleado;
                this.lblEmpleado.Text = SolicitudActual.Empleado.Nombre;
                fillGrid();
                this.txtFecha.Focus();
            }
        }

        private void txtEmpleado_CajaTexto_KeyDown(object sender, KeyEventArgs e)
        {
            // F2 opens the generic employee search, whose result goes through the same
            // AsignarEmpleado path.
            if (e.Key == Key.F2)
            {
                ServiciosBusquedaGenerica _c = new ServiciosBusquedaGenerica();
                _c.FiltrarBusqueda(e.Key, typeof(Empleado), this.txtEmpleado, false, (s, a) =>
                {
                    Empleado _response = (Empleado)s;
                    AsignarEmpleado(_response);
                });
            }

            // On a navigation key, text that parses as an integer is looked up as an employee
            // clave; any other text is ignored.
            if (Tools.teclaNavegacionSiguiente(e))
            {
                int result = 0;
                if (int.TryParse(this.txtEmpleado.Valor, out result))
                {
                    ServiciosEmpleado.BuscarEmpleadoPorClave(result, (_s, _a) =>
                    {
                        Empleado _response = (Empleado)_s;
                        AsignarEmpleado(_response);

                    });
                }
            }
        }


        /// <summary>
        /// Reads and writes the form's DataContext, so every assignment rebinds all controls under
        /// LayoutRoot_Fuente.
        /// </summary>
        public SolicitudIncapacidad SolicitudActual
        {
            get
            {
                return (SolicitudIncapacidad)this.LayoutRoot_Fuente.DataContext;
            }
            set
            {
                this.LayoutRoot_Fuente.DataContext = value;
            }
        }

        private void PaginaBase_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void txtFechaFin_Loaded(object sender, RoutedEventArgs e)
        {

        }

    }
}
