/*
 * Flat serializable counterpart of Menu that carries Id, Nombre, the Mantenimiento and Consulta
 * flags and a Padre link, but no children, icon, order or help text. The three-argument
 * constructor sets Id and both flags and leaves Nombre and Padre null, while the parameterless one
 * leaves every member at its default.
 */
using System.Runtime.Serialization;

namespace KioskoSuperNOMINA.Core
{
    [DataContract]
    public class MenuDTO
    {
        int _id;
        string _nombre;
        MenuDTO _padre;
        bool _mantenimiento;
        bool _consulta;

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
        public MenuDTO Padre
        {
            get { return _padre; }
            set { _padre = value; }
        }

        public MenuDTO()
        {
        }

        public MenuDTO(int id, bool mantenimiento, bool consulta)
        {
            _id = id;
            _mantenimiento = mantenimiento;
            _consulta = consulta;
        }
    }
}
