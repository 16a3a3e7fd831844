using DataDynamics.ActiveReports;
using NHibernate;

namespace KioskoSuperNOMINA.Web.Reports
{
    // Report classes named by ReportesController whose layouts come with the issues that print them.
    public class rptMasterPage : ActiveReport
    {
        public SubReport subReportMaster = new SubReport();
    }

    public class rptMasterPageEspecial : ActiveReport
    {
        public rptMasterPageEspecial(ISession session, bool ocultarEncabezados, bool esEspecial) { }
    }

    public class rptBitacora : ActiveReport { }
    public class rptCuentasCorreo : ActiveReport { }
    public class rptBasesDatos : ActiveReport { }
    public class rptEmpleadosKiosko : ActiveReport { }
    public class rptUsuarios : ActiveReport { }
    public class rptSolicitudFiniquito : ActiveReport { }
    public class rptSolicitudIncidencia : ActiveReport { }
    public class rptSolicitudVacacion : ActiveReport { }
    public class rptDiaFestivo : ActiveReport { }
    public class rptClasesLaborales : ActiveReport { }

    public class rptReporteDeVacaciones : ActiveReport
    {
        public rptReporteDeVacaciones(string orden, string extra) { }
    }
}
