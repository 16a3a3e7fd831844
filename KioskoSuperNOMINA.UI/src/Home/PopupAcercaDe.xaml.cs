/*
 * Shows the About popup; its constructor only loads the XAML layout.
 */
using System.Windows.Controls;
using VelleLio.Silverlight.Controls;
using System.Windows;

namespace KioskoSuperNOMINA.UI.Home
{
    public partial class PopupAcercaDe : Popup
    {
        public PopupAcercaDe()
        {
            InitializeComponent();
        }
    }
}
