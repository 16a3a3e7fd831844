/*
 * Data-access counterpart of the ClaseLaboral service, adding a lookup by integer clave.
 */
using VelleLio.Infraestructure.Core.DataInterfaces;

namespace KioskoSuperNOMINA.Core.DataInterfaces
{
    public interface IClaseLaboralDAO : VelleLio.Infraestructure.Core.DataInterfaces.IGenericDAO<ClaseLaboral,int>
    {
        ClaseLaboral BuscarClaseLaboralPorClave(int ClaveClase);
    }
}
