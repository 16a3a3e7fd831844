/*
 * Compiles C# text supplied at run time into in-memory assemblies and runs it, with the
 * application's Core, Web and Data assemblies, VelleLio.Base and NHibernate referenced and their
 * namespaces imported. Both Eval overloads wrap the caller's text in a fixed class
 * CSCodeEvaler.CSCodeEvaler whose EvalCode method holds the statements. They pass the whole source
 * to Compilar, which reuses an assembly already built from identical text, then call EvalCode by
 * reflection and return its result. SessionManager.AssemblyDescription supplies the application
 * name that picks the assemblies, namespaces and Core types used. AsignarPropiedadPorTipo and
 * LiteralCadena produce assignment statements such as ent.Prop = Convert.ToX(@"value"); as text,
 * and ConvertStringToObject creates a Core type from its short name.
 */
using System;
using System.CodeDom.Compiler;
using System.Text;
using System.Reflection;
using System.Runtime.Remoting;

using Microsoft.CSharp;

using VelleLio.Base.View;

namespace VelleLio.Base
{
    /// <summary>
    /// Every member that does work is static, so the compiled-assembly cache is shared by all
    /// callers in the AppDomain.
    /// </summary>
    public class Evaluador
    {
        private SessionManager sm = new SessionManager();

        // Each source compiles once: its assembly is kept and reused, since a loaded assembly is
        // never unloaded from the AppDomain.
        private static readonly System.Collections.Generic.Dictionary<string, Assembly> compilados = new System.Collections.Generic.Dictionary<string, Assembly>();

        /// <summary>
        /// Looks up the exact source text in compilados and compiles only on a miss. The lock
        /// covers the lookup and the store but not the compilation, so two threads with the same
        /// new text can both compile it, and the later store replaces the earlier entry. The key is
        /// the whole source, so the same expression under another AssemblyDescription is a separate
        /// entry because its generated usings differ.
        /// </summary>
        private static Assembly Compilar(CSharpCodeProvider proveedor, CompilerParameters cp, string codigo)
        {
            Assembly a;
            // TryGetValue leaves a as null on a miss, which is what the check below tests.
            lock (compilados)
                compilados.TryGetValue(codigo, out a);
            if (a == null)
            {
                a = proveedor.CompileAssemblyFromSource(cp, new String[] { codigo }).CompiledAssembly;
                lock (compilados)
                    compilados[codigo] = a;
            }
            return a;
        }

        /// <summary>
        /// AppDomain.CreateInstance needs a public parameterless constructor on the type, and
        /// Unwrap turns the returned ObjectHandle into the object itself.
        /// </summary>
        public static object ConvertStringToObject(string entidad)
        {
            SessionManager sm= new SessionManager();

            // ToString on a null AssemblyDescription throws, so this method requires the session
            // value to be set; there is no default here.
            string AssemblyDescription = sm.AssemblyDescription.ToString();

            // AssemblyName holds the full type name and Assembly the assembly name. For
            // AssemblyDescription Shop and entidad Cliente, that means type Shop.Core.Cliente is
            // loaded from assembly Shop.Core.
            string AssemblyName = "" + AssemblyDescription + ".Core" + "." + entidad + "";
            string Assembly = "" + AssemblyDescription + ".Core";
            
            ObjectHandle instance = AppDomain.CurrentDomain.CreateInstance(Assembly,AssemblyName);

            object call = instance.Unwrap();

            return call;
        }

        /// <summary>
        /// sExpression becomes the body of object EvalCode(), so it must be statements that return
        /// a value on every path. Eval("return 2 + 3;") returns 5 boxed as an int. An exception
        /// thrown by the snippet reaches the caller wrapped in a TargetInvocationException by
        /// MethodInfo.Invoke.
        /// </summary>
        public static object Eval(string sExpression)
        {
            string path = AppDomain.CurrentDomain.BaseDirectory;
            CSharpCodeProvider proveedor = new CSharpCodeProvider();
            CompilerParameters cp = new CompilerParameters();

            SessionManager sm = new SessionManager();
            // With no session value, the name SuperADMINISTRADOR is assigned to
            // sm.AssemblyDescription and used for the references and usings below.
            if (sm.AssemblyDescription == null)
            {
                sm.AssemblyDescription = "SuperADMINISTRADOR";
            }
            string AssemblyDescription = sm.AssemblyDescription;

            // Application assemblies are referenced by full path under the bin folder below
            // BaseDirectory, named after AssemblyDescription.
            cp.ReferencedAssemblies.Add("System.dll"); //add system.dll reference...
            cp.ReferencedAssemblies.Add(path + "\\bin\\" + AssemblyDescription + ".Core.dll"); 
            cp.ReferencedAssemblies.Add(path + "\\bin\\" + AssemblyDescription + ".Web.dll");
            cp.ReferencedAssemblies.Add(path + "\\bin\\" + "VelleLio.Base" + ".dll");
            cp.ReferencedAssemblies.Add(path + "\\bin\\" + AssemblyDescription + ".Data.dll");
            cp.ReferencedAssemblies.Add(path + "\\bin\\" + "NHibernate" + ".dll");

            // These usings let the snippet name entity, data and NHibernate types without
            // qualification.
            StringBuilder src = new StringBuilder("");
            src.Append("using System;\n");
            src.Append("using System.Collections;\n");
            src.Append("using System.Collections.Generic;\n");
            src.Append("using System.Web;\n");
            src.Append("using System.Runtime.Serialization;\n");
            src.Append("using System.Text;\n");
            src.Append("using " + AssemblyDescription + ".Data" + ";\n");
            src.Append("using VelleLio.Base;\n");
            src.Append("using VelleLio.Base.Data;\n");
            src.Append("using " + AssemblyDescription + ".Core;\n");
            src.Append("using System.IO;\n");
            src.Append("using NHibernate.Cfg;\n");
            src.Append("using NHibernate;\n");
            src.Append("using NHibernate.Criterion;\n");
            src.Append("using System.Reflection;\n");
            // The namespace, class and method names written here must match the strings passed to
            // CreateInstance and GetMethod below.
            src.Append("namespace CSCodeEvaler{ \n");
            src.Append("public class CSCodeEvaler{ \n");
            src.Append("public object EvalCode(){\n");
            // The snippet is pasted unchanged as the method body.
            src.Append("" + sExpression + "\n");
            src.Append("} \n");
            src.Append("} \n");
            src.Append("}\n");

			// The complete generated text is the cache key, so calling again with the same
			// expression and AssemblyDescription skips compilation.
			Assembly a = Compilar(proveedor, cp, src.ToString());
            // Creation by full name uses the default parameterless constructor that the generated
            // class gets.
            Object o = a.CreateInstance("CSCodeEvaler.CSCodeEvaler");
            

            Type t = o.GetType();

            MethodInfo mi = t.GetMethod("EvalCode");

            // EvalCode takes no parameters, hence the null argument array.
            object s = mi.Invoke(o, null);
			
			return s;
        }

        /// <summary>
        /// sExpression goes inside the namespace before the class, so it can declare helper types
        /// that sExpression2, the EvalCode body, then uses. This overload also references
        /// System.Runtime.Serialization.dll and System.Core.dll.
        /// </summary>
        public static object Eval(string sExpression, string sExpression2)
        {
            SessionManager sm = new SessionManager();

            string path = AppDomain.CurrentDomain.BaseDirectory;
            CSharpCodeProvider proveedor = new CSharpCodeProvider();
            CompilerParameters cp = new CompilerParameters();

            // Unlike the one-argument overload there is no default name, so a null
            // AssemblyDescription throws here.
            string AssemblyDescription = sm.AssemblyDescription.ToString();

            cp.ReferencedAssemblies.Add("system.dll"); //add system.dll reference...
            cp.ReferencedAssemblies.Add("System.Runtime.Serialization.dll"); 
            cp.ReferencedAssemblies.Add("System.Core.dll");

            cp.ReferencedAssemblies.Add(path + "\\bin\\" + AssemblyDescription + ".Core.dll");
            cp.ReferencedAssemblies.Add(path + "\\bin\\" + AssemblyDescription + ".Web.dll");
            cp.ReferencedAssemblies.Add(path + "\\bin\\" + "VelleLio.Base" + ".dll");
            cp.ReferencedAssemblies.Add(path + "\\bin\\" + AssemblyDescription + ".Data.dll");
            cp.ReferencedAssemblies.Add(path + "\\bin\\" + "NHibernate" + ".dll");

            StringBuilder src = new StringBuilder("");
            src.Append("using System;\n");
            src.Append("using System.Collections;\n");
            src.Append("using System.Collections.Generic;\n");
            src.Append("using System.Web;\n");
            src.Append("using System.Runtime.Serialization; \n");
            src.Append("using System.Runtime.Serialization.Json; \n");
            src.Append("using System.Text;\n");
            src.Append("using System.IO;\n");
            src.Append("using System.Runtime.CompilerServices;\n");
            src.Append("using System.Reflection;\n");
            src.Append("using VelleLio.Base;\n");
            src.Append("using VelleLio.Base.Data;\n");
            src.Append("using " + AssemblyDescription + ".Core;\n");
            src.Append("using " + AssemblyDescription + ".Data;\n");
            src.Append("using NHibernate.Cfg;\n");
            src.Append("using NHibernate;\n");
            src.Append("using NHibernate.Criterion;\n");
            src.Append("namespace CSCodeEvaler{ \n");

            // Types declared here live in namespace CSCodeEvaler, so one named CSCodeEvaler would
            // clash with the generated class.
            src.Append("" + sExpression + "\n");

            src.Append("public class CSCodeEvaler{ \n");
            src.Append("public object EvalCode(){\n");
            src.Append("" + sExpression2 + "\n");
            src.Append("} \n");
            src.Append("} \n");
            src.Append("}\n");

            // The cache is shared with the other overload, and the key is again the full source
            // including both snippets.
            Assembly a = Compilar(proveedor, cp, src.ToString());
            Object o = a.CreateInstance("CSCodeEvaler.CSCodeEvaler");


            Type t = o.GetType();

            MethodInfo mi = t.GetMethod("EvalCode");

            object s = mi.Invoke(o, null);

            return s;
        }

        /// <summary>
        /// The value as a C# verbatim string literal for the code Eval compiles, with its quotes doubled, so
        /// any text comes back as written.
        /// </summary>
        public static string LiteralCadena(object valor)
        {
            // A verbatim literal keeps backslashes and line breaks as written, so only quotes need
            // doubling: say "hi" becomes @"say ""hi""". A null valor throws at ToString.
            return "@\"" + valor.ToString().Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Returns C# text assigning dic.Value, converted according to p.PropertyType.Name, to a
        /// property of a variable ent that the code receiving the text must declare. props holds
        /// property names as path segments. At nivel 0 the target is ent.props[x], at 1
        /// ent.props[0].props[1], and at 2 three segments. No matching case gives an empty string.
        /// </summary>
        public static string AsignarPropiedadPorTipo(Array props,PropertyInfo p,int pr,System.Collections.DictionaryEntry dic,int x,int nivel)
        {
            StringBuilder build = new StringBuilder();
 	        
            switch (nivel)
	        {
		        // Example: props {"Edad"}, x 0, an Int32 property and dic.Value 42 give ent.Edad =
		        // Convert.ToInt32(@"42");
		        case 0:
                        
                        // que tipo de PROPIEDAD es
                        switch (p.PropertyType.Name)
                        {
                            case "char":
                                build.Append("ent." + props.GetValue(x).ToString() + " = Convert.ToChar(" + LiteralCadena(dic.Value) + ");\n");
                            break;
                            case "Char":
                                build.Append("ent." + props.GetValue(x).ToString() + " = Convert.ToChar(" + LiteralCadena(dic.Value) + ");\n");
                            break;
                            case "Int32":
                                build.Append("ent." + props.GetValue(x).ToString() + " = Convert.ToInt32(" + LiteralCadena(dic.Value) + ");\n");
                            break;
                            case "Int16":
                                build.Append("ent." + props.GetValue(x).ToString() + " = Convert.ToInt16(" + LiteralCadena(dic.Value) + ");\n");
                            break;
                            case "Int64":
                                build.Append("ent." + props.GetValue(x).ToString() + " = Convert.ToInt64(" + LiteralCadena(dic.Value) + ");\n");
                            break;
                            case "Int":
                            case "int":
                                build.Append("ent." + props.GetValue(x).ToString() + " = Convert.ToInt32(" + LiteralCadena(dic.Value) + ");\n");
                            break;
                            case "Float":
                            case "float":
                            case "Single":
                                // Only the Single conversion passes InvariantCulture, so 1.5 reads
                                // as one and a half whatever the server culture; the other Convert
                                // calls parse with the culture current when the generated code
                                // runs.
                                build.Append("ent." + props.GetValue(x).ToString() + " = Convert.ToSingle(" + LiteralCadena(dic.Value) + ", System.Globalization.CultureInfo.InvariantCulture);\n");
                            break;
                            case "Long":
                            case "long":
                                build.Append("ent." + props.GetValue(x).ToString() + " = Convert.ToInt64(" + LiteralCadena(dic.Value) + ");\n");
                            break;
                            case "string":
                            case "String":
                                // The literal is already a string, so the value is assigned as the
                                // text it arrived as.
                                build.Append("ent." + props.GetValue(x).ToString() + " = (string)(" + LiteralCadena(dic.Value) + ");\n");
                            break;
                            case "dateTime":
                            case "DateTime":
                                build.Append("ent." + props.GetValue(x).ToString() + " = Convert.ToDateTime(" + LiteralCadena(dic.Value) + ");\n");
                            break;
                            case "Decimal":
                            case "decimal":
                                build.Append("ent." + props.GetValue(x).ToString() + " = Convert.ToDecimal(" + LiteralCadena(dic.Value) + ");\n");
                            break;
                            case "boolean":
                            case "Boolean":
                            case "Bool":
                            case "bool":
                                // Convert.ToBoolean accepts True or False in any letter case, and
                                // other text such as 1 throws a FormatException. Only this level
                                // has a Boolean case, so Boolean properties at levels 1 and 2
                                // yield nothing.
                                build.Append("ent." + props.GetValue(x).ToString() + " = Convert.ToBoolean(" + LiteralCadena(dic.Value) + "); \n");
                            break;
                            // A nullable property's type Name is Nullable`1, which matches no
                            // label and lands here. The check after the switch then sees a name
                            // longer than 8 characters starting with Nullable and emits
                            // ent.props[x] = Convert.ToInt32(...). An empty value becomes the
                            // literal "0", so it stores 0.
                            default:
                            break;
                        }

                        // PROCESAR PROPIEDADES NULABLE
                        if (p.PropertyType.Name.Length > 8)
                            if (p.PropertyType.Name.Substring(0, 8) == "Nullable")
                                build.Append("ent." + props.GetValue(x).ToString() + " = Convert.ToInt32(" + ((dic.Value.ToString() == "") ? "\"0\"" : LiteralCadena(dic.Value)) + ");\n");
	        	        break;
		        // Example: props {"Cliente","Nombre"}, a String property and dic.Value abc give
		        // ent.Cliente.Nombre = (string)(@"abc");
		        case 1:
                        
                        // que tipo de PROPIEDAD es
                        switch (p.PropertyType.Name)
                        {
                            case "char":
                                build.Append("ent." + props.GetValue(0).ToString() + "." + props.GetValue(1).ToString() + " = Convert.ToChar(" + LiteralCadena(dic.Value) + ");\n");
                            break;
                            case "Char":
                                build.Append("ent." + props.GetValue(0).ToString() + "." + props.GetValue(1).ToString() + " = Convert.ToChar(" + LiteralCadena(dic.Value) + ");\n");
                            break;
                            case "Int32":
                                build.Append("ent." + props.GetValue(0).ToString() + "." + props.GetValue(1).ToString() + " = Convert.ToInt32(" + LiteralCadena(dic.Value) + ");\n");
                            break;
                            case "Int16":
                                build.Append("ent." + props.GetValue(0).ToString() + "." + props.GetValue(1).ToString() + " = Convert.ToInt16(" + LiteralCadena(dic.Value) + ");\n");
                            break;
                            case "Int64":
                                build.Append("ent." + props.GetValue(0).ToString() + "." + props.GetValue(1).ToString() + " = Convert.ToInt64(" + LiteralCadena(dic.Value) + ");\n");
                            break;
                            case "Int":
                            case "int":
                                build.Append("ent." + props.GetValue(0).ToString() + "." + props.GetValue(1).ToString() + " = Convert.ToInt32(" + LiteralCadena(dic.Value) + ");\n");
                            break;
                            case "Float":
                            case "float":
                            case "Single":
                                build.Append("ent." + props.GetValue(0).ToString() + "." + props.GetValue(1).ToString() + " = Convert.ToSingle(" + LiteralCadena(dic.Value) + ", System.Globalization.CultureInfo.InvariantCulture);\n");
                            break;
                            case "Long":
                            case "long":
                                build.Append("ent." + props.GetValue(0).ToString() + "." + props.GetValue(1).ToString() + " = Convert.ToInt64(" + LiteralCadena(dic.Value) + ");\n");
                            break;
                            case "string":
                            case "String":
                                build.Append("ent." + props.GetValue(0).ToString() + "." + props.GetValue(1).ToString() + " = (string)(" + LiteralCadena(dic.Value) + ");\n");
                            break;
                            case "DateTime":
                                build.Append("ent." + props.GetValue(0).ToString() + "." + props.GetValue(1).ToString() + " = Convert.ToDateTime(" + LiteralCadena(dic.Value) + ");\n");
                            break;
                            case "Decimal":
                            case "decimal":
                                build.Append("ent." + props.GetValue(0).ToString() + "." + props.GetValue(1).ToString() + " = Convert.ToDecimal(" + LiteralCadena(dic.Value) + ");\n");
                            break;
                            // Nullable`1 falls through here to the check after the switch, which
                            // emits ent.props[x].props[1] = Convert.ToInt32(...) and reads an
                            // empty value as "0".
                            default:
                            break;
                        }

                        // PROCESAR PROPIEDADES NULABLE
                        if (p.PropertyType.Name.Length > 8)
                            if (p.PropertyType.Name.Substring(0, 8) == "Nullable")
                                build.Append("ent." + props.GetValue(x).ToString() + "." + props.GetValue(1).ToString() + " = Convert.ToInt32(" + ((dic.Value.ToString() == "") ? "\"0\"" : LiteralCadena(dic.Value)) + ");\n");

		        	break;
                // Example: props {"Pedido","Cliente","Nombre"} and a String property give
                // ent.Pedido.Cliente.Nombre = (string)(@"abc");
                case 2:
                        // que tipo de PROPIEDAD es
                    switch (p.PropertyType.Name)
                    {
                            case "char":
                                build.Append("ent." + props.GetValue(0).ToString() + "." + props.GetValue(1).ToString() + "." + props.GetValue(2).ToString() + " = Convert.ToChar(" + LiteralCadena(dic.Value) + ");\n");
		                        break;
                            case "Char":
                                build.Append("ent." + props.GetValue(0).ToString() + "." + props.GetValue(1).ToString() + "." + props.GetValue(2).ToString() + " = Convert.ToChar(" + LiteralCadena(dic.Value) + ");\n");
		                        break;
                            case "Int32":
                                build.Append("ent." + props.GetValue(0).ToString() + "." + props.GetValue(1).ToString() + "." + props.GetValue(2).ToString() + " = Convert.ToInt32(" + LiteralCadena(dic.Value) + ");\n");
		                        break;
                            case "Int16":
                                build.Append("ent." + props.GetValue(0).ToString() + "." + props.GetValue(1).ToString() + "." + props.GetValue(2).ToString() + " = Convert.ToInt16(" + LiteralCadena(dic.Value) + ");\n");
		                        break;
                            case "Int64":
                                build.Append("ent." + props.GetValue(0).ToString() + "." + props.GetValue(1).ToString() + "." + props.GetValue(2).ToString() + " = Convert.ToInt64(" + LiteralCadena(dic.Value) + ");\n");
		                        break;
                            case "Int":
                            case "int":
                                build.Append("ent." + props.GetValue(0).ToString() + "." + props.GetValue(1).ToString() + "." + props.GetValue(2).ToString() + " = Convert.ToInt32(" + LiteralCadena(dic.Value) + ");\n");
		                        break;
                            case "Float":
                            case "float":
                            case "Single":
                                build.Append("ent." + props.GetValue(0).ToString() + "." + props.GetValue(1).ToString() + "." + props.GetValue(2).ToString() + " = Convert.ToSingle(" + LiteralCadena(dic.Value) + ", System.Globalization.CultureInfo.InvariantCulture);\n");
		                        break;
                            case "Long":
                            case "long":
                                build.Append("ent." + props.GetValue(0).ToString() + "." + props.GetValue(1).ToString() + "." + props.GetValue(2).ToString() + " = Convert.ToInt64(" + LiteralCadena(dic.Value) + ");\n");
		                        break;
                            case "string":
                            case "String":
                                build.Append("ent." + props.GetValue(0).ToString() + "." + props.GetValue(1).ToString() + "." + props.GetValue(2).ToString() + " = (string)(" + LiteralCadena(dic.Value) + ");\n");
		                        break;
                            case "DateTime":
                                build.Append("ent." + props.GetValue(0).ToString() + "." + props.GetValue(1).ToString() + "." + props.GetValue(2).ToString() + " = Convert.ToDateTime(" + LiteralCadena(dic.Value) + ");\n");
                		        break;
                            case "Decimal":
                            case "decimal":
                                build.Append("ent." + props.GetValue(0).ToString() + "." + props.GetValue(1).ToString() + "." + props.GetValue(2).ToString() + " =  Convert.ToDecimal(" + LiteralCadena(dic.Value) + ");\n");
                		        break;
                            // Nullable`1 lands here and is handled after the switch, with props[x]
                            // as the first of three segments and an empty value read as "0".
                            default:
                		        break;
                    }

                        // PROCESAR PROPIEDADES NULABLE
                        if (p.PropertyType.Name.Length > 8)
                            if (p.PropertyType.Name.Substring(0, 8) == "Nullable")
                                build.Append("ent." + props.GetValue(x).ToString() + "." + props.GetValue(1).ToString() + "." + props.GetValue(2).ToString() + " = Convert.ToInt32(" + ((dic.Value.ToString() == "") ? "\"0\"" : LiteralCadena(dic.Value)) + ");\n");

		        	break;
                // Levels 3 and 4 emit nothing, so paths deeper than three segments produce an
                // empty string.
                case 3:
		        	break;
                case 4:
		        	break;
                }

	    // At most one statement is returned, since a type name cannot both match a switch label
	    // and start with Nullable.
	    return build.ToString();

          }
        }
}
