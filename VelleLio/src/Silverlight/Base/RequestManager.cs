using System;
using System.Windows;
namespace VelleLio.Silverlight.Base
{
    /// <summary>
    /// Administra todas las peticiones asincronas a un servidor, para poder saber cuando esten todas las peticiones finales en la 
    /// que se basaba el formulario.
    /// </summary>
    public class RequestManager : DependencyObject
    {
        private int _peticiones;
        private int _respuestas;
        private bool _activo = true;

        public event EventHandler FormComplete;

        public bool Activo
        {
            get { return _activo; }
            set { _activo = value; }
        }

        public int Peticiones
        {
            get { return _peticiones; }
            set { _peticiones = value; }
        }

        public int Respuestas
        {
            get { return _respuestas; }
            set
            {
                _respuestas = value;
                // This fires only on exact equality, so a count that jumps past Peticiones never
                // raises the event.
                if (_respuestas.Equals(_peticiones) && Activo)
                {
                    // The event is raised later on the UI thread, so Activo stays true until then.
                    this.Dispatcher.BeginInvoke(() =>
                    {
                        if (FormComplete != null)
                        {
                            FormComplete(this, new EventArgs());
                        }
                        // After the first completion, no further events fire until Activo is set
                        // true again.
                        this.Activo = false;
                    });
                }
            }
        }
    }
}
