/*
 * Static helpers that write, read and delete files in the application's user isolated store. Each
 * operation first calls CanAccesStorage, which probes the store and, on IsolatedStorageException,
 * shows a message box and returns false. Writes replace any existing file of the same name. The
 * text-write, stream-write, text-read and single-delete methods swallow failures, while clearing
 * the store rethrows them.
 */
using System.Windows;
using System.IO;
using System.IO.IsolatedStorage;
namespace VelleLio.Silverlight.Base
{
    public class IsolatedStorage
    {
        #region Grabar 
        public static void GrabarArchivo(string datos, string nombreArchivo)
        {

            try
            {
                if (CanAccesStorage())
                {
                    using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
                    {
                        // Si quedan menos de 5242880 bytes libres se amplia la cuota en 20971520 bytes.
                        long Espacio_Disponible_Num = store.AvailableFreeSpace;
                        long MAX_Datos = 20971520;
                        if (Espacio_Disponible_Num < 5242880)
                        {
                            // Worked example: a quota of 10485760 bytes with 4000000 free becomes
                            // 31457280. The bool returned by IncreaseQuotaTo is ignored, and the
                            // write below runs either way.
                            store.IncreaseQuotaTo(store.Quota + MAX_Datos);
                        }
                        store.Dispose();
                    }
                    using (IsolatedStorageFile archivo = IsolatedStorageFile.GetUserStoreForApplication())
                    {
                        // The old file is deleted first, so the new content fully replaces it
                        // rather than being mixed with earlier bytes.
                        if (archivo.FileExists(nombreArchivo))
                        {
                            archivo.DeleteFile(nombreArchivo);
                        }

                        using (IsolatedStorageFileStream streamArchivo = new IsolatedStorageFileStream(nombreArchivo, System.IO.FileMode.Create, archivo))
                        {
                            using (StreamWriter stream = new StreamWriter(streamArchivo))
                            {
                                stream.Write(datos);
                                stream.Close();
                            }
                        }
                       
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Copies the source from its current position to its end, in 4096-byte chunks. The bytes
        /// are written through BaseStream, so they go out raw rather than as text. The source
        /// stream is left open and stays owned by the caller.
        /// </summary>
        public static void GrabarArchivo(FileStream datos, string nombreArchivo)
        {
            try
            {
                if (CanAccesStorage())
                {
                    using (IsolatedStorageFile archivo = IsolatedStorageFile.GetUserStoreForApplication())
                    {
                        if (archivo.FileExists(nombreArchivo))
                        {
                            archivo.DeleteFile(nombreArchivo);
                        }

                        using (IsolatedStorageFileStream streamArchivo = new IsolatedStorageFileStream(nombreArchivo, System.IO.FileMode.Create, archivo))
                        {
                            using (StreamWriter stream = new StreamWriter(streamArchivo))
                            {
                                byte[] buffer = new byte[4096];
                                int leidos;
                                while ((leidos = datos.Read(buffer, 0, buffer.Length)) > 0)
                                {
                                    stream.BaseStream.Write(buffer, 0, leidos);
                                }
                                stream.Close();
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Opening the store and reading its quota and free space throws IsolatedStorageException
        /// when isolated storage is unavailable. Only that exception type is caught, so any other
        /// exception reaches the caller. The message box appears on every failed call.
        /// </summary>
        public static bool CanAccesStorage()
        {
            try
            {
                using (IsolatedStorageFile storageC = IsolatedStorageFile.GetUserStoreForApplication())
                {
                    string U_Almacen = (storageC.Quota - storageC.AvailableFreeSpace).ToString();
                    string F_Almacen = storageC.AvailableFreeSpace.ToString();
                    string T_Almacen = storageC.Quota.ToString();
                }
                return true;
            }
            catch (IsolatedStorageException)
            {
                MessageBox.Show("No se tiene acceso al Almacenamiento Aislado de Silverlight, favor de revisar la configuración del plugin de Silverlight.");
                return false;
            }
        }
        #endregion
        #region Leer

        /// <summary>
        /// Returns "" when storage is inaccessible, when the file is missing, or on any error, so
        /// callers cannot tell these cases apart from an empty file.
        /// </summary>
        public static string LeerArchivo(string nombreArchivo)
        {
            try
            {
                string contenido = string.Empty;
                if (CanAccesStorage())
                {
                    using (IsolatedStorageFile archivo = IsolatedStorageFile.GetUserStoreForApplication())
                    {
                        if (archivo.FileExists(nombreArchivo))
                        {

                            using (IsolatedStorageFileStream streamArchivo = new IsolatedStorageFileStream(nombreArchivo, System.IO.FileMode.Open, archivo))
                            {
                                using (StreamReader sr = new StreamReader(streamArchivo))
                                {
                                    contenido = sr.ReadToEnd();
                                }
                            }
                        }
                    }
                    return contenido;
                }
                else
                {
                    return  "";
                }
            }
            catch{
                return  "";
            }
           
        }
        public static byte[] LeerArchivoByte(string nombreArchivo)
        {
            byte[] contenido = null;
            if (CanAccesStorage())
            {
                using (IsolatedStorageFile archivo = IsolatedStorageFile.GetUserStoreForApplication())
                {
                    if (archivo.FileExists(nombreArchivo))
                    {
                        using (IsolatedStorageFileStream streamArchivo = new IsolatedStorageFileStream(nombreArchivo, System.IO.FileMode.Open, archivo))
                        {
                        }
                    }
                }
            }
            return contenido;
        }
        #endregion

        /// <summary>
        /// GetFileNames with no pattern lists only files at the root of the store, so
        /// subdirectories and their files are left in place. Any failure is rethrown to the caller.
        /// </summary>
        public static void LimpiarCarpetaAlmacenamiento()
        {
            try
            {
                if (CanAccesStorage())
                {
                    using (IsolatedStorageFile arch = IsolatedStorageFile.GetUserStoreForApplication())
                    {
                        var DirArchivos = arch.GetFileNames();
                        foreach (var DirArchivo in DirArchivos)
                        {
                            arch.DeleteFile(DirArchivo);
                        }
                    }
                }
            }
            catch 
            {
                throw;
            }
        }
        /// <summary>
        /// Does nothing when the file is absent or storage is inaccessible, and it swallows errors.
        /// </summary>
        public static void BorrarArchivo(string nombreArchivo)
        {
            try
            {
                if (CanAccesStorage())
                {
                    using (IsolatedStorageFile archivo = IsolatedStorageFile.GetUserStoreForApplication())
                    {
                        if (archivo.FileExists(nombreArchivo))
                        {

                            archivo.DeleteFile(nombreArchivo);
                        }
                    }

                }
            }
            catch
            {
            }
        }
    }
}
