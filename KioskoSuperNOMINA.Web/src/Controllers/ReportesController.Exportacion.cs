/*
 * Exports the last rendered ActiveReports report as an Excel or RTF download and turns text into a
 * QR code image. ExportarReporte takes the report from the session entry "LastReport" when there
 * is one, and otherwise uses the LastReport member. It then wraps that report's Document in the
 * matching export result. QRGen returns a bitmap built by the MessagingToolkit encoder.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using KioskoSuperNOMINA.Core;
using VelleLio.Base.View;
using System.Security.Cryptography;
using System.Collections;
using KioskoSuperNOMINA.Core.BusinessInterfaces;
using System.Drawing;
using DataDynamics.ActiveReports;
using Spring.Context;
using Spring.Context.Support;
using MessagingToolkit.QRCode.Codec;
using System.Drawing.Imaging;
using DataDynamics.ActiveReports.DataSources;

namespace KioskoSuperNOMINA.Web.Controllers
{
    public partial class ReportesController : ControllerBase
    {
        SessionManager sm = new SessionManager();
        XMLDataSource dsXml = new XMLDataSource();
        ActiveReport rpt = new ActiveReport();
        ImpresionEnSession impresionEnSesion = new ImpresionEnSession();

        public System.Web.Mvc.ActionResult ExportarReporte(string id)
        {
            // The response body and headers are cleared first, so anything written earlier is not
            // sent together with the exported file.
            Response.ClearContent();
            Response.ClearHeaders();
            // Only the exact, case-sensitive ids "XLS" and "RTF" export. Any other value, null
            // included, falls through to the Error view.
            switch (id)
            {
                case "XLS":
                    // A report stored in the session wins over LastReport. The cast throws if that
                    // entry holds something that is not an ActiveReport.
                    if (Session["LastReport"] != null)
                        return new XlsExportDataResult(((ActiveReport)Session["LastReport"]).Document);
                    else
                        return new XlsExportDataResult(LastReport.Document);
                case "RTF":
                    if (Session["LastReport"] != null)
                        return new RtfExportDataResult(((ActiveReport)Session["LastReport"]).Document);
                    else
                        return new RtfExportDataResult(LastReport.Document);


            }
            return View("Error");
        }

        private Image QRGen(string input)
        {
            string data = input;
            QRCodeEncoder encoder = new QRCodeEncoder();
            // Byte mode accepts any input text, and error correction level L adds the least
            // redundancy, which keeps the symbol as small as possible.
            encoder.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.BYTE;
            encoder.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.L;
            Bitmap img = encoder.Encode(data);
            return img;
        }

        public ReportesController()
        {

        }

        /// <summary>
        /// A null argument throws NullReferenceException here.
        /// </summary>
        private static string ObtenerNombreCorreo(CorreoElectronico correos)
        {

            return correos.Nombre;

        }

        /// <summary>
        /// These fields are static, so every controller instance and request shares them.
        /// </summary>
        private static IList<object> _objetos = null;

        private static object _listObject = null;
        private static object _listObject2 = null;
        private static object _listObject3 = null;
    }

}
