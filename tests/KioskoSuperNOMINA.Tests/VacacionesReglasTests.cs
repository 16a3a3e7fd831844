/*
 * Each test builds a fresh Equipo, calls Correos.ConfigurarServidor, sends requests from the
 * employee's session and then reads the database. It checks the per-day rows in
 * tblSolicitudVacacion, SaldoVAC and the balance row of the fixture's year. A request of N days
 * becomes one row per booked day. Rest days, holidays of the year and days already pending or
 * authorized are skipped. The balance row is read as Anterior, Actual, Disfrutadas, Canceladas,
 * Saldo and Usuario, and starts at 0, 10, 0, 0, 10, 0.
 */
using System;
using System.Linq;
using Xunit;
using static KioskoSuperNOMINA.Tests.VacacionesFixtura;

namespace KioskoSuperNOMINA.Tests
{
    /// <summary>
    /// The rules a vacation request rests on: which days it books (rest days, holidays and days already asked for or
    /// authorized are skipped) and what each change of state does to the balance.
    /// </summary>
    public class VacacionesReglasTests
    {
        /// <summary>
        /// Worked example: v is a Friday and the class rests on Saturday and Sunday. Three days
        /// therefore land on Friday, Monday (v+3) and Tuesday (v+4), SaldoVAC drops from 10 to 7,
        /// and Disfrutadas becomes 3.
        /// </summary>
        [Fact]
        public void LosDiasDeDescansoNoSeCuentanNiSeDescuentan()
        {
            Correos.ConfigurarServidor();
            var eq = new Equipo();
            DateTime v = eq.Viernes;
            Solicitar(eq.Empleado, Solicitud(v, 3));
            Assert.Equal(new[] { v, v.AddDays(3), v.AddDays(4) }, Fechas(eq.Empleado));
            Assert.Equal(7, SaldoVAC(eq.Empleado));
            Assert.Equal(new[] { 0, 10, 3, 0, 7, 0 }, Movimiento(eq.Empleado.IdKiosko, eq.Anio));

            // Resting only on Sunday, Saturday is a vacation day.
            Persona sabatino = eq.NuevoEmpleado("SABINO SABATINO", eq.Supervisor.Id, null, 10);
            // With Saturday worked and Sunday skipped, three days from Friday give Friday,
            // Saturday (v+1) and Monday (v+3).
            Solicitar(sabatino, Solicitud(v, 3, descansaSabado: false));
            Assert.Equal(new[] { v, v.AddDays(1), v.AddDays(3) }, Fechas(sabatino));
        }

        [Fact]
        public void LosDiasFestivosDelAnioNoSeCuentan()
        {
            Correos.ConfigurarServidor();
            var eq = new Equipo();
            DateTime v = eq.Viernes;
            // A holiday on Monday pushes the booking to Friday, Tuesday (v+4) and Wednesday (v+5).
            // The holiday is removed once the request is sent, and the balance still drops by only
            // 3.
            ConFestivo(eq.Anio, v.AddDays(3), motivo => Solicitar(eq.Empleado, Solicitud(v, 3)));
            Assert.Equal(new[] { v, v.AddDays(4), v.AddDays(5) }, Fechas(eq.Empleado));
            Assert.Equal(7, SaldoVAC(eq.Empleado));
        }

        [Fact]
        public void LosDiasYaPedidosOAutorizadosNoSeVuelvenAContarYLosCanceladosSi()
        {
            Correos.ConfigurarServidor();
            var eq = new Equipo();
            // Monday is booked and then set to state 3 directly in the table. Tuesday keeps the
            // state it was submitted with, and Wednesday is set to 5.
            DateTime v = eq.Viernes, lunes = v.AddDays(3), martes = v.AddDays(4), miercoles = v.AddDays(5);
            Solicitar(eq.Empleado, Solicitud(lunes, 1));
            BaseDatos.Ejecutar("update tblSolicitudVacacion set Estado = 3 where Id = @p0", IdSolicitud(eq.Empleado, lunes));
            Solicitar(eq.Empleado, Solicitud(martes, 1));
            Solicitar(eq.Empleado, Solicitud(miercoles, 1));
            BaseDatos.Ejecutar("update tblSolicitudVacacion set Estado = 5 where Id = @p0", IdSolicitud(eq.Empleado, miercoles));

            // Friday, then Monday (authorized) and Tuesday (pending) are skipped; the cancelled Wednesday is booked again.
            Solicitar(eq.Empleado, Solicitud(v, 3));
            // Rows sort by date and then Id, so the cancelled Wednesday row comes before the new
            // one, and the third day falls on Thursday (v+6). The balance is 10 minus 1, 1, 1 and
            // 3, which is 4. The Wednesday cancelled by a direct update gets no day back.
            Assert.Equal(new[] { Tuple.Create(v, 2), Tuple.Create(lunes, 3), Tuple.Create(martes, 2), Tuple.Create(miercoles, 5),
                Tuple.Create(miercoles, 2), Tuple.Create(v.AddDays(6), 2) }, Dias(eq.Empleado));
            Assert.Equal(4, SaldoVAC(eq.Empleado));
        }

        [Fact]
        public void SinRenglonDeSaldoDelAnioLaSolicitudNoDescuentaNada()
        {
            Correos.ConfigurarServidor();
            var eq = new Equipo();
            // The date falls in the year after the fixture's, which has no balance row. With no
            // rest days, two days are May 10 and 11, and neither SaldoVAC nor the fixture year's
            // row changes.
            var dia = new DateTime(eq.Anio + 1, 5, 10);
            Solicitar(eq.Empleado, Solicitud(dia, 2, descansaSabado: false, descansaDomingo: false));
            Assert.Equal(new[] { dia, dia.AddDays(1) }, Fechas(eq.Empleado));
            Assert.Equal(10, SaldoVAC(eq.Empleado));
            Assert.Equal(new[] { 0, 10, 0, 0, 10, 0 }, Movimiento(eq.Empleado.IdKiosko, eq.Anio));
        }

        [Fact]
        public void RechazarNoDevuelveElDiaYCancelarLoDevuelveAlSaldoDeSuAnio()
        {
            Correos.ConfigurarServidor();
            var eq = new Equipo();
            DateTime v = eq.Viernes, lunes = v.AddDays(3);
            // Two days from Friday book Friday and Monday, so SaldoVAC is 8 before any change of
            // state.
            Solicitar(eq.Empleado, Solicitud(v, 2));
            using (var kiosko = Sesion(eq.Supervisor))
            {
                CambiarEstado(kiosko, eq, v, 99, "no");
                Assert.Equal(8, SaldoVAC(eq.Empleado));

                // Cancelling Monday with state 5 returns one day: SaldoVAC becomes 9, and the
                // year's row shows Disfrutadas 1 and Saldo 9. The rejected Friday, state 99, kept
                // its day.
                CambiarEstado(kiosko, eq, lunes, 5, "cancelada");
                Assert.Equal(new[] { Tuple.Create(v, 99), Tuple.Create(lunes, 5) }, Dias(eq.Empleado));
                Assert.Equal(9, SaldoVAC(eq.Empleado));
                Assert.Equal(new[] { 0, 10, 1, 0, 9, 0 }, Movimiento(eq.Empleado.IdKiosko, eq.Anio));
                Assert.Equal(new object[] { eq.Supervisor.Id, "cancelada" },
                    Filas("select IdSupervisorAutoriza, ComentarioRechazado from tblSolicitudVacacion where Id = @p0", IdSolicitud(eq.Empleado, lunes)).Single());
            }
        }

        /// <summary>
        /// Posts the change as the session's user, naming the request by its Id plus the employee
        /// number and the day as dd/MM/yyyy. Only the start of the success message is checked.
        /// </summary>
        private static void CambiarEstado(Kiosko kiosko, Equipo eq, DateTime dia, int estado, string comentario)
        {
            Assert.StartsWith("{success:true,message:'Se Cambio el estado de la Solicitud, Notificación enviada",
                kiosko.Post("Configuracion/CambiarEstadoSolicitudVacacion", "idSolicitud", IdSolicitud(eq.Empleado, dia).ToString(), "estado", estado.ToString(),
                    "comentario", comentario, "idEmpleado", eq.Empleado.Clave.ToString(), "fecha", dia.ToString("dd/MM/yyyy")));
        }

        /// <summary>
        /// Keeps only the dates, in the date-then-Id order that Dias returns.
        /// </summary>
        private static DateTime[] Fechas(Persona p)
        {
            return Dias(p).Select(d => d.Item1).ToArray();
        }
    }
}
