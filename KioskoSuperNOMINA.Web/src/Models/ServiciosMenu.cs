/*
 * Service for Menu entries. Every read starts from the DAO's full ObtenerMenu list, and lookups by
 * id or by screen name search that list in memory instead of querying by key. obtenerMenuDTO turns
 * a Menu and its Padre chain into nested DTOs, and ObtenerMenuXML returns the DAO's XML form of
 * the menu. Save, Update and Delete pass straight to the DAO.
 */
using VelleLio.Base.Excepciones;
using VelleLio.Infraestructure.Core.BusinessInterfaces;
using KioskoSuperNOMINA.Core;
using KioskoSuperNOMINA.Core.BusinessInterfaces;
using KioskoSuperNOMINA.Core.DataInterfaces;
using System.Collections.Generic;
using System.Web.Configuration;
using System.Xml;
using System;
using VelleLio.Infraestructure.Core.DataInterfaces;
using System.Linq;

namespace KioskoSuperNOMINA.Web.Models
{
    public class ServiciosMenu : ServiciosBarraBotones<Menu, Int32>, IServiciosMenu
    {

        private readonly IMenuDAO _DAO;

        public ServiciosMenu(IMenuDAO dao)
            : base(dao)
        {
            this._DAO = dao;

        }

        public Menu Save(Menu entity)
        {
            return _DAO.Save(entity);
        }
        public Menu SaveSL(Menu entity){ return _DAO.Save(entity); }


        public Menu FindById(int id)
        {
            IList<Menu> menus = FindAll();
            // Loads every menu on each call and filters by Id. Returns null when nothing matches
            // and the first match when several do.
            Menu menu = menus.Where(f => f.Id.Equals(id)).ToList().FirstOrDefault(); 

            return menu;
        }

        public IList<Menu> FindAll()
        {
            return _DAO.ObtenerMenu();
        }


        

        /// <summary>
        /// Linear search by an exact, case-sensitive match on Nombre. Returns 0 when no menu
        /// matches, so callers must read 0 as not found.
        /// </summary>
        public int ObtenerIdPantalla(string nombrePantalla)
        {
            int idpantalla = 0;
            IList<Menu> listaMenus = FindAll();
            foreach (Menu itemMenu in listaMenus)
            {
                if (itemMenu.Nombre.Equals(nombrePantalla))
                {
                    idpantalla = itemMenu.Id;
                    break;
                }
            }
            return idpantalla;
        }

        public MenuDTO obtenerMenuDTO(Menu mnu)
        {
            MenuDTO mnuDTO;

            mnuDTO = new MenuDTO()
            {
                Consulta = mnu.Consulta,
                Id = mnu.Id,
                Mantenimiento = mnu.Mantenimiento,
                Nombre = mnu.Nombre,
                Padre = null
            };
            // Recursion follows Padre upward, so the DTO carries the whole ancestry. For example,
            // a child with a parent and a grandparent yields three nested DTOs, and the top one
            // has Padre null.
            if (mnu.Padre != null)
                mnuDTO.Padre = obtenerMenuDTO(mnu.Padre);
            return mnuDTO;
        }

        public XmlDocument ObtenerMenuXML()
        {
            return _DAO.ObtenerMenuXML();
        }


        public Menu Update(Menu entity)
        {
            return _DAO.Update(entity);
        }
        public Menu UpdateSL(Menu entity) { return _DAO.Update(entity); }

        public void Delete(Menu entity)
        {
            _DAO.MakeTransient(entity);
        }

    }
}
