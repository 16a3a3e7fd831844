/*
 * Data-contract surrogate that marks DateTime values as UTC before serialization and passes
 * everything else through. Only GetObjectToSerialize changes anything; the other members return
 * their input, the input type, or null.
 */
using System;
using System.CodeDom;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Serialization;

namespace VelleLio.Base.View
{
    public class DateTimeSurrogate : IDataContractSurrogate
    {
        public object GetCustomDataToExport(Type clrType, Type dataContractType)
        {
            return null;
        }

        public object GetCustomDataToExport(System.Reflection.MemberInfo memberInfo, Type dataContractType)
        {
            return null;
        }

        public Type GetDataContractType(Type type)
        {
            return type;
        }

        public object GetDeserializedObject(object obj, Type targetType)
        {
            return obj;
        }

        public void GetKnownCustomDataTypes(Collection<Type> customDataTypes)
        {
        }

        public object GetObjectToSerialize(object obj, Type targetType)
        {
            if (obj == null){ return null; }
            // A bare DateTime is relabelled as Utc without shifting its ticks: 10:00 with Kind
            // Local comes back as 10:00 Utc.
            if (obj.GetType() == typeof(DateTime))
            {
                DateTime value = (DateTime)obj;
                return DateTime.SpecifyKind(value, DateTimeKind.Utc);
            }
            // Only public writable properties of type DateTime or DateTime? are collected.
            var properties = (from p in obj.GetType().GetProperties()
                              where (p.PropertyType == typeof(DateTime)
                              || p.PropertyType == typeof(DateTime?)) && p.CanWrite
                              select p).ToList();
            if (properties.Count > 0)
            {
                // The object is shallow-copied first so the caller's instance keeps its original
                // Kind; an object with no such properties is returned as the same instance.
                obj = typeof(object).GetMethod("MemberwiseClone", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(obj, null);
            }
            properties.ForEach(p =>
            {
                object value = p.GetValue(obj, null);
                // Null nullable values are skipped; a boxed DateTime? unboxes directly to DateTime
                // for SpecifyKind.
                if (value != null)
                {
                    p.SetValue(obj, DateTime.SpecifyKind((DateTime)value, DateTimeKind.Utc), null);
                }
            });
            return obj;
        }

        public Type GetReferencedTypeOnImport(string typeName, string typeNamespace, object customData)
        {
            return null;
        }

        public CodeTypeDeclaration ProcessImportedType(CodeTypeDeclaration typeDeclaration, CodeCompileUnit compileUnit)
        {
            return null;
        }
    }
}
