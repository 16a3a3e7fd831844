/*
 * Lets the user pick recipients from email accounts supplied by the server and send them the HTML
 * from a rich editor. On load it requests the account list, deserializes it into _listaCorreos and
 * draws one checkbox per account, named by the account's Id. When the send button is released,
 * checked boxes are mapped back to accounts through that name and joined with commas; the address
 * list and the escaped HTML are each Base64-encoded and posted, and the server's message is shown
 * as an alert. With nothing checked, a warning label appears and no request is made.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using VelleLio.Silverlight.Controls;
using VelleLio.Silverlight.Base;
using KioskoSuperNOMINA.UI.Core;
using System.Text;
using System.Windows.Browser;
using VelleLio.Base.Values;
using VelleLio.Base.Security;

namespace KioskoSuperNOMINA.UI.Home
{
    public partial class PopupEnvioCorreo : Popup
    {
        #region Atributos
        /// <summary>
        /// Set only by a successful response in obtenerCuentasCorreo; until then it is null, and
        /// DibujarCorreos and the send handler both read it.
        /// </summary>
        ListaCorreoElectronico _listaCorreos;
        #endregion

        #region Constructor
        public PopupEnvioCorreo()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(PopupEnvioCorreo_Loaded);
            btnEnviarCorreo.MouseLeftButtonDown += (s, a) =>
                {
                    // Handling the press keeps it from routing further; sending happens on
                    // release.
                    a.Handled = true;
                };

            btnEnviarCorreo.MouseLeftButtonUp += new MouseButtonEventHandler(btnEnviarCorreo_MouseLeftButtonUp);
        }
        #endregion

        #region Eventos
        void PopupEnvioCorreo_Loaded(object sender, RoutedEventArgs e)
        {
            obtenerCuentasCorreo();
        }
        #endregion


        #region Métodos
        private void DibujarCorreos()
        {
            foreach (CorreoElectronico item in _listaCorreos)
            {
                CajaCheck chk = new CajaCheck();
                chk.Etiqueta = string.Format(" {0}  ({1})", item.Nombre, item.Correo);
                chk.IsChecked = item.Seleccionado;
                // The Id stored as the checkbox Name is the only link from a checkbox back to its
                // account in the send handler.
                chk.Name = item.Id.ToString();
                chk.Posicion = enumEtiquetaCheck.Derecha;
                chk.Width = 440;
                chk.WidthEtiqueta = 430;
                chk.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                chk.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Left;
                chk.Separador = "";
                // Long labels get 18 units of height per started block of 80 characters: a
                // 170-character label gives 170/80+1 = 3, so a height of 54.
                if (chk.Etiqueta.Length > 80)
                {
                    int numero = (chk.Etiqueta.Length / 80) + 1;
                    chk.HeightEtiqueta = 18 * numero;
                }
                spContent.Children.Add(chk);
            }
        }
        private void obtenerCuentasCorreo()
        {
            AjaxRequest request = new AjaxRequest();
            request.Uri = "Home/ObtenerCuentasCorreoSL";
            request.Params = new Dictionary<string, object>()
            {

            };
            request.AjaxResponse += (s, a) =>
            {
                // On error nothing is drawn and _listaCorreos stays unset.
                if (a.Error == null)
                {
                    _listaCorreos = (ListaCorreoElectronico)JsonManager.ConvertJsonToObject(typeof(ListaCorreoElectronico), a.Result);
                    DibujarCorreos();
                }
            };
            request.Request();
        }
        public void ActualizarCorreosSeleccionados()
        {
            StringBuilder sb = new StringBuilder();
            foreach (CorreoElectronico item in _listaCorreos)
            {
                if (item.Seleccionado)
                    sb.Append(item.Correo + ";  ");
            }
        }
        #endregion

        private void btnEnviarCorreo_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            StringBuilder correos = new StringBuilder();
            int correosSeleccionados = 0;
            // Every child of spContent is cast to CajaCheck, so the panel must hold only the
            // checkboxes DibujarCorreos adds.
            foreach (var item in spContent.Children)
            {
                CajaCheck chk = (CajaCheck)item;
                if (chk.IsChecked)
                {
                    // Takes the first account whose Id text equals the checkbox name.
                    CorreoElectronico obj = _listaCorreos.Where(c => c.Id.ToString() == chk.Name).ToList()[0];
                    correos.Append(obj.Correo + ",");
                    correosSeleccionados++;
                }
            }
            // Drops the trailing comma, so "a,b," becomes "a,b".
            if (correos.Length > 0)
                correos.Remove(correos.Length - 1, 1);
            if (correosSeleccionados == 0)
            {
                lblmsg.Visibility = System.Windows.Visibility.Visible;
                // Calls Foco on each checkbox in turn while the warning label is visible.
                foreach (var item in spContent.Children)
                {
                    CajaCheck chk = (CajaCheck)item;
                    chk.Foco(100);
                }
            }
            else
            {
                string correosPara = EncryptionHelper.Base64Encode(correos.ToString());
                // The HTML is entity-escaped before Base64 encoding. For example, "<b>" becomes
                // "&lt;b&gt;", so the value sent is not the raw markup.
                string mensajeCorreo = EncryptionHelper.Base64Encode(editorCorreo.HTML.Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;").Replace("'", "&apos;"));
                AjaxRequest request = new AjaxRequest();
                request.Uri = "Home/EnviarCorreoElectronicoSL";
                request.Params = new System.Collections.Generic.Dictionary<string, object>()
                {
                    {"CorreosPara",correosPara},
                    {"MensajeCorreo", mensajeCorreo}
                };
                request.AjaxResponse += (s, a) =>
                {
                    if (a.Error == null)
                    {
                        // Success closes the popup and shows the server message as an informative
                        // alert; otherwise the same message appears as a warning.
                        ServerResult sr = (ServerResult)JsonManager.ConvertJsonToObject(typeof(ServerResult), a.Result);
                        enumTipoAlerta tipoAlerta = enumTipoAlerta.Advertencia;
                        if (sr.success)
                        {
                            Close();
                            tipoAlerta = enumTipoAlerta.Informativa;
                        }

                        CajaAlerta.Mostrar(sr.message, tipoAlerta, enumTipoSecuenciaBotones.Aceptar);
                    }
                    // Reached after any response, so the popup also closes on a transport error,
                    // which shows no alert.
                    Close();
                };
                // Passes busy_enviar_correo so it is shown while the send request runs.
                request.Request(busy_enviar_correo);
            }
        }
    }
}
