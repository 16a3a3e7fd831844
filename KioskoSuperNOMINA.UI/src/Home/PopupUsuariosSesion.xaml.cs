/*
 * Hosts the user-session control in a popup and hands it the database that the popup's creator
 * supplies.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Resources;
using VelleLio.Silverlight.Controls;
using KioskoSuperNOMINA.UI.Core;

namespace KioskoSuperNOMINA.UI.Home {
    public partial class PopupUsuariosSesion : Popup {
        public PopupUsuariosSesion(BaseDatos baseDatos) {
            InitializeComponent();
            Loaded += new RoutedEventHandler(PopupUsuariosSesion_Loaded);
            // InitializeComponent must run first, because it creates controlUsuariosSesion before
            // the database is handed to it.
            controlUsuariosSesion.BaseDatos = baseDatos;
        }

        void PopupUsuariosSesion_Loaded(object sender, RoutedEventArgs e) {
        }
    }
}
