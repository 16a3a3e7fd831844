/*
 * Carries an employee's basic data for display and binding: Id, Clave, Nombre, the FechaNacimiento
 * and FechaAlta dates in both DateTime and string form, a birth-state key, a Vigente flag and
 * PrimaVacacional as text. The constructor makes both date strings start as empty text rather than
 * null, and each property setter passes its own name to RaisePropertyChange. ListaEmpleado gives
 * these records an observable list.
 */
using System;
using System.Collections.ObjectModel;

namespace KioskoSuperNOMINA.UI.Core
{
    public class Empleado : PropertyChange
    {
        #region Campos

        private int _id;
        private int _clave;
        private string _nombre;
        /// <summary>
        /// Each date is kept twice, as a DateTime and as a string; the two are independent fields
        /// and setting one never updates the other.
        /// </summary>
        private DateTime _fechaNacimiento;
        private string _fechaNacimientoString;
        private DateTime _fechaAlta;
        private string _fechaAltaString;        
        /// <summary>
        /// EstadoNacimientoClave is a string key and starts null, unlike the two date strings.
        /// </summary>
        private string _estadoNacimientoClave;        
        private bool _vigente;
        /// <summary>
        /// PrimaVacacional is stored as a string, so any numeric use needs parsing by the caller.
        /// </summary>
        private string _primaVacacional;

        #endregion

        #region Constructor

        public Empleado()
        {
            // The fields are fresh at this point, so both checks always pass; assigning through
            // the properties means RaisePropertyChange is already called inside the constructor.
            if (FechaAltaString == null)
            {
                FechaAltaString = "";
            }

            if (FechaNacimientoString == null)
            {
                FechaNacimientoString = "";
            }
        }

        #endregion

        #region Propiedades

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

        public DateTime FechaNacimiento
        {
            get { return _fechaNacimiento; }
            set
            {
                _fechaNacimiento = value;
                RaisePropertyChange("FechaNacimiento");
            }
        }

        public string FechaNacimientoString
        {
            get { return _fechaNacimientoString; }
            set
            {
                _fechaNacimientoString = value;
                RaisePropertyChange("FechaNacimientoString");
            }
        }

        public DateTime FechaAlta
        {
            get { return _fechaAlta; }
            set
            {
                _fechaAlta = value;
                RaisePropertyChange("FechaAlta");
            }
        }

        public string FechaAltaString
        {
            get { return _fechaAltaString; }
            set
            {
                _fechaAltaString = value;
                RaisePropertyChange("FechaAltaString");
            }
        }

        public string EstadoNacimientoClave
        {
            get { return _estadoNacimientoClave; }
            set
            {
                _estadoNacimientoClave = value;
                RaisePropertyChange("EstadoNacimientoClave");
            }
        }

        /// <summary>
        /// Vigente is false until set.
        /// </summary>
        public bool Vigente
        {
            get { return _vigente; }
            set{
                _vigente = value;
                RaisePropertyChange("Vigente");
            }
        }

        public string PrimaVacacional
        {
            get { return _primaVacacional; }
            set{
                _primaVacacional = value;
                RaisePropertyChange("PrimaVacacional");
            }
        }

        #endregion
    }

    public class ListaEmpleado : ObservableCollection<Empleado>
    {
        public ListaEmpleado()
        {
        }
    }
}
