/*
 * Sends a form-encoded POST to a server-relative URI, after first refreshing the server session
 * with the connection data held by the application's root visual. Request passes a callback to
 * VerificarVariablesSession. That callback builds the absolute URI, wires the completion handlers,
 * URL-encodes Params into key=value pairs and starts the upload. On completion, the busy indicator
 * is cleared and the response is counted in an optional RequestManager.
 * client_UploadStringCompleted then routes the result to AjaxResponse or AjaxResponseError, unless
 * Cancelar has set the cancel flag. The busy indicator is raised only if no reply has arrived when
 * a 3000 ms timer callback fires.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Windows;
using System.Windows.Controls;
namespace VelleLio.Silverlight.Base
{
    public class AjaxRequest
    {
        public AjaxRequest()
        {
        }
        private string _uri;
        public string Uri { get { return _uri; } set { _uri = value; } }
        private Dictionary<string, object> _params;
        UploadStringCompletedEventHandler _ajaxResponse;
        private BusyIndicator _busy;
        private bool _peticionContestada;
        WebClient _client;
        bool _cancelo = false;

        public event EventHandler AjaxResponseError;
        public UploadStringCompletedEventHandler AjaxResponse { get { return _ajaxResponse; } set { _ajaxResponse = value; } }

        public Dictionary<string, object> Params { get { return _params; } set { _params = value; } }
        /// <summary>
        /// Returns false when Request has not yet created a client. Otherwise it sets _cancelo so
        /// the completion handler skips both callbacks, then aborts the upload.
        /// </summary>
        public bool Cancelar()
        {
            if (_client != null)
            {
                _cancelo = true;
                _client.CancelAsync();
                return true;
            }
            return false;
        }

        public void Request(BusyIndicator busy = null, RequestManager requestManager = null)
        {
            // This callback runs whether the session refresh succeeded or failed, because its
            // sender flag is never read.
            VerificarVariablesSession((s, a) =>
            {
                try
                {
                    if (string.IsNullOrEmpty(Uri))
                    {
                        throw new Exception("Debe inidicar la URI");
                    }
                    // Uri must be relative at this point, because it is replaced by its
                    // server-prefixed absolute form.
                    Uri = string.Format("{0}{1}", Tools.ServerUri(), Uri);
                    _busy = busy;
                    _peticionContestada = false;
                    _client = new WebClient();
                    _client.Headers["Content-type"] = "application/x-www-form-urlencoded";
                    // Completion handling, busy display and request counting are all wired only
                    // when AjaxResponse is set. Without it the POST is still sent, but the reply
                    // is ignored.
                    if (AjaxResponse != null)
                    {                        
                        if (_busy != null)
                        {
                            #region Busy
                            int milisegundosEspera = 3000;
                            Tools.TimerUnaSolaVez(milisegundosEspera, (ss, aa) =>
                            {
                                if (_busy != null)
                                {
                                    // Default busy text is filled in only when the indicator's
                                    // content is an empty string, so text set by the caller is
                                    // kept.
                                    if (_busy.BusyContent == "")
                                    {
                                        _busy.BusyContent = Etiquetas.TextoBusy;
                                    }
                                    if (!_peticionContestada)
                                    {
                                        if (!_busy.IsBusy)
                                        {
                                            _busy.IsBusy = true;                                            
                                        }
                                    }
                                }
                            });
                            #endregion
                        }
                        // Handlers run in registration order, so the busy indicator is cleared and
                        // the response counted before AjaxResponse runs. When Respuestas reaches
                        // Peticiones, the manager raises FormComplete.
                        _client.UploadStringCompleted += (ss, aa) =>
                        {
                            _peticionContestada = true;
                            if (_busy != null)
                            {
                                _busy.IsBusy = false;
                            }
                            if (requestManager != null)
                            {
                                requestManager.Respuestas += 1;
                            }
                        };

                        if (requestManager != null)
                        {
                            // The request is counted before the upload starts, so the manager
                            // cannot see its responses catch up with its requests while this one
                            // is still pending.
                            requestManager.Peticiones += 1;
                        }
                        _client.UploadStringCompleted += client_UploadStringCompleted;                        
                    }
                    Uri queryString = new Uri(string.Format("{0}?", Uri));
                    string postData = "";
                    if (Params != null)
                    {
                        string data = "";
                        foreach (KeyValuePair<string, object> param in Params)
                        {
                            object objDatos = null;
                            objDatos = param.Value;
                            if (objDatos != null)
                            {
                                // String arrays are flattened with Tools.ConvertirArregloAString,
                                // other values use ToString, and null values are sent as an empty
                                // value.
                                if (param.Value.GetType().Name == "String[]")
                                {
                                    data = Tools.ConvertirArregloAString((String[])param.Value);
                                }
                                else
                                {
                                    data = param.Value.ToString();
                                }
                            }
                            else
                            {
                                data = string.Empty;
                            }
                            // Each pair ends with '&', and the last one is trimmed below. For
                            // example, {a:"1", b:null} builds "a=1&b=&" and becomes "a=1&b=".
                            postData += string.Format("{0}={1}&", param.Key, Codificar(data));
                        }
                    }

                    if (!string.IsNullOrEmpty(postData))
                    {
                        postData = postData.Substring(0, postData.Length - 1);
                    }

                    _client.UploadStringAsync(queryString, "POST", postData);
                }
                catch (Exception e)
                {
                    throw e;
                }
            });
        }

        void client_UploadStringCompleted(object sender, UploadStringCompletedEventArgs e)
        {
            // After a cancel, both callbacks are skipped and the flag is reset, so the next reply
            // on this instance is handled normally.
            if (!_cancelo)
            {
                // A transport error, or a body that is exactly "{successServer:false}", raises
                // AjaxResponseError and then throws instead of calling AjaxResponse.
                if (e.Error != null || e.Result == "{successServer:false}")
                {
                    if (AjaxResponseError != null)
                    {
                        AjaxResponseError(null, new EventArgs());
                    }
                    throw new Exception("ERROR EN EL SERVIDOR");
                }
                AjaxResponse(sender, e);
            }
            _cancelo = false;
        }

        private static string Codificar(object valor)
        {
            // Convert.ToString turns null into an empty string. The value is then URL-encoded so
            // '&' and '=' inside values cannot split the form fields.
            return System.Windows.Browser.HttpUtility.UrlEncode(Convert.ToString(valor) ?? string.Empty);
        }

        /// <summary>
        /// The callback's sender carries true or false for whether the refresh succeeded. When no
        /// ObjConexion is set, the callback is invoked at once with true. The root visual is read
        /// through dynamic, so a missing member throws and leads to a false callback.
        /// </summary>
        private void VerificarVariablesSession(EventHandler _callback)
        {
            bool llamado = false;
            try
            {
                dynamic rootVisual = Application.Current.RootVisual;
                if (rootVisual.ObjConexion != null)
                {
                    //Solo cuando el usuario ya inicio sesión.
                    //Actualizamos las variables de BD y AppComputerID
                    Core.DatosConexion Datos = rootVisual.ObjConexion;
                    var client = new WebClient();
                    client.Headers["Content-type"] = "application/x-www-form-urlencoded";
                    StringBuilder Datos_a_enviar = new StringBuilder();
                    Datos_a_enviar.Append("usuarioDB=" + Codificar(Datos.usuarioDB));
                    Datos_a_enviar.Append("&contrasenaDB=" + Codificar(Datos.contrasenaDB));
                    Datos_a_enviar.Append("&servidorDB=" + Codificar(Datos.servidorDB));
                    Datos_a_enviar.Append("&baseDatos=" + Codificar(Datos.baseDatos));
                    Datos_a_enviar.Append("&usuarioSA=" + Codificar(Datos.usuarioSA));
                    Datos_a_enviar.Append("&AppComputerID=" + Codificar(Datos.AppComputerID));
                    Datos_a_enviar.Append("&idEmpresa=" + Codificar(Datos.idEmpresa));
                    Datos_a_enviar.Append("&idSucursal=" + Codificar(Datos.idSucursal));
                    Uri queryString = new Uri(Tools.ServerUri() + "Home/ActualizarVariablesSesion?");
                    client.UploadStringAsync(queryString, "POST", Datos_a_enviar.ToString());
                    // The server's reply is discarded; only whether the call raised an error
                    // decides the flag passed to the callback.
                    client.UploadStringCompleted += (s, a) =>
                    {
                        if (a.Error == null)
                        {
                            if (_callback != null)
                            {
                                _callback(true, new EventArgs());
                            }
                        }
                        else
                        {
                            if (_callback != null)
                            {
                                _callback(false, new EventArgs());
                            }
                        }
                    };
                }
                else
                {
                    // llamado is set before invoking the callback, so an exception thrown by the
                    // callback itself does not cause the catch to call it a second time with
                    // false.
                    llamado = true;
                    _callback(true, new EventArgs());
                }
            }
            catch (Exception)
            {
                if (!llamado && _callback != null)
                {
                    _callback(false, new EventArgs());
                }
            }
        }
    }
}
