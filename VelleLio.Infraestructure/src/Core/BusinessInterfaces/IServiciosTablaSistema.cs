/*
 * Declares the system-table service for listing database tables and their columns, exporting table
 * contents to CSV and importing catalogs or predefined content into tables. The Predefinido,
 * ErrorLog and Registros properties are read-write state on the service instance, so they keep
 * their values between calls instead of being returned.
 */
using System.Collections.Generic;
using System.Data;
using System.Collections;
using VelleLio.CFD.Core;

namespace VelleLio.Infraestructure.Core.BusinessInterfaces
{
    public interface IServiciosTablaSistema
    {
        DataTable ObtenerColumnasTodasTablas(string Conn);
        /// <summary>
        /// Unlike ObtenerColumnas, the connection string is optional here and defaults to empty.
        /// </summary>
        IList<TablaSistema> BuscarTablas(string connectionString = "");
        DataTable ObtenerColumnas(string Conn, TablaSistema entity);
        string CrearArchivoCSVContenidoTabla(TablaSistema entity);
        string ObtenerArchivoTabla(IList<TablaSistema> tablas, string esCatalogo, int catalogo);
        string ObtenerNombreRandom();
        void CargarContenidoTabla(TablaSistema entity, EnumTipoAccionImportarTabla tipoAccion);
        void CargarPredefinidoTabla(TablaSistema entity);
        bool Predefinido { get; set; }
        string ErrorLog { get; set; }
        string Registros { get; set; }
        int ImportarCatalogo(ImportarCatalogoUI entityUI);
        string CrearArchivoCSVContenidoTablaLayout(TablaSistema entity, int catalogo, ArrayList LayoutColumnas, string delimeterColCSV);
        bool ExisteTabla(string conn, string nombreTabla);
        DataTable ObtenerTablasRelacionadas(string connectionString);

    }
}
