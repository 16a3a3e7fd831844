/*
 * Provides CRUD services for UsuarioDTO and forwards each operation to the injected DTO DAO. The
 * public Save, FindById, FindAll, Update and Delete hide the base versions and call their SL
 * counterparts.
 */
using System;
using System.Collections.Generic;
using VelleLio.Infraestructure.Core.BusinessInterfaces;
using KioskoSuperNOMINA.Core;
using KioskoSuperNOMINA.Core.BusinessInterfaces;
using KioskoSuperNOMINA.Core.DataInterfaces;

namespace KioskoSuperNOMINA.Web.Models
{
	public class ServiciosUsuarioDTO : ServiciosBarraBotones<UsuarioDTO, int>, IServiciosUsuarioDTO 
	{
		private readonly IUsuarioDTODAO _DAO;

		public ServiciosUsuarioDTO(IUsuarioDTODAO dao) 
            : base(dao)
		{
            _DAO = dao;
		}

        public new UsuarioDTO Save(UsuarioDTO entity)
		{
			return SaveSL(entity);
		}

        public new UsuarioDTO SaveSL(UsuarioDTO entity)
		{
			// Checks the Clave value through the base class before saving; unlike the Usuario
			// service, this one sets no password reminder date.
			String[] propiedades = { "Clave" };
			ExisteEntidadPorClave(propiedades, entity.Clave);

			return _DAO.Save(entity);
		}

        public new UsuarioDTO FindById(int id)
		{
			return FindByIdSL(id);
		}

        public new UsuarioDTO FindByIdSL(int id)
		{
			return _DAO.FindById(id);
		}

        public new IList<UsuarioDTO> FindAll()
		{
			return FindAllSL();
		}

        public new IList<UsuarioDTO> FindAllSL()
		{
			return _DAO.FindAll();
		}

        public new UsuarioDTO Update(UsuarioDTO entity)
		{
			return UpdateSL(entity);
		}

        public new UsuarioDTO UpdateSL(UsuarioDTO entity)
		{
			return _DAO.Update(entity);
		}

        public new void Delete(UsuarioDTO entity)
		{
			DeleteSL(entity);
		}

        public new void DeleteSL(UsuarioDTO entity)
		{
			// Deletion goes through the DAO's MakeTransient.
			_DAO.MakeTransient(entity);
		}
	}
}
