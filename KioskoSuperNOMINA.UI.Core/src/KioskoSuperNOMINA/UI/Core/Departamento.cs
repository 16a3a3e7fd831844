/*
 * Holds one department entry for binding, with notifying setters for Id, Clave and Nombre and a
 * ListaDepartamento collection.
 */
using System.Collections.ObjectModel;

namespace KioskoSuperNOMINA.UI.Core
{
    public class Departamento : PropertyChange
    {
        public Departamento()
        {
        }

        /// <summary>
        /// Id and Clave are strings here rather than integers as in the other catalog classes, so
        /// comparing or sorting them is textual: "10" sorts before "9".
        /// </summary>
        private string _id;
        private string _clave;
        private string _nombre;

        public string Id
        {
            get { return _id; }
            set
            {
                _id = value;
                RaisePropertyChange("Id");
            }
        }

        public string Clave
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
    }

    public class ListaDepartamento : ObservableCollection<Departamento>
    {
        public ListaDepartamento()
        {
        }
    }
}
