using System.Runtime.Serialization;

namespace VelleLio.Infraestructure.Core
{
    /// <summary>
    /// Una base de datos registrada en Config\BaseDatosCreadas.config. Los nombres en minúsculas son los de
    /// los nodos BdNueva del archivo (login y password en Base64); los otros, los valores de trabajo.
    /// </summary>
    [DataContract]
    public class BaseDatos
    {
        [DataMember] public string grupo { get; set; }
        [DataMember] public string imagen { get; set; }
        [DataMember] public string nombreEmpresa { get; set; }
        [DataMember] public string nombre { get; set; }
        [DataMember] public string login { get; set; }
        [DataMember] public string password { get; set; }
        [DataMember] public string servidor { get; set; }
        [DataMember] public string sessionFactory { get; set; }
        [DataMember] public string factoryConfigPath { get; set; }
        [DataMember] public bool transaccional { get; set; }
        [DataMember] public string rutaBase { get; set; }

        [DataMember] public string Grupo { get; set; }
        [DataMember] public string Empresa { get; set; }
        [DataMember] public string NombreBaseDatos { get; set; }
        [DataMember] public string Login { get; set; }
        [DataMember] public string Password { get; set; }
        [DataMember] public string Servidor { get; set; }
        [DataMember] public string VersionActual { get; set; }
        [DataMember] public string RutaBasesDatos { get; set; }
        [DataMember] public bool esServidorSQL { get; set; }

        /// <summary>
        /// El servidor sin la diagonal de la instancia, para nombrar archivos.
        /// </summary>
        public string ServidorWithoutSlash
        {
            get { return (Servidor ?? "").Replace("\\", ""); }
        }
    }
}
