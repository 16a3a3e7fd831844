/*
 * Extends the VelleLio generic Log DAO with the same four queries as IServiciosLog: screen and
 * user lists as PantallaBitacora, and two ObtenerListaLog overloads.
 */
using System;
using System.Collections.Generic;
using VelleLio.Infraestructure.Core.DataInterfaces;

namespace KioskoSuperNOMINA.Core.DataInterfaces
{
    public interface ILogDAO : VelleLio.Infraestructure.Core.DataInterfaces.IGenericDAO<Log, int>
    {
        List<PantallaBitacora> obtenerListaPantallas();
        List<PantallaBitacora> obtenerListaUsuarios();
        List<Log> ObtenerListaLog(DateTime fechaInicio, DateTime fechaFin, string pantalla, string usuario);
        List<Log> ObtenerListaLog(ParametrosBitacora parametros);
    }
}
