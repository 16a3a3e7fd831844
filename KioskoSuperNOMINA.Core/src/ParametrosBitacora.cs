/*
 * Serializable parameter set made of a FechaInicio and FechaFin pair plus Pantalla and Usuario
 * strings. The class does not check that FechaInicio comes before FechaFin, and an unset date
 * reads as DateTime.MinValue.
 */
using System;
using System.Runtime.Serialization;

namespace KioskoSuperNOMINA.Core
{
    [DataContract]
    public class ParametrosBitacora
    {
        DateTime _fechaInicio;
        DateTime _fechaFin;
        string _pantalla;
        string _usuario;

        [DataMember]
        public DateTime FechaInicio
        {
            get { return _fechaInicio; }
            set { _fechaInicio = value; }
        }

        [DataMember]
        public DateTime FechaFin
        {
            get { return _fechaFin; }
            set { _fechaFin = value; }
        }

        [DataMember]
        public string Pantalla
        {
            get { return _pantalla; }
            set { _pantalla = value; }
        }

        [DataMember]
        public string Usuario
        {
            get { return _usuario; }
            set { _usuario = value; }
        }
    }
}
