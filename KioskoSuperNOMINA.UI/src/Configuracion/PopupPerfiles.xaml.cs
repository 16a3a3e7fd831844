/*
 * Edits access profiles: a profile is chosen by key in cboPerfil, its name is edited, and a tree
 * of menus and submenus shows what the profile may use. AdminP, configured in IniciaAdministrador,
 * loads and saves the Perfil entity and raises the events handled here. On load the full menu tree
 * is fetched into _menu before the first profile is requested, and each returned profile goes
 * through CargarMenu to mark its permissions on that tree. Before a save,
 * AdminP_AntesGrabarEntidad rebuilds the profile's menu list from the tree and only then runs the
 * save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using VelleLio.Silverlight.Base;
using VelleLio.Silverlight.Controls;
using VelleLio.Silverlight.Controls.Core;
using KioskoSuperNOMINA.UI.Core;
using KioskoSuperNOMINA.UI.Servicios;

namespace KioskoSuperNOMINA.UI.Configuracion
{
    public partial class PopupPerfiles : Popup
    {
        #region Constructores
        /// <summary>
        /// Profile id passed to the first AdminP.ObtenerEntidad call; the constructor sets it to 0.
        /// </summary>
        int _idPerfil;
        /// <summary>
        /// Full menu tree from the server, reused for every profile; CargarMenu binds nothing while
        /// it is null.
        /// </summary>
        private ListaMenuPerfil _menu;
        private Perfil perfil;

        /// <summary>
        /// The application's root visual must be a UserControlContainer, or this cast throws.
        /// </summary>
        public PopupPerfiles() : base((UserControlContainer)Application.Current.RootVisual)
        {
            InitializeComponent();

            // AdminP is configured before Loaded is attached, so its busy control, entity types
            // and handlers exist before any load runs.
            IniciaAdministrador();

            this._idPerfil = 0;
            this.Loaded += new System.Windows.RoutedEventHandler(PopupPerfiles_Loaded);

            this.txtNombre.OnControlAdelante += new EventHandler((s, a) =>
                {
                    trvPerfiles.Focus();
                });
            this.cboPerfil.ElementoSeleccionado += new EventHandler((s, a) =>
            {
                int _id = this.cboPerfil.SelectedId;
            });
            //eventos de botones
            //salir
            this.bbPerfiles.btnSalir_onClick += new EventHandler((s, a) =>
                {
                    this.Close();

                });
            this.AyudaPagina = "";
        }
        #endregion

        void PopupPerfiles_Loaded(object sender, RoutedEventArgs e)
        {

            this.bbPerfiles.MostrarBoton(enumTipoBoton.Salir, true);
            this.bbPerfiles.MostrarBoton(enumTipoBoton.Imprimir_Reporte_Grafica_Exportar, true);
            this.bbPerfiles.MostrarBoton(enumTipoBoton.AyudaEnLinea, true);
            this.bbPerfiles.btnImprimir_onClick +=new EventHandler(bbPerfiles_btnImprimir_onClick);

            // Loading is chained: the combo reloads, then the menu tree is requested, and the
            // profile is requested only after _menu is deserialized. This way CargarMenu has a
            // tree to fill when ResultadoBusqueda fires. Afterwards focus returns to the combo and
            // its list is hidden 300 ms later.
            this.cboPerfil.Recargar("", new EventHandler((s, a) =>
            {
                AjaxRequest ajax = new AjaxRequest()
                {
                    Uri = "Configuracion/BuscarMenusSL",
                    AjaxResponse = (ss, aa) =>
                    {
                        _menu = (ListaMenuPerfil)JsonManager.ConvertJsonToObject(typeof(ListaMenuPerfil), aa.Result);
                        this.AdminP.ObtenerEntidad(enumTipoBusquedaEntidad.Clave, 0, "Clave", this.busy_perfiles,new EventHandler((sss,aaa)=>
                            {
                                this.cboPerfil.Foco(0);
                                Tools.TimerUnaSolaVez(300, new EventHandler((ssss, aaaa) =>
                                {
                                    cboPerfil.OcultarLista();
                                }));
                            }), _idPerfil);
                    },

                };
                ajax.Request(busy_perfiles, null);
            }), null, "0");

        }

        void bbPerfiles_btnImprimir_onClick(object sender, EventArgs e)
        {
            
        }

        #region Metodos Administrador
        /// <summary>
        /// Control names are passed as strings rather than references, so renaming cboPerfil or
        /// txtNombre needs these strings changed too.
        /// </summary>
        private void IniciaAdministrador()
        {
            //Establecer la referencia del control que muestra la imagen de espera (requerido)
            AdminP.Busy = busy_perfiles;

            //Indicar la entidad principal directamente (requerido) ó indocar Uri del servicio para obtenerla (uri se configura para servicios rest)
            AdminP.TipoEntidad = typeof(Perfil);
            AdminP.TipoEntidadLista = typeof(ListaPerfil);
            AdminP.PropiedadClave = "Clave";

            //Evento que se manda llamar cuando realiza busqueda generica
            AdminP.ResultadoObtenerBusquedaGenerica += new EventHandler((s, a) =>
            {
                ServiciosBusquedaGenerica.MostrarBusquedaGenerica((AdministradorPersistencia)s, "Configuracion-PerfilesMenu", "", null, false);
            });

            //Evento que se manda llamar cuando la entidad principal regresa del servidor
            AdminP.ResultadoBusqueda += new EventHandler(AdminP_ResultadoBusqueda);

            //Nombre control que identifica la clave de la entidad
            AdminP.ControlClave = "cboPerfil";

            //Nombre control al que por default se le dara foco al entrar a una entidad
            AdminP.ControlFoco = "txtNombre";

            //Nombre control para validar duplicados
            AdminP.ControlValidarDuplicado = "txtNombre";

            //Eventos de los botones de la barra
            AdminP.AntesGrabarEntidad += new EventHandler(AdminP_AntesGrabarEntidad);
            AdminP.CosultarTotalRegistros = false;

        }

        /// <summary>
        /// Replaces the profile's Menus with one PerfilMenu per submenu in the tree and only then
        /// calls EjecutarGrabar. Each PerfilMenu carries the submenu Id, two fixed true values, its
        /// TienePermiso and a fixed false. Every submenu is written, checked or not, and parent
        /// flags are not saved.
        /// </summary>
        void AdminP_AntesGrabarEntidad(object sender, EventArgs e)
        {
            IList<PerfilMenu> menu = new List<PerfilMenu>();

            foreach (MenuPerfil m in this.trvPerfiles.ItemsSource)
            {
                foreach (SubMenuPerfil sm in m.SubMenu)
                {
                    menu.Add(new PerfilMenu(sm.Id, true, true, sm.TienePermiso,false));
                }
            }
            ((Perfil)this.AdminP.Entidad).Menus = menu;
            this.AdminP.EjecutarGrabar();
        }
        #endregion

        /// <summary>
        /// The tree is filled before the DataContext is set, so both show the profile AdminP just
        /// returned.
        /// </summary>
        private void AdminP_ResultadoBusqueda(object sender, EventArgs e)
        {
            CargarMenu(((Perfil)this.AdminP.Entidad).Menus, null);
            LayoutRoot_Fuente.DataContext = (Perfil)this.AdminP.Entidad;

        }

        /// <summary>
        /// Copies each saved PerfilMenu's flags onto the matching submenu in _menu, then binds
        /// _menu to the tree. _menu is changed in place and kept between loads, so its flags are
        /// cleared first and submenus with no saved entry are left without permission.
        /// </summary>
        private void CargarMenu(IList<PerfilMenu> _menuParametro = null, Perfil _perfil = null)
        {
            bool Visible = true;
            if (this._menu != null)
            {
                IList<PerfilMenu> lista = _perfil != null ? _perfil.Menus : _menuParametro;


                //seleccionar valores
                int posicionMenu = 0;
                int posicionSubmenu = 0;
                bool seguir = false;
                foreach (MenuPerfil mr in _menu)
                {
                    // Parent menus start allowed and are turned off later only when a saved entry
                    // for one of their submenus has Habilitado false.
                    mr.TienePermiso = true;
                    foreach (SubMenuPerfil smr in mr.SubMenu)
                    {
                        smr.Mantenimiento = false;
                        smr.Consulta = false;
                        smr.TienePermiso = false;
                    }
                }
                // Menus are scanned in order, and posicionMenu and posicionSubmenu track the
                // indexes of me and sm. Example: menu 0 holds submenus 5 and 6, menu 1 holds 7,
                // and the entry is 7 with Habilitado false. Menu 0 has no match, so its flag is
                // ANDed with true. Then 7 is found at menu 1 index 0, its flags are copied, and
                // menu 1 loses TienePermiso. An entry that matches no submenu changes nothing.
                foreach (PerfilMenu m in lista)
                {
                    seguir = false;
                    Visible = true;
                    foreach (MenuPerfil me in _menu)
                    {
                        foreach (SubMenuPerfil sm in me.SubMenu)
                        {
                            if (m.IdMenu == sm.Id)
                            {
                                this._menu[posicionMenu].SubMenu[posicionSubmenu].Mantenimiento = m.Mantenimiento;
                                this._menu[posicionMenu].SubMenu[posicionSubmenu].Consulta = m.Consulta;
                                this._menu[posicionMenu].SubMenu[posicionSubmenu].TienePermiso = m.Habilitado;
                                if (!m.Habilitado)
                                {
                                    Visible = false;
                                }
                                seguir = true;
                                break;
                            }
                            posicionSubmenu++;
                        }
                        this._menu[posicionMenu].TienePermiso &= Visible;
                        posicionMenu++;
                        posicionSubmenu = 0;
                        if (seguir)
                            break;
                    }
                    posicionMenu = 0;
                }
                this.trvPerfiles.ItemsSource = this._menu;
            }
        }

        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            
        }

        /// <summary>
        /// Applies the clicked box's state to Mantenimiento of every submenu in its group; an
        /// indeterminate state counts as false. The group is found from the focused element, not
        /// sender: it must be a CheckBox whose parent's parent is a StackPanel holding the submenu
        /// TreeView as its second child.
        /// </summary>
        private void CheckBox_Click_1(object sender, RoutedEventArgs e)
        {
            bool? _b;
            bool _bb = false;
            _b = ((CheckBox)sender).IsChecked;
            if (_b.HasValue){
                _bb = _b.Value;
            }
            
            //todos
            for (int i = 0; i < ((TreeView)((StackPanel)((StackPanel)((CheckBox)FocusManager.GetFocusedElement())
                            .Parent).Parent).Children[1]).Items.Cast<SubMenuPerfil>().ToList().Count; i++)
            {
                ((TreeView)((StackPanel)((StackPanel)((CheckBox)FocusManager.GetFocusedElement())
                            .Parent).Parent).Children[1]).Items.Cast<SubMenuPerfil>().ToList()[i].Mantenimiento = _bb;
            }
        }

        /// <summary>
        /// Any click on this box flags the bar as modified, whatever its new state.
        /// </summary>
        private void CheckBox_Click_2(object sender, RoutedEventArgs e)
        {
            bool? _b;
            bool _bb = false;
            _b = ((CheckBox)sender).IsChecked;
            if (_b.HasValue)
            {
                _bb = _b.Value;
            }
            bbPerfiles.ModificarBarra(true);
        }

        /// <summary>
        /// Like CheckBox_Click_2, any click flags the bar as modified.
        /// </summary>
        private void CheckBox_Click_3(object sender, RoutedEventArgs e)
        {
            bool? _b;
            bool _bb = false;
            _b = ((CheckBox)sender).IsChecked;
            if (_b.HasValue)
            {
                _bb = _b.Value;
            }
            bbPerfiles.ModificarBarra(true);
        }
    }
}
