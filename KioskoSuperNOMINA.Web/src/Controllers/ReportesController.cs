using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Web;
using System.Web.Hosting;
using System.Web.Mvc;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;

using NHibernate;
using Spring.Context;
using Spring.Context.Support;

using KioskoSuperNOMINA.Core;
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Document;
using VelleLio.Base.ActionFilters;
using VelleLio.Base.Security;
using VelleLio.Base.Utils;
using System.Net.Mail;
using KioskoSuperNOMINA.Web.Controllers;
using System.Data.SqlClient;
using MessagingToolkit.QRCode.Codec;
using System.Security.Cryptography;
using log4net;

namespace KioskoSuperNOMINA.Web.Controllers
{
    public partial class ReportesController : ControllerBase
    {
        private static KioskoSuperNOMINA.Core.ParametrosReporteDTO _parametros;

        private static DataDynamics.ActiveReports.ActiveReport _lastReport;

        /// <summary>
        /// Utilizada para grabar en modelo (DTO) los parametros que se necesitaran para los reportes
        /// </summary>
        /// <param name="tipoContenido">Tipo de contenido a mostrar en el grid ("QRY_COMBINADO": combinado, "QRYDET": Detalle, "QRY": Maestro)</param>
        /// <param name="entidad">Entidad que se esta consultando actualmente en el catalogo, en el reporte necesitaremos esta misma entidad utilziada en el catalogo, este valor debera venir codificado en Base64</param>
        /// <param name="hql">HQl del grid del que se esta generando el reporte</param>
        /// <param name="titulo">El titulo del grid</param>
        /// <param name="tipoReporte">Maestro, Detalle o Combinado</param>
        /// <param name="nombrePantalla">URL de donde se esta mostrando este reporte</param>
        /// <param name="numeroCeros">Ranuras disponibles para mostrar la columna correspondiente al STATUS en el reporte</param>
        /// <param name="isTotalesDetalles">Verdadero solo si es un reporte combinado y queremos que se muestren los totales para los detalles.</param>
        /// <param name="reporte">Nombre del reporte, esto para poder colocar en el titulo del reporte</param>
        /// <param name="seleccion">Valor que se necesita saber, si quiere ser seleccionado todos los elementos de la consulta o solo los seleccionados en el grid</param>
        /// <param name="rango">Rango que el usuario puede eligir en la página del catalogo para paginar los resultados, este valor puede ser igual a INFINITE para indicar que desea mostrar todos los resultados.</param>
        /// <param name="extraParams">Parametros extras que se necesitaran solo si los campos de primer nivel de la consulta del grid son iguales a los campos de algún sub nivel.
        /// Esto parametro viene codificado en Base64</param>
        /// <param name="etiquetaClave">Etiqueta opcional que aparecera en los reportes aparte de el titulo principal</param>
        /// <param name="etiquetaTotales">Etiqueta opcional que aparecera en los total de los reportes</param>
        /// <param name="whereRPX">Agregar filtros al reporte</param>
        /// <param name="ocultarEncabezado">Indica si los reportes ocultaran o no los encabezados</param>
        /// <param name="esTamanoOficio">Indica si se solicitó generar un reporte con tamaño de oficio para pasar a PDF</param>
        public void GrabarParametrosReporte(int tipoContenido, string entidad, string hql, string titulo, string tipoReporte,
            string nombrePantalla, int numeroCeros, string isTotalesDetalles, string reporte, string seleccion, string rango,
            string extraParams, string etiquetaClave, string etiquetaTotales, string whereRPX, bool ocultarEncabezado,
            bool esTamanoOficio = false)
        {
            Parametros = new ParametrosReporteDTO()
            {
                TipoContenido = tipoContenido,
                OcultarEncabezados = ocultarEncabezado,
                ExtraParams = EncryptionHelper.Base64Decode(extraParams == null ? "" : extraParams),
                Entidad = EncryptionHelper.Base64Decode(entidad == null ? "" : entidad),
                Hql = EncryptionHelper.Base64Decode(hql == null ? "" : hql),
                Titulo = EncryptionHelper.Base64Decode(titulo == null ? "" : titulo),
                TipoReporte = tipoReporte,
                NombreEmpresa = "",
                NombrePantalla = EncryptionHelper.Base64Decode(nombrePantalla == null ? "" : nombrePantalla),
                NumeroCeros = numeroCeros.ToString(),
                EsTamanoOficio = esTamanoOficio,
                IsTotalesDetalles = EncryptionHelper.Base64Decode(isTotalesDetalles== null ? "" : isTotalesDetalles),
                Reporte = EncryptionHelper.Base64Decode(reporte == null ? "" : reporte),
                Seleccion = EncryptionHelper.Base64Decode(seleccion == null ? "" : seleccion),
                Rango = EncryptionHelper.Base64Decode(rango == null ? "" : rango),
                EtiquetaClave = EncryptionHelper.Base64Decode(etiquetaClave == null ? "" : etiquetaClave),
                EtiquetaTotales = EncryptionHelper.Base64Decode(etiquetaTotales == null ? "" : etiquetaTotales),
                WhereRPX = EncryptionHelper.Base64Decode(whereRPX == null ? "" : whereRPX)
            };
        }

        public static dynamic ListObject
        {
            get { return SesionActual != null ? SesionActual["ImpresionListObject"] : _listObject; }
            set
            {
                if (SesionActual != null)
                    SesionActual["ImpresionListObject"] = value;
                else
                    _listObject = value;
            }
        }

        public static object ListObject2
        {
            get { return _listObject2; }
            set { _listObject2 = value; }
        }

        public static object ListObject3
        {
            get { return _listObject3; }
            set { _listObject3 = value; }
        }

        public static IList<object> Objetos
        {
            get { return _objetos; }
            set { _objetos = value; }
        }

        public static DataDynamics.ActiveReports.ActiveReport LastReport
        {
            get { return _lastReport; }
            set { _lastReport = value; }
        }

        public static KioskoSuperNOMINA.Core.ParametrosReporteDTO Parametros
        {
            get { return SesionActual != null ? SesionActual["ImpresionParametros"] as KioskoSuperNOMINA.Core.ParametrosReporteDTO : _parametros; }
            set
            {
                if (SesionActual != null)
                    SesionActual["ImpresionParametros"] = value;
                else
                    _parametros = value;
            }
        }

        /// <summary>The session of the request being served, where each user's report parameters and rows
        /// are kept; null outside a request.</summary>
        private static System.Web.SessionState.HttpSessionState SesionActual
        {
            get { return System.Web.HttpContext.Current != null ? System.Web.HttpContext.Current.Session : null; }
        }

        [SessionPerRequestFilter]
        public ActionResult Visualizador(string ReporteNombre, string ReporteTitulo)
        {
            CrearReporte(ReporteNombre, ReporteTitulo);

            GC.Collect();

            return View();
        }

        [SessionPerRequestFilter]
        public ActionResult VisualizadorRecibo(string ReporteNombre, string ReporteTitulo)
        {
            CrearReporte(ReporteNombre, ReporteTitulo);

            GC.Collect();

            return View();
        }
    }
}
