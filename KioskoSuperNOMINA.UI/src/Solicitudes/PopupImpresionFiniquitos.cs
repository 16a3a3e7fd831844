/*
 * Generated half of the settlement print popup: fields for the named XAML elements, including two
 * gradient brushes, a busy indicator, seven filter controls and a button bar. InitializeComponent
 * loads the markup from Solicitudes/Reportes and binds each field by name; _contentLoaded makes
 * any later call return at once. The code-behind uses these fields in its constructor, so this
 * method has to run before them.
 */
#pragma warning disable 1591

namespace KioskoSuperNOMINA.UI.Solicitudes {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    
    
    public partial class PopupImpresionFiniquitos : VelleLio.Silverlight.Controls.Popup {
        internal System.Windows.Media.LinearGradientBrush lgbBase;
        internal System.Windows.Media.LinearGradientBrush lgbBase_over;
        internal System.Windows.Controls.BusyIndicator busy_impresion_finiquitos;
        internal System.Windows.Controls.Grid LayoutRoot_Fuente;
        internal VelleLio.Silverlight.Controls.CajaTexto txtNombreReporte;
        internal VelleLio.Silverlight.Controls.ComboText cboContenido;
        internal VelleLio.Silverlight.Controls.ComboText cboOrdenPor;
        internal VelleLio.Silverlight.Controls.CajaTexto txtFiltroFiniquito;
        internal VelleLio.Silverlight.Controls.CajaTexto txtFiltroEmpleado;
        internal VelleLio.Silverlight.Controls.CajaTexto txtFiltroCausaBaja;
        internal VelleLio.Silverlight.Controls.CajaTexto txtFiltroUsuario;
        internal VelleLio.Silverlight.Controls.CajaTexto txtFiltroSupervisorAutoriza;
        /// <summary>
        /// Two date controls that the popup sets to the current date on load and passes along with
        /// the text filters.
        /// </summary>
        internal VelleLio.Silverlight.Controls.ctrlFecha txtFecha1;
        internal VelleLio.Silverlight.Controls.ctrlFecha txtFecha12;
        internal VelleLio.Silverlight.Controls.BarraBotones bbFiniquitos;
        /// <summary>
        /// Keeps the markup from loading more than once per instance.
        /// </summary>
        private bool _contentLoaded;
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/KioskoSuperNOMINA.UI;component/Solicitudes/Reportes/PopupImpresionFiniquitos.xaml", System.UriKind.Relative));
            this.lgbBase = ((System.Windows.Media.LinearGradientBrush)(this.FindName("lgbBase")));
            this.lgbBase_over = ((System.Windows.Media.LinearGradientBrush)(this.FindName("lgbBase_over")));
            this.busy_impresion_finiquitos = ((System.Windows.Controls.BusyIndicator)(this.FindName("busy_impresion_finiquitos")));
            this.LayoutRoot_Fuente = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot_Fuente")));
            this.txtNombreReporte = ((VelleLio.Silverlight.Controls.CajaTexto)(this.FindName("txtNombreReporte")));
            this.cboContenido = ((VelleLio.Silverlight.Controls.ComboText)(this.FindName("cboContenido")));
            this.cboOrdenPor = ((VelleLio.Silverlight.Controls.ComboText)(this.FindName("cboOrdenPor")));
            this.txtFiltroFiniquito = ((VelleLio.Silverlight.Controls.CajaTexto)(this.FindName("txtFiltroFiniquito")));
            this.txtFiltroEmpleado = ((VelleLio.Silverlight.Controls.CajaTexto)(this.FindName("txtFiltroEmpleado")));
            this.txtFiltroCausaBaja = ((VelleLio.Silverlight.Controls.CajaTexto)(this.FindName("txtFiltroCausaBaja")));
            this.txtFiltroUsuario = ((VelleLio.Silverlight.Controls.CajaTexto)(this.FindName("txtFiltroUsuario")));
            this.txtFiltroSupervisorAutoriza = ((VelleLio.Silverlight.Controls.CajaTexto)(this.FindName("txtFiltroSupervisorAutoriza")));
            this.txtFecha1 = ((VelleLio.Silverlight.Controls.ctrlFecha)(this.FindName("txtFecha1")));
            this.txtFecha12 = ((VelleLio.Silverlight.Controls.ctrlFecha)(this.FindName("txtFecha12")));
            this.bbFiniquitos = ((VelleLio.Silverlight.Controls.BarraBotones)(this.FindName("bbFiniquitos")));
        }
    }
}

#pragma warning restore 1591
