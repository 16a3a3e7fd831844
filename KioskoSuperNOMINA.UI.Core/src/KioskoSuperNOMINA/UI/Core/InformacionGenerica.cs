/*
 * Keeps a comment, three nullable dates (Alta, Cambio, Baja) and a linked UsuarioDTO, and each
 * setter raises a notice through the inherited RaisePropertyChange. Read-only Render properties
 * turn each date into day/month/year text, or an empty string when the date is unset.
 * InfoFormatoReporte joins everything into one report line. The constructor fills CodigoPersona
 * with an empty UsuarioDTO and stamps Alta with the current time, so a new instance already shows
 * an Alta date.
 */
using System;

namespace KioskoSuperNOMINA.UI.Core
{
    public class InformacionGenerica : PropertyChange
    {
        #region Atributos
        private string _comentario;
        private DateTime? _alta;
        private DateTime? _cambio;
        private DateTime? _baja;
        private UsuarioDTO _codigoPersona;
        #endregion

        #region Propiedades
        public string Comentario
        {
            get
            {
                return _comentario;
            }
            set
            {
                _comentario = value;
                RaisePropertyChange("Comentario");
            }
        }
        /// <summary>
        /// The slash in the custom format becomes the current culture's date separator. Setting
        /// Alta raises a notice only for Alta, not for AltaRender.
        /// </summary>
        public string AltaRender
        {
            get
            {
                if (_alta.HasValue)
                {
                    return _alta.Value.ToString("dd/MM/yyyy");
                }
                return "";
            }
        }

        public string CambioRender
        {
            get
            {
                if (_cambio.HasValue)
                {
                    return _cambio.Value.ToString("dd/MM/yyyy");
                }
                return "";
            }
        }

        public string BajaRender
        {
            get
            {
                if (_baja.HasValue)
                {
                    return _baja.Value.ToString("dd/MM/yyyy");
                }
                return "";
            }
        }

        public DateTime? Alta
        {
            get
            {
                return _alta;
            }
            set
            {
                _alta = value;
                RaisePropertyChange("Alta");
            }
        }

        public DateTime? Cambio
        {
            get
            {
                return _cambio;
            }
            set
            {
                _cambio = value;
                RaisePropertyChange("Cambio");
            }
        }

        public DateTime? Baja
        {
            get
            {
                return _baja;
            }
            set
            {
                _baja = value;
                RaisePropertyChange("Baja");
            }
        }

        public UsuarioDTO CodigoPersona
        {
            get
            {
                return _codigoPersona;
            }
            set
            {
                _codigoPersona = value;
                RaisePropertyChange("CodigoPersona");
            }
        }

        /// <summary>
        /// Uses the culture's short date format instead of dd/MM/yyyy. It always joins five parts
        /// with two spaces each, so empty parts leave runs of spaces: with only Alta set and no
        /// person, the result is the date followed by eight spaces.
        /// </summary>
        public string InfoFormatoReporte
        {
            get
            {
                string alta = Alta != null ? Alta.Value.ToShortDateString() : "";
                string cambio = Cambio != null ? Cambio.Value.ToShortDateString() : "";
                string baja = Baja != null ? Baja.Value.ToShortDateString() : "";
                // Clave is padded to at least seven digits, and a period follows the name only
                // when Comentario is null: Clave 42, Nombre N and no comment give 0000042=N.
                string codigoPersona = CodigoPersona != null ? String.Format("{0:000000#}", CodigoPersona.Clave) + 
                    "=" + CodigoPersona.Nombre + (Comentario != null ? "" : ".") : "";
                string comentario = Comentario != null && Comentario.Length > 0 ? Comentario : "";

                if (CodigoPersona != null)
                {
                    // A zero Clave, as on the UsuarioDTO the constructor creates, removes the
                    // person part entirely.
                    if (CodigoPersona.Clave.Equals(0))
                    {
                        codigoPersona = String.Empty;
                    }
                }
                
                return alta + "  " + cambio + "  " + baja + "  " + codigoPersona + "  " + comentario;
            }
            // Assigned values are discarded.
            set{}
        }

        #endregion

        #region Constructor
        public InformacionGenerica()
        {
            if (CodigoPersona == null)
            {
                CodigoPersona = new UsuarioDTO();
            }

            Alta = DateTime.Now;
        }
        #endregion
    }
}
