

namespace VelleLio.Infraestructure.Core
{
    /// <summary>
    /// Entidad que guarda la configuración de las estructura de Activo Fijo
    /// </summary>
    public class EstructuraActivoFijo
    {
    	/// <summary>
    	/// Company and branch are each held three ways: Id, Clave and Nombre. This class does not
    	/// keep them consistent, so whoever fills it must set all three.
    	/// </summary>
    	private int _id;
        private int _empresaId;
        private int _empresaClave;
        private string _empresaNombre;
        private int _sucursalId;
        private int _sucursalClave;
        private string _sucursalNombre;
        private string _estructura;

        #region Constructores

        /// <summary>
        /// Constructor por default de la clase
        /// </summary>
        public EstructuraActivoFijo()
        { }

        #endregion

        #region Atributos

        /// <summary>
        /// Id de la soporte
        /// </summary>
        public int Id
        {
        	// When saved through GenericNHibernateDAO.Save, an Id of 0 marks a new row and any
        	// other value is sent as an update.
        	get { return _id; }
        	set { _id = value; }
        }

    	/// <summary>
        /// Id de la empresa
        /// </summary>
        public int EmpresaId
        {
            get { return _empresaId; }
            set { _empresaId = value; }
        }

        /// <summary>
        /// Clave de la empresa
        /// </summary>
        public int EmpresaClave
        {
            get { return _empresaClave; }
            set { _empresaClave = value; }
        }

        /// <summary>
        /// Nombre de la empresa
        /// </summary>
        public string EmpresaNombre
        {
        	get { return _empresaNombre; }
        	set { _empresaNombre = value; }
        }

        /// <summary>
        /// Id de la Sucursal
        /// </summary>
        public int SucursalId
        {
            get { return _sucursalId; }
            set { _sucursalId = value; }
        }

        /// <summary>
        /// Clave de la sucursal
        /// </summary>
        public int SucursalClave
        {
            get { return _sucursalClave; }
            set { _sucursalClave = value; }
        }

        /// <summary>
        /// Nombre de la sucursal
        /// </summary>
        public string SucursalNombre
        {
        	get { return _sucursalNombre; }
        	set { _sucursalNombre = value; }
        }

        /// <summary>
        /// Estructura Contable para Activo Fijo
        /// </summary>
        public string Estructura
        {
            // Free text with no format check in this class.
            get { return _estructura; }
            set { _estructura = value; }
        }

        #endregion
    }
}
