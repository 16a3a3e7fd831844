/*
 * Collects filters for a log report (date range, screen, user and title) and opens the report in a
 * new browser window. On Loaded it sets both dates to now and leaves only Imprimir on the button
 * bar. It then chains two AJAX loads: screens first, then users, which are fetched only after the
 * screens request succeeds; focus then moves to the title. The Imprimir handler checks the title,
 * the dates and their order, then posts the parameters to "Home/GuardarParametrosBitacoraSL". Only
 * after that post reports success does it navigate to the report viewer with the Base64-encoded
 * title.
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
using VelleLio.Base.Security;

namespace KioskoSuperNOMINA.UI.Home
{
    public partial class PopupImprimirBitacora  : Popup
    {
        public PopupImprimirBitacora()
        {
            InitializeComponent();

            this.Loaded += new RoutedEventHandler(PopupImprimirBitacora_Loaded);

            barraBotones.btnImprimir_onClick += new EventHandler(barraBotones_btnImprimir_onClick);
        }

        private void PopupImprimirBitacora_Loaded(object sender, RoutedEventArgs e)
        {
            // Both dates start at the current date and time. If the user keeps the defaults,
            // fechaFin equals fechaInicio, which passes the order check because only a strictly
            // earlier end is rejected.
            fechaInicio.Fecha = System.DateTime.Now;
            fechaFin.Fecha    = System.DateTime.Now;
            barraBotones.OcultarTodosLosBotones();
            barraBotones.MostrarBoton(enumTipoBoton.Imprimir, true);
            barraBotones.FocoBoton = enumTipoBoton.Imprimir;
            barraBotones.ControlFocoESC = "txtTituloReporte";

            // A default title is filled in, so the empty-title check fires only if the user clears
            // the field.
            txtTituloReporte.Text = "Bitácora Kiosko SuperNÓMINA";
            CargarPantallas();

            // Moving forward out of cboUsuario hands focus to the button bar and calls
            // MostrarImagenBoton on the Imprimir button.
            cboUsuario.ControlSiguiente = barraBotones;

            cboUsuario.OnControlAdelante += delegate(object s, EventArgs a)
            {
                barraBotones.EnviarFoco();
                barraBotones.ObtenerBotonBarraBotones(enumTipoBoton.Imprimir).MostrarImagenBoton();
            };            
        }

        /// <summary>
        /// Fills cboPantalla. CargarUsuarios is called only from the success branch, so if this
        /// request fails the user combo stays empty and focus never moves to the title.
        /// </summary>
        private void CargarPantallas()
        {
            AjaxRequest loginRequest = new AjaxRequest
            {
                Uri = "Home/ObtenerPantallasBitacoraSL",
                Params = new Dictionary<string, object> { }
            };

            loginRequest.AjaxResponse += delegate(object s, UploadStringCompletedEventArgs a)
            {
                if (a.Error == null)
                {
                    ListaPantallaBitacora datos = (ListaPantallaBitacora)JsonManager.ConvertJsonToObject(typeof(ListaPantallaBitacora), a.Result);     
                    cboPantalla.ItemsSource = datos;
                    CargarUsuarios();
                }
            };

            loginRequest.Request(bi_ImprimirBitacora);
            // Both loads pass the same indicator to Request and set it busy, so it covers the
            // whole screens-then-users chain.
            bi_ImprimirBitacora.IsBusy = true;
        }
        private void CargarUsuarios()
        {
            AjaxRequest loginRequest = new AjaxRequest
            {
                Uri = "Home/ObtenerUsuariosBitacoraSL",
                Params = new Dictionary<string, object> { }
            };

            loginRequest.AjaxResponse += delegate(object s, UploadStringCompletedEventArgs a)
            {
                if (a.Error == null)
                {
                    // The user list is deserialized into the same ListaPantallaBitacora type as
                    // the screens, so the server response must have that shape.
                    ListaPantallaBitacora datos = (ListaPantallaBitacora)JsonManager.ConvertJsonToObject(typeof(ListaPantallaBitacora), a.Result);                    
                    cboUsuario.ItemsSource = datos;
                    txtTituloReporte.Foco(500);
                }                                
            };

            loginRequest.Request(bi_ImprimirBitacora);
            bi_ImprimirBitacora.IsBusy = true;
        }

        /// <summary>
        /// Checks run in a fixed order: title, start date text, end date text, then date order.
        /// Each failure shows an alert, refocuses the failing field from the alert callback and
        /// returns, so only the first problem is reported.
        /// </summary>
        private void barraBotones_btnImprimir_onClick(object sender, EventArgs e)
        {
            if (txtTituloReporte.Text == "")
            {
                string mensaje = txtTituloReporte.TextoObligatorio;
                enumTipoAlerta _enumTipoAlerta = enumTipoAlerta.Exclamation;
                enumTipoSecuenciaBotones _secuenciaBotones = enumTipoSecuenciaBotones.NONE;
                CajaAlerta.Mostrar(mensaje, _enumTipoAlerta, _secuenciaBotones,
                    (ss, aa) =>
                    {
                        txtTituloReporte.Foco(100);
                    }
                );



                return;
            }


            // The later Fecha.Value reads rely on Fecha being set whenever the control's Text is
            // non-empty.
            if (fechaInicio.Text == "")
            {
                string mensaje = fechaInicio.TextoObligatorio;
                enumTipoAlerta _enumTipoAlerta = enumTipoAlerta.Exclamation;
                enumTipoSecuenciaBotones _secuenciaBotones = enumTipoSecuenciaBotones.NONE;
                CajaAlerta.Mostrar(mensaje, _enumTipoAlerta, _secuenciaBotones,
                    (ss, aa) =>
                    {
                        fechaInicio.Foco(100);
                    }
                );

                return;
            }

            if (fechaFin.Text == "")
            {
                string mensaje = fechaFin.TextoObligatorio;
                enumTipoAlerta _enumTipoAlerta = enumTipoAlerta.Exclamation;
                enumTipoSecuenciaBotones _secuenciaBotones = enumTipoSecuenciaBotones.NONE;
                CajaAlerta.Mostrar(mensaje, _enumTipoAlerta, _secuenciaBotones,
                    (ss, aa) =>
                    {
                        fechaFin.Foco(100);
                    }
                );

                return;
            }

            // Example: start on the 10th and end on the 9th shows the alert and refocuses
            // fechaFin. The same day at the same time is accepted.
            if(fechaFin.Fecha.Value < fechaInicio.Fecha.Value)
            {
                string mensaje = "La fecha Fin no puede ser menor a la Fecha de Inicio.";
                enumTipoAlerta _enumTipoAlerta = enumTipoAlerta.Exclamation;
                enumTipoSecuenciaBotones _secuenciaBotones = enumTipoSecuenciaBotones.NONE;
                CajaAlerta.Mostrar(mensaje, _enumTipoAlerta, _secuenciaBotones,
                    (ss, aa) =>
                    {
                        fechaFin.Foco(100);
                    }
                );

                return;
            }

            ParametrosBitacora parametros = new ParametrosBitacora();
            parametros.FechaInicio = fechaInicio.Fecha.Value;
            parametros.FechaFin = fechaFin.Fecha.Value;
            // Screen and user are sent as the combos' display text, not as selected item objects.
            parametros.Pantalla = cboPantalla.Text;
            parametros.Usuario = cboUsuario.Text;

            AjaxRequest envioRequest = new AjaxRequest
            {
                Uri = "Home/GuardarParametrosBitacoraSL",
                Params = new Dictionary<string, object> { 
                    { "objParametrosBitacora", JsonManager.ConvertObjectToJSON(parametros) }
                }
            };

            envioRequest.AjaxResponse += delegate(object s, UploadStringCompletedEventArgs a)
            {
                // A transport error or success == false produces no message; nothing opens.
                if (a.Error == null)
                {
                    ServerResult result = (ServerResult)JsonManager.ConvertJsonToObject(typeof(ServerResult), a.Result);

                    if (result.success == true)
                    {
                        // Only the report name and title go in the query string. The date and
                        // filter values reach the server through the preceding
                        // GuardarParametrosBitacoraSL post, so navigation waits for its success.
                        string _url = Tools.ServerUri() + "Reportes/Visualizador?" +
                                      "ReporteNombre=" + "rptBitacora" +
                                      "&ReporteTitulo=" + EncryptionHelper.Base64Encode(txtTituloReporte.Text);

                        // The "_blank" target opens a separate browser window without toolbar or
                        // location bar, leaving the kiosk page in place.
                        HtmlPage.Window.Navigate(new Uri(_url), "_blank", "resizable=1,scrollbars=1,toolbar=0,status=no,fullscreen=0,location=0");
                    }
                }
            };

            envioRequest.Request(bi_ImprimirBitacora);
            bi_ImprimirBitacora.IsBusy = true;
        }
    }
}
