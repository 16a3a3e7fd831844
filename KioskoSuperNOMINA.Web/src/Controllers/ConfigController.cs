using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.Mvc;
using System.Xml;
using KioskoSuperNOMINA.Core;
using KioskoSuperNOMINA.Web.Models;
using Spring.Context;
using Spring.Context.Support;
using VelleLio.Base.Data;
using VelleLio.Base.Security;
using VelleLio.Base.Utils;
using VelleLio.Base.View;
using VelleLio.Infraestructure.Core;
using VelleLio.Infraestructure.Core.BusinessInterfaces;

namespace KioskoSuperNOMINA.Web.Controllers
{
    /// <summary>
    /// Las bases de datos registradas en Config\BaseDatosCreadas.config y la conexión de la sesión a una de ellas.
    /// </summary>
    public class ConfigController : ControllerBase
    {
        private SessionManager sm = new SessionManager();

        /// <summary>
        /// Las bases de datos del archivo, con login y password tal como están ahí (en Base64).
        /// </summary>
        public IList<BaseDatosXML> ObtenerListaBasesDeDatosXML()
        {
            List<BaseDatosXML> lista = new List<BaseDatosXML>();
            XmlDocument xml = new XmlDocument();
            xml.Load(AppDomain.CurrentDomain.BaseDirectory + @"Config\BaseDatosCreadas.config");
            foreach (XmlNode bd in xml.SelectNodes("//BdGrupo/BaseDatos/BdNueva"))
            {
                lista.Add(new BaseDatosXML
                {
                    Imagen = Valor(bd, "imagen"),
                    NombreEmpresa = Valor(bd, "nombreEmpresa"),
                    Nombre = Valor(bd, "nombre"),
                    Login = Valor(bd, "login"),
                    Password = Valor(bd, "password"),
                    Servidor = Valor(bd, "servidor"),
                    SessionFactory = Valor(bd, "sessionFactory"),
                    FactoryConfigPath = Valor(bd, "factoryConfigPath"),
                    Transaccional = Valor(bd, "transaccional")
                });
            }
            return lista;
        }

        private static string Valor(XmlNode nodo, string nombre)
        {
            XmlNode hijo = nodo.SelectSingleNode(nombre);
            return hijo == null ? null : hijo.InnerText;
        }

        /// <summary>
        /// Deja la sesión del usuario trabajando sobre la base de datos: la fábrica de NHibernate de su archivo
        /// de configuración (con su sesión de esta petición abierta y en transacción), la cadena de conexión y
        /// el identificador de la base de datos. usuario y contrasena llegan en Base64.
        /// </summary>
        public void CrearNHSessionFactory(string usuario, string contrasena, string servidor, string baseDatos)
        {
            BaseDatosXML registrada = null;
            foreach (BaseDatosXML bd in ObtenerListaBasesDeDatosXML())
                if (bd.Servidor == servidor && bd.Nombre == baseDatos)
                    registrada = bd;

            BaseDatos entity = new BaseDatos
            {
                Login = EncryptionHelper.Base64Decode(usuario),
                Password = EncryptionHelper.Base64Decode(contrasena),
                Servidor = servidor,
                NombreBaseDatos = baseDatos
            };
            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosBaseDatos servBaseDatos = (IServiciosBaseDatos)ctx.GetObject("ServiciosBaseDatos");

            if (servBaseDatos.ExisteBaseDatos(entity))
            {
                sm.cadenaConexion = servBaseDatos.CrearCadenaConexion(entity);
                sm.currentDataBase = registrada != null ? registrada.FactoryConfigPath : entity.ServidorWithoutSlash + "_" + baseDatos + ".config";
                sm.idBaseDatos = servBaseDatos.ObtenerBaseDatosId(sm.cadenaConexion);
                // The database's folder of files (logo and background: PathSettings.RutaRaizBD), which the
                // kiosk uses but whose creation is not part of it.
                Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + ((VelleLio.Base.Handlers.PathSettings)System.Configuration.ConfigurationManager.GetSection("pathSettings")).RutaRaizBD);
                NHibernateHelper.Instance.BeginTransactionOn(sm.currentDataBase);
            }
        }
            private static IServiciosBaseDatos ServiciosBaseDatos()
        {
            return (IServiciosBaseDatos)ContextRegistry.GetContext().GetObject("ServiciosBaseDatos");
        }

        private static BaseDatos Entidad(string usuario, string contrasena, string servidor, string baseDatos, string grupo = null)
        {
            return new BaseDatos { Login = usuario, Password = contrasena, Servidor = servidor, NombreBaseDatos = baseDatos, Grupo = grupo };
        }

        private static ActionResult Respuesta(bool success, string message = "")
        {
            return new JsonDataResult("{\"success\":" + success.ToString().ToLower() + ",\"message\":\"" + (message ?? "").Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"}");
        }

        /// <summary>
        /// Si la base de datos existe en su servidor; usuario y contrasena en Base64, como en el archivo.
        /// </summary>
        public ActionResult ExisteBaseDatos(string usuario, string contrasena, string servidor, string baseDatos)
        {
            return Respuesta(ServiciosBaseDatos().ExisteBaseDatos(Entidad(EncryptionHelper.Base64Decode(usuario), EncryptionHelper.Base64Decode(contrasena), servidor, baseDatos)));
        }

        /// <summary>
        /// Si el servidor acepta al usuario; usuario y contrasena tal como se escriben.
        /// </summary>
        public ActionResult VerificarAccesoServidor(string usuario, string contrasena, string servidor, string baseDatos)
        {
            return Respuesta(ServiciosBaseDatos().VerificarAccesoServidor(Entidad(usuario, contrasena, servidor, baseDatos)));
        }

        /// <summary>
        /// Lleva la base de datos a la versión del programa; usuario y contrasena en Base64.
        /// </summary>
        public ActionResult RepararBaseDatos(string usuario, string contrasena, string servidor, string baseDatos)
        {
            BaseDatos entity = Entidad(EncryptionHelper.Base64Decode(usuario), EncryptionHelper.Base64Decode(contrasena), servidor, baseDatos);
            entity.VersionActual = Tools.GetAssemblyVersion();
            try
            {
                ServiciosBaseDatos().RepararBaseDatos(entity, true, 0, null);
                return Respuesta(true);
            }
            catch (Exception ex)
            {
                return Respuesta(false, ex.Message);
            }
        }

        /// <summary>
        /// Los servidores de las bases de datos registradas.
        /// </summary>
        public ActionResult ObtenerListaServidoresSL()
        {
            List<ConsultaGenerica> servidores = new List<ConsultaGenerica>();
            foreach (string servidor in ObtenerListaBasesDeDatosXML().Select(bd => bd.Servidor).Distinct())
            {
                int id = servidores.Count + 1;
                servidores.Add(new ConsultaGenerica { Id = id, Clave = id.ToString(), Nombre = servidor, ClaveNombre = id + " " + servidor });
            }
            return new JsonDataResult(JsonManager.ConvertObjectToJSON(servidores));
        }

        /// <summary>
        /// Los grupos del archivo de bases de datos, cada uno con sus bases.
        /// </summary>
        public ActionResult ObtenerListaGruposSL()
        {
            List<GrupoBaseDatos> grupos = new List<GrupoBaseDatos>();
            XmlDocument xml = ServiciosBaseDatos().ListaBasesDatos();
            foreach (XmlNode grupo in xml.SelectNodes("//BdGrupo"))
            {
                GrupoBaseDatos g = new GrupoBaseDatos { grupo = Valor(grupo, "NombreGrupo"), basesdedatos = new List<BaseDatos>() };
                foreach (XmlNode bd in grupo.SelectNodes("BaseDatos/BdNueva"))
                    g.basesdedatos.Add(new BaseDatos { grupo = g.grupo, nombre = Valor(bd, "nombre"), nombreEmpresa = Valor(bd, "nombreEmpresa"), servidor = Valor(bd, "servidor"), login = Valor(bd, "login"), password = Valor(bd, "password"), imagen = Valor(bd, "imagen") });
                grupos.Add(g);
            }
            return new JsonDataResult(JsonManager.ConvertObjectToJSON(grupos));
        }

        /// <summary>
        /// Cambia el grupo y el nombre de empresa con que está registrada la base de datos; usuario y contrasena en Base64.
        /// </summary>
        public ActionResult ModificarBaseDatos(string usuario, string contrasena, string servidor, string baseDatos, string empresa, string grupo, string nuevaEmpresa, string nuevoGrupo)
        {
            IServiciosBaseDatos serv = ServiciosBaseDatos();
            serv.EliminarBaseDatosXML(Entidad(usuario, contrasena, servidor, baseDatos, grupo));
            BaseDatos nueva = Entidad(EncryptionHelper.Base64Decode(usuario), EncryptionHelper.Base64Decode(contrasena), servidor, baseDatos, nuevoGrupo);
            nueva.Empresa = nuevaEmpresa;
            serv.CrearBaseDatosXML(nueva);
            return Respuesta(true);
        }

        /// <summary>
        /// La clave de acceso para dar de baja bases de datos es la contraseña del supervisor del kiosko.
        /// </summary>
        public ActionResult ValidarClaveAcceso(string usuario, string contrasena, string servidor, string baseDatos, string grupo, string claveAcceso)
        {
            return Respuesta(ServiciosUsuario.ObtenerSupervisor().Password == claveAcceso);
        }

        /// <summary>
        /// Borra la base de datos de su servidor y del archivo, si la clave de acceso es válida.
        /// </summary>
        public ActionResult EliminarBaseDatosSL(string usuario, string contrasena, string servidor, string baseDatos, string grupo, string claveAcceso)
        {
            if (ServiciosUsuario.ObtenerSupervisor().Password != claveAcceso)
                return Respuesta(false, "La clave de acceso no es válida.");
            IServiciosBaseDatos serv = ServiciosBaseDatos();
            BaseDatos entity = Entidad(usuario, contrasena, servidor, baseDatos, grupo);
            serv.EliminarBaseDatos(entity);
            serv.EliminarBaseDatosXML(entity);
            return Respuesta(true);
        }

        /// <summary>
        /// Quita la base de datos del archivo, sin tocar el servidor.
        /// </summary>
        public ActionResult EliminarBaseDatosXML(string usuario, string contrasena, string servidor, string baseDatos, string grupo)
        {
            ServiciosBaseDatos().EliminarBaseDatosXML(Entidad(usuario, contrasena, servidor, baseDatos, grupo));
            return Respuesta(true);
        }

        /// <summary>
        /// Fecha y hora de la última actualización del almacén de recibos (ServiciosKiosko.ActualizarAlmacen).
        /// </summary>
        public string ObtenerHoraActualizacion()
        {
            DirectoryInfo almacen = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory + "Almacen");
            if (!almacen.Exists)
                return "";
            FileSystemInfo ultimo = almacen.GetFileSystemInfos().OrderByDescending(f => f.LastWriteTime).FirstOrDefault();
            return ultimo == null ? "" : ultimo.LastWriteTime.ToString("dd/MM/yyyy HH:mm");
        }
    }
}
