// Fuera de la compilación (ver README): métodos de ServiciosBaseDatos que necesitan tipos de la biblioteca
// VelleLio.CFD o estructuras del ERP que no vienen en este programa; nada en el kiosko los llama.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace VelleLio.Infraestructure.Services
{
    public partial class ServiciosBaseDatos
    {
        /// <summary>
        /// Audits the sent CFDIs that have a UUID and a cancellation date in the given range and
        /// are not yet flagged as cancelled in SAT. Each one is checked with
        /// VerificaEstadoCFDIenSAT. Those for which the check returns true are collected and
        /// returned. The rest get cfdiCanceladoEnSat = 1, so later calls skip them.
        /// </summary>
        public IList<VelleLio.CFD.Core.Comprobante> ObtenerAuditoriaCfdiCancelados(string fechaInicio, string fechaFin, string cadenaConexion)
        {
            var context = Spring.Context.Support.ContextRegistry.GetContext();
            // The select below runs through this container-resolved instance, not through this
            // object.
            var SB = ((Spring.Objects.Factory.IObjectFactory)context).GetObject("ServiciosBaseDatos") as IServiciosBaseDatos;

            IList<VelleLio.CFD.Core.Comprobante> comprobantesCancelados = new List<VelleLio.CFD.Core.Comprobante>();
            // Style 112 renders fechaCancelacion as eight digits (year, month, day), so both
            // bounds are compared as text in that form, inclusive at each end. Null bounds become
            // empty strings, and single quotes are doubled so each bound stays inside its literal.
            string sqlComandocfdiCancelados = "select id, emisorRFC, receptorRFC, serie, folio, fecha, fechaCancelacion, totalImporte,isnull(uuid,'') from tblCFD with(nolock) where isnull(cfdiCanceladoEnSat,0) = 0 and isnull(uuid,'') != '' and cfdEnviado = 1 and convert(varchar,fechaCancelacion,112) between '" + (fechaInicio ?? string.Empty).Replace("'", "''") + "' and '" + (fechaFin ?? string.Empty).Replace("'", "''") + "'";

            using (var conn = new SqlConnection(cadenaConexion))
            {
                conn.Open();
                // Every flag update in the loop runs on this one transaction, which is committed
                // only after all rows have been checked.
                SqlTransaction transaction = conn.BeginTransaction();
                SqlCommand command = conn.CreateCommand();
                command.Connection = conn;
                command.CommandType = CommandType.Text;
                // SqlCommand.CommandTimeout is in seconds; it applies to each update run through
                // this command.
                command.CommandTimeout = 900000;
                command.Transaction = transaction;

                try
                {
                    // The select goes through SB on the same connection string, apart from this
                    // connection and its transaction.
                    DataTable comprobantesVigentesSQLITE = SB.ObtenerDataTable(cadenaConexion, sqlComandocfdiCancelados);

                    int count = 0;
                    int actualizado = 0;

                    if (comprobantesVigentesSQLITE != null)
                        foreach (DataRow rsComprobantes in comprobantesVigentesSQLITE.Rows)
                        {
                            count = comprobantesVigentesSQLITE.Rows.Count;

                            // Columns are read by position in the select's order. The casts need
                            // id as bigint, fecha and fechaCancelacion as datetime, and
                            // totalImporte as decimal. A NULL serie becomes null, not an empty
                            // string.
                            var comprobanteCancelado = new VelleLio.CFD.Core.Comprobante
                            {
                                Id = (long)rsComprobantes[0],
                                Emisor = new VelleLio.CFD.Core.Emisor() { Rfc = rsComprobantes[1].ToString() },
                                Receptor = new VelleLio.CFD.Core.Receptor() { Rfc = rsComprobantes[2].ToString() },
                                Serie = rsComprobantes[3] == DBNull.Value ? null : rsComprobantes[3].ToString(),
                                Folio = rsComprobantes[4].ToString(),
                                Fecha = (DateTime)rsComprobantes[5],
                                FechaCancelacion = (DateTime)rsComprobantes[6],
                                Total = (decimal)rsComprobantes[7],
                                UUID = rsComprobantes[8].ToString()
                            };

                            // A true result adds the row to the returned list. A false result
                            // marks it instead, which removes it from this query's filter on later
                            // calls.
                            if (VerificaEstadoCFDIenSAT(comprobanteCancelado.Emisor.Rfc,
                                                        comprobanteCancelado.Receptor.Rfc,
                                                        comprobanteCancelado.Total,
                                                        comprobanteCancelado.UUID,
                                                        comprobanteCancelado.Serie,
                                                        comprobanteCancelado.Folio))
                            {
                                comprobantesCancelados.Add(comprobanteCancelado);
                            }
                            else
                            {
                                command.CommandText = "update tblcfd set cfdiCanceladoEnSat = 1 where id = " + comprobanteCancelado.Id;
                                command.ExecuteNonQuery();
                            }

                        }
                }
                catch (Exception ex)
                {
                    // Undoes every flag set earlier in this call, then rethrows, so no partial
                    // marking is committed.
                    transaction.Rollback();
                    throw ex;
                }


                transaction.Commit();
            }


            return comprobantesCancelados;

        }

        /// <summary>
        /// This and the next two methods pass the connection string straight to _DAO and return its
        /// list unchanged.
        /// </summary>
        public List<VelleLio.Infraestructure.Core.EstructuraCentroCosto> ObtenerEstructuraCentroCosto(string conn)
        {
            return this._DAO.ObtenerEstructuraCentroCosto(conn);
        }

        public List<VelleLio.Infraestructure.Core.EstructuraLineaArticulo> ObtenerEstructuraLineas(string conn)
        {
            return this._DAO.ObtenerEstructuraLineas(conn);
        }

        public List<VelleLio.Infraestructure.Core.EstructuraCuentaContable> ObtenerEstrucutrasCuentaContable(string conn)
        {
            return this._DAO.ObtenerEstrucutrasCuentaContable(conn);
        }

    }
}
