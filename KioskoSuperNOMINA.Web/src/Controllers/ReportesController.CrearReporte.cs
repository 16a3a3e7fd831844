/*
 * Builds an ActiveReports report for the view, runs it and stores it in ViewData and the session.
 * The code takes one of three paths: a built-in report chosen by name (receipt, kiosk
 * configuration or log), a list of databases when Parametros.Entidad is "BaseDatos", or an entity
 * report fed from ListObject or an HQL query. Most paths nest a detail report inside rptMasterPage
 * and pass header values to it as parameters. Afterwards it clears the shared state in ListObject,
 * Objetos, the lists on Parametros and the print-related session keys. On any exception it resets
 * the same view data and session keys to empty values and nulls Parametros.
 */
using System;
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Export.Pdf;
using MessagingToolkit.QRCode.Codec;
using Spring.Context.Support;            
using Spring.Context;
using KioskoSuperNOMINA.Core;
using KioskoSuperNOMINA.Core.BusinessInterfaces;            
using KioskoSuperNOMINA.Web.Reports;
using System.Collections.Generic;         
using KioskoSuperNOMINA.Web.Models;
using System.Linq;
using KioskoSuperNOMINA.Web.Classes;
using DataDynamics.ActiveReports.DataSources;
using System.Web.Configuration;
using System.Data;
using VelleLio.Base.Data;
using NHibernate;
using VelleLio.Base.Security;
using VelleLio.Base.View;
using System.Reflection;
using Ionic.Zip;

namespace KioskoSuperNOMINA.Web.Controllers
{
    public partial class ReportesController : ControllerBase
    {



        /// <summary>
        /// ReporteNombre picks a built-in report; when it is null or empty, Parametros decides
        /// everything instead. ReporteTitulo feeds the title parameter. For rptBitacora it is
        /// Base64 text that gets decoded. For named reports it is replaced by report.Name before it
        /// reaches ViewData["Title"]. The method returns nothing; the view reads its results from
        /// ViewData.
        /// </summary>
        public void CrearReporte(string ReporteNombre, string ReporteTitulo)
        {
            try
            {
                // HasRecords starts true. Only the log case and the entity path lower it, and the
                // entity path then raises it again when its checks find rows.
                ViewData["HasRecords"] = true;

                // This empty report stays the result when ReporteNombre or Parametros.Entidad
                // matches no case. In that case an empty report is run and shown.
                ActiveReport report = new ActiveReport();
                var contexto = ContextRegistry.GetContext();
                var ObtenerPlantilla = new ServiciosPlantillaReporte();
                IServiciosEmpresa servicioEmpresas = null;
                IServiciosConfiguracionCorreoElectronico servicioConfiguracion = null;
                IServiciosCorreoElectronico servicioCuentasCorreo = null;
                IServiciosRecibo servicioRecibo = null;
                VelleLio.Infraestructure.Core.BusinessInterfaces.IServiciosBaseDatos servicioBD = null;
                // The services are resolved only when sm.currentDataBase is non-empty; otherwise
                // they stay null. The company, SMTP and mail-account lookups below then fall back
                // to empty lists.
                if(!String.IsNullOrEmpty(sm.currentDataBase))
                {
                    servicioEmpresas = (IServiciosEmpresa)contexto.GetObject("ServiciosEmpresa");
                    servicioConfiguracion = (IServiciosConfiguracionCorreoElectronico)contexto.GetObject("ServiciosConfiguracionCorreoElectronico");
                    servicioCuentasCorreo = (IServiciosCorreoElectronico)contexto.GetObject("ServiciosCorreoElectronico");
                    servicioRecibo = (IServiciosRecibo)contexto.GetObject("ServiciosRecibo");
                    servicioBD = (VelleLio.Infraestructure.Core.BusinessInterfaces.IServiciosBaseDatos)contexto.GetObject("ServiciosBaseDatos");
                }
                // These three parameters go into MasterPage.Parameters at positions 0, 1 and 2.
                // Later cases overwrite Parameters[1], the idReporteNombre entry. Because the
                // entries are object references, setting parameter.Key or parameter.Value further
                // down also changes the entry at position 0.
                var parameter = new Parameter();
                var parameter2 = new Parameter();
                var parameter3 = new Parameter();
                rptMasterPage MasterPage = new rptMasterPage();
                IList<Empresa> empresas = new List<Empresa>();
                if (servicioEmpresas != null)
                {
                    empresas = servicioEmpresas.FindAll();
                }

                // The placeholder company is kept unless exactly one company is found. With zero
                // or with two or more companies, its name fills the idEmpresa parameter.
                Empresa empresa = new Empresa() { Nombre = "EMPRESA EJEMPLO" };
                if (empresas.Count == 1)
                {
                    empresa = empresas[0];
                }
                parameter.Key = "idEmpresa";
                parameter.Value = empresa.Nombre;
                MasterPage.Parameters.Add(parameter);
                parameter2.Key = "idReporteNombre";
                parameter2.Value =  ReporteTitulo;
                MasterPage.Parameters.Add(parameter2);
                parameter3.Key = "";
                parameter3.Value = "";
                MasterPage.Parameters.Add(parameter3);


                if (!string.IsNullOrEmpty(ReporteNombre))
                {
                    switch (ReporteNombre)
                    {
                        case "rptRecibo":
                            // The receipt is read from sm.ReciboActualJSON. If it carries XML and
                            // the current template has a non-empty name, the service's receipt
                            // report is used. Otherwise rptRecibo is bound to a one-item list.
                            // Neither result is nested in MasterPage, so the header parameters are
                            // not shown.
                            Recibo recibo = (Recibo)JsonManager.ConvertJsonToObject(typeof(Recibo), sm.ReciboActualJSON);
                            if (!String.IsNullOrEmpty(recibo.XML)
                                && (!String.IsNullOrEmpty(ObtenerPlantilla.ObtenerPlantilla().Nombre)))
                            {

                                // If the returned object is not an ActiveReport, the cast throws
                                // InvalidCastException and the catch block below produces an empty
                                // report.
                                report = (DataDynamics.ActiveReports.ActiveReport)servicioRecibo.ObtenerReporteRecibo();

                            }
                            else
                            {
                                report = new rptRecibo()
                                {
                                    DataSource = new List<Recibo>() { recibo },                                   

                                };
                            }
                            break;
                        // The configuration sheet combines several sources. Database connection
                        // details come from sm.cadenaConexion, and SMTP settings and mail accounts
                        // come from the services. Supervisor credentials come from sm.UsuarioJSON,
                        // and URLs are built from the current request. All of it goes into a
                        // single DTO that forms a one-row data source.
                        case "rptConfiguracionKiosko":
                            rptConfiguracionKiosko recibo2 = new rptConfiguracionKiosko();
                            ConfiguracionKioskoDTO Plantilla2 = new ConfiguracionKioskoDTO();
                            List<ConfiguracionKioskoDTO> ListPlantilla2 = new List<ConfiguracionKioskoDTO>();
                            VelleLio.Infraestructure.Core.BaseDatos bd = servicioBD.ObtenerBaseDatosEntidad(sm.cadenaConexion);
                            Plantilla2.Servidor = bd.Servidor;
                            Plantilla2.UsuarioSQL = bd.Login;
                            Plantilla2.PasswordSQL = bd.Password;
                            Plantilla2.NombreBaseDatos = bd.NombreBaseDatos;

                            //Obtengo Cuenta SMTP;
                            IList<ConfiguracionCorreoElectronico> configuracionsSMTP = new List<ConfiguracionCorreoElectronico>();
                            if (servicioConfiguracion != null)
                            {
                                configuracionsSMTP = servicioConfiguracion.FindAll();
                            }
                            // SMTP fields are filled only when exactly one configuration exists.
                            // With none or several, they keep the DTO's defaults.
                            if (configuracionsSMTP.Count == 1)
                            {
                                Plantilla2.ServidorSMTP = configuracionsSMTP[0].ServidorSMTP;
                                Plantilla2.PuertoSMTP = (configuracionsSMTP[0].PuertoSMTP).ToString();
                                Plantilla2.CuentaCorreoSMTP = configuracionsSMTP[0].CuentaCorreo;
                                Plantilla2.PasswordCorreo = configuracionsSMTP[0].PasswordCorreo;
                                Plantilla2.AsuntoCorreo = configuracionsSMTP[0].AsuntoCorreo;
                            }

                            IList<CorreoElectronico> correos = new List<CorreoElectronico>();

                            if (servicioCuentasCorreo != null)
                            {
                                correos = servicioCuentasCorreo.FindAll();
                            }
                            // Accounts are sorted ascending by Nombre and copied into a list. The
                            // same list is both stored on the DTO and bound to the mail-account
                            // subreport.
                            var ordenCorreos = correos.OrderBy(correo => correo.Nombre);
                            Plantilla2.CuentasCorreo = ordenCorreos.ToList();
                            recibo2.subReport1.Report = new rptCuentasCorreo();
                            recibo2.subReport1.Report.DataSource = Plantilla2.CuentasCorreo;
                            var Usuario = (Usuario)JsonManager.ConvertJsonToObject(typeof(Usuario), sm.UsuarioJSON);
                            // Concatenating with "" turns Clave into a string, and a null Clave
                            // becomes an empty string.
                            Plantilla2.ClaveSupervisor = Usuario.Clave + "";
                            Plantilla2.PasswordSupervisor = Usuario.Password;

                            //Fondo Logotipo...
                            string[] URLActual = Request.Url.OriginalString.Split('/');
                            string URL = "http://";

                            for (int i = 2; i < URLActual.Length - 2; i++)
                            {
                                URL += URLActual[i] + "/";
                            }
                            // The background, logo and web-service addresses are all relative
                            // paths appended to that base URL.
                            Plantilla2.Fondo = URL + ServiciosUsuario.ObtenerFondo();
                            Plantilla2.Logotipo = URL + ServiciosUsuario.ObtenerLogotipo();
                            Plantilla2.Plantilla = ObtenerPlantilla.ObtenerPlantilla().Nombre;
                            Plantilla2.URLWS = URL + "ServiciosKiosko.asmx?WSDL";
                            ListPlantilla2.Add(Plantilla2);
                            recibo2.DataSource = ListPlantilla2;
                            MasterPage.subReportMaster.Report = recibo2;
                            MasterPage.Parameters[1].Value = "CONFIGURACIÓN KIOSKO SuperNÓMINA";
                            report = MasterPage;
                            ReporteTitulo = "CONFIGURACION_KIOSKO_SUPERNOMINA";

                            break;
                        // Log entries come from sm.ListaBitacoraJSON, and the title parameter is
                        // the Base64-decoded ReporteTitulo. An empty list turns HasRecords off, so
                        // the view knows nothing was found.
                        case "rptBitacora":
                            rptBitacora bitacora = new rptBitacora();
                            bitacora.DataSource = (List<Log>)JsonManager.ConvertJsonToObject(typeof(List<Log>), sm.ListaBitacoraJSON);
                            MasterPage.subReportMaster.Report = bitacora;
                            MasterPage.Parameters[1].Value = EncryptionHelper.Base64Decode(ReporteTitulo);
                            report = MasterPage;
                            if (((List<Log>)bitacora.DataSource).Count == 0)
                            {
                                ViewData["HasRecords"] = false;
                            }

                            break;
                    }

                    // For every named report the view title is the report object's Name, not the
                    // caller's ReporteTitulo.
                    ReporteTitulo = report.Name;


                }
                else
                {   
                    // The database-list path loads XML from ListaBasesDatos into the report's
                    // XMLDataSource. The XPath pattern "//BdGrupo" makes each BdGrupo element
                    // anywhere in the document one record.
                    if(Parametros.Entidad == "BaseDatos")
                    {                     
                        ISession _session = null;
                        var parameter4 = new Parameter();
                        if (sm.currentDataBase != null)
                        {
                            _session = NHibernateHelper.Instance.GetSessionFrom(sm.currentDataBase.ToString());
                        }

                        rptBasesDatos MasterPage2 = new rptBasesDatos();
                        rptMasterPageEspecial MasterPage3 = new rptMasterPageEspecial(_session, Parametros.OcultarEncabezados, true);

                        // The "as" cast yields null when the data source is not an XMLDataSource.
                        // Loading is then skipped and HasRecords stays at its initial true.
                        var dataSource = MasterPage2.DataSource as XMLDataSource;

                        if (dataSource != null)
                        {
                            var op = (VelleLio.Infraestructure.Core.BusinessInterfaces.IServiciosBaseDatos)contexto.GetObject("ServiciosBaseDatos");

                            dataSource.LoadXML(op.ListaBasesDatos().InnerXml);
                            dataSource.RecordsetPattern = "//BdGrupo";
                            
                            ViewData["HasRecords"] = true;
                        }

                        // parameter is already at position 0, so these assignments change that
                        // entry's value to empty, and Add places the same object in the list
                        // again.
                        parameter.Key = "idEmpresa";
                        parameter.Value = "";
                        parameter4.Key = "NombreReporte";
                        parameter4.Value = Parametros.Titulo;
                        MasterPage.Parameters.Add(parameter);
                        MasterPage.Parameters.Add(parameter4);
                        MasterPage.Parameters.Add(parameter3);
                        MasterPage.subReportMaster.Report = MasterPage2;
                        report = MasterPage;
                        
                    }
                    else
                    {   
                        // The entity path starts with HasRecords false. Each check below can only
                        // raise it when it finds rows, except for the list-based layouts in the
                        // switch.
                        ReporteTitulo = Parametros.Titulo;

                        ViewData["HasRecords"] = false;
                        var parameter4 = new Parameter();
                        var parameter5 = new Parameter();
                        var parameter6 = new Parameter();
                        ISession _session = null;
                        if (sm.currentDataBase != null)
                        {
                            _session = NHibernateHelper.Instance.GetSessionFrom(sm.currentDataBase.ToString());
                        }
                        // parameter3 gets a new object, so the empty-key entry added earlier is
                        // unchanged and "Rango" is added as a separate entry where needed.
                        parameter3 = new Parameter();
                        parameter3.Key = "Rango";
                        parameter3.Value = Parametros.Rango;
                        // When sm.idEmpresa is null, parameter keeps the key "idEmpresa" and the
                        // company name set before the branch.
                        if (sm.idEmpresa != null)
                        {
                            parameter.Key = "idEmpresa";
                            parameter.Value = sm.idEmpresa.ToString();

                        }

                        // Objects staged in the session are moved into Objetos, and the session
                        // key is cleared at once, so they are used by one request only.
                        if (Session["ImpresionObjetos"] != null)
                        {
                            Objetos = (IList<object>)Session["ImpresionObjetos"];
                        }


                        Session.Add("ImpresionObjetos", null);

                        // ListObject is used as dynamic, which is why its Count, Rows and Length
                        // are read directly. When it is null, Parametros.Hql is run with its
                        // backslashes removed, and HasRecords follows the result count. An empty
                        // Hql leaves an empty list and HasRecords false.
                        if (ListObject == null)
                        {
                            ListObject = new List<object>();
                            if (!String.IsNullOrEmpty(Parametros.Hql))
                            {
                                string finalQuery = Parametros.Hql.Replace("\\", "");                                
                                var query = _session.CreateQuery(finalQuery);
                                ListObject = query.List<object>();
                                ViewData["HasRecords"] = ListObject.Count  > 0;


                            }
                        }
                        else if (ListObject.GetType().Name == "List`1")
                        {
                            if (ListObject.Count > 0)
                            {
                                ViewData["HasRecords"] = true;
                            }
                        }
                        else if (ListObject.GetType().Name == "DataTable")
                        {
                            if (ListObject.Rows.Count > 0)
                            {
                                ViewData["HasRecords"] = true;
                            }
                        }
                        else if (ListObject.GetType().GetProperty("Count") != null)
                        {
                            if (ListObject.Count > 0)
                            {
                                ViewData["HasRecords"] = true;
                            }
                        }
                        else if (ListObject.GetType().GetProperty("Length") != null)
                        {
                            if (ListObject.Length > 0)
                            {
                                ViewData["HasRecords"] = true;
                            }
                        }

                        // For "RPX" entities, HasRecords is forced true whatever the list held.
                        if (Parametros.Entidad == "RPX")
                        {
                            ViewData["HasRecords"] = true;
                        }

                        // A true TipoReporte selects a fixed layout per entity. Otherwise the else
                        // branch builds a generic key/name listing from the same ListObject.
                        if (System.Convert.ToBoolean(Parametros.TipoReporte))
                        {
                            // Four entries are appended after the three already present: parameter
                            // again, NombreReporte, Rango and NombreEmpresa.
                            parameter4.Key = "NombreEmpresa";
                            parameter4.Value = Parametros.NombreEmpresa;
                            parameter5.Key = "NombreReporte";
                            parameter5.Value = Parametros.Titulo;
                            MasterPage.Parameters.Add(parameter);
                            MasterPage.Parameters.Add(parameter5);
                            MasterPage.Parameters.Add(parameter3);
                            MasterPage.Parameters.Add(parameter4);

                            // Each case binds ListObject to one detail report and nests it in
                            // MasterPage. An Entidad that matches no case leaves report as the
                            // empty report created at the start.
                            switch (Parametros.Entidad)
                            {

                                case "EmpleadoKiosko":
                                    var rpt = new rptEmpleadosKiosko();
                                    rpt.DataSource = ListObject;
                                    MasterPage.subReportMaster.Report = rpt;
                                    report = MasterPage;
                                    break;
                                case "Usuario":
                                    var rpt2 = new rptUsuarios();
                                    rpt2.DataSource = ListObject;
                                    MasterPage.subReportMaster.Report = rpt2;
                                    report = MasterPage;
                                    break;
                                case "SolicitudFiniquito":
                                    var rpt3 = new rptSolicitudFiniquito();
                                    rpt3.DataSource = ListObject;
                                    MasterPage.subReportMaster.Report = rpt3;
                                    report = MasterPage;
                                    break;
                                case "SolicitudIncidencia":
                                    var rpt4 = new rptSolicitudIncidencia();
                                    rpt4.DataSource = ListObject;
                                    MasterPage.subReportMaster.Report = rpt4;
                                    report = MasterPage;
                                    break;
                                case "RelacionNomina":
                                    var rpt5 = new rptRelacionNomina(Parametros.IsTotalesDetalles, Parametros.Seleccion);
                                    rpt5.DataSource = ListObject;
                                    MasterPage.subReportMaster.Report = rpt5;
                                    MasterPage.Parameters[1].Value = ReporteTitulo;
                                    report = MasterPage;
                                    // This sets HasRecords false for a non-empty list. For a
                                    // List<T>, the check after the switch sets it back to true, so
                                    // a non-empty list still ends with HasRecords true.
                                    if (ListObject.Count > 0)
                                    {
                                        ViewData["HasRecords"] = false;
                                    }
                                    break;
                                case "Antiguedad":
                                    var rptm = new rptAntiguedadEmpleados(Parametros.Seleccion);
                                    rptm.DataSource = ListObject;                               

                                    MasterPage.subReportMaster.Report = rptm;
                                    MasterPage.Parameters[1].Value = ReporteTitulo;
                                    report = MasterPage;
                                    if (ListObject.Count > 0)
                                    {
                                        ViewData["HasRecords"] = false;
                                    }
                                    break;
                                case "RelacionConcepto": 
                                    var rpt6 = new rptRelacionConcepto(Parametros.IsTotalesDetalles, Parametros.Seleccion, Parametros.ExtraParams);
                                    rpt6.DataSource = ListObject;
                                    MasterPage.subReportMaster.Report = rpt6;
                                    MasterPage.Parameters[1].Value = ReporteTitulo;
                                    report = MasterPage;
                                    if (ListObject.Count > 0)
                                    {
                                        ViewData["HasRecords"] = false;
                                    }
                                    break;
                                case "SolicitudVacacion":
                                    var rpt7 = new rptSolicitudVacacion();
                                    rpt7.DataSource = ListObject;
                                    MasterPage.subReportMaster.Report = rpt7;
                                    report = MasterPage;
                                    break;
                                case "DiaFestivoDetalle":
                                    var rpt8 = new rptDiaFestivo();
                                    rpt8.DataSource = ListObject;
                                    MasterPage.subReportMaster.Report = rpt8;
                                    report = MasterPage;
                                    break;
                                case "ClaseLaboral":
                                    var rpt9 = new rptClasesLaborales();
                                    rpt9.DataSource = ListObject;
                                    MasterPage.subReportMaster.Report = rpt9;
                                    MasterPage.Parameters[1].Value = ReporteTitulo;
                                    report = MasterPage;
                                    if (ListObject.Count > 0)
                                    {
                                        ViewData["HasRecords"] = false;
                                    }
                                    break;
                                case "SolicitudVacacionFMTO":
                                	var rpt10 = new rptFormatoDeVacaciones(Parametros.ExtraParams, parameter.Value);                                
                                    rpt10.DataSource = ListObject;
                                    MasterPage.subReportMaster.Report = rpt10;
                                    MasterPage.Parameters[1].Value = ReporteTitulo;
                                    report = MasterPage;
                                    if (ListObject.Count > 0)
                                    {
                                        ViewData["HasRecords"] = false;
                                    }
                                    break;
                                // Unlike the other cases, this label contains spaces, so Entidad
                                // must match it exactly.
                                case "Reporte de Vacaciones":
                                	var rpt11 = new rptReporteDeVacaciones(Parametros.Seleccion, Parametros.ExtraParams);                                
                                    rpt11.DataSource = ListObject;
                                    MasterPage.subReportMaster.Report = rpt11;
                                    MasterPage.Parameters[1].Value = ReporteTitulo;
                                    report = MasterPage;
                                    if (ListObject.Count > 0)
                                    {
                                        ViewData["HasRecords"] = false;
                                    }
                                    break;

                            }



                        }
                        else
                        {
                            // Each item becomes a RptClaveNombre with a key and a name, and the
                            // list of these feeds the generic rptBase layout.
                            bool agregarReporte = true;
                            List<object> lst = new List<object>();
                            string nombreReporte = String.Empty;

                            foreach (var item in ListObject)
                            {
                                RptClaveNombre rpt = new RptClaveNombre();

                                long asdf = 0;
                                // "Disponible" and "PuestoDesempena" get an empty key. For other
                                // entities, an item whose runtime type name is Object supplies its
                                // key through Clave. An Object[] item supplies it at index 0 and
                                // its name at index 1. Items of any other type leave Clave and
                                // Nombre unset.
                                if (Parametros.Entidad != "Disponible" && Parametros.Entidad != "PuestoDesempena")
                                {
                                    bool esEntero = true;
                                    if (item.GetType().Name.ToLower() == "object")
                                    {
                                        // The key counts as numeric when long.TryParse accepts its
                                        // text. For example, "123" parses but "A12" does not. The
                                        // parsed number itself is not used.
                                        esEntero = long.TryParse(item.Clave.ToString(), out asdf);
                                    }
                                    else if (item.GetType().Name.ToLower() == "object[]")
                                    {
                                        esEntero = long.TryParse(item[0].ToString(), out asdf);
                                    }



                                    if (esEntero == true)
                                    {
                                        if (item.GetType().Name.ToLower() == "object")
                                        {
                                            // A numeric key is passed through
                                            // JsonManager.RellenaCeros together with
                                            // Parametros.NumeroCeros converted to Int16.
                                            // Convert.ToInt16 throws if the value is not a valid
                                            // Int16, and the catch block then takes over.
                                            rpt.Clave = JsonManager.RellenaCeros(item.Clave.ToString(), System.Convert.ToInt16(Parametros.NumeroCeros));
                                        }
                                        else if (item.GetType().Name.ToLower() == "object[]")
                                        {
                                            rpt.Clave = JsonManager.RellenaCeros(item[0].ToString(), System.Convert.ToInt16(Parametros.NumeroCeros));
                                        }
                                    }
                                    else
                                    {
                                        // A key that is not numeric is copied as it stands, with
                                        // no padding.
                                        if (item.GetType().Name.ToLower() == "object")
                                        {
                                            rpt.Clave = item.Clave;
                                        }
                                        else if (item.GetType().Name.ToLower() == "object[]")
                                        {
                                            rpt.Clave = item[0];
                                        }
                                    }
                                }
                                else
                                {
                                    rpt.Clave = "";

                                }

                                if (item.GetType().Name.ToLower() == "object")
                                {
                                    rpt.Nombre = item.Nombre;
                                }
                                else if (item.GetType().Name.ToLower() == "object[]")
                                {
                                    rpt.Nombre = item[1];
                                }

                                lst.Add(rpt);


                            }

                            if (agregarReporte)
                            {
                                // The column label is Parametros.EtiquetaClave unless it is
                                // exactly "", in which case the entity name is used.
                                var rptDinamico = new rptBase(Parametros.EtiquetaClave == "" ? Parametros.Entidad : Parametros.EtiquetaClave);
                                rptDinamico.DataSource = lst;

                                MasterPage.subReportMaster.Report = rptDinamico;
                                report = MasterPage;
                            }



                            // The generic listing appends parameter again, NombreReporte and
                            // EtiquetaTotales to the master page's parameters.
                            parameter5.Key = "NombreReporte";
                            parameter5.Value = Parametros.Titulo;
                            parameter6.Key = "EtiquetaTotales";
                            parameter6.Value = Parametros.EtiquetaTotales;
                            MasterPage.Parameters.Add(parameter);
                            MasterPage.Parameters.Add(parameter5);
                            MasterPage.Parameters.Add(parameter6);
                        }


                        // This runs after the layout is built and uses the same type probe as
                        // above. It also checks Parametros.ListObject, and either list having
                        // entries sets HasRecords true. These checks never set it back to false.
                        if (ListObject != null)
                        {
                            if (ListObject.GetType().Name == "List`1")
                            {
                                if (ListObject.Count > 0)
                                {
                                    ViewData["HasRecords"] = true;
                                }
                            }
                            else if (ListObject.GetType().Name == "DataTable")
                            {
                                if (ListObject.Rows.Count > 0)
                                {
                                    ViewData["HasRecords"] = true;
                                }
                            }
                            else if (ListObject.GetType().GetProperty("Count") != null)
                            {
                                if (ListObject.Count > 0)
                                {
                                    ViewData["HasRecords"] = true;
                                }
                            }
                            else if (ListObject.GetType().GetProperty("Length") != null)
                            {
                                if (ListObject.Length > 0)
                                {
                                    ViewData["HasRecords"] = true;
                                }
                            }
                        }

                        if (Parametros.ListObject != null)
                        {
                            if (Parametros.ListObject.GetType().Name == "List`1")
                            {
                                if (Parametros.ListObject.Count > 0)
                                {
                                    ViewData["HasRecords"] = true;
                                }
                            }
                            else if (Parametros.ListObject.GetType().Name == "DataTable")
                            {
                                if (Parametros.ListObject.Rows.Count > 0)
                                {
                                    ViewData["HasRecords"] = true;
                                }
                            }
                            else if (Parametros.ListObject.GetType().GetProperty("Count") != null)
                            {
                                if (Parametros.ListObject.Count > 0)
                                {
                                    ViewData["HasRecords"] = true;
                                }
                            }
                            else if (Parametros.ListObject.GetType().GetProperty("Length") != null)
                            {
                                if (Parametros.ListObject.Length > 0)
                                {
                                    ViewData["HasRecords"] = true;
                                }
                            }
                        }
                    }

                }


                // The report is kept in the session and in LastReport before Run, so both hold the
                // same object that Run then fills with pages.
                Session.Add("LastReport", report);
                LastReport = report;
                report.Run();
                report.ShowParameterUI = false;
                ViewData["Report"] = report;
                ViewData["Title"] = ReporteTitulo;
                // Printing permission comes from the configuration value
                // Classes.Configuraciones.ImprimirDialogo.
                ViewData["AllowPrint"] = Classes.Configuraciones.ImprimirDialogo;

                // The shared lists are cleared after a successful build so a later request does
                // not reuse stale rows. The print-related session entries are also set to null;
                // Session.Add overwrites an existing key.
                ListObject = null;

                if (Parametros != null)
                {
                    Parametros.ListObject = null;
                    Parametros.ListObject2 = null;
                    Parametros.ListObject3 = null;
                }


                Objetos = null;

                Session.Add("ImpresionParametros", null);
                Session.Add("ImpresionListObject", null);
                Session.Add("ImpresionObjetos", null);
                Session.Add("ImpresionLastReport", null);
            }
            catch (Exception)
            {
                // The exception is swallowed. The view receives an empty report with HasRecords
                // false and null title and flags. Parametros itself is set to null, unlike the
                // success path, which only clears its lists.
                ViewData["Report"] = new DataDynamics.ActiveReports.ActiveReport();
                ViewData["HasRecords"] = false;
                ViewData["Title"] = null;
                ViewData["AllowPrint"] = null;
                ViewData["AllowExport"] = null;
                Session["ImpresionParametros"] = null;
                Session["ImpresionListObject"] = null;
                Session["ImpresionObjetos"] = null;
                Session["ImpresionLastReport"] = null;
                Session["LastReport"] = null;
                ListObject = null;
                Parametros = null;
            }

        }
    }
}
