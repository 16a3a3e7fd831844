// Stand-in for MessagingToolkit.QRCode, which no registry serves: the encoder members the program
// calls, handing the work on to QRCoder.
using System.Drawing;
using QRCoder;

namespace MessagingToolkit.QRCode.Codec
{
    public class QRCodeEncoder
    {
        public enum ENCODE_MODE { ALPHA_NUMERIC, NUMERIC, BYTE }

        public enum ERROR_CORRECTION { L, M, Q, H }

        public ENCODE_MODE QRCodeEncodeMode { get; set; }

        public ERROR_CORRECTION QRCodeErrorCorrect { get; set; }

        public QRCodeEncoder()
        {
            QRCodeEncodeMode = ENCODE_MODE.BYTE;
            QRCodeErrorCorrect = ERROR_CORRECTION.M;
        }

        /// <summary>
        /// El código QR de data, cuatro píxeles por módulo.
        /// </summary>
        public Bitmap Encode(string data)
        {
            QRCodeGenerator.ECCLevel nivel = (QRCodeGenerator.ECCLevel)(int)QRCodeErrorCorrect;
            using (QRCodeGenerator generador = new QRCodeGenerator())
            using (QRCodeData codigo = generador.CreateQrCode(data, nivel, QRCodeEncodeMode == ENCODE_MODE.BYTE))
                return new QRCoder.QRCode(codigo).GetGraphic(4);
        }
    }
}
