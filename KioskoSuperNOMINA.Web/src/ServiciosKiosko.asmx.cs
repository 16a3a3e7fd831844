/*
 * Exposes SOAP methods that upload files into the site's folders; file contents arrive as
 * hexadecimal text and are decoded to bytes before being written to disk. Both upload methods
 * first compare the credentials with two appSettings entries, then check that the target path
 * resolves inside its folder before anything is deleted or written. ActualizarAlmacen stages a zip
 * in Temp and extracts it into Almacen. ActualizarReporteRecibo writes one .rpx file and then
 * empties Temp, which also removes those staged zips. The web methods report their outcome as one
 * "status|message" string rather than throwing.
 */
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Services;

namespace KioskoSuperNOMINA.Web
{
    /// <summary>
    /// Summary description for ServiciosKiosko
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class ServiciosKiosko : System.Web.Services.WebService
    {
        /// <summary>
        /// Returns "True|..." on success and "False|..." otherwise, because bool.ToString
        /// capitalizes the status, unlike the lowercase "true" from PruebaConexion.
        /// </summary>
        [WebMethod]
        public string ActualizarAlmacen(string usuario, string password, string zipAlmacen,bool limpiarAlmacen =false)
        {
            bool resultado = false;
            String resultadoMensaje = "";
            GC.Collect();
            int total = 0;
            if (validacionUsuario(usuario, password))
            {
                #region Autenticacion

                // The zip is staged in Temp under a timestamp name; if that folder does not exist,
                // the write fails and ends in the IOException below.
                string carpetaTemp = AppDomain.CurrentDomain.BaseDirectory + "Temp\\";
                string nombreArchivo = ObtenerNombreArchivoHoy();
                string nombreAchivoZip = nombreArchivo + ".zip";
                string carpetaAlmacen = AppDomain.CurrentDomain.BaseDirectory + "Almacen\\";

                try
                {
                    // Spaces are stripped so that hex text split by spaces still decodes; an odd
                    // digit count throws, and the error is returned as the message.
                    var myResult = writeByteArrayToFile(StringToByteArray(zipAlmacen.Replace(" ", "")), carpetaTemp + nombreAchivoZip);
                    if (!myResult)
                    {
                        throw new IOException("No se pudo guardar el archivo: " + carpetaTemp + nombreAchivoZip);
                    }
                    Ionic.Zip.ZipFile zip = new Ionic.Zip.ZipFile(carpetaTemp + nombreAchivoZip);
                    // Every entry is checked before anything is extracted, so one bad path aborts
                    // the whole archive. The store is only cleared after this check passes.
                    foreach (Ionic.Zip.ZipEntry entrada in zip)
                    {
                        // An entry such as "..\web.config" resolves outside Almacen and fails this
                        // test.
                        if (!RutaDentroDeCarpeta(carpetaAlmacen, Path.Combine(carpetaAlmacen, entrada.FileName)))
                        {
                            zip.Dispose();
                            throw new InvalidOperationException("El archivo contiene una ruta no válida: " + entrada.FileName);
                        }
                    }
                    // Directory.Delete throws if Almacen is missing, so in that case a clearing
                    // request fails before anything is extracted.
                    if (limpiarAlmacen)
                    {
                        System.IO.Directory.Delete(carpetaAlmacen, true); //Eliminando recursivamente 
                        System.IO.Directory.CreateDirectory(carpetaAlmacen);
                    }
                    // Existing files with the same relative path are replaced; files that are not
                    // in the archive stay unless the store was cleared.
                    zip.ExtractAll(carpetaAlmacen, Ionic.Zip.ExtractExistingFileAction.OverwriteSilently);
                    //Contar archivos en el zip.
                    total = zip.Count;
                    zip.Dispose();
                    resultado = true;
                    // The "#,##0" format groups thousands, so 1234 entries read "1,234" with the
                    // current culture's separator. The count is of archive entries, not only
                    // files.
                    resultadoMensaje = "Guardado Exitoso! " + total.ToString("#,##0") + " Archivos guardados.";
                }
                catch (Exception e)
                {
                    resultado = false;
                    resultadoMensaje = e.Message;
                    // Produces "False|" followed by the exception text.
                    return string.Format("{0}|{1}", resultado.ToString(), resultadoMensaje);
                }
                #endregion
            }
            else
            {
                resultado = false;
                resultadoMensaje = "El Usuario no existente o la Contraseña no correcta!";
                return string.Format("{0}|{1}", resultado.ToString(), resultadoMensaje);
            }
            return string.Format("{0}|{1}", resultado.ToString(), resultadoMensaje);
        }

        /// <summary>
        /// Replaces one receipt report: nombreReporte is the file name without extension and
        /// archivoRPX holds its bytes as hex.
        /// </summary>
        [WebMethod]
        public string ActualizarReporteRecibo(string usuario, string password, string archivoRPX, string nombreReporte)
        {
            bool resultado = false;
            String resultadoMensaje = "";
            GC.Collect();
            if (validacionUsuario(usuario, password))
            {
                #region Autenticacion

                try
                {
                    // The extension is appended before the path check, so the test covers the
                    // exact file that will be written.
                    nombreReporte += ".rpx";
                    //Obtener la ruta local de donde se guardaran los archivos.
                    string rutaArchivos = AppDomain.CurrentDomain.BaseDirectory + "Reports\\Especiales\\Recibos\\";
                    // A name like "..\x" resolves to Reports\Especiales and is rejected before any
                    // file is touched.
                    if (!RutaDentroDeCarpeta(rutaArchivos, rutaArchivos + nombreReporte))
                    {
                        throw new ArgumentException("Nombre de reporte no válido: " + nombreReporte);
                    }
                    // Decoding happens before the old file is deleted, so bad hex leaves the
                    // existing report in place.
                    byte[] datosReporte = StringToByteArray(archivoRPX.Replace(" ", ""));
                    // The existing report is deleted first; FileMode.Create in
                    // writeByteArrayToFile would also truncate it.
                    if (System.IO.File.Exists(rutaArchivos + nombreReporte))
                    {
                        System.IO.File.Delete(rutaArchivos + nombreReporte);
                    }
                    var myResult = writeByteArrayToFile(datosReporte, rutaArchivos + nombreReporte);
                    resultado = true;

                    //Eliminar carpeta temp
                    string rutaTemp = AppDomain.CurrentDomain.BaseDirectory.ToString() + "\\Temp\\";
                    // Temp is emptied recursively and then recreated, which removes zips staged by
                    // ActualizarAlmacen and leaves the folder ready for the next upload.
                    if (System.IO.Directory.Exists(rutaTemp))
                    {
                        System.IO.Directory.Delete(rutaTemp, true); //Eliminando recursivamente 

                    }
                    System.IO.Directory.CreateDirectory(rutaTemp);


                    resultadoMensaje = "Guardado Exitoso! " + nombreReporte + " guardado.";
                }
                catch (Exception e)
                {
                    resultado = false;
                    resultadoMensaje = e.Message;
                    return string.Format("{0}|{1}", resultado, resultadoMensaje);
                }
                #endregion
            }
            else
            {
                resultado = false;
                resultadoMensaje = "El Usuario no existente o la Contraseña no correcta!";
                return string.Format("{0}|{1}", resultado, resultadoMensaje);
            }
            return string.Format("{0}|{1}", resultado, resultadoMensaje);
        }

        /// <summary>
        /// Takes no credentials; a client can call it to check that the service is reachable.
        /// </summary>
        [WebMethod]
        public string PruebaConexion()
        {
            
            return ("true|Prueba de conexión exitosa!");
        }
        
        /// <summary>
        /// Reads two hex digits per byte starting at every even index: "0AFF" gives indices 0 and
        /// 2, so bytes 0x0A and 0xFF. Either letter case is accepted. An odd length makes the last
        /// Substring throw ArgumentOutOfRangeException, and a non-hex digit throws FormatException.
        /// </summary>
        public static byte[] StringToByteArray(String hex)
        {
            return Enumerable.Range(0, hex.Length).Where(x => x % 2 == 0).Select(x => Convert.ToByte(hex.Substring(x, 2), 16)).ToArray();
        }

        /// <summary>
        /// Both paths go through Path.GetFullPath so that ".." segments are resolved before
        /// comparing. A trailing separator is added to the folder so a sibling such as "Almacen2\x"
        /// does not pass as inside "Almacen\". The comparison ignores case.
        /// </summary>
        private static bool RutaDentroDeCarpeta(string carpeta, string ruta)
        {
            string carpetaCompleta = Path.GetFullPath(carpeta);
            if (!carpetaCompleta.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                carpetaCompleta += Path.DirectorySeparatorChar;
            }
            string rutaCompleta = Path.GetFullPath(ruta);
            return rutaCompleta.StartsWith(carpetaCompleta, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Both credentials must exactly match the UsuarioServiciosKiosko and
        /// ContrasenaServiciosKiosko appSettings, with case counting. A null user is refused
        /// outright, and a missing user setting reads as null, so it never matches.
        /// </summary>
        private bool validacionUsuario(String usuario , String password)
        {
            var cuenta = System.Configuration.ConfigurationManager.AppSettings;
            if(usuario != null && usuario == cuenta["UsuarioServiciosKiosko"] && password == cuenta["ContrasenaServiciosKiosko"])
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Builds a yyyyMMdd_HHmmss name from local time; the "0#" format pads one-digit parts, so
        /// month 3 becomes "03". Two uploads within the same second get the same name, and the
        /// later one overwrites the earlier zip.
        /// </summary>
        private string ObtenerNombreArchivoHoy()
        {
            DateTime myDate;
            String anio;
            String mes;
            String dia;
            String hora;
            String minuto;
            String segundo;
            myDate = DateTime.Now;
            anio = myDate.Year.ToString();
            mes = myDate.Month.ToString("0#");
            dia = myDate.Day.ToString("0#");
            hora = myDate.Hour.ToString("0#");
            minuto = myDate.Minute.ToString("0#");
            segundo = myDate.Second.ToString("0#");
            return string.Format("{0}{1}{2}_{3}{4}{5}", anio, mes, dia, hora, minuto, segundo);
        }
        /// <summary>
        /// FileMode.Create makes a new file or truncates an existing one. Errors such as a missing
        /// folder are written to the console and become a false result instead of an exception.
        /// </summary>
        public bool writeByteArrayToFile(byte[] buff, string fileName)
        {

            bool result = false;
            try
            {
                FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite);
                BinaryWriter writer = new BinaryWriter(fs);

                writer.Write(buff);
                writer.Close();
                result = true;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            return result; 
            
        }
    }
}
