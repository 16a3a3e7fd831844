using System;
using Microsoft.JScript;
using Microsoft.JScript.Vsa;

namespace VelleLio.Base
{
    public class JScript
    {
        private static VsaEngine Engine = VsaEngine.CreateEngine();

        public static string ConvertirArregloAString(Array arreglo)
        {
            string s = (string)Microsoft.JScript.Convert.Coerce(arreglo, typeof(string));
            return s;
           
        }
        
        /// <summary>
        /// Le envias un codigo en jscript y te lo ordena y convierte en un array
        /// No recibe de parametros corchetes externos y lleva parentecis externos para all es que hace el llamado la funcion que acumula en un array todos los codigos
        /// Y los envia a jscript para que compile y te devuelva el codigo en forma de arreglo listo para llenar el tree que es algo asi :[nombre, llaveprimaria, deleteable(is folder),0 (lazaje), 0 agregable hijos, hijos [Array[...]],0 ]
        /// </summary>
        /// <param name="codigo">codigo con parentesis pero sin corchetes externos el qeu orquesta y produce el codigo a jscript</param>
        /// <returns> arreglo listo para llenar el tree </returns>
        public static Array[] ConvertirEnArreglo(string codigo)
        {
            Array[] result;

            if (!string.IsNullOrEmpty(codigo))
            {
                var jscriteva = EvalJScript(codigo);
                result = GetArray(jscriteva); 
               
            }
            else
            {
                result = new Array[0];
            }

            return result;
        }
        public static Array[] GetArray(object result)
        {
            Array[] toArray = (Array[])Microsoft.JScript.Convert.Coerce(result, typeof(Array[]));

            for (int i = 0; i < toArray.Length; i++)
            {
                if (toArray[i].Length > 0)
                {
                    for (int y = 0; y < toArray[i].Length; y++)
                    {
                        var oe = toArray[i].GetValue(y) as ArrayObject;

                        if (oe != null)
                        {
                            toArray[i].SetValue(GetArray(oe), y);
                        }
                    } 
                }
            }
            
            return toArray;
        }

        private static object EvalJScript(string JScript)
        {
            object result = null;

            lock (Engine)
            {
                result = Microsoft.JScript.Eval.JScriptEvaluate(JScript, Engine);
            }

            return result;
        }

    }
}
