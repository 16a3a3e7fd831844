/*
 * Turns audit-log requests into data-access calls. Saving an entry goes straight to the injected
 * DAO. Listing builds a filtered SQL query string from the caller's criteria, runs it through the
 * DAO and maps each returned DataRow into a Bitacora. Catalog names used in the log are read the
 * same way, one Catalogo per row.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using VelleLio.Infraestructure.Core;
using VelleLio.Infraestructure.Core.BusinessInterfaces;
using VelleLio.Infraestructure.Core.DataInterfaces;

namespace VelleLio.Infraestructure.Services
{
    public class ServiciosBitacora: IServiciosBitacora
    {
        private readonly IBaseDatosDAO _DAO;

        /// <summary>
        /// The DAO takes the connection string first and the entry second, the reverse of this
        /// method's parameter order.
        /// </summary>
        public void GrabarBitacora(Bitacora b, string cadenaConexion, bool usarTransaccion = true)
        {
            _DAO.GrabarBitacora(cadenaConexion, b, usarTransaccion);
        }

        /// <summary>
        /// Constructor del tipo ServiciosBitacora que recibe el DAO
        /// </summary>
        /// <param name="dao"></param>
        public ServiciosBitacora(IBaseDatosDAO dao)
        {
            _DAO = dao;
        }

        /// <summary>
        /// Metodo para obtener el listado de catalogos usados en bitacora
        /// </summary>
        /// <returns>Lista de catalogos</returns>
        public IList<Catalogo> ObtenerCatalogosBitacora()
        {
            var dtBitacora = _DAO.ObtenerCatalogosBitacora();
            var lstRetorno = new List<Catalogo>();
            foreach (DataRow dr in dtBitacora.Rows)
            {
                var b = new Catalogo();
                // Only the catalogo column is read, so each row yields a Catalogo with just its
                // name set.
                b.Nombre = dr["catalogo"].ToString();
                lstRetorno.Add(b);
            }
            return lstRetorno;
        }

        private static string EscaparTexto(string valor)
        {
            // Doubles single quotes so a value stays inside its quoted SQL literal, e.g. O'Neil
            // becomes O''Neil; null is returned as null.
            return valor == null ? null : valor.Replace("'", "''");
        }

        public IList<Bitacora> ObtenerListaBitacora(string conn, string fechaInicio, string fechaFin, int orden, int tipoOrden, 
            string empresa, string sucursal, string usuario, string catalogo, EnumTipoMovimiento tipoMovimiento)
        {
            var script = new StringBuilder();
            // Expects dd/MM/yyyy and reorders it to yyyyMMdd by joining the third, second and
            // first slash-separated parts; a value with fewer than three parts throws
            // IndexOutOfRangeException.
            fechaInicio = fechaInicio.Split('/')[2] + fechaInicio.Split('/')[1] + fechaInicio.Split('/')[0];
            fechaFin = fechaFin.Split('/')[2] + fechaFin.Split('/')[1] + fechaFin.Split('/')[0];
            // The range covers whole days, from midnight of the start day through 23:59:59 of the
            // end day.
            script.Append(string.Format("select idEmpresa,nombreEmpresa,idSucursal,nombreSucursal," +
                        "idusuario,nombreUsuario,catalogo,tipoMovimiento,fecha,descripcion from tblBitacora " +
                        "where fecha between '{0} 00:00:00' and '{1} 23:59:59'", EscaparTexto(fechaInicio), EscaparTexto(fechaFin)));
            
            // Only an empty string skips a filter. Name filters match substrings through LIKE with
            // wildcards on both sides, while catalogo must match exactly.
            if (empresa != "")
            {
                script.Append(string.Format(" and nombreEmpresa like '%{0}%' ", EscaparTexto(empresa)));
            }
            if(sucursal != "")
            {
                script.Append(string.Format(" and nombreSucursal like '%{0}%' ", EscaparTexto(sucursal)));
            }
            if (usuario != "")
            {
                script.Append(string.Format(" and nombreUsuario like '%{0}%' ", EscaparTexto(usuario)));
            }
            if(catalogo != "")
            {
                script.Append(string.Format(" and catalogo = '{0}' ", EscaparTexto(catalogo)));
            }
            // Ninguno means no movement filter; any other member is compared by its integer value.
            if (tipoMovimiento != EnumTipoMovimiento.Ninguno)
            {
                script.Append(string.Format(" and tipoMovimiento = {0}", (int) tipoMovimiento));
            }
            // Grouping by every selected column collapses identical rows. A tipoOrden of 1 sorts
            // all four columns ascending, and any other value sorts them descending.
            script.Append(string.Format(" group by idEmpresa,nombreEmpresa,idSucursal,nombreSucursal,idusuario,nombreUsuario,catalogo,tipoMovimiento,fecha,descripcion" +
                        " order by nombreEmpresa {0},nombreSucursal {0}, nombreUsuario {0}, fecha {0}", tipoOrden == 1 ? "asc" : "desc"));
            
            var dtBitacora = _DAO.ObtenerListaBitacora(conn, script.ToString());
            var lstRetorno = new List<Bitacora>();
            foreach (DataRow dr in dtBitacora.Rows)
            {
                var b = new Bitacora();
                b.Catalogo = dr["catalogo"].ToString();
                b.Descripcion = dr["descripcion"].ToString();
                // Values are read through ToString, so a DBNull column becomes an empty string and
                // the Parse calls throw FormatException on it; DateTime.Parse uses the current
                // culture.
                b.Fecha = System.DateTime.Parse(dr["fecha"].ToString());
                b.IdEmpresa = int.Parse(dr["idEmpresa"].ToString());
                b.IdSucursal = int.Parse(dr["idSucursal"].ToString());
                b.IdUsuario = int.Parse(dr["idUsuario"].ToString());
                b.NombreEmpresa = dr["nombreEmpresa"].ToString();
                b.NombreSucursal = dr["nombreSucursal"].ToString();
                b.NombreUsuario = dr["nombreUsuario"].ToString();
                // The stored integer is cast straight to the enum, with no check that it is a
                // defined member.
                b.TipoMovimiento = (EnumTipoMovimiento) int.Parse(dr["tipoMovimiento"].ToString());
                lstRetorno.Add(b);
            }
            return lstRetorno;
        }
    }
}
