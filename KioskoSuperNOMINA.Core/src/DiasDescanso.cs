/*
 * Serializable set of seven independent day flags, Lunes through Domingo, one per weekday. Every
 * flag starts false, so a new instance marks no day, and any combination from none to all seven is
 * accepted without checks.
 */
using System.Runtime.Serialization;

namespace KioskoSuperNOMINA.Core
{
    [DataContract]
    public class DiasDescanso
    {
        /// <summary>
        /// Each backing field maps one-to-one to its property, and no derived count of marked days
        /// is kept.
        /// </summary>
        bool _lunes;
        bool _martes;
        bool _miercoles;
        bool _jueves;
        bool _viernes;
        bool _sabado;
        bool _domingo;

        /// <summary>
        /// Leaves all flags false; the serializer does not run it, so members missing from a
        /// payload also come back false.
        /// </summary>
        public DiasDescanso()
        { }

        [DataMember]
        public bool Lunes
        {
            get { return _lunes; }
            set { _lunes = value; }
        }

        [DataMember]
        public bool Martes
        {
            get { return _martes; }
            set { _martes = value; }
        }

        [DataMember]
        public bool Miercoles
        {
            get { return _miercoles; }
            set { _miercoles = value; }
        }

        [DataMember]
        public bool Jueves
        {
            get { return _jueves; }
            set { _jueves = value; }
        }

        [DataMember]
        public bool Viernes
        {
            get { return _viernes; }
            set { _viernes = value; }
        }

        [DataMember]
        public bool Sabado
        {
            get { return _sabado; }
            set { _sabado = value; }
        }

        [DataMember]
        public bool Domingo
        {
            get { return _domingo; }
            set { _domingo = value; }
        }

    }
}
