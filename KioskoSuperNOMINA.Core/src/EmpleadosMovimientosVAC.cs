/*
 * Serializable movement record holding Periodo and Proceso numbers, the counters Anterior, Actual,
 * Disfrutadas, PorDisfrutar, Canceladas and Saldo, and the Usuario and Fecha of the entry. Nothing
 * is computed here: Saldo is stored, not derived from the other counters within this class. A
 * nested ObservableCollection type groups the records.
 */
using System;
using System.Collections.ObjectModel;

namespace KioskoSuperNOMINA.Core
{
    [System.Runtime.Serialization.DataContract()]
    public class EmpleadosMovimientosVAC
    {
        private int _id;
        private EmpleadoKiosko _empleado;
        private int _periodo;
        private int _proceso;
        private int _anterior;
        private int _actual;
        private int _disfrutadas;
        private decimal _pordisfrutar;
        private int _canceladas;
        private int _saldo;
        private int _usuario;
        private DateTime _fecha;

        [System.Runtime.Serialization.DataMember()]
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Empleado has no DataMember attribute, so the DataContract serializer does not write it
        /// and it comes back null after deserialization; only the other members are transferred.
        /// </summary>
        public EmpleadoKiosko Empleado
        {
            get { return _empleado; }
            set { _empleado = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public int Periodo
        {
            get { return _periodo; }
            set { _periodo = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public int Proceso
        {
            get { return _proceso; }
            set { _proceso = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public int Anterior
        {
            get { return _anterior; }
            set { _anterior = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public int Actual
        {
            get { return _actual; }
            set { _actual = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public int Disfrutadas
        {
            get { return _disfrutadas; }
            set { _disfrutadas = value; }
        }

        /// <summary>
        /// PorDisfrutar is decimal while the other counters are int, so it can hold fractional
        /// amounts such as 7.5.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public decimal PorDisfrutar
        {
            get { return _pordisfrutar; }
            set { _pordisfrutar = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public int Canceladas
        {
            get { return _canceladas; }
            set { _canceladas = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public int Saldo
        {
            get { return _saldo; }
            set { _saldo = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public int Usuario
        {
            get { return _usuario; }
            set { _usuario = value; }
        }

        /// <summary>
        /// Fecha is a non-nullable DateTime, so a record never given a date carries
        /// DateTime.MinValue rather than null.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public DateTime Fecha
        {
            get { return _fecha; }
            set { _fecha = value; }
        }
        /// <summary>
        /// Declared inside EmpleadosMovimientosVAC, so outside code refers to it as
        /// EmpleadosMovimientosVAC.ListaEmpleadosMovimientosVAC.
        /// </summary>
        public class ListaEmpleadosMovimientosVAC : ObservableCollection<EmpleadosMovimientosVAC> { }
    }
}
