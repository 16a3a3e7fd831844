/*
 * Declares the generated half of the user catalog page: one field per named element of its XAML,
 * filled by InitializeComponent. That method loads the markup, then looks each field up by name
 * and casts it. The _contentLoaded flag turns any later call into a no-op, so the fields are
 * assigned only once per instance. FindName returns null for a name missing from the markup, so a
 * renamed element leaves its field null here rather than failing. The code-behind depends on these
 * fields being set before it wires Pmanager and the combos.
 */
#pragma warning disable 1591

namespace KioskoSuperNOMINA.UI.Configuracion {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    
    
    public partial class CatalogoUsuarios : VelleLio.Silverlight.Controls.PaginaBase {
        internal System.Windows.Controls.BusyIndicator busy_usuarios;
        internal System.Windows.Controls.Grid LayoutRoot_Fuente;
        internal VelleLio.Silverlight.Controls.AdministradorPersistencia Pmanager;
        internal VelleLio.Silverlight.Controls.ComboText cboClave;
        internal VelleLio.Silverlight.Controls.Etiqueta lblEmpleado;
        internal VelleLio.Silverlight.Controls.ComboText cboPerfiles;
        internal VelleLio.Silverlight.Controls.CajaTextoContraseña txtContrasena;
        internal VelleLio.Silverlight.Controls.CajaTexto txtEmail;
        internal VelleLio.Silverlight.Controls.CajaTexto txtTelefono;
        internal VelleLio.Silverlight.Controls.CajaTexto txtCelular;
        internal VelleLio.Silverlight.Controls.CajaTexto txtNextel;
        internal VelleLio.Silverlight.Controls.CajaTexto txtMSN;
        internal VelleLio.Silverlight.Controls.CajaCheck chkActivo;
        /// <summary>
        /// Five incident supervisor slots and five vacation supervisor slots follow; the
        /// code-behind reloads all ten one after another on the first load.
        /// </summary>
        internal VelleLio.Silverlight.Controls.ComboText cboSupervisorIncidencias1;
        internal VelleLio.Silverlight.Controls.ComboText cboSupervisorIncidencias2;
        internal VelleLio.Silverlight.Controls.ComboText cboSupervisorIncidencias3;
        internal VelleLio.Silverlight.Controls.ComboText cboSupervisorIncidencias4;
        internal VelleLio.Silverlight.Controls.ComboText cboSupervisorIncidencias5;
        internal VelleLio.Silverlight.Controls.ComboText cboSupervisorVacaciones1;
        internal VelleLio.Silverlight.Controls.ComboText cboSupervisorVacaciones2;
        internal VelleLio.Silverlight.Controls.ComboText cboSupervisorVacaciones3;
        internal VelleLio.Silverlight.Controls.ComboText cboSupervisorVacaciones4;
        internal VelleLio.Silverlight.Controls.ComboText cboSupervisorVacaciones5;
        internal VelleLio.Silverlight.Controls.ctrlGrid gridMovtos;
        /// <summary>
        /// Set by the first InitializeComponent call, so LoadComponent runs at most once per
        /// instance.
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/KioskoSuperNOMINA.UI;component/Configuracion/CatalogoUsuarios.xaml", System.UriKind.Relative));
            this.busy_usuarios = ((System.Windows.Controls.BusyIndicator)(this.FindName("busy_usuarios")));
            this.LayoutRoot_Fuente = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot_Fuente")));
            this.Pmanager = ((VelleLio.Silverlight.Controls.AdministradorPersistencia)(this.FindName("Pmanager")));
            this.cboClave = ((VelleLio.Silverlight.Controls.ComboText)(this.FindName("cboClave")));
            this.lblEmpleado = ((VelleLio.Silverlight.Controls.Etiqueta)(this.FindName("lblEmpleado")));
            this.cboPerfiles = ((VelleLio.Silverlight.Controls.ComboText)(this.FindName("cboPerfiles")));
            this.txtContrasena = ((VelleLio.Silverlight.Controls.CajaTextoContraseña)(this.FindName("txtContrasena")));
            this.txtEmail = ((VelleLio.Silverlight.Controls.CajaTexto)(this.FindName("txtEmail")));
            this.txtTelefono = ((VelleLio.Silverlight.Controls.CajaTexto)(this.FindName("txtTelefono")));
            this.txtCelular = ((VelleLio.Silverlight.Controls.CajaTexto)(this.FindName("txtCelular")));
            this.txtNextel = ((VelleLio.Silverlight.Controls.CajaTexto)(this.FindName("txtNextel")));
            this.txtMSN = ((VelleLio.Silverlight.Controls.CajaTexto)(this.FindName("txtMSN")));
            this.chkActivo = ((VelleLio.Silverlight.Controls.CajaCheck)(this.FindName("chkActivo")));
            this.cboSupervisorIncidencias1 = ((VelleLio.Silverlight.Controls.ComboText)(this.FindName("cboSupervisorIncidencias1")));
            this.cboSupervisorIncidencias2 = ((VelleLio.Silverlight.Controls.ComboText)(this.FindName("cboSupervisorIncidencias2")));
            this.cboSupervisorIncidencias3 = ((VelleLio.Silverlight.Controls.ComboText)(this.FindName("cboSupervisorIncidencias3")));
            this.cboSupervisorIncidencias4 = ((VelleLio.Silverlight.Controls.ComboText)(this.FindName("cboSupervisorIncidencias4")));
            this.cboSupervisorIncidencias5 = ((VelleLio.Silverlight.Controls.ComboText)(this.FindName("cboSupervisorIncidencias5")));
            this.cboSupervisorVacaciones1 = ((VelleLio.Silverlight.Controls.ComboText)(this.FindName("cboSupervisorVacaciones1")));
            this.cboSupervisorVacaciones2 = ((VelleLio.Silverlight.Controls.ComboText)(this.FindName("cboSupervisorVacaciones2")));
            this.cboSupervisorVacaciones3 = ((VelleLio.Silverlight.Controls.ComboText)(this.FindName("cboSupervisorVacaciones3")));
            this.cboSupervisorVacaciones4 = ((VelleLio.Silverlight.Controls.ComboText)(this.FindName("cboSupervisorVacaciones4")));
            this.cboSupervisorVacaciones5 = ((VelleLio.Silverlight.Controls.ComboText)(this.FindName("cboSupervisorVacaciones5")));
            this.gridMovtos = ((VelleLio.Silverlight.Controls.ctrlGrid)(this.FindName("gridMovtos")));
        }
    }
}

#pragma warning restore 1591
