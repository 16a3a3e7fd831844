/*
 * Handles a password change in a popup. The constructor stores the user, an optional main view and
 * a reminder-day count, then wires the events. The first Loaded event fills the confirmation box
 * from the user's current password, sets the form's DataContext to the object Tools.Clonar returns
 * for that user, and shows only the save button. Save checks the two boxes, then posts that
 * DataContext object as JSON to Home/CrearUsuarioSL. It shows the server's message, and once the
 * user accepts it, either refreshes the main view and closes or returns focus to the password box.
 */
using System;
using System.Collections.Generic;

namespace KioskoSuperNOMINA.UI.Home
{
    public partial class PopupContrasena : VelleLio.Silverlight.Controls.Popup
    {
        #region Variables
        KioskoSuperNOMINA.UI.Core.Usuario _usuario;
        /// <summary>
        /// Optional. When it is null, a successful save only closes the popup.
        /// </summary>
        Principal _principalView;
        /// <summary>
        /// Zero by default. Only values above zero set a reminder date on save.
        /// </summary>
        int _diasRecordarContrasena;
        /// <summary>
        /// Set once the first Loaded event has set up the form, so later Loaded events change
        /// nothing.
        /// </summary>
        bool _loaded;
        #endregion

        #region Constructor
        public PopupContrasena(KioskoSuperNOMINA.UI.Core.Usuario usuario, Principal principalView = null, int diasRecordarContrasena = 0)
        {
            InitializeComponent();
            _usuario = usuario;
            _loaded = false;
            _diasRecordarContrasena = diasRecordarContrasena;
            if (principalView != null) { _principalView = principalView; }
            addHandlers();
        }
        #endregion

        #region Métodos

        #region addHandlers
        private void addHandlers()
        {
            this.Loaded += new System.Windows.RoutedEventHandler(PopupContrasena_Loaded);
            barraBotones.btnGrabar_onClick += new EventHandler(barraBotones_btnGrabar_onClick);
            // Moving forward from the confirmation box goes to the button bar, focuses it, and
            // shows the save button's image.
            this.txtContrasenaConfirmacion.ControlSiguiente = this.barraBotones;
            this.txtContrasenaConfirmacion.OnControlAdelante += new EventHandler((s, a) =>
            {
                barraBotones.EnviarFoco();
                barraBotones.ObtenerBotonBarraBotones(VelleLio.Silverlight.Controls.enumTipoBoton.btnGrabar).MostrarImagenBoton();
            });
        }
        #endregion

        #region PopupContrasena_Loaded
        private void PopupContrasena_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            if (!_loaded)
            {
                bi_cambio_password.IsBusy = true;

                // An empty or null password leaves the confirmation box as it is.
                if (_usuario.Password != "" && _usuario.Password != null)
                {
                    txtContrasenaConfirmacion.Text = _usuario.Password;
                }

                // Save later reads this object back from the DataContext, not _usuario, so any
                // edits made through the form are what gets sent.
                LayoutRoot_Fuente.DataContext = VelleLio.Silverlight.Base.Tools.Clonar<KioskoSuperNOMINA.UI.Core.Usuario>(_usuario);

                txtContrasena.Foco(1000);
                barraBotones.OcultarTodosLosBotones();
                barraBotones.MostrarBoton(VelleLio.Silverlight.Controls.enumTipoBoton.btnGrabar, true);
                barraBotones.FocoBoton = VelleLio.Silverlight.Controls.enumTipoBoton.btnGrabar;
                // Pressing Escape on the bar returns focus to the password box by this control
                // name.
                barraBotones.ControlFocoESC = "txtContrasena";
                _loaded = true;

                bi_cambio_password.IsBusy = false;
            }
        }
        #endregion

        #region barraBotones_btnGrabar_onClick
        void barraBotones_btnGrabar_onClick(object sender, EventArgs e)
        {
            // Checks run in order: password filled, confirmation filled, then both equal. The
            // first failure shows an information alert and, when accepted, focuses the box
            // concerned, so nothing is sent.
            if (txtContrasena.Text == "")
            {
                VelleLio.Silverlight.Controls.CajaAlerta.Mostrar(this.txtContrasena.TextoObligatorio, VelleLio.Silverlight.Controls.enumTipoAlerta.alertaInformacion, VelleLio.Silverlight.Controls.enumTipoSecuenciaBotones.SoloAceptar, new EventHandler((s, a) =>
                {
                    txtContrasena.Focus();
                }));
            }
            else
            {
                if (txtContrasenaConfirmacion.Text == "")
                {
                    VelleLio.Silverlight.Controls.CajaAlerta.Mostrar(this.txtContrasenaConfirmacion.TextoObligatorio, VelleLio.Silverlight.Controls.enumTipoAlerta.alertaInformacion, VelleLio.Silverlight.Controls.enumTipoSecuenciaBotones.SoloAceptar, new EventHandler((s, a) =>
                    {
                        txtContrasenaConfirmacion.Focus();
                    }));
                }
                else
                {
                    if (txtContrasena.Text != txtContrasenaConfirmacion.Text)
                    {
                        VelleLio.Silverlight.Controls.CajaAlerta.Mostrar("La Confirmación no coincide con la contraseña!", VelleLio.Silverlight.Controls.enumTipoAlerta.alertaInformacion, VelleLio.Silverlight.Controls.enumTipoSecuenciaBotones.SoloAceptar, new EventHandler((s, a) =>
                        {
                            txtContrasenaConfirmacion.Focus();
                        }));
                    }
                    else
                    {
                        // This is the object set as DataContext when the popup loaded.
                        var objUsuario = (KioskoSuperNOMINA.UI.Core.Usuario)LayoutRoot_Fuente.DataContext;

                        // With 30 days, FechaRecordarContrasena becomes now plus 30 days. With
                        // zero or fewer, the object keeps whatever date it already had.
                        if(_diasRecordarContrasena > 0)
                        {
                            objUsuario.FechaRecordarContrasena = DateTime.Now.AddDays(_diasRecordarContrasena);
                        }

                        bi_cambio_password.IsBusy = true;

                        // The user object is sent as a single JSON string under the parameter name
                        // objUsuario.
                        var ajaxRequest = new VelleLio.Silverlight.Base.AjaxRequest()
                        {
                            Uri = "Home/CrearUsuarioSL",
                            Params = new Dictionary<string, object>
                            {
                                  { "objUsuario", VelleLio.Silverlight.Base.JsonManager.ConvertObjectToJSON(objUsuario) }
                            }

                        };
                        // This handler runs when the upload finishes. It acts only when the
                        // request reports no error.
                        ajaxRequest.AjaxResponse += new System.Net.UploadStringCompletedEventHandler((s, a) =>
                        {
                            if (a.Error == null)
                            {
                                bi_cambio_password.IsBusy = false;

                                // The response text is read as a ServerResult whose message is
                                // shown and whose success flag picks the next step.
                                var result = (KioskoSuperNOMINA.UI.Core.ServerResult)VelleLio.Silverlight.Base.JsonManager.ConvertJsonToObject(typeof(KioskoSuperNOMINA.UI.Core.ServerResult), a.Result);

                                VelleLio.Silverlight.Controls.CajaAlerta.Mostrar(result.message, VelleLio.Silverlight.Controls.enumTipoAlerta.alertaProgreso, VelleLio.Silverlight.Controls.enumTipoSecuenciaBotones.SoloAceptar, new EventHandler((ss, aa) =>
                                {
                                    // The decision waits until the user accepts the alert. On
                                    // success, the main view reloads its data through
                                    // ObtenerMisDatos before the popup closes.
                                    if (result.success)
                                    {
                                        if (_principalView != null)
                                        {
                                            _principalView.ObtenerMisDatos();
                                        }
                                        this.Close();
                                    }
                                    else
                                    {
                                        this.txtContrasena.Focus();
                                    }
                                }));
                            }
                        });
                        // The busy indicator is passed to the request along with a null second
                        // argument.
                        ajaxRequest.Request(bi_cambio_password, null);

                        bi_cambio_password.IsBusy = true;
                    }
                }
            }
        } 
        #endregion

        #endregion
    }
}
