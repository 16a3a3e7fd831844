/*
 * Popup for adding or editing one e-mail account and for deleting it, after which the supervisor
 * view is refreshed. With no account given it starts from a blank one with ids 0; otherwise it
 * works on the object returned by Tools.Clonar. On load it binds the account to the form and shows
 * only the save button. Saving checks the service type and the address, serializes the account to
 * JSON and posts it; deletion asks for confirmation and posts the id. In both cases a successful
 * response reloads the supervisor view and closes the popup, while a failed one shows the server's
 * message.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using VelleLio.Silverlight.Base;
using VelleLio.Silverlight.Controls;
using VelleLio.Silverlight.Controls.Core;
using KioskoSuperNOMINA.UI.Common;
using KioskoSuperNOMINA.UI.Core;

namespace KioskoSuperNOMINA.UI.Home
{
    public partial class PopupCuentaCorreo : Popup
    {
        private Core.CorreoElectronico _correoElectronico;
        /// <summary>
        /// View whose Iniciar is called after a successful save or delete.
        /// </summary>
        private Supervisor _supervisorView;
        public PopupCuentaCorreo(Supervisor supervisorView, Core.CorreoElectronico correoElectronico = null)
        {
            InitializeComponent();
            _supervisorView = supervisorView;

            if (correoElectronico == null)
            {
                // A blank account has Id 0, so the load handler keeps the default icon.
                _correoElectronico = new Core.CorreoElectronico()
                                         {
                                             Clave = 0,
                                             Id = 0,
                                             Correo = "",
                                             Nombre = "",
                                         };
            }
            else
            {
                // The form binds to the value from Tools.Clonar rather than to the passed
                // instance.
                _correoElectronico = Tools.Clonar(correoElectronico);
            }



            this.Loaded += new RoutedEventHandler(PopupCuentaCorreo_Loaded);
            // Leaving the address field moves focus to the button bar and highlights the save
            // button.
            txtCorreo.OnControlAdelante += (s, a) =>
            {
                barraBotones.EnviarFoco();
                barraBotones.ObtenerBotonBarraBotones(enumTipoBoton.Grabar).MostrarImagenBoton();
            };

            txtCorreo.ControlSiguiente = barraBotones;

            barraBotones.btnGrabar_onClick += new EventHandler(barraBotones_btnGrabar_onClick);
        }

        private void PopupCuentaCorreo_Loaded(object sender, RoutedEventArgs e)
        {

            this.LayoutRoot_Fuente.DataContext = _correoElectronico;
            barraBotones.OcultarTodosLosBotones();
            barraBotones.MostrarBoton(enumTipoBoton.Grabar, true);
            barraBotones.FocoBoton = enumTipoBoton.Grabar;

            // An existing account (Id above 0) gets the refresh icon to mark an edit.
            if (_correoElectronico.Id > 0)
            {
                Icono = new Image { Source = new BitmapImage(new Uri("/KioskoSuperNOMINA.UI;component/Content/css/iconos/refresh.png", UriKind.Relative)) };
            }
        }

        /// <summary>
        /// Validates in order, service type first and then address, reporting one missing field at
        /// a time and refocusing it after the alert is accepted.
        /// </summary>
        void barraBotones_btnGrabar_onClick(object sender, EventArgs e)
        {
            if (txtTipoServicio.Text == "")
            {
                CajaAlerta.Mostrar(txtTipoServicio.TextoObligatorio, enumTipoAlerta.Alerta, enumTipoSecuenciaBotones.Aceptar, (s, a) =>
                                                                                              {
                                                                                                  txtTipoServicio.Foco(100);
                                                                                              });
            }
            else
            {
                if (txtCorreo.Valor == "")
                {
                    CajaAlerta.Mostrar(txtCorreo.TextoObligatorio, enumTipoAlerta.Alerta, enumTipoSecuenciaBotones.Aceptar, (s, a) =>
                    {
                        txtCorreo.Foco(100);
                    });
                }
                else
                {
                    // The address is copied from the text box explicitly before the whole account
                    // is serialized.
                    _correoElectronico.Correo = txtCorreo.Valor;

                    var a = new AjaxRequest
                                {
                                    Uri = "Home/GuardarActualizarCorreoSL",
                                    Params = new Dictionary<string, object>()
                                                 {
                                                     { "correo", JsonManager.ConvertObjectToJSON(_correoElectronico) }
                                                 }
                                };

                    a.AjaxResponse += (ss, aa) =>
                    {
                        // The popup stays open on a transport error or on a server failure, so the
                        // user can retry.
                        if (aa.Error == null)
                        {
                            var r = (ServerResult)JsonManager.ConvertJsonToObject(typeof(ServerResult), aa.Result);
                            if (r.success)
                            {
                                // The view is refreshed before the popup closes.
                                _supervisorView.Iniciar();
                                Close();
                            }
                            else
                            {
                                CajaAlerta.Mostrar(r.message, enumTipoAlerta.Alerta, enumTipoSecuenciaBotones.Aceptar);
                            }
                        }
                    };

                    a.Request();
                }
            }
        }

        /// <summary>
        /// Asks for a yes/no confirmation and deletes only on yes, sending just the account's Id,
        /// which is 0 for a blank account.
        /// </summary>
        public void EliminarCorreo()
        {
            CajaAlerta.Mostrar("¿Desea eliminar el registro?", enumTipoAlerta.Pregunta, enumTipoSecuenciaBotones.SiNo, (ss, aa) =>
            {
                // The alert passes the pressed button as the sender.
                if ((enumTipoBotonAlerta)ss == enumTipoBotonAlerta.Si)
                {
                    var a = new AjaxRequest
                    {
                        Uri = "Home/EliminarCorreo",
                        Params = new Dictionary<string, object>
                                                 {
                                                     {"Id", _correoElectronico.Id}
                                                 }
                    };

                    // Handles the response like a save: on success the view is refreshed and the
                    // popup closed; on failure the server's message is shown.
                    a.AjaxResponse += (s, args) =>
                    {
                        if (args.Error == null)
                        {
                            var r = (ServerResult)JsonManager.ConvertJsonToObject(typeof(ServerResult), args.Result);
                            if (r.success)
                            {
                                _supervisorView.Iniciar();
                                Close();
                            }
                            else
                            {
                                CajaAlerta.Mostrar(r.message, enumTipoAlerta.Alerta, enumTipoSecuenciaBotones.Aceptar);
                            }
                        }
                    };

                    a.Request();
                }
            });
        }
    }
}
