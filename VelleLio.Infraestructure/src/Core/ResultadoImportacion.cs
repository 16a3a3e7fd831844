/*
 * Holds the outcome of an import as three settable lists of Concepto, Receptor and Comprobante
 * objects plus six integer counters, with plain field access and no other logic, so whatever fills
 * it must keep these values consistent.
 */
using System.Collections.Generic;
using VelleLio.CFD.Core;

namespace VelleLio.Infraestructure.Core
{
    /// <summary>
    /// A new instance starts with all three lists null and every counter at zero, so readers must
    /// handle lists that were never assigned.
    /// </summary>
    public class ResultadoImportacion
    {
        #region Propiedades

        private IList<Concepto> _conceptos;
        /// <summary>
        /// The setter stores the given list reference itself and accepts null, so the caller's
        /// later changes to that list show through here.
        /// </summary>
        public IList<Concepto> Conceptos
        {
            get { return _conceptos; }
            set { _conceptos = value; }
        }

        private IList<Receptor> _clientes;
        /// <summary>
        /// Same reference and null behaviour as Conceptos.
        /// </summary>
        public IList<Receptor> Clientes
        {
            get { return _clientes; }
            set { _clientes = value; }
        }

        private IList<Comprobante> _comprobantes;
        public IList<Comprobante> Comprobantes
        {
            get { return _comprobantes; }
            set { _comprobantes = value; }
        }

        private int _numeroArchivosProcesados;
        /// <summary>
        /// Each counter is set on its own. Nothing here ties a count to the Count of any list or
        /// rejects negative values.
        /// </summary>
        public int NumeroArchivosProcesados
        {
            get { return _numeroArchivosProcesados; }
            set { _numeroArchivosProcesados = value; }
        }

        private int _numeroComprobantesIngreso;
        public int NumeroComprobantesIngreso
        {
            get { return _numeroComprobantesIngreso; }
            set { _numeroComprobantesIngreso = value; }
        }

        private int _numeroComprobantesEgreso;
        public int NumeroComprobantesEgreso
        {
            get { return _numeroComprobantesEgreso; }
            set { _numeroComprobantesEgreso = value; }
        }

        private int _numeroClientes;
        public int NumeroClientes
        {
            get { return _numeroClientes; }
            set { _numeroClientes = value; }
        }

        private int _numeroArticulos;
        public int NumeroArticulos
        {
            get { return _numeroArticulos; }
            set { _numeroArticulos = value; }
        }

        private int _numeroImpuestos;       
        public int NumeroImpuestos
        {
            get { return _numeroImpuestos; }
            set { _numeroImpuestos = value; }
        }


        #endregion
    }
}
