/*
 * Collects a required comment in a popup, hands it to any RealizoComentario subscriber and closes.
 * Mouse release, the button's key event and its click event all lead to MetodoComentar, which
 * checks the text first; empty text shows an error alert and refocuses the box instead of closing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using VelleLio.Silverlight.Controls;
using KioskoSuperNOMINA.UI.Core;
using KioskoSuperNOMINA.UI.Servicios;

namespace KioskoSuperNOMINA.UI.Autorizaciones
{
    public partial class PopupComentario : Popup
    {
        #region Eventos
        public event EventHandler RealizoComentario;
        #endregion

        #region Constructor
        public PopupComentario()
        {
            InitializeComponent();

            Loaded += new RoutedEventHandler(PopupComentario_Loaded);

            btnComentar.MouseLeftButtonDown += (s, a) =>
                {
                    // Marking the press as handled stops it from routing further, so the comment
                    // is only submitted on release.
                    a.Handled = true;
                };

            btnComentar.MouseLeftButtonUp += (s, a) =>
                {
                    MetodoComentar();
                };

            btnComentar.Boton_KeyDown += (s, a) =>
                {
                    MetodoComentar();
                };

            btnComentar.Boton_Click += (s, a) =>
                {
                    MetodoComentar();
                };
        }
        #endregion

        #region Eventos
        private void PopupComentario_Loaded(object sender, RoutedEventArgs e)
        {
            txtComentario.Foco(100);
        }
        #endregion

        #region Métodos
        private void MetodoComentar()
        {
            // Null or empty text blocks submission, but whitespace-only text passes this check.
            if (String.IsNullOrEmpty(txtComentario.Valor))
            {
                CajaAlerta.Mostrar("Debe indicar un Comentario.", enumTipoAlerta.Error, enumTipoSecuenciaBotones.Aceptar, (s, a) =>
                {
                    txtComentario.Foco(100);
                });
                return;
            }
            if (RealizoComentario != null)
                RealizoComentario(txtComentario.Valor, new EventArgs());
            Close();
        }
        #endregion
    }
}
