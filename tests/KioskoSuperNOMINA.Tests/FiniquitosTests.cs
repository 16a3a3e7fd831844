/*
 * Inserts users, payroll employees and severance-request rows directly into the database, then
 * checks through supervisor sessions which requests Configuracion/ObtenerFiniquitosPendientes
 * lists and what CambiarEstadoSolicitudFiniquito writes. A requester is tied to a supervisor by
 * setting IdSupervisorFiniquitos1 or IdSupervisorFiniquitos2 on the requester's user row.
 * NuevoFiniquito creates requests with Estado 2, which the list shows, or with 3, which the list
 * leaves out. Marca builds a fragment that picks out one request in the list output.
 */
using System;
using Xunit;
using static KioskoSuperNOMINA.Tests.SolicitudesDatos;

namespace KioskoSuperNOMINA.Tests
{
    /// <summary>
    /// Severance requests (Configuracion/ObtenerFiniquitosPendientes, CambiarEstadoSolicitudFiniquito): the
    /// pending ones of the users a supervisor authorizes severances for, and their change of state. The
    /// requests are rows as the severance screen stores them (pending, made by a kiosk user).
    /// </summary>
    public class FiniquitosTests
    {
        /// <summary>A severance request of a payroll employee made by the user; returns its Id.</summary>
        public static int NuevoFiniquito(UsuarioPrueba solicitante, int claveEmpleado, int estado = 2)
        {
            // Each request gets its own cause row under a fresh key, and its identity is read back
            // with SCOPE_IDENTITY.
            int causa = Convert.ToInt32(BaseDatos.Escalar("insert into tblCausaBajaFiniquito (Clave, Nombre) values (@p0, 'Renuncia voluntaria'); select SCOPE_IDENTITY()",
                NuevaClave()));
            // IdCodigoPersona holds the requesting user's Id, and the returned value is the new
            // request's Id.
            return Convert.ToInt32(BaseDatos.Escalar(
                "insert into tblSolicitudFiniquito (Clave, Nombre, IdEmpleado, IdCausaBajaFiniquito, TipoUrgente, EsIndemnizacion, PorcentajeIndemnizacion, " +
                "SalarioFiniquito, Es3MesesSueldo, Es20DiasPorAnio, EsPrimaAntiguedad, FechaAlta, IdCodigoPersona, Estado, FechaFin) " +
                "values (@p0, 'Finiquito', @p1, @p2, 0, 0, 0, 350.75, 0, 0, 1, @p3, @p4, @p5, @p6); select SCOPE_IDENTITY()",
                NuevaClave(), claveEmpleado, causa, DateTime.Now, solicitante.Id, estado, new DateTime(2026, 4, 15)));
        }

        private static string Marca(int id)
        {
            // The preceding HoraUrgente property and the trailing comma pin the match to the
            // request's own Id field. With Id 12, this fragment does not match "Id":123.
            return "\"HoraUrgente\":null,\"Id\":" + id + ",";
        }

        [Fact]
        public void LosFiniquitosPendientesSonLosQuePideQuienElSupervisaYSiguenPendientes()
        {
            var supervisor = NuevoUsuario(Supervisor, "Lucía Finiquitos");
            var otro = NuevoUsuario(Supervisor, "Manuel Otro");
            // Columna sets the requester's IdSupervisorFiniquitos2 to this supervisor.
            var solicitante = NuevoUsuario(Supervisor, "Nadia Recursos", Columna("IdSupervisorFiniquitos2", supervisor));
            int empleado = NuevoEmpleado("Oscar Sale");
            int pendiente = NuevoFiniquito(solicitante, empleado);
            // Estado 3 is an authorized request, which must not be listed as pending.
            int autorizado = NuevoFiniquito(solicitante, empleado, 3);

            using (var kiosko = Entrar(supervisor))
            {
                string lista = kiosko.Post("Configuracion/ObtenerFiniquitosPendientes");
                Assert.Contains(Marca(pendiente), lista);
                Assert.DoesNotContain(Marca(autorizado), lista);
            }
            // A supervisor with no link to the requester sees none of its requests.
            using (var kiosko = Entrar(otro))
                Assert.DoesNotContain(Marca(pendiente), kiosko.Post("Configuracion/ObtenerFiniquitosPendientes"));
        }

        [Fact]
        public void CambiarEstadoSolicitudFiniquitoLaAutorizaAnombreDelSupervisor()
        {
            var supervisor = NuevoUsuario(Supervisor, "Pilar Autoriza");
            // This link uses the first supervisor column, so both columns are covered.
            var solicitante = NuevoUsuario(Supervisor, "Quirino Recursos", Columna("IdSupervisorFiniquitos1", supervisor));
            int id = NuevoFiniquito(solicitante, NuevoEmpleado("Rita Sale"));

            using (var kiosko = Entrar(supervisor))
            {
                // Estado 3 authorizes the request, which then drops out of the pending list.
                Assert.Equal("{success:true}", kiosko.Post("Configuracion/CambiarEstadoSolicitudFiniquito", "idSolicitud", id.ToString(), "estado", "3"));
                Assert.DoesNotContain(Marca(id), kiosko.Post("Configuracion/ObtenerFiniquitosPendientes"));
            }
            Assert.Equal(3, BaseDatos.Escalar("select Estado from tblSolicitudFiniquito where Id = @p0", id));
            // The authorizer stored is the user of the session that made the change.
            Assert.Equal(supervisor.Id, BaseDatos.Escalar("select IdUsuarioAutoriza from tblSolicitudFiniquito where Id = @p0", id));
            Assert.NotEqual(DBNull.Value, BaseDatos.Escalar("select FechaAutorizacion from tblSolicitudFiniquito where Id = @p0", id));
        }
    }
}
