/*
 * Keeps the pieces of one report run together in memory: the data as a single object (ListObject)
 * or as a list (Objetos), the ParametrosReporteDTO, and an ActiveReport held as LastReport. The
 * class has no [DataContract], so DataContractSerializer does not treat it as a data contract.
 */
using System.Collections.Generic;
using DataDynamics.ActiveReports;

namespace KioskoSuperNOMINA.Core
{
    using DataDynamics.ActiveReports.DataSources;

    public class ImpresionEnSession
    {
        private object _listObject;
        private IList<object> _objetos;
        XMLDataSource dsXml = new XMLDataSource();
        ActiveReport rpt = new ActiveReport();

        /// <summary>
        /// LastReport stays null until a caller assigns a report.
        /// </summary>
        private DataDynamics.ActiveReports.ActiveReport _lastReport;
        private ParametrosReporteDTO _parametros;

        public object ListObject
        {
            get { return _listObject; }
            set { _listObject = value; }
        }

        public IList<object> Objetos
        {
            get { return _objetos; }
            set { _objetos = value; }
        }

        public DataDynamics.ActiveReports.ActiveReport LastReport
        {
            get { return _lastReport; }
            set { _lastReport = value; }
        }

        public ParametrosReporteDTO Parametros
        {
            get { return _parametros; }
            set { _parametros = value; }
        }
    }
}
