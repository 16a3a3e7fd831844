using System;
using Xunit;
using static KioskoSuperNOMINA.Tests.SolicitudesDatos;

namespace KioskoSuperNOMINA.Tests
{
    /// <summary>
    /// IMSS movements of a kiosk employee (Configuracion/BajaEmpleado, CambioSueldo, LeerMovimientosIMSS,
    /// BuscarMovimientoImss, BuscarMovimientoImssEmpleado): a leave ("B") and a salary change ("M") are
    /// recorded once per employee, day and type, and read back by the employee's id.
    /// </summary>
    public class MovimientosImssTests
    {
        private static int Movimientos(int idEmpleado, string tipo)
        {
            return Convert.ToInt32(BaseDatos.Escalar("select count(*) from tblEmpleadoMovimientoIMSS where Clave = @p0 and IdEmpleado = @p0 and Tipo = @p1", idEmpleado, tipo));
        }

        /// <summary>An employee with a leave on 15/04/2026 (reason 2) and a salary change to 450.50 on 20/03/2026.</summary>
        private static int ConBajaYCambioDeSueldo(Kiosko kiosko)
        {
            int id = NuevoEmpleadoKiosko(NuevaClave(), "Sergio Movido");
            Assert.Equal("{success:true}", kiosko.Post("Configuracion/BajaEmpleado", "idEmpleado", id.ToString(), "fechaBaja", "15/04/2026", "motivo", "2"));
            Assert.Equal("{success:true}", kiosko.Post("Configuracion/CambioSueldo", "idEmpleado", id.ToString(), "fecha", "20/03/2026", "sueldo", "450.50"));
            return id;
        }

        [Fact]
        public void BajaEmpleadoPoneLaFechaDeBajaYRegistraUnaSolaBaja()
        {
            using (var kiosko = Entrar(NuevoUsuario(Administrador, "Tomás Admin")))
            {
                int id = NuevoEmpleadoKiosko(NuevaClave(), "Úrsula Baja");
                Assert.Equal("{success:true}", kiosko.Post("Configuracion/BajaEmpleado", "idEmpleado", id.ToString(), "fechaBaja", "15/04/2026", "motivo", "2"));
                Assert.Equal("{success:true}", kiosko.Post("Configuracion/BajaEmpleado", "idEmpleado", id.ToString(), "fechaBaja", "15/04/2026", "motivo", "2"));

                Assert.Equal(new DateTime(2026, 4, 15), BaseDatos.Escalar("select FechaBaja from tblEmpleadoKiosko where Id = @p0", id));
                Assert.Equal(1, Movimientos(id, "B"));
                Assert.Equal(2, BaseDatos.Escalar("select Motivo from tblEmpleadoMovimientoIMSS where Clave = @p0 and Tipo = 'B'", id));
            }
        }

        [Fact]
        public void CambioSueldoPoneElSalarioYRegistraUnSoloCambioPorDia()
        {
            using (var kiosko = Entrar(NuevoUsuario(Administrador, "Valeria Admin")))
            {
                int id = NuevoEmpleadoKiosko(NuevaClave(), "Wendy Aumento");
                Assert.Equal("{success:true}", kiosko.Post("Configuracion/CambioSueldo", "idEmpleado", id.ToString(), "fecha", "20/03/2026", "sueldo", "450.50"));
                Assert.Equal("{success:true}", kiosko.Post("Configuracion/CambioSueldo", "idEmpleado", id.ToString(), "fecha", "20/03/2026", "sueldo", "450.50"));

                Assert.Equal(450.50m, BaseDatos.Escalar("select SalarioDiario from tblEmpleadoKiosko where Id = @p0", id));
                Assert.Equal(1, Movimientos(id, "M"));
                Assert.Equal(450.50m, BaseDatos.Escalar("select Sueldo from tblEmpleadoMovimientoIMSS where Clave = @p0 and Tipo = 'M'", id));
            }
        }

        [Fact]
        public void LeerMovimientosIMSSTraeLosDelEmpleadoDelMasReciente()
        {
            using (var kiosko = Entrar(NuevoUsuario(Administrador, "Xavier Admin")))
            {
                int id = ConBajaYCambioDeSueldo(kiosko);
                string movimientos = kiosko.Post("Configuracion/LeerMovimientosIMSS", "Empleado", id.ToString());
                Assert.StartsWith("[{\"Año\":0,\"Clave\":" + id + ",\"Estatus\":0,\"Fecha\":" + Fecha(new DateTime(2026, 4, 15)) + ",", movimientos);
                Assert.Contains("\"Sueldo\":450.50,\"Tipo\":\"M\"}]", movimientos);
            }
        }

        [Fact]
        public void BuscarMovimientoImssEmpleadoTraeLosDelEmpleado()
        {
            using (var kiosko = Entrar(NuevoUsuario(Administrador, "Yolanda Admin")))
            {
                int id = ConBajaYCambioDeSueldo(kiosko);
                string movimientos = kiosko.Post("Configuracion/BuscarMovimientoImssEmpleado", "IdEmpleado", id.ToString());
                Assert.Contains("\"Motivo\":2,\"SDI\":0.00,\"Sueldo\":0.00,\"Tipo\":\"B\"},{", movimientos);
                Assert.EndsWith("\"Sueldo\":450.50,\"Tipo\":\"M\"}]", movimientos);
            }
        }

        [Fact]
        public void BuscarMovimientoImssEncuentraElDelDiaYTipoOUnoVacio()
        {
            using (var kiosko = Entrar(NuevoUsuario(Administrador, "Zacarías Admin")))
            {
                int id = ConBajaYCambioDeSueldo(kiosko);
                Assert.Contains("\"Fecha\":" + Fecha(new DateTime(2026, 4, 15)) + ",\"Id\":",
                    kiosko.Post("Configuracion/BuscarMovimientoImss", "IdEmpleado", id.ToString(), "Fecha", "15/04/2026", "Tipo", "B"));
                Assert.Equal("{\"Año\":0,\"Clave\":0,\"Estatus\":0,\"Fecha\":" + Fecha(DateTime.MinValue) + ",\"Id\":0,\"Motivo\":0,\"SDI\":0,\"Sueldo\":0,\"Tipo\":null}",
                    kiosko.Post("Configuracion/BuscarMovimientoImss", "IdEmpleado", id.ToString(), "Fecha", "15/04/2026", "Tipo", "M"));
            }
        }
    }
}
