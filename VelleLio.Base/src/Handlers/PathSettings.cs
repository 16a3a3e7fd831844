/*
 * Binds a configuration section of file-system paths, and a list of PAC entries, to typed
 * properties. Most path properties return their own attribute unchanged. Six properties share the
 * single RutaRaiz attribute and build per-database, per-company or per-branch folders by appending
 * values read from a SessionManager on each get. Each of those six writes RutaRaiz in its setter,
 * so setting any one of them changes the root seen by all the others. ListPACSection exposes a
 * collection that ListPACCollection fills with PACSettings elements keyed by their integer id.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Security.Cryptography;
using VelleLio.Base.View;
using System;

namespace VelleLio.Base.Handlers
{
    public class PathSettings : ConfigurationSection
    {
        /// <summary>
        /// A new instance is created with each section instance; idBaseDatos, idEmpresa and
        /// idSucursal are read on every get, so the composed paths are never cached here.
        /// </summary>
        private SessionManager sm = new SessionManager();

        /// <summary>
        /// The getter appends the database id and the company id, each followed by a backslash,
        /// directly to the raw root, so the root must already end in a backslash. Example: root
        /// C:\Datos\, database 3 and company 7 give C:\Datos\3\7\.
        /// </summary>
        [ConfigurationProperty("RutaRaiz")]
        public string RutaRaizEmpresa
        {
            get
            {
                return ((string)this["RutaRaiz"]).ToString() + sm.idBaseDatos + @"\" + sm.idEmpresa + @"\";
            }
            // Stores the value as the raw RutaRaiz root; the getter appends the id folders to
            // whatever is stored.
            set { this["RutaRaiz"] = value; }
        }

        /// <summary>
        /// Same as RutaRaizEmpresa plus the branch folder: root C:\Datos\, database 3, company 7
        /// and branch 2 give C:\Datos\3\7\2\.
        /// </summary>
        [ConfigurationProperty("RutaRaiz")]
        public string RutaRaizEmpresaSucursal
        {
            get
            {
                return ((string)this["RutaRaiz"]).ToString() + sm.idBaseDatos + @"\" + sm.idEmpresa + @"\" + sm.idSucursal + @"\";
            }
            set { this["RutaRaiz"] = value; }
        }

        /// <summary>
        /// Root plus only the database folder, for example C:\Datos\3\.
        /// </summary>
        [ConfigurationProperty("RutaRaiz")]
        public string RutaRaizBD
        {
            get
            {
                return ((string)this["RutaRaiz"]).ToString() + sm.idBaseDatos + @"\"; 
            }
            set { this["RutaRaiz"] = value; }
        }

        /// <summary>
        /// Returns the stored root unchanged; every composed property builds on this value.
        /// </summary>
        [ConfigurationProperty("RutaRaiz")]
        public string RutaRaiz
        {
            get
            {
                return ((string)this["RutaRaiz"]).ToString();
            }
            set { this["RutaRaiz"] = value; }
        }

        /// <summary>
        /// The getter ignores the configured SystemUrl attribute and returns the application
        /// domain's base directory, so a value set here is stored but not read back by this
        /// property.
        /// </summary>
        [ConfigurationProperty("SystemUrl")]
        public string SystemUrl
        {
            get
            {
                return AppDomain.CurrentDomain.BaseDirectory.ToString();
            }
            set { this["SystemUrl"] = value; }
        }

        /// <summary>
        /// From here on, the plain path properties return their attribute as stored, with no
        /// session-based folders appended.
        /// </summary>
        [ConfigurationProperty("RutaPagare")]
        public string RutaPagare
        {
            get { return ((string)this["RutaPagare"]).ToString();}
            set { this["RutaPagare"] = value; }
        }

        [ConfigurationProperty("RutaCircularAuditoriaSaldo")]
        public string RutaCircularAuditoriaSaldo
        {
            get { return ((string)this["RutaCircularAuditoriaSaldo"]).ToString(); }
            set { this["RutaCircularAuditoriaSaldo"] = value; }
        }

        [ConfigurationProperty("RutaFacturas")]
        public string RutaFacturas
        {
            get { return ((string)this["RutaFacturas"]).ToString(); }
            set { this["RutaFacturas"] = value; }
        }

        [ConfigurationProperty("RutaTesoreria")]
        public string RutaTesoreria
        {
            get { return ((string)this["RutaTesoreria"]).ToString(); }
            set { this["RutaTesoreria"] = value; }
        }
        
        [ConfigurationProperty("RutaCircularSaldoCXC")]
        public string RutaCircularSaldoCXC
        {
            get { return ((string)this["RutaCircularSaldoCXC"]).ToString(); }
            set { this["RutaCircularSaldoCXC"] = value; }
        }

        [ConfigurationProperty("RutaCircularSaldoCXP")]
        public string RutaCircularSaldoCXP
        {
            get { return ((string)this["RutaCircularSaldoCXP"]).ToString(); }
            set { this["RutaCircularSaldoCXP"] = value; }
        }
        [ConfigurationProperty("RutaEtiquetaCXP")]
        public string RutaEtiquetaCXP
        {
            get { return ((string)this["RutaEtiquetaCXP"]).ToString(); }
            set { this["RutaEtiquetaCXP"] = value; }
        }
        [ConfigurationProperty("RutaEtiquetaCompra")]
        public string RutaEtiquetaCompra
        {
            get { return ((string)this["RutaEtiquetaCompra"]).ToString(); }
            set { this["RutaEtiquetaCompra"] = value; }
        }
        

        [ConfigurationProperty("RutaCsv")]
        public string RutaCsv
        {
            get { return ((string)this["RutaCsv"]).ToString(); }
            set { this["RutaCsv"] = value; }
        }
        
        [ConfigurationProperty("RutaEtiquetaCXC")]
        public string RutaEtiquetaCXC
        {
            get { return ((string)this["RutaEtiquetaCXC"]).ToString(); }
            set { this["RutaEtiquetaCXC"] = value; }
        }

        /// <summary>
        /// RutaPagares is a separate attribute from RutaPagare above; each property reads only its
        /// own key.
        /// </summary>
        [ConfigurationProperty("RutaPagares")]
        public string RutaPagares
        {
            get { return ((string)this["RutaPagares"]).ToString(); }
            set { this["RutaPagares"] = value; }
        }

        [ConfigurationProperty("RutaCertificados")]
        public string RutaCertificados
        {
            get { return ((string)this["RutaCertificados"]).ToString(); }
            set { this["RutaCertificados"] = value; }
        }

        [ConfigurationProperty("RutaCertificadosContabilidad")]
        public string RutaCertificadosContabilidad
        {
            get { return ((string)this["RutaCertificadosContabilidad"]).ToString(); }
            set { this["RutaCertificadosContabilidad"] = value; }
        }

        [ConfigurationProperty("RutaMapas")]
        public string RutaMapas
        {
            get
            {
                return ((string)this["RutaMapas"]).ToString();
            }
            set { this["RutaMapas"] = value; }
        }

        [ConfigurationProperty("RutaCargaEntrega")]
        public string RutaCargaEntrega
        {
            get
            {
                return ((string)this["RutaCargaEntrega"]).ToString();
            }
            set { this["RutaCargaEntrega"] = value; }
        }

        [ConfigurationProperty("RutaAlmacen")]
        public string RutaAlmacen
        {
            get
            {
                return ((string)this["RutaAlmacen"]).ToString();
            }
            set { this["RutaAlmacen"] = value; }
        }

        [ConfigurationProperty("RutaReporteMensual")]
        public string RutaReporteMensual 
        {
            get
            {
                return ((string)this["RutaReporteMensual"]).ToString();
            }
            set { this["RutaReporteMensual"] = value; }
        }

        [ConfigurationProperty("RutaDoctosEmitidos")]
        public string RutaDoctosEmitidos
        {
            get
            {
                return ((string)this["RutaDoctosEmitidos"]).ToString();
            }
            set { this["RutaDoctosEmitidos"] = value; }
        }

        [ConfigurationProperty("RutaLogotipos")]
        public string RutaLogotipos
        {
            get
            {
                return ((string)this["RutaLogotipos"]).ToString();
            }
            set { this["RutaLogotipos"] = value; }
        }

        [ConfigurationProperty("RutaCedulas")]
        public string RutaCedulas
        {
            get
            {
                return ((string)this["RutaCedulas"]).ToString();
            }
            set { this["RutaCedulas"] = value; }
        }

        [ConfigurationProperty("RutaCBB")]
        public string RutaCBB
        {
            get
            {
                return ((string)this["RutaCBB"]).ToString();
            }
            set { this["RutaCBB"] = value; }
        }

        [ConfigurationProperty("RutaCompras")]
        public string RutaCompras
        {
            get
            {
                return ((string)this["RutaCompras"]).ToString();
            }
            set { this["RutaCompras"] = value; }
        }

        /// <summary>
        /// Builds the database's logo file from the root, for example C:\Datos\3\logo.png;
        /// RutaFondo below builds fondo.png the same way. Neither includes the company folder.
        /// </summary>
        [ConfigurationProperty("RutaRaiz")]
        public string RutaLogo
        {
            get { return ((string)this["RutaRaiz"]).ToString() + sm.idBaseDatos + @"\logo.png"; }
            set { this["RutaRaiz"] = value; }
        }
        [ConfigurationProperty("RutaRaiz")]
        public string RutaFondo
        {
            get { return ((string)this["RutaRaiz"]).ToString() + sm.idBaseDatos + @"\fondo.png"; }
            set { this["RutaRaiz"] = value; }
        }
        [ConfigurationProperty("RutaConfiguracion")]
        public string RutaConfiguracion
        {
            get { return ((string)this["RutaConfiguracion"]).ToString() ; }
            set { this["RutaConfiguracion"] = value; }
        }
      


       
    }
 
    /// <summary>
    /// One PAC entry from the list. All its properties are read-only casts of the raw attribute
    /// values, and id is typed as int because it serves as the collection key.
    /// </summary>
    public class PACSettings : ConfigurationElement
    {
        [ConfigurationProperty("Nombre")]
        public string Nombre
        {
            get
            {
                return (string)base["Nombre"];
            }
        }
        [ConfigurationProperty("id")]
        public int Id
        {
            get
            {
                return (int)base["id"];
            }
        }
        [ConfigurationProperty("value")]
        public string Value
        {
            get
            {
                return (string)base["value"];
            }
        }
        [ConfigurationProperty("UsuarioPrueba")]
        public string UsuarioPrueba
        {
            get
            {
                return (string)base["UsuarioPrueba"];
            }
        }
        [ConfigurationProperty("ContrasenaPrueba")]
        public string ContrasenaPrueba
        {
            get
            {
                return (string)base["ContrasenaPrueba"];
            }
        }
    }
    /// <summary>
    /// Collection of PACSettings keyed by the integer Id, so entries are identified by id rather
    /// than by Nombre.
    /// </summary>
    public class ListPACCollection : ConfigurationElementCollection
    {
        /// <summary>
        /// The configuration system calls this for each element it reads, which gives the element a
        /// PACSettings to populate.
        /// </summary>
        protected override ConfigurationElement CreateNewElement()
        {
            return new PACSettings();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((PACSettings)element).Id;
        }
    }
    /// <summary>
    /// Section whose only property is the list element holding the PAC collection.
    /// </summary>
    public class ListPACSection : ConfigurationSection 
    {
        [ConfigurationProperty("list")]
        public ListPACCollection List
        {
            // The cast relies on the list property being declared as ListPACCollection, the type
            // the configuration system creates for that element.
            get { return ((ListPACCollection)(base["list"])); }
        }
    }
}
