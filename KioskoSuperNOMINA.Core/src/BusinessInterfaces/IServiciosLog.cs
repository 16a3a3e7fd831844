/*
 * Extends the VelleLio generic Log service with lists of screens and users as PantallaBitacora
 * entries, plus two ways to query log rows.
 */
using System;
using System.Collections.Generic;
using VelleLio.Infraestructure.Core.BusinessInterfaces;

namespace KioskoSuperNOMINA.Core.BusinessInterfaces
{
    public interface IServiciosLog : VelleLio.Infraestructure.Core.BusinessInterfaces.IGenericServices<Log, int>
    {
        List<PantallaBitacora> obtenerListaPantallas();
        List<PantallaBitacora> obtenerListaUsuarios();
        List<Log> ObtenerListaLog(DateTime fechaInicio, DateTime fechaFin, string pantalla, string usuario);
        /// <summary>
        /// Overload that takes its filters as one ParametrosBitacora object instead of separate
        /// dates, screen and user.
        /// </summary>
        List<Log> ObtenerListaLog(ParametrosBitacora parametros);
    }
}
