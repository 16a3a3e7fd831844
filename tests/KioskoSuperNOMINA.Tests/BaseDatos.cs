using System;
using System.Data.SqlClient;
using System.Threading;
using Xunit;

// The tests share one started server and one database: they run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace KioskoSuperNOMINA.Tests
{
    /// <summary>
    /// The kiosk's database, reached the way the program reaches it (SqlClient to the SQL Server
    /// stand-in, KIOSKO_BD), for the tests' own fixtures. The first use lets the program bring the
    /// database to its version (Home/VerificaBaseDatos).
    /// </summary>
    public static class BaseDatos
    {
        public static readonly string Cadena = Environment.GetEnvironmentVariable("KIOSKO_BD")
            ?? "Data Source=127.0.0.1;Initial Catalog=KioskoSuperNOMINA;User ID=sa;Password=kiosko";

        // A random start: other runs on the same database start elsewhere.
        private static int _clave = 100000 + new Random().Next(800000);

        static BaseDatos()
        {
            using (var kiosko = new Kiosko())
                Assert.Equal("{success:true,message:'1'}", kiosko.Texto("Home/VerificaBaseDatos"));
        }

        /// <summary>Runs the statement with its values as @p0, @p1, ...; returns the rows affected.</summary>
        public static int Ejecutar(string sql, params object[] valores)
        {
            using (var cnn = new SqlConnection(Cadena))
            using (var cmd = Comando(cnn, sql, valores))
                return cmd.ExecuteNonQuery();
        }

        public static object Escalar(string sql, params object[] valores)
        {
            using (var cnn = new SqlConnection(Cadena))
            using (var cmd = Comando(cnn, sql, valores))
                return cmd.ExecuteScalar();
        }

        private static SqlCommand Comando(SqlConnection cnn, string sql, object[] valores)
        {
            var cmd = new SqlCommand(sql, cnn);
            for (int i = 0; i < valores.Length; i++)
                cmd.Parameters.AddWithValue("@p" + i, valores[i] ?? DBNull.Value);
            cnn.Open();
            return cmd;
        }

        /// <summary>An employee number no other test uses.</summary>
        public static int NuevaClave()
        {
            int clave;
            do
                clave = Interlocked.Increment(ref _clave);
            while (Convert.ToInt32(Escalar("select (select count(*) from [Catalogo Empleados] where NTRAB = @p0) + (select count(*) from tblUsuario where clave = @p0)", clave)) > 0);
            return clave;
        }

        /// <summary>A payroll employee ([Catalogo Empleados]); returns the employee number.</summary>
        public static int NuevoEmpleado(string nombre, DateTime nacimiento, DateTime alta, string estadoNacimiento = "JC", bool vigente = true)
        {
            int clave = NuevaClave();
            Ejecutar("insert into [Catalogo Empleados] (NTRAB, NNOMBRE, NFNACIMIENTO, NEMPFECA, NESTADONAC, NVIGENTE) values (@p0, @p1, @p2, @p3, @p4, @p5)",
                clave, nombre, nacimiento, alta, estadoNacimiento, vigente);
            return clave;
        }
    }
}
