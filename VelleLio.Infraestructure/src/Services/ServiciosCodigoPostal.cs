/*
 * Manages the geographic catalogue behind postal codes (countries, states, municipalities and
 * cities), with one injected DAO per level. Most methods hand their arguments straight to a DAO.
 * The bulk savers do the real work. The comma-string savers find each record by its old name and
 * overwrite it. The SL savers call LimpiarXML, load the XML document, append one registro element
 * per item, and call Guardar once after the loop. The country saver writes a states file name of
 * the form "Paises" plus a three-digit key, and the states saver loads that same stem.
 */
using System.Collections.Generic;
using VelleLio.Infraestructure.Core;
using VelleLio.Infraestructure.Core.BusinessInterfaces;
using VelleLio.Infraestructure.Core.DataInterfaces;

namespace VelleLio.Infraestructure.Services
{
    public class ServiciosCodigoPostal : IServiciosCodigoPostal
    {
        #region Variables Globales
        private readonly ICodigoPostalDAO _DAO;
        private readonly IPaisDAO _DAOPais;
        private readonly IEstadoDAO _DAOEstado;
        private readonly IMunicipioDAO _DAOMunicipio;
        private readonly ICiudadDAO _DAOCiudad;
        #endregion

        #region Constructors
        public ServiciosCodigoPostal(ICodigoPostalDAO dao, IPaisDAO dao2, IEstadoDAO dao3, IMunicipioDAO dao4, ICiudadDAO dao5)
        {
            _DAO = dao;
            _DAOPais = dao2;
            _DAOEstado = dao3;
            _DAOMunicipio = dao4;
            _DAOCiudad = dao5;
        }
        #endregion

        #region Metodos Públicos
        #region Pais
        public IList<Pais> ObtenerPaises()
        {
            return _DAOPais.ObtenerPaises();
        }

        /// <summary>
        /// Each element must be a string "newName,oldName,key". For example, "Chile,Chil,152" finds
        /// the country stored as "Chil", renames it to "Chile" and sets Clave to 152. A non-string
        /// element throws InvalidCastException in the foreach. Fewer than three parts throws
        /// IndexOutOfRangeException. A non-numeric key makes int.Parse throw, and records saved
        /// before that point stay saved.
        /// </summary>
        public void GuardarActualizarPaises(System.Array paises)
        {
            foreach (string item in paises)
            {
                var nombrePais = item.Split(',')[0];
                var nombrePaisAnt = item.Split(',')[1];
                var claveNumero = int.Parse(item.Split(',')[2]);
                var entity = _DAOPais.ObtenerPaisPorNombre(nombrePaisAnt);
                entity.Nombre = nombrePais;
                entity.Clave = claveNumero;
                _DAOPais.GuardarActualizarPais(entity);
            }
        }

        public void GuardarActualizarPaisesSL(IList<Pais> paises)
        {
            _DAOPais.LimpiarXML();

            var doc = _DAOPais.Cargar("Paises");

            foreach (Pais pais in paises)
            {
                // The root is looked up again for every item. If no /paises element exists, every
                // item is skipped, yet Guardar still runs.
                var root = doc.SelectSingleNode("/paises");
                if (root != null)
                {
                    var node = root;
                    // Clave is numeric, so it goes in raw. Nombre and AbreviacionCP pass through
                    // SecurityElement.Escape so characters like & or < do not break the reparsed
                    // InnerXml. For Clave 52 the estados element reads "Paises052Estados.config".
                    node.InnerXml = node.InnerXml + "<registro><pais>" + pais.Clave + "</pais><nombre>" + System.Security.SecurityElement.Escape(pais.Nombre) + "</nombre><CP>" + System.Security.SecurityElement.Escape(pais.AbreviacionCP) + "</CP><rango1></rango1><rango2></rango2><rango3></rango3><rango4></rango4>" +
                        "<estados>" + "Paises" + pais.Clave.ToString("000") + "Estados.config</estados><municipios></municipios><ciudades></ciudades></registro>";

                    if (!string.IsNullOrEmpty(pais.CiudadesNombreArchivo))
                    {
                        // LastChild is the registro just appended, because the new markup was
                        // added at the end of InnerXml.
                        root.LastChild.SelectSingleNode("ciudades").InnerText = pais.CiudadesNombreArchivo;
                    }

                    if (!string.IsNullOrEmpty(pais.MunicipiosNombreArchivo))
                    {
                        root.LastChild.SelectSingleNode("municipios").InnerText = pais.MunicipiosNombreArchivo;
                    }

                    // Id 0 marks a country with no stored identity. Only for such a country is a
                    // states file created, empty, under the same name placed in its estados
                    // element.
                    if (pais.Id.Equals(0))
                    {
                        _DAOPais.Crear("Paises" + pais.Clave.ToString("000") + "Estados.config", "<estados></estados>");
                    }
                }
            }
            _DAOPais.Guardar(doc);
        }

        public void EliminarPais(int idPais)
        {
            var entity = _DAOPais.ObtenerPaisPorId(idPais);
            _DAOPais.EliminarPais(entity);
        }

        public Pais ObtenerPaisPorId(int id)
        {
            return _DAOPais.ObtenerPaisPorId(id);
        }

        public Pais ObtenerPaisPorNombre(string nombrePais)
        {
            return _DAOPais.ObtenerPaisPorNombre(nombrePais);
        }
        #endregion

        #region Estado
        /// <summary>
        /// The DAO receives a stub entity that carries only the state id and the country id, with
        /// no lookup first.
        /// </summary>
        public void EliminarEstado(int idEstado, int idPais)
        {
            var entity = new Estado();
            entity.Id = idEstado;
            entity.Pais = new Pais { Id = idPais };

            _DAOEstado.EliminarEstado(entity);
        }

        /// <summary>
        /// The format differs from the countries one: "newName,oldName,key,abbreviation", with the
        /// key at index 2 and the abbreviation at index 3. The old-name lookup is limited to
        /// idPais, so the same state name can exist under different countries.
        /// </summary>
        public void GuardarActualizarEstados(System.Array estados, int idPais)
        {
            foreach (string item in estados)
            {
                var nombreEdo = item.Split(',')[0];
                var nombreEdoAnt = item.Split(',')[1];
                var abreviacionEdo = item.Split(',')[3];
                var claveNumero = System.Convert.ToInt32(item.Split(',')[2]);
                var entity = _DAOEstado.ObtenerEstadoPorNombre(nombreEdoAnt, idPais);
                entity.Clave = claveNumero;
                entity.Nombre = nombreEdo;
                entity.Abreviacion = abreviacionEdo;
                _DAOEstado.GuardarActualizarEstado(entity);
            }
        }

        public void GuardarActualizarEstadosSL(IList<EstadoPais> estados, int pais)
        {
            _DAOEstado.LimpiarXML(pais);

            // For pais 7 this gives "Paises007Estados", the same stem GuardarActualizarPaisesSL
            // wrote into the estados element for Clave 7.
            var fileName = "Paises" + pais.ToString("000") + "Estados";
            var doc = _DAOEstado.Cargar(fileName);

            foreach (var estadoInsertar in estados)
            {
                var root = doc.SelectSingleNode("/estados");
                if (root != null)
                {
                    var node = root;
                    string innerXml = node.InnerXml;
                    // Clave, Nombre and Abreviacion are escaped. The abbreviation goes in the
                    // first edo1 and the second edo1 is left empty. Both rango elements start
                    // empty and are filled below only when a value is given.
                    node.InnerXml = innerXml + "<registro><estado>" +
                        System.Security.SecurityElement.Escape(estadoInsertar.Clave) + "</estado><nombre>" +
                        System.Security.SecurityElement.Escape(estadoInsertar.Nombre) + "</nombre><edo1>" +
                        System.Security.SecurityElement.Escape(estadoInsertar.Abreviacion) + "</edo1>" +
                        "<edo1></edo1>" +
                        "<rango1></rango1><rango2></rango2>" + "</registro>";

                    if (!string.IsNullOrEmpty(estadoInsertar.Rango1))
                    {
                        // InnerText escapes the text itself, so the range values need no
                        // SecurityElement.Escape.
                        root.LastChild.SelectSingleNode("rango1").InnerText = estadoInsertar.Rango1;
                    }

                    if (!string.IsNullOrEmpty(estadoInsertar.Rango2))
                    {
                        root.LastChild.SelectSingleNode("rango2").InnerText = estadoInsertar.Rango2;
                    }
                }
            }
            _DAOEstado.Guardar(doc, fileName);
        }

        /// <summary>
        /// If the country Id comes back as 0, it is treated as not found and the result is an empty
        /// list, not null.
        /// </summary>
        public IList<EstadoPais> ObtenerEstados(int pais)
        {
            IList<EstadoPais> estadosConvertidos = new List<EstadoPais>();

            var entityPais = _DAOPais.ObtenerPaisPorId(pais);
            if (entityPais.Id != 0)
            {
                IList<Estado> estados = _DAOEstado.ObtenerEstados(entityPais);

                foreach (var estado in estados)
                {
                    var estadoPais = new EstadoPais();
                    estadoPais.Id = estado.Id;
                    estadoPais.Clave = estado.Clave.ToString();
                    // The Anterior fields copy the loaded values next to the editable ones, the
                    // same old/new pairing the comma-string savers use to find a record by its
                    // previous name.
                    estadoPais.ClaveAnterior = estadoPais.Clave;
                    // A null SubClave becomes "" in Abreviacion, while SubClave itself stays null.
                    estadoPais.Abreviacion = estado.SubClave == null ? "" : estado.SubClave;
                    estadoPais.AbreviacionAnterior = estadoPais.Abreviacion;
                    estadoPais.NombrePais = entityPais.Nombre;
                    estadoPais.Nombre = estado.Nombre;
                    estadoPais.ClaveNumero = estado.Clave;
                    estadoPais.NombreAnterior = estadoPais.Nombre;
                    // Clave is parsed back to an int to pad it to two digits. Clave 5 with Nombre
                    // "Jalisco" gives "05 Jalisco", and a three-digit key keeps all three digits.
                    estadoPais.ClaveNombre = int.Parse(estadoPais.Clave).ToString("00") + " " + estadoPais.Nombre;
                    estadoPais.SubClave = estado.SubClave;
                    estadoPais.Rango1 = estado.Rango1;
                    estadoPais.Rango2 = estado.Rango2;
                    estadosConvertidos.Add(estadoPais);
                }
            }

            return estadosConvertidos;
        }

        public Estado ObtenerEstadoPorNombre(string nombreEstado, int idPais)
        {
            return _DAOEstado.ObtenerEstadoPorNombre(nombreEstado, idPais);
        }

        public Estado ObtenerEstadoPorCP(int codigoPostal, Pais entityPais)
        {
            return _DAOEstado.ObtenerEstadoPorCP(codigoPostal, entityPais);
        }
        #endregion

        #region Municipio
        /// <summary>
        /// Municipality and city lists are scoped by country. The postal-code lookups below are
        /// scoped by state.
        /// </summary>
        public IList<Municipio> ObtenerMunicipios(Pais entityPais)
        {
            return _DAOMunicipio.ObtenerMunicipios(entityPais);
        }

        public Municipio ObtenerMunicipioPorCP(int codigoPostal, Estado entityEstado)
        {
            return _DAOMunicipio.ObtenerMunicipioPorCP(codigoPostal, entityEstado);
        }
        #endregion

        #region Ciudad
        public IList<Ciudad> ObtenerCiudades(Pais entityPais)
        {
            return _DAOCiudad.ObtenerCiudades(entityPais);
        }

        public Ciudad ObtenerCiudadPorCP(int codigoPostal, Estado entityEstado)
        {
            return _DAOCiudad.ObtenerCiudadPorCP(codigoPostal, entityEstado);
        }
        #endregion
        #endregion
    }
}
