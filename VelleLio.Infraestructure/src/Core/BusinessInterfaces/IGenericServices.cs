/*
 * Declares two service contracts: generic persistence of an entity type keyed by an id type, and
 * saving and reading help text for the controls on each screen.
 */
using System.Collections.Generic;

namespace VelleLio.Infraestructure.Core.BusinessInterfaces
{
	public interface IGenericServices<T, Id>
	{

		T Save(T entity);

		T Update(T entity);

		void Delete(T entity);

		T FindById(Id id);

		IList<T> FindAll();
	}

    public interface IServiciosAyudaControl
    {
        void GuardarAyuda(string pantalla, string idControl, string textoAyuda);

        System.Xml.XmlNodeList ObtenerAyudaPantalla(string pantalla);

        string ObtenerAyudaPantallaSL(string pantalla);
    }
}
