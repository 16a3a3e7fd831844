using System.Collections.Generic;
using VelleLio.Infraestructure.Core.BusinessInterfaces;

namespace KioskoSuperNOMINA.Core.BusinessInterfaces
{
    /// <summary>
    /// Employee services. Lookups take the employee key, not the Id.
    /// </summary>
    public interface IServiciosEmpleado : VelleLio.Infraestructure.Core.BusinessInterfaces.IGenericServices<Empleado, int>
    {
        bool VerificaEmpleadoRecuperar(Empleado entity);
        bool VerificarEmpleadoExistente(Empleado entity);
        bool VerificaEmpleadoVigente(Empleado entity);
        Empleado BuscarEmpleadoPorClave(int ClaveEmpleado);
        VacacionSaldo BuscarSaldoVacacionPorClave(int ClaveEmpleado);
        /// <summary>
        /// método para obtener datos del empleado para reporte de antigüedad de empleados
        /// </summary>
        /// <param name="hql">cadena de filtros</param>
        /// <returns>lista de empleados</returns>
        List<Empleado> AntiguedadEmpleados(string hql);
    }
}
