/*
 * Data contract describing a period by Tipo, Numero, Nombre, Anio and Mes, each a [DataMember];
 * the class only stores them.
 */
using System.Runtime.Serialization;

namespace KioskoSuperNOMINA.Core
{
    [DataContract]
    public class Periodo
    {
        private int _tipo;
        private int _numero;
        private string _nombre;
        private int _anio;
        /// <summary>
        /// There is no constructor and no check, so every int starts at 0, and Mes and Anio accept
        /// any value, including ones outside a calendar month or year.
        /// </summary>
        private int _mes;

        [DataMember]
        public int Tipo
        {
            get { return _tipo; }
            set { _tipo = value; }
        }

        [DataMember]
        public int Numero
        {
            get { return _numero; }
            set { _numero = value; }
        }

        [DataMember]
        public string Nombre
        {
            get { return _nombre; }
            set { _nombre = value; }
        }

        [DataMember]
        public int Anio
        {
            get { return _anio; }
            set { _anio = value; }
        }

        [DataMember]
        public int Mes
        {
            get { return _mes; }
            set { _mes = value; }
        }
    }
}
