/*
 * Describes one menu entry by id, display name, url, icon, sort order and two permission flags. It
 * holds a parent of the same type, which lets entries form a tree. Property setters raise change
 * notifications, while the three-argument constructor writes its values straight to the fields.
 */
using System;
using System.ServiceModel;

namespace KioskoSuperNOMINA.UI.Core
{
    public class MenuDTO : PropertyChange
    {
        private int _id;
        private string _nombre;
        private string _url;
        private string _icono;
        /// <summary>
        /// Self-referencing parent link, left null by the parameterless constructor.
        /// </summary>
        private MenuDTO _padre;
        private int _orden;
        private Boolean _mantenimiento;
        private Boolean _consulta;


        public int Id
        {
            get { return _id; }
            set
            {
                _id = value;
                RaisePropertyChange("Id");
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
        public string Url
        {
            get { return _url; }
            set
            {
                _url = value;
                RaisePropertyChange("Url");
            }
        }
        public string Icono
        {
            get { return _icono; }
            set
            {
                _icono = value;
                RaisePropertyChange("Icono");
            }
        }
        public MenuDTO Padre
        {
            get { return _padre; }
            set
            {
                _padre = value;
                RaisePropertyChange("Padre");
            }
        }
        public int Orden
        {
            get { return _orden; }
            set
            {
                _orden = value;
                RaisePropertyChange("Orden");
            }
        }
        public Boolean Mantenimiento
        {
            get { return _mantenimiento; }
            set
            {
                _mantenimiento = value;
                RaisePropertyChange("Mantenimiento");
            }
        }
        public Boolean Consulta
        {
            get { return _consulta; }
            set
            {
                _consulta = value;
                RaisePropertyChange("Consulta");
            }
        }

        public MenuDTO()
        {
           
        }

        /// <summary>
        /// Sets the id and both flags through the backing fields, so no change notification is
        /// raised for them, and gives the entry an empty parent. Nombre, Url and Icono stay null
        /// and Orden stays 0.
        /// </summary>
        public MenuDTO(int id,bool mantenimiento,bool consulta)
        {
            // On a new instance Padre is still null here, so a blank MenuDTO is always created.
            // That parent was built with the parameterless constructor and has a null Padre of its
            // own, so the chain stops after one level.
            if (Padre == null)
            {
                Padre = new MenuDTO();

            }
            _id = id;
            _mantenimiento = mantenimiento;
            _consulta = consulta;
   
        
        }

    }

  
}
