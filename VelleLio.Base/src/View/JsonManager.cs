#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Serialization.Json;
using System.Text;
using Microsoft.Win32;

#endregion

namespace VelleLio.Base.View
{
    public static class JsonManager
    {
        /// <summary>
        /// Convertir propiedad a tipo
        /// </summary>
        public static object ConvertPropertyTypeToObject(Type tipo, object value, string property)
        {
            // Uses the property type directly; for a nullable property the underlying type is
            // used as the conversion target.
            var tipoClase = tipo.GetProperty(property).PropertyType;

            return Convert.ChangeType(value, Nullable.GetUnderlyingType(tipoClase) ?? tipoClase);
        }

        public static DescriptionAttribute[] ExtraerAtributo(PropertyInfo prop)
        {
            var attr =
                (DescriptionAttribute[])prop.GetCustomAttributes(typeof(DescriptionAttribute), false);
            return attr;
        }

        /// <summary>
        /// Convierte un objeto a un JSON
        /// </summary>
        public static string ConvertObjectToJSON(object obj, string rootId = "")
        {
            // Registers DateTimeSurrogate so dates are written through the surrogate rather than
            // the default DateTime format. The other arguments set no known types, the maximum
            // object count, and no emission of type information.
            var ser = new DataContractJsonSerializer(obj.GetType(), null, Int32.MaxValue, false, new DateTimeSurrogate(),
                false);
            using (var stream = new MemoryStream())
            {
                var jsonString = string.Empty;

                ser.WriteObject(stream, obj);
                stream.Position = 0;
                var sr = Encoding.UTF8.GetString(stream.ToArray());
                // The root name is inserted unquoted, so the result is a JavaScript object literal
                // rather than strict JSON. An empty or null rootId returns the serializer output
                // unchanged.
                jsonString = string.IsNullOrEmpty(rootId) ? sr : "{ " + rootId + ": " + sr + "}";

                return jsonString;
            }
        }
        public static string ToJSON(this object obj, string rootId)
        {
            return ConvertObjectToJSON(obj, rootId);
        }

        /// <summary>
        /// Convertir un objeto dynamico a Json
        /// </summary>
        public static string ConvertDynamicToJSON(dynamic obj)
        {
            if (obj == null)
            {
                return "";
            }

            string JSON = "[";
            for (int i = 0; i < obj.Count; i++)
            {
                JSON += "{";
                var enumerable = obj[i];
                foreach (PropertyInfo prop in enumerable.GetType().GetProperties())
                {
                    var value = prop.GetValue(obj[i], null);
                    var valueString = value != null ? value.ToString() : "";
                    // Every value is written as a quoted string with quotes, backslashes and
                    // control characters escaped.
                    JSON += string.Format("\"{0}\":\"{1}\",", prop.Name, EscapeString(valueString, '"'));
                }

                // Drops the comma after the last property. For an element with no public
                // properties it removes the '{' that opened it.
                JSON = JSON.Substring(0, JSON.Length - 1);
                JSON += "},";
            }
            if (JSON.EndsWith(","))
            {
                JSON = JSON.Substring(0, JSON.Length - 1);
            }
            JSON += "]";
            return JSON;
        }
        /// <summary>
        /// Convierte un objeto a un JSON
        /// </summary>
        public static string ConvertObjectToJSON(object obj, string rootId, bool successFlag)
        {
            // This overload uses no date surrogate, so dates are written in the serializer's
            // default format.
            var ser = new DataContractJsonSerializer(obj.GetType());
            using (var stream = new MemoryStream())
            {
                var jsonString = string.Empty;

                ser.WriteObject(stream, obj);
                stream.Position = 0;
                var sr = Encoding.UTF8.GetString(stream.ToArray());
                // An empty rootId returns the bare serializer output and also drops the success
                // flag.
                jsonString = string.IsNullOrEmpty(rootId)
                    ? sr
                    : "{success: " + (successFlag ? "true, " : "false, ") + rootId + ": " + sr + "}";

                return jsonString;
            }
        }

        /// <summary>
        /// Crea un Json message de resultado
        /// </summary>
        public static string CreateJSONMessage(bool successs, string message, string parameters)
        {
            // The message is placed between single quotes with apostrophes, backslashes and
            // control characters escaped. parameters must already be comma-free "key: value" text.
            var JSONMessage = "{success: " + successs.ToString().ToLower() + ", message: '" +
                              EscapeString(message, '\'') + "'" + (string.IsNullOrEmpty(parameters) ? "}" : "," + parameters +
                                               "}");

            return JSONMessage;
        }

        private static string EscapeString(string s, char quote)
        {
            if (s == null)
            {
                return s;
            }
            var sb = new StringBuilder();
            foreach (var c in s)
            {
                if (c == '\\' || c == quote) sb.Append('\\').Append(c);
                else if (c == '\n') sb.Append("\\n");
                else if (c == '\r') sb.Append("\\r");
                else if (c == '\t') sb.Append("\\t");
                else if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4"));
                else sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Crea un JSON con un objeto y con un mensaje de resultado de procesamiento     
        /// </summary>
        public static string CreateJSONObjectWithMessage(string rootId, string JSONObject)
        {
            var JSONString = "{ " + rootId + ": " + JSONObject + ", success: true" + "}";

            return JSONString;
        }

        /// <summary>
        /// Crea un JSON con un objeto y con un mensaje de resultado de procesamiento     
        /// </summary>
        public static string CreateJSONMessageWithRows(string rootId, string JSONObject, int totalRows)
        {
            var JSONString = "{ " + rootId + ": " + JSONObject + ", success: true , totalCount: " +
                             totalRows.ToString() + "}";
            return JSONString;
        }

        /// <summary>
        /// Convertir un enumerador en un JSON
        /// </summary>
        public static string EnumToJsonString(Type type, string root)
        {
            var enumValueses = Enum.GetValues(type);
            var dictValues = new Dictionary<int, string>();

            foreach (var enumValue in enumValueses)
            {
                var enumName = Enum.GetName(type, enumValue);
                // The key is the enum's numeric value. Enums whose values do not fit in an int
                // make Convert.ToInt32 throw, and two names sharing one value make Add throw on
                // the duplicate key.
                dictValues.Add(Convert.ToInt32(Enum.Format(type, enumValue, "D")),
                    StringValueOf((Enum)Enum.Parse(type, enumName)));
            }

            return ConvertObjectToJSON(dictValues, root);
        }

        /// <summary>
        /// Traer el Attributo de DescriptionAttribute de enum
        /// </summary>
        public static string StringValueOf(Enum value)
        {
            // Looks up the field by name. For a value with no named field, such as a combination
            // of flags, fi is null and the next line throws.
            FieldInfo fi = value.GetType().GetField(value.ToString());

            var attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);

            if (attributes.Length > 0)
            {
                return attributes[0].Description;
            }

            return value.ToString();
        }

        /// <summary>
        /// Convierte un JSON en un objeto de tipo "tipo"
        /// </summary>
        public static object ConvertJsonToObject(Type tipo, string jsonString)
        {
            var ser = new DataContractJsonSerializer(tipo);
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(jsonString)))
            {
                var readObject = ser.ReadObject(stream);
                // sr is never read. The stream is still fully readable, so this line has no effect
                // on the result.
                var sr = Encoding.UTF8.GetString(stream.ToArray());

                return readObject;
            }
        }

        /// <summary>
        /// Convierte un objeto generico a JSON a partir de una entidad
        /// </summary>
        public static string ConvertObjectToJSONByKnowTypes(object obj, string rootId, string entidad)
        {
            IList<Type> lt = new List<Type>();
            // Creates a throwaway instance only to register its runtime type as a known type, so
            // the entity must have a public parameterless constructor.
            lt.Add(JsonManager.ConvertStringToObject(entidad).GetType());
            var ser = new DataContractJsonSerializer(obj.GetType(), lt);
            using (var stream = new MemoryStream())
            {
                var jsonString = string.Empty;

                ser.WriteObject(stream, obj);
                stream.Position = 0;
                var sr = Encoding.UTF8.GetString(stream.ToArray());
                jsonString = string.IsNullOrEmpty(rootId) ? sr : "{ " + rootId + ": " + sr + "}";

                return jsonString;
            }
        }

        /// <summary>
        /// Crea un JSON generico apartir de un Hashtable
        /// </summary>
        public static string BuildGenericJson(string entidad, Hashtable properties)
        {
            string jsonString = string.Empty;
            jsonString = "{" + entidad + ":{";
            foreach (DictionaryEntry pair in properties)
            {
                // Keys are single-quoted and values are inserted as raw text, so each value must
                // already be a valid JSON literal. A null value throws.
                jsonString += "'" + pair.Key.ToString() + "'" + ":" + pair.Value.ToString() + ",";
            }

            // Drops the comma after the last pair. With an empty table it removes the '{' that
            // opens the inner object instead, so the braces no longer balance.
            jsonString = jsonString.Substring(0, jsonString.Length - 1);
            jsonString += "} }";

            return jsonString;
        }

        /// <summary>
        /// Crea una entidad  a partir de el string tipo
        /// </summary>
        public static object ConvertStringToObject(string entidad)
        {
            SessionManager Session = new SessionManager();
            // When no assembly name is stored in the session, this fixed name is written back into
            // the session, so later calls reuse it.
            if (Session.AssemblyDescription == null)
            {
                Session.AssemblyDescription = "SuperADMINISTRADOR";
            }
            var entityAssemblyName = Session.AssemblyDescription.ToString(); ;
            // For example, with the name "App" and entidad "Cliente", this loads assembly
            // "App.Core" and creates type "App.Core.Cliente".
            var type = entityAssemblyName + ".Core." + entidad;
            var ih = AppDomain.CurrentDomain.CreateInstance(entityAssemblyName + ".Core", type);
            var objetotipo = ih.Unwrap();

            return objetotipo;
        }

        /// <summary>
        /// Convierte una lista a JSON registrando los tipos de sus elementos
        /// </summary>
        public static string ConvertListToJSONByKnowTypes(IList list, string rootId)
        {
            IList<Type> lt = new List<Type>();
            // Every element's runtime type is registered as a known type. A null element throws
            // here.
            for (int i = 0; i < list.Count; i++)
            {
                lt.Add(list[i].GetType());
            }
            var ser = new DataContractJsonSerializer(list.GetType(), lt);
            using (var stream = new MemoryStream())
            {
                var jsonString = string.Empty;

                ser.WriteObject(stream, list);
                stream.Position = 0;
                var sr = Encoding.UTF8.GetString(stream.ToArray());
                jsonString = string.IsNullOrEmpty(rootId) ? sr : "{ " + rootId + ": " + sr + "}";

                return jsonString;
            }
        }

        /// <summary>
        /// Rellena con ceros a la izquierda un numero
        /// </summary>
        public static string RellenaCeros(string clave, int length)
        {
            int cuenta = clave.ToString().Length;
            string resultado = string.Empty;

            if (cuenta < length)
            {
                // For example, clave "42" with length 5 gives "00042". A clave already at or over
                // length is returned unchanged, never truncated.
                for (int i = cuenta; i < length; i++)
                {
                    resultado = resultado + "0";
                }

                return resultado + clave;
            }
            else
            {
                return clave;
            }
        }
    }
}
