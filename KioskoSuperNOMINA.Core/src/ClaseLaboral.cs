/*
 * Serializable record with keys, a name, a Tipo number, an Opciones string and a Dias string that
 * DiasVAC reads as fixed-width slots. Every field is a DataMember; only DiasVAC does any work,
 * slicing Dias by a year count and parsing the slice.
 */
using System;

namespace KioskoSuperNOMINA.Core
{
    [System.Runtime.Serialization.DataContract()]
    public class ClaseLaboral
    {
        #region "Atributos"

        private int _id;
        private int _clave;
        private string _nombre;
        private string _dias;
        private int _tipo;
        private string _opciones;

        #endregion

        #region "Constructors"

        public ClaseLaboral() { }

        #endregion

        #region "Properties"

        [System.Runtime.Serialization.DataMember()]
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public int Clave
        {
            get { return _clave; }
            set { _clave = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public string Nombre
        {
            get { return _nombre; }
            set { _nombre = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public string Dias
        {
            get { return _dias; }
            set { _dias = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public int Tipo
        {
            get { return _tipo; }
            set { _tipo = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public string Opciones
        {
            get { return _opciones; }
            set { _opciones = value; }
        }

        #endregion

        #region "Methods"

        /// <summary>
        /// Reads slot number anios of Dias: slot n starts at character (n-1)*10 and is nine
        /// characters wide, so anios = 3 gives offset 20 and reads characters 20 to 28, skipping
        /// the tenth character of each slot. A blank slice yields 0.
        /// </summary>
        public int DiasVAC(int anios)
        {
            string VD = "";
            int I = 0;

            I = ((anios - 1) * 10);

            // Substring throws ArgumentOutOfRangeException when anios is 0 or less, or when Dias
            // has fewer than offset + 9 characters, and NullReferenceException when Dias is null.
            VD = this.Dias.Substring(I, 9);
            if (VD.Trim() == "")
            {
                VD = "0";
            }
            // Convert.ToInt32 throws FormatException when the trimmed slice holds non-numeric
            // text.
            return Convert.ToInt32(VD.Trim());
        }

        #endregion
    }
}
