/*
 * Drives the kiosk's Control endpoints for countries, states and postal-code lookup through a
 * Kiosko session, and checks the JSON, pipe-separated or PDF text they return. The read-only tests
 * run against the XML data as it is shipped. The tests that save or delete wrap their steps in
 * ConArchivosRestaurados, which copies every Config/Paises*.config before the test and puts them
 * back in a finally block. Inside a saving test, each save is followed by a list or lookup call in
 * the same session that reads the change back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace KioskoSuperNOMINA.Tests
{
    /// <summary>
    /// Countries, states and postal codes (Control/*Paises*, *Estados*, ObtenerInfoEMCCP*), over the XML files
    /// Config/Paises.config and Config/PaisesNNNEstados|Municipios|Ciudades.config. The tests that save put the
    /// files back as they were.
    /// </summary>
    public class CodigoPostalTests
    {
        /// <summary>
        /// The three country lists are each checked for México under key 1, and each list has its
        /// own shape.
        /// </summary>
        [Fact]
        public void LasListasDePaisesTraenMexicoConSuClave()
        {
            using (var kiosko = new Kiosko())
            {
                // The plain combo wraps its rows in a "{ registros: [" object rather than
                // returning a bare array.
                Assert.StartsWith("{ registros: [", kiosko.Post("Control/ComboTextPaises"));
                Assert.Contains("\"ClaveNombre\":\"1 México\"", kiosko.Post("Control/ComboTextPaises"));
                Assert.Contains("\"ClaveNombre\":\"1 México\"", kiosko.Post("Control/ComboTextPaises2"));
                // The SL list returns the raw country fields, including the name of the country's
                // municipalities file. For key 1 that name is Paises001Municipios.config, which
                // fits the PaisesNNN pattern of the Config folder.
                Assert.Contains("\"Clave\":1,\"Id\":1,\"MunicipiosNombreArchivo\":\"Paises001Municipios.config\",\"Nombre\":\"México\"",
                    kiosko.Post("Control/ComboTextPaisesSL"));
            }
        }

        [Fact]
        public void LasListasDeEstadosTraenLosDelPaisConSuAbreviacionYRango()
        {
            using (var kiosko = new Kiosko())
            {
                Assert.Contains("\"ClaveNombre\":\"14 Jalisco\"", kiosko.Post("Control/ComboTextEstados", "pais", "1"));
                Assert.Contains("\"Abreviacion\":\"JC\"", kiosko.Post("Control/ComboTextEstados2", "pais", "1"));
                string sl = kiosko.Post("Control/ComboTextEstadosSL", "pais", "1");
                // Rango1 and Rango2 are the postal range that ObtenerInfoEMCCP matches codes
                // against; 44100 in a later test falls inside 44000–49999. NombreAnterior equals
                // Nombre while the state has not been renamed.
                Assert.Contains("\"ClaveNombre\":\"14 Jalisco\",\"ClaveNumero\":14,\"Id\":14,\"Nombre\":\"Jalisco\",\"NombreAnterior\":\"Jalisco\",\"NombrePais\":\"México\",\"Rango1\":\"44000\",\"Rango2\":\"49999\",\"SubClave\":\"JC\"", sl);
                // Splitting on the "ClaveNumero" key gives one more piece than there are
                // occurrences, so Length - 1 counts the states of country 1, which is 32.
                Assert.Equal(32, sl.Split(new[] { "\"ClaveNumero\"" }, StringSplitOptions.None).Length - 1);
                // A country key with no states gives a bare empty array, not an error reply.
                Assert.Equal("[]", kiosko.Post("Control/ComboTextEstadosSL", "pais", "99"));
            }
        }

        [Fact]
        public void GuardarPaisesSLAgregaUnPaisConSuArchivoDeEstadosYEliminarPaisLoQuita()
        {
            ConArchivosRestaurados(() =>
            {
                using (var kiosko = new Kiosko())
                {
                    string paises = kiosko.Post("Control/ComboTextPaisesSL");
                    // Drops the closing ']' of the returned array, appends Canadá with Id 0 under
                    // key 9, and closes the array again. The payload is therefore the existing
                    // countries as the endpoint listed them, plus the new one.
                    string conCanada = paises.Substring(0, paises.Length - 1) + ",{\"Id\":0,\"Clave\":9,\"Nombre\":\"Canadá\",\"AbreviacionCP\":\"PC\"}]";
                    // The reply text is compared character for character with what the endpoint
                    // writes.
                    Assert.Equal("{succes:true}", kiosko.Post("Control/GuardarActualizarPaisSL", "Paises", conCanada));
                    Assert.Contains("\"ClaveNombre\":\"9 Canadá\"", kiosko.Post("Control/ComboTextPaises2"));
                    // The new country starts with no states.
                    Assert.Equal("[]", kiosko.Post("Control/ComboTextEstadosSL", "pais", "9"));
                    // Adding a country leaves the states of country 1 in place.
                    Assert.Contains("\"Nombre\":\"Jalisco\"", kiosko.Post("Control/ComboTextEstadosSL", "pais", "1"));

                    // The country is deleted by its key, 9, and not by its Id.
                    Assert.Equal("{succes:true}", kiosko.Post("Control/EliminarPais", "pais", "9"));
                    Assert.DoesNotContain("Canadá", kiosko.Post("Control/ComboTextPaises2"));
                    Assert.Contains("\"ClaveNombre\":\"1 México\"", kiosko.Post("Control/ComboTextPaises2"));
                }
            });
        }

        [Fact]
        public void GuardarPaisRenombraPorElNombreAnteriorYAgregaLosNuevos()
        {
            ConArchivosRestaurados(() =>
            {
                using (var kiosko = new Kiosko())
                {
                    // Each "paises" value is "name,previous name,key". Guatemala matches an
                    // existing name and is renamed under key 3. Belice matches none, so it is
                    // added as 8.
                    Assert.Equal("{succes:true}", kiosko.Post("Control/GuardarActualizarPais",
                        "paises", "Guatemala (República),Guatemala,3", "paises", "Belice,Belice,8"));
                    string lista = kiosko.Post("Control/ComboTextPaises2");
                    Assert.Contains("\"ClaveNombre\":\"3 Guatemala (República)\"", lista);
                    Assert.Contains("\"ClaveNombre\":\"8 Belice\"", lista);
                    // The added country has no states, so the list is an empty array.
                    Assert.Equal("[]", kiosko.Post("Control/ComboTextEstados2", "pais", "8"));
                }
            });
        }

        [Fact]
        public void GuardarEstadosSLReemplazaLosEstadosDelPaisYEliminarEstadoQuitaUno()
        {
            ConArchivosRestaurados(() =>
            {
                using (var kiosko = new Kiosko())
                {
                    // Claves and ranges travel as strings; Sacatepéquez covers 3000–3999.
                    string estados = "[{\"Clave\":\"1\",\"Nombre\":\"Guatemala\",\"Abreviacion\":\"GU\",\"Rango1\":\"1000\",\"Rango2\":\"1999\"}," +
                                     "{\"Clave\":\"3\",\"Nombre\":\"Sacatepéquez\",\"Abreviacion\":\"SA\",\"Rango1\":\"3000\",\"Rango2\":\"3999\"}]";
                    // This replaces the whole state list of country 3 with these two entries.
                    Assert.Equal("{succes:true}", kiosko.Post("Control/GuardarActualizarEstadoSL", "estados", estados, "pais", "3"));
                    string sl = kiosko.Post("Control/ComboTextEstadosSL", "pais", "3");
                    // ClaveNombre pads the key to two digits, so Clave "3" reads "03
                    // Sacatepéquez". The Anterior fields repeat the values that were just saved.
                    Assert.Contains("\"Abreviacion\":\"SA\",\"AbreviacionAnterior\":\"SA\",\"Clave\":\"3\",\"ClaveAnterior\":\"3\",\"ClaveNombre\":\"03 Sacatepéquez\"", sl);
                    Assert.Contains("\"Rango1\":\"1000\",\"Rango2\":\"1999\"", sl);
                    // 3010 lies in Sacatepéquez's 3000–3999 range, so the lookup gives state 3. No
                    // municipality or city file covers it, so both names come back empty.
                    Assert.Equal("{success:true,estado:{id:\"3\",nombre:\"Sacatepéquez\"},municipio:{nombre:\"\"},ciudad:{nombre:\"\"}}",
                        kiosko.Post("Control/ObtenerInfoEMCCP", "codigoPostal", "3010", "pais", "3"));

                    // Removes state 1 from country 3 and leaves the rest of that country's states.
                    Assert.Equal("{succes:true}", kiosko.Post("Control/EliminarEstado", "estado", "1", "pais", "3"));
                    sl = kiosko.Post("Control/ComboTextEstadosSL", "pais", "3");
                    Assert.DoesNotContain("\"Nombre\":\"Guatemala\"", sl);
                    Assert.Contains("\"Nombre\":\"Sacatepéquez\"", sl);
                }
            });
        }

        [Fact]
        public void GuardarEstadoActualizaPorElNombreAnteriorYAgregaLosNuevos()
        {
            ConArchivosRestaurados(() =>
            {
                using (var kiosko = new Kiosko())
                {
                    // Each "estados" value is "name,previous name,key,abbreviation". Texas is
                    // renamed Tejas and keeps key 48 with TEX. Florida is not among country 2's
                    // states (see the report test), so it is added as 12 with FL.
                    Assert.Equal("{succes:true}", kiosko.Post("Control/GuardarActualizarEstado",
                        "estados", "Tejas,Texas,48,TEX", "estados", "Florida,Florida,12,FL", "pais", "2"));
                    string lista = kiosko.Post("Control/ComboTextEstados2", "pais", "2");
                    Assert.Contains("\"Abreviacion\":\"TEX\",\"AbreviacionAnterior\":\"TEX\",\"Clave\":\"48\"", lista);
                    // Key 48 now appears under its new name.
                    Assert.Contains("\"ClaveNombre\":\"48 Tejas\"", lista);
                    Assert.Contains("\"Abreviacion\":\"FL\",\"AbreviacionAnterior\":\"FL\",\"Clave\":\"12\"", lista);
                    // The state keeps its postal-code range.
                    Assert.Equal("{success:true,estado:{id:\"48\",nombre:\"Tejas\"},municipio:{nombre:\"\"},ciudad:{nombre:\"\"}}",
                        kiosko.Post("Control/ObtenerInfoEMCCP", "codigoPostal", "75001", "pais", "2"));
                }
            });
        }

        [Fact]
        public void LaImpresionDeEstadosListaLosDelPaisYLaDePaisesLosPaises()
        {
            using (var kiosko = new Kiosko())
            {
                // The parameters are stored in the session, and Reportes/Visualizador, fetched
                // next in the same session, renders the PDF from them, so the two calls must stay
                // in this order.
                Assert.Equal("{success:true}", kiosko.Post("Control/GuardarParametrosEstados", "idPais", "2"));
                List<string> estados = Pdf.DelVisor(kiosko.Texto("Reportes/Visualizador")).Textos;
                // Skips to the "Clave" header and takes nine texts: two headers, three key/name
                // pairs with two-digit keys such as "06", and the total line.
                Assert.Equal(new[] { "Clave", "Nombre", "06", "California", "32", "Nevada", "48", "Texas", "Total registros: 3" },
                    estados.SkipWhile(t => t != "Clave").Take(9));

                Assert.Equal("{success:true}", kiosko.Post("Control/GuardarParametrosPaises"));
                List<string> paises = Pdf.DelVisor(kiosko.Texto("Reportes/Visualizador")).Textos;
                Assert.Contains("PAÍSES", paises);
                // Skips past the "Nombre" header and takes the first six texts: the first three
                // countries, in key order.
                Assert.Equal(new[] { "1", "México", "2", "Estados Unidos", "3", "Guatemala" }, paises.SkipWhile(t => t != "Nombre").Skip(1).Take(6));
            }
        }

        [Fact]
        public void UnCodigoPostalConocidoDaSuEstadoMunicipioYCiudad()
        {
            using (var kiosko = new Kiosko())
            {
                Assert.Equal("{success:true,estado:{id:\"14\",nombre:\"Jalisco\"},municipio:{nombre:\"Guadalajara\"},ciudad:{nombre:\"Guadalajara\"}}",
                    kiosko.Post("Control/ObtenerInfoEMCCP", "codigoPostal", "44100", "pais", "1"));
                // The same lookup as above, written as id|state|municipality|city.
                Assert.Equal("14|Jalisco|Guadalajara|Guadalajara", kiosko.Post("Control/ObtenerInfoEMCCP2", "codigoPostal", "44100", "pais", "1"));
            }
        }

        [Fact]
        public void CadaCodigoPostalCaeEnElEstadoCuyoRangoLoContiene()
        {
            using (var kiosko = new Kiosko())
            {
                // 66360 is in Santa Catarina's second range (rango3..rango4).
                Assert.Equal("19|Nuevo León|Santa Catarina|Santa Catarina", kiosko.Post("Control/ObtenerInfoEMCCP2", "codigoPostal", "66360", "pais", "1"));
                // The same number is another state in another country.
                Assert.Equal("6|California||", kiosko.Post("Control/ObtenerInfoEMCCP2", "codigoPostal", "90210", "pais", "2"));
                // A code in a state's range with no municipality or city listed gives only the state.
                Assert.Equal("1|Aguascalientes||", kiosko.Post("Control/ObtenerInfoEMCCP2", "codigoPostal", "20000", "pais", "1"));
            }
        }

        [Fact]
        public void UnCodigoPostalDesconocidoNoDaEstado()
        {
            using (var kiosko = new Kiosko())
            {
                // 17000-19999 is in no Mexican state's range.
                Assert.Equal("{success:false}", kiosko.Post("Control/ObtenerInfoEMCCP", "codigoPostal", "18000", "pais", "1"));
                // When no state matches, the pipe variant returns an empty string rather than a
                // failure object.
                Assert.Equal("", kiosko.Post("Control/ObtenerInfoEMCCP2", "codigoPostal", "18000", "pais", "1"));
                // 44100 matches Jalisco in country 1, but under a country with no states the
                // lookup fails.
                Assert.Equal("{success:false}", kiosko.Post("Control/ObtenerInfoEMCCP", "codigoPostal", "44100", "pais", "99"));
            }
        }

        /// <summary>
        /// Runs the test and then writes back every Config/Paises*.config as it was, deleting the ones it added.
        /// </summary>
        private static void ConArchivosRestaurados(Action prueba)
        {
            // Config sits under the kiosk's web root, next to the files the endpoints rewrite.
            string config = Path.Combine(Kiosko.RaizWeb, "Config");
            var originales = new Dictionary<string, byte[]>();
            // Keeps the bytes of each matching file, keyed by its full path, before the test runs.
            foreach (string archivo in Directory.GetFiles(config, "Paises*.config"))
                originales.Add(archivo, File.ReadAllBytes(archivo));
            try
            {
                // Runs inside try so the files are put back even when an assertion throws.
                prueba();
            }
            finally
            {
                // Files added during the test, such as a new country's state file, are not in the
                // copy and are deleted first.
                foreach (string archivo in Directory.GetFiles(config, "Paises*.config"))
                    if (!originales.ContainsKey(archivo))
                        File.Delete(archivo);
                // Rewriting every saved file undoes changed content. It also recreates any file
                // the test deleted, for example when a country or state was removed.
                foreach (var original in originales)
                    File.WriteAllBytes(original.Key, original.Value);
            }
        }
    }
}
