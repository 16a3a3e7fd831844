/*
 * Declares the operations for saving a Bitacora entry to a given connection string and for reading
 * Bitacora data back, either as a list of Catalogo items or as a list selected by the given
 * arguments.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace VelleLio.Infraestructure.Core.BusinessInterfaces
{
    public interface IServiciosBitacora
    {
        //12-06-2016 Se sobrecarga el metodo para poder inglobar transacciones si es necesario
        void GrabarBitacora(Bitacora b,string cadenaConexion, Boolean usarTransaccion = true);
        IList<Catalogo> ObtenerCatalogosBitacora();
        /// <summary>
        /// The date range arrives as strings, not DateTime values, so callers must pass them in
        /// whatever format the implementation expects.
        /// </summary>
        IList<Bitacora> ObtenerListaBitacora(string conn,string fechaInicio, string fechaFin, int orden, int tipoOrden,string empresa,
                                             string sucursal, string usuario, string catalogo, EnumTipoMovimiento tipoMovimiento);
    }
}
