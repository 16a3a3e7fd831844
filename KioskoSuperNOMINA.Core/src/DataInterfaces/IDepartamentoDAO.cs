/*
 * Extends the VelleLio generic Departamento DAO with a single lookup by string clave.
 */
using VelleLio.Infraestructure.Core.DataInterfaces;

namespace KioskoSuperNOMINA.Core.DataInterfaces
{
    public interface IDepartamentoDAO : VelleLio.Infraestructure.Core.DataInterfaces.IGenericDAO<Departamento,int>
    {
        Departamento ObtenerDepartamento(string clave);
    }
}
