using System.Collections.Generic;
using VelleLio.Infraestructure.Core.DataInterfaces;

namespace KioskoSuperNOMINA.Core.DataInterfaces
{
    /// <summary>
    /// Employee data access. Lookups are by employee key.
    /// </summary>
    public interface IEmpleadoDAO : VelleLio.Infraestructure.Core.DataInterfaces.IGenericDAO<Empleado, int>
    {
        bool VerificarEmpleadoExistente(Empleado entity);
        string ObtenerNombreEmpleado(int clave);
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
