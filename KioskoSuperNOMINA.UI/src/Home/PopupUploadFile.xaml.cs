/*
 * Lets the user pick an image file, upload it, and then ask the server to store it under the name
 * of the image kind given to the constructor. Choosing a file enables the button bar. Saving first
 * uploads through txtRuta, and only when TerminoSubirArchivos fires does it post
 * Home/GuardarImagen. The popup closes on success or shows the server's detalles on failure.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using VelleLio.Silverlight.Base;
using VelleLio.Silverlight.Controls;
using KioskoSuperNOMINA.UI.Core;

namespace KioskoSuperNOMINA.UI.Home
{
    public partial class PopupUploadFile : Popup
    {
        /// <summary>
        /// Image kind sent to the server as its enum name; the constructor always replaces this
        /// default.
        /// </summary>
        private enumTipoImagen _tipoImagen = enumTipoImagen.logo;

        public PopupUploadFile(enumTipoImagen tipoImagen)
        {
            InitializeComponent();
            _tipoImagen = tipoImagen;
            Loaded += new RoutedEventHandler(PopupUploadFile_Loaded);
            barraBotones.btnGrabar_onClick += new EventHandler(barraBotones_btnGrabar_onClick);
            // Once a file is chosen, the bar switches to edit mode and takes focus, and the
            // Consultar button shows its image.
            txtRuta.TerminoSeleccionarArchivo += (s, a) =>
            {
                barraBotones.ModificarBarra(true);
                barraBotones.EnviarFoco();
                barraBotones.ObtenerBotonBarraBotones(enumTipoBoton.Consultar).MostrarImagenBoton();
            };
        }

        void PopupUploadFile_Loaded(object sender, RoutedEventArgs e)
        {
            // Only Consultar stays visible and focused; the title is set only for the logo kind.
            barraBotones.OcultarTodosLosBotones();
            barraBotones.MostrarBoton(enumTipoBoton.Consultar, true);
            barraBotones.FocoBoton = enumTipoBoton.Consultar;
            if (_tipoImagen == enumTipoImagen.logo)
            {
                Titulo = "Logotipo del recibo de nómina";
            }
        }

        void barraBotones_btnGrabar_onClick(object sender, EventArgs e)
        {
            // Without a selected file the upload never starts and the user is asked to choose one.
            if (!txtRuta.TieneArchivoSeleccionado)
            {
                CajaAlerta.Mostrar("Necesita seleccionar un archivo de Imagen.", enumTipoAlerta.Pregunta, enumTipoSecuenciaBotones.AceptarSiNoCancelar, null, "");
                return;
            }
            busy_file_upload.IsBusy = true;
            txtRuta.SubirArchivos();
            // The server save runs only after the upload completes.
            txtRuta.TerminoSubirArchivos += (s, a) =>
            {
                var ajax = new AjaxRequest
                {
                    Uri = "Home/GuardarImagen",
                    Params = new Dictionary<string, Object>()
                };
                ajax.Params.Add("nombreImagen",_tipoImagen.ToString());
                ajax.AjaxResponse += (ss, aa) =>
                    {                        
                        // A reply without a transport error is parsed as ServerResult; success
                        // closes the popup, otherwise detalles is shown.
                        if (aa.Error == null)
                        {
                            var resul = (ServerResult)JsonManager.ConvertJsonToObject(typeof(ServerResult), aa.Result);
                            if (resul.success)
                            {
                                Close();
                            }
                            else
                            {
                                    VelleLio.Silverlight.Controls.CajaAlerta.Mostrar(resul.detalles, enumTipoAlerta.Error, enumTipoSecuenciaBotones.AceptarSiNoCancelar, null);
                            }
                        }
                    };
                ajax.Request(busy: busy_file_upload);
            };
        }
    }
}
