/*
 * Service layer for Control records. Each public operation (save, find by id, find all, update,
 * delete) forwards to a matching SL method, which calls the injected IControlDAO. Saving first
 * passes the entity's Clave to the inherited ExisteEntidadPorClave check. The same DAO is handed
 * to the base class and kept in _DAO, so inherited members and these methods work on one data
 * source.
 */
using System.Collections.Generic;
using KioskoSuperNOMINA.Core;
using KioskoSuperNOMINA.Core.BusinessInterfaces;
using Spring.Context.Support;
using KioskoSuperNOMINA.Core.DataInterfaces;
using VelleLio.Infraestructure.Core.BusinessInterfaces;


namespace KioskoSuperNOMINA.Web.Models
{
	public class ServiciosControl : ServiciosBarraBotones<Control, int>
	, IServiciosControl
	{
		private readonly IControlDAO _DAO;

		public ServiciosControl(IControlDAO dao) : base(dao)
		{
			this._DAO = dao;
		}

		public Control Save(Control entity)
		{
			return SaveSL(entity);

		}
		public Control SaveSL(Control entity)
		{
			var context = Spring.Context.Support.ContextRegistry.GetContext();
			IServiciosEmpresa servEmpresa = (IServiciosEmpresa)context.GetObject("ServiciosEmpresa");

			string[] campos = { "Clave" };
			object[] valores = { entity.Clave };
			// The field names and values are parallel arrays: "Clave" at index 0 pairs with
			// entity.Clave at index 0, so both must keep the same length and order if more fields
			// are added.
			ExisteEntidadPorClave(campos, valores);
			
			return _DAO.Save(entity);

		}

		public Control FindById(int id)
		{
			return FindByIdSL(id);
		}

		public Control FindByIdSL(int id)
		{
			return _DAO.FindById(id);
		}

		public IList<Control> FindAll()
		{
			return FindAllSL();
		}

		public IList<Control> FindAllSL()
		{
			return _DAO.FindAll();
		}

		public Control Update(Control entity)
		{
			return UpdateSL(entity);
		}
		public Control UpdateSL(Control entity)
		{
			var context = Spring.Context.Support.ContextRegistry.GetContext();
			IServiciosEmpresa servEmpresa = (IServiciosEmpresa)context.GetObject("ServiciosEmpresa");
			return _DAO.Update(entity);
		}

		public void Delete(Control entity)
		{
			DeleteSL(entity);
		}
		public void DeleteSL(Control entity)
		{
			_DAO.MakeTransient(entity);
		}
	}
}
