using System.ComponentModel;

namespace KioskoSuperNOMINA.UI.Core
{
    /// <summary>
    /// Bindings match the name passed to RaisePropertyChange against their property names, so a
    /// misspelled name refreshes nothing on screen.
    /// </summary>
    public class PropertyChange: INotifyPropertyChanged
    {
        #region Eventos

        /// <summary>
        /// Evento que se dispara cuando cambia el valor de una propiedad,
        /// para que la interfaz grafica actualice sus enlaces.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Metodos Publicos

        /// <summary>
        /// Metodo que se usara para disparar el evento PropertyChanged cuando se
        /// modifique un campo declarado como Bindeable.
        /// </summary>
        /// <param name="Propiedad">Nombre del Campo el cual cambio su valor.</param>
        public  void RaisePropertyChange(string Propiedad)
        {
            // With no subscribers the event field is null, and invoking it would throw a
            // NullReferenceException.
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(Propiedad));
        }
        #endregion
    }
}
