/*
 * Describes an email recipient by id, key, name, address and a selection flag, each setter storing
 * the value and raising a notification with the property's name. ListaCorreoElectronico holds
 * recipients observably, so a view can follow both the list and each row's selection.
 */
using System.Collections.ObjectModel;

namespace KioskoSuperNOMINA.UI.Core
{
    public class CorreoElectronico : PropertyChange
    {
        private int _id;
        private int _clave;
        private string _nombre;
        private string _correo;
        private bool _seleccionado;

        public CorreoElectronico()
        { }

        public int Id
        {
            get { return _id; }
            set
            {
                _id = value;
                RaisePropertyChange("Id");
            }
        }
        public int Clave
        {
            get { return _clave; }
            set
            {
                _clave = value;
                RaisePropertyChange("Clave");
            }
        }
        public string Nombre
        {
            get { return _nombre; }
            set
            {
                _nombre = value;
                RaisePropertyChange("Nombre");
            }
        }
        /// <summary>
        /// A plain string, and no format check is made on assignment.
        /// </summary>
        public string Correo
        {
            get { return _correo; }
            set
            {
                _correo = value;
                RaisePropertyChange("Correo");
            }
        }

        /// <summary>
        /// Defaults to false. Like every setter here it notifies on each assignment, even when the
        /// value is unchanged.
        /// </summary>
        public bool Seleccionado
        {
            get { return _seleccionado; }
            set
            {
                _seleccionado = value;
                RaisePropertyChange("Seleccionado");
            }
        }
    }

    public class ListaCorreoElectronico : ObservableCollection<CorreoElectronico>
    {
        public ListaCorreoElectronico()
        { }
    }
}
