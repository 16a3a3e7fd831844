/*
 * Records one IMSS movement of an employee as a data contract: date, type, wage, SDI, motive,
 * status and year. It also holds a reference to the employee and three formatted Render strings.
 * The Render properties and Empleado carry no [DataMember], so serialization writes only the
 * stored values and never follows Empleado back to an EmpleadoKiosko.
 */
using System;
using System.Runtime.Serialization;

namespace KioskoSuperNOMINA.Core
{
    [DataContract]
    public class EmpleadoMovimientoIMSS
    {
        private int _id;
        private int _clave;
        private DateTime _fecha;
        private string _tipo;
        private decimal _sueldo;
        private decimal _sDI;
        private int _motivo;
        private int _estatus;
        /// <summary>
        /// _año is held separately and is not derived from _fecha, so Año and Fecha.Year agree only
        /// if the caller sets them that way.
        /// </summary>
        private int _año;

        private EmpleadoKiosko _empleadoKisko;




        public EmpleadoMovimientoIMSS()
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
        public DateTime Fecha
        {
            get { return _fecha; }
            set { _fecha = value; }
        }

        [DataMember]
        public string Tipo
        {
            get { return _tipo; }
            set { _tipo = value; }
        }

        [DataMember]
        public decimal Sueldo
        {
            get { return _sueldo; }
            set { _sueldo = value; }
        }

        [DataMember]
        public decimal SDI
        {
            get { return _sDI; }
            set { _sDI = value; }
        }

        [DataMember]
        public int Motivo
        {
            get { return _motivo; }
            set { _motivo = value; }
        }

        [DataMember]
        public int Estatus
        {
            get { return _estatus; }
            set { _estatus = value; }
        }

        [DataMember]
        public int Año
        {
            get { return _año; }
            set { _año = value; }
        }


        public EmpleadoKiosko Empleado
        {
            get { return _empleadoKisko; }
            set { _empleadoKisko = value; }
        }


        /// <summary>
        /// Formats Fecha as day, month and four-digit year, with '/' replaced by the current
        /// culture's date separator. An unset Fecha shows as 01/01/0001.
        /// </summary>
        public string FechaRender
        {
            get
            {
                return Fecha.ToString("dd/MM/yyyy");
            }
            set
            {
            }
     
        }
        public string TipoRender
        {
            get
            {
                return Tipo;
            }
            set
            {
            }
        }
        /// <summary>
        /// '#' drops leading zeros, ',' adds group separators and '.00' forces two decimals. So
        /// 1234.5 gives 1,234.50 and 0.5 gives .50 with no leading zero, and the separators follow
        /// the current culture.
        /// </summary>
        public string SueldoRender
        {
            get
            {
                return Sueldo.ToString("###,###.00");
            }
            set
            {
            }
        }
    }
}
