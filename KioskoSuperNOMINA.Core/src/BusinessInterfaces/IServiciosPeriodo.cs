using System.Collections.Generic;
using VelleLio.Infraestructure.Core.BusinessInterfaces;
using KioskoSuperNOMINA.Core;

namespace KioskoSuperNOMINA.Core.BusinessInterfaces
{
    /// <summary>
    /// Period services over current and historical periods.
    /// </summary>
    public interface IServiciosPeriodo : VelleLio.Infraestructure.Core.BusinessInterfaces.IGenericServices<Periodo, int>
    {
        /// <summary>
        /// Revisa en el histórico de periodos si hay periodos anteriores (archivo DBF)
        /// </summary>
        /// <param name="anio">Año de busqueda</param>
        /// <param name="mes">Mes de busqueda</param>
        /// <param name="tipo">Tipo de periodo (0.- Todos 1.-Semanal, 2.- Decenal, 5.- Mensual, 9.- Especial</param>
        /// <param name="numero">Numero de periodo</param>
        /// <returns></returns>
        List<Periodo> ObtenerPeriodosHistoricos(int anio = 0, int mes = 0, int tipo = 0, int numero = 0);

        /// <summary>
        /// Método para obtener un listado de años para los periodos anteriores
        /// </summary>
        /// <returns></returns>
        List<int> ObtenerAniosPeriodos();
    }
}
