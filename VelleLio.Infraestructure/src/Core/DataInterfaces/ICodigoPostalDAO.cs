using System.Collections.Generic;
using System.Xml;

namespace VelleLio.Infraestructure.Core.DataInterfaces
{
    /// <summary>
    /// Acceso al archivo XML de los códigos postales.
    /// </summary>
    public interface ICodigoPostalDAO
    {
    }

    /// <summary>
    /// Acceso al archivo XML de los países.
    /// </summary>
    public interface IPaisDAO
    {
        IList<Pais> ObtenerPaises();
        Pais ObtenerPaisPorId(int id);
        Pais ObtenerPaisPorNombre(string nombrePais);
        void GuardarActualizarPais(Pais entity);
        void EliminarPais(Pais entity);
        void LimpiarXML();
        XmlDocument Cargar(string archivo);
        void Crear(string archivo, string xml);
        void Guardar(XmlDocument doc);
    }

    /// <summary>
    /// Acceso a los archivos XML de los estados de cada país.
    /// </summary>
    public interface IEstadoDAO
    {
        IList<Estado> ObtenerEstados(Pais entityPais);
        Estado ObtenerEstadoPorNombre(string nombreEstado, int idPais);
        Estado ObtenerEstadoPorCP(int codigoPostal, Pais entityPais);
        void GuardarActualizarEstado(Estado entity);
        void EliminarEstado(Estado entity);
        void LimpiarXML(int pais);
        XmlDocument Cargar(string archivo);
        void Guardar(XmlDocument doc, string archivo);
    }

    /// <summary>
    /// Acceso a los archivos XML de los municipios de cada país.
    /// </summary>
    public interface IMunicipioDAO
    {
        IList<Municipio> ObtenerMunicipios(Pais entityPais);
        Municipio ObtenerMunicipioPorCP(int codigoPostal, Estado entityEstado);
    }
}
