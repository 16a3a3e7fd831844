/*
 * Represents one IMSS movement of an employee: its date, type, salary, SDI, reason code, status
 * and the employee it belongs to. Stored properties notify through PropertyChange. The Renders
 * region derives display text from them, and its empty setters discard any value assigned, so that
 * text always follows the underlying property.
 */
using System;
using System.ServiceModel;

namespace KioskoSuperNOMINA.UI.Core
{
    public  class EmpleadoMovimientoIMSS :PropertyChange
    {
        #region Propiedades
        private int _id;
        private DateTime _fecha;
        private string _tipo;
        private decimal _sueldo;
        private decimal _sDI;
        private int _motivo;
        private int _estatus;

        
        
        /// <summary>
        /// Reference to the employee the movement belongs to; it stays null until assigned.
        /// </summary>
        private EmpleadoKiosko _empleado;


        public EmpleadoMovimientoIMSS()
        { }
   
        public int Id
        {
            get { return _id; }
            set
            {
                _id = value;
                RaisePropertyChange("Id");
            }
        }
        public DateTime Fecha
        {
            get { return _fecha; }
            set
            {
                _fecha = value;
                RaisePropertyChange("Fecha");
            }
        }
        public string Tipo
        {
            get { return _tipo; }
            set
            {
                _tipo = value;
                RaisePropertyChange("Tipo");
            }
        }
        public decimal Sueldo
        {
            get { return _sueldo; }
            set
            {
                _sueldo = value;
                RaisePropertyChange("Sueldo");
            }
        }
        public decimal SDI
        {
            get { return _sDI; }
            set
            {
                _sDI = value;
                RaisePropertyChange("SDI");
            }
        }
        public int Motivo
        {
            get { return _motivo; }
            set
            {
                _motivo = value;
                RaisePropertyChange("Motivo");
            }
        }
        public int Estatus
        {
            get { return _estatus; }
            set
            {
                _estatus = value;
                RaisePropertyChange("Estatus");
            }
        }

        public EmpleadoKiosko Empleado
        {
            get { return _empleado; }
            set
            {
                _empleado = value;
                RaisePropertyChange("Empleado");
            }
        }

        #endregion Propiedades
        #region Renders
        /// <summary>
        /// Formats Fecha as two-digit day, two-digit month and four-digit year, with '/' replaced
        /// by the current culture's date separator. Fecha is a non-nullable DateTime, so an unset
        /// value comes out as DateTime.MinValue in that format.
        /// </summary>
        public string FechaRender
        {
            get
            {
                string render = "";
                if (this.Fecha != null)
                {
                    render = this.Fecha.ToString("dd/MM/yyyy");
                }

                return render;
            }
            set { }

        }
        /// <summary>
        /// Passes Tipo through unchanged, null included.
        /// </summary>
        public string TipoRender
        {
            get
            {
                return this.Tipo;
            }
            set { }
        }
        /// <summary>
        /// The pattern '###,###.00 ' groups thousands, always shows two decimals and ends with a
        /// space, so 1234.5 gives '1,234.50 ' with invariant-style separators. Values below 1 get
        /// no leading digit, so 0 gives '.00 '.
        /// </summary>
        public string SueldoRender
        {
            get
            {
                return this.Sueldo.ToString("###,###.00 ");
            }
            set { }
        }

        /// <summary>
        /// Maps 0 to '-' and any other code to its plain digits, so 12 gives '12' and a negative
        /// code keeps its minus sign.
        /// </summary>
        public string MotivoRender
        {
            get
            {
                if (this.Motivo == 0)
                {
                    return "-";
                }
                else
                {
                    return this.Motivo.ToString();
                }

            }
            set { }
        }
        #endregion
    }
}
