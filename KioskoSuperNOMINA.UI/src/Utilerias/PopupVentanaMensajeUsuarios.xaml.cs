/*
 * Popup that takes a message and sends it to users through a server call. The constructor keeps an
 * optional BaseDatos, Loaded wires the buttons, and Aceptar validates the text before calling
 * EnviarMensaje. With no BaseDatos the message goes to "Control/EnviarMensajeUsuarios"; otherwise
 * a copy of the database record, with login and password Base64-decoded, is serialized,
 * Base64-encoded and sent to "Control/EnviarMensajeUsuariosSL". A server reply shows a success
 * alert whose Aceptar closes the popup.
 */
using System.Collections.Generic;
using System.Windows;
using VelleLio.Silverlight.Base;
using VelleLio.Silverlight.Controls;
using KioskoSuperNOMINA.UI.Core;

namespace KioskoSuperNOMINA.UI.Utilerias
{

    public partial class PopupVentanaMensajeUsuarios
    {
        private BaseDatos _baseDatos;

        public PopupVentanaMensajeUsuarios(BaseDatos baseDatos)
        {
            InitializeComponent();
            _baseDatos = baseDatos;
            Loaded += PopupVentanaMensajeUsuarios_Loaded;
        }

        void PopupVentanaMensajeUsuarios_Loaded(object sender, RoutedEventArgs e)
        {
            btnAceptar.Boton_Click += btnAceptar_Boton_Click;
            btnCancelar.Boton_Click += (s, a) => Close();
            txtMensaje.Foco(1000);
        }

        void btnAceptar_Boton_Click(object sender, System.EventArgs e)
        {
            try
            {
                // An empty message throws here so the catch below shows it as an informational
                // alert and puts focus back on the text box.
                if (string.IsNullOrEmpty(txtMensaje.Text))
                    throw new System.Exception("Debe de indicar el mensaje.");

                EnviarMensaje(txtMensaje.Text);
            }
            catch (System.Exception exception)
            {
                CajaAlerta.Mostrar(exception.Message, enumTipoAlerta.Informacion, enumTipoSecuenciaBotones.Aceptar, (s, a) => { txtMensaje.Foco(); });
            }
        }

        private void EnviarMensaje(string mensaje)
        {
            string strBaseDatos = "";

            Dictionary<string, object> parametros = new Dictionary<string, object>
                                                        {
                                                            { "mensaje", mensaje.Replace("&", "_replace")}
                                                        };

            if (_baseDatos != null)
            {
                // The JSON round trip gives a separate object, so the field changes below leave
                // _baseDatos untouched.
                var baseDatosSend = (BaseDatos)JsonManager.ConvertJsonToObject(typeof(BaseDatos), JsonManager.ConvertObjectToJSON(_baseDatos));
                // nombre goes to NombreBaseDatos and the Base64 login and password are decoded
                // into Login and Password before the whole copy is re-encoded.
                baseDatosSend.NombreBaseDatos = baseDatosSend.nombre;
                baseDatosSend.Login = Security.Base64Decode(baseDatosSend.login);
                baseDatosSend.Password = Security.Base64Decode(baseDatosSend.password);
                strBaseDatos = Security.Base64Encode(JsonManager.ConvertObjectToJSON(baseDatosSend));

                parametros.Add("baseDatos", strBaseDatos);
            }

            new AjaxRequest
                    {
                        Uri = _baseDatos == null ? "Control/EnviarMensajeUsuarios" : "Control/EnviarMensajeUsuariosSL",
                        Params = parametros,
                        AjaxResponse = (s, a) =>
                            {
                                // The success alert appears for any reply, without checking its
                                // content.
                                CajaAlerta.Mostrar("El mensaje ha sido enviado a los Usuarios.", enumTipoAlerta.Exito, enumTipoSecuenciaBotones.Aceptar, (ss, aa) =>
                                                                                                                           {
                                                                                                                               Close();
                                                                                                                           });
                            }
                    }.Request();
        }
    }
}
