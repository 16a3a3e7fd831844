/*
 * Declares comprobante persistence on top of the generic DAO keyed by long. It adds filtered
 * queries, totals, status changes, saves and deletes. Many of these accept a caller's
 * SqlTransaction so they can run together with other writes.
 */
using System;
using System.Collections.Generic;
using VelleLio.CFD.Documentos;
using VelleLio.CFD.Core;
using System.Data.SqlClient;

namespace VelleLio.Infraestructure.Core.DataInterfaces
{    
    public interface ICFDDAO : IGenericDAO<Comprobante, long>
    {
        /// <summary>
        /// GuardarComprobanteRecibido is overloaded: the connection-string form returns nothing,
        /// and the transaction form returns an object.
        /// </summary>
        void GuardarComprobanteRecibido(string query, string cadenaConexion);

        /// <summary>
        /// Filters come as two arrays, names and values, which are matched by position.
        /// ObtenerTotalComprobantes uses the same shape.
        /// </summary>
        IList<Comprobante> ObtenerComprobantesXML(string[] parameters, object[] values);        

        /// <summary>
        /// Regresa el comprobante a eliminar.
        /// </summary>               
        IList<Comprobante> ObtenerComprobanteEliminar(SqlTransaction sqlTrans, long idDocumento);

        long ObtenerTotalComprobantes(string[] parameters, object[] values);

        /// <summary>
        /// This overload identifies the document by emitter RFC, folio, approval number, series and
        /// year. The other overload uses the id inside a transaction and takes an optional
        /// cancellation date.
        /// </summary>
        void CambiarEstatus(string strEmiRfc, string strFolio, long iNoAprobacion, string strSerie, 
            int iAnoAprobacion, EstatusDoc eEstatus, string strComentario);

        Comprobante Save(Comprobante entity, SqlTransaction sqlTrans = null);

				void CambiarEstatus(long id, EstatusDoc eEstatus, string strComentario, SqlTransaction sqlTrans, 
          DateTime? fechaCancelacion = null);
        
        IList<Comprobante> ObtenerComprobantesPreImpresos(string serie = "-1", int folio = 0, DateTime? fechaInicio = null, DateTime? fechaFin = null, string metodoPago = "",
            decimal montoOperacion = 0, decimal montoImpuesto = 0, string emisorRFC = "", string emisorNombre = "", string receptorRFC = "",
            string receptorNombre = "", bool emitidos = true, bool estado = true, long iIdDocto = 0);

        void ActualizarIdDocumento(SqlTransaction sqlTrans, long idDoc);

        void MakeTransient(Comprobante entity, SqlTransaction sqlTrans);

        /// Guarda en la tabla CFDRecibidos, regresado id
        object GuardarComprobanteRecibido(string query, SqlTransaction sqlTrans);       

        string obtenerRPXReeimprimir(EnumTipoComprobanteEmitir tipo); 

        IList<Object> ObtenerDiarioCF(rptDiarioCFUI rptParametros);

        object BusquedaGenericaSQL(string textoBusqueda, string campos, int limite, string where, SqlTransaction sqlTrans, int idUsuario);

    }
}
