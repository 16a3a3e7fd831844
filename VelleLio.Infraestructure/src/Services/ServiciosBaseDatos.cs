/*
 * Checks invoices against the Mexican tax authority's web service and runs simple database
 * operations for the shared data-access interface. VerificaEstadoCFDIenSAT builds a WCF binding
 * with obtenerBasicHttpBinding, queries the SAT consultation endpoint and turns the returned state
 * into a boolean. GuardarComprobanteRecibido runs a caller-supplied SQL text against SQL Server
 * inside one transaction. ObtenerNombreEmpresa passes its arguments straight to the data-access
 * object.
 */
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

        /// <summary>
        /// Data-access object that ObtenerNombreEmpresa delegates to; being readonly, it can only
        /// be assigned in a constructor.
        /// </summary>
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

        private void GuardarComprobanteRecibido(string query, string cadenaConexion)
        {
            // SQLiteConnection is a SqlConnection, so cadenaConexion must be a SQL Server
            // connection string; the using block closes it even when the command throws.
            using (var SQLiteConnection = new SqlConnection(cadenaConexion))
            {
                SQLiteConnection.Open();

                {
                    SqlTransaction transaction = SQLiteConnection.BeginTransaction();
                    SqlCommand command = SQLiteConnection.CreateCommand();
                    command.Connection = SQLiteConnection;
                    command.CommandType = CommandType.Text;
                    // SqlCommand timeouts are in seconds, so 900000 allows about 250 hours before
                    // the query is abandoned.
                    command.CommandTimeout = 900000;
                    command.CommandText = query;
                    command.Transaction = transaction;
                    command.ExecuteNonQuery();
                    // Commit is reached only if ExecuteNonQuery returns without throwing;
                    // otherwise the connection is disposed with the transaction uncommitted.
                    transaction.Commit();

                }
            }

        }



        public bool VerificaEstadoCFDIenSAT(string rfcEmisor, string rfcReceptor, decimal total, string uuid, string serie, string folio)
        {
            var bindingSAT = obtenerBasicHttpBinding("AcuseHttpsEndpoint", BasicHttpSecurityMode.Transport);
            var wsConsultaSatWSCFDI33 = new WS_CONSULTA_SAT.ConsultaCFDIServiceClient(bindingSAT, new EndpointAddress("https://consultaqr.facturaelectronica.sat.gob.mx/consultacfdiservice.svc?wsdl"));
            // The query string carries issuer, receiver, total and UUID; decimal.ToString keeps
            // the scale and uses the current culture, so 100.50m becomes "tt=100.50" under a
            // dot-decimal culture.
            string parameters = string.Format("?re={0}&rr={1}&tt={2}&id={3}", rfcEmisor, rfcReceptor, total.ToString(), uuid);
            var acuce = wsConsultaSatWSCFDI33.Consulta(parameters);

            // Only the exact string "Cancelado" yields false; any other Estado, including null or
            // an unknown state, is reported as valid.
            if (acuce.Estado == "Cancelado")
            {
                return false;
            }

            return true;
        }



        #region Métodos Privados
        /// <summary>
        /// Builds a buffered, UTF-8 text binding with one-minute open, send, receive and close
        /// timeouts; MaxReceivedMessageSize equals int.MaxValue, while reader quotas still cap
        /// strings at 8192 characters and nesting at 32 levels. The message-security settings only
        /// take effect in message-based security modes, not with plain Transport.
        /// </summary>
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
