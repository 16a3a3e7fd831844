/*
 * Encodes strings as UTF-8 Base64 and decodes them back. Encoding replaces every '+' with the
 * token _mas_, and decoding restores it first, so the two methods undo each other. Base64 never
 * contains '_', so the token cannot clash with real output. The file also declares a four-word
 * struct and a sound-type enumeration.
 */
using System;
using System.Text;
using System.Security.Cryptography;

struct ABCDStruct
{
  public uint A;
  public uint B;
  public uint C;
  public uint D;
}

namespace VelleLio.Silverlight.Base
{
    /// <summary>
    /// Values start at 1, so default(enumTipoSonido) matches no named member.
    /// </summary>
    public enum enumTipoSonido
    {
        Error = 1,
        Beep = 2
    }
}
namespace VelleLio.Silverlight.Base
{
    public class Security
    {
        private const String cryptoKey = "cryptoKey";
        private static readonly byte[] IV = new byte[] { 240, 3, 45, 29, 0, 76, 173, 59 };
        public static string Base64Decode(string data)
        {
            // Null gives an empty string. Text that is not valid Base64 after restoring '+' throws
            // FormatException.
            if (data == null) return "";
            data = data.Replace("_mas_", "+");
            System.Text.UTF8Encoding encoder = new System.Text.UTF8Encoding();
            System.Text.Decoder utf8Decode = encoder.GetDecoder();
            byte[] todecode_byte = Convert.FromBase64String(data);
            int charCount = utf8Decode.GetCharCount(todecode_byte, 0, todecode_byte.Length);
            char[] decoded_char = new char[charCount];
            utf8Decode.GetChars(todecode_byte, 0, todecode_byte.Length, decoded_char, 0);
            string result = new String(decoded_char);
            return result;
        }
        public static string Base64Encode(string data)
        {
          if (data == null) return "";
          byte[] encData_byte = new byte[data.Length];
          encData_byte = System.Text.Encoding.UTF8.GetBytes(data);
          string encodedData = Convert.ToBase64String(encData_byte);
          // For example, "é" encodes to "w6k=", and a '+' in any output becomes _mas_.
          return encodedData.Replace("+", "_mas_");
        }
    }
}
