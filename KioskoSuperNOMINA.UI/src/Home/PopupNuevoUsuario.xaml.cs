/*
 * Checks an employee's identity before the password popup opens. The popup works in two modes: it
 * registers a new user by default, or recovers a password when constructed with true. Loading
 * requests the state list for the combo, relabels the title and date field in recovery mode, and
 * moves focus to the employee number. Verifying checks the number, then the date, then the state,
 * and shows the first failure. It then sends an Empleado with the key, the state abbreviation and
 * the date as yyyyMMdd to Home/VerificarEmpleadoSL. After a successful reply it opens
 * PopupContrasena and closes itself.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using VelleLio.Silverlight.Controls;
using VelleLio.Silverlight.Base;
using KioskoSuperNOMINA.UI.Core;
using System.Collections.Generic;

namespace KioskoSuperNOMINA.UI.Home
{
    public partial class PopupNuevoUsuario : Popup
    {
        /// <summary>
        /// Chooses the mode: true treats the date as hire date, false as birth date.
        /// </summary>
        bool _recuperaPassword;

        public PopupNuevoUsuario(bool recuperaPassword = false)
        {
            InitializeComponent();
            _recuperaPassword = recuperaPassword;
            this.Loaded += PopupNuevoUsuario_Loaded;
            btnVerificar.Boton_Click += btnVerificar_Boton_Click;
        }

        void PopupNuevoUsuario_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            CargarEstados();
            if (_recuperaPassword)
            {
                // Only recovery mode changes the title and date label; the default mode keeps
                // those from the markup.
                Titulo = "Recuperar Contraseña Kiosko";
                txtFecha.Etiqueta = "Fecha de Alta";
            }

            Tools.TimerUnaSolaVez(500, delegate
            {
                txtNumeroEmpleado.Foco(100);
            });
        }

        void CargarEstados()
        {
            AjaxRequest req = new AjaxRequest
            {
                Uri = "Control/ComboTextEstadosSL",
                Params = new Dictionary<string, object> 
                { 
                    { "pais", 1 }
                },
            };
            req.AjaxResponse += delegate(object s, System.Net.UploadStringCompletedEventArgs a)
            {
                // When a.Error is set nothing is assigned, so the state combo stays without items.
                if (a.Error == null)
                {
                    var lista = JsonManager.ConvertJsonToObject(typeof(ListaEstadoPais), a.Result) as ListaEstadoPais;
                    cboEstado.ItemsSource = lista;
                    txtNumeroEmpleado.Focus();
                }
            };
            req.Request(bi_NuevoUsuario);
            // The busy indicator is raised right after the request is started.
            bi_NuevoUsuario.IsBusy = true;
        }

        void btnVerificar_Boton_Click(object sender, System.EventArgs e)
        {
            int clave;
            // TryParse also rejects text that is not a whole number or does not fit an int, e.g.
            // "12a" or "99999999999".
            if (txtNumeroEmpleado.Text == "" || !int.TryParse(txtNumeroEmpleado.Text, out clave))
            {
                CajaAlerta.Mostrar(txtNumeroEmpleado.TextoObligatorio, enumTipoAlerta.Information, enumTipoSecuenciaBotones.Aceptar, delegate
                {
                    txtNumeroEmpleado.Foco(100);
                });
                return;
            }
            else
                if (!txtFecha.Fecha.HasValue)
                {
                    CajaAlerta.Mostrar(txtFecha.TextoObligatorio, enumTipoAlerta.Information, enumTipoSecuenciaBotones.Aceptar, delegate
                    {
                        txtFecha.Foco(100);
                    });
                    return;
                }
                else
                    if (cboEstado.SelectedId == 0)
                    {
                        CajaAlerta.Mostrar(cboEstado.TextoObligatorio, enumTipoAlerta.Information, enumTipoSecuenciaBotones.Aceptar, delegate
                        {
                            cboEstado.Foco(100);
                        });
                        return;
                    }
                    else
                    {
                        // An empty number, or one that is not a valid int, is rejected above.
                        var estadoPais = (EstadoPais)cboEstado.SelectedItem;
                        var _empleado = new Empleado
                        {
                            Clave = clave,
                            EstadoNacimientoClave = estadoPais.Abreviacion
                        };
                        // The same date field fills either the hire or the birth date, plus a
                        // yyyyMMdd string, e.g. 5 March 1990 becomes "19900305".
                        if (_recuperaPassword)
                        {
                            _empleado.FechaAlta = txtFecha.Fecha.Value;
                            _empleado.FechaAltaString = txtFecha.Fecha.Value.ToString("yyyyMMdd");
                        }
                        else
                        {
                            _empleado.FechaNacimiento = txtFecha.Fecha.Value;
                            _empleado.FechaNacimientoString = txtFecha.Fecha.Value.ToString("yyyyMMdd");
                        }

                        // The whole Empleado is serialized to JSON and sent as the single
                        // parameter objEmpleado.
                        AjaxRequest req = new AjaxRequest
                        {
                            Uri = "Home/VerificarEmpleadoSL",
                            Params = new Dictionary<string, object> 
                        { 
                            { "objEmpleado", JsonManager.ConvertObjectToJSON(_empleado) } 
                        },
                        };
                        req.AjaxResponse += delegate(object s, System.Net.UploadStringCompletedEventArgs a)
                        {
                            // When a.Error is set the reply is ignored and the popup stays open.
                            if (a.Error == null)
                            {
                                var res = JsonManager.ConvertJsonToObject(typeof(ServerResult), a.Result) as ServerResult;
                                if (res.success)
                                {
                                    // An Id of 0 gets a new Usuario carrying only the employee
                                    // key; any other Id passes the server's user on as is.
                                    if (res.ObjUsuario.Id == 0)
                                    {
                                        new PopupContrasena(new Usuario() { Clave = _empleado.Clave }).Show();
                                        this.Close();
                                    }
                                    else
                                    {
                                        new PopupContrasena(res.ObjUsuario).Show();
                                        this.Close();
                                    }
                                }
                                else
                                {
                                    // On a refused check the server's message is shown and focus
                                    // returns to the employee number.
                                    CajaAlerta.Mostrar(res.message, enumTipoAlerta.Information, enumTipoSecuenciaBotones.Aceptar, delegate
                                        {
                                            txtNumeroEmpleado.Focus();
                                        });
                                }
                            }
                        };
                        req.Request(bi_NuevoUsuario);
                        bi_NuevoUsuario.IsBusy = true;
                    }
        }
    }
}
