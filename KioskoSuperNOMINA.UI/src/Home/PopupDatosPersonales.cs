/*
 * Lets the user edit a copy of a user record in a popup and save it with an AJAX post to
 * "Home/CrearUsuarioSL". The constructor clones the passed user and wires keyboard navigation from
 * txtMSN to the button bar. It also hooks up the Grabar click and the exit event. The Loaded
 * handler leaves only Grabar on the bar and binds the clone to the form. After a successful save
 * the principal view reloads its data and this popup gives way to the mail popup, the same step
 * the exit event takes. A failed save shows the server message and sends focus back to txtEmail.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using VelleLio.Base.DTO;
using VelleLio.Silverlight.Base;
using VelleLio.Silverlight.Controls;
using VelleLio.Silverlight.Main;


using System.ServiceModel;

using System.Net;
using KioskoSuperNOMINA.UI.Core;
using System.Windows.Browser;
using System.Windows.Controls.Primitives;
using Divelements.SilverlightTools.Utility;

namespace KioskoSuperNOMINA.UI.Home
{
    public partial class PopupDatosPersonales : Popup
    {  
        private Usuario _usuario;
        private Principal _principalView;

        public PopupDatosPersonales(Principal principalView, Usuario usuario)
        {
            InitializeComponent();

            this.Loaded += new RoutedEventHandler(PopupDatosPersonales_Loaded);

            // The form binds to the result of Tools.Clonar, not to the usuario argument. After a
            // save the principal view is asked to reload its own data rather than reading this
            // object back.
            _usuario = Tools.Clonar(usuario);
            _principalView = principalView;

            txtMSN.ControlSiguiente = barraBotones;

            // Moving forward out of txtMSN hands focus to the button bar and calls
            // MostrarImagenBoton on the Grabar button, so the next key press lands on the save
            // action.
            txtMSN.OnControlAdelante += delegate(object s, EventArgs a)
            {                
                barraBotones.EnviarFoco();
                barraBotones.ObtenerBotonBarraBotones(enumTipoBoton.Grabar).MostrarImagenBoton();
            };

            barraBotones.btnGrabar_onClick += new EventHandler(barraBotones_btnGrabar_onClick);

            // Leaving by the exit event also goes through AbrirCorreo, so both exit and a
            // successful save end with PopupEnvioCorreo open.
            clickBotonSalir += delegate(object s, EventArgs a)
            {
                AbrirCorreo();                
            };
        }

        private void PopupDatosPersonales_Loaded(object sender, RoutedEventArgs e)
        {
            barraBotones.OcultarTodosLosBotones();
            barraBotones.MostrarBoton(enumTipoBoton.Grabar, true);                            
            barraBotones.FocoBoton = enumTipoBoton.Grabar;                  
            // ControlFocoESC names the control as a string, so it must stay equal to the txtEmail
            // field name used elsewhere in this class.
            barraBotones.ControlFocoESC = "txtEmail";
            barraBotones.ModificarBarra(true);

            ObtenerMisDatos();            
        }

        private void ObtenerMisDatos()
        {            
            // Binding happens on Loaded, after the constructor has set _usuario, so the form
            // always shows the clone.
            LayoutRoot_Fuente.DataContext = _usuario;
            txtEmail.Foco(1000);            
        }
        private void barraBotones_btnGrabar_onClick(object sender, EventArgs e)
        {            
            // Reads back the object bound in ObtenerMisDatos; the cast throws if DataContext was
            // ever set to another type.
            Usuario usuario = (Usuario)LayoutRoot_Fuente.DataContext;

            AjaxRequest loginRequest = new AjaxRequest
            {
                Uri = "Home/CrearUsuarioSL",
                Params = new Dictionary<string, object> { 
                    { "objUsuario", JsonManager.ConvertObjectToJSON(usuario) }                    
                }
            };

            loginRequest.AjaxResponse += delegate(object s, UploadStringCompletedEventArgs a)
            {
                // When a.Error is set the callback does nothing: no alert appears and the popup
                // stays open.
                if (a.Error == null)
                {
                    ServerResult result = (ServerResult)JsonManager.ConvertJsonToObject(typeof(ServerResult), a.Result);

                    if (result.success == true)
                    {
                        _principalView.ObtenerMisDatos();                        
                        AbrirCorreo();
                    }
                    else
                    {
                        string mensaje = result.message;
                        enumTipoAlerta _enumTipoAlerta = enumTipoAlerta.Exclamation;
                        enumTipoSecuenciaBotones _secuenciaBotones = enumTipoSecuenciaBotones.NONE;                        
                        CajaAlerta.Mostrar(mensaje, _enumTipoAlerta, _secuenciaBotones,
                            (ss, aa) =>
                            {
                                txtEmail.Foco(100);
                            }
                        );
                    }
                }
            };

            loginRequest.Request(busy_datos_personales);
            busy_datos_personales.IsBusy = true;
        }

        private void AbrirCorreo()
        {            
           // The mail popup is shown before this one closes, so the user never sees a gap between
           // the two.
           PopupEnvioCorreo popupCorreo = new PopupEnvioCorreo();
           popupCorreo.Show();
           this.Close();
        }
    }
}
