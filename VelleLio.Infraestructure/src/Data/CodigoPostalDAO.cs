using System;
using VelleLio.Infraestructure.Core.DataInterfaces;

namespace VelleLio.Infraestructure.Data
{
    /// <summary>
    /// Clase que implementa ICodigoPostalDAO; ServiciosCodigoPostal sólo la recibe, las búsquedas por código
    /// postal están en los DAO de estados, municipios y ciudades
    /// </summary>
    public class CodigoPostalDAO : GenericXMLDAO<Object, Int32>, ICodigoPostalDAO
    {
    }
}
