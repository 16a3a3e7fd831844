/*
 * Extends the VelleLio generic Empresa service with a parameterless ObtenerEmpresa that returns a
 * single Empresa.
 */
using VelleLio.Infraestructure.Core.BusinessInterfaces;

namespace KioskoSuperNOMINA.Core.BusinessInterfaces
{
  public interface IServiciosEmpresa : VelleLio.Infraestructure.Core.BusinessInterfaces.IGenericServices<Empresa,int>
    {
        Empresa ObtenerEmpresa();
    }
}
