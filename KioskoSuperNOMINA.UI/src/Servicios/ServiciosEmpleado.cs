/*
 * Looks up employee data by key through three server endpoints under "Configuracion/". Each method
 * sends an AjaxRequest with one "ClaveEmpleado" parameter and returns at once. When the response
 * arrives, the handler turns the JSON in a.Result into the expected type through JsonManager. It
 * then hands that object to the caller's callback as the sender, with empty EventArgs, so callers
 * cast sender back to Empleado, EmpleadoKiosko or VacacionSaldo.
 */
using System;
using System.Collections.Generic;
using VelleLio.Silverlight.Base;
using KioskoSuperNOMINA.UI.Core;

namespace KioskoSuperNOMINA.UI.Servicios
{
    public static class ServiciosEmpleado
    {
        public static void BuscarEmpleadoPorClave(int ClaveEmpleado, EventHandler _callback)
        {
            new AjaxRequest
            {
                Uri = "Configuracion/BuscarEmpleadoPorClave",
                Params = new Dictionary<string, object>
                            {
                                {"ClaveEmpleado",ClaveEmpleado}
                            },
                AjaxResponse = ((s, a) =>
                {
                    // The cast assumes JsonManager returns an Empleado, or null, for this
                    // endpoint's response.
                    var result = (Empleado)JsonManager.ConvertJsonToObject(typeof(Empleado), a.Result);
                    // A null callback still sends the request and parses the reply, but the result
                    // is dropped.
                    if (_callback != null)
                    {
                        _callback(result, new EventArgs());
                    }
                })
            }.Request();
        }

        public static void BuscarEmpleadoKioskoPorClave(int ClaveEmpleado, EventHandler _callback)
        {
            new AjaxRequest
            {
                Uri = "Configuracion/BuscarEmpleadoKioskoPorClave",
                Params = new Dictionary<string, object>
                            {
                                {"ClaveEmpleado",ClaveEmpleado}
                            },
                AjaxResponse = ((s, a) =>
                {
                    // Same flow as BuscarEmpleadoPorClave, but the reply is read as an
                    // EmpleadoKiosko.
                    var result = (EmpleadoKiosko)JsonManager.ConvertJsonToObject(typeof(EmpleadoKiosko), a.Result);
                    if (_callback != null)
                    {
                        _callback(result, new EventArgs());
                    }
                })
            }.Request();
        }

        public static void BuscarSaldoVacacionPorClave(int ClaveEmpleado, EventHandler _callback)
        {
            new AjaxRequest
            {
                Uri = "Configuracion/BuscarSaldoVacacionPorClave",
                Params = new Dictionary<string, object>
                            {
                                {"ClaveEmpleado",ClaveEmpleado}
                            },
                AjaxResponse = ((s, a) =>
                {
                    // The balance reply is read as a VacacionSaldo and passed on unchanged.
                    var result = (VacacionSaldo)JsonManager.ConvertJsonToObject(typeof(VacacionSaldo), a.Result);
                    if (_callback != null)
                    {
                        _callback(result, new EventArgs());
                    }
                })
            }.Request();
        }
    }
}
