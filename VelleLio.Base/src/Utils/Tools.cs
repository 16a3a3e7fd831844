/*
 * Static helpers for a web application. They rewrite text (accent placeholders, zero and space
 * padding, truncation, HTML tag stripping, XAML to HTML), convert between strings, numbers, dates,
 * images and XML, and read or write properties by dotted path through reflection. They also copy
 * files and folders, pack and unpack zip archives, and load ActiveReports layouts. Most methods
 * stand alone; the shared state is files under the application base directory, the session list
 * that ErrorRecibirArchivo appends to, and disk serial numbers read through WMI. Zip intake runs
 * ExtraerXMLsZIP, then ExtraerXMLsCarpeta and CopiarXMLPDFDirectorio, and sends any failure to
 * ErrorRecibirArchivo. GetDynamicObjects builds its row type through CreateClassDynamic and
 * Evaluador.Eval.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using Microsoft.CSharp.RuntimeBinder;
using System.Reflection;
using Generic = System.Collections.Generic;
using SysIO = System.IO;
using ActiveReports = DataDynamics.ActiveReports;
using System.Xml.Schema;

using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Timers;
using System.Management;
using Ionic.Zip;
using System.Xml.Serialization;
using System.Runtime.Remoting;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Drawing.Imaging;
using System.Drawing;
using System.Runtime.Serialization.Json;
using System.Web.SessionState;
using System.Web.UI;


namespace VelleLio.Base.Utils
{
    /// <summary>
    /// Every member is static except TransformarXMLconXSLT, so only that method needs an instance
    /// of the class.
    /// </summary>
    public class Tools
    {
        /// <summary>
        /// Turns underscore-wrapped placeholder codes back into accented vowels and the ampersand;
        /// for example "Ma_i_z" becomes "Maíz". The matching is case-sensitive, so "_a_" and "_A_"
        /// map to different letters. Null or empty input gives "" rather than null.
        /// </summary>
        public static string ReemplazarCaracteres(string dato)
        {
            if (!string.IsNullOrEmpty(dato))
            {
                return dato.Replace("_a_", "á")
         .           Replace("_e_", "é")
         .           Replace("_i_", "í")
         .           Replace("_o_", "ó")
         .           Replace("_u_", "ú")
         .           Replace("_A_", "Á")
         .           Replace("_E_", "É")
         .           Replace("_I_", "Í")
         .           Replace("_O_", "Ó")
         .           Replace("_U_", "Ú")
                .Replace("_amp_", "&");
            }
            else
                return "";
        }

        /// <summary>
        /// Deletes the ".smgr" files in the SesionesActivas folder under the application base
        /// directory. The whole body sits in a try with an empty catch, so a missing folder or a
        /// locked file ends the sweep silently and the caller never sees an exception.
        /// </summary>
        public static void LimpiarArchivosSesiones()
        {

            try
            {

                string rutaArchivos = System.AppDomain.CurrentDomain.BaseDirectory + @"SesionesActivas\";

                string[] Archivos = System.IO.Directory.GetFiles(rutaArchivos);
                foreach (string item in Archivos)
                {

                    // A file listed a moment ago may already be gone, so existence is checked
                    // again before the delete.
                    if (System.IO.File.Exists(item))
                    {
                        // EndsWith is case-sensitive here, so a file ending in ".SMGR" is left in
                        // place.
                        if (item.EndsWith(".smgr"))
                        {
                            System.IO.File.Delete(item);
                        }
                    }

                }

            }
            catch { }
        }


        /// <summary>
        /// Maps month numbers 1 to 12 to Spanish names, upper-cased unless mayuscula is false; for
        /// example (3, false) gives "Marzo" and (3) gives "MARZO". Any other number matches no case
        /// and returns "", which stays empty after upper-casing.
        /// </summary>
        public static string ObtenerMesNombre(int mes, bool mayuscula = true)
        {
            string mesNombre = "";

            switch (mes)
            {
                case 1:
                    mesNombre = "Enero";
                    break;
                case 2:
                    mesNombre = "Febrero";
                    break;
                case 3:
                    mesNombre = "Marzo";
                    break;
                case 4:
                    mesNombre = "Abril";
                    break;
                case 5:
                    mesNombre = "Mayo";
                    break;
                case 6:
                    mesNombre = "Junio";
                    break;
                case 7:
                    mesNombre = "Julio";
                    break;
                case 8:
                    mesNombre = "Agosto";
                    break;
                case 9:
                    mesNombre = "Septiembre";
                    break;
                case 10:
                    mesNombre = "Octubre";
                    break;
                case 11:
                    mesNombre = "Noviembre";
                    break;
                case 12:
                    mesNombre = "Diciembre";
                    break;
            }

            if (mayuscula)
            {
                // ToUpper uses the current culture, so the accented letters in these names are
                // upper-cased as that culture defines.
                mesNombre = mesNombre.ToUpper();
            }

            return mesNombre;
        }
        /// <summary>
        /// Valida contra xsd schemas
        /// </summary>
        /// <param name="urlXml">Archivo fisico xml</param>
        /// <param name="urlXsd">Archivo o recurso del xsd</param>
        /// <param name="nameSpace">espacio de nombres del recurso xsd</param>
        /// <param name="innerXML">String del archivo xml</param>
        public static void ValidarXMlConXSD(string urlXml, string urlXsd,
                                           string nameSpace, string innerXML = "")
        {
            // The reader is declared outside the try only so that it exists across the catch
            // blocks; it is not closed by this method.
            XmlValidatingReader xv = null;
            XmlSchemaCollection xsc = new XmlSchemaCollection();

            try
            {
                //Cargamos en un xmlDocument, el nuevo o el recibido
                XmlDocument xmlDOM = new XmlDocument();

                // The file path is read only when innerXML is empty; when a string is passed,
                // urlXml is ignored.
                if (string.IsNullOrEmpty(innerXML))
                {
                    xmlDOM.Load(urlXml);
                }
                else
                {
                    xmlDOM.InnerXml = innerXML;
                }

                // Serialising the DOM back to text gives the validating reader the same kind of
                // input whether the document came from a file or from a string.
                string xmlString = xmlDOM.OuterXml;

                //Creamos un context vacio
                XmlParserContext context = new XmlParserContext(null, null, "",
                XmlSpace.None);

                //Cargamos el xmlvalidatingreader
                //1. los datos,
                //2. el tipo de nodo XmlNodeType.Element,
                //3. el context. 
                xv = new XmlValidatingReader(xmlString,
                                            XmlNodeType.Element, context);

                //Cargamos en la schemacollection el xsd & el targetNamespace
                xsc.Add(nameSpace, urlXsd);

                //Ponemos el tipo de validacion del Reader a Schema
                xv.ValidationType = ValidationType.Schema;

                //Seleccionamos el esquema que debe validar
                xv.Schemas.Add(xsc);

                //Realizamos una lectura completa del xml
                while (xv.Read()) { }
            }
            catch (XmlException xe)
            {
                // All three catch blocks rethrow a plain Exception that carries only the message,
                // so callers cannot tell an XML syntax error from a schema error by type, and the
                // original stack trace is lost.
                throw new Exception(xe.Message);
            }
            catch (XmlSchemaException xe)
            {
                throw new Exception(xe.Message);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }


        /// <summary>
        /// Chooses the conversion by the short type name, so typeof(int) matches "Int32" and
        /// typeof(long) matches "Int64". For numeric targets an empty string becomes zero:
        /// Parse("", typeof(int)) returns 0 and Parse("12", typeof(long)) returns 12L. Any other
        /// type returns null, and a null s throws when ToString is called.
        /// </summary>
        public static object Parse(object s, System.Type tipo)
        {
            switch (tipo.Name)
            {
                case "Int":
                case "Int32":
                    // Convert.ToInt32 on a non-numeric string throws FormatException, and the
                    // parsing follows the current culture.
                    return Convert.ToInt32(s.ToString() == "" ? "0" : s);
                case "Int64":
                    return Convert.ToInt64(s.ToString() == "" ? "0" : s);
                case "String":
                    return s.ToString();
                case "Decimal":
                case "decimal":
                    return Convert.ToDecimal(s.ToString() == "" ? "0" : s);
                default:
                    return null;
            }

        }

        //convierte un archivo en bytes
        public static byte[] FileToByte(string filename)
        {
            // Reads the whole file into memory with a single Read call sized to the stream length.
            FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
            Byte[] data = new Byte[fs.Length]; //carga en el array data el archivo, y le asigna su longuitud (lenght)
            // The length is converted to int, so a file larger than int.MaxValue bytes throws
            // OverflowException here.
            fs.Read(data, 0, Convert.ToInt32(fs.Length));
            fs.Close();

            return data;
        }

        public static string GetAssemblyDescription()
        {
            // GetCallingAssembly returns the assembly whose code called this method, so the
            // description belongs to the caller rather than to this library.
            Assembly assembly = Assembly.GetCallingAssembly();
            AssemblyDescriptionAttribute desc = (((AssemblyDescriptionAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyDescriptionAttribute))));
            return desc.Description;
        }

        public static string GetAssemblyCopyright()
        {
            Assembly assembly = Assembly.GetCallingAssembly();
            AssemblyCopyrightAttribute copy = (((AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyCopyrightAttribute))));
            return copy.Copyright;
        }

        public static string GetAssemblyVersion()
        {
            Assembly assembly = Assembly.GetCallingAssembly();
            // The minor number is formatted with "00#", giving at least three digits: version 2.5
            // yields "2.005" and version 2.12 yields "2.012". As with the other assembly helpers,
            // the version read is the caller's.
            return assembly.GetName().Version.Major.ToString() + "." + assembly.GetName().Version.Minor.ToString("00#");
        }

        public static string GetAsseblyFileVersion()
        {
            var attribute = (AssemblyFileVersionAttribute)Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyFileVersionAttribute), true).Single();
            return string.Format("{0}.{1}", attribute.Version.Split('.')[0], attribute.Version.Split('.')[1]);
        }

        public static object ConvertPropertyTypeToObject(Type tipo, object value, string property)
        {
            // GetProperty returns null for an unknown name, which makes this line throw
            // NullReferenceException.
            Type typename = tipo.GetProperty(property).PropertyType;
            // A Nullable<T> property is unwrapped to T before the conversion, so "5" for an int?
            // property becomes the int 5. Convert.ChangeType throws when value cannot be converted
            // to that type.
            return Convert.ChangeType(value, Nullable.GetUnderlyingType(typename) ?? typename);
        }

        /// <summary>
        /// Left-pads with '0' up to length; for example ("42", 5) gives "00042". Input already as
        /// long as length or longer comes back unchanged, never truncated.
        /// </summary>
        public static string RellenaCeros(string clave, int length)
        {
            int val = clave.ToString().Length;
            string cad = string.Empty;
            if (val < length)
            {
                for (int i = (val); i < (length); i++)
                {
                    cad += "0";
                }
                return cad + clave;
            }
            else
            {
                return clave;
            }
        }
        /// <summary>
        /// Forces a fixed width: a longer string is cut to max characters, and a shorter one is
        /// padded on the right with spaces, so ("abc", 5) gives "abc  ". Null is the one case that
        /// does not come back at max width; it returns "".
        /// </summary>
        public static string FormatearCadena(string cadena, int max)
        {
            if (cadena == null)
                return "";
            else if (cadena.Length > max)
                return cadena.Substring(0, max);
            else
                return cadena.PadRight(max, ' ');
        }
        /// <summary>
        /// Cuts only, with no padding, so ("abc", 5) returns "abc" unchanged. A null cadena throws
        /// on Length.
        /// </summary>
        public static string StringTruncate(string cadena, int max)
        {
            if (cadena.Length > max)
                return cadena.Substring(0, max);
            else
                return cadena;
        }
        /// <summary>
        /// The assembly name also serves as the namespace prefix: ("Lib", "Cliente") creates an
        /// instance of "Lib.Cliente" from the assembly "Lib". The type needs a public parameterless
        /// constructor, and Unwrap returns the object it creates.
        /// </summary>
        public static object ConvertStringToObject(string assembly, string entidad)
        {
            string typeName = assembly + "." + entidad;
            var objectWrapper = AppDomain.CurrentDomain.CreateInstance(assembly, typeName);
            var tmpIntsance = objectWrapper.Unwrap();
            return tmpIntsance;
        }

        /// <summary>
        /// Despite the name, nothing is padded; the method returns caracter repeated numero times,
        /// so (3, '-') gives "---". A count of zero or less returns "".
        /// </summary>
        public static string PadLeft(int numero, char caracter)
        {
            string cadena = "";
            for (int i = 0; i < numero; i++)
            {
                cadena += caracter;
            }
            return cadena;
        }

        /// <summary>
        /// String overload of the repeat above: ("ab", 2) gives "abab".
        /// </summary>
        public static string PadLeft(int numero, string caracter)
        {
            string cadena = "";
            for (int i = 0; i < numero; i++)
            {
                cadena += caracter;
            }
            return cadena;

        }

        public static string GetStringResource(string assemblyName, string resource)
        {
            // Loads the assembly by its display name and then reads the resource through the
            // Assembly overload below.
            return GetStringResource(Assembly.Load(assemblyName), resource);
        }

        /// <summary>
        /// Replaces everything from the first '(' through the last ')' with a single space. For
        /// "Total (IVA) neto" the kept parts are "Total " and " neto", so the result is "Total
        /// neto" with three spaces. Null, or text without both brackets, is returned as given.
        /// </summary>
        public static string QuitarPrentesis(string campo)
        {
            if (campo != null)
            {
                if (campo.IndexOf('(') != -1 && campo.IndexOf(')') != -1)
                {
                    int ini = campo.IndexOf('(');
                    int fin = campo.LastIndexOf(')');
                    // The second Substring length works out to everything after the last ')'.
                    campo = campo.Substring(0, ini) + ' ' + campo.Substring(fin + 1, campo.Length - campo.Substring(0, fin + 1).Length);
                }
            }
            return campo;
        }
        /// <summary>
        /// Returns the full text of a manifest resource; resource names are namespace-qualified, as
        /// in "Proyecto.Carpeta.archivo.sql".
        /// </summary>
        public static string GetStringResource(Assembly assembly, string resource)
        {
            string strconsulta = string.Empty;
            // GetManifestResourceStream returns null for an unknown name, and the StreamReader
            // constructor then throws ArgumentNullException.
            StreamReader stream = new StreamReader(assembly.GetManifestResourceStream(resource));
            strconsulta = stream.ReadToEnd();
            return strconsulta;
        }

        /// <summary>
        /// Turns rows of values into objects of a runtime-built class with one property per name in
        /// Props. Each element of objetos must be an object[] whose positions line up with Props:
        /// with Props {"Id", "Nombre"}, the row {1, "Ana"} becomes an object with Id 1 and Nombre
        /// "Ana". A row shorter than Props throws IndexOutOfRangeException. An empty list returns
        /// an empty list without building any class.
        /// </summary>
        public static IList<object> GetDynamicObjects(ArrayList objetos, string[] Props, string nombreObjeto)
        {
            StringBuilder sb = new StringBuilder();
            List<object> res = new List<object>();
            if (objetos.Count > 0)
            {

                object objUsa;
                // The class is generated once per call, and every row becomes a new instance of
                // that same type.
                dynamic newobjUsa = CreateClassDynamic(Props, nombreObjeto);
                for (int i = 0; i < objetos.Count; i++)
                {
                    // Activator relies on the public parameterless constructor that
                    // CreateClassDynamic writes into the generated source.
                    dynamic newobj = Activator.CreateInstance(newobjUsa.GetType());
                    for (int j = 0; j < Props.Length; j++)
                    {
                        string propiedad = Props.GetValue(j).ToString();
                        objUsa = ((object[])objetos[i])[j];
                        newobj.GetType().GetProperty(propiedad).SetValue(newobj, objUsa, null);
                    }
                    res.Add(newobj);
                }
            }
            return res;
        }

        /// <summary>
        /// Same mapping as the ArrayList overload, for rows held in a List&lt;object&gt;.
        /// </summary>
        public static IList<object> GetDynamicObjects(List<object> objetos, string[] Props, string nombreObjeto)
        {
            StringBuilder sb = new StringBuilder();
            List<object> res = new List<object>();
            if (objetos.Count > 0)
            {

                object objUsa;
                dynamic newobjUsa = CreateClassDynamic(Props, nombreObjeto);
                for (int i = 0; i < objetos.Count; i++)
                {
                    dynamic newobj = Activator.CreateInstance(newobjUsa.GetType());
                    for (int j = 0; j < Props.Length; j++)
                    {
                        string propiedad = Props.GetValue(j).ToString();
                        objUsa = ((object[])objetos[i])[j];
                        newobj.GetType().GetProperty(propiedad).SetValue(newobj, objUsa, null);
                    }
                    res.Add(newobj);
                }
            }
            return res;
        }
        public static string EmpaquetarZIP(IList<string> archivos, string rutaZIP, string nombreZIP)
        {
            //------------------------------------------------------
            // reporte que no se estan cerrando los ZIP, distintos...
            //------------------------------------------------------

            GC.Collect();
            // DotNetZip archive that is built in memory and written out by Save further down.
            ZipFile zip = new ZipFile();
            IList<string> listadoArchivos = new List<string>();
            foreach (var rchvXML in archivos)
            {
                // Paths are compared as exact strings, so the same file named twice is added only
                // once, but two spellings of one path both get through.
                if (!listadoArchivos.Contains(rchvXML))
                {
                    // An empty directory path in the archive stores every file at the archive
                    // root, whatever folder it came from.
                    zip.AddFile(rchvXML, "");
                    listadoArchivos.Add(rchvXML);
                }
            }

            // rutaZIP and nombreZIP are simply concatenated, so rutaZIP must end with a path
            // separator. An older archive of the same name is removed before saving.
            if (File.Exists(rutaZIP + nombreZIP))
            {
                File.Delete(rutaZIP + nombreZIP);
            }

            zip.Save(rutaZIP + nombreZIP);
            zip.Dispose();
            return (rutaZIP + nombreZIP);
        }


        /// <summary>
        /// Builds a local-time stamp for file names: eight digits of year, month and day, an
        /// underscore, then six digits of hour, minute and second. The hour runs 0 to 23, and every
        /// part except the year is padded to two digits.
        /// </summary>
        public static string ObtenerNombreArchivoHoy()
        {

            DateTime _hoyAhora = DateTime.Now;

            string year = _hoyAhora.Year.ToString();
            string month = _hoyAhora.Month.ToString("0#");
            string day = _hoyAhora.Day.ToString("0#");
            string hh = _hoyAhora.Hour.ToString("0#");
            string mm = _hoyAhora.Minute.ToString("0#");
            string ss = _hoyAhora.Second.ToString("0#");

            return string.Format(@"{0}{1}{2}_{3}{4}{5}", year, month, day, hh, mm, ss);

        }

        /// <summary>
        /// Writes C# source for a [DataContract] class named nombreObjeto, with a private dynamic
        /// field "_" + name and a [DataMember] dynamic property for each entry in Props, plus a
        /// public parameterless constructor. For Props {"Id"} the class gets the field _Id and the
        /// property Id. Both nombreObjeto and every entry in Props must be valid C# identifiers for
        /// the source to be usable.
        /// </summary>
        public static object CreateClassDynamic(string[] Props, string nombreObjeto)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("[DataContract] \n");
            sb.Append("public class " + nombreObjeto + " {\n");
            for (int i = 0; i < Props.Length; i++)
            {

                string nombrePropiedad = Props.GetValue(i).ToString();
                sb.Append("private dynamic _" + nombrePropiedad + ";\n");
                sb.Append("[DataMember] \n");
                sb.Append("public dynamic " + nombrePropiedad + " {\n");
                sb.Append("get{ return _" + nombrePropiedad + "; }\n");
                sb.Append("set{ _" + nombrePropiedad + " = value; }\n");
                sb.Append("}\n");
            }

            sb.Append("public " + nombreObjeto + "(){ }\n");
            sb.Append("}\n");

            // Evaluador.Eval receives the class source and an expression that constructs one
            // instance; the object it returns is handed back, and callers use its GetType() to
            // make more instances.
            object tmpObject = Evaluador.Eval(sb.ToString(), string.Format("return new {0}();", nombreObjeto));
            return tmpObject;
        }


        /// <summary>
        /// Returns every declared value of the enum T in the order Enum.GetValues gives them.
        /// </summary>
        public static List<T> EnumToList<T>()
        {
            Type enumType = typeof(T);

            // Can't use type constraints on value types, so have to do check like this
            if (enumType.BaseType != typeof(Enum))
                throw new ArgumentException("T must be of type System.Enum");

            Array enumValArray = Enum.GetValues(enumType);
            List<T> enumValList = new List<T>(enumValArray.Length);

            // Each value is unboxed as int and then parsed back from its number text into T.
            foreach (int val in enumValArray)
            {
                enumValList.Add((T)Enum.Parse(enumType, val.ToString()));
            }

            return enumValList;
        }

        /// <summary>
        /// Instance method. It loads an XSLT from a manifest resource of the assembly that calls
        /// it, transforms xml in memory, and reads the output as UTF-8. The returned document does
        /// not hold the transformed XML as nodes: it is a single &lt;xml&gt; element whose text is
        /// the Base64 of the output's UTF-16 bytes. To get the output back, use
        /// Convert.FromBase64String followed by Encoding.Unicode.GetString.
        /// </summary>
        public XmlDocument TransformarXMLconXSLT(XmlDocument xml, string resource)
        {

            XmlDocument tmpXmlDoc = new XmlDocument();
            XslCompiledTransform xslCompiledTransform = new XslCompiledTransform();
            XmlReader reader = XmlReader.Create(new StringReader(GetStringResource(System.Reflection.Assembly.GetCallingAssembly(), resource)));
            xslCompiledTransform.Load(reader);
            MemoryStream ms = new MemoryStream();
            xslCompiledTransform.Transform(xml, null, ms);
            // The stream is rewound after Transform writes to it so that reading starts at the
            // first byte.
            ms.Position = 0;
            byte[] bytesXsl = new byte[ms.Length];
            StreamReader reader2 = new StreamReader(ms, Encoding.UTF8);
            reader2.BaseStream.Position = 0;
            string xmlfinalRecibo = reader2.ReadToEnd();
            tmpXmlDoc.LoadXml("<xml>" + Convert.ToBase64String(Encoding.Unicode.GetBytes(xmlfinalRecibo.ToString())) + "</xml>");

            return tmpXmlDoc;
        }

        /// <summary>
        /// Parses an XML string into a document by way of a UTF-8 byte stream. With XmlResolver set
        /// to null, external DTDs and entities referenced by the text are not fetched. Malformed
        /// text throws XmlException from Load.
        /// </summary>
        public static XmlDocument StringToXMLParse(string strXml)
        {
            XmlDocument docXml = new XmlDocument();
            docXml.XmlResolver = null;

            byte[] barrXml = Encoding.UTF8.GetBytes(strXml);
            MemoryStream msXml = new MemoryStream(barrXml);

            msXml.Flush();
            msXml.Position = 0;

            docXml.Load(msXml);
            msXml.Close();
            msXml = null;
            return docXml;
        }

        /// <summary>
        /// Keeps only the date part at midnight; the result's Kind is Unspecified whatever Kind
        /// fecha had.
        /// </summary>
        public static DateTime ConvertirFechaSinHora(DateTime fecha)
        {
            return new DateTime(fecha.Year, fecha.Month, fecha.Day);
        }

        /// <summary>
        /// Builds an ActiveReports report from the layout file strRutaFormatoImpresion + ".rpx",
        /// binds lista as its data source and runs it before returning. Values passed in param are
        /// exposed to the report script under the name "direccion", and mostrarControles is exposed
        /// under its own name. Two assemblies from the bin folder are added as script references so
        /// the layout's script can use their types.
        /// </summary>
        public static ActiveReports.ActiveReport ParametrizarRpt(string strRutaFormatoImpresion, object lista, bool mostrarControles = true, IList<DataDynamics.ActiveReports.Parameter> param = null)
        {
            string localizacionBin = System.AppDomain.CurrentDomain.BaseDirectory;
            ActiveReports.ActiveReport report = new ActiveReports.ActiveReport();
            if (param != null)
            {
                foreach (DataDynamics.ActiveReports.Parameter p in param)
                {
                    report.AddNamedItem("direccion", p.Value);
                }
            }
            report.AddNamedItem("mostrarControles", mostrarControles);
            report.AddScriptReference(localizacionBin + @"\bin\SuperADMINISTRADOR.Core.dll");
            report.AddScriptReference(localizacionBin + @"\bin\VelleLio.Base.dll");
            XmlReader rptReader = System.Xml.XmlReader.Create(strRutaFormatoImpresion + ".rpx");
            report.LoadLayout(rptReader);
            report.DataSource = lista;
            // Run is called before returning, so the caller receives a report that has already
            // been run over lista.
            report.Run(false);
            return report;
        }

        /// <summary>
        /// Splits on '|' and keeps empty parts, so "a|b||c" gives four elements. A null cadena
        /// throws.
        /// </summary>
        public static Array ConvertirStringAArreglo(string cadena)
        {
            return cadena.Split('|');
        }

        public static byte[] ConvertirBytesDesdeImagen(Image imageIn)
        {
            MemoryStream ms = new MemoryStream();
            // Always encodes as GIF whatever the source format, so images with more than 256
            // colours lose colour depth in the bytes.
            imageIn.Save(ms, System.Drawing.Imaging.ImageFormat.Gif);
            return ms.ToArray();
        }

        public static System.Drawing.Image CrearImagenDesdeBytes(byte[] byteArrayIn)
        {
            // The MemoryStream is not disposed because GDI+ needs the stream to stay open for as
            // long as the Image is used.
            MemoryStream ms = new MemoryStream(byteArrayIn);
            Image returnImage = Image.FromStream(ms);
            return returnImage;
        }

        /// <summary>
        /// Shallow walk by reflection: every read/write property is copied and each non-null value
        /// is cloned recursively, except strings and value types, which are copied as they are.
        /// Other runtime types need a public parameterless constructor. A cycle between objects
        /// recurses without end.
        /// </summary>
        public static T Clonar<T>(T source)
        {
            T tmp = (T)Activator.CreateInstance(source.GetType());
            foreach (PropertyInfo pi in source.GetType().GetProperties())
            {
                if (pi.GetGetMethod() != null && pi.GetSetMethod() != null)
                {
                    // Indexers appear by reflection as a property named "Item"; they cannot be
                    // read without an index, so they are handled as a list and copied element by
                    // element.
                    if (pi.Name != "Item")
                    {
                        object rst = pi.GetGetMethod().Invoke(source, new object[] { });
                        if (rst != null && !(rst is string) && !rst.GetType().IsValueType)
                        {
                            rst = Clonar(rst);
                        }
                        pi.GetSetMethod().Invoke(tmp, new object[] { rst });
                    }
                    else
                    {
                        // The source type must expose a readable Count property and an Add method,
                        // both found by reflection; each element is cloned if needed and added to
                        // the new instance in order.
                        int c = (int)pi.ReflectedType.GetProperty("Count").GetGetMethod().Invoke(source, new object[] { });
                        for (int i = 0; i < c; i++)
                        {
                            object r = pi.GetGetMethod().Invoke(source, new object[] { i });
                            if (r != null && !(r is string) && !r.GetType().IsValueType)
                            {
                                r = Clonar(r);
                            }
                            pi.ReflectedType.GetMethod("Add").Invoke(tmp, new object[] { r });
                        }


                    }
                }
            }
            return tmp;
        }


        /// <summary>
        /// Joins the elements from index pos onward with dots: ({"a", "b", "c"}, 1) gives "b.c". A
        /// pos at or past the end gives "".
        /// </summary>
        private static string ConcatenarArreglo(string[] arreglo, int pos)
        {
            string r = string.Empty;
            int c = 0;
            foreach (string s in arreglo)
            {

                if (c >= pos)
                {
                    r += s + ".";
                }
                c++;
            }
            // Drops the trailing dot that the loop leaves after the last element.
            if (!string.IsNullOrEmpty(r)) { r = r.Substring(0, r.Length - 1); }
            return r;
        }

        /// <summary>
        /// Reads a value through a dotted property path such as "Cliente.Direccion.Calle". Every
        /// "entidad." in the path is removed first. A null fuente returns "" rather than null. A
        /// missing property on an ordinary object yields "", and a missing key on an ExpandoObject
        /// yields null, which becomes "" when noNulo is set.
        /// </summary>
        public static object ObtenerValorPropiedad(string propiedad, object fuente, bool noNulo = false)
        {
            object tmp = null;
            if (fuente == null) return string.Empty;
            propiedad = propiedad.Replace("entidad.", "");
            if (!(propiedad.IndexOf('.') == -1))
            {
                for (int i = 0; i < (propiedad.Split('.')).Length; i++)
                {
                    // The first segment is read from fuente, and the rest of the path is then
                    // resolved on that value. For "Cliente.Nombre" this reads Cliente, then Nombre
                    // on the result.
                    tmp = ObtenerValorPropiedad(propiedad.Split('.')[i], fuente, noNulo);
                    if (i < (propiedad.Split('.')).Length)
                    {
                        string prop = ConcatenarArreglo(propiedad.Split('.'), (i + 1));
                        tmp = ObtenerValorPropiedad(prop, tmp, noNulo);
                        // The recursive call has already resolved the whole tail, so it returns
                        // here.
                        return tmp;
                    }
                }
            }
            else
            {
                // Ordinary objects are read by reflection on their public properties.
                if (fuente.GetType().GetProperty(propiedad) != null)
                {
                    tmp = fuente.GetType().GetProperty(propiedad).GetValue(fuente, null);
                }
                else
                {
                    // The check compares the exact runtime type name, so only ExpandoObject itself
                    // gets the dictionary lookup; other dynamic objects fall through to "".
                    if (fuente.GetType().ToString() == "System.Dynamic.ExpandoObject")
                    {
                        var newFuente = fuente as System.Dynamic.ExpandoObject;
                        var newFuenteUsa = (IDictionary<string, object>)newFuente;

                        foreach (var item in newFuenteUsa)
                        {
                            if (item.Key == propiedad)
                            {
                                tmp = item.Value;
                                break;
                            }
                        }
                    }
                    else
                    {
                        tmp = string.Empty;
                    }
                }
            }

            if (noNulo)
            {
                if (tmp == null)
                {
                    return "";
                }
            }

            return tmp;

        }
        /// <summary>
        /// Writes valor through a dotted path. Intermediate objects that are null are created with
        /// Activator, so their types need a public parameterless constructor. Setting
        /// "Cliente.Nombre" on an object whose Cliente is null first creates a Cliente, then sets
        /// its Nombre. An unknown segment name throws NullReferenceException.
        /// </summary>
        public static void SetearValorPropiedad(string propiedad, object fuente, object valor)
        {
            if (!(propiedad.IndexOf('.') == -1))
            {
                object tmp = fuente.GetType().GetProperty(propiedad.Split('.')[0]).GetValue(fuente, null);

                if (tmp == null)
                {
                    fuente.GetType().GetProperty(propiedad.Split('.')[0]).SetValue(fuente, Activator.CreateInstance(fuente.GetType().GetProperty(propiedad.Split('.')[0]).PropertyType), null);
                    tmp = fuente.GetType().GetProperty(propiedad.Split('.')[0]).GetValue(fuente, null);
                }
                // Recurses with everything after the first dot, on the object just read or
                // created.
                SetearValorPropiedad(propiedad.Substring(propiedad.IndexOf('.') + 1, propiedad.Length - propiedad.IndexOf('.') - 1), tmp, valor);
            }
            else
            {
                fuente.GetType().GetProperty(propiedad).SetValue(fuente, valor, null);
            }
        }

        /// <summary>
        /// Returns the declared type of the last segment of a dotted path. Like
        /// SetearValorPropiedad, it creates and assigns any null intermediate objects it passes
        /// through, so calling it changes fuente.
        /// </summary>
        public static Type ObtenerTipoPropiedad(string propiedad, object fuente)
        {
            Type tipo = null;
            if (!(propiedad.IndexOf('.') == -1))
            {
                object tmp = fuente.GetType().GetProperty(propiedad.Split('.')[0]).GetValue(fuente, null);

                if (tmp == null)
                {
                    fuente.GetType().GetProperty(propiedad.Split('.')[0]).SetValue(fuente, Activator.CreateInstance(fuente.GetType().GetProperty(propiedad.Split('.')[0]).PropertyType), null);
                    tmp = fuente.GetType().GetProperty(propiedad.Split('.')[0]).GetValue(fuente, null);
                }
                tipo = ObtenerTipoPropiedad(propiedad.Substring(propiedad.IndexOf('.') + 1, propiedad.Length - propiedad.IndexOf('.') - 1), tmp);
            }
            else
            {
                tipo = fuente.GetType().GetProperty(propiedad).PropertyType;
            }

            return tipo;
        }

        public static string ObtenerFechaHoraActualizacion()
        {
            // Reads the last write time of the web application's assembly in the bin folder under
            // the base directory and formats it as day/month/year with a 12-hour clock and an
            // AM/PM designator.
            string ruta = System.AppDomain.CurrentDomain.BaseDirectory.ToString() + "bin/SuperADMINISTRADOR.Web.dll";
            return File.GetLastWriteTime(ruta).ToString("dd/MM/yyyy  hh:mm:ss tt");
        }

        /// <summary>
        /// Runs callback once after the given delay. System.Timers.Timer raises Elapsed on a
        /// thread-pool thread, so the callback runs off the calling thread. The timer's sender and
        /// ElapsedEventArgs are passed on as the EventHandler arguments. An interval of zero or
        /// less makes the Interval setter throw ArgumentException.
        /// </summary>
        public static void TimerUnaSolaVez(int milisegundos, EventHandler callback)
        {

            System.Timers.Timer timer = new System.Timers.Timer();
            timer.Interval = (double)milisegundos;
            timer.Elapsed += ((s, a) =>
            {
                // AutoReset is left at its default of true, so the timer has to be stopped here to
                // fire only once.
                timer.Stop();
                if (callback != null)
                {
                    callback(s, a);
                }
            });
            timer.Start();
        }

        /// <summary>
        /// Expects day in characters 0-1, month in 3-4 and year in 6-9; the separator characters
        /// are not checked. Shorter text throws ArgumentOutOfRangeException, and out-of-range parts
        /// make the DateTime constructor throw.
        /// </summary>
        public static DateTime convertirStringToDateTime(string fecha)
        {
            var day = Convert.ToInt32(fecha.Substring(0, 2));
            var month = Convert.ToInt32(fecha.Substring(3, 2));
            var year = Convert.ToInt32(fecha.Substring(6, 4));
            return new DateTime(year, month, day);
        }

        /// <summary>
        /// Copies source into destination recursively; destination must end with '\\' and already
        /// exist, or UpdateDirectoryFiles copies nothing. The top level honours overwrite. Files in
        /// subfolders of source are only added when missing there, unless overwrite is set and the
        /// subfolder has subfolders of its own; deeper levels follow overwrite again.
        /// </summary>
        public static string UpdateDirectory(string source, string destination, bool overwrite = true)
        {
            if (!System.IO.Directory.GetFiles(source).Length.Equals(0))
            {
                UpdateDirectoryFiles(source, destination, overwrite);
            }

            IEnumerable<string> directorios = System.IO.Directory.GetDirectories(source);
            foreach (var directorio in directorios)
            {
                // The folder's own name is the last segment of its path, with a backslash added so
                // it can be appended to destination.
                string newFolder = directorio.Split('\\')[directorio.Split('\\').Length - 1] + "\\";
                if (!Directory.Exists(destination + newFolder))
                {
                    System.IO.Directory.CreateDirectory(destination + newFolder);
                }
                if (!System.IO.Directory.GetFiles(directorio).Length.Equals(0))
                {
                    // Files of a subfolder are copied with overwrite false, so existing copies in
                    // the destination keep their content.
                    UpdateDirectoryFiles(directorio, destination + newFolder, false);
                }
                if (!Directory.GetDirectories(directorio).Length.Equals(0))
                {
                    UpdateDirectory(directorio, destination + newFolder, overwrite);
                }
            }
            // The returned string is always empty.
            return "";
        }

        /// <summary>
        /// Copies files from source into destination, which must already exist and end with a
        /// separator. With overwrite false, files already in destination are left alone.
        /// </summary>
        public static void UpdateDirectoryFiles(string source, string destination, bool overwrite = true)
        {
            if (Directory.Exists(destination))
            {
                IEnumerable<string> entities = Directory.GetFiles(destination);
                if (Directory.GetFiles(source).Length > 0)
                {
                    foreach (var file in Directory.GetFiles(source))
                    {
                        // The file name is the text after the last backslash.
                        string fileN = file.Split('\\')[file.Split('\\').Length - 1];
                        // The extension is taken as the text after the first dot, so "a.b.db"
                        // gives "b"; a name without a dot throws IndexOutOfRangeException.
                        string extension = fileN.Split('.')[1];
                        // Files ending in .db, .scc or .vssscc are never copied.
                        if (extension != "db" && extension != "scc" && extension != "vssscc")
                        {
                            if (overwrite)
                            {
                                if (!File.Exists(destination + fileN))
                                {
                                    File.Copy(file, destination + fileN);
                                }
                                else
                                {
                                    // Copying a file onto itself is skipped when source and
                                    // destination are the same folder.
                                    if (file != destination + fileN)
                                    {
                                        File.Copy(file, destination + fileN, true);
                                    }
                                }
                            }
                            else
                            {
                                if (!File.Exists(destination + fileN))
                                {
                                    File.Copy(file, destination + fileN);
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Asks WMI for every Win32_DiskDrive and collects their serial numbers with surrounding
        /// whitespace trimmed. A drive whose SerialNumber is null throws on ToString and is skipped
        /// by the empty catch, so the list can be shorter than the drive count.
        /// </summary>
        private static IList<string> ObtenerIdDiscosDuros()
        {
            ManagementObjectSearcher searcher =
                       new ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive");
            IList<string> ret = new List<string>();
            foreach (ManagementObject share in searcher.Get())
            {
                try
                {

                    ret.Add(share.GetPropertyValue("SerialNumber").ToString().TrimEnd().TrimStart());
                }
                catch { }
            }
            return ret;
        }

        /// <summary>
        /// Returns true when any local disk serial appears in the fixed list below. An empty list
        /// or any failure, such as WMI being unavailable, gives false.
        /// </summary>
        public static bool EsDesarrollo()
        {
            //discos duros de las pc's donde se permite depurar

            IList<string> idDiscosDuros;
            try
            {
                idDiscosDuros = ObtenerIdDiscosDuros();
                foreach (var id in idDiscosDuros)
                {
                    switch (id)
                    {
                        case "116AC2101219":
                        case "2G2320007381":
                        case "W381E1Q3":
                        case "W38275H1":
                        case "W381E1QV":
                            return true;
                    }
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns false when any local disk serial appears in this list and true otherwise. A
        /// failure also returns false, so no backup is made when the disks cannot be read. This
        /// list overlaps the one in EsDesarrollo but is not identical.
        /// </summary>
        public static bool CrearRespaldoBD()
        {
            //discos duros de las pc's donde no se crea el respaldo de la BD

            IList<string> idDiscosDuros;
            try
            {
                idDiscosDuros = ObtenerIdDiscosDuros();
                foreach (var id in idDiscosDuros)
                {
                    switch (id)
                    {
                        case "116AC2101219":
                        case "2G2320007381":
                        case "W381E1Q3":
                        case "W38275H1":
                        case "2G2220089405":
                            return false;
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static string quitarCodigoHTML(string cadena)
        {
            // Removes opening, closing and self-closing tags, including quoted or bare attributes.
            // Only the lower-case accented vowel entities and &nbsp; are decoded afterwards; other
            // entities stay as they are.
            cadena = System.Text.RegularExpressions.Regex.Replace(cadena, @"</?\w+((\s+\w+(\s*=\s*(?:"".*?""|'.*?'|[^'\"">\s]+))?)+\s*|\s*)/?>", string.Empty);
            cadena = cadena.Replace("&aacute;", "á").Replace("&eacute;", "é").Replace("&iacute;", "í").Replace("&oacute;", "ó").Replace("&uacute;", "ú");
            // Tabs and line feeds become spaces; carriage returns are left in place.
            cadena = cadena.Replace("\t", " ").Replace("\n", " ").Replace("&nbsp;", " ");
            return cadena;
        }

        /// <summary>
        /// Reads a whole text file, or returns "" when it does not exist. Encoding.Default is the
        /// system code page, but a byte order mark at the start still takes precedence because this
        /// StreamReader constructor detects it.
        /// </summary>
        public static string LeerArchivo(string ruta)
        {
            string strData = "";
            if (File.Exists(ruta))
            {
                System.IO.StreamReader myFile = new System.IO.StreamReader(ruta, System.Text.Encoding.Default);
                strData = myFile.ReadToEnd();
                myFile.Close();
                myFile.Dispose();
            }
            return strData;
        }

        /// <summary>
        /// Extracts an archive into a folder beside it, named after the archive in lower case
        /// without ".zip", and deletes any earlier folder of that name first. It then pulls the xml
        /// and pdf files from all levels into that folder, extracts any zips found at its top level
        /// the same way, and copies the top-level xml and pdf files to rutaExtraer. Errors in the
        /// delete and create steps propagate; errors inside the try are recorded in the session
        /// instead.
        /// </summary>
        public static void ExtraerXMLsZIP(string rutaArchivoZIP, string rutaExtraer)
        {
            string nombreArchivoZIP = rutaArchivoZIP.Split('\\')[rutaArchivoZIP.Split('\\').Length - 1];
            string ruta = rutaArchivoZIP.Replace(nombreArchivoZIP, "");
            string newRuta = ruta + nombreArchivoZIP.ToLower().Replace(".zip", "") + @"\";
            if (Directory.Exists(newRuta))
            {
                Directory.Delete(newRuta, true);
            }
            Directory.CreateDirectory(newRuta);

            try
            {
                ZipFile archivoZip = new ZipFile(rutaArchivoZIP);
                string rutaBase = Path.GetFullPath(newRuta);
                // Every entry's full target path is checked before anything is written; an entry
                // that resolves outside the new folder stops the whole archive with an
                // IOException, which ends up in the session error list.
                foreach (ZipEntry entrada in archivoZip.Entries)
                {
                    string destinoEntrada = Path.GetFullPath(Path.Combine(rutaBase, entrada.FileName));
                    if (!destinoEntrada.StartsWith(rutaBase, StringComparison.OrdinalIgnoreCase))
                    {
                        archivoZip.Dispose();
                        throw new IOException(string.Format("La entrada {0} queda fuera de la carpeta de destino", entrada.FileName));
                    }
                }
                // ExtractExistingFileAction.OverwriteSilently replaces files of the same name
                // without raising an error.
                archivoZip.ExtractAll(newRuta, ExtractExistingFileAction.OverwriteSilently);
                archivoZip.Dispose();

                // Copies xml and pdf files from the nested subfolders up into the new folder
                // itself, so the later steps only need to look at its top level.
                ExtraerXMLsCarpeta(newRuta, newRuta);

                foreach (var item in Directory.GetFiles(newRuta))
                {
                    // Read-only flags are cleared so these files can later be overwritten or
                    // deleted.
                    if ((File.GetAttributes(item) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        File.SetAttributes(item, FileAttributes.Normal);
                    }
                    // A zip inside the archive is extracted recursively into its own folder beside
                    // it.
                    if (item.Split('.')[item.Split('.').Length - 1].ToLower().Equals("zip"))
                    {
                        ExtraerXMLsZIP(item, newRuta);
                    }
                }

                CopiarXMLPDFDirectorio(newRuta, rutaExtraer);
            }
            catch (Exception e)
            {
                // The archive path is stripped from the message so the session entry shows only
                // the file name and the reason.
                ErrorRecibirArchivo(nombreArchivoZIP, e.Message.Replace(rutaArchivoZIP, ""));
            }
        }

        /// <summary>
        /// Copies the .xml and .pdf files at the top level of directorio to rutaExtraer, which must
        /// end with a separator. Extensions are compared in lower case, so ".XML" counts. File.Copy
        /// does not overwrite, so a file of the same name already in rutaExtraer throws
        /// IOException.
        /// </summary>
        public static void CopiarXMLPDFDirectorio(string directorio, string rutaExtraer)
        {
            foreach (var item in Directory.GetFiles(directorio))
            {
                if ((File.GetAttributes(item) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    File.SetAttributes(item, FileAttributes.Normal);
                }
                string extension = item.Split('.')[item.Split('.').Length - 1].ToLower();
                string nombreArchivo = item.Split('\\')[item.Split('\\').Length - 1];
                if (extension.Equals("xml") || extension.Equals("pdf"))
                {
                    if (File.Exists(item))
                    {
                        File.Copy(item, (rutaExtraer + nombreArchivo));
                    }
                }
            }
        }

        /// <summary>
        /// Walks subfolders depth first, copying the deepest levels before their parents; the files
        /// at the top level of directorio itself are not copied here.
        /// </summary>
        public static void ExtraerXMLsCarpeta(string directorio, string rutaExtraer)
        {
            foreach (var item in Directory.GetDirectories(directorio))
            {
                ExtraerXMLsCarpeta(item, rutaExtraer);
                CopiarXMLPDFDirectorio(item, rutaExtraer);
            }
        }

        /// <summary>
        /// Appends a message to the List&lt;string&gt; kept in the session under
        /// "ListaErrorRecepcionXML", creating the list on first use. It needs a current HttpContext
        /// with session state; without them it throws NullReferenceException.
        /// </summary>
        public static void ErrorRecibirArchivo(string _nombreArchivo, string mensaje)
        {
            List<string> listaErrores = new List<string>();
            if (HttpContext.Current.Session["ListaErrorRecepcionXML"] != null)
            {
                listaErrores = (List<string>)HttpContext.Current.Session["ListaErrorRecepcionXML"];
            }

            listaErrores.Add(string.Format("el Archivo: {0}, marco lo siguiente: {1}.", _nombreArchivo, mensaje));
            HttpContext.Current.Session["ListaErrorRecepcionXML"] = listaErrores;
        }


        /// <summary>
        /// Converts rich-text XAML into HTML through an ordered chain of literal replacements, so
        /// only the attribute spellings and values listed here are handled. Order matters:
        /// default-valued attributes are removed before the generic renames, and the generic
        /// renames produce "name:value" fragments that later steps close with ";" and "'&gt;". For
        /// example, &lt;Run FontWeight="Bold"&gt;x&lt;/Run&gt; becomes &lt;font
        /// font-weight:Bold"&gt;, then &lt;font font-weight:Bold'&gt;, and finally &lt;font
        /// style='font-weight:Bold'&gt;x&lt;/font&gt;. Fonts and colours missing from the lists get
        /// no terminating semicolon.
        /// </summary>
        public static string ConvertXAMLToHTML(string xaml)
        {
            string html = xaml
                .Replace(" Foreground=\"#FF337CBB\" TextDecorations=\"Underline\" NavigateUri=\"", " href='")
                .Replace(" MouseOverForeground=\"#FFED6E00\"", "")
                .Replace("<Hyperlink ", "<a ").Replace("</Hyperlink>", "</a>")
                .Replace("<Section", "<p").Replace(" xml:space=\"preserve\"", "")
                .Replace(" HasTrailingParagraphBreakOnPaste=\"False\"", "")
                .Replace(" xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\"", "")
                .Replace("</Section>", "</p>")
                .Replace("<Run", "<font").Replace("</Run>", "</font>")
                .Replace(" LineStackingStrategy=\"MaxHeight\"", "").Replace(" CharacterSpacing=\"0\"", "")
                .Replace(" TextOptions.TextHintingMode=\"Fixed\"", "")
                .Replace(" TextOptions.TextFormattingMode=\"Ideal\"", "")
                .Replace(" TextOptions.TextRenderingMode=\"Auto\"", "")
                .Replace(" FontStretch=\"Normal\"", "")
                .Replace(" LineHeight=\"0\"", "")
                .Replace("<Paragraph", "<p").Replace("</Paragraph>", "</p>")
                .Replace(" FontSize=\"", " size=\"")
                .Replace(" FontFamily=\"Portable User Interface\"", "")
                .Replace(" Foreground=\"#FF000000\"", "")
                .Replace(" FontWeight=\"Normal\"", "")
                .Replace(" FontStyle=\"Normal\"", "")
                .Replace(" FontFamily=\"", " font-family:\"")
                .Replace(" FontWeight=\"", " font-weight:")
                .Replace(" Foreground=\"#FF", " color:#")
                .Replace(" FontStyle=\"", " font-style:")
                .Replace(" TextAlignment=\"", " text-align:")
                .Replace(" TextDecorations=\"", " text-decoration:")
                .Replace("<p size=\"12\"", "<p size=\"12\" style='")
                .Replace("\"><font", "'><font")
                .Replace("\">", "'>")
                .Replace(":Left", ":Left;").Replace(":Left;>", ":Left;'>")
                .Replace(":Right", ":Right;").Replace(":Right;>", ":Right;'>")
                .Replace(":Center", ":Center;").Replace(":Center;>", ":Center;'>")
                .Replace(":Justify", ":Justify;").Replace(":Justify;>", ":Justify;'>")
                .Replace(":Bold\"", ":Bold;").Replace(":Bold;>", ":Bold;'>")
                .Replace(":Italic\"", ":Italic;").Replace(":Italic;>", ":Italic;'>")
                .Replace(":Underline\"", ":Underline;").Replace(":Underline;>", ":Underline;'>")
                .Replace(":Normal\"", ":Normal;").Replace(":Normal;>", ":Normal;'>")
                .Replace(":None\"", ":None;").Replace(":None;>", ":None;'>")
                .Replace("\" font-family:", "\" style='font-family:")
                .Replace("<font font-family:", "<font style='font-family:")
                .Replace(":\"Portable User Interface\"", ":\"Portable User Interface\";  ")
                .Replace(":\"Portable User Interface\";  >", ":\"Portable User Interface\";'>")
                .Replace(":\"Arial\"", ":\"Arial\";  ").Replace(":\"Arial\";  >", ":\"Arial\";'>")
                .Replace(":\"Calibri\"", ":\"Calibri\";  ").Replace(":\"Calibri\";  >", ":\"Calibri\";'>")
                .Replace(":\"Cambria\"", ":\"Cambria\";  ").Replace(":\"Cambria\";  >", ":\"Cambria\";'>")
                .Replace(":\"Comic Sans MS\"", ":\"Comic Sans MS\";  ").Replace(":\"Comic Sans MS\";  >", ":\"Comic Sans MS\";'>")
                .Replace(":\"Courier New\"", ":\"Courier New\";  ").Replace(":\"Courier New\";  >", ":\"Courier New\";'>")
                .Replace(":\"Georgia\"", ":\"Georgia\";  ").Replace(":\"Georgia\";  >", ":\"Georgia\";'>")
                .Replace(":\"Symbol\"", ":\"Symbol\";  ").Replace(":\"Symbol\";  >", ":\"Symbol\";'>")
                .Replace(":\"Tahoma\"", ":\"Tahoma\";  ").Replace(":\"Tahoma\";  >", ":\"Tahoma\";'>")
                .Replace(":\"Times New Roman\"", ":\"Times New Roman\";  ").Replace(":\"Times New Roman\";  >", ":\"Times New Roman\";'>")
                .Replace(":\"Verdana\"", ":\"Verdana\";  ").Replace(":\"Verdana\";  >", ":\"Verdana\";'>")
                .Replace("\" color:", "\" style='color:").Replace("<font color:", "<font style='color:")
                .Replace(":#FFFF00\"", ":#FFFF00;").Replace(":#FFFF00;>", ":#FFFF00;'>")
                .Replace(":#00FF00\"", ":#00FF00;").Replace(":#00FF00;>", ":#00FF00;'>")
                .Replace(":#00FFFF\"", ":#00FFFF;").Replace(":#00FFFF;>", ":#00FFFF;'>")
                .Replace(":#FF00FF\"", ":#FF00FF;").Replace(":#FF00FF;>", ":#FF00FF;'>")
                .Replace(":#0000FF\"", ":#0000FF;").Replace(":#0000FF;>", ":#0000FF;'>")
                .Replace(":#FF0000\"", ":#FF0000;").Replace(":#FF0000;>", ":#FF0000;'>")
                .Replace(":#00008B\"", ":#00008B;").Replace(":#00008B;>", ":#00008B;'>")
                .Replace(":#008080\"", ":#008080;").Replace(":#008080;>", ":#008080;'>")
                .Replace(":#008000\"", ":#008000;").Replace(":#008000;>", ":#008000;'>")
                .Replace(":#800080\"", ":#800080;").Replace(":#800080;>", ":#800080;'>")
                .Replace(":#800000\"", ":#800000;").Replace(":#800000;>", ":#800000;'>")
                .Replace(":#808000\"", ":#808000;").Replace(":#808000;>", ":#808000;'>")
                .Replace(":#808080\"", ":#808080;").Replace(":#808080;>", ":#808080;'>")
                .Replace(":#C0C0C0\"", ":#C0C0C0;").Replace(":#C0C0C0;>", ":#C0C0C0;'>")
                .Replace(":#000000\"", ":#000000;").Replace(":#000000;>", ":#000000;'>")
                .Replace("\" font-weight:", "\" style='font-weight:")
                .Replace("<font font-weight:", "<font style='font-weight:")
                .Replace("\" font-style:", "\" style='font-style:")
                .Replace("<font font-style:", "<font style='font-style:")
                .Replace("\" text-decoration:", "\" style='text-decoration:")
                .Replace("<font text-decoration:", "<font style='text-decoration:")
                .Replace(" Typography.AnnotationAlternates=\"0\"", "")
                .Replace(" Typography.EastAsianExpertForms=\"False\"", "")
                .Replace(" Typography.EastAsianLanguage=\"Normal\"", "")
                .Replace(" Typography.EastAsianWidths=\"Normal\"", "")
                .Replace(" Typography.StandardLigatures=\"True\"", "")
                .Replace(" Typography.ContextualLigatures=\"True\"", "")
                .Replace(" Typography.DiscretionaryLigatures=\"False\"", "")
                .Replace(" Typography.HistoricalLigatures=\"False\"", "")
                .Replace(" Typography.StandardSwashes=\"0\"", "")
                .Replace(" Typography.ContextualSwashes=\"0\"", "")
                .Replace(" Typography.ContextualAlternates=\"True\"", "")
                .Replace(" Typography.StylisticAlternates=\"0\"", "")
                .Replace(" Typography.StylisticSet1=\"False\"", "")
                .Replace(" Typography.StylisticSet2=\"False\"", "")
                .Replace(" Typography.StylisticSet3=\"False\"", "")
                .Replace(" Typography.StylisticSet4=\"False\"", "")
                .Replace(" Typography.StylisticSet5=\"False\"", "")
                .Replace(" Typography.StylisticSet6=\"False\"", "")
                .Replace(" Typography.StylisticSet7=\"False\"", "")
                .Replace(" Typography.StylisticSet8=\"False\"", "")
                .Replace(" Typography.StylisticSet9=\"False\"", "")
                .Replace(" Typography.StylisticSet10=\"False\"", "")
                .Replace(" Typography.StylisticSet11=\"False\"", "")
                .Replace(" Typography.StylisticSet12=\"False\"", "")
                .Replace(" Typography.StylisticSet13=\"False\"", "")
                .Replace(" Typography.StylisticSet14=\"False\"", "")
                .Replace(" Typography.StylisticSet15=\"False\"", "")
                .Replace(" Typography.StylisticSet16=\"False\"", "")
                .Replace(" Typography.StylisticSet17=\"False\"", "")
                .Replace(" Typography.StylisticSet18=\"False\"", "")
                .Replace(" Typography.StylisticSet19=\"False\"", "")
                .Replace(" Typography.StylisticSet20=\"False\"", "")
                .Replace(" Typography.Capitals=\"Normal\"", "")
                .Replace(" Typography.CapitalSpacing=\"False\"", "")
                .Replace(" Typography.Kerning=\"True\"", "")
                .Replace(" Typography.CaseSensitiveForms=\"False\"", "")
                .Replace(" Typography.HistoricalForms=\"False\"", "")
                .Replace(" Typography.Fraction=\"Normal\"", "")
                .Replace(" Typography.NumeralStyle=\"Normal\"", "")
                .Replace(" Typography.NumeralAlignment=\"Normal\"", "")
                .Replace(" Typography.SlashedZero=\"False\"", "")
                .Replace(" Typography.MathematicalGreek=\"False\"", "")
                .Replace(" Typography.Variants=\"Normal\"", "")
                ;

            return html;
        }

    }

}
