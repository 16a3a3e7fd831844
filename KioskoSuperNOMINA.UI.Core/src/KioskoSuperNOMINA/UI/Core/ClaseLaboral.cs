/*
 * Holds one ClaseLaboral record and reads day counts out of its fixed-position Dias string.
 * DiasVAC picks a nine-character slice of Dias whose start depends on the number of years, trims
 * it and parses it as an integer, so Dias must be set and long enough before it is called.
 */
using System;
using System.Collections.ObjectModel;

namespace KioskoSuperNOMINA.UI.Core
{
    public class ClaseLaboral : PropertyChange
    {
        public ClaseLaboral()
        {
        }

        private int _id;
        private int _clave;
        private string _nombre;
        private string _dias;
        private int _tipo;
        private string _opciones;

        public int Id
        {
            get { return _id; }
            set
            {
                _id = value;
                RaisePropertyChange("Id");
            }
        }

        public int Clave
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

        public string Dias
        {
            get { return _dias; }
            set
            {
                _dias = value;
                RaisePropertyChange("Dias");
            }
        }

        public int Tipo
        {
            get { return _tipo; }
            set
            {
                _tipo = value;
                RaisePropertyChange("Tipo");
            }
        }

        public string Opciones
        {
            get { return _opciones; }
            set
            {
                _opciones = value;
                RaisePropertyChange("Opciones");
            }
        }

        /// <summary>
        /// Returns the integer stored in Dias for the given count of years.
        /// </summary>
        public int DiasVAC(int anios)
        {
            string sDias = "";

            // Start positions: above 40 reads from position anios (45 reads characters 45 to 53),
            // 21 to 40 from anios + 200 (25 reads 225 to 233), 1 to 20 from anios + 300 (5 reads
            // 305 to 313); zero or negative anios reads nothing.
            if (anios > 40)
            {
                sDias = Dias.Substring(anios, 9);
            }
            else
            {
                if (anios > 20)
                {
                    sDias = Dias.Substring(anios + 200, 9);
                }
                else
                {
                    if (anios > 0)
                    {
                        sDias = Dias.Substring(anios + 300, 9);
                    }
                }
            }

            // A blank slice, or no slice at all, becomes 0; a slice past the end of Dias throws
            // ArgumentOutOfRangeException and non-numeric text throws FormatException.
            if (sDias.Trim() == "")
                sDias = "0";

            return Convert.ToInt32(sDias.Trim());
        }
    }

    public class ListaClaseLaboral : ObservableCollection<ClaseLaboral>
    {
        public ListaClaseLaboral()
        {
        }
    }
}
