/*
 * Serves as a generic back end for catalog screens: most actions take an entity name from the
 * request and hand the rest of the arguments to a matching service object, so one set of endpoints
 * covers every catalog. EjecutarMetodoServicio is the shared path. It fetches the Spring object
 * "Servicios"+entidad, finds a method by name through reflection, and invokes it. The country and
 * state actions instead call the ServiciosCodigoPostal service directly. The user id read from
 * SessionManager is passed to most service calls. The report actions leave their output in the
 * static ReportesController.Parametros and in the session key "ImpresionListObject", for a later
 * report request to pick up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using VelleLio.Base.Data;
using VelleLio.Base.View;
using NHibernate;
using NHibernate.Transform;
using System.Collections;
using VelleLio.Base.ActionFilters;
using VelleLio.Infraestructure.Core.BusinessInterfaces;
using VelleLio.Infraestructure.Core;
using Estado = VelleLio.Infraestructure.Core.Estado;
using Spring.Context;
using Spring.Context.Support;
using KioskoSuperNOMINA.Web.Models;
using System.Reflection;
using VelleLio.Base.Utils;
using VelleLio.Base.Security;
using KioskoSuperNOMINA.Core;
using log4net;

namespace KioskoSuperNOMINA.Web.Controllers
{
    public class ControlController : ControllerBase
    {
        /// <summary>
        /// Created once per controller instance and used by actions that do not build their own
        /// SessionManager. idUsuario is a string, so every int.Parse(sm.idUsuario) in this class
        /// throws when no user is in session.
        /// </summary>
        private SessionManager sm = new SessionManager();

        [SessionPerRequestFilter]
        public ActionResult BuscarEntidadPorCriterio(int criterio, string entidad, int id, Array subclaves, string filtroClave, string[] filtro)
        {
            // The argument order must match the service's BuscarEntidadPorCriterio signature. The
            // trailing three zeros fill the slots that BuscarEntidadPorCriterio2 fills with emp,
            // suc and art.
            object entityReturn = this.EjecutarMetodoServicio(entidad, "BuscarEntidadPorCriterio", new object[] { criterio, id, subclaves, filtroClave, filtro, int.Parse(sm.idUsuario), 0, 0, 0 });
            
            // A miss still yields a parseable record that echoes the requested id, with success
            // false: id 7 gives "registro:{Id:7}".
            return new JsonDataResult(JsonManager.CreateJSONMessage((entityReturn == null) ? false : true, "", (entityReturn != null) ? "registro:" + JsonManager.ConvertObjectToJSON(entityReturn, string.Empty) : "registro:{Id:" + id + "}"));
        }

        [SessionPerRequestFilter]
        public int TotalCount(string entidad, string filtro)
        {
            // The service result is unboxed straight to int, so the service's TotalCount must
            // return an int; a null result throws here.
            object totalRegistros = this.EjecutarMetodoServicio(entidad, "TotalCount", new object[] { filtro });
            
            // Because the action returns an int rather than an ActionResult, MVC writes the number
            // to the response as plain text.
            return (int)totalRegistros;
        }

        [SessionPerRequestFilter]
        public string BuscarClaveSiguiente(string[] entidades)
        {
            // Only the first element picks the service; the whole array goes to the service
            // together with the fixed property name "Clave".
            string claveSiguiente = (string)this.EjecutarMetodoServicio(entidades[0].ToString(), "BuscarClaveSiguiente", new object[] { entidades, "Clave" });
            return claveSiguiente;
        }

        [SessionPerRequestFilter]
        public string BuscarSiguienteClave(string entidad)
        {
            // A null argument array is what reflection expects for a parameterless method, so the
            // service's BuscarSiguienteClave must take no arguments.
            string claveSiguiente = (string)this.EjecutarMetodoServicio(entidad, "BuscarSiguienteClave", null);
            return claveSiguiente;
        }

        [SessionPerRequestFilter]
        public ActionResult ComboText(Array id)
        {
            Array parametros = id;
            string idUsuario = string.Empty, sidEmpresa = string.Empty;
            SessionManager sm = new SessionManager();
            // Every early exit returns the same default body with Clave 0. The client gets that
            // body when id is null, when its first element is empty, or when no user is in
            // session.
            if (id != null)
            {
                // The first element is both the entity name that selects the service and a member
                // of the array passed to it. An empty name can't resolve a service, so it is
                // answered before any lookup.
                if (parametros.GetValue(0).ToString() == "")
                {
                    return new JsonDataResult("{success:true,message:'',Clave:0  }");
                }
                 
                 IList<ConsultaGenerica> resultado = new List<ConsultaGenerica>();
                
                 if (!string.IsNullOrEmpty(sm.idUsuario))
                 {
                     // The whole id array is passed on, including the entity name in slot 0.
                     resultado = (IList<ConsultaGenerica>)this.EjecutarMetodoServicio(parametros.GetValue(0).ToString(), "ComboTextSL", new object[] { id, int.Parse(sm.idUsuario) });

                     return new JsonDataResult(JsonManager.CreateJSONObjectWithMessage("registros", JsonManager.ConvertObjectToJSON(resultado, string.Empty)));
                 }
                 else
                 {
                     return new JsonDataResult("{success:true,message:'',Clave:0  }");
                 }
            }

            return new JsonDataResult("{success:true,message:'',Clave:0  }");
        }

        [SessionPerRequestFilter]
        public ActionResult ComboTextSL(string parametros)
        {
            // The query string carries the whole parameter list Base64-encoded in one value; once
            // decoded it is split on '¬' into the same array shape that ComboText receives.
            string parValorArray = EncryptionHelper.Base64Decode(parametros);
            // The decoded parameters are written to the log at Error level, under a logger named
            // after the full request URL.
            LogManager.GetLogger(HttpContext.Request.Url.ToString()).Error(parValorArray);

            string[] parValor = parValorArray.Split('¬');
            Array parametrosModificados = parValor.ToArray();
            Array id = parametrosModificados;
            try
            {               
                SessionManager sm = new SessionManager();
                // Split always returns at least one element, so the null checks here cannot fail.
                // The test that decides the outcome is the empty first element that follows.
                if (parametrosModificados != null && id.GetValue(0).ToString() != null)
                {
                    if (id.GetValue(0).ToString() == "")
                    {
                        return new JsonDataResult("{success:true,message:'',Clave:0  }");
                    }

                    IList<ConsultaGenerica> resultado = new List<ConsultaGenerica>();

                    // Unlike ComboText, a missing session user is not rejected; 0 is sent as the
                    // user id.
                    int valor = (!string.IsNullOrEmpty(sm.idUsuario)) ? int.Parse(sm.idUsuario) : 0;

                    resultado = (IList<ConsultaGenerica>)this.EjecutarMetodoServicio(
                        id.GetValue(0).ToString(),
                        "ComboTextSL",
                        new object[] { parametrosModificados, valor }
                    );

                    // Returns the bare JSON list, without the success/message wrapper that
                    // ComboText adds.
                    return new JsonDataResult(
                        JsonManager.ConvertObjectToJSON(resultado, string.Empty)
                    );
                }

                return new JsonDataResult("{success:true,message:'',Clave:0  }");
            }
            catch (Exception)
            {
                return new JsonDataResult("{success:true,message:'',Clave:0  }");
            }
        }

        [SessionPerRequestFilter]
        public ActionResult BuscarRFCoCURP(string propiedad, string valor, string entidad, string filtro, int id)
        {
            string jsonString = "";
            // The cast assumes the service returns an IList<object>; a null result would make the
            // Count check throw.
            var registros = (IList<object>)this.EjecutarMetodoServicio(entidad, "BuscarRFCoCURP", new object[] { propiedad, valor, filtro, id });

            if (registros.Count > 0)
            {
                jsonString = JsonManager.ConvertObjectToJSON(registros[0], string.Empty);                
            }
            else
            {
                // The literal 0 stands in for a record when nothing matches, giving "registro:0",
                // which the client can compare against instead of checking success.
                jsonString = "0";
            }

            JsonDataResult ds = new JsonDataResult(JsonManager.CreateJSONMessage(true, "", "registro:" + jsonString));
            return ds;
        }

        [SessionPerRequestFilter]
        public ActionResult BuscarUltimaEntidad(string entidad)
        {
            IList<object> registros = new List<object>();
            string jsonString = "";

            registros = (IList<object>)this.EjecutarMetodoServicio(entidad, "BuscarUltimaEntidad", new object[] { 0, 0 });

            if (registros.Count > 0)
            {
                // ConfiguracionGlobal is serialized as the whole list with its known types. Every
                // other entity sends only the first record returned.
                if (entidad.Equals("ConfiguracionGlobal"))
                {
                    jsonString = JsonManager.ConvertObjectToJSONByKnowTypes(registros, string.Empty, entidad);
                }
                else
                {
                    jsonString = JsonManager.ConvertObjectToJSON(registros[0], string.Empty);
                }
            }
            else
            {
                jsonString = "0";
            }

            JsonDataResult ds = new JsonDataResult(JsonManager.CreateJSONMessage(true, "", "registro:" + jsonString));
            return ds;
        }

        [SessionPerRequestFilter]
        public ActionResult BusquedaGenerica(int start, int limit, string query, Array fields, string entidad, Array sort, string dirSort, string filtro)
        {
            string nombreMetodo = "BusquedaGenerica";

            IList registros = null;
            int totalRegistros = 0;

            // The session user is deserialized from its stored JSON on every call and passed as
            // the first argument. The page window (start, limit), search text, fields and sort
            // follow the two zero slots.
            registros = (IList)this.EjecutarMetodoServicio(entidad, nombreMetodo, new object[] { (Usuario)JsonManager.ConvertJsonToObject(typeof(Usuario), sm.UsuarioJSON), 0, 0, start, limit, query, fields, sort, dirSort, filtro });
            // The total is a second service call with the same filtro but without query, so it
            // counts the filtered set rather than only the rows matching the search text.
            totalRegistros = (int)this.EjecutarMetodoServicio(entidad, "TotalCount", new object[] { filtro });
            

            // The rows are serialized with their known types and sent along with the total, which
            // lets the client page through the full result.
            return new JsonDataResult(JsonManager.CreateJSONMessageWithRows("registros", JsonManager.ConvertListToJSONByKnowTypes(registros, string.Empty), totalRegistros));
        }

        [SessionPerRequestFilter]
        public ActionResult GuardarEntidad(string entidad, Array propiedades, Array valores)
        {
            // Always 1. A failing save surfaces as an exception from the service call rather than
            // as a different value here.
            short fueGuardar = 1;
            // propiedades and valores are parallel arrays: the value at each index is the one
            // assigned to the property at the same index.
            object entityReturn = this.EjecutarMetodoServicio(entidad, "GuardarEntidadGenerica", new object[] { propiedades, valores, int.Parse(sm.idUsuario) });

            return new JsonDataResult(JsonManager.CreateJSONMessage(true, "", "fueGuardar:" + fueGuardar + " ,registros:" + JsonManager.ConvertObjectToJSON(entityReturn, string.Empty)));
        }

        [SessionPerRequestFilter]
        public ActionResult BuscarEntidadPorClave(Array claves,string entidad)
        {
            // The property name "Clave" is fixed, so the claves array is matched only against that
            // property.
            object entityReturn = this.EjecutarMetodoServicio(entidad, "BuscarEntidadPorPropiedades", new object[] { claves, "Clave" });

            if (entityReturn != null)
            {
                return new JsonDataResult(JsonManager.CreateJSONObjectWithMessage("registro", JsonManager.ConvertObjectToJSONByKnowTypes(entityReturn, string.Empty, entidad)));
            }
            else
            {
                // The payload is the bare "registro:" prefix with success false, so the client
                // sees a not-found response rather than an error.
                return new JsonDataResult(JsonManager.CreateJSONMessage(false, "registro:", string.Empty));
            }
        }

        /// <summary>
        /// Service objects come from the Spring context, but the method is looked up on a Type
        /// loaded by name from KioskoSuperNOMINA.Web.Models. Type.GetType with a name not qualified
        /// by assembly looks only in this assembly and the core library, so each Servicios class
        /// must live here.
        /// </summary>
        private object EjecutarMetodoServicio(string entidad, string nombreMetodo, object[] parametros)
        {
            try
            {
                IApplicationContext ctx = ContextRegistry.GetContext();
                // The Spring object id and the type name share the same "Servicios"+entidad
                // pattern; an entity with no registered object fails here.
                object serviciosObjetos = ctx.GetObject("Servicios" + entidad);
                // When no type has that name, t is null and the GetMethod call below throws.
                Type t = Type.GetType("KioskoSuperNOMINA.Web.Models.Servicios" + entidad);

                // GetMethod by name alone throws AmbiguousMatchException when the service
                // overloads the method, so each name called through here must be declared once.
                MethodInfo method = t.GetMethod(nombreMetodo);
                // Exceptions thrown inside the service arrive wrapped in a
                // TargetInvocationException, and are rethrown to the caller unchanged.
                object servicio = method.Invoke(serviciosObjetos, parametros);
                return servicio;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public ActionResult EliminarEntidad(string entidad, string id)
        {
            try
            {
                // The entity name must start with a letter or underscore and then contain only
                // letters, digits, underscores or dots. Anything else is refused before it reaches
                // the query text.
                if (string.IsNullOrEmpty(entidad) || !System.Text.RegularExpressions.Regex.IsMatch(entidad, @"^[A-Za-z_][A-Za-z0-9_\.]*$"))
                {
                    return new JsonDataResult(JsonManager.CreateJSONMessage(false, "Entidad no válida.", string.Empty));
                }
                // long.Parse throws a FormatException on a non-numeric id. That exception is not a
                // HibernateException, so the catch below does not handle it. For entidad "Banco"
                // and id "12" the query becomes "from Banco as entidad where entidad.Id= 12".
                string cadenaSeleccion = "from " + entidad + " as entidad where entidad.Id= " + long.Parse(id);
                // A separate session is opened on the current database, so the delete commits in
                // its own transaction, independent of any per-request session.
                using (ISession sesionTemporal = NHibernateHelper.Instance.GetSessionFrom(sm.currentDataBase))
                {
                    using (sesionTemporal.BeginTransaction())
                    {
                        // Delete with a query string removes every entity the query selects; since
                        // the filter is on Id, that is at most one.
                        sesionTemporal.Delete(cadenaSeleccion);
                        sesionTemporal.Transaction.Commit();
                    }
                }
            }
            catch (HibernateException ex)
            {
                // SQL Server raises error 547 for constraint conflicts, such as a row still
                // referenced by a foreign key, and only that case becomes a friendly refusal.
                // Every other Hibernate failure is rethrown.
                if (ex.InnerException is System.Data.SqlClient.SqlException && ((System.Data.SqlClient.SqlException)ex.InnerException).Number == 547)
                {
                    return new JsonDataResult(JsonManager.CreateJSONMessage(false, "No se puede eliminar el registro seleccionado, ya que está relacionado a otros catálogos.", string.Empty));
                }
                else
                {
                    throw ex;
                }
            }

            return new JsonDataResult(JsonManager.CreateJSONMessage(true, "", string.Empty));
        }

        public ActionResult EliminarPais(int pais)
        {
            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosCodigoPostal servicios = (IServiciosCodigoPostal)ctx.GetObject("ServiciosCodigoPostal");
            servicios.EliminarPais(pais);

            // These country and state actions answer with a fixed body. A failing service call
            // throws instead, so the client never receives a false success flag from them.
            return new JsonDataResult("{succes:true}");
        }

        public ActionResult GuardarActualizarPais(Array paises)
        {
            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosCodigoPostal servicios = (IServiciosCodigoPostal)ctx.GetObject("ServiciosCodigoPostal");
            servicios.GuardarActualizarPaises(paises);

            return new JsonDataResult("{succes:true}");
        }

        public ActionResult GuardarActualizarPaisSL(string paises)
        {
            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosCodigoPostal servicios = (IServiciosCodigoPostal)ctx.GetObject("ServiciosCodigoPostal");

            // The JSON text is deserialized into Pais entities before the save, whereas
            // GuardarActualizarPais passes the posted array through as it is.
            IList<Pais> listaObjetosPaises = (IList<Pais>)JsonManager.ConvertJsonToObject(typeof(IList<Pais>), paises);
             
            servicios.GuardarActualizarPaisesSL(listaObjetosPaises);

            return new JsonDataResult("{succes:true}");
        }

        public ActionResult ComboTextPaises()
        {           
            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosCodigoPostal servicios = (IServiciosCodigoPostal)ctx.GetObject("ServiciosCodigoPostal");

            IList<ConsultaGenerica> registros = new List<ConsultaGenerica>();
            var tResult = servicios.ObtenerPaises();
            ConsultaGenerica consultaGenerica;

            // Each country becomes a ConsultaGenerica. Its "Anterior" fields start as copies of
            // the current clave and name, so the grid can tell edited rows from untouched ones.
            foreach (Pais pais in tResult)
            {
                consultaGenerica = new ConsultaGenerica();
                consultaGenerica.Id = pais.Id;
                consultaGenerica.Clave = pais.Clave.ToString();
                consultaGenerica.ClaveAnterior = consultaGenerica.Clave;
                consultaGenerica.Nombre = pais.Nombre;
                consultaGenerica.NombreAnterior = pais.Nombre;
                consultaGenerica.ClaveNumero = pais.Clave;
                // The combo label joins clave and name with a space: clave 52 and "MEXICO" give
                // "52 MEXICO".
                consultaGenerica.ClaveNombre = pais.Clave.ToString() + " " + pais.Nombre;
                registros.Add(consultaGenerica);            
            }
            // Sorting is by the numeric ClaveNumero, so 10 comes after 9 rather than between 1 and
            // 2.
            registros = registros.OrderBy(p => p.ClaveNumero).Cast<ConsultaGenerica>().ToList();

            // Same list as ComboTextPaises2, but wrapped as "registros" inside a message object,
            // where the other returns the bare array.
            return new JsonDataResult(JsonManager.CreateJSONObjectWithMessage("registros", JsonManager.ConvertObjectToJSON(registros, string.Empty)));
        }

        public ActionResult ComboTextPaises2()
        {
            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosCodigoPostal servicios = (IServiciosCodigoPostal)ctx.GetObject("ServiciosCodigoPostal");

            IList<ConsultaGenerica> registros = new List<ConsultaGenerica>();
            var tResult = servicios.ObtenerPaises();
            ConsultaGenerica consultaGenerica;

            foreach (Pais pais in tResult)
            {
                consultaGenerica = new ConsultaGenerica();
                consultaGenerica.Id = pais.Id;
                consultaGenerica.Clave = pais.Clave.ToString();
                consultaGenerica.ClaveAnterior = consultaGenerica.Clave;
                consultaGenerica.Nombre = pais.Nombre;
                consultaGenerica.NombreAnterior = pais.Nombre;
                consultaGenerica.ClaveNumero = pais.Clave;
                consultaGenerica.ClaveNombre = pais.Clave.ToString() + " " + pais.Nombre;
                registros.Add(consultaGenerica);
            }
            registros = registros.OrderBy(p => p.ClaveNumero).Cast<ConsultaGenerica>().ToList();

            return new JsonDataResult(JsonManager.ConvertObjectToJSON(registros));
        }

        public ActionResult ComboTextPaisesSL()
        {
            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosCodigoPostal servicios = (IServiciosCodigoPostal)ctx.GetObject("ServiciosCodigoPostal");

            IList<Pais> registros = servicios.ObtenerPaises();

            // These are the Pais entities themselves, not ConsultaGenerica rows, ordered by Clave.
            registros = registros.OrderBy(p => p.Clave).Cast<Pais>().ToList();

            return new JsonDataResult(JsonManager.ConvertObjectToJSON(registros));
        }

        public ActionResult GuardarParametrosPaises()
        {
            ParametrosReporteDTO parametrosReporte = new ParametrosReporteDTO();
            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosCodigoPostal servicios = (IServiciosCodigoPostal)ctx.GetObject("ServiciosCodigoPostal");

            parametrosReporte.Titulo = "PAÍSES";
            // The viewer's printout of Clave/Nombre lists (rptBase), with rows of { Clave, Nombre }.
            parametrosReporte.TipoReporte = "false";
            parametrosReporte.Entidad = "Paises";
            parametrosReporte.Reporte = "Paises";
            parametrosReporte.Hql = "";
            parametrosReporte.IsTotalesDetalles = "";
            parametrosReporte.NombrePantalla = "";
            parametrosReporte.NumeroCeros = "0";
            parametrosReporte.OcultarEncabezados = false;
            // Parametros is static, so the report settings set here are shared by all requests
            // until the next action overwrites them. Only the list below lives in the user's
            // session.
            ReportesController.Parametros = parametrosReporte;

            // Rows are object arrays in Clave, Nombre order, sorted by Clave; the report reads
            // them from the session under this key.
            this.Session.Add("ImpresionListObject", servicios.ObtenerPaises().OrderBy(p => p.Clave).Select(p => (object)new object[] { p.Clave, p.Nombre }).ToList());
            
            return new JsonDataResult("{success:true}");
        }

        public ActionResult GuardarActualizarEstado(Array estados, int pais)
        {
            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosCodigoPostal servicios = (IServiciosCodigoPostal)ctx.GetObject("ServiciosCodigoPostal");
            servicios.GuardarActualizarEstados(estados, pais);

            return new JsonDataResult("{succes:true}");
        }

        public ActionResult GuardarActualizarEstadoSL(string estados, int pais)
        {
            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosCodigoPostal servicios = (IServiciosCodigoPostal)ctx.GetObject("ServiciosCodigoPostal");

            // The JSON list is deserialized into EstadoPais entities; pais is passed separately to
            // the service rather than read from the entities.
            IList<EstadoPais> listaObjetosEstados = (IList<EstadoPais>)JsonManager.ConvertJsonToObject(typeof(IList<EstadoPais>), estados);
            servicios.GuardarActualizarEstadosSL(listaObjetosEstados, pais);

            return new JsonDataResult("{succes:true}");
        }

        public ActionResult ComboTextEstados(int pais)
        {
            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosCodigoPostal servicios = (IServiciosCodigoPostal)ctx.GetObject("ServiciosCodigoPostal");

            IList<ConsultaGenerica> registros = new List<ConsultaGenerica>();
            var tResult = servicios.ObtenerEstados(pais);
            ConsultaGenerica consultaGenerica;

            foreach (EstadoPais estado in tResult)
            {
                consultaGenerica = new ConsultaGenerica();
                consultaGenerica.Id = estado.Id;
                consultaGenerica.Clave = estado.Clave.ToString();
                consultaGenerica.ClaveAnterior = consultaGenerica.Clave;
                consultaGenerica.Nombre = estado.Nombre;
                consultaGenerica.Abreviacion = estado.Abreviacion;
                consultaGenerica.AbreviacionAnterior = consultaGenerica.Abreviacion;
                consultaGenerica.NombreAnterior = estado.Nombre;
                        // A state's Clave is a string and is parsed to build the numeric sort key;
                        // a non-numeric Clave throws FormatException and fails the whole list.
                        consultaGenerica.ClaveNumero = int.Parse(estado.Clave);
                consultaGenerica.ClaveNombre = estado.Clave.ToString() + " " + estado.Nombre;
                registros.Add(consultaGenerica);
            }
            // Numeric order: claves "1", "10", "2" sort as 1, 2, 10.
            registros = registros.OrderBy(p=>p.ClaveNumero).Cast<ConsultaGenerica>().ToList();

            return new JsonDataResult(JsonManager.CreateJSONObjectWithMessage("registros", JsonManager.ConvertObjectToJSON(registros, string.Empty)));
        }

        public ActionResult ComboTextEstadosSL(int pais)
        {
            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosCodigoPostal servicios = (IServiciosCodigoPostal)ctx.GetObject("ServiciosCodigoPostal");

            IList<EstadoPais> registros = servicios.ObtenerEstados(pais);
            IList<ConsultaGenerica> consultaGenericaLista = new List<ConsultaGenerica>();

            // Entities are sorted by their Clave parsed as an integer, so the same non-numeric
            // rule as ComboTextEstados applies.
            registros = registros.OrderBy(p => int.Parse(p.Clave)).Cast<EstadoPais>().ToList();

            return new JsonDataResult(JsonManager.ConvertObjectToJSON(registros, string.Empty));           
        }

        public ActionResult ComboTextEstados2(int pais)
        {
            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosCodigoPostal servicios = (IServiciosCodigoPostal)ctx.GetObject("ServiciosCodigoPostal");

            IList<ConsultaGenerica> registros = new List<ConsultaGenerica>();
            var tResult = servicios.ObtenerEstados(pais);
            ConsultaGenerica consultaGenerica;

            foreach (EstadoPais estado in tResult)
            {
                consultaGenerica = new ConsultaGenerica();
                consultaGenerica.Id = estado.Id;
                consultaGenerica.Clave = estado.Clave.ToString();
                consultaGenerica.ClaveAnterior = consultaGenerica.Clave;
                consultaGenerica.Nombre = estado.Nombre;
                consultaGenerica.Abreviacion = estado.Abreviacion;
                consultaGenerica.AbreviacionAnterior = consultaGenerica.Abreviacion;
                consultaGenerica.NombreAnterior = estado.Nombre;
                // The same mapping as ComboTextEstados; only the response shape differs, since
                // this returns the bare array.
                consultaGenerica.ClaveNumero = int.Parse(estado.Clave);
                consultaGenerica.ClaveNombre = estado.Clave.ToString() + " " + estado.Nombre;
                registros.Add(consultaGenerica);
            }
            registros = registros.OrderBy(p => p.ClaveNumero).Cast<ConsultaGenerica>().ToList();

            return new JsonDataResult(JsonManager.ConvertObjectToJSON(registros));
        }

        public ActionResult EliminarEstado(int estado, int pais)
        {
            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosCodigoPostal servicios = (IServiciosCodigoPostal)ctx.GetObject("ServiciosCodigoPostal");
            servicios.EliminarEstado(estado, pais);

            return new JsonDataResult("{succes:true}");
        }

        public ActionResult GuardarParametrosEstados(int idPais)
        {
            ParametrosReporteDTO parametrosReporte = new ParametrosReporteDTO();
            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosCodigoPostal servicios = (IServiciosCodigoPostal)ctx.GetObject("ServiciosCodigoPostal");

            parametrosReporte.Titulo = "ESTADOS";
            // The viewer's printout of Clave/Nombre lists (rptBase), with rows of { Clave, Nombre }.
            parametrosReporte.TipoReporte = "false";
            parametrosReporte.Entidad = "Estados";
            parametrosReporte.Reporte = "Estados";
            parametrosReporte.Hql = "";
            parametrosReporte.IsTotalesDetalles = "";
            parametrosReporte.NombrePantalla = "";
            // Differs from the countries report, which sends "0".
            parametrosReporte.NumeroCeros = "2";
            parametrosReporte.OcultarEncabezados = false;
            ReportesController.Parametros = parametrosReporte;

            // The rows carry ClaveNumero, not the string Clave, and the list is ordered by that
            // number.
            this.Session.Add("ImpresionListObject", servicios.ObtenerEstados(idPais).OrderBy(p => p.ClaveNumero).Select(p => (object)new object[] { p.ClaveNumero, p.Nombre }).ToList());

            return new JsonDataResult("{success:true}");
        }

        public ActionResult ObtenerInfoEMCCP(int codigoPostal, int pais)
        {
            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosCodigoPostal servicios = (IServiciosCodigoPostal)ctx.GetObject("ServiciosCodigoPostal");
            // The country is loaded first because the state lookup by postal code takes the Pais
            // object, not its id.
            Pais paisObjeto = servicios.ObtenerPaisPorId(pais);

            Estado estadoInfo = servicios.ObtenerEstadoPorCP(codigoPostal, paisObjeto);
            // The state result must not be null. A state with no Pais counts as a postal code that
            // was not found.
            if (estadoInfo.Pais != null)
            {
                // Municipality and city are looked up only after a state is found, and both are
                // keyed by the same postal code and state.
                Municipio municipioInfo = servicios.ObtenerMunicipioPorCP(codigoPostal, estadoInfo);
                Ciudad ciudadInfo = servicios.ObtenerCiudadPorCP(codigoPostal, estadoInfo);

                // The JSON is built by hand. Each name passes through Tools.QuitarPrentesis, and
                // the state id is its Clave, not its database Id.
                return new JsonDataResult("{success:true,estado:{id:\"" + estadoInfo.Clave.ToString() + "\",nombre:\"" + Tools.QuitarPrentesis(estadoInfo.Nombre) + "\"},municipio:{nombre:\"" + Tools.QuitarPrentesis(municipioInfo.Nombre) + "\"},ciudad:{nombre:\"" + Tools.QuitarPrentesis(ciudadInfo.Nombre) + "\"}}");
            }
            else
            {
                return new JsonDataResult("{success:false}");
            }
        }

        public ActionResult ObtenerInfoEMCCP2(int codigoPostal, int pais)
        {
            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosCodigoPostal servicios = (IServiciosCodigoPostal)ctx.GetObject("ServiciosCodigoPostal");
            Pais paisObjeto = servicios.ObtenerPaisPorId(pais);

            Estado estadoInfo = servicios.ObtenerEstadoPorCP(codigoPostal, paisObjeto);
            if (estadoInfo.Pais != null)
            {
                Municipio municipioInfo = servicios.ObtenerMunicipioPorCP(codigoPostal, estadoInfo);
                Ciudad ciudadInfo = servicios.ObtenerCiudadPorCP(codigoPostal, estadoInfo);

                // The same lookup as ObtenerInfoEMCCP, returned as four pipe-separated fields:
                // state clave, state, municipality and city. A miss returns an empty string.
                return new JsonDataResult(estadoInfo.Clave.ToString() + "|" + Tools.QuitarPrentesis(estadoInfo.Nombre) + "|" + Tools.QuitarPrentesis(municipioInfo.Nombre) + "|" + Tools.QuitarPrentesis(ciudadInfo.Nombre));
            }
            else
            {
                return new JsonDataResult("");
            }
        }

        [SessionPerRequestFilter]
        public ActionResult BuscarEntidadPorId(string id, string entidad)
        {
            // Convert.ToInt32 returns 0 for a null id but throws on non-numeric text.
            object entityReturn = this.EjecutarMetodoServicio(entidad, "FindById", new object[] { Convert.ToInt32(id) });
            return new JsonDataResult(JsonManager.CreateJSONMessage(true, "", "registro:" + JsonManager.ConvertObjectToJSON(entityReturn, string.Empty)));
        }

        [SessionPerRequestFilter]
        public ActionResult BuscarEntidadPorIdSL(string id, string entidad)
        {
            object bidObjeto = null;
            // The object built from entidad serves only to read the declared type of its Id
            // property, which decides how the id text is parsed.
            object entidadIdentificador = JsonManager.ConvertStringToObject(entidad);
            PropertyInfo propiedad = entidadIdentificador.GetType().GetProperty("Id");                       

            // Type.Name gives CLR names such as "Int32" and "Int64". Only those two branches
            // assign a value; for any other Id type bidObjeto stays null and FindById receives
            // null.
            switch (propiedad.PropertyType.Name)
            {
                case "int":
                case "Int":
                case "Int16":
                    break;
                case "Int32":
                    bidObjeto = int.Parse(id);
                    break;
                case "Int64":
                case "long":
                    bidObjeto = long.Parse(id);
                    break;
            }
            entidadIdentificador = this.EjecutarMetodoServicio(entidad, "FindById", new object[] { bidObjeto });

            if (entidadIdentificador != null)
            {
                return new JsonDataResult(JsonManager.ConvertObjectToJSON(entidadIdentificador, string.Empty));
            }
            else
            {
                return new JsonDataResult("");
            }                           
        }

        [SessionPerRequestFilter]
        public ActionResult BuscarEntidadPorCriterio2(int criterio, string subClaves, string entidad, int id, string filtroClave, string filtros, int emp, int suc, int art)
        {
            // Both lists arrive pipe-separated in one string each. Split always returns at least
            // one element, so an empty subClaves gives one empty subkey.
            var subclaves = subClaves.Split('|');
            SessionManager sm = new SessionManager();
            string[] parFiltros = new string[0];
            if (!string.IsNullOrEmpty(filtros))
            {
                // Each "name=value" filter is turned into "name,value" before splitting on '|':
                // "Clave=3|Activo=1" becomes ["Clave,3", "Activo,1"].
                filtros = filtros.Replace('=', ',');
                parFiltros = filtros.Split('|');
            }
            // Unlike BuscarEntidadPorCriterio, the company, branch and article values come from
            // the request instead of being zeros.
            object entityReturn = this.EjecutarMetodoServicio(entidad, "BuscarEntidadPorCriterio", new object[] { criterio, id, subclaves, filtroClave, parFiltros,int.Parse(sm.idUsuario),emp,suc,art });

            if (entityReturn != null)
            {
                return new JsonDataResult(JsonManager.ConvertObjectToJSON(entityReturn, string.Empty));
            }
            else
            {
                return new JsonDataResult("");
            }
        }

        [SessionPerRequestFilter]
        public ActionResult ValidarRegistroDuplicado(string filtro, string entidad)
        {
            IApplicationContext ctx = ContextRegistry.GetContext();

            // The client escapes characters that would be altered in transit with placeholders,
            // and they are restored here: "A_ampersam_B" becomes "A&B", and "_menosDiagonal"
            // becomes "</".
            filtro = filtro.Replace("_ampersam_", "&")
                           .Replace("_signomas_", "+")
                           .Replace("_menosDiagonal", "</");

            string[] resultado = (string[])this.EjecutarMetodoServicio(entidad, "ValidarRegistroDuplicado", new object[] { filtro, entidad });

            // An empty array means no duplicate. Any other result must hold at least three
            // entries, because the first three are joined with '|'.
            if (resultado.Length.Equals(0))
            {
                return new JsonDataResult("");
            }
            else
            {
                return new JsonDataResult(String.Format("{0}|{1}|{2}", resultado[0], resultado[1], resultado[2]));
            }
        }

        [SessionPerRequestFilter]
        public string BuscarClaveSiguienteSL(string entidades, string filtroClave)
        {
            // The first pipe-separated field picks the service; the whole split array is passed on
            // together with the caller's filtroClave in place of the fixed "Clave".
            var parametros = entidades.Split('|');
            string claveSiguiente = (string)this.EjecutarMetodoServicio(parametros[0].ToString(), "BuscarClaveSiguiente", new object[] { parametros, filtroClave });
            return claveSiguiente;
        }
        [SessionPerRequestFilter]
        public ActionResult BusquedaGenericaSL(int empresa = 0, int sucursal = 0, int start = 0, int limit = 0, string query = "", string fields = "", string entidad = "", string orden = "", string dirSort = "", string filtro = "")
        {
            string nombreMetodo = "BusquedaGenericaSL";

            // fields and orden come as strings and are turned into arrays. A null orden leaves the
            // empty array as the sort list.
            Array _fields  = Tools.ConvertirStringAArreglo(fields);
            Array ordenamiento  = new string[] { };

            if (orden != null)
            {
                ordenamiento = Tools.ConvertirStringAArreglo(orden);
            }

            IList registros = null;
            string totalRegistros = "";
            string hqlEntity = "";

            SessionManager SM = new SessionManager();
            
            // The service first builds one HQL query from the user, company, branch, paging,
            // search, fields, sort and filter. That query is then reused for the page of rows and
            // for the count, so both describe the same set.
            hqlEntity = (string)EjecutarMetodoServicio(entidad, "ObtenerHQLBusquedaGenerica", new object[] {int.Parse(SM.idUsuario),  empresa,  sucursal,  start,  limit,  query,  _fields,  ordenamiento,  dirSort, filtro});
            
            registros = (IList)this.EjecutarMetodoServicio(entidad, nombreMetodo, new object[] { hqlEntity, start, limit });
            // The count result is only turned into text, so any numeric type the service returns
            // works here.
            totalRegistros = this.EjecutarMetodoServicio(entidad, "BusquedaGenericaTotalRegistrosSL", new object[] { hqlEntity }).ToString();

            // The rows are serialized and placed inside a single-quoted message value. Escaped
            // double quotes and every single quote are stripped from that JSON first, so text
            // containing either character reaches the client altered.
            return new JsonDataResult("{success:true, message:'" + JsonManager.ConvertObjectToJSON(registros, "").Replace(@"\""","").Replace("'","") + "',totalRegistros:" + totalRegistros + "}");
        }

        [SessionPerRequestFilter]
        public ActionResult GuardarActualizarCatalogoSL(string entidad, string entidadLista, string jsonEntidades, string filtro)
        {
            // The object built from entidadLista supplies only the list type that jsonEntidades is
            // deserialized into.
            object entidadObjeto = JsonManager.ConvertStringToObject(entidadLista);
            IList lista = (IList)JsonManager.ConvertJsonToObject(entidadObjeto.GetType(), jsonEntidades);

            foreach (object a in lista)
            {
                if (!string.IsNullOrEmpty(filtro))
                {
                    // Conditions joined by " and " become comma-separated assignments:
                    // "EmpresaId=3 and SucursalId=5" becomes "EmpresaId=3,SucursalId=5". Repeating
                    // the replacement on later items changes nothing more.
                    filtro = filtro.Replace(" and ", ",");
                    foreach (var rr in filtro.Split(','))
                    {
                        // Each assignment is parsed to the type of the named property and written
                        // to the item, so every saved row carries the screen's filter values. Each
                        // part must contain '=' or indexing [1] throws.
                        Tools.SetearValorPropiedad(rr.Split('=')[0].Trim(), a, Tools.Parse(rr.Split('=')[1], Tools.ObtenerTipoPropiedad(rr.Split('=')[0].Trim(), a)));
                    }
                }

                // Id is read through ToString and int.Parse, so it must fit in an int. Id 0 marks
                // a new row to insert; any other value updates the existing row.
                if (int.Parse(a.GetType().GetProperty("Id").GetValue(a, null).ToString()) == 0)
                {
                    this.EjecutarMetodoServicio(entidad, "SaveSL", new object[] { a });
                }
                else
                {
                    this.EjecutarMetodoServicio(entidad, "UpdateSL", new object[] { a });
                }
            }


            return new JsonDataResult("{success:true}");
        
        }
    }
}
