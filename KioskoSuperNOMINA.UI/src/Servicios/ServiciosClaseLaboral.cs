/*
 * Looks up a labour class by its numeric key on the server and hands the deserialized ClaseLaboral
 * to a callback.
 */
#region

using VelleLio.Silverlight.Base;
using KioskoSuperNOMINA.UI.Core;

#endregion

namespace KioskoSuperNOMINA.UI.Servicios
{
    public class ServiciosClaseLaboral
    {
        #region ===================================== MÉTODOS

        /// <summary>
        /// Static and asynchronous: the method returns before the reply arrives. The ClaseLaboral
        /// is passed as the callback's sender, and a null callback means the result is discarded.
        /// Request is called without a busy container.
        /// </summary>
        public static void BuscarClaseLaboralPorClave(int ClaveClase, System.EventHandler _callback)
        {
            new AjaxRequest
                {
                    Uri = "Configuracion/BuscarClaseLaboralPorClave",
                    Params = new System.Collections.Generic.Dictionary<string, object>
                        {
                            {"ClaveClase", ClaveClase}
                        },
                    AjaxResponse = delegate(object s, System.Net.UploadStringCompletedEventArgs a)
                        {
                            var claseLaboral = (ClaseLaboral) JsonManager.ConvertJsonToObject(typeof (ClaseLaboral), a.Result);
                            if (_callback != null) _callback(claseLaboral, new System.EventArgs());
                        }
                }.Request();
        }

        #endregion ===================================== MÉTODOS
    }
}
