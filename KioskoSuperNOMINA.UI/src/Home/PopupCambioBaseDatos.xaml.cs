/*
 * Lets the user change the group and short company name of one database entry. The entry and the
 * owning menu come in through the two-argument constructor; on load the form is filled from the
 * entry and the server's group list is requested for the combo. Proceeding checks both fields. If
 * nothing changed, the popup just closes. Otherwise the user is asked to confirm, and the current
 * credentials and identifiers are posted to Config/ModificarBaseDatos together with the new
 * values. After a successful reply the popup closes and the menu reloads its database lists.
 */
using System.Windows.Controls;
using VelleLio.Silverlight.Controls;
using VelleLio.Silverlight.Base;
using System.Windows.Input;
using VelleLio.Silverlight.Controls.Core;
using KioskoSuperNOMINA.UI.Core;
using System.Collections.Generic;
using System.Windows;
using System;
using System.Text;

namespace KioskoSuperNOMINA.UI.Home
{
    public partial class PopupCambioBaseDatos : Popup
    {
        /// <summary>
        /// Entry being edited: supplies the initial field values, the baseline for detecting
        /// changes, and the current values sent to the server.
        /// </summary>
        KioskoSuperNOMINA.UI.Core.BaseDatos _baseDatos;
        /// <summary>
        /// Menu whose database lists are reloaded after a successful change.
        /// </summary>
        MenuBaseDatos _menu;
        /// <summary>
        /// Sets neither the entry nor the Loaded handler, so the form is not filled when this
        /// constructor is used.
        /// </summary>
        public PopupCambioBaseDatos()
            : base((UserControlContainer)Application.Current.RootVisual)
        {
            InitializeComponent();
        }

        public PopupCambioBaseDatos(KioskoSuperNOMINA.UI.Core.BaseDatos bd, MenuBaseDatos menu)
            : base((UserControlContainer)Application.Current.RootVisual)
        {
            InitializeComponent();
            _baseDatos = bd;
            _menu = menu;
            // Filling the fields waits for Loaded, after InitializeComponent has created the
            // controls and the entry has been stored.
            this.Loaded += PopupCambioBaseDatos_Loaded;
            this.KeyDown += PopupCambioBaseDatos_KeyDown;
            // The popup's Tecla_Rapida event goes to the same handler as KeyDown.
            this.Tecla_Rapida += new EventHandler<KeyEventArgs>(PopupCambioBaseDatos_KeyDown);
        }

        void PopupCambioBaseDatos_KeyDown(object sender, KeyEventArgs e)
        {
        }

        void PopupCambioBaseDatos_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            txtGrupo.Text = _baseDatos.grupo;
            cboGrupoBaseDatos.Filtrar = false;
            txtNombreBaseDatos.Text = _baseDatos.nombre;
            txtNombreCortoEmpresa.Text = _baseDatos.nombreEmpresa;
            // Fields are set before the list request, so the text boxes show values while the
            // combo is still loading.
            CargarListaGrupos();
        }

        void CargarListaGrupos()
        {
            // Raised here and cleared in the reply handler once the combo is filled and the
            // selection applied.
            busy_cambio_base_datos.IsBusy = true;
            AjaxRequest req = new AjaxRequest
            {
                Uri = "Config/ObtenerListaGruposSL",
            };
            req.AjaxResponse += delegate(object s, System.Net.UploadStringCompletedEventArgs a)
            {
                // The reply body is read as ListaGrupoBaseDatos and re-shaped into generic items
                // the combo can show.
                var lista = JsonManager.ConvertJsonToObject(typeof(ListaGrupoBaseDatos), a.Result) as ListaGrupoBaseDatos;

                var lista2 = new ListaConsultaGenerica();
                // Items are numbered from 1 in server order, e.g. groups "A","B" become Id 1,
                // Clave "1", ClaveNombre "1 A" and Id 2, Clave "2", ClaveNombre "2 B".
                int contador = 1;
                foreach (GrupoBaseDatos dato in lista)
                {
                    lista2.Add(new ConsultaGenerica()
                    {
                        Id = contador,
                        Nombre = dato.grupo,
                        Clave = contador.ToString(),
                        ClaveNombre = string.Format("{0} {1}", contador, dato.grupo),
                    });
                    contador++;
                }
                cboGrupoBaseDatos.ItemsSource = lista2;
                // Preselects the item whose Nombre equals the entry's current group, so the combo
                // opens on the existing value.
                cboGrupoBaseDatos.SelectByProperty("Nombre", _baseDatos.grupo, true);
                cboGrupoBaseDatos.AplicarSeleccion(cboGrupoBaseDatos.SelectedItem);
                busy_cambio_base_datos.IsBusy = false;
                cboGrupoBaseDatos.Foco(700);
            };
            req.Request(busy_cambio_base_datos);
        }

        void BuscarPrimeraEmpresa()
        {
            AjaxRequest req = new AjaxRequest
            {
                Uri = "Configuracion/BuscarPrimerEmpresaSL",
            };
            req.AjaxResponse += delegate(object s, System.Net.UploadStringCompletedEventArgs a)
            {
                var res = JsonManager.ConvertJsonToObject(typeof(ServerResult), a.Result) as ServerResult;
            };
            req.Request(busy_cambio_base_datos);
        }

        private void btnProceder1_Boton_Click(object sender, EventArgs e)
        {
            FuncionProceder();
        }

        void FuncionProceder()
        {
            this.busy_cambio_base_datos.IsBusy = true;
            try
            {
                // Validation failures are thrown and caught at the end of this method, which
                // clears the busy indicator and shows the message.
                if (string.IsNullOrEmpty(cboGrupoBaseDatos.Text))
                {
                    throw new Exception("Debe indicar el Grupo de Base de Datos.");
                }
                if (string.IsNullOrEmpty(txtNombreCortoEmpresa.Text))
                {
                    throw new Exception("Debe indicar el Nombre Corto Empresa.");
                }

                // Both values are compared with string Equals, which is case-sensitive, so
                // changing only letter case still counts as a change.
                if (_baseDatos.grupo.Equals(cboGrupoBaseDatos.Text) && _baseDatos.nombreEmpresa.Equals(txtNombreCortoEmpresa.Text))
                {
                    this.Close();
                }
                else
                {
                    var sb = new StringBuilder();
                    sb.Append("Confirme los nuevos datos:\n");
                    sb.Append(string.Format("Grupo: {0}\n", cboGrupoBaseDatos.Text));
                    sb.Append(string.Format("Nombre: {0}", txtNombreCortoEmpresa.Text));
                    // The alert's callback receives the pressed button as its sender, which is
                    // cast to enumTipoBotonAlerta.
                    CajaAlerta.Mostrar(sb.ToString(), enumTipoAlerta.Exclamation, enumTipoSecuenciaBotones.SiNo, delegate(object ss, EventArgs aa)
                    {
                        if (((enumTipoBotonAlerta)ss) == enumTipoBotonAlerta.SI)
                        {
                            // Sends the current login, password, server, database name, group and
                            // company next to the new group and company.
                            var dic = new Dictionary<string, object>
                            {
                                {"usuario", _baseDatos.login},
                                {"contrasena", _baseDatos.password},
                                {"servidor", _baseDatos.servidor},
                                {"baseDatos", _baseDatos.nombre},
                                {"grupo", _baseDatos.grupo},
                                {"nuevoGrupo", cboGrupoBaseDatos.Text},
                                {"nuevaEmpresa", txtNombreCortoEmpresa.Text},
                                {"empresa", _baseDatos.nombreEmpresa}
                            };
                            AjaxRequest req = new AjaxRequest
                            {
                                Uri = "Config/ModificarBaseDatos",
                                Params = dic
                            };
                            req.AjaxResponse += delegate(object s, System.Net.UploadStringCompletedEventArgs a)
                            {
                                // Busy is cleared before the reply is parsed, so it is cleared on
                                // success and on failure alike.
                                busy_cambio_base_datos.IsBusy = false;
                                var resServer = JsonManager.ConvertJsonToObject(typeof(ServerResult), a.Result) as ServerResult;
                                if (resServer.success)
                                {
                                    this.Close();
                                    // Reload runs after closing so the menu shows the renamed
                                    // group or company.
                                    _menu.AjaxObtenerListasBasesDatos();
                                }
                                else
                                {
                                    CajaAlerta.Mostrar(resServer.message, enumTipoAlerta.Exclamation, enumTipoSecuenciaBotones.Aceptar);
                                }
                            };
                            req.Request(busy_cambio_base_datos);
                        }
                        else
                        {
                            // On "No" the popup stays open with focus back on the group combo, so
                            // the user can keep editing.
                            busy_cambio_base_datos.IsBusy = false;
                            cboGrupoBaseDatos.Focus();
                        }
                    });
                }
            }
            catch (Exception ee)
            {
                busy_cambio_base_datos.IsBusy = false;
                CajaAlerta.Mostrar(ee.Message, enumTipoAlerta.Exclamation, enumTipoSecuenciaBotones.Aceptar);
            }
        }

        /// <summary>
        /// Closes without sending anything; the entry is left unchanged.
        /// </summary>
        private void boton1_Boton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

    }
}
