/*
 * Builds payroll history rows and a fixed-width payment text file from them. ObtenerRelacionNomina
 * runs a query supplied by the caller and loads every CentroCosto once. It then copies the
 * matching level-1 and level-2 names onto each row. ObtenerRelacionNominaDispersion reuses that
 * list and folds consecutive rows of one employee into one detail line. It ends with a trailer and
 * zips the text. Both files sit at fixed paths in the application base directory, so writing them
 * is serialized on a static lock.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

using NHibernate;
using NHibernate.Criterion;
using NHibernate.SqlCommand;

using KioskoSuperNOMINA.Core.DataInterfaces;
using KioskoSuperNOMINA.Core;
using VelleLio.Infraestructure.Core;

using Ionic.Zip;
using System.IO;
namespace KioskoSuperNOMINA.Data
{
    public class HistoricoNominaDTODAO : VelleLio.Infraestructure.Data.GenericNHibernateDAO<HistoricoNominaDTO, int> , IHistoricoNominaDTODAO
    {

        public HistoricoNominaDTODAO(string sf) : base(sf) { }

        /// <summary>
        /// The lock is shared by every instance in the process because all calls write the same two
        /// paths, and concurrent calls would otherwise delete or append to each other's file.
        /// </summary>
        private static readonly object _bloqueoArchivo = new object();

        /// <summary>
        /// The hql must return HistoricoNominaDTO rows with Empleado reachable. Rows with no
        /// matching centro keep ACCTONOM and ADEPNOM as loaded.
        /// </summary>
        public List<HistoricoNominaDTO> ObtenerRelacionNomina(string hql)
        {
            IList<CentroCosto> _CCosto = new List<CentroCosto>();
            List<HistoricoNominaDTO> lista = new List<HistoricoNominaDTO>();
            HistoricoNominaDTO _hist = new HistoricoNominaDTO();
            lista = this.FindObjectsByQuery(hql).Cast<HistoricoNominaDTO>().ToList();
            hql = @"select o from CentroCosto o";
            NHibernate.IQuery query = _sf.GetCurrentSession().CreateQuery(hql);
            _CCosto = query.List<CentroCosto>();
            int lenReal;
            // This needs at least one CentroCosto row. The first key's length sets the padding
            // width for every lookup, so keys are expected to share that width. Example: key "005"
            // gives lenReal 2 and the format "00#", so NCCTO 5 renders as "005".
            lenReal = _CCosto[0].Clave.Length-1;

            string formateado = new String('0', lenReal);

            for (int i = 0; i < lista.Count; i++)
            {
                string ndep = lista[i].Empleado.NCCTO.ToString(formateado+"#");
                // If several level-1 centros carry the same key, the last one's Nombre wins.
                var nivel = _CCosto.Where(centro => (centro.Clave == ndep && centro.Nivel == 1));
                if (nivel.Count() > 0)
                {
                    foreach (CentroCosto centro in nivel)
                    {
                        lista[i].ACCTONOM = centro.Nombre;
                    }

                }
                 // Level-2 keys join both padded numbers with one space; NCCTO 5 and NDEP 12 under
                 // "00#" give "005 012".
                 ndep = lista[i].Empleado.NCCTO.ToString(formateado+"#") + " " + lista[i].Empleado.NDEP.ToString(formateado+"#");
                 var nivel2 = _CCosto.Where(centro => (centro.Clave == ndep && centro.Nivel ==2 ));
                 if (nivel2.Count() > 0)
                 {
                     foreach (CentroCosto centro in nivel2)
                     {
                         lista[i].ADEPNOM = centro.Nombre;
                     }

                 }

                
            }

            return lista;
        }

        /// <summary>
        /// param is split on '|' and read by position, using indexes 1, 2, 3, 5, 6 and 7, so it
        /// needs at least eight parts. A line is cut each time Empleado.Clave changes, so the query
        /// must return each employee's rows together. The list comes back unchanged, and the files
        /// are a side effect.
        /// </summary>
        public List<HistoricoNominaDTO> ObtenerRelacionNominaDispersion(string hql,string param)
        {
        

            // empleadoAnt holds the key of the employee whose line is pending, with 0 meaning none
            // yet. Total is that employee's net and RTotal is the sum of all written nets.
            int empleadoAnt=0, empleadoActual=0;
            decimal Total=0, RTotal=0;
             string RFC="", Clave="", _Nombre="", 
             _Cuenta="";
            string []parametros;
           
            parametros = param.Split('|');
            StringBuilder _stringWriter = new StringBuilder();
            StringBuilder _stringWriterTrailer = new StringBuilder();
            


            List<HistoricoNominaDTO> lista = new List<HistoricoNominaDTO>();
            lista = this.ObtenerRelacionNomina(hql);
            string archivo = System.AppDomain.CurrentDomain.BaseDirectory.ToString();
            archivo += "Dispersion_Bancaria";

            lock (_bloqueoArchivo)
            {

            // The writer below opens in append mode, so an old text file would otherwise keep its
            // lines ahead of the new ones.
            if (File.Exists(archivo + ".txt"))
            {
                File.Delete(archivo + ".txt");
            }
            if (File.Exists(archivo + ".zip"))
            {
                File.Delete(archivo + ".zip");
            }
            using (StreamWriter sw = new StreamWriter(archivo + ".txt", true))
            {
                int j = 0;
                // The loop runs one step past the last row so the pending employee gets flushed.
                // Trace: A (ACONC 5, AIMPO 1000), A (ACONC 150, AIMPO 200) and B (ACONC 5, AIMPO
                // 500) write A with 800 at i = 2 and B with 500 at i = 3. This leaves j = 2 and
                // RTotal = 1300.
                for (int i = 0; i <= lista.Count; i++)
                {
                    bool limite;
                    limite = i == lista.Count;
                    if (limite == false)
                    {
                        empleadoActual = lista[i].Empleado.Clave;
                    }
                    else if(empleadoAnt==0)
                    {
                    // On an empty result nothing is pending, so only the trailer is written, with
                    // its counts and total all zeros.
                    break;
                    }
                    
                    //Si es diferente de 0, es que ya se hizo un corte
                    //Si ya es igual al ultimo registro y además es el ultimo limite
                    //entonces es el ultimo registro que debe de insertar la dispersión
                    if (((empleadoAnt != empleadoActual) && (empleadoAnt > 0)) ||
                        (i == lista.Count || limite == true))
                    {
                        //Un neto negativo no se paga
                        if (Total < 0)
                            Total = 0;
                        //Trailer Total Líneas de Detalle
                        RTotal = RTotal + Total;
                        j++;

                        //formateo e inserto la linea de detalle
                        _stringWriter.Clear();
                        _stringWriter.Append("PAY485"); //Clave de Archivo de Pago
                        _stringWriter.Append("          "); //Plantilla ID
                        _stringWriter.Append(parametros[1]);  //client account
                        _stringWriter.Append("072"); // transaccion

                        // parametros[7] equal to "0" selects one variant for several fields of the
                        // line: customer reference, description, name fallback, country code and
                        // the four-character flag.
                        if (parametros[7] == "0") //Nomina
                        {
                            _stringWriter.Append("NOMINA"+parametros[5]+"001"); //customer reference
                        }
                        else
                        {
                            // Clave is trimmed before padding to 15, so key 42 in this branch
                            // gives "NOM000042" plus six spaces.
                            _stringWriter.Append(("NOM" + Clave.Trim()).PadRight(15)); //customer reference
                        }
                         _stringWriter.Append(j.ToString().PadLeft(8, '0')); // Payment Reference Number

                        _stringWriter.Append(RFC); // RFC receptor
                        
                        _stringWriter.Append("MXN"); //Divisa
                        if (parametros[2] == "0")
                        {
                            _stringWriter.Append(Clave); //numero de nomina o clave empleado

                        }
                        else //no de nomina 00000000 + spaces
                        {
                            _stringWriter.Append("0000000".PadRight(20, ' '));
                        }



                        
                        //Quitar los puntos decimales en la suma total para la etiqueta del trailer
                        Total=Total*100;  //mover coma flotante en la cantidad pesos / centavos 
                        // The net is scaled to cents, written without decimals and zero-padded to
                        // 15, so 800.00 becomes "000000000080000". A zero net formats as empty and
                        // ends as fifteen zeros.
                        _stringWriter.Append(Total.ToString("###############").PadLeft(15, '0'));//contabilizar singnifica moneda
                       


                        _stringWriter.Append("      "); // end date
                        if (parametros[7] == "0")
                        {
                            _stringWriter.Append("           ".PadRight(140, ' '));
                        }
                        else
                        {
                            _stringWriter.Append("PAGO NOMINA".PadRight(140, ' '));
                        }

                        _stringWriter.Append("0501");//cobro de comisiones Iidica que se tinen que cobrar comisiones al cliente

                        if (parametros[3] == "0")
                        {
                            _stringWriter.Append((_Nombre).PadRight(80, ' '));
                        }
                        else if (parametros[7] == "0")
                        {
                            _stringWriter.Append(" ".PadRight(80, ' '));
                        }
                        else
                        {
                            _stringWriter.Append("EMPLEADO".PadRight(80, ' '));
                        }
                        _stringWriter.Append("X".PadRight(35, ' '));
                        _stringWriter.Append("X".PadRight(35, ' '));
                        _stringWriter.Append(" ".PadRight(45, ' '));//Correo electrónico beneficiario 
                        _stringWriter.Append("000"); //indicador de cobro
                        _stringWriter.Append(" ".PadRight(8, ' '));
                        _stringWriter.Append(_Cuenta);
                        if (parametros[7] == "0")
                        {
                            _stringWriter.Append("05");//pais de la cuenta del beneficiario
                            _stringWriter.Append("MEXICO".PadRight(30, ' '));
                        }
                        else
                        {
                            // _Cuenta was cut to 18 characters at capture, so the trimmed length
                            // here is 0 to 18, and only exactly 16 selects "03".
                            if (_Cuenta.Trim().Length == 16)
                            {
                                _stringWriter.Append("03");//pais de la cuentadel beneficiario
                                _stringWriter.Append("x     ".PadRight(30, ' '));
                            }
                            else
                            {
                                _stringWriter.Append("05");//pais de la cuenta del beneficiario
                                _stringWriter.Append("x     ".PadRight(30, ' '));
                            }
                        }

                        _stringWriter.Append(" ".PadRight(17, ' '));//numero de referencia cle medio de pago

                        if (parametros[7] == "0")
                        {
                            _stringWriter.Append("NN00");
                        }
                        else
                        {
                            _stringWriter.Append("YN01");
                        }


                        // For example, "12345" becomes "00000012345" plus nine spaces, 20
                        // characters in all.
                        _stringWriter.Append(parametros[6].PadLeft(11,'0').PadRight(20)); //cuenta del ordenante 
                        _stringWriter.Append(" ".PadRight(63, ' ')); //domicilio del ordenante
                        _stringWriter.Append(" ".PadRight(53, ' ')); //RFC 
                        _stringWriter.Append("00000"); //cod_pto_venta_origen
                        _stringWriter.Append(" ".PadRight(50, ' '));
                        _stringWriter.Append("999999999999999");
                        _stringWriter.Append(" ");
                        _stringWriter.Append("NONE".PadRight(11, ' '));
                        _stringWriter.Append("  ");//forma pago
                        _stringWriter.Append(" ".PadRight(253, ' '));//filler


                        sw.WriteLine(_stringWriter.ToString());

                        // Total is reset before the current row is added below, so the next
                        // employee's net starts from its own first row.
                        empleadoAnt = empleadoActual;
                        Total = 0;

                        //inserto el ultimo registro y lo salto para no cargar nuevamente la informacion del limite 
                        if (limite == true)                        
                            break;                        
                     }

                    // These fields are captured after the cut check, so the line just written used
                    // the previous employee's values and these now belong to the current one.
                    empleadoAnt = lista[i].Empleado.Clave;
                    RFC = (lista[i].Empleado.NRFC).PadRight(20, ' ');
                    if (parametros[7] == "0")
                    {
                        // Key 42 gives "0000042" here and "000042" in the other branch, each
                        // padded to 20.
                        Clave = lista[i].Empleado.Clave.ToString("0000000").PadRight(20, ' ');
                    }
                    else
                    {
                        Clave = lista[i].Empleado.Clave.ToString("000000").PadRight(20, ' ');
                    }

                    _Nombre = (lista[i].Empleado.Nombre).Replace('/',' ');
                    // "1234" becomes "1234" plus 14 spaces, then is padded to 35; longer values
                    // keep only their first 18 characters.
                    _Cuenta = lista[i].Empleado.NTARJETA.PadRight(18,' ').Substring(0,18).PadRight(35, ' ');
                    // ACONC below 101 adds AIMPO, 101 to 200 subtracts it, and 201 or more leaves
                    // the net unchanged.
                    if (lista[i].ACONC < 201)
                    {
                        if (lista[i].ACONC < 101)
                        {
                            Total = Total + lista[i].AIMPO;
                        }
                        else if (lista[i].ACONC < 201)
                        {
                            Total = Total - lista[i].AIMPO;
                        }

                    }
                }

                //Crear el Trailer

                _stringWriterTrailer.Clear();
                _stringWriterTrailer.Append("TRL"); //Etiqueta de Archivo
                _stringWriterTrailer.Append(j.ToString().PadLeft(15,'0')); //nro pagos detalle
                RTotal=RTotal*100;  //mover coma flotante en la cantidad pesos / centavos 
                // RTotal 1300 becomes 130000, written as "000000000130000".
                _stringWriterTrailer.Append(RTotal.ToString("###############").PadLeft(15,'0'));
                _stringWriterTrailer.Append("".PadRight(15, '0')); //numero de cuenta
                _stringWriterTrailer.Append(j.ToString().PadLeft(15,'0'));  //nro de filas de detalle
                _stringWriterTrailer.Append(" ".PadRight(37, ' ')); //filler
               
                sw.WriteLine(_stringWriterTrailer.ToString()); 

            }



            //Comprimo con formato Zip
            using (ZipFile zip = new ZipFile(archivo + ".zip"))
            {
                // The empty directory argument puts the text at the archive root, and the text
                // file stays on disk beside the zip.
                zip.AddFile(archivo + ".txt", "");
                zip.Save();
                zip.Dispose();
            }
            }

            return lista;


        }
    }
}
