using System.Collections.Generic;
using VelleLio.Infraestructure.Core.DataInterfaces;

namespace KioskoSuperNOMINA.Core.DataInterfaces
{
    /// <summary>
    /// ObtenerPerido finds a period by type, number, year and month.
    /// </summary>
    public interface IPeriodoDAO : VelleLio.Infraestructure.Core.DataInterfaces.IGenericDAO<Periodo, int>
    {
        Periodo ObtenerPerido(int tipo, int numero, int Anio, int Mes);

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
