/*
 * Serializable employee record holding identity (Id, Clave, Nombre), dates, a Vigente flag and a
 * group of upper-case members kept under their own names. It only stores values, and no member
 * computes or checks another, so FechaNacimiento and FechaNacimientoString, and likewise FechaAlta
 * and FechaAltaString, are set independently and can disagree. The DateTime members are not
 * nullable, so an unset date reads as DateTime.MinValue rather than null.
 */
using System;
using System.Runtime.Serialization;

namespace KioskoSuperNOMINA.Core
{
    [DataContract]
    public class Empleado
    {
        /// <summary>
        /// Id and Clave are separate integers; nothing here ties one to the other or enforces
        /// uniqueness.
        /// </summary>
        int _id;
        int _clave;
        string _nombre;
        DateTime _fechaNacimiento;
        /// <summary>
        /// Text form of the birth date as the caller sets it; the getter never formats
        /// _fechaNacimiento into it.
        /// </summary>
        string _fechaNacimientoString;
        DateTime _fechaAlta;
        string _fechaAltaString;
        string _estadoNacimientoClave;
        bool _vigente;
        /// <summary>
        /// PrimaVacacional is kept as a string, so this class does no numeric parsing or rounding
        /// of it.
        /// </summary>
        string _primaVacacional;
        int _nnomi;
        int _nccto;
        int _ndep;
        string _ntarjeta;
        string _nrfc;
        /// <summary>
        /// These four DateTime fields have no null state, so an unset one reads as
        /// DateTime.MinValue.
        /// </summary>
        DateTime _nempfeca;
        DateTime _nfecant;
        DateTime _nempfecb;
        DateTime _nfeca;

        /// <summary>
        /// Leaves every field at its default: strings null, integers 0, Vigente false and dates
        /// DateTime.MinValue.
        /// </summary>
        public Empleado()
        {
        }

        [DataMember]
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [DataMember]
        public int Clave
        {
            get { return _clave; }
            set { _clave = value; }
        }

        [DataMember]
        public string Nombre
        {
            get { return _nombre; }
            set { _nombre = value; }
        }

        [DataMember]
        public DateTime FechaNacimiento
        {
            get { return _fechaNacimiento; }
            set { _fechaNacimiento = value; }
        }

        [DataMember]
        public string FechaNacimientoString
        {
            get { return _fechaNacimientoString; }
            set { _fechaNacimientoString = value; }
        }

        [DataMember]
        public DateTime FechaAlta
        {
            get { return _fechaAlta; }
            set { _fechaAlta = value; }
        }

        [DataMember]
        public string FechaAltaString
        {
            get { return _fechaAltaString; }
            set { _fechaAltaString = value; }
        }

        [DataMember]
        public string EstadoNacimientoClave
        {
            get { return _estadoNacimientoClave; }
            set { _estadoNacimientoClave = value; }
        }

        /// <summary>
        /// Vigente is a plain flag, and no date field in this class updates it.
        /// </summary>
        [DataMember]
        public bool Vigente
        {
            get { return _vigente; }
            set { _vigente = value; }
        }

        [DataMember]
        public string PrimaVacacional
        {
            get { return _primaVacacional; }
            set { _primaVacacional = value; }
        }

        [DataMember]
        public int NNOMI
        {
            get { return _nnomi; }
            set { _nnomi = value; }
        }

        [DataMember]
        public int NCCTO
        {
            get { return _nccto; }
            set { _nccto = value; }
        }

        [DataMember]
        public int NDEP
        {
            get { return _ndep; }
            set { _ndep = value; }
        }

        [DataMember]
        public string NTARJETA
        {
            get { return _ntarjeta; }
            set { _ntarjeta = value; }
        }

        [DataMember]
        public string NRFC
        {
            get { return _nrfc; }
            set { _nrfc = value; }
        }

        [DataMember]
        public DateTime NEMPFECA
        {
            get { return _nempfeca; }
            set { _nempfeca = value; }
        }

        [DataMember]
        public DateTime NFECANT
        {
            get { return _nfecant; }
            set { _nfecant = value; }
        }

        [DataMember]
        public DateTime NEMPFECB
        {
            get { return _nempfecb; }
            set { _nempfecb = value; }
        }

        [DataMember]
        public DateTime NFECA
        {
            get { return _nfeca; }
            set { _nfeca = value; }
        }

    }
}
