/*
 * Lets the user edit a clone of the mail server configuration and save it with an AJAX post to
 * "Home/GuardarConfiguracionCorreoElectronicoSL". Loaded leaves only Grabar on the bar, subscribes
 * its click handler, binds the clone to the form and focuses txtServidor. On success the
 * supervisor view's Iniciar runs and the popup closes. On a server-side failure the message is
 * shown and focus goes back to txtServidor.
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
    public partial class PopupServidorCorreos : Popup
    {  
        private ConfiguracionCorreoElectronico _configuracion;
        private Supervisor _supervisorView;

        public PopupServidorCorreos(ConfiguracionCorreoElectronico configuracion, Supervisor supervisorView)
        {
            InitializeComponent();


            // The form edits the result of Tools.Clonar, and the supervisor view is refreshed
            // through Iniciar after a save rather than reading this object back.
            _configuracion    = Tools.Clonar(configuracion);
            _supervisorView = supervisorView;


            this.Loaded += new RoutedEventHandler(PopupServidorCorreos_Loaded);

            // Moving forward out of txtAsunto hands focus to the button bar and calls
            // MostrarImagenBoton on the Grabar button.
            txtAsunto.OnControlAdelante += delegate(object s, EventArgs a)
            {            
                barraBotones.EnviarFoco();
                barraBotones.ObtenerBotonBarraBotones(enumTipoBoton.Grabar).MostrarImagenBoton();
            };

        }

        private void PopupServidorCorreos_Loaded(object sender, RoutedEventArgs e)
        {
            barraBotones.OcultarTodosLosBotones();
            barraBotones.MostrarBoton(enumTipoBoton.Grabar, true);                            
            barraBotones.FocoBoton = enumTipoBoton.Grabar;                  
            barraBotones.btnGrabar_onClick += new EventHandler(barraBotones_btnGrabar_onClick);
            // ControlFocoESC takes the control name as a string, so it must stay equal to the
            // txtServidor field name.
            barraBotones.ControlFocoESC = "txtServidor";

            LayoutRoot_Fuente.DataContext = _configuracion;

            txtServidor.Foco(1000);
        }

        void barraBotones_btnGrabar_onClick(object sender, EventArgs e)
        {
            // Reassigns _configuracion from DataContext, which is the same object bound on Loaded
            // unless DataContext was replaced; the cast throws on any other type.
            _configuracion = (ConfiguracionCorreoElectronico)LayoutRoot_Fuente.DataContext;

            AjaxRequest loginRequest = new AjaxRequest
            {
                Uri = "Home/GuardarConfiguracionCorreoElectronicoSL",
                Params = new Dictionary<string, object> { 
                    { "objConfiguracion", JsonManager.ConvertObjectToJSON(_configuracion) }                    
                }
            };

            loginRequest.AjaxResponse += delegate(object s, UploadStringCompletedEventArgs a)
            {
                // When a.Error is set nothing is shown and the popup stays open.
                if (a.Error == null)
                {
                    ServerResult result = (ServerResult)JsonManager.ConvertJsonToObject(typeof(ServerResult), a.Result);

                    if (result.success == true)
                    {                   
                        // Iniciar is called before Close, so the supervisor view reloads while
                        // this popup is still open.
                        _supervisorView.Iniciar();
                        this.Close();
                    }
                    else
                    {                        
                        string mensaje = result.message;
                        enumTipoAlerta _enumTipoAlerta = enumTipoAlerta.Exclamation;
                        enumTipoSecuenciaBotones _secuenciaBotones = enumTipoSecuenciaBotones.NONE;                        
                        CajaAlerta.Mostrar(mensaje, _enumTipoAlerta, _secuenciaBotones,
                            (ss, aa) =>
                            {
                                txtServidor.Foco(100);
                            }
                        );
                    }
                }
            };

            // Request is called with no busy indicator, and no IsBusy flag is set for this save.
            loginRequest.Request();
        }


    }
}
