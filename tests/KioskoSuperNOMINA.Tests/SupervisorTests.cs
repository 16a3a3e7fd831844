/*
 * These tests check the supervisor's settings by talking to the kiosk over HTTP from a supervisor
 * session. Each one writes a setting through a Home action, reads it back through the matching
 * getter and compares the exact response text. Every test body runs inside
 * SupervisionApoyo.ConConfiguracionRestaurada, so the configuration it changes is put back
 * afterwards. Files the tests add on disk, the uploaded images and a copied report template, are
 * deleted in finally blocks.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace KioskoSuperNOMINA.Tests
{
    /// <summary>
    /// The supervisor's settings kept in Config/ConfiguracionGlobal.config: his own account, the images, the
    /// payslip template and the employees' default profile (Home/*). Every test puts the file back.
    /// </summary>
    public class SupervisorTests
    {
        /// <summary>
        /// Both getters are read after the change. ObtenerSupervisorSL gives bare JSON with Clave
        /// and Password, and ObtenerSupervisor wraps the same account in a success envelope with an
        /// empty mensaje.
        /// </summary>
        [Fact]
        public void ModificarSupervisorCambiaLaCuentaQueObtenerSupervisorLee()
        {
            SupervisionApoyo.ConConfiguracionRestaurada(() =>
            {
                using (var kiosko = SupervisionApoyo.Supervisor())
                {
                    // The account goes out as the form fields usuario and password. The getters
                    // echo the numeric user as the unquoted JSON number Clave.
                    Assert.Equal("{success:true,mensaje:''}", kiosko.Post("Home/ModificarSupervisor", "usuario", "77777", "password", "Clave7"));
                    Assert.Contains("\"Clave\":77777", kiosko.Texto("Home/ObtenerSupervisorSL"));
                    Assert.Contains("\"Password\":\"Clave7\"", kiosko.Texto("Home/ObtenerSupervisorSL"));
                    string supervisor = kiosko.Texto("Home/ObtenerSupervisor");
                    Assert.StartsWith("{success:true,mensaje:'',supervisor:{", supervisor);
                    Assert.Contains("\"Clave\":77777", supervisor);
                }
            });
        }

        [Fact]
        public void GuardarImagenTomaElArchivoSubidoComoFondoOLogotipoYLasRutasLoSirven()
        {
            SupervisionApoyo.ConConfiguracionRestaurada(() =>
            {
                // Stays null until the background path has been read, so a failure before that
                // point leaves the finally block with nothing to delete.
                string carpeta = null;
                try
                {
                    using (var kiosko = SupervisionApoyo.Supervisor())
                    {
                        // This is the first request of the session and no file has been posted to
                        // FileUpload.axd yet, so saving an image must fail.
                        Assert.StartsWith("{success:false,message:'", kiosko.Post("Home/GuardarImagen", "nombreImagen", "fondo"));

                        // The shipped base images are used as upload content, so the bytes served
                        // back can be compared byte for byte.
                        byte[] fondo = File.ReadAllBytes(Path.Combine(Kiosko.RaizWeb, "Config", "Base", "fondo.png"));
                        Assert.Equal("{success:true}", kiosko.Subir("FileUpload.axd", "fondo7.png", fondo));
                        Assert.Equal("{success:true,message:'Imagen guardada.'}", kiosko.Post("Home/GuardarImagen", "nombreImagen", "fondo"));
                        string rutaFondo = kiosko.Texto("Home/ObtenerRutaFondo");
                        // The stored path is relative to the web root: Archivos, then a folder of
                        // digits, then the uploaded file name.
                        Assert.Matches("^Archivos/\\d+/fondo7\\.png$", rutaFondo);
                        Assert.Equal(fondo, kiosko.Get(rutaFondo).Content.ReadAsByteArrayAsync().Result);
                        // Turns the served relative path into a folder under RaizWeb, so the
                        // finally block can delete both uploaded images from it.
                        carpeta = Path.Combine(Kiosko.RaizWeb, Path.GetDirectoryName(rutaFondo));

                        byte[] logo = File.ReadAllBytes(Path.Combine(Kiosko.RaizWeb, "Config", "Base", "logo.png"));
                        Assert.Equal("{success:true}", kiosko.Subir("FileUpload.axd", "logo7.png", logo));
                        Assert.Equal("{success:true,message:'Imagen guardada.'}", kiosko.Post("Home/GuardarImagen", "nombreImagen", "logo"));
                        string rutaLogo = kiosko.Texto("Home/ObtenerRutaLogotipo");
                        // The logo lands in the same numbered folder as the background. Saving it
                        // must leave the background path unchanged, which the last assertion
                        // checks.
                        Assert.Equal(Path.GetDirectoryName(rutaFondo) + "/logo7.png", rutaLogo);
                        Assert.Equal(logo, kiosko.Get(rutaLogo).Content.ReadAsByteArrayAsync().Result);
                        Assert.Equal(rutaFondo, kiosko.Texto("Home/ObtenerRutaFondo"));
                    }
                }
                finally
                {
                    // Deletes only the two names this test uploaded, and only once the folder is
                    // known.
                    if (carpeta != null)
                        foreach (string archivo in new[] { "fondo7.png", "logo7.png" })
                            File.Delete(Path.Combine(carpeta, archivo));
                }
            });
        }

        [Fact]
        public void ModificarPlantillaEligeUnaDeLasPlantillasQueObtenerPlantillasLista()
        {
            // The copy makes a second template to choose from. It is created outside the restoring
            // wrapper and deleted in finally, even if an assertion fails.
            string recibos = Path.Combine(Kiosko.RaizWeb, "Reports", "Especiales", "Recibos");
            string otra = Path.Combine(recibos, "Recibo7.rpx");
            File.Copy(Path.Combine(recibos, "ReciboNomina.rpx"), otra);
            try
            {
                SupervisionApoyo.ConConfiguracionRestaurada(() =>
                {
                    using (var kiosko = SupervisionApoyo.Supervisor())
                    {
                        string plantillas = kiosko.Texto("Home/ObtenerPlantillas");
                        Assert.Contains("{\"Nombre\":\"ReciboNomina.rpx\"}", plantillas);
                        Assert.Contains("{\"Nombre\":\"Recibo7.rpx\"}", plantillas);

                        // ModificarPlantilla takes only the file name. ObtenerPlantillaSL then
                        // returns the chosen entry in the same shape the listing uses.
                        Assert.Equal("{success:true}", kiosko.Post("Home/ModificarPlantilla", "nombrePlantilla", "Recibo7.rpx"));
                        Assert.Equal("{\"Nombre\":\"Recibo7.rpx\"}", kiosko.Texto("Home/ObtenerPlantillaSL"));
                    }
                });
            }
            finally
            {
                File.Delete(otra);
            }
        }

        [Fact]
        public void GuardarPerfilEmpleadoEligeElPerfilQueObtenerPerfilEmpleadoDevuelve()
        {
            // The profile is made before the configuration wrapper starts, with menu 101 and an
            // empty second array. Its Id is the value GuardarPerfilEmpleado stores.
            int idPerfil = SupervisionApoyo.NuevoPerfil("Perfil Empleados 7", new[] { 101 }, new int[0]);
            SupervisionApoyo.ConConfiguracionRestaurada(() =>
            {
                using (var kiosko = SupervisionApoyo.Supervisor())
                {
                    Assert.Equal("{success:true}", kiosko.Post("Home/GuardarPerfilEmpleado", "idPerfil", idPerfil.ToString()));
                    string perfil = kiosko.Texto("Home/ObtenerPerfilEmpleado");
                    // The profile JSON comes inside the quoted message field of the envelope, so
                    // the checks match substrings instead of parsing it. Menu 101 must show
                    // Habilitado true and Consulta false.
                    Assert.StartsWith("{success:true,message:'{", perfil);
                    Assert.Contains("\"Id\":" + idPerfil + ",", perfil);
                    Assert.Contains("\"Nombre\":\"Perfil Empleados 7\"", perfil);
                    Assert.Contains("{\"Consulta\":false,\"Habilitado\":true,\"IdMenu\":101,", perfil);
                }
            });
        }
    }
}
