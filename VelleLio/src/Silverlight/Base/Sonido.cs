/*
 * Plays one of two bundled MP3 clips through a single MediaElement named "mediaElementSound". The
 * element is reused when the given grid already holds one, and otherwise created and added to the
 * grid. Calling Stop before Play restarts the clip on every call. Any error, including a null
 * grid, is swallowed and no sound plays.
 */
using System;
using System.Windows.Controls;

namespace VelleLio.Silverlight.Base
{
    public static class Sonido
    {
        /// <summary>
        /// Reproduce un sonido.
        /// </summary>
        /// <param name="tipoSonido">Sonido que se desea reproducir</param>
        /// <param name="layout">Contenedor donde se agrega el reproductor.</param>
        public static void Reproducir(enumTipoSonido tipoSonido, Grid layout)
        {
            try
            {
                MediaElement mediaSound = null;
                bool noAgregarElementos = false;
                // Reusing the named element keeps the grid from gaining a new player on every
                // call.
                if (layout.FindName("mediaElementSound") != null)
                {
                    mediaSound = ((MediaElement)layout.FindName("mediaElementSound"));
                    noAgregarElementos = true;
                }
                else
                {
                    mediaSound = new MediaElement();
                }

                mediaSound.Name = "mediaElementSound";
                mediaSound.Volume = 2;
                mediaSound.AutoPlay = false;

                // A sound type with no case here keeps the element's previous Source, or none for
                // a new element.
                switch (tipoSonido)
                {
                    case enumTipoSonido.Error:
                        mediaSound.Source = new Uri("VelleLio.Silverlight.Base;component/Media/error.mp3", UriKind.RelativeOrAbsolute);
                        break;
                    case enumTipoSonido.Beep:
                        mediaSound.Source = new Uri("VelleLio.Silverlight.Base;component/Media/beep.mp3", UriKind.RelativeOrAbsolute);
                        break;
                }
                if (!noAgregarElementos)
                {
                    layout.Children.Add(mediaSound);
                }
                // Stop rewinds a clip that may still be playing, so the sound restarts from the
                // beginning.
                mediaSound.Stop();
                mediaSound.Play();
            }
            catch
            {
            }
        }
    }
}
