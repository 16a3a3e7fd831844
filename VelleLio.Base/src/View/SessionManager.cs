/*
 * Keeps per-user values in the ASP.NET session and mirrors them to a JSON file per session ID,
 * exposing them as typed properties. Each setter stores the value in its own field and, through
 * the base class, in the session entry of the same name, then rewrites the file from the whole
 * object. Each getter reads the session while Tipo is 1; if the session has no keys, the base
 * class reloads it from the file first. With any other Tipo, getters return the fields instead,
 * which the restore path relies on.
 */
using System;
using System.Web;
using System.Web.SessionState;

namespace VelleLio.Base.View
{
    /// <summary>
    /// Property names double as session keys, because the restore copies every public property
    /// except Tipo into the session under its own name. A new property must therefore pass its own
    /// name as the key string.
    /// </summary>
    public class SessionManager : SessionManagerBase
    {
        #region Auto Implemented Properties

        /// <summary>
        /// 1 is the normal mode. The restore sets 2 only while it reads values out of a
        /// deserialized copy, then sets 1 again before rewriting the file.
        /// </summary>
        int _tipo = 1;

        /// <summary>
        /// Tipo never goes through the session, so each instance keeps its own mode, and the
        /// restore skips it by name.
        /// </summary>
        public int Tipo
        {
            get { return _tipo; }
            set { _tipo = value; }
        }

        string _idSucursal;

        public string idSucursal
        {
            // With Tipo 1 the field is ignored. The result is null when there is no HTTP context
            // or session, or when the session is empty and no file could be restored. A non-string
            // value under this key makes the cast throw.
            get { if (Tipo == 1) return (String)ObtenerValorSesion("idSucursal"); else return _idSucursal; }
            // The field is set before RegistrarSesion so that a copy read with Tipo 2 still has
            // the value. When no session is available, RegistrarSesion only attempts a restore, so
            // the value lives only in the field and Tipo-1 reads will not see it.
            set { _idSucursal = value; RegistrarSesion("idSucursal", value, this); }
        }

        string _nombreUsuario;

        public string nombreUsuario
        {
            get { if (Tipo == 1) return (String)ObtenerValorSesion("nombreUsuario"); else return _nombreUsuario; }
            set { _nombreUsuario = value; RegistrarSesion("nombreUsuario", value, this); }
        }

        string _nombreEmpresa;

        public string nombreEmpresa
        {
            get { if (Tipo == 1) return (String)ObtenerValorSesion("nombreEmpresa"); else return _nombreEmpresa; }
            set { _nombreEmpresa = value; RegistrarSesion("nombreEmpresa", value, this); }
        }

        string _assemblyDescription;

        public string AssemblyDescription
        {
            get { if (Tipo == 1) return (String)ObtenerValorSesion("AssemblyDescription"); else return _assemblyDescription; }
            set { _assemblyDescription = value; RegistrarSesion("AssemblyDescription", value, this); }
        }

        string _idUsuario;

        public string idUsuario
        {
            get { if (Tipo == 1) return (String)ObtenerValorSesion("idUsuario"); else return _idUsuario; }
            set { _idUsuario = value; RegistrarSesion("idUsuario", value, this); }
        }

        string _idBaseDatos;

        public string idBaseDatos
        {
            get { if (Tipo == 1) return (String)ObtenerValorSesion("idBaseDatos"); else return _idBaseDatos; }
            set { _idBaseDatos = value; RegistrarSesion("idBaseDatos", value, this); }
        }

        string _filtroBasedatos;

        public string filtroBasedatos
        {
            get { if (Tipo == 1) return (String)ObtenerValorSesion("filtroBasedatos"); else return _filtroBasedatos; }
            set { _filtroBasedatos = value; RegistrarSesion("filtroBasedatos", value, this); }
        }

        string _idEmpresa;

        public string idEmpresa
        {
            get { if (Tipo == 1) return (String)ObtenerValorSesion("idEmpresa"); else return _idEmpresa; }
            set { _idEmpresa = value; RegistrarSesion("idEmpresa", value, this); }
        }

        string _cadenaConexion;

        public string cadenaConexion
        {
            get { if (Tipo == 1) return (String)ObtenerValorSesion("cadenaConexion"); else return _cadenaConexion; }
            set { _cadenaConexion = value; RegistrarSesion("cadenaConexion", value, this); }
        }

        string _nombreSucursal;

        public string nombreSucursal
        {
            get { if (Tipo == 1) return (String)ObtenerValorSesion("nombreSucursal"); else return _nombreSucursal; }
            set { _nombreSucursal = value; RegistrarSesion("nombreSucursal", value, this); }
        }

        string _filtroDistribuidor;

        public string filtroDistribuidor
        {
            get { if (Tipo == 1) return (String)ObtenerValorSesion("filtroDistribuidor"); else return _filtroDistribuidor; }
            set { _filtroDistribuidor = value; RegistrarSesion("filtroDistribuidor", value, this); }
        }

        string _filtroGrupo;

        public string filtroGrupo
        {
            get { if (Tipo == 1) return (String)ObtenerValorSesion("filtroGrupo"); else return _filtroGrupo; }
            set { _filtroGrupo = value; RegistrarSesion("filtroGrupo", value, this); }
        }

        string _currentDataBase;

        public string currentDataBase
        {
            get { if (Tipo == 1) return (String)ObtenerValorSesion("currentDataBase"); else return _currentDataBase; }
            set { _currentDataBase = value; RegistrarSesion("currentDataBase", value, this); }
        }

        string _aPPCOMPUTERID;

        public string APPCOMPUTERID
        {
            get { if (Tipo == 1) return (String)ObtenerValorSesion("APPCOMPUTERID"); else return _aPPCOMPUTERID; }
            set { _aPPCOMPUTERID = value; RegistrarSesion("APPCOMPUTERID", value, this); }
        }

        string _usuarioJSON;

        public string UsuarioJSON
        {
            get { if (Tipo == 1) return (String)ObtenerValorSesion("UsuarioJSON"); else return _usuarioJSON; }
            set { _usuarioJSON = value; RegistrarSesion("UsuarioJSON", value, this); }
        }

        string _ultimoReporte;

        public string UltimoReporte
        {
            get { if (Tipo == 1) return (String)ObtenerValorSesion("UltimoReporte"); else return _ultimoReporte; }
            set { _ultimoReporte = value; RegistrarSesion("UltimoReporte", value, this); }
        }

        string _usuarioDemoJSON;

        public string UsuarioDemoJSON
        {
            get { if (Tipo == 1) return (String)ObtenerValorSesion("UsuarioDemoJSON"); else return _usuarioDemoJSON; }
            set { _usuarioDemoJSON = value; RegistrarSesion("UsuarioDemoJSON", value, this); }
        }

        string _reciboActualJSON;

        public string ReciboActualJSON
        {
            get { if (Tipo == 1) return (String)ObtenerValorSesion("ReciboActualJSON"); else return _reciboActualJSON; }
            set { _reciboActualJSON = value; RegistrarSesion("ReciboActualJSON", value, this); }
        }

        string _listaBitacoraJSON;

        public string ListaBitacoraJSON
        {
            get { if (Tipo == 1) return (String)ObtenerValorSesion("ListaBitacoraJSON"); else return _listaBitacoraJSON; }
            set { _listaBitacoraJSON = value; RegistrarSesion("ListaBitacoraJSON", value, this); }
        }

        DateTime? _fechaFinSession;

        public DateTime? FechaFinSession
        {
            // The cast unboxes whatever the session holds: a stored null gives null, a DateTime
            // gives a value, and any other type throws.
            get { if (Tipo == 1) return (DateTime?)ObtenerValorSesion("FechaFinSession"); else return _fechaFinSession; }
            set { _fechaFinSession = value; RegistrarSesion("FechaFinSession", value, this); }
        }

        #endregion
    }
}
