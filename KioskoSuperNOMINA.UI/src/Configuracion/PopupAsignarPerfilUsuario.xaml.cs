/*
 * Lets the user pick an employee and a profile in two combos and sends the pair to the server as a
 * profile assignment. The Loaded handler runs its setup once: it shows the busy indicator and
 * subscribes to RequestManager.FormComplete. That handler clears the busy state, then either warns
 * and closes the popup when the employee list is empty or moves focus to it. Releasing the mouse
 * on the assign button posts both selected ids and closes the popup when the response arrives.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using VelleLio.Silverlight.Base;
using VelleLio.Silverlight.Controls;
using VelleLio.Silverlight.Controls.Core;

namespace KioskoSuperNOMINA.UI.Configuracion
{
	public partial class PopupAsignarPerfilUsuario : Popup
	{
        #region Variables Globales

		/// <summary>
		/// Variable que indica que el formulario a cargado completamente.
		/// </summary>
		private Boolean _loaded;

        #endregion

        #region Constructor

		/// <summary>
		/// Constructor del Popup de Asignación de Perfil al Usuario.
		/// </summary>
		public PopupAsignarPerfilUsuario()
		{
            this.InitializeComponent();

			this._loaded = false;
			this.Loaded += PopupAsignarPerfilUsuario_Loaded;

            // The press is marked handled so it stops routing here, and the assignment runs only
            // on the release.
            this.btnAsignar.MouseLeftButtonDown += (s, a) => { a.Handled = true; };
            this.btnAsignar.MouseLeftButtonUp += (s, a) => { metodoAsignar(); };
        }
        #endregion

        #region Eventos

        void PopupAsignarPerfilUsuario_Loaded(object sender, RoutedEventArgs e)
		{
			// The _loaded guard keeps a repeated Loaded event from subscribing to FormComplete a
			// second time.
			if (!this._loaded)
			{
                // The busy indicator stays on until RequestManager_FormComplete turns it off.
                this.busy_asignarperfiles.IsBusy = true;
				RequestManager.FormComplete += RequestManager_FormComplete;
				this._loaded = true;
			}
		}

        /// <summary>
        /// Trae el Foco al Combo de Empleado
        /// </summary>
        /// <param name="sender">Control que invoca el evento.</param>
        /// <param name="e">Argumentos del Evento.</param>
        private void RequestManager_FormComplete(object sender, EventArgs e)
        {

            this.busy_asignarperfiles.IsBusy = false;

            //Validar si hay Usuarios registrados
            if (((dynamic)cboEmpleado.ItemsSource).Count == 0)
            {
                CajaAlerta.Mostrar("No existen Usuarios Registrados. " +
                        "Primero Registre un Usuario para ingresar al Kiosko.",
                        enumTipoAlerta.Alerta, enumTipoSecuenciaBotones.Aceptar, 
                        (s, a) => { this.Close(); });
                return;
            }

            cboEmpleado.Foco(100);

		}

        
        private void metodoAsignar()
        {
            // An id of 0 or less counts as no selection, so nothing is sent until both combos have
            // a choice.
            if (cboEmpleado.SelectedId > 0 && cboPerfil.SelectedId > 0)
            {
                var request = new AjaxRequest();

                request.Uri = "Configuracion/AsignarPerfilUsuario";
                request.Params = new System.Collections.Generic.Dictionary<string, object>() 
                        { {"idUsuario", cboEmpleado.SelectedId},
                          {"idPerfil",  cboPerfil.SelectedId}
                        };

                // The popup closes on any response, without inspecting what it holds.
                request.AjaxResponse = (sss, aaa) => { this.Close(); };
                request.Request(null);
            }
        }
        #endregion
    }
}
