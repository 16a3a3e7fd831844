/*
 * Builds a one-page vacation request form from a list of requests, filling every field from the
 * whole list in a single pass. The constructor stores the company name and remaining-days text;
 * DataInitialize puts the company name into the declaration text, and FetchData fills the header,
 * detail and footer fields. The counter i lets the report render the detail section once and then
 * stop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Document;
using KioskoSuperNOMINA.Core;
using Spring.Context.Support;
using log4net.Config;
using log4net;

namespace KioskoSuperNOMINA.Web.Reports {
    public partial class rptFormatoDeVacaciones : ActiveReport
    {
        /// <summary>
        /// Counts FetchData calls: at 0 the fields are filled, and at 1 the data ends.
        /// </summary>
        int i = 0;
        String sDiasResta;
        String empresaNom = "";

        /// <summary>
        /// Both values are stored before InitializeComponent. The company name is read later in
        /// DataInitialize, and the remaining-days text is copied unchanged into txtRestan.
        /// </summary>
        public rptFormatoDeVacaciones(String _diasRetan, String _empresa)
        {
            this.empresaNom = _empresa;
            this.sDiasResta = _diasRetan;
            InitializeComponent();
        }

        private void rptFormatoDeVacaciones_DataInitialize(object sender, EventArgs e)
        {
            label10.Text = "SOLICITO POR MI PROPIA ELECCIÓN EL DÍA O DÍAS MENCIONADOS EN EL PROGRAMA POR ASÍ CONVENIR A MIS INTERESES PERSONALES Y HAGO CONSTAR LA EMPRESA“" + this.empresaNom + "” ME OTORGA DE MANERA OPORTUNA Y CONFORME A LA LEY MIS PERIODOS VACACIONALES.";
        }

        private void rptFormatoDeVacaciones_FetchData(object sender, FetchEventArgs eArgs)
        {
            ActiveReport ar = (ActiveReport)sender;
            // DataSource must be a List<SolicitudVacacion>, or this cast throws.
            List<SolicitudVacacion> solicitudList = (List<SolicitudVacacion>)ar.DataSource;

            if (solicitudList.Count == 0)
            {
                return;
            }
            ///
            /// Despues del ultimo registro termina el fetch
            ///
            if (i == 1)
            {
                // With 3 requests, the first call fills the fields and sets i to 1, so this second
                // call ends the data after one detail row.
                eArgs.EOF = true;
                return;
            }
            if (i < solicitudList.Count)
            {
                eArgs.EOF = false;
            }
            
            ///
            ///     OBTENCIÓN DE CENTRO DE COSTO
            ///
            Spring.Context.IApplicationContext ctx = Spring.Context.Support.ContextRegistry.GetContext();
            KioskoSuperNOMINA.Core.BusinessInterfaces.IServiciosCentroCostoKiosko servCC = (KioskoSuperNOMINA.Core.BusinessInterfaces.IServiciosCentroCostoKiosko)ctx.GetObject("ServiciosCentroCostoKiosko");
            // The cost-center key comes from the first request's employee, and only the first
            // match's Nombre is shown.
            IList<CentroCostoKiosko> listaCentroCosto = servCC.FindByQueryFiltered("from CentroCostoKiosko o where o.Clave = " + solicitudList[0].Empleado.NCCTO);

            
            if (i < solicitudList.Count)
            {
                txtNombre.Text = solicitudList[0].EmpleadoRender;
                if (listaCentroCosto.Count > 0)
                {
                    txtDepto.Text = listaCentroCosto[0].Nombre;
                }
                txtPeriodo.Text = solicitudList[0].FechaInicio.Value.Year.ToString();
                // The day count is the number of requests in the list.
                txtDias.Text = solicitudList.Count.ToString();
                txtRestan.Text = this.sDiasResta;
                txtSolicito.Text = solicitudList[0].InformacionGenerica.CodigoPersona.Nombre;

                // La fecha del sistema:
                txtFecha.Text = System.DateTime.Now.ToString();

                // La fecha en la que estara de vacaciones
                foreach (SolicitudVacacion open in solicitudList)
                {
                    DateTime d1 = open.FechaInicio.Value;
                    // Adds one line per request, in list order; day and month names follow the
                    // current culture.
                    this.txtPrograma.Text += d1.ToString("dddd d MMMM 'de' yyyy") + "\r\n";
                }

            }
            i++;
        }
    }
}
