using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;

using VelleLio.Base.Handlers;
using VelleLio.Base.Utils;
using VelleLio.CFD.Core;
using VelleLio.CFD.Documentos;
using VelleLio.Infraestructure.Core;
using VelleLio.Infraestructure.Core.BusinessInterfaces;
using Spring.Context;
using Spring.Context.Support;
using Spring.Objects.Factory;
using System.Data;
using System.Data.SqlClient;

namespace VelleLio.Infraestructure.Services
{
    /// <summary>
    /// Class de servicios.
    /// </summary>
    public partial class ServiciosCFD : IServiciosCFD
    {
        #region Metodos

        /// <summary>
        /// Exporta comprobantes timbrados en formato TXT utilizado para el reporte mensual SAT
        /// </summary>
        /// <param name="anio">Año del reporte</param>
        /// <param name="mes">Mes del reporte</param>
        /// <param name="rfcEmisor">RFC del Emisor</param>
        /// <returns>Nombre del archivo</returns>
        public IList<string> ExportarComprobantes(int anio, int mes, string rfcEmisor, int idEmpresa, int esquema, out int numRegistrosAnterior,
                                                  out int numRegistrosAdicionado, out decimal importeAnterior, out decimal importeAdicionado,
                                                  out decimal totalVigente, out decimal totalCancelado, out decimal totalImpuestoVigente, out decimal totalImpuestoCancelado, out int totalComVig, out int totalComCan,
                                                  out int totalComCanAnt, out int totalComVigAnt, out decimal totalVigenteAnterior, out decimal totalCanceladoAnterior,
                                                  out decimal totalImpuestoVigenteAnterior, out decimal totalImpuestoCanceladoAnterior, int numeroComplementaria)
        {
            //Obtenemos la sección del path de configuración.
            PathSettings settingsPath = (PathSettings)ConfigurationManager.GetSection("pathSettings");
            if (idEmpresa.Equals(0))
                idEmpresa = int.Parse(sm.idEmpresa.ToString());

            ArrayList cadenas = new ArrayList();
            String line;
            String path = String.Empty;
            String paths = settingsPath.SystemUrl + settingsPath.RutaRaiz + sm.idBaseDatos.ToString() + @"\" + idEmpresa + @"\" + settingsPath.RutaReporteMensual;
            String archivoSalida = String.Empty;
            String nombreArchivo = String.Empty;
            String serieFolio = String.Empty;
            String cadena = String.Empty;
            String impuesto = String.Empty;
            string strMontoOperacion = String.Empty;
            String folio = String.Empty;
            String receptorRfc = String.Empty;
            String tipo = String.Empty;
            String estatus = String.Empty;
            decimal importe = 0;
            string analisisEmision = string.Empty;
            string analisisEmisor = string.Empty;
            string analisisEsquema = string.Empty;
            totalVigente = 0;
            totalCancelado = 0;
            totalImpuestoVigente = 0;
            totalImpuestoCancelado = 0;
            totalComCan = 0;
            totalComVig = 0;
            totalComCanAnt = 0;
            totalComVigAnt = 0;
            totalVigenteAnterior = 0;
            totalCanceladoAnterior = 0;
            totalImpuestoVigenteAnterior = 0;
            totalImpuestoCanceladoAnterior = 0;

            numRegistrosAnterior = 0;
            numRegistrosAdicionado = 0;
            importeAnterior = 0;
            importeAdicionado = 0;

            IList<String> resultado = new List<String>();
            //Lista de archivos generados
            IList<String> listaArchivos = new List<String>();

            long maximoFolio = 2147483647;
            double maximoMontoNeto = 9999999999.99;
            bool esProcesable = true;
            bool impreso = true;
            StringBuilder sbComprobantes = new StringBuilder();
            StreamWriter sw = null;
            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosBaseDatos srvBaseDatos = ctx.GetObject("ServiciosBaseDatos") as IServiciosBaseDatos;
            string comprobantesAnterior = string.Empty;
            bool esComplementaria = false;

            PostedFile fileanexar = (PostedFile)HttpContext.Current.Session["file_anexar"];
            if (fileanexar != null)
            {
                if (!string.IsNullOrEmpty(fileanexar.FileName))
                {
                    string nombreAnexo = Path.GetFileName(fileanexar.FileName.Split('\\')[fileanexar.FileName.Split('\\').Length - 1]);
                    string nomArchivoAnterior = settingsPath.SystemUrl + settingsPath.RutaRaiz + nombreAnexo;
                    fileanexar.SaveAs(nomArchivoAnterior);
                    comprobantesAnterior = srvBaseDatos.LeerArchivo(nomArchivoAnterior);

                    using (StreamReader sr = new StreamReader(fileanexar.FileFisic))
                    {
                        line = sr.ReadToEnd();

                        if (line.Replace("\r\n", "") != "")
                        {
                            if (line.Substring(line.Length - 2, 2) == "\r\n")
                            {
                                sbComprobantes.Append(comprobantesAnterior);
                            }
                            else
                            {
                                sbComprobantes.Append(comprobantesAnterior + "\r\n");
                            }
                        }
                    }

                    string[] comp = comprobantesAnterior.Split('\n');
                    //Recorremos los comprobantes de los alos o meses anteriores que fueron cancelados para sumarlos a su respectivo monto en el reporte mensual.
                    decimal monto = 0;
                    decimal impuesto2 = 0;
                    for (int a = 0; a < comp.Length; a++)
                    {
                        if (comp[a] != "")
                        {
                            if (comp[a].Split('|')[5] != "")
                            {
                                impuesto2 = decimal.Parse(comp[a].Split('|')[6].ToString());
                                importeAnterior = importeAnterior + decimal.Parse(comp[a].Split('|')[6].ToString());
                                monto = decimal.Parse(comp[a].Split('|')[7].ToString());
                                esComplementaria = comp[a].Split('|')[8] == "0" ? true : false;
                                if (esComplementaria == false)
                                {
                                    totalComVigAnt = totalComVigAnt + 1;
                                    totalVigenteAnterior = totalVigenteAnterior + impuesto2;
                                    totalImpuestoVigenteAnterior = totalImpuestoVigenteAnterior + monto;
                                }
                                else
                                {
                                    totalComCanAnt = totalComCanAnt + 1;
                                    totalCanceladoAnterior = totalCanceladoAnterior + impuesto2;
                                    totalImpuestoCanceladoAnterior = totalImpuestoCanceladoAnterior + monto;
                                }
                            }
                        }
                    }

                    numRegistrosAnterior = comp.Length;
                }
            }

            //Se asigna el esquema en base a la entidad y no del tipo de operación.
            if (esquema.Equals(3)) esquema = 1;
            else if (esquema.Equals(7)) esquema = 2;

            //Obtenemos los documentos a exportar.
            DataTable comprobantesRegistrados = ObtenerComprobantesTablaReporteMensualCFD("", rfcEmisor, "", "",
                                                                                          -1, -1, "", "", "", "",
                                                                                          -1, -1, -1, -1,
                                                                                          -1, -1, "", -1, "", "", "", -1, anio, mes, esquema);

            if (comprobantesRegistrados.Rows.Count == 0)
            {
                resultado.Add("");
                return resultado;
            }
            //Borramos si existe.
            if (File.Exists(mes.ToString(("00")) + anio.ToString() + ".zip"))
            {
                File.Delete(mes.ToString(("00")) + anio.ToString() + ".zip");
            }

            string rfcEmisorAnterior = string.Empty;
            string esquemaAnterior = string.Empty;
            sbComprobantes.Length = 0;
            foreach (DataRow comp in comprobantesRegistrados.Rows)
            {
                if (comp["emisorRFC"].ToString() != rfcEmisorAnterior || comp["esquema"].ToString() != esquemaAnterior)
                {
                    if (sw != null) sw.Close();

                    analisisEmision = comp["esquema"].ToString() + comp["emisorRFC"].ToString() + int.Parse(comp["mesGenerado"].ToString()).ToString("00") + comp["anioGenerado"].ToString();
                    if (numeroComplementaria > 0)
                        analisisEmision += numeroComplementaria.ToString();

                    rfcEmisorAnterior = comp["emisorRFC"].ToString();
                    esquemaAnterior = comp["esquema"].ToString();
                    archivoSalida = paths + analisisEmision + ".txt";
                    sw = File.CreateText(archivoSalida);
                    listaArchivos.Add(paths + analisisEmision + ".txt");


                    //Escribimos los datos del archivo anterior.
                    if (fileanexar != null)
                    {
                        if (!string.IsNullOrEmpty(fileanexar.FileName))
                        {
                            string[] comprobantes = comprobantesAnterior.Split('\n');
                            //Recorremos los comprobantes de los alos o meses anteriores que fueron cancelados para sumarlos a su respectivo monto en el reporte mensual.

                            for (int a = 0; a < comprobantes.Length; a++)
                            {
                                if (comprobantes[a] != "")
                                {
                                    if (comprobantes[a].Split('|')[5] != "")
                                    {
                                        if (!string.IsNullOrEmpty(comprobantes[a].ToString()))
                                            sw.WriteLine(comprobantes[a].ToString().Replace("\r", ""));
                                    }
                                }
                            }
                        }
                    }
                }
                receptorRfc = Tools.StringTruncate(comp["receptorRFC"].ToString(), 13);
                if (receptorRfc.Length > 0)
                {
                    if (receptorRfc.Substring(0, 1) == " ")
                        receptorRfc = receptorRfc.Substring(1, receptorRfc.Length - 1);
                }
                else
                {
                    receptorRfc = "XAXX010101000";
                }
                int esquemaComprobante = int.Parse(comp["esquema"].ToString());
                if (esquemaComprobante.Equals(1))
                {
                    analisisEsquema = Tools.StringTruncate(comp["anioAprobacionFolios"].ToString() + comp["noAprobacion"].ToString(), 14);
                    analisisEmisor = DateTime.Parse(comp["fechaExpedicion"].ToString()).ToString("dd/MM/yyyy") + " " + comp["horaExpedicionFormato"].ToString();
                }
                else
                {
                    analisisEsquema = Tools.StringTruncate(comp["noAprobacion"].ToString(), 10);
                    analisisEmisor = DateTime.Parse(comp["fechaExpedicion"].ToString()).ToString("dd/MM/yyyy") + " 00:00:00";
                }
                switch (int.Parse(comp["tipoComprobante"].ToString()))
                {
                    case 1:
                        tipo = "I";
                        break;
                    case 2:
                        tipo = "E";
                        break;
                    case 3:
                        tipo = "T";
                        break;

                }
                impuesto = string.Empty;
                for (int a = 0; a < comp["pedimento"].ToString().Split(',').Length; a++)
                {
                    impuesto = impuesto + Tools.StringTruncate(comp["pedimento"].ToString().Split(',')[a], 14) + ",";
                }

                //Eliminamos la última coma.
                if (impuesto.Length > 0)
                    impuesto = Tools.StringTruncate(impuesto, impuesto.Length - 1);

                impuesto = Tools.StringTruncate(impuesto, 300);

                if (comp["montoImpuesto"] == DBNull.Value)
                    strMontoOperacion = "0";
                else
                    strMontoOperacion = Math.Round(decimal.Parse(comp["montoImpuesto"].ToString()), 2).ToString();

                //Agregamos la serie.
                if (comp["serie"] == DBNull.Value)
                    serieFolio = "";
                else
                    serieFolio = Tools.StringTruncate(comp["serie"].ToString(), 10);

                //Agregamos el Monto de Operación.
                importe = Math.Round(decimal.Parse(comp["montoOperacion"].ToString()), 2);

                if (importe < 0)
                    if (!bool.Parse(comp["estadoComprobante"].ToString())) importe = importe * -1;

                if (decimal.Parse(strMontoOperacion) < 0) strMontoOperacion = (decimal.Parse(strMontoOperacion) * -1).ToString();

                sbComprobantes.Append("|" + receptorRfc + "|" +										//RFC de Receptor del Comprobante Fiscal
                                      serieFolio + "|" +												//Serie del Comprobante Fiscal
                                      comp["folioComprobanteFiscal"].ToString() + "|" +                 //Número de Folio
                                      analisisEsquema + "|" +											//Número de Aprobación asignado por el pac o
                                                                                                        //Número de Aprobación y Año de Aprobación asignado por el SAT
                                      analisisEmisor + "|" +											//Fecha de Emisión del Comprobante Fiscal
                                      importe.ToString() + "|" +										//Monto de la Operación
                                      strMontoOperacion + "|" +											//Monto del Impuesto al Valor Agregado
                                      (bool.Parse(comp["estadoComprobante"].ToString()) ? "1" : "0") + "|" +		//Estado del comprobante
                                      tipo + "|" +														//Tipo de Comprobante Fiscal
                                      Tools.StringTruncate(impuesto, 300) + "|" +						//Números de pedimento
                                      Tools.StringTruncate(comp["fechaPedimento"].ToString(), 350) + "|" +		//Fecha del pedimento
                                      Tools.StringTruncate(comp["aduana"].ToString(), 600) + "|");		//Aduana

                if (long.Parse(comp["folioComprobanteFiscal"].ToString()) > maximoFolio || long.Parse(comp["folioComprobanteFiscal"].ToString()) == 0)
                {
                    esProcesable = false;
                    resultado.Add((esquema == 1 ? "Comprobante Fiscal Digital: " : "Comprobante Fiscal Impreso: ") + serieFolio + comp["folioComprobanteFiscal"].ToString() + " (El Folio es igual a 0 ó mayor a 2147483647).");
                }
                if (esquema.Equals(1))
                {
                    if (long.Parse(comp["noAprobacion"].ToString()) > maximoFolio || long.Parse(comp["noAprobacion"].ToString()) == 0)
                    {
                        esProcesable = false;
                        resultado.Add((esquema == 1 ? "Comprobante Fiscal Digital: " : "Comprobante Fiscal Impreso: ") + serieFolio + comp["folioComprobanteFiscal"].ToString() + " (El Número de Aprobación es igual a 0 ó mayor a 2147483647).");
                    }
                }
                if (double.Parse(comp["montoOperacion"].ToString()) > maximoMontoNeto || (comp["montoImpuesto"] != DBNull.Value && double.Parse(comp["montoImpuesto"].ToString()) > maximoMontoNeto))
                {
                    esProcesable = false;
                    resultado.Add("Comprobante Fiscal Digital: " + serieFolio + comp["folioComprobanteFiscal"].ToString() + " El Monto de Operación o el Monto del Impuesto es mayor a 9999999999.99");
                }
                //Solo se agregan los que se pueden mostrar en el reporte
                if (esProcesable || double.Parse(comp["montoOperacion"].ToString()) < 0)
                {
                    numRegistrosAdicionado = numRegistrosAdicionado + 1;
                    importeAdicionado = importeAdicionado + importe;
                    if (bool.Parse(comp["estadoComprobante"].ToString()))
                    {
                        totalVigente = totalVigente + importe;
                        totalComVig = totalComVig + 1;
                        totalImpuestoVigente = totalImpuestoVigente + decimal.Parse(strMontoOperacion);
                    }
                    else
                    {
                        totalComCan = totalComCan + 1;
                        totalCancelado = totalCancelado + importe;
                        totalImpuestoCancelado = totalImpuestoCancelado + decimal.Parse(strMontoOperacion);
                    }
                    sw.WriteLine(sbComprobantes.ToString());
                }

                esProcesable = true;
                sbComprobantes.Length = 0;

            }
            if (sw != null) sw.Close();

            //Empaquetamos el reporte mensual y el complementario.
            Tools.EmpaquetarZIP(listaArchivos, paths, analisisEmision + "NoConservar.zip");

            //Agregamos el nombre del Zip al inicio.
            if (impreso)
            {
                resultado.Add(analisisEmision + "NoConservar.zip");

                impreso = false;
            }

            //Borramos los archivos temporales generados para el ZIP
            foreach (string borraArchivos in listaArchivos)
            {
                File.Delete(borraArchivos);
            }

            return resultado;
        }

        /// <summary>
        /// Busca el archivo  PDF de la factura
        /// </summary>
        /// <param name="com">Datos de la factura</param>
        /// <param name="FisicPath">Ruta donde se encuentran los archivos fisicos de la empresa </param>
        /// <returns>ruta del archivo ZIP que se va a descargar</returns>
        public String ObtenerRutaZipComprobantesFisicos(Comprobante com, string FisicPath)
        {
            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosBaseDatos srvBaseDatos = ctx.GetObject("ServiciosBaseDatos") as IServiciosBaseDatos;
            //Obtenemos la sección del path de configuración.
            PathSettings settingsPath = (PathSettings)ConfigurationManager.GetSection("pathSettings");

            string nombreZip = string.Empty;
            //Nombre de carpeta donde se va a almacenar los archivos temporales para el ZIP
            string FileTemp = Tools.ObtenerNombreArchivoHoy();
            //Ruta del folder temporal.									
            string RutaTemp = settingsPath.SystemUrl + @"CFD\Temp\";
            //Ruta donde se almacenan los archivos temporales para el ZIP
            string RutaZip = RutaTemp + FileTemp + @"\";
            //Crear folder temporal para el ZIP
            Directory.CreateDirectory(RutaZip);

            //lista con las ruta de la cadenas de txt.
            IList<String> listaCadenas = new List<String>();

            //Borramos el contenido de la carpeta temporal anterior, mayor a 24 horas.
            LimpiarCarpeta(RutaTemp);

            //Comprobante.
            IList<string> rutaFisica = new List<string>();
            Comprobante c = com;

            CopiarArchivosTemporal(null, rutaFisica, FisicPath, RutaZip, EnumTipoArchivo.PDF, listaCadenas, false, false, c);

            return listaCadenas[0];
        }

        /// <summary>
        /// Busca el archivo  PDF de la factura
        /// </summary>
        /// <param name="strIds">Lista de Ids de comprobantes</param>
        /// <param name="tipoBusqueda">Tipo de Busqueda (emitido o recibido)</param>
        /// <returns></returns>
        public IList<String> ObtenerRutaZipComprobantesFisicos(string[] strIds, EnumTipoBusquedaComprobante tipoBusqueda, EnumTipoArchivo tipoArchivo, string FisicPath, SqlTransaction trans = null, bool esDescarga = false, bool imprimir24horas = false)
        {
            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosBaseDatos srvBaseDatos = ctx.GetObject("ServiciosBaseDatos") as IServiciosBaseDatos;
            //Obtenemos la sección del path de configuración.
            PathSettings settingsPath = (PathSettings)ConfigurationManager.GetSection("pathSettings");

            //Asignamos CFDs buscados
            IList<Comprobante> CFDs = (IList<Comprobante>)HttpContext.Current.Session[tipoBusqueda.ToString()];
            IList<Comprobante> com = new List<Comprobante>();
            IList<String> cadenas = new List<String>();
            IList<String> listaCadenas = new List<String>();
            int[] RFCEmpresaSucursal = new int[] { };
            bool DesdeDB = false;
            string PathBase = string.Empty;

            //Si hay  datos en session, borramos los CFD que tengan estatus de cancelado
            if (CFDs != null)
            {
                //Se asignan los comprobantes buscados anteriormente en una variable local
                IList<Comprobante> CFDsGuardados = CFDs;

                //Eliminamos de los comprobantes ya buscados los cancelados
                com = (from c in CFDsGuardados where strIds.Contains(tipoBusqueda.Equals(EnumTipoBusquedaComprobante.Emitido) ? c.IdDocumento.ToString() : c.Id.ToString()) && c.BgColor != System.Drawing.Color.Red select c).ToList<Comprobante>();
            }
            else//Si no hay datos en session se construye la lista desde la BD
            {
                foreach (string item in strIds)
                {
                    //Busca documento por ID de Documento
                    Comprobante encontrado = ObtenerComprobantes("-1", "", null, null, 0, "", 0, "", "", "", "", tipoBusqueda.Equals(EnumTipoBusquedaComprobante.Emitido), EstatusDoc.Todos, 0, 0, 0, 0, 0, 0, TipoCFD.FM, false, 0, item, "", "").FirstOrDefault();
                    if (encontrado != null)
                        com.Add(encontrado);
                }
            }
            //Comprueba que exista el comprobante buscado para hacer la copia
            if (com.Count == 0)
            {
                //Busca documento por idComprobanteFiscal
                com.Add(ObtenerComprobantes("-1", "", null, null, 0, "", 0, "", "", "", "", true, EstatusDoc.Todos, 0, 0, long.Parse(strIds[0]), 0, 0, 0, TipoCFD.FM, false, 0, "", "", "")[0]);
            }

            //Obtener Idempresa e Idsucursal del comprobante
            long id = com[0].IdDocumento;
            if (id.Equals(0))
            {
                //el procedimiento ObtenerDatosXMLComprobanteInterfaz, agrega los valores de idEmpresa, idSucursal del XML a 'RFCEmpresaSucursal'
                DesdeDB = true;
                int idEmpresaX = 0, idSucursalX = 0, idDocumentoX = 0;
                srvBaseDatos.ObtenerDatosXMLComprobanteInterfaz(1, sm.cadenaConexion.ToString(), com[0].Id, com[0].Serie, com[0].NoAprobacion, com[0].AnoAprobacion, com[0].Emisor.Rfc, out idEmpresaX, out idSucursalX, out idDocumentoX, trans);

                //Debe obtener por default el IdEmpresa y el IdSucrusal, si aún no existe el Comprobante Sincronizado
                if (idEmpresaX == 0)
                {
                    if (com.Count > 0)
                        //Se agrega validación porque puede ser que el comprobante es nuevo y ninguna de las 2 variables que se parsean tiene valor. Ya que en el XML y la BD no existe el IdCliente y IdSucursal del Documento.
                        idEmpresaX = com[0].IdEmpresa == 0 ? Convert.ToInt32(sm.idEmpresa.ToString()) : com[0].IdEmpresa;
                    else
                        idEmpresaX = Convert.ToInt32(sm.idEmpresa.ToString());
                }
                if (idSucursalX == 0)
                {
                    if (com.Count > 0)
                        //Se agrega validación porque puede ser que el comprobante es nuevo y ninguna de las 2 variables que se parsean tiene valor. Ya que en el XML y la BD no existe el IdCliente y IdSucursal del Documento.
                        idSucursalX = com[0].IdSucursal == 0 ? Convert.ToInt32(sm.idSucursal.ToString()) : com[0].IdSucursal;
                    else
                        idSucursalX = Convert.ToInt32(sm.idSucursal.ToString());
                }

                PathBase = settingsPath.RutaRaiz + sm.idBaseDatos.ToString() + @"\" + idEmpresaX + @"\" + idSucursalX + @"\";
            }

            //Nombre de carpeta donde se va a almacenar los archivos temporales para el ZIP
            string FileTemp = Tools.ObtenerNombreArchivoHoy();

            //Obtiene las ruta de los archivos XML,PDF desde donde van a salir físicamente.
            if (FisicPath == "" || !Directory.Exists(FisicPath))
            {
                if (DesdeDB)
                {
                    FisicPath = settingsPath.SystemUrl + PathBase + settingsPath.RutaAlmacen;
                }
                else
                {
                    foreach (Comprobante comp in com)
                    {
                        //Procedimiento para regresar los valores reales almacenados en Empresa y Sucursal, se hace desde el procedimiento 
                        //porque los valores en sesion pueden cambiar.
                        RFCEmpresaSucursal = srvBaseDatos.ObtenerEmpresaSucursalPorIdDocumento(sm.cadenaConexion.ToString(), comp.IdDocumento, null);
                        listaCadenas.Add(settingsPath.SystemUrl + settingsPath.RutaRaiz + sm.idBaseDatos.ToString() + @"\" + RFCEmpresaSucursal.GetValue(0) + @"\" + RFCEmpresaSucursal.GetValue(1) + @"\" + settingsPath.RutaAlmacen);
                    }
                }
            }

            //Ruta del folder temporal.									
            string RutaTemp = settingsPath.SystemUrl + @"CFD\Temp\";

            //Ruta donde se almacenan los archivos temporales para el ZIP
            string RutaZip = RutaTemp + FileTemp + @"\";

            //Crear folder temporal para el ZIP
            Directory.CreateDirectory(RutaZip);

            //Borramos el contenido de la carpeta temporal anterior, mayor a 24 horas.
            LimpiarCarpeta(RutaTemp);

            //Switch para el caso de Exportación, se agregan tanto el XML como el PDF
            if (tipoArchivo == EnumTipoArchivo.PDF_XML)
            {
                CopiarArchivosTemporal(com, listaCadenas, FisicPath, RutaZip, EnumTipoArchivo.XML, cadenas, esDescarga, false);
                CopiarArchivosTemporal(com, listaCadenas, FisicPath, RutaZip, EnumTipoArchivo.PDF, cadenas, esDescarga, imprimir24horas);
            }
            else
            {
                CopiarArchivosTemporal(com, listaCadenas, FisicPath, RutaZip, tipoArchivo, cadenas, false, false);
            }
            return cadenas;
        }

        #endregion
    }
}
