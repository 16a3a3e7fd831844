/*
 * Builds a fixed two-level menu tree and exposes it as a bindable view model. The constructor
 * creates a root item holding Mantenimiento, which has five database maintenance entries, followed
 * by Vistas, Compromiso total and Salir. When esDemo equals 1, the create, delete, modify and SQL
 * entries are disabled, while printing stays enabled. Assigning MenuRoot raises PropertyChanged so
 * that bound views pick up the new tree.
 */
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows;

namespace KioskoSuperNOMINA.UI.ViewModels {
    public class IniciarMenu : System.ComponentModel.INotifyPropertyChanged {
        /// <summary>
        /// Holds the tree. The constructor always replaces this null initial value, so MenuRoot is
        /// non-null unless a caller assigns null.
        /// </summary>
        private VelleLio.ToolBar.MenuItem menuRoot = null;
        public IniciarMenu(int esDemo) {
            this.menuRoot = new VelleLio.ToolBar.MenuItem();
            VelleLio.ToolBar.MenuItem mnuMantenimiento = new VelleLio.ToolBar.MenuItem {
                Name = "mnuMantenimiento",
                Text = "Mantenimiento",
                ToolTip = "Mantenimiento Bases de Datos",
                Width = 380
            };
            VelleLio.ToolBar.MenuItem mnuAlta = new VelleLio.ToolBar.MenuItem {Name = "mnuAlta", Text = "ALTA: Nueva Base de Datos (Tecla Insertar)"};
            VelleLio.ToolBar.MenuItem mnuBaja = new VelleLio.ToolBar.MenuItem {Name = "mnuBaja", Text = "BAJA: Eliminar Base de Datos (Tecla Suprimir)"};
            VelleLio.ToolBar.MenuItem mnuCambio = new VelleLio.ToolBar.MenuItem {Name = "mnuCambio", Text = "CAMBIO: Modificar Base de Datos"};
            VelleLio.ToolBar.MenuItem mnuImprimir = new VelleLio.ToolBar.MenuItem {Name = "mnuImprimir", Text = "IMPRESIÓN: Relación de Bases de Datos (Tecla Control P)"};
            VelleLio.ToolBar.MenuItem mnuSql = new VelleLio.ToolBar.MenuItem {Name = "mnuSql", Text = "Analizador de Consultas SQL"};
            // Only the exact value 1 turns on demo mode. Values such as 0, 2 or -1 leave every
            // entry enabled.
            if (esDemo == 1) {
                mnuAlta.IsEnabled = false;
                mnuBaja.IsEnabled = false;
                mnuCambio.IsEnabled = false;
                mnuSql.IsEnabled = false;
            }
            // The five children are added after the demo check, so their enabled state is already
            // set when they join the parent.
            mnuMantenimiento.Add(mnuAlta);
            mnuMantenimiento.Add(mnuBaja);
            mnuMantenimiento.Add(mnuCambio);
            mnuMantenimiento.Add(mnuImprimir);
            mnuMantenimiento.Add(mnuSql);
            VelleLio.ToolBar.MenuItem mnuVista = new VelleLio.ToolBar.MenuItem {Name = "mnuVista", Text = "Vistas", ToolTip = "Cambiar las formas de visualizar las bases de datos"};
            VelleLio.ToolBar.MenuItem mnuAcercaDe = new VelleLio.ToolBar.MenuItem {Name = "mnuAcercaDe", Text = "Compromiso total", ToolTip = "Información general acerca de SuperADMINISTRADOR y VELLELIO SuperSISTEMAS"};
            VelleLio.ToolBar.MenuItem mnuSalir = new VelleLio.ToolBar.MenuItem {Name = "mnuSalir", Text = "Salir", ToolTip = "Salir del sistema"};
            this.menuRoot.Add(mnuMantenimiento);
            this.menuRoot.Add(mnuVista);
            this.menuRoot.Add(mnuAcercaDe);
            this.menuRoot.Add(mnuSalir);
        }
        public VelleLio.ToolBar.MenuItem MenuRoot {
            get { return this.menuRoot; }
            // The setter has no equality check, so PropertyChanged fires on every assignment, even
            // when the same instance is set again.
            set {
                this.menuRoot = value;
                OnPropertyChanged("MenuRoot");
            }
        }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string propertyName) {
            // When no view has subscribed, the event is null and nothing is raised.
            if (null != PropertyChanged) {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
