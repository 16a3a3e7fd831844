/*
 * Extends the VelleLio generic ClaseLaboral service, int-keyed, with a lookup of one ClaseLaboral
 * by its integer clave.
 */
using VelleLio.Infraestructure.Core.BusinessInterfaces;

namespace KioskoSuperNOMINA.Core.BusinessInterfaces
{
  public interface  IServiciosClaseLaboral : VelleLio.Infraestructure.Core.BusinessInterfaces.IGenericServices<ClaseLaboral,int>
    {
      ClaseLaboral BuscarClaseLaboralPorClave(int ClaveClase);
    }
}
