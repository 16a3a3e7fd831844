/*
 * Serializable menu tree node: Padre points to the parent node and SubMenu holds the child nodes,
 * alongside the Mantenimiento and Consulta flags, an Icono, an Orden and Ayuda text. Nothing here
 * keeps Padre and SubMenu consistent, so adding a child does not set its Padre. Both constructors
 * start SubMenu as an empty List, so callers can add children without a null check.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace KioskoSuperNOMINA.Core
{
    [DataContract]
    [KnownType(typeof(Menu))]
    public class Menu
    {
        int _id;
        string _nombre;
        Menu _padre;
        bool _mantenimiento;
        bool _consulta;
        IList<Menu> _submenu;
        string _icono;
        int _orden;
        string _ayuda;

        [DataMember]
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [DataMember]
        public string Nombre
        {
            get { return _nombre; }
            set { _nombre = value; }
        }

        [DataMember]
        public Menu Padre
        {
            get { return _padre; }
            set { _padre = value; }
        }

        [DataMember]
        public IList<Menu> SubMenu
        {
            get { return _submenu; }
            set { _submenu = value; }
        }
        

        [DataMember]
        public bool Mantenimiento
        {
            get { return _mantenimiento; }
            set { _mantenimiento = value; }
        }

        [DataMember]
        public bool Consulta
        {
            get { return _consulta; }
            set { _consulta = value; }
        }

        [DataMember]
        public string Icono
        {
            get { return _icono; }
            set { _icono = value; }
        }

        /// <summary>
        /// Orden is stored as given; nothing here sorts SubMenu by it.
        /// </summary>
        [DataMember]
        public int Orden
        {
            get { return _orden; }
            set { _orden = value; }
        }

        [DataMember]
        public string Ayuda
        {
            get { return _ayuda; }
            set { _ayuda = value; }
        }

        /// <summary>
        /// The serializer does not call constructors, so after deserialization SubMenu holds
        /// whatever the payload carried rather than this empty list.
        /// </summary>
        public Menu()
        {
            SubMenu = new List<Menu>();
        }

        public Menu(int id, bool mantenimiento, bool consulta)
        {
            _id = id;
            _mantenimiento = mantenimiento;
            _consulta = consulta;
            SubMenu = new List<Menu>();
        }
    }
}
