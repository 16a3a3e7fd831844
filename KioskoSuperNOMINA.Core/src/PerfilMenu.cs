/*
 * Holds one profile's permissions on a menu: Habilitado, Oculto, Mantenimiento and Consulta flags,
 * plus the menu's IdMenu and an optional MenuDTO, all [DataMember]s of a data contract.
 */
using System.Runtime.Serialization;

namespace KioskoSuperNOMINA.Core
{
    [DataContract]
    public class PerfilMenu
    {
        private bool _mantenimiento;
        private bool _consulta;
        private bool _habilitado;
        private bool _oculto;
        private int _idMenu;
        private MenuDTO _menu;

        [DataMember]
        public bool Habilitado
        { 
            get{ return _habilitado;}
            set{_habilitado=value;}
        }

        [DataMember]
        public bool Oculto
        {
            get { return _oculto; }
            set { _oculto = value; }
        }

        [DataMember]
        public bool Mantenimiento
        {
            get{ return _mantenimiento;}
            set{ _mantenimiento = value;}
        }

        [DataMember]
        public MenuDTO Menu
        {
            get { return _menu; }
            set { _menu = value; }
        }
                
        [DataMember]
        public bool Consulta
        {
            get { return _consulta; }
            set { _consulta = value; }
        }

        [DataMember]
        public int IdMenu
        {
            get { return _idMenu; }
            set { _idMenu = value; }
        }

        /// <summary>
        /// Leaves all four flags false, IdMenu at 0 and Menu null.
        /// </summary>
        public PerfilMenu(){ }


        /// <summary>
        /// Sets IdMenu and the four flags in the order id, mantenimiento, consulta, habilitado,
        /// oculto. This differs from the property order, so positional callers must follow this
        /// signature. Menu is not set and stays null.
        /// </summary>
        public PerfilMenu(int id, bool mantenimiento,  bool consulta, bool habilitado, bool oculto)
        {
            _idMenu = id;
            _mantenimiento = mantenimiento;
            _consulta = consulta;
            _habilitado = habilitado;
            _oculto = oculto;
        }

    }
}
