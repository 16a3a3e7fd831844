/*
 * Converts objects to and from JSON text with DataContractJsonSerializer, always passing through
 * UTF-8 bytes in a MemoryStream. FixDates is a separate text pass that rewrites date markers
 * written as Date(dd¬MM¬yyyy¬HH¬mm¬ss) into milliseconds since 1970-01-01, the number the .NET
 * JSON date format carries inside Date(...). The rewritten text can then be given to
 * ConvertJsonToObject.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.Serialization.Json;
using System.IO;

namespace VelleLio.Silverlight.Base
{
    public static class JsonManager
    {
        /// <summary>
        /// Acomoda la fecha para que el serializador JSON de .NET la procese correctamente
        /// </summary>
        /// <param name="obj">Cadena a modificar</param>
        /// <returns></returns>
        public static string FixDates(string obj)
        {
            var dataRequest = obj;
            var response = "";
            // Each pass consumes one marker. dataRequest holds the part not yet scanned, and
            // response holds the rewritten text so far.
            while (dataRequest.IndexOf("Date(") != -1)
            {
                var posFirst = dataRequest.IndexOf("Date(") + 5;
                // 19 is the exact length of dd¬MM¬yyyy¬HH¬mm¬ss. Substring throws
                // ArgumentOutOfRangeException if fewer characters follow the marker.
                var len = 19;
                string fecha = "";
                string fechaEnc = dataRequest.Substring(posFirst, 19);
                // A marker without ¬, such as an already numeric Date(1234), makes the whole input
                // come back unchanged, including any markers rewritten in earlier passes.
                if (fechaEnc.IndexOf('¬') == -1) return obj;
                int dia = 0;
                int mes = 0;
                int año = 0;
                int hora = 0;
                int minuto = 0;
                int segundo = 0;
                // The parts are read in the order day, month, year, hour, minute, second. Parse
                // throws FormatException on non-digits, and the DateTime constructor throws on an
                // impossible date.
                año = Int32.Parse(fechaEnc.Split('¬')[2]);
                mes = Int32.Parse(fechaEnc.Split('¬')[1]);
                dia = Int32.Parse(fechaEnc.Split('¬')[0]);
                hora = Int32.Parse(fechaEnc.Split('¬')[3]);
                minuto = Int32.Parse(fechaEnc.Split('¬')[4]);
                segundo = Int32.Parse(fechaEnc.Split('¬')[5]);

                // Ticks are counted from 1970-01-01, so tick 0 stands for 1970. For
                // example, 01¬01¬1970¬00¬00¬00 gives "0".
                var dtFecha = new DateTime(año, mes, dia, hora, minuto, segundo) - new DateTime(1970, 1, 1);
                // TimeSpan ticks are 100 ns, so dividing by 10000 gives milliseconds. For example,
                // 02¬01¬1970¬00¬00¬00 becomes 86400000, and dates before 1970 give negative
                // numbers.
                fecha = (dtFecha.Ticks / 10000).ToString();

                // On the first pass dataRequest still equals obj. Both branches drop the 19
                // encoded characters and keep everything after them.
                if (string.IsNullOrEmpty(response))
                {
                    response = obj.Substring(0, posFirst) + fecha;
                    dataRequest = obj.Substring(posFirst + len, obj.Length - (posFirst + len));
                }
                else
                {
                    response = response + dataRequest.Substring(0, posFirst) + fecha;
                    dataRequest = dataRequest.Substring(posFirst + len, dataRequest.Length - (posFirst + len));
                }

                // Once no marker remains, the rest is appended so text after the last date is
                // kept.
                if (dataRequest.IndexOf("Date(") == -1) response += dataRequest;
            }

            // An empty response means no marker was found, so the input is returned as it is.
            if (!string.IsNullOrEmpty(response)) return response;
            else return obj;
        }

        /// <summary>
        /// Convierte una cadena JSON a un objeto
        /// </summary>
        /// <param name="tipo">Tipo del objeto que se devolverá</param>
        /// <param name="jsonString">Cadena JSON que representa un objeto</param>
        /// <returns></returns>
        public static object ConvertJsonToObject(Type tipo, string jsonString)
        {
            // The result is typed object; the caller casts it to tipo.
            DataContractJsonSerializer ser = new DataContractJsonSerializer(tipo);
            MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(jsonString));
            object obj = ser.ReadObject(stream);
            return obj;
        }

        /// <summary>
        /// Convierte un objeto en una cadena JSON
        /// </summary>
        /// <param name="obj">Objeto que se desea convertir a JSON</param>
        /// <returns></returns>
        public static string ConvertObjectToJSON(object obj)
        {
            // The runtime type is used, so members of a derived type are written too. A null obj
            // throws at GetType.
            DataContractJsonSerializer ser = new DataContractJsonSerializer(obj.GetType());
            MemoryStream stream = new MemoryStream();
            string serializedJson = string.Empty;

            using (stream)
            {
                ser.WriteObject(stream, obj);
                stream.Position = 0;
                // ToArray returns the whole written buffer regardless of Position, and it is
                // decoded as UTF-8.
                String str = Encoding.UTF8.GetString(stream.ToArray(), 0, stream.ToArray().Length);
                serializedJson = str;
            }

            return serializedJson;
        }

        /// <summary>
        /// Passing tipo as a known type lets the serializer write a value of that type where a
        /// member is declared as a base type or object. Otherwise it behaves like
        /// ConvertObjectToJSON.
        /// </summary>
        public static string ConvertObjectToJSONByKnowTypes(object obj, Type tipo)
        {
            IList<Type> tipos = new List<Type>();
            tipos.Add(tipo);
            DataContractJsonSerializer ser = new DataContractJsonSerializer(obj.GetType(), tipos);
            MemoryStream stream = new MemoryStream();
            string serializedJson = string.Empty;

            using (stream)
            {
                ser.WriteObject(stream, obj);
                stream.Position = 0;
                String str = Encoding.UTF8.GetString(stream.ToArray(), 0, stream.ToArray().Length);
                serializedJson = str;
                return serializedJson;
            }
        }

    }
}
