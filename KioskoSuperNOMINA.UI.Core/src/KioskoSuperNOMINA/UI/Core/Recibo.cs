/*
 * Gathers what is needed to show one Recibo: the period keys Anio, Mes, PeriodoTipo, PeriodoNumero
 * and AnioNomina, the linked Periodo, Nomina, EmpleadoRecibo and Empresa objects, the concept
 * lists, the money totals, and the XML, UUID, RFC and file data. Every property is a stored value
 * whose setter saves the new value and calls RaisePropertyChange with its own name; the class
 * computes nothing, so totals and lists must be filled consistently by whoever builds it.
 * ListaRecibo provides an observable list of these objects.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace KioskoSuperNOMINA.UI.Core
{
    public class Recibo : PropertyChange
    {
        #region Campos

        /// <summary>
        /// Anio and AnioNomina are separate integers and neither is derived from the other here, so
        /// both must be set.
        /// </summary>
        private int _anio;
        private int _mes;
        private int _periodoTipo;
        private int _periodoNumero;
        private int _anioNomina;
        /// <summary>
        /// FormatoCentroCostoDepartamento is kept as a preformatted string; nothing in this class
        /// builds it from other fields.
        /// </summary>
        private string _formatoCentroCostoDepartamento;
        /// <summary>
        /// NoRecibo is a plain integer with no uniqueness check within a ListaRecibo.
        /// </summary>
        private int _noRecibo;

        /// <summary>
        /// The four related objects start null until assigned, and replacing one raises only that
        /// property's name.
        /// </summary>
        private Periodo _periodo;
        private Nomina _nomina;
        private EmpleadoRecibo _empleado;
        private Empresa _empresa;

        /// <summary>
        /// The four lists start null; Conceptos, ConceptosPercepciones and ConceptosDeducciones are
        /// independent lists, so nothing here splits Conceptos into the other two or keeps them in
        /// step.
        /// </summary>
        private IList<ConceptoRecibo> _conceptos;
        private IList<ConceptoRecibo> _conceptosPercepciones;
        private IList<ConceptoRecibo> _conceptosDeducciones;
        private IList<ConceptoDobleRecibo> _conceptosDobles;

        /// <summary>
        /// Money values use decimal, which keeps cents exact: 0.1m + 0.2m equals 0.3m, unlike the
        /// same sum in double.
        /// </summary>
        private decimal _totalPercepciones;
        private decimal _totalDeducciones;
        /// <summary>
        /// NetoPagado is stored, not computed; with TotalPercepciones 1000.00 and TotalDeducciones
        /// 150.00, NetoPagado stays whatever was assigned until a caller sets 850.00.
        /// </summary>
        private decimal _netoPagado;
        private decimal _saldoActual;

        /// <summary>
        /// RutaLogotipo is a string path stored without checking whether a file exists there.
        /// </summary>
        private string _rutaLogotipo;

        /// <summary>
        /// Aceptado starts false on a new instance.
        /// </summary>
        private bool _aceptado;
        /// <summary>
        /// XML and UUID hold text as given; no parsing or format check happens on assignment.
        /// </summary>
        private string _XML;
        private string _UUID;
        private decimal _total;
        /// <summary>
        /// EmisorRFC and ReceptorRFC are free strings with no length or format check.
        /// </summary>
        private string _emisorRFC;
        private string _receptorRFC;
        private string _ruta;
        private string _nombreArchivo;

        #endregion Campos

        #region Propedades

        public int Anio
        {
            get { return _anio; }
            set
            {
                _anio = value;
                RaisePropertyChange("Anio");
            }
        }

        public int Mes
        {
            get { return _mes; }
            set
            {
                _mes = value;
                RaisePropertyChange("Mes");
            }
        }

        public int PeriodoTipo
        {
            get { return _periodoTipo; }
            set
            {
                _periodoTipo = value;
                RaisePropertyChange("PeriodoTipo");
            }
        }

        public int PeriodoNumero
        {
            get { return _periodoNumero; }
            set
            {
                _periodoNumero = value;
                RaisePropertyChange("PeriodoNumero");
            }
        }

        public int NoRecibo
        {
            get { return _noRecibo; }
            set
            {
                _noRecibo = value;
                RaisePropertyChange("NoRecibo");
            }
        }

        public int AnioNomina
        {
            get { return _anioNomina; }
            set
            {
                _anioNomina = value;
                RaisePropertyChange("AnioNomina");
            }
        }

        public string FormatoCentroCostoDepartamento
        {
            get { return _formatoCentroCostoDepartamento; }
            set
            {
                _formatoCentroCostoDepartamento = value;
                RaisePropertyChange("FormatoCentroCostoDepartamento");
            }
        }

        public Periodo Periodo
        {
            get { return _periodo; }
            set
            {
                _periodo = value;
                RaisePropertyChange("Periodo");
            }
        }

        public Nomina Nomina
        {
            get { return _nomina; }
            set
            {
                _nomina = value;
                RaisePropertyChange("Nomina");
            }
        }

        public EmpleadoRecibo Empleado
        {
            get { return _empleado; }
            set
            {
                _empleado = value;
                RaisePropertyChange("Empleado");
            }
        }

        public Empresa Empresa
        {
            get { return _empresa; }
            set
            {
                _empresa = value;
                RaisePropertyChange("Empresa");
            }
        }

        /// <summary>
        /// Assigning a new list raises "Conceptos", but adding or removing items inside the current
        /// list goes through IList&lt;T&gt; and not through this setter, so the Recibo sends no
        /// notification for that.
        /// </summary>
        public IList<ConceptoRecibo> Conceptos
        {
            get { return _conceptos; }
            set
            {
                _conceptos = value;
                RaisePropertyChange("Conceptos");
            }
        }

        public IList<ConceptoRecibo> ConceptosPercepciones
        {
            get { return _conceptosPercepciones; }
            set
            {
                _conceptosPercepciones = value;
                RaisePropertyChange("ConceptosPercepciones");
            }
        }

        public IList<ConceptoRecibo> ConceptosDeducciones
        {
            get { return _conceptosDeducciones; }
            set
            {
                _conceptosDeducciones = value;
                RaisePropertyChange("ConceptosDeducciones");
            }
        }

        public IList<ConceptoDobleRecibo> ConceptosDobles
        {
            get { return _conceptosDobles; }
            set
            {
                _conceptosDobles = value;
                RaisePropertyChange("ConceptosDobles");
            }
        }

        /// <summary>
        /// Totals are not recalculated when the concept lists change; they must be reassigned to
        /// stay current.
        /// </summary>
        public decimal TotalPercepciones
        {
            get { return _totalPercepciones; }
            set
            {
                _totalPercepciones = value;
                RaisePropertyChange("TotalPercepciones");
            }
        }

        public decimal TotalDeducciones
        {
            get { return _totalDeducciones; }
            set
            {
                _totalDeducciones = value;
                RaisePropertyChange("TotalDeducciones");
            }
        }

        public decimal NetoPagado
        {
            get { return _netoPagado; }
            set
            {
                _netoPagado = value;
                RaisePropertyChange("NetoPagado");
            }
        }

        public decimal SaldoActual
        {
            get { return _saldoActual; }
            set
            {
                _saldoActual = value;
                RaisePropertyChange("SaldoActual");
            }
        }

        public string RutaLogotipo
        {
            get { return _rutaLogotipo; }
            set
            {
                _rutaLogotipo = value;
                RaisePropertyChange("RutaLogotipo");
            }
        }

        public bool Aceptado
        {
            get { return _aceptado; }
            set
            {
                _aceptado = value;
                RaisePropertyChange("Aceptado");
            }
        }

        public string XML
        {
            get { return _XML; }
            set
            {
                _XML = value;
                RaisePropertyChange("XML");
            }
        }

        public string UUID
        {
            get { return _UUID; }
            set
            {
                _UUID = value;
                RaisePropertyChange("UUID");
            }
        }

        /// <summary>
        /// Total is a separate decimal from NetoPagado and TotalPercepciones, and nothing here
        /// relates them.
        /// </summary>
        public decimal Total
        {
            get { return _total; }
            set
            {
                _total = value;
                RaisePropertyChange("Total");
            }
        }

        public string EmisorRFC
        {
            get { return _emisorRFC; }
            set
            {
                _emisorRFC = value;
                RaisePropertyChange("EmisorRFC");
            }
        }

        public string ReceptorRFC
        {
            get { return _receptorRFC; }
            set
            {
                _receptorRFC = value;
                RaisePropertyChange("ReceptorRFC");
            }
        }

        /// <summary>
        /// Ruta and NombreArchivo are stored separately; no path is combined from them in this
        /// class.
        /// </summary>
        public string Ruta
        {
            get { return _ruta; }
            set
            {
                _ruta = value;
                RaisePropertyChange("Ruta");
            }
        }

        public string NombreArchivo
        {
            get { return _nombreArchivo; }
            set
            {
                _nombreArchivo = value;
                RaisePropertyChange("NombreArchivo");
            }
        }

        #endregion Propedades
    }

    /// <summary>
    /// Reports instances being added or removed; property changes on a Recibo are raised by that
    /// Recibo itself.
    /// </summary>
    public class ListaRecibo : ObservableCollection<Recibo>
    {
        public ListaRecibo()
        {
        }
    }
}
