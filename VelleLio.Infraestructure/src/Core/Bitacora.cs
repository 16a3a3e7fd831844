/*
 * Holds one log entry recording which company, branch and user made which kind of movement on
 * which catalog, with a description and a timestamp. The full constructor copies its nine
 * arguments and stamps the time itself.
 */
using System;

namespace VelleLio.Infraestructure.Core
{
    /// <summary>
    /// Un registro de la bitácora (tblBitacora): quién dio de alta, cambió o borró qué entidad.
    /// </summary>
    public class Bitacora
    {
        public int IdEmpresa { get; set; }
        public string NombreEmpresa { get; set; }
        public int IdSucursal { get; set; }
        public string NombreSucursal { get; set; }
        public int IdUsuario { get; set; }
        public string NombreUsuario { get; set; }
        public string Catalogo { get; set; }
        public EnumTipoMovimiento TipoMovimiento { get; set; }
        public string Descripcion { get; set; }
        public DateTime Fecha { get; set; }

        /// <summary>
        /// With this constructor every field keeps its default, so Fecha stays DateTime.MinValue
        /// until the caller sets it.
        /// </summary>
        public Bitacora()
        {
        }

        public Bitacora(int idEmpresa, string nombreEmpresa, int idSucursal, string nombreSucursal, int idUsuario, string nombreUsuario,
            string catalogo, EnumTipoMovimiento tipoMovimiento, string descripcion)
        {
            IdEmpresa = idEmpresa;
            NombreEmpresa = nombreEmpresa;
            IdSucursal = idSucursal;
            NombreSucursal = nombreSucursal;
            IdUsuario = idUsuario;
            NombreUsuario = nombreUsuario;
            Catalogo = catalogo;
            TipoMovimiento = tipoMovimiento;
            Descripcion = descripcion;
            // Fecha comes from DateTime.Now, the server's local clock, and no constructor argument
            // can override it.
            Fecha = DateTime.Now;
        }
    }
}
