/*
 * Extends the VelleLio generic EmpleadoMovimientoIMSS service with two lookups by employee id. One
 * returns a single movement matching a date and a type string; the other returns that employee's
 * full list.
 */
using System;
using System.Collections.Generic;
using VelleLio.Infraestructure.Core.BusinessInterfaces;

namespace KioskoSuperNOMINA.Core.BusinessInterfaces
{
    public interface IServiciosEmpleadoMovimientoIMSS : VelleLio.Infraestructure.Core.BusinessInterfaces.IGenericServices<EmpleadoMovimientoIMSS, int>
    {
        EmpleadoMovimientoIMSS BuscarMovimientoImss(int IdEmpleado, DateTime Fecha, string Tipo);
        List<EmpleadoMovimientoIMSS> BuscarMovimientoImssEmpleado(int IdEmpleado);
    }
}
