/*
 * Profile catalog page: AdminP loads and saves Perfil entities keyed by Clave, and a tree shows
 * the menu catalog with permissions for each submenu. On first load, after the parent's request
 * manager reports the form complete, the menus are fetched into _menu and only then is a profile
 * requested. Each search result sets the level checkboxes and overlays the profile's Menus on
 * _menu through CargarMenu. Before saving, the tree's submenu permissions are copied back into the
 * profile.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Linq;
using KioskoSuperNOMINA.UI.Core;
using VelleLio.Silverlight.Base;
using VelleLio.Silverlight.Controls;
using KioskoSuperNOMINA.UI.Servicios;

namespace KioskoSuperNOMINA.UI.Configuracion
{
    public partial class CatalogoPerfiles : PaginaBase
    {
        #region VARIABLES

        /// <summary>
        /// Always 0 in this class; passed as the last argument of the first ObtenerEntidad call.
        /// </summary>
        private Int32 _idPerfil;
        /// <summary>
        /// Menu catalog from the server; CargarMenu mutates it in place and binds it to the tree,
        /// so the tree and the save read these same objects.
        /// </summary>
        private ListaMenuPerfil _menu;
        private Boolean _loaded;
        #endregion

        #region EVENTOS
        public CatalogoPerfiles()
        {
            _loaded = false;
            InitializeComponent();            
            // Must follow InitializeComponent because it reads busy_perfiles, cboPerfil and
            // txtNombre.
            IniciaAdministrador();
            _idPerfil = 0;

            Loaded += CatalogoPerfiles_Loaded;

            txtNombre.OnControlAdelante += (s, a) => { trvPerfiles.Focus(); };
            cboPerfil.ElementoSeleccionado += (s, a) => { Int32 id = cboPerfil.SelectedId; };
        }

        #endregion

        #region PRIVADAS

        private void CatalogoPerfiles_Loaded(object sender, RoutedEventArgs e)
        {
            // _loaded is set even when no parent page is found, so later Loaded events never retry
            // the setup.
            if (!_loaded)
            {
                busy_perfiles.Focus();
                busy_perfiles.IsBusy = true;
                if (PaginaBase != null)
                {
                    // The menu request is chained to FormComplete, so it runs each time that event
                    // fires on the parent's request manager.
                    PaginaBase.RequestManager.FormComplete += (s, a) =>
                    {
                        AjaxRequest ajaxMenus = new AjaxRequest
                        {
                            Uri = "Configuracion/BuscarMenusSL",
                            AjaxResponse = (ss, aa) =>
                            {
                                // Deserialized before the profile is requested; CargarMenu does
                                // nothing while _menu is null.
                                _menu = (ListaMenuPerfil)JsonManager.ConvertJsonToObject(typeof(ListaMenuPerfil), aa.Result);

                                AdminP.ObtenerEntidad(enumTipoBusquedaEntidad.CLAVENUMERICA, 0, "Clave", busy_perfiles, (sss, aaa) =>
                                {
                                    busy_perfiles.IsBusy = false;
                                    cboPerfil.Foco(0);
                                    // Ocultar la lista del combo, esta se despliega debido al foco
                                    Tools.TimerUnaSolaVez(300, (ssss, aaaa) => cboPerfil.OcultarLista());
                                }, _idPerfil);
                            }
                        };
                        ajaxMenus.Request(busy_perfiles);
                    };
                }
                _loaded = true;
            }
        }

        /// <summary>
        /// Wires AdminP to the Perfil types and to this page's controls by name: the key is read
        /// from cboPerfil and duplicates are checked against txtNombre.
        /// </summary>
        private void IniciaAdministrador()
        {
            AdminP.Busy = busy_perfiles;
            AdminP.TipoEntidad = typeof(Perfil);
            AdminP.TipoEntidadLista = typeof(ListaPerfil);
            AdminP.PropiedadClave = "Clave";
            
            AdminP.ResultadoObtenerBusquedaGenerica += (s, a) =>
            {
                ServiciosBusquedaGenerica.MostrarBusquedaGenerica((AdministradorPersistencia)s, "Configuracion-PerfilesMenu");
            };

            AdminP.ResultadoBusqueda += AdminP_ResultadoBusqueda;
            AdminP.ControlClave = cboPerfil.Name;
            AdminP.ControlFoco = txtNombre.Name;
            AdminP.ControlValidarDuplicado = txtNombre.Name;
            AdminP.AntesGrabarEntidad += AdminP_AntesGrabarEntidad;
            AdminP.CosultarTotalRegistros = false;
        }

        /// <summary>
        /// Rebuilds the profile's Menus from every submenu bound to the tree, carrying its Id and
        /// TienePermiso with the other flags as constants, then calls EjecutarGrabar itself to run
        /// the save. Top-level menus are not stored.
        /// </summary>
        private void AdminP_AntesGrabarEntidad(object sender, EventArgs e)
        {
            IList<PerfilMenu> lista = new List<PerfilMenu>();

            foreach (MenuPerfil m in trvPerfiles.ItemsSource)
            {
                foreach (SubMenuPerfil sm in m.SubMenu)
                {
                    lista.Add(new PerfilMenu(sm.Id, true, true, sm.TienePermiso, false));
                }
            }
            ((Perfil)AdminP.Entidad).Menus = lista;

            AdminP.EjecutarGrabar();
        }

        /// <summary>
        /// Shows the found profile's level, turns the button bar off until something is edited,
        /// rebuilds the permission tree from its Menus and binds the profile to the form.
        /// </summary>
        private void AdminP_ResultadoBusqueda(object sender, EventArgs e)
        {
            Int32 _nivel = 0;

            Boolean b = (((Perfil)AdminP.Entidad).Nivel > 0 ? true : false);
            _nivel = ((Perfil)AdminP.Entidad).Nivel;
            // Nivel 1, 2 and 3 check chkModEmpleados, chkModSupervisor and chkModAdministrador;
            // any other value, including 0, leaves all three unchecked.
            chkModEmpleados.IsChecked = (_nivel == 1 ? true : false);
            chkModSupervisor.IsChecked = (_nivel == 2 ? true : false);
            chkModAdministrador.IsChecked = (_nivel == 3 ? true : false);
            
            PaginaBase.ObtenerBarraBotones().ModificarBarra(false);

            // Cargar el menú nodo a nodo, se mandan los menus (particulares, modificaciones) y el perfil
            // para establecer los permisos dependiendo la seleccion del perfil
            CargarMenu(((Perfil)AdminP.Entidad).Menus);

            LayoutRoot_Fuente.DataContext = ((Perfil)AdminP.Entidad);
        }

        /// <summary>
        /// Clears the flags of _menu, then writes each PerfilMenu's flags onto the first submenu in
        /// _menu with the same Id. Entries with no matching Id change no submenu. The list must not be null, since foreach over
        /// null throws.
        /// </summary>
        private void CargarMenu(IList<PerfilMenu> _menuParametro = null, Perfil _perfil = null)
        {
            Boolean _habilitado = true;

            if (_menu != null)
            {
                // Saber si se va a trabajar con el perfil o la lista de menus modificados
                IList<PerfilMenu> listaMenusModificados = (_perfil != null ? _perfil.Menus : _menuParametro);
                
                // Estas variables son para establecer los mantenimientos y consultas del Menú con respecto
                // al perfil o la lista de modificaciones
                Int32 x = 0;
                // x and y track the position of m and sm, so _menu[x].SubMenu[y] is the submenu
                // being visited; y restarts for each menu and x for each entry.
                Int32 y = 0;
                Boolean _seraModificado = false;
                // Every top-level menu starts permitted and every submenu starts with all flags
                // off, so submenus absent from the list end up denied.
                foreach (MenuPerfil mr in _menu)
                {
                    mr.TienePermiso = true;
                    foreach (SubMenuPerfil smr in mr.SubMenu)
                    {
                        smr.Mantenimiento = false;
                        smr.Consulta = false;
                        smr.TienePermiso = false;
                    }
                }
                foreach (PerfilMenu lm in listaMenusModificados)
                {
                    _seraModificado = false;
                    // _habilitado stays true until the matching submenu is disabled, so only the
                    // menu holding that submenu is affected by the AND below.
                    _habilitado = true;
                    foreach (MenuPerfil m in _menu)
                    {
                        
                        #region ModificarN2
                        foreach (SubMenuPerfil sm in m.SubMenu)
	                    {
		                    if (lm.IdMenu == sm.Id)
                            {
                                this._menu[x].SubMenu[y].Mantenimiento = lm.Mantenimiento;
                                this._menu[x].SubMenu[y].Consulta = lm.Consulta;
                                this._menu[x].SubMenu[y].TienePermiso = lm.Habilitado;

                                if (lm.Habilitado == false)
                                    _habilitado = false;

                                _seraModificado = true;
                                break;
                            }
                            y++;
	                    }
                        #endregion
                        // Once any entry disables one of its submenus, a top-level menu stays
                        // denied. Example: submenus A and B under M, A enabled then B disabled:
                        // after A, M stays true; after B, M becomes false.
                        this._menu[x].TienePermiso &= _habilitado;
                        x++;
                        y = 0;
                        // Stops at the first menu holding a match, so a duplicated Id updates only
                        // its first occurrence.
                        if (_seraModificado == true)
                            break;
                    }
                    x = 0;
                }
                trvPerfiles.ItemsSource = _menu;
            }
        }
        #endregion

        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Sets Mantenimiento on every submenu of the clicked group to the checkbox's state. The
        /// focused element must be the clicked CheckBox inside a StackPanel whose parent StackPanel
        /// holds the submenu TreeView as its second child; another layout makes the casts throw.
        /// </summary>
        private void CheckBox_Click_1(object sender, RoutedEventArgs e)
        {
            Boolean _habilitado = ((CheckBox)sender).IsChecked ?? false;

            StackPanel sp = ((StackPanel)((StackPanel)(((CheckBox)System.Windows.Input.FocusManager.GetFocusedElement()).Parent)).Parent);
            TreeView tv = ((TreeView)sp.Children[1]);
            for (int i = 0; i < tv.Items.Cast<SubMenuPerfil>().ToList().Count; i++)
            {
                tv.Items.Cast<SubMenuPerfil>().ToList()[i].Mantenimiento = _habilitado;
            }
        }

        private void CheckBox_Click_2(object sender, RoutedEventArgs e)
        {
            Boolean _habilitado = ((CheckBox)sender).IsChecked ?? false;
            // Any change here enables the button bar.
            PaginaBase.ObtenerBarraBotones().ModificarBarra(true);
        }

        private void CheckBox_Click_3(object sender, RoutedEventArgs e)
        {
            Boolean _habilitado = ((CheckBox)sender).IsChecked ?? false;
            PaginaBase.ObtenerBarraBotones().ModificarBarra(true);
        }

        /// <summary>
        /// Nearest PaginaBase ancestor, looked up on every access rather than cached; it can be
        /// null, which Loaded checks.
        /// </summary>
        private PaginaBase PaginaBase
        {
            get { return (PaginaBase)AdministradorPersistencia.ObtenerPadre(typeof(PaginaBase), this, ""); }
        }

        /// <summary>
        /// Makes the three level checkboxes one choice: only the clicked one, matched by Name,
        /// stays checked and its position becomes Nivel. For example, chkModSupervisor gives 2, and
        /// a sender with another name clears all three and sets 0.
        /// </summary>
        private void chkMod_Click(object sender, EventArgs e)
        {
            Int32 nivelSeleccionado = 0;
            String cName = "";
            cName = ((CajaCheck)sender).Name;

            chkModEmpleados.IsChecked = (cName == "chkModEmpleados");
            chkModSupervisor.IsChecked = (cName == "chkModSupervisor");
            chkModAdministrador.IsChecked = (cName == "chkModAdministrador");

            if (chkModEmpleados.IsChecked == true)
                nivelSeleccionado = 1;
            else if (chkModSupervisor.IsChecked == true)
                nivelSeleccionado = 2;
            else if (chkModAdministrador.IsChecked == true)
                nivelSeleccionado = 3;
            ((Perfil)AdminP.Entidad).Nivel = nivelSeleccionado;
            //Activar botones guardar y eliminar
            PaginaBase.ObtenerBarraBotones().ModificarBarra(true);
        }
    }
}
