using System.Collections.Generic;
using Spring.Context;
using Spring.Context.Support;
using KioskoSuperNOMINA.Core;
using KioskoSuperNOMINA.Core.BusinessInterfaces;
using KioskoSuperNOMINA.Core.DataInterfaces;
using VelleLio.Infraestructure.Core.BusinessInterfaces;


namespace KioskoSuperNOMINA.Web.Models
{
    /// <summary>
    /// Implementacion de los servicios del catalogo de TipoIncapacidad
    /// </summary>
    public class ServiciosTipoIncapacidad : ServiciosBarraBotones<TipoIncapacidad, int>, IServiciosTipoIncapacidad
    {
        private readonly ITipoIncapacidadDAO _DAO;

        /// <summary>
        /// Constructor por default de los servicios del catalogo TipoIncapacidad
        /// </summary>
        public ServiciosTipoIncapacidad(ITipoIncapacidadDAO dao) : base(dao) { _DAO = dao; }
        /// <summary>
        /// Each public method only forwards to its SL counterpart, so behaviour changes belong in
        /// the SL methods.
        /// </summary>
        public TipoIncapacidad Save(TipoIncapacidad entity)
        {
            return SaveSL(entity);
        }
        /// <summary>
        /// Registra el tipo de incapacidad
        /// </summary>
        public TipoIncapacidad SaveSL(TipoIncapacidad entity)
        {
            // The object named "ServiciosEmpresa" is looked up in the Spring context on every
            // save; the cast requires it to implement IServiciosEmpresa.
            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosEmpresa _ServiciosEmpresa = (IServiciosEmpresa)ctx.GetObject("ServiciosEmpresa");
            string[] campos = { "Clave" };
            // The base class checks the Clave field against existing records before the DAO save
            // runs, so a duplicate Clave is caught here rather than at insert time.
            base.ExisteEntidadPorClave(campos, entity.Clave);
            return _DAO.Save(entity);
        }
        /// <summary>
        /// Obtiene el tipo de incapacidad por id
        /// </summary>
        public TipoIncapacidad FindById(int id)
        {
            return FindByIdSL(id);
        }
        /// <summary>
        /// Obtiene el tipo de incapacidad por id
        /// </summary>
        public TipoIncapacidad FindByIdSL(int id)
        {
            return _DAO.FindById(id);
        }
        /// <summary>
        /// Busca todos los tipos de incapacidad
        /// </summary>
        public IList<TipoIncapacidad> FindAll()
        {
            return FindAllSL();
        }
        /// <summary>
        /// Busca todos los tipos de incapacidad
        /// </summary>
        public IList<TipoIncapacidad> FindAllSL()
        {
            return _DAO.FindAll();
        }
        /// <summary>
        /// Actualiza el tipo de incapacidad
        /// </summary>
        public TipoIncapacidad Update(TipoIncapacidad entity)
        {
            return UpdateSL(entity);
        }
        /// <summary>
        /// Actualiza el tipo de incapacidad
        /// </summary>
        public TipoIncapacidad UpdateSL(TipoIncapacidad entity)
        {
            // Same context lookup as in SaveSL, so the same registration requirement applies to
            // updates.
            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosEmpresa _ServiciosEmpresa = (IServiciosEmpresa)ctx.GetObject("ServiciosEmpresa");
            // Unlike SaveSL, no Clave check runs here, so an update can set a Clave already held
            // by another record.
            return _DAO.Update(entity);
        }
        /// <summary>
        /// Elimina el tipo de incapacidad
        /// </summary>
        public void Delete(TipoIncapacidad entity)
        {
            DeleteSL(entity);
        }
        /// <summary>
        /// Elimina el tipo de incapacidad
        /// </summary>
        public void DeleteSL(TipoIncapacidad entity)
        {
            // Removal goes through the DAO's MakeTransient on the given entity.
            _DAO.MakeTransient(entity);
        }
    }
}
