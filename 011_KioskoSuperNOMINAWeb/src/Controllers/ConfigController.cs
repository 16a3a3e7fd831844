using System;
using System.Collections.Generic;
using System.Xml;
using Spring.Context;
using Spring.Context.Support;
using VelleLio.Base.Data;
using VelleLio.Base.Security;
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

            sm.cadenaConexion = servBaseDatos.CrearCadenaConexion(entity);
            sm.currentDataBase = registrada != null ? registrada.FactoryConfigPath : entity.ServidorWithoutSlash + "_" + baseDatos + ".config";
            if (servBaseDatos.ExisteBaseDatos(entity))
            {
                sm.idBaseDatos = servBaseDatos.ObtenerBaseDatosId(sm.cadenaConexion);
                NHibernateHelper.Instance.BeginTransactionOn(sm.currentDataBase);
            }
        }
    }
}
