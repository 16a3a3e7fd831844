#region
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Timers;
using System.Windows.Forms;
using Ionic.Zip;
using VelleLio.Infraestructure.Core.BusinessInterfaces;
using VelleLio.Infraestructure.Core.DataInterfaces;
using VelleLio.Infraestructure.WS_CONSULTA_SAT;
using System.ServiceModel;
using System.Xml;
#endregion


namespace VelleLio.Infraestructure.Services
{
    public partial class ServiciosBaseDatos : IServiciosBaseDatos
    {

        private readonly IBaseDatosDAO _DAO;
        private readonly string path;
        private string _tituloActividadSocket;
        private List<string> _tablasVerificadas;
        private List<string> _tablasEnVerificacion;
        private double _porcentajeActividad;
        private double _porcentajeGlobal;

        public string ObtenerNombreEmpresa(string conn,int id)
        {
            return _DAO.ObtenerNombreEmpresa(conn, id);
        }

        /// <summary>
        /// Runs the caller-built query text as is inside a single transaction, committed only if
        /// ExecuteNonQuery does not throw.
        /// </summary>
        private void GuardarComprobanteRecibido(string query, string cadenaConexion)
        {
            using (var SQLiteConnection = new SqlConnection(cadenaConexion))
            {
                SQLiteConnection.Open();

                {
                    SqlTransaction transaction = SQLiteConnection.BeginTransaction();
                    SqlCommand command = SQLiteConnection.CreateCommand();
                    command.Connection = SQLiteConnection;
                    command.CommandType = CommandType.Text;
                    // CommandTimeout is in seconds, so 900000 is about 250 hours; in practice the
                    // statement will not time out.
                    command.CommandTimeout = 900000;
                    command.CommandText = query;
                    command.Transaction = transaction;
                    command.ExecuteNonQuery();
                    transaction.Commit();

                }
            }

        }


        /// <summary>
        /// Returns invoices cancelled between fechaInicio and fechaFin that the tax authority does
        /// not yet report as cancelled, and flags the confirmed ones in tblCFD.
        /// </summary>
        public IList<VelleLio.CFD.Core.Comprobante> ObtenerAuditoriaCfdiCancelados(string fechaInicio, string fechaFin, string cadenaConexion)
        {
            var context = Spring.Context.Support.ContextRegistry.GetContext();
            var SB = ((Spring.Objects.Factory.IObjectFactory)context).GetObject("ServiciosBaseDatos") as IServiciosBaseDatos;

            IList<VelleLio.CFD.Core.Comprobante> comprobantesCancelados = new List<VelleLio.CFD.Core.Comprobante>();
            // Single quotes in the dates are doubled before they are embedded. convert style 112
            // turns fechaCancelacion into yyyyMMdd text, so the bounds compare as strings and must
            // use that format, for example '20240101' and '20240131'; both ends are inclusive. A
            // null bound becomes an empty string.
            string sqlComandocfdiCancelados = "select id, emisorRFC, receptorRFC, serie, folio, fecha, fechaCancelacion, totalImporte,isnull(uuid,'') from tblCFD with(nolock) where isnull(cfdiCanceladoEnSat,0) = 0 and isnull(uuid,'') != '' and cfdEnviado = 1 and convert(varchar,fechaCancelacion,112) between '" + (fechaInicio ?? string.Empty).Replace("'", "''") + "' and '" + (fechaFin ?? string.Empty).Replace("'", "''") + "'";

            using (var conn = new SqlConnection(cadenaConexion))
            {
                conn.Open();
                SqlTransaction transaction = conn.BeginTransaction();
                SqlCommand command = conn.CreateCommand();
                command.Connection = conn;
                command.CommandType = CommandType.Text;
                command.CommandTimeout = 900000;
                command.Transaction = transaction;

                try
                {
                    // The rows are read through the IServiciosBaseDatos object taken from the
                    // Spring context, on a different connection from this transaction; only the
                    // updates inside the loop run under the transaction opened here.
                    DataTable comprobantesVigentesSQLITE = SB.ObtenerDataTable(cadenaConexion, sqlComandocfdiCancelados);

                    int count = 0;
                    int actualizado = 0;

                    if (comprobantesVigentesSQLITE != null)
                        foreach (DataRow rsComprobantes in comprobantesVigentesSQLITE.Rows)
                        {
                            // Rows.Count is assigned again on every row; count and actualizado are
                            // not read later in this method.
                            count = comprobantesVigentesSQLITE.Rows.Count;

                            // The column order follows the select list: index 8 is
                            // isnull(uuid,''), so UUID is never null, while a null serie becomes
                            // null instead of an empty string.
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

                            // This is one synchronous web service call per row, so the total run
                            // time grows with the number of invoices in the range.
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
                                // Reached only when the tax authority confirms the cancellation;
                                // setting the flag keeps this invoice out of the next audit's
                                // query. Id comes from a long, so concatenating it into the text
                                // cannot inject SQL.
                                command.CommandText = "update tblcfd set cfdiCanceladoEnSat = 1 where id = " + comprobanteCancelado.Id;
                                command.ExecuteNonQuery();
                            }

                        }
                }
                catch (Exception ex)
                {
                    // One failure undoes every flag already set in this run, so the range can be
                    // audited again from the start. throw ex resets the stack trace to this line.
                    transaction.Rollback();
                    throw ex;
                }


                // Any invoice the service did not report as cancelled is returned to the caller
                // and keeps cfdiCanceladoEnSat unset.
                transaction.Commit();
            }


            return comprobantesCancelados;

        }


        public bool VerificaEstadoCFDIenSAT(string rfcEmisor, string rfcReceptor, decimal total, string uuid, string serie, string folio)
        {
            // Transport mode sends the call over HTTPS with no client credential. The one minute
            // timeouts bound each status query.
            var bindingSAT = obtenerBasicHttpBinding("AcuseHttpsEndpoint", BasicHttpSecurityMode.Transport);
            var wsConsultaSatWSCFDI33 = new WS_CONSULTA_SAT.ConsultaCFDIServiceClient(bindingSAT, new EndpointAddress("https://consultaqr.facturaelectronica.sat.gob.mx/consultacfdiservice.svc?wsdl"));
            // The query string carries the RFCs, total and UUID without URL encoding.
            // total.ToString() uses the current culture, so the decimal separator depends on the
            // machine's settings.
            string parameters = string.Format("?re={0}&rr={1}&tt={2}&id={3}", rfcEmisor, rfcReceptor, total.ToString(), uuid);
            var acuce = wsConsultaSatWSCFDI33.Consulta(parameters);

            // The inverted result is deliberate: false means the tax authority reports the invoice
            // as cancelled; any other status, including a null or unexpected one, returns true.
            if (acuce.Estado == "Cancelado")
            {
                return false;
            }

            return true;
        }



        #region Métodos Privados
        private BasicHttpBinding obtenerBasicHttpBinding(string nombre, BasicHttpSecurityMode typeSecurity)
        {
            var httpsBinding = new BasicHttpBinding
            {
                Name = nombre,
                CloseTimeout = new TimeSpan(0, 1, 0),
                OpenTimeout = new TimeSpan(0, 1, 0),
                ReceiveTimeout = new TimeSpan(0, 1, 0),
                SendTimeout = new TimeSpan(0, 1, 0),
                AllowCookies = false,
                BypassProxyOnLocal = false,
                HostNameComparisonMode = HostNameComparisonMode.StrongWildcard,
                MaxBufferSize = int.MaxValue,
                MaxBufferPoolSize = 524288,
                MaxReceivedMessageSize = 2147483647,
                MessageEncoding = WSMessageEncoding.Text,
                TextEncoding = System.Text.Encoding.UTF8,
                TransferMode = TransferMode.Buffered,
                UseDefaultWebProxy = true,
                ReaderQuotas = new XmlDictionaryReaderQuotas()
                {
                    MaxDepth = 32,
                    MaxStringContentLength = 8192,
                    MaxArrayLength = 16384,
                    MaxBytesPerRead = 4096,
                    MaxNameTableCharCount = 16384
                },
                Security = new BasicHttpSecurity()
                {
                    Mode = typeSecurity,
                    Transport = new HttpTransportSecurity()
                    {
                        ClientCredentialType = HttpClientCredentialType.None,
                        ProxyCredentialType = HttpProxyCredentialType.None,
                    },
                    Message = new BasicHttpMessageSecurity()
                    {
                        ClientCredentialType = BasicHttpMessageCredentialType.UserName
                    }
                }
            };

            return httpsBinding;
        }

        #endregion
    }


}
