/*
 * Installer custom action that configures a deployed IIS web application once setup has committed.
 * Commit reads the install folder (TDIR) and virtual directory (VDIR) from the installer context
 * and opens the install log. It then grants IIS service accounts full control of the folder,
 * writes a localhost Internet Shortcut to the desktop, and moves the site's KioskoSuperNOMINA
 * applications to an application pool chosen by Windows version. Uninstall removes only that
 * shortcut. The _logInstaller field is shared state: Commit and Uninstall create it first and
 * every helper writes to it, so no helper may run before it is set.
 */
using System;
using System.Collections;
using System.IO;
using System.Security.AccessControl;
using System.ComponentModel;
using System.Configuration.Install;
using Microsoft.Web.Administration;

namespace KioskoSuperNOMINA.Web
{
    [RunInstallerAttribute(true)]
    public partial class Installer1 : Installer
    {
        #region "Variables para Log de la Instalación"
        /// <summary>
        /// Instancia para crear el Log de la Instalación
        /// </summary>
        logIntallerSA _logInstaller;
        #endregion

        public Installer1()
        {
            // The designer part of this class creates the components container here, and its
            // Dispose override releases it.
            InitializeComponent();
        }

        /// <summary>
        /// Realiza la Instalación del Producto
        /// </summary>
        /// <param name="stateSaver"></param>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand)]
        public override void Install(IDictionary stateSaver)
        {
            // Adds nothing to the base behavior; all site configuration is done in Commit, after
            // the install transaction succeeds.
            base.Install(stateSaver);
        }

        /// <summary>
        /// Se Realiza Despues de Instalar el Producto
        /// </summary>
        /// <param name="savedState"></param>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand)]
        public override void Commit(IDictionary savedState)
        {
            // The base commit runs before the try block, so an exception from it is not swallowed
            // by the catch below.
            base.Commit(savedState);

            // Every exception from the configuration steps ends in the empty catch at the end, so
            // a failed step never makes Commit fail.
            try
            {
                #region "Crear Iconos del sitio Web"
                string DesktopPath = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "\\";
                // Drops the last character of TDIR, so a value of 10 characters keeps its first 9;
                // a missing TDIR gives null here and the call throws into the outer catch.
                string _path = Context.Parameters["TDIR"].Substring(0, Context.Parameters["TDIR"].Length - 1);
                string sitehref = Context.Parameters["VDIR"] + "/Default.aspx";
                enumTipoWindows enumWanida = enumTipoWindows.Ninguno;

                // Must be created before any helper call, because addPermissions,
                // obtenerVersionWindows and CambiarAppPool all write to _logInstaller.
                _logInstaller = new logIntallerSA(_path, TipoInstalacionKiosko.Instalacion);
                _logInstaller.EscribirRegistro("Instalación KioskoSuperNOMINA");
                _logInstaller.EscribirRegistro("Ruta Escritorio: " + DesktopPath);
                _logInstaller.EscribirRegistro("Ruta Aplicacion: " + _path);
                _logInstaller.EscribirRegistro("Direccion Sitio: " + sitehref);
                _logInstaller.EscribirRegistro("Iniciando Instalación...");
                #endregion

                //Damos permisos al sitio creado
                try
                {
                    _logInstaller.EscribirRegistro("Damos Permisos al usuario IIS_IUSRS");
                    // addPermissions catches each account's failure itself; this catch only
                    // absorbs errors from reading the folder's access control.
                    addPermissions(_path);
                }
                catch
                {
                }

                _logInstaller.EscribirRegistro("Se crea el Acceso directo en el Escritorio del cliente en la ruta: " + DesktopPath + "KioskoSuperNOMINA.url");
                try
                {
                    // Removes a shortcut left by an earlier install so the file is written fresh.
                    if (File.Exists(DesktopPath + "KioskoSuperNOMINA.url"))
                    {
                        File.Delete(DesktopPath + "KioskoSuperNOMINA.url");
                    }
                    // Writes the shortcut as an INI-style Internet Shortcut file; any I/O error is
                    // ignored and the remaining steps still run.
                    System.IO.StreamWriter myFile = new System.IO.StreamWriter(DesktopPath + "KioskoSuperNOMINA.url");
                    myFile.WriteLine("[{000214A0-0000-0000-C000-000000000046}]");
                    myFile.WriteLine("Prop3=19,2");
                    myFile.WriteLine("[InternetShortcut]");
                    myFile.WriteLine(@"URL=http://localhost/" + sitehref);
                    myFile.WriteLine(@"IDList=");
                    myFile.WriteLine(@"HotKey=0");
                    // The icon path is _path concatenated directly with the file name, with no
                    // separator added.
                    myFile.WriteLine(@"IconFile=" + _path + "favicon_128x128.ico");
                    myFile.WriteLine(@"IconIndex=0");
                    myFile.Close();
                    myFile.Dispose();
                }
                catch
                {
                }

                #region "Modificar el App Pool del Sitio"
                try
                {
                    //Se guarda el tipo de Windows
                    enumWanida = obtenerVersionWindows();

                    // Maps the detected version to a pool name; a 6.1 version gives Windows7 and
                    // so "ASP.NET v4.0". Windows2000 and Ninguno fall to default and leave the
                    // pool unchanged.
                    switch (enumWanida)
                    {
                        case enumTipoWindows.Windows8:
                        case enumTipoWindows.Windows81:
                            CambiarAppPool(".NET v4.5");
                            break;
                        case enumTipoWindows.WindowsVista:
                        case enumTipoWindows.Windows7:
                            CambiarAppPool("ASP.NET v4.0");
                            break;
                        case enumTipoWindows.WindowsXP:
                        case enumTipoWindows.Windows2003:
                            CambiarAppPool("DefaultAppPool");
                            break;
                        default:
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // Errors in detection or the pool change are only logged, and the final log
                    // lines still get written.
                    _logInstaller.EscribirRegistro("error: " + ex.Message);
                }
                #endregion

                // Reached only when no exception escaped to the outer catch, so the completion
                // line and Dispose are skipped on failure.
                _logInstaller.EscribirRegistro("Instalación Completada...");
                _logInstaller.Dispose();


            }
            catch
            {
                //Por el momento no hago nada
            }
        }

        /// <summary>
        /// Se Realiza al Revertir la Instalación del Producto
        /// </summary>
        /// <param name="savedState"></param>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand)]
        public override void Rollback(IDictionary savedState)
        {
            // Adds nothing to the base rollback.
            base.Rollback(savedState);
        }

        /// <summary>
        /// Se Ejecuta Cuando se Desinstala el Producto
        /// </summary>
        /// <param name="savedState"></param>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand)]
        public override void Uninstall(IDictionary savedState)
        {
            // The base uninstall runs first and outside the try, so its exceptions are not
            // swallowed here.
            base.Uninstall(savedState);

            try
            {
                #region "Borrar Iconos"
                string DesktopPath = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "\\";
                // Derives the folder exactly as Commit does, so the log goes to the same location;
                // a missing TDIR throws into the empty catch.
                string _path = Context.Parameters["TDIR"].Substring(0, Context.Parameters["TDIR"].Length - 1);
                string sitehref = Context.Parameters["VDIR"] + "/Default.aspx";
                #region "Variables para Log de la Desinstalación"
                _logInstaller = new logIntallerSA(_path, TipoInstalacionKiosko.DesInstalacion);
                _logInstaller.EscribirRegistro("Desinstalación SuperADMINISTRADOR 2011");
                _logInstaller.EscribirRegistro("Ruta Escritorio: " + DesktopPath);
                _logInstaller.EscribirRegistro("Ruta Aplicacion: " + _path);
                _logInstaller.EscribirRegistro("Direccion Sitio: " + sitehref);
                _logInstaller.EscribirRegistro("Iniciando Desinstalación...");
                #endregion
                //Se elimina el acceso directo en el Escritorio                
                _logInstaller.EscribirRegistro("Eliminando el Acceso Directo en la ruta: " + DesktopPath + "KioskoSuperNOMINA.url");
                // Only the desktop shortcut is removed; the folder permissions and pool assignment
                // made in Commit are left as they are.
                if (File.Exists(DesktopPath + "KioskoSuperNOMINA.url"))
                {
                    File.Delete(DesktopPath + "KioskoSuperNOMINA.url");
                }
                #endregion

                _logInstaller.EscribirRegistro("Desinstalación Completada...");
                _logInstaller.Dispose();
            }
            catch
            {
                //Por el momento no hago nada
            }
        }

        #region "Funciones de la clase"
        /// <summary>
        /// Da aceso a carpetas para IIS
        /// </summary>
        /// <param name="Path">Ruta de trabajo</param>
        private void addPermissions(string Path)
        {
            // Tries three accounts independently, so a missing one does not stop the others.
            _logInstaller.EscribirRegistro("Obteniendo acceso al directorio: " + Path);
            DirectoryInfo di = new DirectoryInfo(Path);
            DirectorySecurity ds = di.GetAccessControl();

            //Todos los usuarios
            try
            {
                // Any exception from addAccess is logged as the account not existing, whatever its
                // actual cause.
                addAccess("BUILTIN\\IIS_IUSRS", di);
                _logInstaller.EscribirRegistro("Se agregaron permisos al Usuario: IIS_IUSRS.");
            }
            catch
            {
                _logInstaller.EscribirRegistro("No Existe el Usuario: IIS_IUSRS.");
            }
            try
            {
                // This account and IIS_WPG are qualified with the local machine name, unlike
                // IIS_IUSRS, which uses the BUILTIN prefix.
                addAccess(Environment.MachineName + "\\ASPNET", di);
                _logInstaller.EscribirRegistro("Se agregaron permisos al Usuario: ASPNET.");
            }
            catch
            {
                _logInstaller.EscribirRegistro("No Existe el Usuario: ASPNET.");
            }
            try
            {
                addAccess(Environment.MachineName + "\\IIS_WPG", di);
                _logInstaller.EscribirRegistro("Se agregaron permisos al Usuario: IIS_WPG.");
            }
            catch
            {
                _logInstaller.EscribirRegistro("No Existe el Usuario: IIS_WPG.");
            }
        }

        /// <summary>
        /// Da aceso a carpetas para IIS
        /// </summary>
        /// <param name="user">Usuario al que se dan permisos</param>
        /// <param name="di">Directorio de trabajo</param>
        private static void addAccess(String user, DirectoryInfo di)
        {
            // Adds three FullControl Allow rules for the same account: one inherited only by
            // files, one on the folder itself, and one inherited only by subfolders. Together they
            // cover the folder, its files and its subfolders. Nothing reaches disk until
            // SetAccessControl writes the whole set at the end.
            DirectorySecurity ds = di.GetAccessControl();
            // Para el directorio.
            // Add the FileSystemAccessRule to the security settings. 
            ds.AddAccessRule(new FileSystemAccessRule(user, 
                FileSystemRights.FullControl, 
                InheritanceFlags.ObjectInherit,
                PropagationFlags.InheritOnly, 
                AccessControlType.Allow));
            // Herencia
            // Add the FileSystemAccessRule to the security settings. 
            ds.AddAccessRule(new FileSystemAccessRule(user, 
                FileSystemRights.FullControl, 
                InheritanceFlags.None,
                PropagationFlags.None, 
                AccessControlType.Allow));
            // Propaga
            // Add the FileSystemAccessRule to the security settings. 
            ds.AddAccessRule(new FileSystemAccessRule(user, 
                FileSystemRights.FullControl, 
                InheritanceFlags.ContainerInherit,
                PropagationFlags.InheritOnly, 
                AccessControlType.Allow));
            // Set the new access settings.
            di.SetAccessControl(ds);
        }

        /// <summary>
        /// Función para obtener la versión de Windows que se está utilizando
        /// </summary>
        /// <returns></returns>
        private enumTipoWindows obtenerVersionWindows()
        {
            // Stays Ninguno for any Major.Minor pair not listed below, for example 10.0.
            enumTipoWindows _versionWindows = enumTipoWindows.Ninguno;

            try
            {
                // The checks are independent ifs on exact Major and Minor values, so at most one
                // of them matches.
                if (System.Environment.OSVersion.Version.Major == 5 && System.Environment.OSVersion.Version.Minor == 0)
                {
                    _versionWindows = enumTipoWindows.Windows2000;
                    _logInstaller.EscribirRegistro(string.Format("Windows 2000: {0}.{1}", System.Environment.OSVersion.Version.Major, System.Environment.OSVersion.Version.Minor));
                }
                if (System.Environment.OSVersion.Version.Major == 5 && System.Environment.OSVersion.Version.Minor == 1)
                {
                    _versionWindows = enumTipoWindows.WindowsXP;
                    _logInstaller.EscribirRegistro(string.Format("Windows XP: {0}.{1}", System.Environment.OSVersion.Version.Major, System.Environment.OSVersion.Version.Minor));
                }
                if (System.Environment.OSVersion.Version.Major == 5 && System.Environment.OSVersion.Version.Minor == 2)
                {
                    _versionWindows = enumTipoWindows.Windows2003;
                    _logInstaller.EscribirRegistro(string.Format("Windows 2003: {0}.{1}", System.Environment.OSVersion.Version.Major, System.Environment.OSVersion.Version.Minor));
                }
                if (System.Environment.OSVersion.Version.Major == 6 && System.Environment.OSVersion.Version.Minor == 0)
                {
                    _versionWindows = enumTipoWindows.WindowsVista;
                    // Version numbers are shared by client and server editions, so 6.0 maps to
                    // WindowsVista for both.
                    _logInstaller.EscribirRegistro(string.Format("Windows Vista o 2008: {0}.{1}", System.Environment.OSVersion.Version.Major, System.Environment.OSVersion.Version.Minor));
                }
                if (System.Environment.OSVersion.Version.Major == 6 && System.Environment.OSVersion.Version.Minor == 1)
                {
                    _versionWindows = enumTipoWindows.Windows7;
                    _logInstaller.EscribirRegistro(string.Format("Windows 7 o 2008 R2: {0}.{1}", System.Environment.OSVersion.Version.Major, System.Environment.OSVersion.Version.Minor));
                }
                if (System.Environment.OSVersion.Version.Major == 6 && System.Environment.OSVersion.Version.Minor == 2)
                {
                    _versionWindows = enumTipoWindows.Windows8;
                    _logInstaller.EscribirRegistro(string.Format("Windows 8: {0}.{1}", System.Environment.OSVersion.Version.Major, System.Environment.OSVersion.Version.Minor));
                }
                if (System.Environment.OSVersion.Version.Major == 6 && System.Environment.OSVersion.Version.Minor == 3)
                {
                    _versionWindows = enumTipoWindows.Windows81;
                    _logInstaller.EscribirRegistro(string.Format("Windows 8.1 o Windows Server 2012 R2: {0}.{1}", System.Environment.OSVersion.Version.Major, System.Environment.OSVersion.Version.Minor));
                }
            }
            catch (Exception ex)
            {
                // Reading the OS version is only logged on failure; the method then returns
                // whatever value it had already set.
                _logInstaller.EscribirRegistro(ex.Message);
            }

            // Commit uses this value only to choose the pool name passed to CambiarAppPool.
            return _versionWindows;
        }

        /// <summary>
        /// Función para cambiar el App Pool del sitio
        /// </summary>
        private void CambiarAppPool(string _appPoolName)
        {
            //Mando llamar el IIS Manager
            ServerManager mgr = new ServerManager();

            //Declaramos los variables a 
            ApplicationPool _appPool = null;
            // Kept outside the try so the catch can restart the site if it was found before the
            // error.
            Site _site = null;

            try
            {
                //Busco el APP Pool a cambiar
                foreach (Microsoft.Web.Administration.ApplicationPool pool in mgr.ApplicationPools)
                {
                    // Name matching is exact; if no pool has this name, _appPool stays null and
                    // the site is neither stopped nor changed.
                    if (pool.Name == _appPoolName)
                    {
                        _appPool = pool;
                    }
                }
                
                //Cambiamos el App Pool de las aplicaciones del Site del Kiosko
                _site = mgr.Sites[0];
                // Only the first site in the server's list is used, whatever its name; any error
                // in reaching it goes to the catch.
                if (_site != null && _appPool != null)
                {
                    // The site is stopped before its applications are reassigned and restarted
                    // only after CommitChanges.
                    _site.Stop();
                    _logInstaller.EscribirRegistro("Se detuvo el sitio: " + _site.Name);
                    foreach (Microsoft.Web.Administration.Application app in _site.Applications)
                    {
                        // Case-sensitive substring test on the application path, so every
                        // application of this site whose path contains the text is moved.
                        if (app.Path.Contains("KioskoSuperNOMINA"))
                        {
                            _logInstaller.EscribirRegistro("Es el KioskoSuperNOMINA con el AppPool: " + app.ApplicationPoolName);
                            // The new pool name is only held in memory until CommitChanges writes
                            // the configuration.
                            app.ApplicationPoolName = _appPool.Name;
                            _logInstaller.EscribirRegistro("Se Cambio a \"" + _appPool.Name + "\"");
                            _logInstaller.EscribirRegistro("Es el KioskoSuperNOMINA con el AppPool: " + app.ApplicationPoolName);
                        }
                    }
                    // Writes all pending pool assignments together; if it throws, the catch
                    // restarts the site with the configuration unsaved.
                    mgr.CommitChanges();
                    _site.Start();
                    _logInstaller.EscribirRegistro("Se inicio el sitio: " + _site.Name);
                }
            }
            catch (Exception ex)
            {
                _logInstaller.EscribirRegistro("error: " + ex.Message);
                // Restarts the site only when it was reached, so an error raised before the stop
                // still leads to a Start call.
                if (_site != null)
                {
                    _site.Start();
                }
            }
        }
        #endregion
    }
}
