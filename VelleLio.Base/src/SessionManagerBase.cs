using System;
using System.Web;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using System.Runtime.Serialization.Json;
using VelleLio.Base.View;

/// <summary>
/// Base for the session properties: every write goes to the server session and to a per-session
/// JSON file, and an emptied session is refilled from that file.
/// </summary>
public abstract class SessionManagerBase
{
    int _numeroIntentos = 0;
    /// <summary>
    /// Guards file writes and restores against re-entry, since serializing or restoring runs
    /// property code that calls back into this class.
    /// </summary>
    bool _recuperandoSesion = false;

    public void RegistrarSesion(string nombreSesion, object valor, SessionManager sm)
    {
        if (EsSesionValida())
        {
            // Removing first lets a repeated key replace the old value.
            HttpContext.Current.Session.Remove(nombreSesion);
            HttpContext.Current.Session.Add(nombreSesion, valor);
            // The whole object is rewritten on every property set, so each set costs a full file
            // rewrite.
            CrearActualizarArchivoSesion(sm);
        }
        else
        {
            // With no session the value is not stored; at most a restore from the file is tried.
            if (RecuperarSesion())
                ObtenerValorSesion(nombreSesion);
        }
    }

    public void BorrarArchivoSesion()
    {
        try
        {
            // The file name is the session ID, so the file only matches while the session keeps
            // that ID.
            String rutaArchivo = String.Format(@"{0}SesionesActivas\{1}.smgr", AppDomain.CurrentDomain.BaseDirectory, HttpContext.Current.Session.SessionID);
            if (File.Exists(rutaArchivo))
            {
                File.Delete(rutaArchivo);
            }
        }
        catch
        {
        }
    }

    public void CrearActualizarArchivoSesion(SessionManager sm)
    {
        // When a restore is running the file is left alone, because the restore writes it once at
        // its end.
        if (_recuperandoSesion == false)
        {
            _recuperandoSesion = true;
            // The old file is deleted first so a shorter JSON never leaves stale bytes behind from
            // OpenOrCreate.
            BorrarArchivoSesion();

            try
            {
                // si no recuperamos de la cache exiten entonces creamos de nuevo la cache 
                String rutaArchivo = String.Format(@"{0}SesionesActivas\{1}.smgr", AppDomain.CurrentDomain.BaseDirectory, HttpContext.Current.Session.SessionID);
                FileStream fs = new FileStream(rutaArchivo, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                StreamWriter sw = new StreamWriter(fs);
                // Serializing reads every property, which calls back into ObtenerValorSesion.
                String vJSon = JsonManager.ConvertObjectToJSON(sm, "");
                sw.WriteLine(vJSon);
                sw.Dispose();
                sw.Close();
            }


            catch (Exception)
            {
            }
            // Reset outside the try so that a failed write does not block later writes.
            _recuperandoSesion = false;
        }
    }

    public Object ObtenerValorSesion(String nombreSesion)
    {
        try
        {
            if (EsSesionValida())
            {
                // An empty session is taken as lost, and the file is then used to refill it.
                if (HttpContext.Current.Session.Keys.Count > 0)
                {
                    return HttpContext.Current.Session[nombreSesion];
                }
                else
                    if (RecuperarSesion())
                        return ObtenerValorSesion(nombreSesion);

            }
            return null;
        }
        catch (System.StackOverflowException)
        {
            return null;
        }
    }

    public Boolean RecuperarSesion()
    {
        // Debemos recuperar de alguna parte algun tipo de cache
        // si existe cache recuperamos la sesion de esa cache
        bool restauracionIniciada = false;
        try
        {
            // Any failure, including a missing session, ends in false.
            String rutaArchivo = String.Format(@"{0}SesionesActivas\{1}.smgr", AppDomain.CurrentDomain.BaseDirectory, HttpContext.Current.Session.SessionID);

            if (File.Exists(rutaArchivo))
            {
                // While a restore is already running, the method falls through and returns false
                // without restoring.
                if (_recuperandoSesion == false)
                {
                    _recuperandoSesion = true;
                    restauracionIniciada = true;
                    FileStream fs = new FileStream(rutaArchivo, FileMode.Open, FileAccess.Read);
                    StreamReader sr = new StreamReader(fs);
                    String contenidoArchivo = sr.ReadToEnd();

                    sr.Close();
                    sr.Dispose();

                    SessionManager result = (SessionManager)JsonManager.ConvertJsonToObject(typeof(SessionManager), contenidoArchivo);

                    // Type 2 makes the getters return the fields from the file instead of going
                    // back to the session.
                    result.Tipo = 2; // asignamos el tipo de SesionManager a setter

                    // Clearing drops any keys that are not properties before the copy.
                    HttpContext.Current.Session.Clear();

                    // aplicamos cada valor reflexion para evitar futuras modificaciones de clase
                    foreach (PropertyInfo pi in result.GetType().GetProperties())
                    {
                        // Tipo is skipped so the session only holds the data properties.
                        if (pi.Name != "Tipo") // evitamos sobreescribir la propiedad Tipo agregada en el archivo fisico
                            HttpContext.Current.Session.Add(pi.Name, pi.GetValue(result, null));
                    }

                    // Set back to 1 before saving so the file keeps the normal type.
                    result.Tipo = 1; // reasignamos la clase  a valor original
                    CrearActualizarArchivoSesion(result);
                    // Reset here on success; the catch below resets it if anything above throws.
                    _recuperandoSesion = false;
                    return true;
                }

            }
            else
            {
                // si no recuperamos no hacemos nada
                return false;
            }
        }

        catch (Exception)
        {
            if (restauracionIniciada)
                _recuperandoSesion = false;
            // si no recuperamos no hacemos nada
            return false;
        }
        return false;
    }

    private Boolean EsSesionValida()
    {
        if (HttpContext.Current != null)
        {
            if (HttpContext.Current.Session != null)
                return true;
        }
        return false;
    }
}
