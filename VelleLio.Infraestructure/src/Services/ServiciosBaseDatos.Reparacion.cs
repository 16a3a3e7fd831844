using System;
using System.Data;
using System.IO;
using System.Xml;
using VelleLio.Infraestructure.Core;

namespace VelleLio.Infraestructure.Services
{
    /// <summary>
    /// Los miembros de ServiciosBaseDatos que las otras piezas y el kiosko llaman y que ninguna pieza tiene.
    /// </summary>
    public partial class ServiciosBaseDatos
    {
        private enum modulo
        {
            Ingreso,
            Egreso,
            Notas_Credito
        }

        public string CrearCadenaConexion(BaseDatos entity)
        {
            return _DAO.CrearConexionBaseDatos(entity);
        }

        public BaseDatos ObtenerBaseDatosEntidad(string Conn)
        {
            return _DAO.ObtenerBaseDatosEntidad(Conn);
        }

        public string ObtenerVersionBaseDatos(BaseDatos entity)
        {
            return _DAO.ObtenerVersionBaseDatos(entity);
        }

        /// <summary>
        /// Lleva la base de datos a la versión del programa (entity.VersionActual): corre los scripts de
        /// Scripts\BaseDatos\, que solo crean lo que falta, y registra la versión.
        /// </summary>
        public void RepararBaseDatos(BaseDatos entity, Boolean moverArchivos = true, int idUsuarioRepara = 0, XmlDocument _xmlMenu = null)
        {
            _DAO.CrearTablas(entity, AppDomain.CurrentDomain.BaseDirectory + @"Scripts\BaseDatos\");
            _DAO.CrearVersion(entity);
        }

        public String LeerArchivo(String archivo)
        {
            return File.ReadAllText(archivo);
        }

        /// <summary>
        /// El analizador de consultas y el traslado de comprobantes son del ERP, no de este programa.
        /// </summary>
        public string EjecutarConsultaSql(string conn, string sqlText, out string columnas)
        {
            throw new NotSupportedException("El analizador de consultas no forma parte de este programa.");
        }

        private void MoverArchivosCFD(DataTable comprobantes, int tipo)
        {
            throw new NotSupportedException("El traslado de comprobantes fiscales no forma parte de este programa.");
        }
    }
}
