/*
 * Converts text to and from Base64 over its UTF-8 bytes, with decoding also accepting "_mas_" in
 * place of '+'; both methods map null to an empty string.
 */
using System;

namespace VelleLio.Base.Security
{
    //clase para codificar y decodificar texto en Base64
    public static class EncryptionHelper
    {
        private static readonly byte[] IV = new byte[] { 0xF0, 0x03, 0x2D, 0x1D, 0x00, 0x4C, 0xAD, 0x3B };
        private const string cryptoKey = "cryptoKey";

        #region Base64
        public static string Base64Decode(string data)
        {
            if (data == null)
            {
                return ("");
            }
            // The Silverlight client's Security.Base64Encode sends '+' as "_mas_".
            data = data.Replace("_mas_", "+");

            var encoder = new System.Text.UTF8Encoding();
            var utf8Decode = encoder.GetDecoder();

            // Convert.FromBase64String throws FormatException on text that is not valid Base64,
            // and nothing here catches it. For example "aGk=" gives the bytes 0x68 0x69, which
            // decode to "hi".
            var todecode_byte = Convert.FromBase64String(data);
            var charCount = utf8Decode.GetCharCount(todecode_byte, 0, todecode_byte.Length);
            var decoded_char = new char[charCount];
            utf8Decode.GetChars(todecode_byte, 0, todecode_byte.Length, decoded_char, 0);
            var result = new String(decoded_char);
            return result;
        }

        public static string Base64Encode(string data)
        {
            if (data == null)
            {
                return ("");
            }

            var encData_byte = new byte[data.Length];
            // UTF-8 gives non-ASCII characters more than one byte each, so the encoded output can
            // be longer than Base64 of the character count would suggest; "hi" becomes "aGk=".
            encData_byte = System.Text.Encoding.UTF8.GetBytes(data);
            var encodedData = Convert.ToBase64String(encData_byte);
            return encodedData;
        }
        #endregion
    }
}
