/*
 * Drives the Control/ catalog endpoints as a logged-in employee and checks their replies as exact
 * strings against rows written or read through BaseDatos SQL. xUnit builds one Sesion for the
 * whole class, so every test shares its Kiosko and cookie. A new class instance is built per test,
 * so each test gets its own marca. Rows a test creates carry marca at the start of their Nombre,
 * which lets searches and filters see only those rows and lets Dispose delete them after each
 * test. Kiosko.Post takes a path and then name/value pairs, and a name may repeat to send several
 * values.
 */
using System;
using Xunit;

namespace KioskoSuperNOMINA.Tests
{
    /// <summary>
    /// The generic catalog engine (Control/*: reflection on "Servicios"+entidad and ServiciosBarraBotones), with
    /// the parameters the client's catalog controls send, for an employee logged in with his own user. The
    /// catalog rows are the test's own (CausaBajaFiniquito named with a mark of its own) and are deleted at the end.
    /// </summary>
    public class CatalogoGenericoTests : IClassFixture<CatalogoGenericoTests.Sesion>, IDisposable
    {
        private readonly Kiosko kiosko;
        /// <summary>
        /// Ten hex digits of a new Guid. As a prefix of Nombre it keeps this test's rows apart from
        /// other tests' rows, including rows with the same Clave.
        /// </summary>
        private readonly string marca = "T9-" + Guid.NewGuid().ToString("N").Substring(0, 10);

        public CatalogoGenericoTests(Sesion sesion)
        {
            kiosko = sesion.Kiosko;
        }

        /// <summary>A logged-in session: an employee of the payroll with his kiosk user.</summary>
        public class Sesion : IDisposable
        {
            public readonly Kiosko Kiosko = new Kiosko();
            private readonly int clave;

            public Sesion()
            {
                // The key must be free in tblUsuario and also unused as NTRAB in the employee
                // catalog, so both checks repeat until one key passes both.
                clave = ClaveLibre("tblUsuario");
                while (Convert.ToInt32(BaseDatos.Escalar("select count(*) from [Catalogo Empleados] where NTRAB = @p0", clave)) > 0)
                    clave = ClaveLibre("tblUsuario");
                // The employee row (NVIGENTE 1) and the user row (EsEmpleado 1, EsSupervisor 0)
                // share the key and the name, and nueve9 is the password the login below sends.
                BaseDatos.Ejecutar("insert into [Catalogo Empleados] (NTRAB, NNOMBRE, NFNACIMIENTO, NEMPFECA, NESTADONAC, NVIGENTE) values (@p0, @p1, @p2, @p3, 'JC', 1)",
                    clave, "Catalogo Nueve", new DateTime(1980, 1, 1), new DateTime(2010, 1, 1));
                BaseDatos.Ejecutar("insert into tblUsuario (clave, Nombre, password, Estatus, EsSupervisor, EsEmpleado, EsAdministradorFiniquitos, " +
                    "EsAdministradorIncidencias, EsAdministradorVacaciones, EsAdministradorIncapacidades, FechaRecordarContrasena) " +
                    "values (@p0, @p1, @p2, 1, 0, 1, 0, 0, 0, 0, getdate())", clave, "Catalogo Nueve", "nueve9");
                // The login page is fetched before the login post. If the post does not answer
                // success, the fixture throws and no test of the class passes.
                Kiosko.Get("Home/Login");
                Assert.StartsWith("{success:true", Kiosko.Post("Home/LoginUsuarioSL", "objUsuario", "{\"Clave\":" + clave + ",\"Password\":\"nueve9\"}"));
            }

            public void Dispose()
            {
                // The session is closed before its user and employee rows are deleted, and the
                // user row goes first.
                Kiosko.Dispose();
                BaseDatos.Ejecutar("delete from tblUsuario where clave = @p0", clave);
                BaseDatos.Ejecutar("delete from [Catalogo Empleados] where NTRAB = @p0", clave);
            }
        }

        public void Dispose()
        {
            // Solicitudes go first because they hold IdCausaBajaFiniquito of the causes deleted
            // next. Users go before perfiles because a user row holds IdPerfil. All four deletes
            // match on the marca prefix.
            BaseDatos.Ejecutar("delete from tblSolicitudFiniquito where Nombre like @p0", marca + "%");
            BaseDatos.Ejecutar("delete from tblCausaBajaFiniquito where Nombre like @p0", marca + "%");
            BaseDatos.Ejecutar("delete from tblUsuario where Nombre like @p0", marca + "%");
            BaseDatos.Ejecutar("delete from tblPerfil where Nombre like @p0", marca + "%");
        }

        /// <summary>
        /// A number from BaseDatos.NuevaClave that no row of the table has as its key yet: other runs' tests
        /// draw from the same numbers, and the engine refuses a key that is taken.
        /// </summary>
        private static int ClaveLibre(string tabla)
        {
            int clave;
            // Draws again while the table has a row with that Clave. The table name is joined into
            // the SQL text, so it must be one of the table names written in this class.
            do clave = BaseDatos.NuevaClave();
            while (Convert.ToInt32(BaseDatos.Escalar("select count(*) from " + tabla + " where Clave = @p0", clave)) > 0);
            return clave;
        }

        /// <summary>A cause saved by SQL, as another screen would have left it; returns its Id.</summary>
        private int Causa(int clave, string nombre)
        {
            // Saves through SQL and not through the engine, so the key need not be free. The
            // Nombre gets marca and a space in front, and max(Id) gives the newest row with that
            // name.
            BaseDatos.Ejecutar("insert into tblCausaBajaFiniquito (Clave, Nombre) values (@p0, @p1)", clave, marca + " " + nombre);
            return Convert.ToInt32(BaseDatos.Escalar("select max(Id) from tblCausaBajaFiniquito where Nombre = @p0", marca + " " + nombre));
        }

        private int Contar(string condicion, params object[] valores)
        {
            // The condition is joined into the SQL text, and valores fill @p0, @p1 and so on by
            // position.
            return Convert.ToInt32(BaseDatos.Escalar("select count(*) from tblCausaBajaFiniquito where " + condicion, valores));
        }

        private string GuardarCatalogo(string json, string filtro = "")
        {
            // entidad names the engine's entity and entidadLista its list; filtro takes
            // Campo=valor text, and the update test shows its values being set on each item.
            return kiosko.Post("Control/GuardarActualizarCatalogoSL", "entidad", "CausaBajaFiniquito",
                "entidadLista", "ListaCausaBajaFiniquito", "jsonEntidades", json, "filtro", filtro);
        }

        private string Navegar(int criterio, int id, string filtros)
        {
            // criterio picks the move (1 first, 2 previous, 3 next, 4 last, as the navigation test
            // shows); id is the current record and filtros holds conditions split by |. subClaves
            // is sent empty, and emp, suc and art are sent as 0.
            return kiosko.Post("Control/BuscarEntidadPorCriterio2", "criterio", criterio.ToString(), "subClaves", "", "entidad", "CausaBajaFiniquito",
                "id", id.ToString(), "filtroClave", "Clave", "filtros", filtros, "emp", "0", "suc", "0", "art", "0");
        }

        [Fact]
        public void UnRegistroGuardadoSeBuscaSeCuentaSeOfreceSeMarcaDuplicadoYSeElimina()
        {
            int clave = ClaveLibre("tblCausaBajaFiniquito");
            string nombre = marca + " Renuncia";
            // A new row is saved with Id 0. Its Id is then read back by name, because the reply
            // only says success.
            Assert.Equal("{success:true}", GuardarCatalogo("[{\"Id\":0,\"Clave\":" + clave + ",\"Nombre\":\"" + nombre + "\"}]"));
            int id = Convert.ToInt32(BaseDatos.Escalar("select Id from tblCausaBajaFiniquito where Nombre = @p0", nombre));
            string registro = "{\"Clave\":" + clave + ",\"Id\":" + id + ",\"Nombre\":\"" + nombre + "\"}";

            // The reply puts the rows as JSON inside the message text, with properties in
            // alphabetical order: Clave, Id, Nombre. A query of marca over the fields Nombre and
            // Clave finds only this row.
            Assert.Equal("{success:true, message:'[" + registro + "]',totalRegistros:1}", kiosko.Post("Control/BusquedaGenericaSL",
                "start", "0", "limit", "10", "query", marca, "fields", "Nombre,string,|Clave,int,", "entidad", "CausaBajaFiniquito",
                "orden", "Clave", "dirSort", "asc", "filtro", ""));
            Assert.Equal("1", kiosko.Post("Control/TotalCount", "entidad", "CausaBajaFiniquito", "filtro", "Nombre = '" + nombre + "'"));
            // ComboTextSL takes one parameter through Kiosko.B64, holding the entity, 3 and a
            // condition split by ¬; its ClaveNombre joins the key and the name with a space.
            Assert.Contains("\"ClaveNombre\":\"" + clave + " " + nombre + "\"", kiosko.Post("Control/ComboTextSL", "parametros",
                Kiosko.B64("CausaBajaFiniquito¬3¬entidad.Nombre like '" + marca + "%'")));

            // Saved again: the name is found as a duplicate, and the same key is refused.
            Assert.Equal(id + "|" + clave + "|" + nombre, kiosko.Post("Control/ValidarRegistroDuplicado", "entidad", "CausaBajaFiniquito",
                "filtro", "select o.Id, o.Clave, o.Nombre from CausaBajaFiniquito o where o.Nombre = '" + nombre + "'"));
            // A second row with a taken key is refused: the reply holds a /Home/ErrorSL/ path, and
            // the table still has one row with that Clave.
            Assert.Contains("/Home/ErrorSL/", GuardarCatalogo("[{\"Id\":0,\"Clave\":" + clave + ",\"Nombre\":\"" + marca + " Otra\"}]"));
            Assert.Equal(1, Contar("Clave = @p0", clave));

            // Delete answers with success and an empty message, and TotalCount then answers 0 as
            // plain text.
            Assert.Equal("{success: true, message: ''}", kiosko.Post("Control/EliminarEntidad", "entidad", "CausaBajaFiniquito", "id", id.ToString()));
            Assert.Equal("0", kiosko.Post("Control/TotalCount", "entidad", "CausaBajaFiniquito", "filtro", "Nombre = '" + nombre + "'"));
        }

        [Fact]
        public void GuardarCatalogoActualizaLosQueTraenIdYLesAplicaElFiltro()
        {
            // One existing row is updated, and one new row with Id 0 is inserted, both in the same
            // call.
            int id = Causa(ClaveLibre("tblCausaBajaFiniquito"), "Vieja");
            int clave = ClaveLibre("tblCausaBajaFiniquito");
            // The item with an Id gets its new Clave written over the row. The filter Nombre=marca
            // Filtrada then replaces the Nombre of both items, so the two names sent are not what
            // ends up stored.
            Assert.Equal("{success:true}", GuardarCatalogo("[{\"Id\":" + id + ",\"Clave\":" + clave + ",\"Nombre\":\"" + marca + " Nueva\"}," +
                "{\"Id\":0,\"Clave\":" + ClaveLibre("tblCausaBajaFiniquito") + ",\"Nombre\":\"" + marca + " Otra\"}]", "Nombre=" + marca + " Filtrada"));
            // The filter's values are set on every item before it is saved.
            Assert.Equal(1, Contar("Id = @p0 and Clave = @p1 and Nombre = @p2", id, clave, marca + " Filtrada"));
            Assert.Equal(2, Contar("Nombre = @p0", marca + " Filtrada"));
        }

        [Fact]
        public void ElCatalogoGuardaUsuariosYPerfilesEnSusListas()
        {
            int clavePerfil = ClaveLibre("tblPerfil"), claveUsuario = ClaveLibre("tblUsuario");
            // The perfil is saved first, so the user can point to it by Id alone in a nested
            // Perfil object. The check after it finds that Id in tblUsuario.IdPerfil.
            Assert.Equal("{success:true}", kiosko.Post("Control/GuardarActualizarCatalogoSL", "entidad", "Perfil", "entidadLista", "ListaPerfil",
                "jsonEntidades", "[{\"Id\":0,\"Clave\":" + clavePerfil + ",\"Nombre\":\"" + marca + " Perfil\",\"Nivel\":2}]", "filtro", ""));
            int idPerfil = Convert.ToInt32(BaseDatos.Escalar("select Id from tblPerfil where Clave = @p0", clavePerfil));
            Assert.Equal("{success:true}", kiosko.Post("Control/GuardarActualizarCatalogoSL", "entidad", "Usuario", "entidadLista", "ListaUsuario",
                "jsonEntidades", "[{\"Id\":0,\"Clave\":" + claveUsuario + ",\"Nombre\":\"" + marca + " Usuario\",\"Password\":\"x\",\"Estatus\":1," +
                "\"EsEmpleado\":true,\"Perfil\":{\"Id\":" + idPerfil + "}}]", "filtro", ""));
            Assert.Equal(idPerfil, Convert.ToInt32(BaseDatos.Escalar("select IdPerfil from tblUsuario where clave = @p0", claveUsuario)));
        }

        [Fact]
        public void LaBusquedaGenericaPaginaYDaElTotalDeTodasLasPaginas()
        {
            // Keys 1, 2 and 3 may also belong to other rows, but only these three carry marca, and
            // the search text or the filter keeps the search to them.
            int a = Causa(1, "a"), b = Causa(2, "b"), c = Causa(3, "c");
            // Each page holds two rows. With no filtro the search text is marca; with a filtro the
            // search text is empty, so the filter alone limits the rows.
            Func<string, string, string, string> buscar = (inicio, direccion, filtro) => kiosko.Post("Control/BusquedaGenericaSL",
                "start", inicio, "limit", "2", "query", filtro == "" ? marca : "", "fields", "Nombre,string,", "entidad", "CausaBajaFiniquito",
                "orden", "Clave", "dirSort", direccion, "filtro", filtro);
            string fila(int id, int clave, string nombre) => "{\"Clave\":" + clave + ",\"Id\":" + id + ",\"Nombre\":\"" + marca + " " + nombre + "\"}";

            // Traced with limit 2: start 0 ascending gives a and b, start 2 gives only c, and
            // descending from 0 gives c and b. totalRegistros is 3 every time, the count over all
            // pages.
            Assert.Equal("{success:true, message:'[" + fila(a, 1, "a") + "," + fila(b, 2, "b") + "]',totalRegistros:3}", buscar("0", "asc", ""));
            Assert.Equal("{success:true, message:'[" + fila(c, 3, "c") + "]',totalRegistros:3}", buscar("2", "asc", ""));
            Assert.Equal("{success:true, message:'[" + fila(c, 3, "c") + "," + fila(b, 2, "b") + "]',totalRegistros:3}",
                buscar("0", "desc", "Nombre like '" + marca + "%'"));

            // The older form: the same page, with the count of the filter (not of the text searched).
            Assert.Equal("{ registros: [" + fila(a, 1, "a") + "," + fila(b, 2, "b") + "], success: true , totalCount: 3}",
                kiosko.Post("Control/BusquedaGenerica", "start", "0", "limit", "2", "query", "", "fields", "Nombre|string|",
                    "entidad", "CausaBajaFiniquito", "sort", "Clave", "dirSort", "asc", "filtro", "Nombre like '" + marca + "%'"));
        }

        [Fact]
        public void LaClaveSiguienteEsLaUltimaAntesDelPrimerHueco()
        {
            // The entity and a condition are split by |, so only the keys of this test's rows are
            // looked at.
            string entidades = "CausaBajaFiniquito|Nombre like '" + marca + "%'";
            // Traced: no rows give 0; keys {3} still give 0 because 1 is free; keys {1, 2, 3, 5}
            // give 3, the last key before the first gap at 4.
            Assert.Equal("0", kiosko.Post("Control/BuscarClaveSiguienteSL", "entidades", entidades, "filtroClave", "Clave"));
            Causa(3, "tres");
            // While key 1 is free the answer is 0.
            Assert.Equal("0", kiosko.Post("Control/BuscarClaveSiguienteSL", "entidades", entidades, "filtroClave", "Clave"));
            Causa(1, "uno");
            Causa(2, "dos");
            Causa(5, "cinco");
            Assert.Equal("3", kiosko.Post("Control/BuscarClaveSiguienteSL", "entidades", entidades, "filtroClave", "Clave"));
            // The older form gets the entity and the condition as two values of entidades, and
            // gives the same 3.
            Assert.Equal("3", kiosko.Post("Control/BuscarClaveSiguiente", "entidades", "CausaBajaFiniquito", "entidades", "Nombre like '" + marca + "%'"));
        }

        [Fact]
        public void BuscarSiguienteClaveAplicaLaMismaReglaATodaLaTabla()
        {
            // One row is added first, so the table has a min(Clave) to read.
            Causa(ClaveLibre("tblCausaBajaFiniquito"), "Cualquiera");
            object menor = BaseDatos.Escalar("select min(Clave) from tblCausaBajaFiniquito");
            // Builds the expected answer with the same rule over the whole table: 0 when the
            // smallest key is above 1, else the smallest key whose next number is absent. Keys {1,
            // 2, 4} give 2.
            object esperada = Convert.ToInt32(menor) > 1 ? "0" : BaseDatos.Escalar("select min(a.Clave) from tblCausaBajaFiniquito a " +
                "where not exists (select 1 from tblCausaBajaFiniquito b where b.Clave = a.Clave + 1)").ToString();
            Assert.Equal(esperada, kiosko.Post("Control/BuscarSiguienteClave", "entidad", "CausaBajaFiniquito"));
        }

        [Fact]
        public void ElRegistroDuplicadoSeBuscaConLosSignosQueElClienteCodifica()
        {
            // The name holds &, which the filter text carries as _ampersam_; the endpoint is
            // expected to match it to the stored & and answer Id|Clave|Nombre.
            int id = Causa(7, "Uno & Dos");
            string consulta = "select o.Id, o.Clave, o.Nombre from CausaBajaFiniquito o where o.Nombre = '" + marca + " Uno _ampersam_ Dos'";
            Assert.Equal(id + "|7|" + marca + " Uno & Dos", kiosko.Post("Control/ValidarRegistroDuplicado", "filtro", consulta, "entidad", "CausaBajaFiniquito"));
            // A name that no row has gives an empty reply.
            Assert.Equal("", kiosko.Post("Control/ValidarRegistroDuplicado", "filtro", consulta.Replace("Uno", "Tres"), "entidad", "CausaBajaFiniquito"));
        }

        [Fact]
        public void LaNavegacionVaAlPrimeroAlAnteriorAlSiguienteYAlUltimoDentroDelFiltro()
        {
            int a = Causa(1, "a"), b = Causa(2, "b"), c = Causa(3, "c");
            // The bounds by Id keep the moves to a, b and c; each check only looks for "Id":n, in
            // the reply.
            string filtros = "Id>=" + a + "|Id<=" + c;
            Func<int, string> fila = id => "\"Id\":" + id + ",";
            Assert.Contains(fila(a), Navegar(1, 0, filtros));
            Assert.Contains(fila(c), Navegar(4, 0, filtros));
            Assert.Contains(fila(a), Navegar(2, b, filtros));
            Assert.Contains(fila(c), Navegar(3, b, filtros));
            // At either end it stays on the same record.
            Assert.Contains(fila(a), Navegar(2, a, filtros));
            Assert.Contains(fila(c), Navegar(3, c, filtros));

            // The older form takes each condition as its own filtro value, with a comma inside.
            // From b, criterion 3 answers c inside a registro wrapper.
            Assert.Equal("{success: true, message: '',registro:{\"Clave\":3,\"Id\":" + c + ",\"Nombre\":\"" + marca + " c\"}}",
                kiosko.Post("Control/BuscarEntidadPorCriterio", "criterio", "3", "entidad", "CausaBajaFiniquito", "id", b.ToString(),
                    "subclaves", "", "filtroClave", "Clave", "filtro", "Id>," + a, "filtro", "Id<," + c));
        }

        [Fact]
        public void LasBusquedasPorIdPorClaveYLaUltimaDanElRegistro()
        {
            int clave = ClaveLibre("tblCausaBajaFiniquito");
            int id = Causa(clave, "Buscada");
            string registro = "{\"Clave\":" + clave + ",\"Id\":" + id + ",\"Nombre\":\"" + marca + " Buscada\"}";
            // The SL form gives the bare row, and an empty string for an Id with no row; the other
            // forms wrap the same row.
            Assert.Equal(registro, kiosko.Post("Control/BuscarEntidadPorIdSL", "id", id.ToString(), "entidad", "CausaBajaFiniquito"));
            Assert.Equal("", kiosko.Post("Control/BuscarEntidadPorIdSL", "id", "-1", "entidad", "CausaBajaFiniquito"));
            Assert.Equal("{success: true, message: '',registro:" + registro + "}",
                kiosko.Post("Control/BuscarEntidadPorId", "id", id.ToString(), "entidad", "CausaBajaFiniquito"));
            // Each claves value is a property and a value, split by |.
            Assert.Equal("{ registro: " + registro + ", success: true}", kiosko.Post("Control/BuscarEntidadPorClave",
                "claves", "Clave|" + clave, "claves", "Nombre|" + marca + " Buscada", "entidad", "CausaBajaFiniquito"));

            int maxima = Convert.ToInt32(BaseDatos.Escalar("select max(Clave) from tblCausaBajaFiniquito"));
            // Only the key is checked, because the last row is the one with the highest Clave in
            // the whole table, which need not be this test's row.
            Assert.Contains("registro:{\"Clave\":" + maxima + ",", kiosko.Post("Control/BuscarUltimaEntidad", "entidad", "CausaBajaFiniquito"));
        }

        [Fact]
        public void BuscarRFCoCURPDaOtroRegistroConElMismoValor()
        {
            int id = Causa(ClaveLibre("tblCausaBajaFiniquito"), "Repetida");
            string[] buscar = { "propiedad", "Nombre", "valor", marca + " Repetida", "entidad", "CausaBajaFiniquito", "filtro", "" };
            // The property searched here is Nombre. With id 0, any row with this value counts, so
            // the row just saved is found.
            Assert.Contains("registro:{\"Clave\":", kiosko.Post("Control/BuscarRFCoCURP", Con(buscar, "id", "0")));
            // The record itself does not count.
            Assert.Equal("{success: true, message: '',registro:0}", kiosko.Post("Control/BuscarRFCoCURP", Con(buscar, "id", id.ToString())));
        }

        [Fact]
        public void ComboTextDaLosRegistrosDelFiltroConSuClaveRellena()
        {
            int id = Causa(7, "Siete");
            // The key comes back as the text "7", and in ClaveNombre as "007" before the name,
            // with ClaveNumero 7. The three id values are the entity, 3 and a condition.
            Assert.Equal("{ registros: [{\"Abreviacion\":null,\"AbreviacionAnterior\":null,\"Clave\":\"7\",\"ClaveAnterior\":null,\"ClaveNombre\":\"007 " +
                marca + " Siete\",\"ClaveNumero\":7,\"EstaBaja\":false,\"Extra\":null,\"Id\":" + id + ",\"Nombre\":\"" + marca +
                " Siete\",\"NombreAnterior\":\"\",\"NombreBaja\":\"\"}], success: true}",
                kiosko.Post("Control/ComboText", "id", "CausaBajaFiniquito", "id", "3", "id", "entidad.Nombre like '" + marca + "%'"));
        }

        [Fact]
        public void GuardarEntidadCreaYActualizaPorPropiedadesYValores()
        {
            int clave = ClaveLibre("tblCausaBajaFiniquito");
            // propiedades and valores are matched by position. Id 0 creates the row, and the reply
            // says fueGuardar:1 and carries the saved row.
            string creada = kiosko.Post("Control/GuardarEntidad", "entidad", "CausaBajaFiniquito",
                "propiedades", "Id", "propiedades", "Clave", "propiedades", "Nombre", "valores", "0", "valores", clave.ToString(), "valores", marca + " Creada");
            int id = Convert.ToInt32(BaseDatos.Escalar("select Id from tblCausaBajaFiniquito where Clave = @p0", clave));
            Assert.Equal("{success: true, message: '',fueGuardar:1 ,registros:{\"Clave\":" + clave + ",\"Id\":" + id + ",\"Nombre\":\"" + marca + " Creada\"}}", creada);

            // The same call with the row's Id updates that row.
            kiosko.Post("Control/GuardarEntidad", "entidad", "CausaBajaFiniquito",
                "propiedades", "Id", "propiedades", "Clave", "propiedades", "Nombre", "valores", id.ToString(), "valores", clave.ToString(), "valores", marca + " Cambiada");
            Assert.Equal(1, Contar("Id = @p0 and Nombre = @p1", id, marca + " Cambiada"));

            // A name with quotes and a backslash is stored as written.
            kiosko.Post("Control/GuardarEntidad", "entidad", "CausaBajaFiniquito",
                "propiedades", "Id", "propiedades", "Clave", "propiedades", "Nombre", "valores", id.ToString(), "valores", clave.ToString(), "valores", marca + " \"Voluntaria\" A\\B");
            Assert.Equal(1, Contar("Id = @p0 and Nombre = @p1", id, marca + " \"Voluntaria\" A\\B"));
        }

        [Fact]
        public void EliminarEntidadRehusaUnRegistroQueOtrosUsanYUnaEntidadNoValida()
        {
            int id = Causa(ClaveLibre("tblCausaBajaFiniquito"), "Usada");
            // A solicitud pointing to the cause through IdCausaBajaFiniquito makes the cause
            // related, so the delete is refused and the row stays.
            BaseDatos.Ejecutar("insert into tblSolicitudFiniquito (Clave, Nombre, IdCausaBajaFiniquito, TipoUrgente, EsIndemnizacion, PorcentajeIndemnizacion, " +
                "SalarioFiniquito, Es3MesesSueldo, Es20DiasPorAnio, EsPrimaAntiguedad, Estado) values (1, @p0, @p1, 0, 0, 0, 0, 0, 0, 0, 0)", marca + " Finiquito", id);
            Assert.Equal("{success: false, message: 'No se puede eliminar el registro seleccionado, ya que está relacionado a otros catálogos.'}",
                kiosko.Post("Control/EliminarEntidad", "entidad", "CausaBajaFiniquito", "id", id.ToString()));
            Assert.Equal(1, Contar("Id = @p0", id));
            // An entity name that matches no entity gets the answer 'Entidad no válida.'.
            Assert.Equal("{success: false, message: 'Entidad no válida.'}", kiosko.Post("Control/EliminarEntidad", "entidad", "Causa; drop", "id", "1"));
        }

        private static string[] Con(string[] campos, params string[] mas)
        {
            // Copies campos and then mas into one array, so the 8 shared values plus an id pair
            // make 10 values for one Post.
            string[] todos = new string[campos.Length + mas.Length];
            campos.CopyTo(todos, 0);
            mas.CopyTo(todos, campos.Length);
            return todos;
        }
    }
}
