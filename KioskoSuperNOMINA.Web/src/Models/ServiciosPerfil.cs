/*
 * Service for Perfil entities and their PerfilMenu permission rows. Lookups by user fill each
 * PerfilMenu's MenuDTO by matching IdMenu against the full menu list from the ServiciosMenu
 * object, which is resolved through the Spring context. Guardar builds a profile from
 * pipe-separated form strings and either saves or updates it. ObtenerListaReporte renders each
 * profile's enabled menus as four row-aligned HTML columns. The static methods read and write an
 * Empleados/Perfil setting in the configuration XML supplied by ServiciosUsuario, and that setting
 * supplies the profile for users who have none of their own.
 */
using VelleLio.Infraestructure.Core.BusinessInterfaces;
using KioskoSuperNOMINA.Core;
using KioskoSuperNOMINA.Core.BusinessInterfaces;
using KioskoSuperNOMINA.Core.DataInterfaces;
using System.Collections.Generic;
using System;
using Spring.Context.Support;
using Spring.Context;
using System.Linq;
using Spring.Objects.Factory;
using System.Text;


namespace KioskoSuperNOMINA.Web.Models
{
    public class ServiciosPerfil : ServiciosBarraBotones<Perfil, Int32>, IServiciosPerfil
    {

        private readonly IPerfilDAO _DAO;

        public ServiciosPerfil(IPerfilDAO dao)
            : base(dao)
        {
            this._DAO = dao;
        }

        /// <summary>
        /// Returns the user's own profile, or, when the DAO finds none, the configured employee
        /// profile. Only PerfilMenu rows whose IdMenu appears in the menu list get a new MenuDTO,
        /// and that DTO does not copy Padre.
        /// </summary>
        public Perfil BuscarPerfilPorUsuario(Int32 idUsuario)
        {
            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosMenu servicioMenu = (IServiciosMenu)ctx.GetObject("ServiciosMenu");
            Perfil perfil = new Perfil();
            IList<Menu> menus = servicioMenu.FindAll();
            perfil = _DAO.BuscarPerfilPorUsuario(idUsuario);

            // Para modo autoservicio
            if (perfil == null)
            {
                // ObtenerPerfilEmpleado returns a new empty Perfil when the configuration has no
                // Empleados node. Otherwise it returns the result of FindById on the configured
                // id.
                perfil = ObtenerPerfilEmpleado();
            }

            // Obtiene la información del menú a la que corresponde el menú
            foreach (PerfilMenu pm in perfil.Menus)
            {
                Menu menu = menus.Where(f => f.Id.Equals(pm.IdMenu)).ToList().FirstOrDefault();
                if (menu != null)
                {
                    pm.Menu = new MenuDTO()
                    {
                        Consulta = menu.Consulta,
                        Id = menu.Id,
                        Mantenimiento = menu.Mantenimiento,
                        Nombre = menu.Nombre
                    };
                }
            }

            return perfil;
        }

        /// <summary>
        /// Same matching as BuscarPerfilPorUsuario, but with no employee fallback: it returns null
        /// when the user has no profile.
        /// </summary>
        public Perfil BuscarPerfilPorUsuarioSL(Int32 idUsuario)
        {
            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosMenu servicioMenu = (IServiciosMenu)ctx.GetObject("ServiciosMenu");
            Perfil perfil = new Perfil();
            IList<Menu> menus = servicioMenu.FindAll();
            perfil = _DAO.BuscarPerfilPorUsuario(idUsuario);
            if (perfil == null)
            {
                return null;
            }

            // Obtiene la información del menú a la que corresponde el menú
            foreach (PerfilMenu pm in perfil.Menus)
            {
                Menu menu = menus.Where(f => f.Id.Equals(pm.IdMenu)).ToList().FirstOrDefault();
                if (menu != null)
                {
                    pm.Menu = new MenuDTO()
                    {
                        Consulta = menu.Consulta,
                        Id = menu.Id,
                        Mantenimiento = menu.Mantenimiento,
                        Nombre = menu.Nombre
                    };
                }
            }

            return perfil;
        }

        /// <summary>
        /// Both clave and idPerfil must have values, because .Value throws
        /// InvalidOperationException on null. menus must not be null. Each entry reads
        /// IdMenu|Activo|Tipo|Habilitado, and entries that do not split into exactly four parts are
        /// skipped. For example, "12|1|0|1" gives IdMenu 12, active, Consulta rather than
        /// Mantenimiento, and enabled.
        /// </summary>
        public Perfil Guardar(int? clave, string nombre, int? idPerfil, string[] menus)
        {
            Perfil perfil = new Perfil();

            perfil.Id = idPerfil.Value;

            perfil.Clave = clave.Value;

            perfil.Nombre = nombre;

            // With an empty array, Menus keeps whatever value the new Perfil starts with.
            if (menus.Length > 0)
            {
                IList<PerfilMenu> menuList = new List<PerfilMenu>();
                Boolean Mantenimiento = false;
                Boolean Consulta = false;
                int IdMenu = 0;
                Boolean Habilitado = true;

                for (int i = 0; i < menus.Length; i++)
                {
                    String[] valores = menus[i].Split("|".ToCharArray());

                    if (valores.Length == 4)
                    {

                        // int.Parse throws FormatException on a non-numeric id, and that stops the
                        // whole save.
                        IdMenu = int.Parse(valores[0]);
                        Boolean Activo = (valores[1] == "1");
                        Mantenimiento = (valores[2] == "1");
                        // Both flags come from the third field. "1" sets only Mantenimiento, "0"
                        // sets only Consulta, and any other value sets neither.
                        Consulta = (valores[2] == "0");
                        Habilitado = (valores[3].ToString() == "1");
                        menuList.Add(new PerfilMenu(IdMenu, Mantenimiento, Consulta, Activo, Habilitado));
                    }
                }
                perfil.Menus = menuList;
            }

            // An id of 0 means a new profile, so its Clave must pass the duplicate check before
            // saving. Any other id updates that row, and its menus are replaced by the rebuilt
            // list.
            if (idPerfil == 0)
            {
                string[] porCampos = { "Clave" };
                this.ExisteEntidadPorClave(porCampos, new object[] { perfil.Clave }); _DAO.Save(perfil);
            }
            else
            {
                _DAO.Update(perfil);
            }
            return perfil;

        }

        /// <summary>
        /// When the Clave is already taken, the exception's ClaveNueva is parsed as an int and
        /// becomes the entity's Clave. A non-numeric ClaveNueva would throw FormatException.
        /// </summary>
        public Perfil SaveSL(Perfil entity)
        {
            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosEmpresa servicioEmpresa = (IServiciosEmpresa)ctx.GetObject("ServiciosEmpresa");

            try
            {
                string[] porCampos = { "Clave" };
                this.ExisteEntidadPorClave(porCampos, new object[] { entity.Clave });
            }
            catch (VelleLio.Base.Excepciones.ClaveExistenteException ex)
            {
                entity.Clave = int.Parse(ex.ClaveNueva);
                _DAO.Save(entity);
            }

            return _DAO.Save(entity);
        }

        public Perfil UpdateSL(Perfil entity)
        {
            IApplicationContext ctx = ContextRegistry.GetContext();
            IServiciosEmpresa servicioEmpresa = (IServiciosEmpresa)ctx.GetObject("ServiciosEmpresa");

            return _DAO.Update(entity);
        }

        /// <summary>
        /// Updates run through UpdateSL, which performs no Clave check.
        /// </summary>
        public Perfil Update(Perfil entity)
        {
            return UpdateSL(entity);
        }

        /// <summary>
        /// Unlike SaveSL, this method does not renumber a duplicate Clave. The exception from
        /// ExisteEntidadPorClave propagates, and nothing is saved.
        /// </summary>
        public Perfil Save(Perfil entity)
        {
            string[] porCampos = { "Clave" };
            this.ExisteEntidadPorClave(porCampos, new object[] { entity.Clave });

            return _DAO.Save(entity);
        }

        public Perfil FindById(int id)
        {
            return _DAO.FindById(id);
        }

        public IList<Perfil> FindAll()
        {
            return _DAO.FindAll();
        }

        public void Delete(Perfil entity)
        {
            _DAO.MakeTransient(entity);
        }

        /// <summary>
        /// ListObject is dynamic and enumerated as Perfil items. Each item is changed in place and
        /// added to the returned list. The four builders stay row-aligned: every shown entry adds
        /// one &lt;br&gt; to each builder, and a change of parent adds &lt;br&gt;&lt;br&gt; to all
        /// four before the parent's name. For parents A, A, B, the Menú column becomes
        /// A&lt;br&gt;&lt;br&gt;&lt;br&gt;&lt;br&gt;B&lt;br&gt;, so each parent name is printed
        /// once beside its first child.
        /// </summary>
        public List<Perfil> ObtenerListaReporte(dynamic ListObject)
        {
            List<Perfil> lista = new List<Perfil>();

            IApplicationContext ctx = ContextRegistry.GetContext();

            foreach (Perfil item in ListObject)
            {
                string html = "<FONT style=\"font-family:Arial;font-size:8pt\" >";
                IServiciosMenu servicioMenu = (IServiciosMenu)ctx.GetObject("ServiciosMenu");
                StringBuilder sb = new StringBuilder();
                StringBuilder sbsubmenu = new StringBuilder();
                StringBuilder sbman = new StringBuilder();
                StringBuilder sbcon = new StringBuilder();
                string padre = "";

                // Grouping depends on IdMenu order. A parent whose children are not contiguous in
                // that order is printed again for each run.
                foreach (PerfilMenu menu in item.Menus.OrderBy(p => p.IdMenu))
                {
                    if (menu.Habilitado)
                    {
                        // FindById reloads the whole menu list, once for every enabled entry.
                        Menu menuTmp = servicioMenu.FindById(menu.IdMenu);
                        // When the menu is not found, a Menu already set on the entry is still
                        // used.
                        if (menuTmp != null) menu.Menu = servicioMenu.obtenerMenuDTO(menuTmp);
                        if (menu.Menu != null)
                        {
                            // Menu
                            if (padre != menu.Menu.Padre.Nombre)
                            {
                                if (padre != "")
                                {
                                    sb.Append("<br><br>");
                                    sbsubmenu.Append("<br><br>");
                                    sbman.Append("<br><br>");
                                    sbcon.Append("<br><br>");
                                }
                                padre = menu.Menu.Padre.Nombre;
                                sb.Append(padre);
                            }
                            // Submenu
                            sbsubmenu.Append(menu.Menu.Nombre);
                            // Mantenimiento
                            if (menu.Mantenimiento) sbman.Append("&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;X");
                            // Consulta
                            else sbcon.Append("&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;X");
                            // Salto de linea
                            sb.Append("<br>");
                            // These line breaks keep row n of every column on the same menu entry.
                            // Each entry gets its X in exactly one of Mantenimiento or Consulta.
                            sbsubmenu.Append("<br>");
                            sbman.Append("<br>");
                            sbcon.Append("<br>");
                        }
                    }
                }
                // Asignación en modelo a los string formateados

                if (sb.Length > 0) item.MenuHTML = html + "<b>Menú</b><br>"+sb.ToString() + "</FONT>";
                // Once any entry is shown, every builder holds at least one <br>, so all four HTML
                // fields are set. With no enabled, resolvable entries, all four fields keep their
                // previous values.
                if (sbsubmenu.Length > 0) item.SubMenuHTML = html + "<b>SubMenú</b><br>" + sbsubmenu.ToString() + "</FONT>";
                if (sbman.Length > 0) item.MantenimientoHTML = html + "<b>Mantenimiento</b><br>" + sbman.ToString() + "</FONT>";
                if (sbcon.Length > 0) item.ConsultaHTML = html + "<b>Consulta</b><br>" + sbcon.ToString() + "</FONT>";
                // Agrega a la lista
                lista.Add(item);
            }
            // The returned list holds the same Perfil objects that were passed in, each changed in
            // place.
            return lista;

        }

        /// <summary>
        /// Reads the profile id from the first child of /CONFIGURACION/Empleados and loads that
        /// profile. Convert.ToInt32 throws on non-numeric text.
        /// </summary>
        public Perfil ObtenerPerfilEmpleado()
        {
            System.Xml.XmlDocument documentFile = ServiciosUsuario.ObtenerArchivoConfiguracion();
            Perfil ret = new Perfil();
            System.Xml.XmlElement configuracion;
            configuracion = (System.Xml.XmlElement)documentFile.DocumentElement.SelectSingleNode("/CONFIGURACION/Empleados");
            if (configuracion!=null)
            {
                ret = FindById(Convert.ToInt32(configuracion.ChildNodes[0].InnerXml));
            }
            return ret;
        }

        /// <summary>
        /// Overwrites the first child's content with the new id and writes the whole document back.
        /// Empleados must exist first, and VerificiaConfiguracion is what creates it.
        /// </summary>
        public static void ModificarPerfilEmpleado(int idPerfil)
        {
            System.Xml.XmlDocument documentFile = ServiciosUsuario.ObtenerArchivoConfiguracion();
            System.Xml.XmlElement configuracion;
            configuracion = (System.Xml.XmlElement)documentFile.DocumentElement.SelectSingleNode("/CONFIGURACION/Empleados");
            configuracion.ChildNodes[0].InnerXml = idPerfil.ToString();
            ServiciosUsuario.CrearModificarArchivoConfiguracionGlobal(documentFile.InnerXml);
        }

        /// <summary>
        /// When Empleados is absent, adds Empleados with a Perfil child whose text is 2 under the
        /// CONFIGURACION root and writes the file. When Empleados is present, the file is left
        /// untouched.
        /// </summary>
        public static void VerificiaConfiguracion()
        {
            System.Xml.XmlDocument documentFile = ServiciosUsuario.ObtenerArchivoConfiguracion();
            System.Xml.XmlElement configuracion;
            configuracion = (System.Xml.XmlElement)documentFile.DocumentElement.SelectSingleNode("/CONFIGURACION/Empleados");
            if (configuracion==null)
            {
                System.Xml.XmlElement root = (System.Xml.XmlElement)documentFile.DocumentElement.SelectSingleNode("/CONFIGURACION");
                System.Xml.XmlElement _Empleados = documentFile.CreateElement("Empleados");
                configuracion = documentFile.CreateElement("Perfil");
                configuracion.InnerXml = "2";
                _Empleados.AppendChild(configuracion);
                root.AppendChild(_Empleados);
                ServiciosUsuario.CrearModificarArchivoConfiguracionGlobal(documentFile.InnerXml);
            }
        }
    }
}
