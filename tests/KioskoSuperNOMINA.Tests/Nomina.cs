/*
 * Builds a full payroll fixture in the shared test database and opens kiosk sessions over HTTP.
 * EmpleadoConDosRecibos takes a free number from ClaveLibre and derives the identifiers and
 * cost-centre keys from it. It then inserts catalogue rows through Catalogo and Periodo, history
 * rows through Concepto and finally the stamped receipt, and it keeps the names the database
 * actually holds. Entrar registers the kiosk user only when none exists for that number, so it can
 * be called more than once for the same employee.
 */
using System;
using Xunit;

namespace KioskoSuperNOMINA.Tests
{
    /// <summary>
    /// Payroll fixtures: an employee with two payslips (periods 3 and 4 of January 2024, each with
    /// perceptions and deductions), its payroll, cost centre and department, and the CFDI stamp of the
    /// second payslip. Rows other tests may share (company, CCDP_FMTO, periods, concepts, cost centres)
    /// are added only when missing and their names are read back.
    /// </summary>
    public class Nomina
    {
        public int Clave;
        public string Nombre = "PEREZ LOPEZ JUAN";
        public string RFC, CURP, IMSS;
        public string NominaNombre, Periodo3, Periodo4, CentroCosto, Departamento;
        public string Sueldo, TiempoExtra, ISR, IMSSConcepto;
        public string UUID, XML, NombreArchivo;

        public static Nomina EmpleadoConDosRecibos()
        {
            var n = new Nomina { Clave = ClaveLibre() };
            n.RFC = "PELJ" + n.Clave + "AB1";
            n.CURP = "PELJ850304HJCRPN09";
            n.IMSS = "123" + n.Clave + "01";
            // The cost centre falls in 500 to 899 and the department in 10 to 89; for example,
            // Clave 1137 gives cc 837 and dep 27.
            int cc = 500 + n.Clave % 400, dep = 10 + n.Clave % 80;

            BaseDatos.Ejecutar("insert into Empresa (CLAVE, NOMBRE, RFC) select 1, 'EMPRESA DE PRUEBA SA DE CV', 'EPR010101AAA' where not exists (select * from Empresa)");
            BaseDatos.Ejecutar("insert into [Configuracion Empresa] (CAMPO, VALOR) select 'CCDP_FMTO', '000 000' where not exists (select * from [Configuracion Empresa] where CAMPO = 'CCDP_FMTO')");
            // The format value must hold two space-separated parts, one for the cost-centre key
            // and one for the department key; the default '000 000' splits into two
            // three-character parts.
            string[] formato = ((string)BaseDatos.Escalar("select VALOR from [Configuracion Empresa] where CAMPO = 'CCDP_FMTO'")).Split(' ');
            // With the default format each part becomes '00#', so cc 837 gives '837' and dep 27
            // gives '837 027'; the department key always begins with its cost centre's key.
            string claveCC = cc.ToString(Formato(formato[0])), claveDep = claveCC + " " + dep.ToString(Formato(formato[1]));
            // The extra column and value strings start with a comma because Catalogo appends them
            // directly after NOMBRE and the clave parameter; the cost centre is stored at NIVEL 1
            // and the department at NIVEL 2.
            n.CentroCosto = Catalogo("[Catalogo Centros Costo]", claveCC, "CENTRO " + cc, ", NIVEL", ", 1");
            n.Departamento = Catalogo("[Catalogo Centros Costo]", claveDep, "DEPARTAMENTO " + dep, ", NIVEL", ", 2");

            // The employee row stores the plain numbers cc and dep, not the formatted keys, and it
            // stores the birth date that Entrar later sends as yyyyMMdd.
            BaseDatos.Ejecutar("insert into [Catalogo Empleados] (NTRAB, NNOMBRE, NFNACIMIENTO, NEMPFECA, NESTADONAC, NVIGENTE, NRFC, NCURP, NIMSS, NSUELDO, NSALINT, NCCTO, NDEP) " +
                               "values (@p0, @p1, @p2, @p3, 'JC', 1, @p4, @p5, @p6, 512.50, 530.10, @p7, @p8)",
                n.Clave, n.Nombre, new DateTime(1985, 3, 4), new DateTime(2010, 1, 1), n.RFC, n.CURP, n.IMSS, cc, dep);
            n.NominaNombre = "NOMINA SEMANAL " + n.Clave;
            // The payroll's key is the employee number itself, which is why Concepto writes Clave
            // into ANOMI.
            BaseDatos.Ejecutar("insert into [Catalogo Nominas] (CLAVE, NOMBRE) values (@p0, @p1)", n.Clave, n.NominaNombre);
            // Periodo returns the stored name, which is another test's name when that period row
            // already existed.
            n.Periodo3 = Periodo(3, "SEMANA 3 DEL 15 AL 21 ENE 2024");
            n.Periodo4 = Periodo(4, "SEMANA 4 DEL 22 AL 28 ENE 2024");
            n.Sueldo = Catalogo("[Catalogo Conceptos]", 1, "SUELDO");
            n.TiempoExtra = Catalogo("[Catalogo Conceptos]", 2, "TIEMPO EXTRA");
            n.ISR = Catalogo("[Catalogo Conceptos]", 101, "ISR");
            n.IMSSConcepto = Catalogo("[Catalogo Conceptos]", 102, "IMSS");

            // Period 3: 3,587.50 + 640.25 = 4,227.75 less 412.30 + 98.45 = 510.75 gives 3,717.00.
            // Period 4: 3,600.00 less 415.00 gives 3,185.00.
            n.Concepto(3, 1, 3587.50m, 7m);
            n.Concepto(3, 2, 640.25m, 5m);
            n.Concepto(3, 101, 412.30m, 0m);
            n.Concepto(3, 102, 98.45m, 0m);
            n.Concepto(4, 1, 3600.00m, 7m);
            n.Concepto(4, 101, 415.00m, 0m);

            n.UUID = Guid.NewGuid().ToString().ToUpper();
            n.NombreArchivo = "CFDI_" + n.Clave + "_4";
            n.XML = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><cfdi:Comprobante xmlns:cfdi=\"http://www.sat.gob.mx/cfd/3\" Total=\"3185.00\" UUID=\"" + n.UUID + "\"/>";
            // Only period 4 gets a stamped receipt; its TOTAL and the XML Total attribute both
            // equal that period's net of 3,185.00, and RECEPTORRFC is the employee's RFC.
            BaseDatos.Ejecutar("insert into [Recibos Electronicos] (UUID, IPYEAR, IPMES, IPTIPO, IPNO, ATRAB, XML, TOTAL, EMISORRFC, RECEPTORRFC, NOMBREARCHIVO) " +
                               "values (@p0, 2024, 1, 1, 4, @p1, @p2, 3185.00, 'EPR010101AAA', @p3, @p4)",
                n.UUID, n.Clave, n.XML, n.RFC, n.NombreArchivo);
            return n;
        }

        /// <summary>An employee number no employee, user or payroll has yet (other runs' tests share the database).</summary>
        public static int ClaveLibre()
        {
            int clave;
            // Draws numbers until one appears in none of the employee, user and payroll tables; a
            // taken number just repeats the loop.
            do clave = BaseDatos.NuevaClave();
            while (Convert.ToInt32(BaseDatos.Escalar("select (select count(*) from [Catalogo Empleados] where NTRAB = @p0) + (select count(*) from tblUsuario where Clave = @p0) + " +
                                                     "(select count(*) from [Catalogo Nominas] where CLAVE = @p0)", clave)) > 0);
            return clave;
        }

        /// <summary>A session of this employee: verified, registered (Home/CrearUsuario) and logged in.</summary>
        public Kiosko Entrar()
        {
            // Sends the birth date stored by EmpleadoConDosRecibos in yyyyMMdd form.
            return Entrar(Clave, "19850304");
        }

        public static Kiosko Entrar(int clave, string nacimiento)
        {
            var kiosko = new Kiosko();
            kiosko.Texto("Home/Login");
            // Verification and registration run only when no tblUsuario row has this number, so a
            // second session for the same employee goes straight to LoginUsuario with the password
            // 'clave' plus the number.
            if (Convert.ToInt32(BaseDatos.Escalar("select count(*) from tblUsuario where Clave = @p0", clave)) == 0)
            {
                Assert.StartsWith("{success:true,", kiosko.Post("Home/VerificarEmpleado", "noEmpleado", clave.ToString(), "fechaNacimiento", nacimiento, "claveEstadoNacimiento", "JC"));
                Assert.Equal("{success:true,mensaje:'El Usuario ha quedado registrado.'}", kiosko.Post("Home/CrearUsuario",
                    "clave", clave.ToString(), "password", "clave" + clave, "telefono", "", "celular", "", "email", "e" + clave + "@empresa.example", "nextel", "", "msn", ""));
            }
            Assert.Equal("{success:true,mensaje:''}", kiosko.Post("Home/LoginUsuario", "clave", clave.ToString(), "password", "clave" + clave));
            return kiosko;
        }

        private void Concepto(int periodo, int concepto, decimal importe, decimal diasHoras)
        {
            // @p1 fills both ATRAB and ANOMI; the year, month and type are fixed to match the
            // period rows that Periodo creates.
            BaseDatos.Ejecutar("insert into [Historico Nomina] (IPYEAR, IPMES, IPTIPO, IPNO, ATRAB, ACONC, ACONS, ANOMI, AIMPO, AUNSA) values (2024, 1, 1, @p0, @p1, @p2, 0, @p1, @p3, @p4)",
                periodo, Clave, concepto, importe, diasHoras);
        }

        private static string Periodo(int numero, string nombre)
        {
            BaseDatos.Ejecutar("insert into [Catalogo Periodos] (IPYEAR, IPMES, IPTIPO, IPNO, NOMBRE) select 2024, 1, 1, @p0, @p1 " +
                               "where not exists (select * from [Catalogo Periodos] where IPYEAR = 2024 and IPMES = 1 and IPTIPO = 1 and IPNO = @p0)", numero, nombre);
            return (string)BaseDatos.Escalar("select NOMBRE from [Catalogo Periodos] where IPYEAR = 2024 and IPMES = 1 and IPTIPO = 1 and IPNO = @p0", numero);
        }

        private static string Catalogo(string tabla, object clave, string nombre, string columna = "", string valor = "")
        {
            // The table name and the extra column text are concatenated into the SQL, while the
            // key and the name go in as parameters; the read-back returns the existing name when
            // the key was already present.
            BaseDatos.Ejecutar("insert into " + tabla + " (CLAVE, NOMBRE" + columna + ") select @p0, @p1" + valor + " where not exists (select * from " + tabla + " where CLAVE = @p0)", clave, nombre);
            return (string)BaseDatos.Escalar("select NOMBRE from " + tabla + " where CLAVE = @p0", clave);
        }

        /// <summary>ServiciosRecibo.FormatoDepartamento: "000" gives "00#".</summary>
        private static string Formato(string parte)
        {
            // A part of one character or fewer gives an empty format, so ToString falls back to
            // its general format.
            return parte.Length > 1 ? new string('0', parte.Length - 1) + "#" : "";
        }
    }
}
