using System;
using System.Collections.Generic;
using System.Linq;
using KioskoSuperNOMINA.Core;
using KioskoSuperNOMINA.Core.DataInterfaces;
using System.IO;
using VelleLio.Base.View;
using System.Drawing;
using MessagingToolkit.QRCode.Codec;
using VelleLio.Base.Utils;
using System.Xml;
using DataDynamics.ActiveReports;
using KioskoSuperNOMINA.Core.BusinessInterfaces;
using Spring.Context;
using Spring.Context.Support;

namespace KioskoSuperNOMINA.Web.Models
{
    /// <summary>
    /// Payroll slip services. Builds each slip's two-column concept rows and totals, and assembles
    /// the ActiveReports slip with its QR image and logo.
    /// </summary>
    public class ServiciosRecibo : ServiciosBarraBotones<Recibo, int>, IServiciosRecibo
    {
        /// <summary>
        /// cache de información
        /// </summary>
        private readonly IReciboDAO _DAO;
        /// <summary>
        /// DAO del Periodo
        /// </summary>
        private readonly IPeriodoDAO _DAOPeriodo;
        private readonly INominaDAO _DAONomina;
        private readonly IEmpleadoReciboDAO _DAOEmpleadoRecibo;
        private readonly IConfiguracionEmpresaDAO _DAOConfiguracionEmpresa;
        private readonly IEmpresaDAO _DAOEmpresa;
        private readonly IConceptoReciboDAO _DAOConceptoRecibo;
        private readonly ICentroCostoDAO _DAOCentroCosto;
        private readonly IDepartamentoDAO _DAODepartamento;
        /// <summary>
        /// Manejador de sesion
        /// </summary>
        SessionManager sm = new SessionManager();
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dao">DAO</param>
        public ServiciosRecibo(IReciboDAO dao, IPeriodoDAO DAOPeriodo, INominaDAO DAONomina, 
            IEmpleadoReciboDAO DAOEmpleadoRecibo,IConfiguracionEmpresaDAO DAOConfiguracionEmpresa,IEmpresaDAO DAOEmpresa,IConceptoReciboDAO DAOConceptoRecibo
            ,ICentroCostoDAO DAOCentroCosto,IDepartamentoDAO DAODepartamento)
            : base(dao)
        {
            this._DAO = dao;
            this._DAOPeriodo = DAOPeriodo;
            this._DAONomina = DAONomina;
            this._DAOEmpleadoRecibo = DAOEmpleadoRecibo;
            this._DAOConfiguracionEmpresa = DAOConfiguracionEmpresa;
            this._DAOEmpresa = DAOEmpresa;
            this._DAOConceptoRecibo = DAOConceptoRecibo;
            this._DAOCentroCosto = DAOCentroCosto;
            this._DAODepartamento = DAODepartamento;
        }
        /// <summary>
        /// Obtener Recibos de un empleado
        /// </summary>
        /// <param name="entity">empleado</param>
        /// <returns></returns>
        public IList<Recibo> ObtenerRecibos(Usuario entity)
        {
            // obtener el listado de recibos aceptados de la base de datos
            IApplicationContext ctx = ContextRegistry.GetContext();

            // Both services are resolved from the Spring context on each call, not injected like
            // the DAOs.
            IServiciosReciboAceptado SRA = (IServiciosReciboAceptado)ctx.GetObject("ServiciosReciboAceptado");
            IServiciosReciboElectronico objServiciosReciboElectronico = (IServiciosReciboElectronico)ctx.GetObject("ServiciosReciboElectronico");

            // obtener listado de recibos de base de datos
            IList<Recibo> lreciboven = _DAO.ObtenerRecibos(entity);
            // Running slip number. It only advances when a slip is kept, so kept slips are
            // numbered 1, 2, 3 without gaps.
            int con = 1;
            List<Recibo> lrecibos = new List<Recibo>();

            #region CentroCosto, Departamento

            // 2.04.08
            // buscar registro CCDP_FMTO
            IList<ConfiguracionEmpresa> lconf = _DAOConfiguracionEmpresa.FindAll();
            // Takes the first company row. It throws if the table is empty.
            Empresa empresa = _DAOEmpresa.FindAll()[0];

            // Stays empty if no CCDP_FMTO entry exists. The Split below then yields a single
            // element, and the department uses the default format.
            string format = "";

            foreach (ConfiguracionEmpresa config in lconf)
            {
                // The configured ERFC1 value overwrites the company's RFC on the shared Empresa
                // object that every slip receives.
                if (config.Id == "ERFC1")
                {
                    empresa.RFC = config.Valor;
                }
                // buscar formato de departamento
                if (config.Id == "CCDP_FMTO")
                {
                    // 2.04.08
                    format = config.Valor;
                }
            }
            #endregion

            foreach (Recibo recibo in lreciboven)
            {
                recibo.NoRecibo = con;
                recibo.Empleado = _DAOEmpleadoRecibo.FindById(recibo.Empleado.Clave);
                recibo.Periodo = _DAOPeriodo.ObtenerPerido(recibo.PeriodoTipo, recibo.PeriodoNumero, recibo.Anio, recibo.Mes);
                recibo.Nomina = _DAONomina.FindById(recibo.AnioNomina);

                // 2.04.08
                // asignar empresa
                recibo.Empresa = empresa;
                recibo.FormatoCentroCostoDepartamento = format;
                // The format is expected as two space-separated parts, cost centre first and
                // department second, e.g. "000 00".
                String[] prtFormat = recibo.FormatoCentroCostoDepartamento.Split(' ');

                // obtener centro de costo del empleado
                recibo.Empleado.CentroCosto = new CentroCosto { Clave = recibo.Empleado.CentroCostoClave.ToString(FormatoDepartamento(prtFormat[0])) };
                // The department key is the formatted cost centre, a space, then the formatted
                // department. The lookup on the next lines depends on this exact shape.
                recibo.Empleado.Departamento = new Departamento { Clave = recibo.Empleado.CentroCosto.Clave + " " + recibo.Empleado.DepartamentoClave.ToString(FormatoDepartamento(prtFormat.Length > 1 ? prtFormat[1] : "")) };

                // These lookups replace the placeholder objects built above, which were only used
                // to compose the keys.
                recibo.Empleado.CentroCosto = _DAOCentroCosto.ObtenerCentroCosto(recibo.Empleado.CentroCosto.Clave);
                recibo.Empleado.Departamento = _DAODepartamento.ObtenerDepartamento(recibo.Empleado.Departamento.Clave);

                #region Conceptos Percepciones
                recibo.Conceptos = (IList<ConceptoRecibo>)_DAOConceptoRecibo.ObtenerConceptosPorRecibo(recibo);

                // Concept keys 1–100 are earnings and 101–200 are deductions. Any other key is
                // dropped from both columns and from the totals.
                recibo.ConceptosPercepciones = (IList<ConceptoRecibo>)recibo.Conceptos.Where(f => f.Clave > 0 && f.Clave < 101).ToList();
                recibo.ConceptosDeducciones = (IList<ConceptoRecibo>)recibo.Conceptos.Where(f => f.Clave > 100 && f.Clave < 201).ToList();

                // Row count is the longer of the two lists, so no concept is left out when the
                // lists differ in length.
                int mayor = 0;

                if (recibo.ConceptosPercepciones.Count > recibo.ConceptosDeducciones.Count)
                {
                    mayor = recibo.ConceptosPercepciones.Count;
                }
                if (recibo.ConceptosPercepciones.Count < recibo.ConceptosDeducciones.Count)
                {
                    mayor = recibo.ConceptosDeducciones.Count;
                }
                if (recibo.ConceptosPercepciones.Count == recibo.ConceptosDeducciones.Count)
                {
                    mayor = recibo.ConceptosPercepciones.Count;
                }

                recibo.ConceptosDobles = new List<ConceptoDobleRecibo>();
                recibo.TotalPercepciones = 0;
                recibo.TotalDeducciones = 0;
                recibo.SaldoActual = 0;

                for (int i = 0; i < mayor; i++)
                {
                    ConceptoRecibo percepcion = null;
                    ConceptoRecibo deduccion = null;

                    if (i < recibo.ConceptosPercepciones.Count)
                    {
                        percepcion = recibo.ConceptosPercepciones[i];
                    }

                    if (i < recibo.ConceptosDeducciones.Count)
                    {
                        deduccion = recibo.ConceptosDeducciones[i];
                    }

                    if (percepcion != null)
                    {
                        recibo.TotalPercepciones = recibo.TotalPercepciones + percepcion.Importe;
                    }

                    if (deduccion != null)
                    {
                        recibo.TotalDeducciones = recibo.TotalDeducciones + deduccion.Importe;
                        // SaldoActual sums the DiasHoras field of deductions only.
                        recibo.SaldoActual = recibo.SaldoActual + deduccion.DiasHoras;
                    }

                    recibo.ConceptosDobles.Add(ObtenerConceptoDoble(percepcion, deduccion));
                }

                // agregar conceptos vacios hasta completar 15 renglones del reporte
                for (int i = mayor; i < 15; i++)
                {
                    recibo.ConceptosDobles.Add(ObtenerConceptoDoble(null, null));
                }

                // For example, earnings of 5000 and deductions of 750 give a net pay of 4250.
                recibo.NetoPagado = recibo.TotalPercepciones - recibo.TotalDeducciones;

                // Slips with no earnings or deductions are left out of the result. The steps below
                // still run for every slip.
                if (recibo.ConceptosPercepciones.Count > 0 || recibo.ConceptosDeducciones.Count > 0)
                {
                    lrecibos.Add(recibo);
                    con++;
                }
                #endregion

                //obtener recibos electronicos
                //se agrego servicio que complementa los datos electronicos pendientes de la captura
                objServiciosReciboElectronico.ObtenerReciboElectronico(recibo);

                // 1.7 solo el reporte ActiveReport
                recibo.RutaLogotipo = ServiciosUsuario.ObtenerLogotipo();

                // Acceptance is checked per slip against the requesting user's Id.
                recibo.Aceptado = SRA.reciboAceptado(recibo, entity.Id);
            }

            return lrecibos;
        }

        /// <summary>
        /// Obtener concepto para reporte
        /// </summary>
        /// <param name="cp">Concepto de percepcion</param>
        /// <param name="cd">Concepto de deduccion</param>
        /// <returns></returns>
        public ConceptoDobleRecibo ObtenerConceptoDoble(ConceptoRecibo cp, ConceptoRecibo cd)
        {
            // Either side may be null. A null side becomes a blank column with key 0 and amounts
            // of 0.
            ConceptoDobleRecibo cnp = new ConceptoDobleRecibo();

            if (cp != null)
            {
                cnp.ClavePercepcion = cp.Clave;
                cnp.DescripcionPercepcion = cp.Descripcion;
                cnp.DiasHorasPercepcion = cp.DiasHoras;
                cnp.ImportePercepcion = cp.Importe;
            }
            else
            {
                cnp.ClavePercepcion = 0;
                cnp.DescripcionPercepcion = "";
                cnp.DiasHorasPercepcion = 0;
                cnp.ImportePercepcion = 0;
            }

            if (cd != null)
            {
                cnp.ClaveDeduccion = cd.Clave;
                cnp.DescripcionDeduccion = cd.Descripcion;
                cnp.DiasHorasDeduccion = cd.DiasHoras;
                cnp.ImporteDeduccion = cd.Importe;
            }
            else
            {
                cnp.ClaveDeduccion = 0;
                cnp.DescripcionDeduccion = "";
                cnp.DiasHorasDeduccion = 0;
                cnp.ImporteDeduccion = 0;
            }

            return cnp;
        }

        /// <summary>
        /// obtener formato de departamento
        /// </summary>
        /// <param name="format">formato: ex 0 #</param>
        /// <returns></returns>
        private string FormatoDepartamento(string format)
        {
            string f = "";
            // The output has one character per character in the input, with zeros followed by a
            // trailing '#'. For example, "0000" gives "000#". An input of length 0 or 1 gives "",
            // which is the default ToString format.
            int inc = format.Length;

            if (inc > 1)
            {
                for (int i = 1; i < inc; i++)
                {
                    f = f + "0";
                }

                f = f + "#";
            }

            return f;
        }

        #region Reporte Recibo

        /// <summary>
        /// Cargar recibos del empleado
        /// </summary>
        /// <returns></returns>
        public object ObtenerReporteRecibo()
        {
            ActiveReport rp = new ActiveReport();
            IApplicationContext ctx = ContextRegistry.GetContext();
            ServiciosPlantillaReporte SPR = new ServiciosPlantillaReporte();

            // The slip to print comes from the session as JSON, not from a parameter.
            Recibo RCB = (Recibo)JsonManager.ConvertJsonToObject(typeof(Recibo), sm.ReciboActualJSON);

            // obtener ruta de plantilla
            string P = AppDomain.CurrentDomain.BaseDirectory.ToString() + @"Reports\Especiales\Recibos\" + SPR.ObtenerPlantilla().Nombre;

            // obtener ruta de archivo QR
            // Path.Combine: the image is written by GDI+, which takes a backslash as part of the name on Mono.
            string RQR = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Temp", String.Format("{0}_{1}_{2}.bmp", RCB.EmisorRFC, RCB.ReceptorRFC, Tools.ObtenerNombreArchivoHoy()));

            // 1.7
            // Path.Combine: the template's picture reads it through GDI+, which takes a backslash as part of the name on Mono.
            string RPLG = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "Base", "logo.png");

            // A logo configured by the user is used only if the file exists. Otherwise the default
            // logo.png path is kept, even if that file does not exist.
            if (ServiciosUsuario.ObtenerLogotipo() != "")
            {
                string path = AppDomain.CurrentDomain.BaseDirectory.ToString() + ServiciosUsuario.ObtenerLogotipo();

                if (File.Exists(path))
                {
                    RPLG = path;
                }
            }
            else
            {
                // With no logo configured, the default is used only when the file exists. If it
                // does not, the logo parameter is passed as empty.
                RPLG = File.Exists(RPLG) ? RPLG : "";
            }

            // If the template file is missing, an empty report with no layout or parameters is
            // returned.
            if (File.Exists(P))
            {
                XmlReader x = XmlReader.Create(P);

                rp.LoadLayout(x);
                // The template binds the payslip's own fields.
                rp.DataSource = new List<Recibo> { RCB };
                Usuario U = (Usuario)JsonManager.ConvertJsonToObject(typeof(Usuario), sm.UsuarioJSON);

                // Obtener información QR
                string infoQR = "?re=" + RCB.EmisorRFC + "&rr=" + RCB.ReceptorRFC + "&tt=" + RCB.Total + "&id=" + RCB.UUID;

                // Crear imgen del QR y guardar fichero temporalmente
                Bitmap bitmap = QRGen(infoQR);
                // The bitmap is saved through a copy, using the format of the original.
                Bitmap bitmap2 = new Bitmap(bitmap);

                bitmap2.Save(RQR, bitmap.RawFormat);
                bitmap2.Dispose();

                rp.Parameters.Add(new Parameter()
                {
                    Key = "CadenaConexion",
                    Type = Parameter.DataType.String,
                    Value = sm.cadenaConexion
                });

                rp.Parameters.Add(new Parameter()
                {
                    Key = "UsuarioClave",
                    Type = Parameter.DataType.String,
                    Value = U.Clave.ToString()
                });

                rp.Parameters.Add(new Parameter()
                {
                    Key = "Anio",
                    Type = Parameter.DataType.String,
                    Value = RCB.Anio.ToString()
                });

                rp.Parameters.Add(new Parameter()
                {
                    Key = "PeriodoTipo",
                    Type = Parameter.DataType.String,
                    Value = RCB.PeriodoTipo.ToString()
                });

                rp.Parameters.Add(new Parameter()
                {
                    Key = "PeriodoNumero",
                    Type = Parameter.DataType.String,
                    Value = RCB.PeriodoNumero.ToString()
                });

                rp.Parameters.Add(new Parameter()
                {
                    Key = "rutaQr",
                    Type = Parameter.DataType.String,
                    Value = RQR
                });

                rp.Parameters.Add(new Parameter()
                {
                    Key = "rutaLogotipo",
                    Type = Parameter.DataType.String,
                    Value = RPLG
                });
                // All parameters are supplied here, so the report must not prompt for them.
                rp.ShowParameterUI = false;
            }

            return rp;
        }

        /// <summary>
        /// Generar QR y retornar imagen
        /// </summary>
        /// <param name="input">Input</param>
        /// <returns></returns>
        private Bitmap QRGen(String input)
        {
            // cadena a enviar
            String data = input;

            // crear QR
            QRCodeEncoder qrCodeEncoder = new QRCodeEncoder();

            // definir llaves
            qrCodeEncoder.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.BYTE;
            // The lowest error-correction level gives the smallest symbol for this data length.
            qrCodeEncoder.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.L;

            // retornando imagen
            return qrCodeEncoder.Encode(data);
        }

        #endregion

        /// <summary>
        /// guardar entidad
        /// </summary>
        /// <param name="entity">entidad</param>
        /// <returns></returns>
        public Recibo Save(Recibo entity)
        {
            return _DAO.Save(entity);
        }

        /// <summary>
        /// Obtener entidad por id
        /// </summary>
        /// <param name="id">id</param>
        /// <returns></returns>
        public Recibo FindById(int id)
        {
            return _DAO.FindById(id);
        }

        /// <summary>
        /// Obtener todos las entidades
        /// </summary>
        /// <returns></returns>
        public IList<Recibo> FindAll()
        {
            return _DAO.FindAll();
        }

        /// <summary>
        /// Actualizar entidad
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public Recibo Update(Recibo entity)
        {
            return _DAO.Update(entity);
        }

        /// <summary>
        /// Eliminar entidad
        /// </summary>
        /// <param name="entity">Entidad a eliminar</param>
        /// <returns></returns>
        public void Delete(Recibo entity)
        {
            _DAO.MakeTransient(entity);
        }
    }

    /// <summary>
    /// Servicios para manejo de la plantilla del reporte
    /// </summary>
    public class ServiciosPlantillaReporte
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ServiciosPlantillaReporte()
        {
        }
        /// <summary>
        /// Obtener los datos de la
        /// plantilla que se desea
        /// utilizar
        /// </summary>
        /// <returns></returns>
        public PlantillaReporte ObtenerPlantilla()
        {
            // obtener archivo configuracion
            XmlDocument xmlDoc = ServiciosUsuario.ObtenerArchivoConfiguracion();

            // generar objeto
            PlantillaReporte PR = new PlantillaReporte();

            // obtener elemento padre
            XmlElement xmlChild = (XmlElement)xmlDoc.DocumentElement.SelectSingleNode("/CONFIGURACION/Plantillas");

            // si existe obtener el nombre, caso contrario no hacer nada
            if (xmlChild != null)
            {
                // Reads the first child of Plantillas. If Plantillas exists but has no children,
                // this throws. Without Plantillas, Nombre is left unset.
                PR.Nombre = xmlChild.ChildNodes[0].InnerXml;
            }

            return PR;
        }

        /// <summary>
        /// Metodo para obtener las plantillas
        /// disponibles para el reporte de recibos
        /// </summary>
        /// <returns></returns>
        public IList<PlantillaReporte> ObtenerPlantillas()
        {
            IList<PlantillaReporte> lr = new List<PlantillaReporte>();

            // obtener ruta de plantilla
            string folder = AppDomain.CurrentDomain.BaseDirectory + @"Reports\Especiales\Recibos\";

            // obtiene los archivos de la carpeta
            string[] ldir = Directory.GetFiles(folder);

            foreach (string pr in ldir)
            {
                lr.Add(new PlantillaReporte()
                {
                    // obtener nombre del archivo (Path.GetFileName: on Mono the listed path ends in "/name")
                    Nombre = Path.GetFileName(pr)
                });
            }

            // retorna el lsitado  plantillas
            return lr;
        }

        /// <summary>
        /// Modificar la plantilla del
        /// reporte de Recibos
        /// </summary>
        /// <param name="nombrePlantilla">Nombre Plantialla</param>
        public void ModificarPlantilla(string nombrePlantilla)
        {
            // obtener archivo configuracion
            XmlDocument xmlDoc = ServiciosUsuario.ObtenerArchivoConfiguracion();

            // obtener elemento padre
            XmlElement xmlChild = (XmlElement)xmlDoc.DocumentElement.SelectSingleNode("/CONFIGURACION/Plantillas");

            // Throws if the Plantillas node is missing. VerificiaConfiguracion creates it.
            xmlChild.ChildNodes[0].InnerXml = nombrePlantilla;

            // Salvar configuracion
            ServiciosUsuario.CrearModificarArchivoConfiguracionGlobal(xmlDoc.InnerXml);
        }

        /// <summary>
        /// Crear las configuraciones
        /// del usuario para las plantillas
        /// </summary>
        public static void VerificiaConfiguracion()
        {
            XmlDocument xmlDoc = ServiciosUsuario.ObtenerArchivoConfiguracion();

            XmlElement x = (XmlElement)xmlDoc.DocumentElement.SelectSingleNode("/CONFIGURACION/Plantillas");

            // The default Plantillas/Plantilla node holding ReciboNomina.rpx is created only when
            // absent. An existing choice is never overwritten.
            if (x == null)
            {
                XmlElement p = (XmlElement)xmlDoc.DocumentElement.SelectSingleNode("/CONFIGURACION");

                XmlElement plantilla = xmlDoc.CreateElement("Plantillas");
                x = xmlDoc.CreateElement("Plantilla");

                x.InnerXml = "ReciboNomina.rpx";

                plantilla.AppendChild(x);
                p.AppendChild(plantilla);

                ServiciosUsuario.CrearModificarArchivoConfiguracionGlobal(xmlDoc.InnerXml);
            }
        }
    }
}
