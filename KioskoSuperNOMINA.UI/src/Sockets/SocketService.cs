using System;
using System.Windows.Browser;
using System.Windows.Threading;
using VelleLio.Silverlight.Base;

namespace KioskoSuperNOMINA.UI.Sockets
{
    public class SocketService
    {
        DispatcherTimer timer;

        /// <summary>
        /// The page script is always told to finish, even when no timer was started.
        /// </summary>
        public void DetenerSocket()
        {
            if(timer != null)
            {
                // Detener timer
                timer.Stop();
            }
            // Ejecutar desde el plugin
            HtmlPage.Window.Eval("FinalizarLecturaSocket();");
        }

        /// <summary>
        /// The page script receives the session id, or an empty string when it is null, plus the
        /// server address as text.
        /// </summary>
        public void IniciarLecturaSocket(string sessionid, EventHandler callback)
        {
            // Escribir en el plugin una función por ejemplo: IniciarLecturaSocket(sessionID){servidorUrl = "http://localhost/KSSWEB";...}
            HtmlPage.Window.Invoke("IniciarLecturaSocket", sessionid ?? "", Convert.ToString(Tools.ServerUri()));

            timer = new DispatcherTimer();
            timer.Interval = TimeSpan.FromSeconds(1);

            // Start timer
            timer.Start();
            timer = new DispatcherTimer();

            //Obtener mensaje actual
            timer.Tick += delegate (object d, EventArgs w)
            {
                // Escribir en el plugin una función por ejemplo: 
                // ObtenerMensajeSocket(){
                //           if (lista.length > 0)
                //      var res1 = lista[lista.length - 1];
                //      lista.pop();
                //      return res1;
                //      }
                object res = HtmlPage.Window.Eval("ObtenerMensajeSocket();");
                // A null read becomes an empty string. The callback therefore fires every second
                // with the message as a string sender, whether or not one arrived.
                if (res == null)
                {
                    callback.Invoke("", new EventArgs());
                }
                else
                {
                    callback.Invoke(res.ToString(), new EventArgs());
                }
            };
            timer.Interval = TimeSpan.FromSeconds(1);

            // Start timer
            timer.Start();

        }


       }


    }
