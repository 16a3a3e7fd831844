/*
 * Carries session and connection details on top of the result fields inherited from ServerResult.
 * These include user, empresa and sucursal ids, a password, a file folder and an empresas list.
 * They also include the database server, name and credentials, a current database name, the
 * current user's name, an AppComputerID, an allowed-user count and a session id. Several names
 * echo inherited members with different case or wording, but each one has its own field.
 */
using System;


namespace KioskoSuperNOMINA.UI.Core
{
    public class DatosConexion : ServerResult
    {
        private int _idUsuario;
        private int _idEmpresa;
        private int _idSucursal;
        private String _contrasena;
        private String _carpetaArchivos;
        private ListaEmpresa _empresas;
        private String _currentDataBase;
        private string _usuarioDB;
        private string _contrasenaDB;
        private string _nombreUsuarioActual;
        private String _servidorDB;
        private String _baseDatos;
        private String _usuarioSA;
        private String _appComputerID;
        private int _usuariosPermitidos;
        private String _sessionId;



        /// <summary>
        /// These setters only store the value. Although the base chain derives from PropertyChange,
        /// nothing in this class calls RaisePropertyChange, so bound views are not told of changes.
        /// </summary>
        public int idUsuario
        {
            get
            {
                return _idUsuario;
            }
            set
            {
                _idUsuario = value;
            }
        }

        /// <summary>
        /// idEmpresa and idSucursal have their own fields, separate from the inherited empresa and
        /// sucursal. Setting one pair leaves the other at its previous value, which is 0 on a new
        /// object.
        /// </summary>
        public int idEmpresa
        {
            get
            {
                return _idEmpresa;
            }
            set
            {
                _idEmpresa = value;
            }
        }
        public int idSucursal
        {
            get
            {
                return _idSucursal;
            }
            set
            {
                _idSucursal = value;
            }
        }
        /// <summary>
        /// C# is case-sensitive, so Contrasena here and the inherited contrasena are two distinct
        /// properties with separate fields.
        /// </summary>
        public string Contrasena
        {
            get
            {
                return _contrasena;
            }
            set
            {
                _contrasena = value;
            }
        }
        public string CarpetaArchivos
        {
            get
            {
                return _carpetaArchivos;
            }
            set
            {
                _carpetaArchivos = value;
            }
        }
        /// <summary>
        /// empresas starts null, and nothing in this class creates the list.
        /// </summary>
        public ListaEmpresa empresas
        {
            get
            {
                return _empresas;
            }
            set
            {
                _empresas = value;
            }
        }
        public String currentDataBase
        {
            get
            {
                return _currentDataBase;
            }
            set
            {
                _currentDataBase = value;
            }
        }

        public string usuarioDB
        {
            get
            {
                return _usuarioDB;
            }

            set
            {
                _usuarioDB = value;
            }
        }

        public string contrasenaDB
        {
            get
            {
                return _contrasenaDB;
            }

            set
            {
                _contrasenaDB = value;
            }
        }

        public String NombreUsuarioActual
        {
            get
            {
                return _nombreUsuarioActual;
            }

            set
            {
                _nombreUsuarioActual = value;
            }
        }

        public String servidorDB
        {
            get { return _servidorDB; }
            set { _servidorDB = value; }
        }

        public String baseDatos
        {
            get
            {
                return _baseDatos;
            }
            set
            {
                _baseDatos = value;
            }
        }

        public String usuarioSA
        {
            get
            {
                return _usuarioSA;
            }
            set
            {
                _usuarioSA = value;
            }
        }

        public String AppComputerID
        {
            get
            {
                return _appComputerID;
            }
            set
            {
                _appComputerID = value;
            }
        }

        /// <summary>
        /// UsuariosPermitidos is a plain int with no range check, and it is 0 until assigned.
        /// </summary>
        public int UsuariosPermitidos
        {
            get
            {
                return _usuariosPermitidos;
            }
            set
            {
                _usuariosPermitidos = value;
            }
        }

        /// <summary>
        /// SessionId is not the inherited IdSession. Each has its own private field, so a value
        /// written to one is not visible through the other.
        /// </summary>
        public String SessionId
        {
            get
            {
                return _sessionId;
            }
            set
            {
                _sessionId = value;
            }
        }
    }
}
