/*
 * Extends the VelleLio generic Empresa DAO with a parameterless lookup that returns one Empresa.
 */
using VelleLio.Infraestructure.Core.DataInterfaces;

namespace KioskoSuperNOMINA.Core.DataInterfaces
{
    public interface IEmpresaDAO : VelleLio.Infraestructure.Core.DataInterfaces.IGenericDAO<Empresa, int>
    {
        Empresa ObtenerEmpresa();
    }
}
