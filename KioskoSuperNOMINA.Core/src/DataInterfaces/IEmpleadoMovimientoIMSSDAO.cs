/*
 * Extends the VelleLio generic EmpleadoMovimientoIMSS DAO with the same two lookups the service
 * declares: by id, date and type, and all movements for an id.
 */
using System;
using System.Collections.Generic;
using VelleLio.Infraestructure.Core.DataInterfaces;

namespace KioskoSuperNOMINA.Core.DataInterfaces
{
    public interface IEmpleadoMovimientoIMSSDAO : VelleLio.Infraestructure.Core.DataInterfaces.IGenericDAO<EmpleadoMovimientoIMSS, int>
    {
        EmpleadoMovimientoIMSS BuscarMovimientoImss(int Id, DateTime Fecha, string Tipo);
        List<EmpleadoMovimientoIMSS> BuscarMovimientoImssEmpleado(int Id);
    }
}
