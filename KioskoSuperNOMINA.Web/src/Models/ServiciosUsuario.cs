/*
 * Provides the user services of the web layer: account lookup and validation, profile and password
 * updates, and upkeep of a global configuration file that holds the supervisor account and
 * per-database logo and background image names. Entity operations go to the injected user DAO. The
 * two update methods build SQL text and run it through the ServiciosBaseDatos object taken from
 * the Spring context, using the connection string of the shared SessionManager. Every static
 * configuration method follows the same cycle: read and decode the whole file, change the XML in
 * memory, then encode and rewrite the whole file.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Text;
using System.Xml;
using VelleLio.Base.Handlers;
using VelleLio.Base.Security;
using VelleLio.Base.View;
using VelleLio.Infraestructure.Core.BusinessInterfaces;
using KioskoSuperNOMINA.Core;
using KioskoSuperNOMINA.Core.BusinessInterfaces;
using KioskoSuperNOMINA.Core.DataInterfaces;
using Spring.Context;
using Spring.Context.Support;
using Spring.Objects.Factory;

namespace KioskoSuperNOMINA.Web.Models
{
	public class ServiciosUsuario : ServiciosBarraBotones<Usuario, int>, IServiciosUsuario 
	{
        private IUsuarioDAO _DAO;
        private IEmpleadoDAO _DAOE;
        /// <summary>
        /// Created once per service instance; its cadenaConexion selects the database for the SQL
        /// updates and for the reminder-days lookup in SaveSL.
        /// </summary>
        SessionManager sm = new SessionManager();

		public ServiciosUsuario(IUsuarioDAO dao, IEmpleadoDAO daoe)
            : base(dao)
		{
            _DAO = dao;
            _DAOE = daoe;
		}


        #region IServiciosUsuario Members

        public bool VerificaUsuarioExistente(Usuario entity)
        {
            return _DAO.VerificaUsuarioExistente(entity);
        }

        public Usuario ObtenerUsuarioPorClave(Usuario entity)
        {
            return _DAO.ObtenerUsuarioPorClave(entity);
        }

        public void ActualizarDatosUsuario(string email, string telefono, string celular, string nextel, string msn, int idusuario)
        {
            // Resolves the database service by name from the Spring context on every call. Each
            // text value has its single quotes doubled by EscaparTexto and is placed inside
            // quotes, while idusuario is an int placed unquoted, so the row is matched by id.
            IApplicationContext context = ContextRegistry.GetContext();
            IServiciosBaseDatos sbd = (IServiciosBaseDatos)context.GetObject("ServiciosBaseDatos");

            string query = string.Format("update tblUsuario set email = '{0}', telefono = '{1}', celular = '{2}', nextel = '{3}', msn = '{4}' where id = {5}", EscaparTexto(email), EscaparTexto(telefono), EscaparTexto(celular), EscaparTexto(nextel), EscaparTexto(msn), idusuario);
            sbd.ExecuteNonQuery(sm.cadenaConexion, query);
        }

        public void ActualizaPass(int claveEmp, string pass)
        {
            IApplicationContext context = ContextRegistry.GetContext();
            IServiciosBaseDatos sbd = (IServiciosBaseDatos)context.GetObject("ServiciosBaseDatos");
            // The incoming password is passed through EncryptionHelper.Base64Decode before it is
            // stored, so callers send it encoded; the row is matched by clave, not by id.
            pass = EncryptionHelper.Base64Decode(pass);
            string query = "update tblUsuario set password = '" + EscaparTexto(pass) + "' where clave = " + claveEmp;
            sbd.ExecuteNonQuery(sm.cadenaConexion, query);
        }

        private static string EscaparTexto(string valor)
        {
            // Doubles each single quote so the value stays one SQL string literal, e.g. O'Neil
            // becomes O''Neil; null becomes an empty string.
            return (valor ?? "").Replace("'", "''");
        }

        #endregion

        #region IServiciosUsuario Members


        public IList<Usuario> FindByQueryFiltered(string query)
        {
            // Passes the fixed bounds 0 and 100000 to the DAO along with the query text.
            return _DAO.FindByQueryFiltered(query, 0, 100000);
        }

        #endregion

        #region IServiciosUsuario Members


        public IList<Usuario> BuscarSupervisados(int idUsuario)
        {
            return _DAO.BuscarSupervisados(idUsuario);
        }

        #endregion

        #region IServiciosUsuario Members

        public int ObtenerIdUsuarioPorClave(int Clave)
        {
            return _DAO.ObtenerIdUsuarioPorClave(Clave);
        }

        #endregion
        
        #region IServiciosUsuario Members

        public Usuario ValidaUsuario(Usuario entity)
        {


            // The configuration-file supervisor is checked first; on a match the DAO is never
            // called, and the entity gets an Id equal to its Clave and Estatus 1. Otherwise the
            // entity is replaced by whatever the DAO's validation returns.
            entity.EsSupervisor = VerificaUsuarioSupervisor(entity);

            if (entity.EsSupervisor)
            {
                entity.Id = entity.Clave;
                entity.Estatus = 1;
            }
            else
            {
                entity = _DAO.ValidaUsuario(entity);
            }
            return entity;
                
            
        }

        #endregion


        #region Supervisor

        /// <summary>
        /// Reads the configuration on each call. The XPath picks the Usuario element whose Nombre
        /// child is Supervisor; child 1 holds the numeric user key and child 2 the password, so
        /// their order in the file matters. Convert.ToInt32 throws on a non-numeric key. Key and
        /// password must both match exactly.
        /// </summary>
        public static bool VerificaUsuarioSupervisor(Usuario entity)
        {
            bool EsSupervisor = false;

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc = ObtenerArchivoConfiguracion();
            XmlElement root = xmlDoc.DocumentElement;

            XmlElement node;
            node = (XmlElement)root.SelectSingleNode("/CONFIGURACION/Usuario[Nombre=\"Supervisor\"]");

            int usuario = Convert.ToInt32(node.ChildNodes[1].InnerXml); //Usuario
            string contraseña = node.ChildNodes[2].InnerXml; // Contraseña

            if (entity.Clave == usuario && entity.Password == contraseña)
                EsSupervisor = true;
            else
                EsSupervisor = false;

            return EsSupervisor;
        }

        /// <summary>
        /// Builds a Usuario from the same supervisor element, filling only Clave and Password.
        /// </summary>
        public static Usuario ObtenerSupervisor()
        {
            XmlDocument xmlDoc = ObtenerArchivoConfiguracion();
            Usuario usuario = new Usuario();
            XmlElement root = xmlDoc.DocumentElement;

            XmlElement node;
            node = (XmlElement)root.SelectSingleNode("/CONFIGURACION/Usuario[Nombre=\"Supervisor\"]");

            usuario.Clave = Convert.ToInt32(node.ChildNodes[1].InnerXml); //Usuario
            usuario.Password = node.ChildNodes[2].InnerXml; // Contraseña

            return usuario;
        }

        #region Imagenes

        /// <summary>
        /// The file holds encoded text: its whole content goes through
        /// EncryptionHelper.Base64Decode and is parsed as UTF-8 XML. This is the reverse of what
        /// CrearModificarArchivoConfiguracionGlobal writes.
        /// </summary>
        public static XmlDocument ObtenerArchivoConfiguracion()
        {
            XmlDocument xmlDoc = new XmlDocument();

            //carga archivo config
            string ruta = AppDomain.CurrentDomain.BaseDirectory.ToString() + "Config\\ConfiguracionGlobal.config";
            StreamReader rd = new StreamReader(ruta);

            string strcontenido = EncryptionHelper.Base64Decode(rd.ReadToEnd());
            XmlReader configReader = XmlReader.Create(new MemoryStream(Encoding.UTF8.GetBytes(strcontenido)));

            xmlDoc.Load(configReader);
            rd.Close();
            rd.Dispose();
            return xmlDoc;
        }

        /// <summary>
        ///  Modifica los datos del supervisor dentro del archivo de configuración
        /// </summary>
        /// <param name="usuario">Nombre del usuario</param>
        /// <param name="password">Contraseña del usuario</param>
        public static void ModificarSupervisor(string usuario, string password)
        {//Modifica datos del Supervisor

            XmlDocument xDoc = ObtenerArchivoConfiguracion();
            XmlElement root = xDoc.DocumentElement;

            // Get Usuario
            XmlElement node;
            node = (XmlElement)root.SelectSingleNode("/CONFIGURACION/Usuario[Nombre=\"Supervisor\"]");

            // Replaces children 1 and 2, the same positions VerificaUsuarioSupervisor reads, then
            // rewrites the whole file from the changed document.
            node.ChildNodes[1].InnerXml = usuario;
            node.ChildNodes[2].InnerXml = password;

            CrearModificarArchivoConfiguracionGlobal(xDoc.InnerXml);
        }

        public static void ModificarLogotipo(string nombreArchivo)
        {
            SessionManager sm = new SessionManager();

            // Does nothing when the session has no database id. VerificaLogotipo runs first so the
            // Logotipo node for this database exists. The file is then read again because that
            // call may have rewritten it.
            if (sm.idBaseDatos != null)
            {

                VerificaLogotipo();
                XmlDocument xDoc = ObtenerArchivoConfiguracion();
                XmlElement root = xDoc.DocumentElement;

                XmlElement node;
                node = (XmlElement)root.SelectSingleNode("/CONFIGURACION/Imagenes/f" + sm.idBaseDatos + "/Logotipo");

                node.InnerXml = nombreArchivo;

                CrearModificarArchivoConfiguracionGlobal(xDoc.InnerXml);
            }
        }

        /// <summary>
        /// Each database gets its own element named f plus the session's idBaseDatos, so id 3 uses
        /// /CONFIGURACION/Imagenes/f3/Logotipo. If that node is missing and the id is set, the code
        /// creates Imagenes and the f element as needed, adds Logotipo with logo.png, saves the
        /// file, and copies the base logo to RutaLogo if no file is there. The result is the stored
        /// file name, or an empty string when there is no node.
        /// </summary>
        public static string VerificaLogotipo()
        {
            PathSettings pathSettings = (PathSettings)ConfigurationManager.GetSection("pathSettings");
            SessionManager sm = new SessionManager();
            XmlDocument xDoc = ObtenerArchivoConfiguracion();
            XmlElement root = xDoc.DocumentElement;

            XmlElement node;
            node = (XmlElement)root.SelectSingleNode("/CONFIGURACION/Imagenes/f" + sm.idBaseDatos + "/Logotipo");

            if (node == null && !string.IsNullOrEmpty(sm.idBaseDatos))
            {
                XmlElement Configuracion;
                XmlElement Imagenes;
                XmlElement idBaseDatos;

                Configuracion = (XmlElement)root.SelectSingleNode("/CONFIGURACION");

                Imagenes = (XmlElement)root.SelectSingleNode("/CONFIGURACION/Imagenes");

                // SI NO EXISTE CREA EL NODO
                if (Imagenes == null)
                {
                    Imagenes = (XmlElement)xDoc.CreateElement("Imagenes");
                    Configuracion.AppendChild(Imagenes);
                }

                idBaseDatos = (XmlElement)root.SelectSingleNode("/CONFIGURACION/Imagenes/f" + sm.idBaseDatos);

                // SI NO EXISTE CREA EL NODO
                if (idBaseDatos == null)
                {
                    idBaseDatos = (XmlElement)xDoc.CreateElement("f" + sm.idBaseDatos);
                    Imagenes.AppendChild(idBaseDatos);
                }

                node = (XmlElement)xDoc.CreateElement("Logotipo");
                node.InnerXml = "logo.png";
                idBaseDatos.AppendChild(node);
                CrearModificarArchivoConfiguracionGlobal(xDoc.InnerXml);

                if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory.ToString() + pathSettings.RutaLogo))
                {
                    File.Copy(AppDomain.CurrentDomain.BaseDirectory.ToString() + "Config\\Base\\logo.png", AppDomain.CurrentDomain.BaseDirectory.ToString() +
                              pathSettings.RutaLogo);
                }
            }
            else if (node != null && Directory.Exists(AppDomain.CurrentDomain.BaseDirectory.ToString() + pathSettings.RutaRaizBD) && !File.Exists(AppDomain.CurrentDomain.BaseDirectory.ToString() + pathSettings.RutaRaizBD + node.InnerXml))
            {
                // With an existing node, the base logo is copied under RutaRaizBD with the
                // configured name, but only if that folder exists and the file is absent.
                File.Copy(AppDomain.CurrentDomain.BaseDirectory.ToString() + "Config\\Base\\logo.png", AppDomain.CurrentDomain.BaseDirectory.ToString() + pathSettings.RutaRaizBD + node.InnerXml);
            }
            if (node == null)
                return "";
            else
                return node.InnerText;
        }

        public static string ObtenerLogotipo()
        {
            PathSettings pathSettings = (PathSettings)ConfigurationManager.GetSection("pathSettings");

            // Joins RutaRaizBD, with its backslashes turned into forward slashes, and the name
            // from VerificaLogotipo, so a root of img\f3\ and logo.png give img/f3/logo.png. The
            // check can add the node and copy the base image as a side effect.
            return pathSettings.RutaRaizBD.Replace('\\', '/') + VerificaLogotipo();
        }

        public static void ModificarFondo(string nombreArchivo)
        {
            SessionManager sm = new SessionManager();

            // Same order as ModificarLogotipo: make sure the Fondo node exists, re-read the file,
            // set the name, then rewrite the file.
            if (sm.idBaseDatos != null)
            {
                VerificaFondo();

                XmlDocument xDoc = ObtenerArchivoConfiguracion();
                XmlElement root = xDoc.DocumentElement;

                XmlElement node;
                node = (XmlElement)root.SelectSingleNode("/CONFIGURACION/Imagenes/f" + sm.idBaseDatos + "/Fondo");

                node.InnerXml = nombreArchivo;

                CrearModificarArchivoConfiguracionGlobal(xDoc.InnerXml);
            }
        }


        /// <summary>
        /// Mirrors VerificaLogotipo for the Fondo node, using fondo.png and copying to RutaFondo
        /// when the node is new.
        /// </summary>
        public static string VerificaFondo()
        {
            PathSettings pathSettings = (PathSettings)ConfigurationManager.GetSection("pathSettings");
            SessionManager sm = new SessionManager();

            XmlDocument xDoc = ObtenerArchivoConfiguracion();
            XmlElement root = xDoc.DocumentElement;

            XmlElement node;
            node = (XmlElement)root.SelectSingleNode("/CONFIGURACION/Imagenes/f" + sm.idBaseDatos + "/Fondo");

            if (node == null && !string.IsNullOrEmpty(sm.idBaseDatos))
            {
                XmlElement Configuracion;
                XmlElement Imagenes;
                XmlElement idBaseDatos;

                Configuracion = (XmlElement)root.SelectSingleNode("/CONFIGURACION");

                Imagenes = (XmlElement)root.SelectSingleNode("/CONFIGURACION/Imagenes");

                // SI NO EXISTE CREA EL NODO
                if (Imagenes == null)
                {
                    Imagenes = (XmlElement)xDoc.CreateElement("Imagenes");
                    Configuracion.AppendChild(Imagenes);
                }

                idBaseDatos = (XmlElement)root.SelectSingleNode("/CONFIGURACION/Imagenes/f" + sm.idBaseDatos);

                // SI NO EXISTE CREA EL NODO
                if (idBaseDatos == null)
                {
                    idBaseDatos = (XmlElement)xDoc.CreateElement("f" + sm.idBaseDatos);
                    Imagenes.AppendChild(idBaseDatos);
                }

                node = (XmlElement)xDoc.CreateElement("Fondo");
                node.InnerXml = "fondo.png";
                idBaseDatos.AppendChild(node);
                CrearModificarArchivoConfiguracionGlobal(xDoc.InnerXml);

                if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory.ToString() + pathSettings.RutaFondo))
                {
                    File.Copy(AppDomain.CurrentDomain.BaseDirectory.ToString() + "Config\\Base\\fondo.png", AppDomain.CurrentDomain.BaseDirectory.ToString() +
                              pathSettings.RutaFondo);
                }
            }
            else if (node != null && !File.Exists(AppDomain.CurrentDomain.BaseDirectory.ToString() + pathSettings.RutaRaizBD + node.InnerXml))
            {
                // Unlike the logo case, this copy does not first check that the RutaRaizBD folder
                // exists.
                File.Copy(AppDomain.CurrentDomain.BaseDirectory.ToString() + "Config\\Base\\fondo.png", AppDomain.CurrentDomain.BaseDirectory.ToString() + pathSettings.RutaRaizBD + node.InnerXml);
            }
            if (node == null)
                return "";
            else
                return node.InnerText;
        }

        public static string ObtenerFondo()
        {
            PathSettings pathSettings = (PathSettings)ConfigurationManager.GetSection("pathSettings");

            // Builds the background path the same way ObtenerLogotipo does.
            return pathSettings.RutaRaizBD.Replace('\\', '/') + VerificaFondo();
        }

        #endregion

        /// <summary>
        /// Crea o Modifica el Archivo Global de configuracion
        /// </summary>
        public static void CrearModificarArchivoConfiguracionGlobal(string contenidoArchivo)
        {
            string ruta = AppDomain.CurrentDomain.BaseDirectory.ToString() + "Config\\ConfiguracionGlobal.config";

            string strArchivo = "";

            // Opening the StreamWriter creates or empties the file before anything is written. An
            // empty string writes a built-in default document with a supervisor entry, a report
            // template and default image names. Any other content is encoded with Base64Encode so
            // that ObtenerArchivoConfiguracion can decode it.
            StreamWriter sw = new StreamWriter(ruta);

            if (contenidoArchivo != "")
                strArchivo = EncryptionHelper.Base64Encode(contenidoArchivo);
            else
                strArchivo = EncryptionHelper.Base64Encode("<?xml version=\"1.0\" encoding=\"utf-8\"?><CONFIGURACION><Usuario><Nombre>Supervisor</Nombre><Usuario>99999</Usuario><Password>Supervisor</Password></Usuario><Plantillas><Plantilla>ReciboNomina.rpx</Plantilla></Plantillas><Imagenes><Logotipo>logo.png</Logotipo><Fondo>fondo.png</Fondo></Imagenes></CONFIGURACION>");

            sw.Write(strArchivo);
            sw.Flush();
            sw.Close();
            sw.Dispose();
        }

        #endregion

        /// <summary>
        /// Save, FindById, FindAll, Update and Delete hide the base versions, and each forwards to
        /// its SL counterpart, which calls the user DAO.
        /// </summary>
        public new Usuario Save(Usuario entity)
        {
            return SaveSL(entity);
        }

        public new Usuario SaveSL(Usuario entity)
        {
            IApplicationContext context = ContextRegistry.GetContext();
            IServiciosBaseDatos sbd = (IServiciosBaseDatos)context.GetObject("ServiciosBaseDatos");
            // The reminder date is now plus the number of days read from the database, e.g. 30
            // gives a date 30 days ahead; zero or a negative count leaves it at now.
            int diasRecordar = sbd.ObtenerDiasRecordarContrasena(sm.cadenaConexion);

            entity.FechaRecordarContrasena = DateTime.Now;
            if (diasRecordar > 0)
                entity.FechaRecordarContrasena = DateTime.Now.AddDays(diasRecordar);

            String[] propiedades = { "Clave" };
            // Checks the Clave value through the base class before the DAO save.
            ExisteEntidadPorClave(propiedades, entity.Clave);

            return _DAO.Save(entity);
        }

        public new Usuario FindById(int id)
        {
            return FindByIdSL(id);
        }

        public new Usuario FindByIdSL(int id)
        {
            return _DAO.FindById(id);
        }

        public new IList<Usuario> FindAll()
        {
            return FindAllSL();
        }

        public new IList<Usuario> FindAllSL()
        {
            return _DAO.FindAll();
        }

        public new Usuario Update(Usuario entity)
        {
            return UpdateSL(entity);
        }

        public new Usuario UpdateSL(Usuario entity)
        {
            return _DAO.Update(entity);
        }

        public new void Delete(Usuario entity)
        {
            DeleteSL(entity);
        }

        public new void DeleteSL(Usuario entity)
        {
            // Deletion goes through the DAO's MakeTransient.
            _DAO.MakeTransient(entity);
        }
    }
}
