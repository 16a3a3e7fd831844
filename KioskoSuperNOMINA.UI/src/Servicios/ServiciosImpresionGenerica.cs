/*
 * Builds query text and report headings from the values of a screen's filter controls, then sends
 * the finished query to the server to open a report. ObtenerFiltros starts from an entity and
 * alias, reads each control by its runtime type name, and appends where/and conditions followed by
 * an order clause. GrabarParametrosCatalago Base64-encodes that query together with titles and
 * labels, posts them, and opens the report viewer from the response callback. ObtenerRangoFechas
 * formats a date span as uppercase Spanish heading text, and quitarAcentos strips acute accents.
 * The class keeps no fields, so each call depends only on its arguments.
 */
#region

using System;
using System.Collections.Generic;
using System.Globalization;
using VelleLio.Silverlight.Base;
using VelleLio.Silverlight.Controls;
using System.Windows;
using System.Windows.Controls;

#endregion

namespace KioskoSuperNOMINA.UI.Servicios
{
    /// <summary>
    /// Stateless helper, so one instance can serve any number of screens and calls in any order.
    /// </summary>
    public class ServiciosImpresionGenerica
    {
        /// <summary>
        /// Returns a leading-space phrase such as " DEL dd MMM yyyy" or " AL dd MMM yyyy", or a "
        /// DEL … AL …" range, for a report heading. The day is padded to two digits and the month
        /// is taken from the table below. When tipo is 0, a single date reads " DEL"; any other
        /// value makes it " AL".
        /// </summary>
        public string ObtenerRangoFechas(DateTime? pfechaInicial, DateTime? pfechaFinal, int tipo = 0)
        {
            // Indexed by Month - 1, so January maps to index 0 and December to index 11.
            var meses = new[] { "ENE", "FEB", "MAR", "ABR", "MAY", "JUN", "JUL", "AGO", "SEP", "OCT", "NOV", "DIC" };

            // With only an end date, the result is always an " AL" phrase, whatever tipo is.
            if (pfechaInicial == null && pfechaFinal != null)
            {
                return " AL " + pfechaFinal.Value.Day.ToString().PadLeft(2, '0') + " " + meses[pfechaFinal.Value.Month - 1] + " " +
                       pfechaFinal.Value.Year;
            }

            // With neither date given, there is nothing to print and an empty string is returned.
            if (pfechaInicial == null)
            {
                return string.Empty;
            }

            var fechaInicial = pfechaInicial.Value;
            // A missing end date falls back to the start date, so the code below takes the
            // single-date branch.
            var fechaFinal = pfechaFinal ?? fechaInicial;

            var rango = string.Empty;

            // An end date before the start date is collapsed onto the start date rather than
            // printed backwards.
            if (fechaFinal < fechaInicial)
            {
                fechaFinal = fechaInicial;
            }

            // DateTime equality includes the time of day. Two values on the same day with
            // different times skip this branch and produce a range such as " DEL 05 AL 05 MAR"
            // followed by the year.
            if (fechaInicial == fechaFinal)
            {
                if (tipo == 0)
                {
                    rango = " DEL " + fechaInicial.Day.ToString().PadLeft(2, '0') + " " + meses[fechaInicial.Month - 1] + " " +
                            fechaInicial.Year;
                }
                else
                {
                    rango = " AL " + fechaInicial.Day.ToString().PadLeft(2, '0') + " " + meses[fechaInicial.Month - 1] + " " +
                            fechaInicial.Year;
                }
            }
            else
            {
                // Repeated parts are dropped from the start date. On 5 to 20 March of one year
                // this gives " DEL 05 AL 20 MAR" plus the year. For 5 March to 20 April it gives "
                // DEL 05 MAR AL 20 ABR" plus the year. Across years both sides carry month and
                // year, as in " DEL 28 DIC" plus the first year, then " AL 03 ENE" plus the
                // second. Comparing month names or year strings here is equivalent to comparing
                // the numbers.
                rango = " DEL " + fechaInicial.Day.ToString().PadLeft(2, '0') + (meses[fechaInicial.Month - 1] == meses[fechaFinal.Month - 1] ? fechaInicial.Year.ToString() == fechaFinal.Year.ToString() ? "" : " " + meses[fechaInicial.Month - 1]
                                                                             : " " + meses[fechaInicial.Month - 1]) + (fechaInicial.Year.ToString() == fechaFinal.Year.ToString() ? "" : " " + fechaInicial.Year.ToString())
                                                                             + " AL " + fechaFinal.Day.ToString().PadLeft(2, '0') + " " + meses[fechaFinal.Month - 1] + " " + fechaFinal.Year;
            }

            return rango;
        }

        /// <summary>
        /// Writes the query into hql: a from clause (unless especial), then whereNiv, then one
        /// condition per filled control joined by " and ", then an order clause (unless especial).
        /// whereOr is only a scratch buffer for a text box's alternatives and is cleared after each
        /// one, so it comes back empty. When especial is true, hql starts empty and the caller
        /// receives only the condition text.
        /// </summary>
        public void ObtenerFiltros(out string hql, out string whereOr, string entidad, string contenido, string ordenado, IList<object> controles = null, bool especial = false, string alia = "", string whereNiv = "", bool caracterNoLike = false, int idUsuario = 0)
        {
            hql = "";
            whereOr = "";
            // These hold the parsed numbers of NumericoFiltro items. TryParse overwrites them on
            // each item, and a failed parse leaves 0.
            int idFiltro = 0, intDesde = 0, intHasta = 0;

            if (!especial)
            {
                hql = "from " + entidad + " " + alia;
            }

            if (whereNiv.Length > 0)
            {
                // Each clause decides between " where " and " and " by searching the text built so
                // far for "where". The same test recurs for every control kind below.
                if (hql.IndexOf("where") == -1)
                {
                    hql = hql + " where " + whereNiv;
                }
                else
                {
                    hql = hql + " and " + whereNiv;
                }
            }

            if (controles != null)
            {
                for (var i = 0; i < controles.Count; i++)
                {
                    object obCaja = controles[i];
                    string[] filtro;
                    // Dispatches on the last dot-separated segment of the control's full type
                    // name, so only the simple class name matters. Control types not listed here
                    // add nothing to the query.
                    switch (obCaja.GetType().ToString().Split('.')[obCaja.GetType().ToString().Split('.').Length - 1])
                    {
                        case "CajaTexto":
                            var obCaj = (CajaTexto)obCaja;

                            // An empty text box adds no condition and no parentheses.
                            if (string.IsNullOrEmpty(obCaj.Text))
                            {
                                break;
                            }

                            var criterio = obCaj.Text;

                            if (hql.IndexOf("where") == -1)
                            {
                                // The opening parenthesis here is closed after the type-specific
                                // switch, so all comma-separated alternatives of this box stay
                                // grouped under one and/where.
                                hql = hql + " where (";
                            }
                            else
                            {
                                hql = hql + " and (";
                            }

                            // TipoDato selects the syntax. The Caracteres and Numerico kinds
                            // accept lists like "A,B" and ranges like "C-F". Alfabetico and
                            // Alfanumerico use the whole text as one pattern.
                            switch (obCaj.TipoDato.ToString())
                            {
                                case "Caracteres":
                                    // Items are split on commas first and then on hyphens, so a
                                    // single value cannot itself contain either character.
                                    var listaComas = criterio.Split(',');
                                    var cantidadComas = listaComas.Length;

                                    for (var ii = 0; ii < cantidadComas; ii++)
                                    {
                                        // A box labelled "Artículo" never treats a hyphen as a
                                        // range. For one entity each comma item is matched
                                        // exactly. For every other entity, only the first pass
                                        // writes a condition, and it compares against the whole
                                        // text, commas included.
                                        if (obCaja.GetType().GetProperty("Etiqueta").GetValue(obCaja, null).ToString() == "Artículo")
                                        {
                                            if (entidad == "VENTAS ARTICULO FACTURA")
                                            {
                                                whereOr = whereOr + " " + (alia == "" ? "" : alia + ".") + obCaja.GetType().GetProperty("PropiedadFiltroReporte").GetValue(obCaja, null) + " = '" + Escapar(listaComas[ii]) + "' ";
                                                if (cantidadComas > 1 && ii < cantidadComas - 1)
                                                {
                                                    whereOr = whereOr + " or ";
                                                }
                                            }
                                            else if (ii == 0)
                                            {
                                                whereOr = whereOr + " " + (alia == "" ? "" : alia + ".") + obCaja.GetType().GetProperty("PropiedadFiltroReporte").GetValue(obCaja, null) + " = '" + Escapar(criterio) + "' ";
                                            }
                                        }
                                        else
                                        {
                                            // Only the first two hyphen parts are used. Tracing
                                            // "A1,B2-B9" gives " p = 'A1'  or  p between 'B2' and
                                            // 'B9' ", where p is the reporting property with its
                                            // alias prefix.
                                            filtro = listaComas[ii].Split('-');
                                            if (filtro.Length > 1)
                                            {
                                                whereOr = whereOr + " " + (alia == "" ? "" : alia + ".") + obCaja.GetType().GetProperty("PropiedadFiltroReporte").GetValue(obCaja, null) + " between '" + Escapar(filtro[0]) + "' and '" + Escapar(filtro[1]) + "' ";
                                            }
                                            else
                                            {
                                                whereOr = whereOr + " " + (alia == "" ? "" : alia + ".") + obCaja.GetType().GetProperty("PropiedadFiltroReporte").GetValue(obCaja, null) + " = '" + Escapar(filtro[0]) + "' ";
                                            }
                                            // " or " goes between items but not after the last
                                            // one, so the group ends cleanly before the closing
                                            // parenthesis.
                                            if (cantidadComas > 1 && ii < cantidadComas - 1)
                                            {
                                                whereOr = whereOr + " or ";
                                            }
                                        }
                                    }
                                    break;
                                case "NumericoFiltro":
                                    var listacomas = criterio.Split(',');
                                    var cantidadDecomas = listacomas.Length;

                                    // The property may hold two names separated by '|'. The code
                                    // below either splits off an extra condition or compares the
                                    // same number against both names.
                                    var propiedad = obCaj.PropiedadFiltroReporte;
                                    for (var j = 0; j < cantidadDecomas; j++)
                                    {
                                        filtro = listacomas[j].Split('-');

                                        // For this property and entity, the part after '|' is
                                        // written as a standalone condition followed by " and ".
                                        // The property is then reduced to its first part. Because
                                        // the reduced value has no '|', this happens on the first
                                        // item only.
                                        if (propiedad.Split('|')[0] == "Linea.Clave" && entidad == "ArticuloServicio")
                                        {
                                            if (propiedad.Split('|').Length > 1)
                                            {
                                                whereOr = whereOr + (alia == "" ? "" : alia + ".") + propiedad.Split('|')[1] + " and ";
                                                propiedad = propiedad.Split('|')[0];
                                            }
                                        }

                                        if (filtro.Length > 1)
                                        {
                                            // Range bounds are emitted as unquoted integers. Text
                                            // that does not parse becomes 0, so "x-9" yields
                                            // "between 0 and 9".
                                            int.TryParse("" + filtro[0], out intDesde);
                                            int.TryParse("" + filtro[1], out intHasta);
                                            whereOr = whereOr + " " + (alia == "" ? "" : alia + ".") + propiedad + " between " + intDesde + " and " + intHasta;
                                        }
                                        else
                                        {
                                            int.TryParse("" + filtro[0], out idFiltro);
                                            if (propiedad.IndexOf("|") == -1)
                                            {
                                                var wherenivel = " " + (alia == "" ? "" : alia + ".") + propiedad + " = " + idFiltro;
                                                // Controls named txt_Nivel_ followed by a number
                                                // also pin the level. For "txt_Nivel_3" the
                                                // condition becomes "(p = id and q = 3)", where q is
                                                // the property with "Clave" replaced by
                                                // "NumeroNivel". Convert.ToInt32 throws if the
                                                // suffix is not a whole number.
                                                if (obCaj.Name.Contains("txt_Nivel_"))
                                                {
                                                    var numnivel = Convert.ToInt32(obCaj.Name.Replace("txt_Nivel_", ""));
                                                    whereOr = whereOr + string.Format(" ({0} and {1} = {2}) ", wherenivel, (alia == "" ? "" : alia + ".") + obCaj.PropiedadFiltroReporte.Replace("Clave", "NumeroNivel"), numnivel.ToString());
                                                }
                                                else
                                                {
                                                    whereOr = whereOr + wherenivel;
                                                }
                                            }
                                            else
                                            {
                                                // With two property names, a single number matches
                                                // either column, as "(a = id or b = id)".
                                                whereOr = whereOr + " (" + (alia == "" ? "" : alia + ".") + propiedad.Split('|')[0] + " = " + idFiltro + " or " + (alia == "" ? "" : alia + ".") + propiedad.Split('|')[1] + " = " + idFiltro + ")";
                                            }
                                            // For this property and entity, rows with no tcv also
                                            // pass, as an extra alternative inside the same
                                            // parenthesised group.
                                            if (propiedad == "tcv.Clave" && entidad == "InformeIngresos")
                                            {
                                                whereOr = whereOr + " or tcv is null";
                                            }
                                        }


                                        if (cantidadDecomas > 1 && j < cantidadDecomas - 1)
                                        {
                                            whereOr = whereOr + " or ";
                                        }
                                    }
                                    break;
                                case "Alfabetico":
                                case "Alfanumerico":
                                    // These kinds skip comma and hyphen handling. The entire text,
                                    // with quotes doubled by Escapar, becomes one comparison.
                                    var idfiltrocaracter = obCaja.GetType().GetProperty("PropiedadFiltroReporte").GetValue(obCaja, null).ToString();
                                    var textocaracter = Escapar(obCaja.GetType().GetProperty("Text").GetValue(obCaja, null).ToString());

                                    // caracterNoLike takes precedence and forces an exact match.
                                    // Otherwise a non-especial query uses a contains-style like
                                    // with '%' on both sides.
                                    if (caracterNoLike)
                                    {
                                        whereOr = whereOr + " ( " + (alia == "" ? "" : alia + ".") + obCaja.GetType().GetProperty("PropiedadFiltroReporte").GetValue(obCaja, null) + " = '" + Escapar(obCaja.GetType().GetProperty("Text").GetValue(obCaja, null).ToString()) + "' ) ";
                                    }
                                    else if (!especial)
                                    {
                                        whereOr = whereOr + " ( " + (alia == "" ? "" : alia + ".") + obCaja.GetType().GetProperty("PropiedadFiltroReporte").GetValue(obCaja, null) + " like '%" + Escapar(obCaja.GetType().GetProperty("Text").GetValue(obCaja, null).ToString()) + "%' ) ";
                                    }
                                    else
                                    {
                                        // The especial form wraps the text in "%25" instead of
                                        // '%'. With '|' in the property, it matches either of the
                                        // two columns.
                                        if (idfiltrocaracter.IndexOf('|') == -1)
                                        {
                                            whereOr = whereOr + " ( " + (alia == "" ? "" : alia + ".") + idfiltrocaracter + " like '%25" + textocaracter + "%25' ) ";
                                        }
                                        else
                                        {
                                            whereOr = whereOr + " ( " + (alia == "" ? "" : alia + ".") + idfiltrocaracter.Split('|')[0] + " like '%25" + textocaracter + "%25' or " + (alia == "" ? "" : alia + ".") + idfiltrocaracter.Split('|')[1] + " like '%25" + textocaracter + "%25' ) ";
                                        }
                                    }
                                    break;
                                case "Numerico":
                                    // Works like the Caracteres range handling, but each value
                                    // goes through Numero and is written without quotes. Tracing
                                    // "10-20,7" gives " p between 10 and 20  or  p = 7". A leading
                                    // minus splits too: "-5" becomes "between 0 and 5".
                                    var listComasN = criterio.Split(',');
                                    var cantidadComasN = listComasN.Length;

                                    for (var ii = 0; ii < cantidadComasN; ii++)
                                    {
                                        filtro = listComasN[ii].Split('-');
                                        if (filtro.Length > 1)
                                        {
                                            whereOr = whereOr + " " + (alia == "" ? "" : alia + ".") + obCaja.GetType().GetProperty("PropiedadFiltroReporte").GetValue(obCaja, null) + " between " + Numero(filtro[0]) + " and " + Numero(filtro[1]) +
                                                      "";
                                        }
                                        else
                                        {
                                            whereOr = whereOr + " " + (alia == "" ? "" : alia + ".") + obCaja.GetType().GetProperty("PropiedadFiltroReporte").GetValue(obCaja, null) + " = " + Numero(filtro[0]) + "";
                                        }
                                        if (cantidadComasN > 1 && ii < cantidadComasN - 1)
                                        {
                                            whereOr = whereOr + " or ";
                                        }
                                    }
                                    break;
                                default:
                                    break;
                            }

                            // Closes the group opened above and clears the buffer so the next text
                            // box starts fresh.
                            hql = hql + whereOr + " ) ";
                            whereOr = "";
                            break;
                        case "ctrlFecha":
                            // A date control with no Fecha adds nothing.
                            if (obCaja.GetType().GetProperty("Fecha").GetValue(obCaja, null) == null)
                            {
                                break;
                            }
                            else
                            {
                                if (hql.IndexOf("where") == -1)
                                {
                                    hql = hql + " where ";
                                }
                                else
                                {
                                    hql = hql + " and ";
                                }

                                var nameFechaDesde = "";
                                var nameFechaHasta = "";
                                object fechaHasta = new object();
                                // A date control is paired with the next control when the next
                                // control's Name, minus its last character, equals this control's
                                // Name. For example, a control named F followed by one named F2
                                // forms a pair. As the last control, fechaHasta stays a plain
                                // object with no Fecha property, so the single-date branch below
                                // is used.
                                if (i + 1 < controles.Count)
                                {
                                    fechaHasta = controles[i + 1];

                                    nameFechaDesde = obCaja.GetType().GetProperty("Name").GetValue(obCaja, null).ToString();
                                    nameFechaHasta = fechaHasta.GetType().GetProperty("Name").GetValue(fechaHasta, null).ToString().Remove(fechaHasta.GetType().GetProperty("Name").GetValue(fechaHasta, null).ToString().Length - 1);

                                }
                                if (fechaHasta.GetType().GetProperty("Fecha") != null)
                                {
                                    if (nameFechaDesde == nameFechaHasta && (fechaHasta.GetType().GetProperty("Fecha").GetValue(fechaHasta, null)) != null)
                                    {
                                        // SQL Server style 112 turns the column into yyyymmdd
                                        // text. Both bounds are formatted the same way, so the
                                        // between compares dates regardless of time of day. The
                                        // cast assumes Fecha holds a DateTime.
                                        hql = hql + " ( convert(varchar," + (alia == "" ? "" : alia + ".") + (obCaja.GetType().GetProperty("PropiedadFiltroReporte").GetValue(obCaja, null)) + ",112) between '" + ((DateTime)obCaja.GetType().GetProperty("Fecha").GetValue(obCaja, null)).ToString("yyyyMMdd") + "' and '" +
                                               ((DateTime)fechaHasta.GetType().GetProperty("Fecha").GetValue(fechaHasta, null)).ToString("yyyyMMdd") + "') ";
                                        // Skips the paired end-date control so it does not add its
                                        // own condition on the next pass.
                                        i = i + 1;
                                    }
                                    else
                                    {
                                        // When there is no usable end date, the column is compared
                                        // for equality against the start date as yyyyMMdd text.
                                        hql = hql + " ( " + (alia == "" ? "" : alia + ".") + obCaja.GetType().GetProperty("PropiedadFiltroReporte").GetValue(obCaja, null) + " = '" + ((DateTime)obCaja.GetType().GetProperty("Fecha").GetValue(obCaja, null)).ToString("yyyyMMdd") + "') ";
                                    }
                                }
                                else
                                {
                                    hql = hql + " ( " + (alia == "" ? "" : alia + ".") + obCaja.GetType().GetProperty("PropiedadFiltroReporte").GetValue(obCaja, null) + " = '" + ((DateTime)obCaja.GetType().GetProperty("Fecha").GetValue(obCaja, null)).ToString("yyyyMMdd") + "') ";
                                }
                            }
                            break;
                        case "ComboText":
                            if (obCaja.GetType().GetProperty("Text").GetValue(obCaja, null).ToString() == "")
                            {
                                break;
                            }
                            else
                            {
                                if (hql.IndexOf("where") == -1)
                                {
                                    hql = hql + " where ";
                                }
                                else
                                {
                                    hql = hql + " and ";
                                }

                                var valor = "";
                                // Combos that display Nombre filter by SelectedId, written
                                // unquoted. Other combos compare the shown text as a quoted
                                // literal.
                                if (obCaja.GetType().GetProperty("CampoMostrarPropiedad").GetValue(obCaja, null).ToString() == "Nombre")
                                {
                                    valor = obCaja.GetType().GetProperty("SelectedId").GetValue(obCaja, null).ToString();
                                    hql = hql + " ( " + (alia == "" ? "" : alia + ".") + obCaja.GetType().GetProperty("PropiedadFiltroReporte").GetValue(obCaja, null) + " = " + valor + ")";
                                }
                                else
                                {
                                    valor = obCaja.GetType().GetProperty("Text").GetValue(obCaja, null).ToString();
                                    hql = hql + " ( " + (alia == "" ? "" : alia + ".") + obCaja.GetType().GetProperty("PropiedadFiltroReporte").GetValue(obCaja, null) + " = '" + Escapar(valor) + "')";
                                }
                            }
                            break;
                        case "CajaCheck":
                            var checkbox = (CajaCheck)obCaja;
                            // Unlike the other controls, a check box always adds a condition. An
                            // unchecked box filters on False rather than being skipped.
                            if (hql.IndexOf("where") == -1)
                            {
                                hql = hql + " where ";
                            }
                            else
                            {
                                hql = hql + " and ";
                            }
                            // bool? ToString writes True or False, so the query text compares the
                            // property against that word.
                            hql = hql + string.Format(" ( {0}{1} = {2} ) ", (alia == "" ? "" : alia + "."), checkbox.PropiedadFiltroReporte, checkbox.IsChecked.ToString()
                                );
                            break;
                    }
                }
            }

            if (!especial)
            {
                // The select list refers to the alias ent, whatever alia was passed. It is placed
                // before the from clause built above.
                if (contenido == "Clave y Nombre")
                {
                    var seleccionado = "";
                    seleccionado = " select ent.Clave, ent.Nombre ";
                    hql = seleccionado + hql;
                }

                var orden = "";
                // "Numérico" sorts by Clave, except for holiday detail rows, which sort by Fecha.
                if (ordenado == "Numérico")
                {
                    switch (entidad)
                    {
                        case "DiaFestivoDetalle":
                            orden = " order by Fecha asc";
                            break;
                        default:
                            orden = " order by Clave asc";
                            break;
                    }
                }
                else if (ordenado == "Alfabético")
                {
                    orden = " order by Nombre asc";
                }
                else if (ordenado == "Por Lineas")
                {
                    // "Por Lineas" and "Por Categoría" add ordering only for ArticuloServicio. For
                    // other entities orden stays empty and no order by is written.
                    switch (entidad)
                    {
                        case "ArticuloServicio":
                            orden = " order by Empresa.Nombre asc, Sucursal.Nombre asc, Linea.LineaImpresion asc, Clave asc";
                            break;
                        default:
                            break;
                    }
                }
                else if (ordenado == "Por Categoría")
                {
                    switch (entidad)
                    {
                        case "ArticuloServicio":
                            orden = " order by Empresa.Nombre asc, Sucursal.Nombre asc, Categoria.Clave asc, Clave asc";
                            break;
                        default:
                            break;
                    }
                }
                hql = hql + orden;
            }
        }

        /// <summary>
        /// Sends the built query and report settings to Reportes/GrabarParametrosReporte. When the
        /// server answers, the callback opens the report viewer. String parameters are
        /// Base64-encoded, while numbers and flags are sent as they are. The whereOr argument is
        /// not part of the request.
        /// </summary>
        public void GrabarParametrosCatalago(string hql, string whereOr, string titulo, string contenido, string entidad, string etiquetaClave, string etiquetaTotales, int tipoContenido = 1, int numeroCeros = 3, string reporte = "", int tipoOrden1 = 0, int tipoOrden2 = 0, int tipoOrden3 = 0)
        {
            // The title is stored in uppercase, matching the uppercase date phrases from
            // ObtenerRangoFechas.
            titulo = titulo.ToUpper();

            string ordenarPor = "";
            // The three sort choices are sent as one comma-separated string only when at least one
            // is non-zero. For example, 2, 0, 1 becomes "2,0,1". When all three are zero, an empty
            // string is encoded instead.
            if (tipoOrden1 != 0 || tipoOrden2 != 0 || tipoOrden3 != 0)
            {
                ordenarPor = tipoOrden1.ToString() + "," + tipoOrden2.ToString() + "," + tipoOrden3.ToString();
            }

            new AjaxRequest
            {
                Uri = "Reportes/GrabarParametrosReporte",
                Params =
                    new Dictionary<string, object>
                    {
                        {"tipoContenido", tipoContenido},
                        {"entidad", Security.Base64Encode(entidad)},
                        {"hql", Security.Base64Encode(hql)},
                        {"titulo", Security.Base64Encode(titulo)},
                        {"tipoReporte", (contenido == "Clave y Nombre" ? 0 : 1) == 1},
                        {"nombrePantalla", Security.Base64Encode("nombre de la pantalla")},
                        {"numeroCeros", numeroCeros},
                        {"isTotalesDetalles", Security.Base64Encode("total")},
                        {"reporte", reporte == "" ? "" : Security.Base64Encode(reporte)},
                        {"seleccion", ""},
                        {"rango", ""},
                        {"extraParams", Security.Base64Encode(ordenarPor)},
                        {"etiquetaClave", Security.Base64Encode(etiquetaClave)},
                        {"etiquetaTotales", Security.Base64Encode(etiquetaTotales)},
                        {"whereRPX", ""},
                        {"ocultarEncabezado", false}
                    },
                AjaxResponse = (s, a) =>
                {
                    // Runs in the response callback, so the viewer opens only after the server has
                    // answered.
                    VelleLio.Silverlight.Base.Tools.AbrirVisualizadorReporte(true);
                }
            }.Request(null, null);
        }

        /// <summary>
        /// Only acute-accented vowels are replaced; ñ and ü stay as they are. For example,
        /// "Artículo" becomes "Articulo". A null argument throws on the first Replace.
        /// </summary>
        public string quitarAcentos(string cadena)
        {
            cadena = cadena.Replace("Á", "A");
            cadena = cadena.Replace("á", "a");
            cadena = cadena.Replace("É", "E");
            cadena = cadena.Replace("é", "e");
            cadena = cadena.Replace("Í", "I");
            cadena = cadena.Replace("í", "i");
            cadena = cadena.Replace("Ó", "O");
            cadena = cadena.Replace("ó", "o");
            cadena = cadena.Replace("Ú", "U");
            cadena = cadena.Replace("ú", "u");
            return cadena;
        }

        /// <summary>
        /// Doubles each single quote so a value stays inside its quoted literal, for example a'b
        /// becomes a''b. Null is returned unchanged, and concatenating it adds nothing.
        /// </summary>
        private static string Escapar(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        /// <summary>
        /// Normalises user text to an invariant-culture number for unquoted literals. "1,234.5"
        /// becomes "1234.5", "2.50" keeps its scale as "2.50", and text that does not parse becomes
        /// "0" because TryParse leaves the value at zero.
        /// </summary>
        private static string Numero(string valor)
        {
            decimal numero;
            decimal.TryParse(valor, NumberStyles.Number, CultureInfo.InvariantCulture, out numero);
            return numero.ToString(CultureInfo.InvariantCulture);
        }
    }
}
