/*
 * Audit details for a record: optional Alta, Cambio and Baja dates, a comment and the user behind
 * them, plus three read-only text renderings built from those values. The renderings are computed
 * on each get and are not DataMembers, so they are not serialized, and any value assigned to them
 * is discarded. InfoFormatoReporte keeps a fixed slot for every part, while the two Detalle
 * variants emit only the parts that are present.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace KioskoSuperNOMINA.Core
{
    [DataContract]
    public class InformacionGenerica
    {
        private string _comentario;
        private DateTime? _alta;
        private DateTime? _cambio;
        private DateTime? _baja;
        private UsuarioDTO _codigoPersona;

        [DataMemberAttribute]
        [Description("Comentario@0@false@0|15")]
        public string Comentario
        {
            get { return _comentario; }
            set { _comentario = value; }
        }

        [DataMemberAttribute]
        [Description("Alta@0@false@1|10")]
        public DateTime? Alta
        {
            get { return _alta; }
            set { _alta = value; }
        }

        [DataMemberAttribute]
        [Description("Cambio@0@false@2|10")]
        public DateTime? Cambio
        {
            get { return _cambio; }
            set { _cambio = value; }
        }

        [DataMemberAttribute]
        [Description("Baja@0@false@3|10")]
        public DateTime? Baja
        {
            get { return _baja; }
            set { _baja = value; }
        }

        [DataMemberAttribute]
        [Description("Usuario@0@false@4|19|Nombre")]
        public UsuarioDTO CodigoPersona
        {
            get { return _codigoPersona; }
            set { _codigoPersona = value; }
        }
        
        public string InfoFormatoReporte
        {
            get
            {
                string alta = (Alta != null) ? Alta.Value.ToShortDateString() : "";
                string cambio = (Cambio != null) ? Cambio.Value.ToShortDateString() : "";
                string baja = (Baja != null) ? Baja.Value.ToShortDateString() : "";
                // The custom format pads Clave to seven digits, so Clave 42 gives "0000042="
                // followed by Nombre; a null CodigoPersona leaves the slot empty.
                string usuario = (CodigoPersona != null) ? string.Format("{0:000000#}",CodigoPersona.Clave) + "=" + CodigoPersona.Nombre: "";
                string comentario = (Comentario != null && Comentario.Length>0) ? Comentario: "";

                // Empty parts still keep their two-space separators, so with only Alta set the
                // result is the date followed by eight spaces; ToShortDateString follows the
                // current culture.
                return alta + "  " + cambio + "  " + baja + "  " + usuario+"  "+comentario;
            }
        }

        public string DetalleReporteCompleto
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                // In a custom format the slash becomes the current culture's date separator, so
                // the order is day, month, year but the separator can vary.
                string formatoFecha = "dd/MM/yyyy";

                if (Alta != null)
                    sb.Append("Alta: " + Alta.Value.ToString(formatoFecha) + "  ");

                if (Cambio != null)
                    sb.Append("Cambio: " + Cambio.Value.ToString(formatoFecha) + "  ");

                if (Baja != null)
                    sb.Append("Baja: " + Baja.Value.ToString(formatoFecha) + "  ");

                if (CodigoPersona != null)
                    sb.Append(String.Format("Usuario: {0} {1}  ", CodigoPersona.Clave, CodigoPersona.Nombre));

                // A comment of only spaces is dropped here, whereas InfoFormatoReporte keeps any
                // non-empty comment.
                if (Comentario != null && Comentario.Trim() != "")
                    sb.Append("Comentarios: " + Comentario);

                return sb.ToString();
            }
            // Assignments are ignored, and the getter always rebuilds the text.
            set { }
        }

        /// <summary>
        /// Same content as DetalleReporteCompleto, with every space replaced by &amp;nbsp; so the
        /// parts do not wrap or collapse in HTML. Values are HTML-encoded.
        /// </summary>
        public string DetalleReporteCompletoHTML
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                string formatoFecha = "dd/MM/yyyy";

                if (Alta != null)
                    sb.Append("Alta:&nbsp;" + Alta.Value.ToString(formatoFecha) + "&nbsp;&nbsp;");

                if (Cambio != null)
                    sb.Append("Cambio:&nbsp;" + Cambio.Value.ToString(formatoFecha) + "&nbsp;&nbsp;");

                if (Baja != null)
                    sb.Append("Baja:&nbsp;" + Baja.Value.ToString(formatoFecha) + "&nbsp;&nbsp;");

                // Nombre is HTML-encoded, while Clave and the formatted dates are appended without
                // encoding.
                if (CodigoPersona != null)
                    sb.Append(String.Format("Usuario:&nbsp;{0}&nbsp;{1}&nbsp;&nbsp;", CodigoPersona.Clave.ToString(), System.Net.WebUtility.HtmlEncode(CodigoPersona.Nombre)));

                // This version adds trailing &nbsp; after the comment too, so every present part
                // ends with a separator.
                if (Comentario != null && Comentario.Trim() != "")
                    sb.Append("Comentarios:&nbsp;" + System.Net.WebUtility.HtmlEncode(Comentario) + "&nbsp;&nbsp;");


                return sb.ToString();
            }
            // As in DetalleReporteCompleto, the setter discards its value.
            set { }
        }

    }
}
