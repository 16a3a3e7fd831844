using System;
using System.Collections.Generic;
using KioskoSuperNOMINA.Core;
using NHibernate;

namespace KioskoSuperNOMINA.Web.Reports
{
    /// <summary>
    /// Page frame like rptMasterPage for the special reports (the list of databases). With
    /// ocultarEncabezados the page header is not printed. When the parameters carry no company
    /// name, the session's only company is named, as CrearReporte does.
    /// </summary>
    public class rptMasterPageEspecial : rptMasterPage
    {
        /// <summary>
        /// Session of the current database; null when none is selected.
        /// </summary>
        private ISession session;

        /// <param name="session">Session of the current database, or null.</param>
        /// <param name="ocultarEncabezados">True to print without the page header.</param>
        /// <param name="esEspecial">CrearReporte always passes true; the frame does not change with it.</param>
        public rptMasterPageEspecial(ISession session, bool ocultarEncabezados, bool esEspecial)
        {
            this.session = session;
            // Hidden headings leave the report and the page number only.
            this.pageHeader.Visible = !ocultarEncabezados;
            // Runs after rptMasterPage's own ReportStart, which has set the names from the parameters.
            this.ReportStart += new EventHandler(this.rptMasterPageEspecial_ReportStart);
        }

        private void rptMasterPageEspecial_ReportStart(object sender, EventArgs e)
        {
            if (txtEmpresa.Text == "" && session != null && session.IsOpen)
            {
                IList<Empresa> empresas = session.CreateQuery("from Empresa emp").List<Empresa>();
                if (empresas.Count == 1)
                {
                    txtEmpresa.Text = empresas[0].Nombre;
                }
            }
        }
    }
}
