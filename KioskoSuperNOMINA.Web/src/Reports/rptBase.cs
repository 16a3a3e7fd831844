/*
 * Builds a tabular ActiveReports report at run time from the DescriptionAttribute metadata on the
 * properties of the bound objects. When the report starts, rptBase_ReportStart reads the first
 * record, puts its attributed properties in the order set by each description, and calls
 * CrearControl once per column. Each call adds a header box "cajaEncabezado"+n and a detail box
 * "control"+n, and moves the next column's x. For each record, rptBase_FetchData walks the
 * properties in the same order and fills "control"+n through AsignarValorCajaDeTexto. The field i
 * holds the current record index across FetchData calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Document;
using System.Reflection;
using System.Resources;
using DDCssLib;

namespace KioskoSuperNOMINA.Web.Reports
{
    /// <summary>
    /// Clase base para hacer reportes que permitan escoger qué columnas
    /// se desean ver.
    /// </summary>
    public class rptBase : ActiveReport
    {
        /// <summary>
        /// Entity name from the constructor; CrearControl uses it as the header text of a "Clave"
        /// column for the entities it lists.
        /// </summary>
        private string nombreEntidad;
        /// <summary>
        /// X of the first detail box, set once by CrearControl; the footer's total label is placed
        /// here.
        /// </summary>
        private float xDesc;
        /// <summary>
        /// Index of the next record for rptBase_FetchData. It starts at 0 and only FetchData
        /// advances it; ReportStart's column counter is a separate local that hides this field.
        /// </summary>
        private int i;
        /// <summary>
        /// Section that receives one "control"+n box per column; AsignarValorCajaDeTexto finds the
        /// boxes here by name.
        /// </summary>
        private DataDynamics.ActiveReports.Detail detail;
        private DataDynamics.ActiveReports.GroupHeader groupHeader1;
        private DataDynamics.ActiveReports.GroupFooter groupFooter1;
        /// <summary>
        /// Footer rule created in InitializeComponent.
        /// </summary>
        private DataDynamics.ActiveReports.Line line7;
        /// <summary>
        /// Extra style text for the current data box, reset on each CrearControl call.
        /// </summary>
        private string alinea = "";

        /// <summary>
        /// Recibe el nombre de la entidad para poder poner en las columnas
        /// la palabra usuario, clave, cliente o proveedor.
        /// </summary>
        /// <param name="nombre"></param>
        public rptBase(string nombre)
        {
            // Stored before any report event runs, because CrearControl reads it while ReportStart
            // builds the headers.
            nombreEntidad = nombre;
            // Creates the sections and subscribes ReportStart and FetchData; no column exists
            // until ReportStart runs.
            InitializeComponent();
        }

        /// <summary>
        /// Diseña el reporte.
        /// </summary>
        private void rptBase_ReportStart(object sender, EventArgs e)
        {
            // DataSource must implement IList<object>, or this cast throws.
            int cantidadRegistros = ((IList<object>)((ActiveReport)sender).DataSource).Count;
            // With no records, no columns, header line or total label are built.
            if (cantidadRegistros > 0)
            {
                // Only the first record decides the columns, so every record must share its
                // property layout.
                object obtjeto1 = ((IList<object>)((ActiveReport)sender).DataSource)[0];
                int i = 0;
                // Not read afterwards; columns start at anchoInicial.
                float largoInicial = 0.03f;
                // Gap of 0.04 inch added after every column, on top of the column's own width.
                float largo = 0.025f + 0.015f;
                // Ten slots indexed by the order number in each description, so order numbers must
                // be 0 to 9 or the assignment throws.
                PropertyInfo[] propiedades = new PropertyInfo[10];
                PropertyInfo propInfoGenerica = null;
                int cont = 0;
                // X of the next column in inches. Example: a column with field length 14 gets 0.04
                // + 14*0.5/7 = 1.04, so the next column starts at 1.54.
                float anchoInicial = 0.50f;

                #region Ordena las propiedades
                foreach (PropertyInfo propiedad in obtjeto1.GetType().GetProperties())
                {
                    var prop = obtjeto1.GetType().GetProperty(propiedad.Name);
                    var att = VelleLio.Base.View.JsonManager.ExtraerAtributo(prop);

                    // An attribute's description is read as parts split by '|'. Part [0] is split
                    // by '@': item [0] is the name, [1] the value passed to RellenaCeros, [2] a
                    // visible flag, [3] the order, [4] the field length and [5] the alignment.
                    if (att.Length > 0)
                    {
                        // Needs at least four '@' items in part [0]; a duplicate order number
                        // replaces the earlier property in that slot.
                        propiedades[Convert.ToInt32(att[0].Description.Split('|')[0].Split('@')[3])] = propiedad;
                        cont++;
                    }
                    else if (propiedad.Name == "InformacionGenerica")
                        propInfoGenerica = propiedad;
                }

                // Goes into the slot equal to the number of attributed properties. That slot
                // follows them when their orders run 0 to cont-1.
                if (propInfoGenerica != null)
                    propiedades[cont] = propInfoGenerica;
                #endregion

                // Empty slots are skipped, so gaps in the order numbers leave no empty column.
                foreach (PropertyInfo prop in propiedades)
                {
                    if (prop != null)
                    {
                        var p = obtjeto1.GetType().GetProperty(prop.Name);
                        var atributos = VelleLio.Base.View.JsonManager.ExtraerAtributo(p);

                        if (atributos.Length > 0)
                        {
                            #region Propiedades de primer nivel

                            // Two- or four-part descriptions are plain columns; any other count is
                            // treated as a nested object to expand.
                            if (atributos[0].Description.Split('|').Length == 2 ||
                                atributos[0].Description.Split('|').Length == 4)
                            {
                                // A fifth '@' item is passed as the field length, which sets the
                                // box width.
                                if (atributos[0].Description.Split('|')[0].Split('@').Length > 4)
                                {
                                    CrearControl(atributos[0],
                                             atributos[0],
                                             i,
                                             anchoInicial,
                                             obtjeto1,
                                             Convert.ToInt32(atributos[0].Description.Split('|')[0].Split('@')[4]));
                                }
                                else
                                {
                                    CrearControl(atributos[0],
                                                 atributos[0],
                                                 i,
                                                 anchoInicial,
                                                 obtjeto1, 0);
                                }

                                anchoInicial += largo;

                                // The x step must use the same length rule as the width in
                                // CrearControl, or later columns overlap or leave gaps. The length
                                // is item [4] if present, else part [1].
                                if (atributos[0].Description.Split('|')[0].Split('@').Length > 4)
                                    anchoInicial = anchoInicial +
                                        CalculaTamanoCampo(Convert.ToInt32(atributos[0].Description.Split('|')[0].Split('@')[4]));
                                else
                                    anchoInicial += CalculaTamanoCampo(Convert.ToInt16(atributos[0].Description.Split('|')[1]));

                                // Column numbers run 0, 1, 2... in creation order; FetchData must
                                // produce the same sequence to hit the right boxes.
                                i++;
                            }

                            #endregion

                            #region Propiedades de segundo nivel (profundidad 2 respecto a la clase)

                            else
                            {
                                // Reads the nested object from the first record to find which of
                                // its properties form columns.
                                var obj = obtjeto1.GetType().GetProperty(prop.Name).GetValue(obtjeto1, null);

                                if (obj != null)
                                {
                                    foreach (PropertyInfo propiedad in obj.GetType().GetProperties())
                                    {
                                        var prop1 = obj.GetType().GetProperty(propiedad.Name);
                                        var atributos1 = VelleLio.Base.View.JsonManager.ExtraerAtributo(prop1);

                                        if (atributos1.Length > 0)
                                        {
                                            string[] nombreElementos = atributos1[0].Description.Split('|')[0].Split('@');

                                            string elemento0 = nombreElementos[0];

                                            // A nested property makes a column only when its name
                                            // (item [0]) equals part [2] of the outer description.
                                            // The column still takes the outer attribute's header
                                            // and width.
                                            if (elemento0 == atributos[0].Description.Split('|')[2])
                                            {
                                                CrearControl(atributos[0],
                                                         atributos[0],
                                                         i,
                                                         anchoInicial,
                                                         null, 0);

                                                anchoInicial += largo;

                                                if (atributos[0].Description.Split('|')[0].Split('@').Length > 4)
                                                    anchoInicial = anchoInicial +
                                                        CalculaTamanoCampo(Convert.ToInt32(atributos[0].Description.Split('|')[0].Split('@')[4]));
                                                else
                                                    anchoInicial += CalculaTamanoCampo(Convert.ToInt16(atributos[0].Description.Split('|')[1]));

                                                i++;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // A null nested object in the first record still yields one
                                    // column built from the outer property's own attribute.
                                    var properties1 = obtjeto1.GetType().GetProperty(prop.Name);
                                    var atributos1 = VelleLio.Base.View.JsonManager.ExtraerAtributo(properties1);

                                    if (atributos[0].Description.Length > 0)
                                    {
                                        CrearControl(atributos1[0],
                                                     atributos1[0],
                                                     i,
                                                     anchoInicial,
                                                     null, 0);

                                        anchoInicial += largo;

                                        if (atributos[0].Description.Split('|')[0].Split('@').Length > 4)
                                            anchoInicial = anchoInicial +
                                                CalculaTamanoCampo(Convert.ToInt32(atributos[0].Description.Split('|')[0].Split('@')[4]));
                                        else
                                            anchoInicial += CalculaTamanoCampo(Convert.ToInt16(atributos[0].Description.Split('|')[1]));
                                    }

                                    // Advanced even when no control was made, so the index stays
                                    // aligned with FetchData's counter.
                                    i++;

                                }
                            }

                            #endregion
                        }

                        #region Propiedades de primer nivel si hay profundidad 2 respecto a la clase
                        else if (p.PropertyType.FullName.Substring(0, 5) == "Super")
                        {
                            var obj = obtjeto1.GetType().GetProperty(prop.Name).GetValue(obtjeto1, null);

                            if (obj != null)
                            {
                                // Same ten-slot ordering as above, applied to the nested object's
                                // properties.
                                PropertyInfo[] propiedades1 = new PropertyInfo[10];
                                int cont1 = 0;

                                #region Ordena las propiedades
                                foreach (PropertyInfo propiedad in obj.GetType().GetProperties())
                                {
                                    var prop3 = obj.GetType().GetProperty(propiedad.Name);
                                    var att3 = VelleLio.Base.View.JsonManager.ExtraerAtributo(prop3);

                                    if (att3.Length > 0)
                                    {
                                        // Slots here come only from attributed properties; no
                                        // InformacionGenerica slot is added at this level.
                                        propiedades1[Convert.ToInt32(att3[0].Description.Split('|')[0].Split('@')[3])] = propiedad;
                                        cont1++;
                                    }
                                }

                                #endregion

                                foreach (PropertyInfo prop2 in propiedades1)
                                {
                                    if (prop2 != null)
                                    {
                                        var properties1 = obj.GetType().GetProperty(prop2.Name);
                                        var atributos1 = VelleLio.Base.View.JsonManager.ExtraerAtributo(properties1);

                                        if (atributos1.Length > 0)
                                        {
                                            // Each nested column takes its header and width from
                                            // the nested property's own attribute.
                                            CrearControl(atributos1[0],
                                                     atributos1[0],
                                                     i,
                                                     anchoInicial,
                                                     null, 0);

                                            anchoInicial += largo;

                                            if (atributos1[0].Description.Split('|')[0].Split('@').Length > 4)
                                                anchoInicial = anchoInicial +
                                                    CalculaTamanoCampo(Convert.ToInt32(atributos1[0].Description.Split('|')[0].Split('@')[4]));
                                            else
                                                anchoInicial += CalculaTamanoCampo(Convert.ToInt16(atributos1[0].Description.Split('|')[1]));
                                            i++;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Null nested object: any column comes from the outer property's
                                // attribute, not the nested ones.
                                var properties1 = obtjeto1.GetType().GetProperty(prop.Name);
                                var atributos1 = VelleLio.Base.View.JsonManager.ExtraerAtributo(properties1);

                                // A property without a description has no attribute to make a column
                                // from; its null value still uses one column index below.
                                if (atributos.Length > 0 && atributos[0].Description.Length > 0)
                                {
                                    CrearControl(atributos1[0],
                                                 atributos1[0],
                                                 i,
                                                 anchoInicial,
                                                 null, 0);

                                    anchoInicial += largo;

                                    if (atributos[0].Description.Split('|')[0].Split('@').Length > 4)
                                        anchoInicial = anchoInicial +
                                            CalculaTamanoCampo(Convert.ToInt32(atributos[0].Description.Split('|')[0].Split('@')[4]));
                                    else
                                        anchoInicial += CalculaTamanoCampo(Convert.ToInt16(atributos1[0].Description.Split('|')[1]));

                                }
                                i++;

                            }
                        }
                        #endregion
                    }
                }

                // Rule under the headers at y 0.18, just below the 0.161-inch header boxes,
                // spanning 8.8 inches.
                Line myLine = new Line();
                myLine.LineStyle = DataDynamics.ActiveReports.LineStyle.Solid;
                myLine.LineWeight = 1.0f;
                myLine.Visible = true;
                myLine.X1 = 0;
                myLine.X2 = 8.8f;
                myLine.Y1 = 0.18f;
                myLine.Y2 = 0.18f;
                groupHeader1.Controls.Add(myLine);

                TextBox cajaLabel = new TextBox();
                // Uses the local column count, so the name follows the last data box. It sits in
                // the footer, where FetchData's lookups in detail never reach it.
                cajaLabel.Name = "control" + i;
                cajaLabel.Location = new PointF(xDesc, 0.00f);
                cajaLabel.Visible = true;
                // The count text is set only when the parent report passes EtiquetaTotales.
                if (ParentReport.Parameters["EtiquetaTotales"] != null)
                {
                    // es-MX grouping: 1234 records give "Total registros: 1,234".
                    cajaLabel.Text = "Total registros: "+ cantidadRegistros.ToString("#,##0", System.Globalization.CultureInfo.GetCultureInfo("es-MX").NumberFormat); 
                    // Width from text length: the 22 characters above give 22*0.5/7 ≈ 1.57 inches.
                    cajaLabel.Width = CalculaTamanoCampo(cajaLabel.Text.Length);
                }
                cajaLabel.Style = "font-size: 8pt; font-family: Arial; font-weight: bold";
                groupFooter1.Controls.Add(cajaLabel);
            }
        }

        /// <summary>
        /// Asigna los valores a cada caja de texto.
        /// </summary>
        private void rptBase_FetchData(object sender, ActiveReport.FetchEventArgs eArgs)
        {
            // Runs once per fetch. Each call fills the detail boxes from record i, and does
            // nothing once i reaches the count.
            int cantidadRegistros = ((IList<object>)((ActiveReport)sender).DataSource).Count;
            if (i < cantidadRegistros)
            {
                object obtjeto1 = ((IList<object>)((ActiveReport)sender).DataSource)[i];
                int contador = 0;
                // Rebuilds the same slot order as ReportStart for this record, so the counter
                // values match the box names made there.
                PropertyInfo[] propiedades = new PropertyInfo[10];
                PropertyInfo propInfoGenerica = null;
                int cont = 0;
                foreach (PropertyInfo propiedad in obtjeto1.GetType().GetProperties())
                {
                    var prop = obtjeto1.GetType().GetProperty(propiedad.Name);
                    var att = VelleLio.Base.View.JsonManager.ExtraerAtributo(prop);

                    if (att.Length > 0)
                    {
                        propiedades[Convert.ToInt32(att[0].Description.Split('|')[0].Split('@')[3])] = propiedad;
                        cont++;
                    }
                    else if (propiedad.Name == "InformacionGenerica")
                        propInfoGenerica = propiedad;
                }

                // Same placement rule as in ReportStart, keeping both orders in step.
                if (propInfoGenerica != null)
                    propiedades[cont] = propInfoGenerica;

                foreach (PropertyInfo prop in propiedades)
                {
                    if (prop != null)
                    {
                        var properties = obtjeto1.GetType().GetProperty(prop.Name);
                        var atributos = VelleLio.Base.View.JsonManager.ExtraerAtributo(properties);

                        if (atributos.Length > 0)
                        {
                            #region Propiedades de primer nivel

                            // Only two-part descriptions are filled directly here; four-part ones
                            // go to the nested branch below.
                            if (atributos[0].Description.Split('|').Length == 2)
                            {
                                AsignarValorCajaDeTexto(contador, obtjeto1, prop.Name);
                                contador++;
                            }
                            #endregion

                            #region Propiedades de segundo nivel

                            else
                            {
                                // The nested value for this record; a null value is handled by
                                // showing the outer property instead.
                                var obj = obtjeto1.GetType().GetProperty(prop.Name).GetValue(obtjeto1, null);
                                if (obj != null)
                                {
                                    foreach (PropertyInfo propiedad in obj.GetType().GetProperties())
                                    {
                                        var prop1 = obj.GetType().GetProperty(propiedad.Name);
                                        var atributos1 = VelleLio.Base.View.JsonManager.ExtraerAtributo(prop1);

                                        if (atributos1.Length > 0)
                                        {
                                            string[] nombreElementos = atributos1[0].Description.Split('|')[0].Split('@');

                                            string elemento0 = nombreElementos[0];

                                            // Same match as in ReportStart: nested item [0] equal
                                            // to outer part [2].
                                            if (elemento0 == atributos[0].Description.Split('|')[2])
                                            {
                                                // The value is read from the nested object, not from
                                                // the record.
                                                AsignarValorCajaDeTexto(contador, obj, propiedad.Name);
                                                contador++;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // With a null nested object the outer property's value is
                                    // shown. AsignarValorCajaDeTexto writes an empty string when
                                    // that value is null.
                                    AsignarValorCajaDeTexto(contador, obtjeto1, prop.Name);
                                    contador++;
                                }
                            }
                            #endregion
                        }
                        #region Propiedades de primer nivel si hay profundidad 2 respecto a la clase
                        else if (properties.PropertyType.FullName.Substring(0, 5) == "Super")
                        {
                            PropertyInfo[] propiedades1 = new PropertyInfo[10];
                            int cont1 = 0;
                            var obj = obtjeto1.GetType().GetProperty(prop.Name).GetValue(obtjeto1, null);
                            // A null nested object uses one column index, as in ReportStart.
                            if (obj == null)
                            {
                                contador++;
                                continue;
                            }
                            #region Ordena las propiedades
                            // Orders the nested properties by their item [3], as ReportStart does
                            // for the same object.
                            foreach (PropertyInfo propiedad in obj.GetType().GetProperties())
                            {
                                var prop3 = obj.GetType().GetProperty(propiedad.Name);
                                var att3 = VelleLio.Base.View.JsonManager.ExtraerAtributo(prop3);

                                if (att3.Length > 0)
                                {
                                    propiedades1[Convert.ToInt32(att3[0].Description.Split('|')[0].Split('@')[3])] = propiedad;
                                    cont1++;
                                }
                            }

                            #endregion
                            // The counter advances for each of the ten slots, filled or not, after
                            // the value is written.
                            foreach (PropertyInfo prop2 in propiedades1)
                            {
                                if (prop2 != null)
                                {
                                    var property = obj.GetType().GetProperty(prop2.Name);
                                    var atributos2 = VelleLio.Base.View.JsonManager.ExtraerAtributo(property);

                                    if (atributos2.Length > 0)
                                    {
                                        // A nested property whose own type name starts with
                                        // "Super" is read one level deeper. The property named by
                                        // part [2] of its description is taken from that inner
                                        // object.
                                        if (prop2.PropertyType.FullName.Substring(0, 5) == "Super")
                                        {
                                            var properties1 = obj.GetType().GetProperty(prop2.Name);
                                            var atributos1 = VelleLio.Base.View.JsonManager.ExtraerAtributo(prop2);
                                            var obj1 = obj.GetType().GetProperty(prop2.Name).GetValue(obj, null);
                                            AsignarValorCajaDeTexto(contador, obj1, atributos1[0].Description.Split('|')[2].ToString());
                                        }
                                        else
                                            AsignarValorCajaDeTexto(contador, obj, prop2.Name);
                                    }
                                }
                                contador++;
                            }
                        }
                        #endregion
                    }
                }
                // Moves to the next record for the following FetchData call.
                i++;
            }
        }

        /// <summary>
        /// Devuelve el porcentaje de pulgada que reperesenta el tamaño de la caja.
        /// </summary>
        /// <returns></returns>
        private float CalculaTamanoCampo(int numCaracteres)
        {
            // Converts a character count to inches at 0.5 inch per 7 characters. Example: 14
            // characters give 1.0, 8 give about 0.571.
            return (float)((numCaracteres * 0.5) / 7);
        }

        /// <summary>
        /// Pone un valor en las cajas de texto.
        /// </summary>
        /// <param name="cont"></param>
        /// <param name="obj"></param>
        /// <param name="propiedad"></param>
        private void AsignarValorCajaDeTexto(int cont, object obj, string propiedad)
        {
            // A null value clears the box. The box "control"+cont must exist in detail, or the
            // cast or the lookup fails.
            if (obj.GetType().GetProperty(propiedad).GetValue(obj, null) != null)
            {
                // Chosen by the text of the type's full name, so nullable dates match too; the
                // value goes through its string form to ToShortDateString.
                if (obj.GetType().GetProperty(propiedad).PropertyType.FullName.IndexOf("DateTime") != -1)
                {                        
                    ((TextBox)detail.Controls["control" + cont]).Text = Convert.ToDateTime(obj.GetType().GetProperty(propiedad).GetValue(obj, null).ToString()).ToShortDateString();
                }
                else if (obj.GetType().GetProperty(propiedad).PropertyType.FullName.IndexOf("Int") != -1 || obj.GetType().GetProperty(propiedad).PropertyType.FullName.IndexOf("float") != -1 || obj.GetType().GetProperty(propiedad).PropertyType.FullName.IndexOf("decimal") != -1)
                {
                    var properties1 = obj.GetType().GetProperty(propiedad);
                    var atributos1 = VelleLio.Base.View.JsonManager.ExtraerAtributo(properties1);

                    // Part [0] without '@' prints the raw ToString. With '@', the value and item
                    // [1] go to JsonManager.RellenaCeros.
                    if (atributos1[0].Description.Split('|')[0].IndexOf('@') != -1)
                    {
                        //si tiene la posición 2 es por que es campo de presentación y puede ser texto.
                        if (atributos1[0].Description.Split('|')[0].Split('@').Length >= 3)
                        {
                            // Item [2] as a boolean. When it is false, a value of 0 is shown
                            // empty, while any other value goes through RellenaCeros as when it is
                            // true.
                            if (Convert.ToBoolean(atributos1[0].Description.Split('|')[0].Split('@')[2])) //Visible
                            {
                                ((TextBox)detail.Controls["control" + cont]).Text = VelleLio.Base.View.JsonManager.RellenaCeros(obj.GetType().GetProperty(propiedad).GetValue(obj, null).ToString(), Convert.ToInt16(atributos1[0].Description.Split('|')[0].Split('@')[1]));
                            }
                            else
                            {
                                // The value must parse as a long here, or Convert throws.
                                if (Convert.ToInt64(obj.GetType().GetProperty(propiedad).GetValue(obj, null).ToString()) == 0)
                                    ((TextBox)detail.Controls["control" + cont]).Text = "";
                                else
                                    ((TextBox)detail.Controls["control" + cont]).Text = VelleLio.Base.View.JsonManager.RellenaCeros(obj.GetType().GetProperty(propiedad).GetValue(obj, null).ToString(), Convert.ToInt16(atributos1[0].Description.Split('|')[0].Split('@')[1]));
                            }
                        }
                        else
                        {
                            ((TextBox)detail.Controls["control" + cont]).Text = VelleLio.Base.View.JsonManager.RellenaCeros(obj.GetType().GetProperty(propiedad).GetValue(obj, null).ToString(), Convert.ToInt16(atributos1[0].Description.Split('|')[0].Split('@')[1]));
                        }
                    }
                    else
                    {
                        ((TextBox)detail.Controls["control" + cont]).Text = obj.GetType().GetProperty(propiedad).GetValue(obj, null).ToString();
                    }
                }
                else if (obj.GetType().GetProperty(propiedad).PropertyType.FullName.IndexOf("Bool") != -1)
                {
                    // Booleans are shown as "Si" or "No".
                    bool flag = Convert.ToBoolean(obj.GetType().GetProperty(propiedad).GetValue(obj, null));
                    if (flag)
                        ((TextBox)detail.Controls["control" + cont]).Text = "Si";
                    else
                        ((TextBox)detail.Controls["control" + cont]).Text = "No";
                }
                else if (obj.GetType().Name == "UsuarioDTO")
                {
                    // UsuarioDTO values are prefixed with their Clave padded to seven digits.
                    // Example: Clave 42 and value "Ana" give "0000042 Ana".
                    int clave = Convert.ToInt32(obj.GetType().GetProperty("Clave").GetValue(obj, null));
                    ((TextBox)detail.Controls["control" + cont]).Text = clave.ToString("0000000") + " " + obj.GetType().GetProperty(propiedad).GetValue(obj, null).ToString();
                }
                else
                    ((TextBox)detail.Controls["control" + cont]).Text = obj.GetType().GetProperty(propiedad).GetValue(obj, null).ToString();
            }
            else
                ((TextBox)detail.Controls["control" + cont]).Text = "";
        }

        /// <summary>
        /// Crea un control.
        /// </summary>
        /// <param name="att1"></param>
        /// <param name="att2"></param>
        /// <param name="iden"></param>
        /// <param name="x"></param>
        /// <param name="entidad"></param>
        private void CrearControl(DescriptionAttribute att1, DescriptionAttribute att2, int iden, float x, object entidad, int longCampo)
        {
            #region Encabezado

            // Builds one header box and one data box that share column number iden and the same x.
            // Every caller in this class passes the same attribute as att1 and att2.
            TextBox cajaEncabe = new TextBox();
            TextAlignment alineacion = TextAlignment.Left;
            string nombreCampo = att1.Description.Split('|')[0].Split('@')[0].ToString();

            // "Nombre" columns are shifted 0.15 inch right. The shift applies to both boxes but
            // not to the caller's running x.
            if (nombreCampo == "Nombre")
                x += 0.15f;

            cajaEncabe.Name = "cajaEncabezado" + iden;
            cajaEncabe.Location = new PointF(x, 0.00f);
            cajaEncabe.Visible = true;

            bool flagEmpresa = false;
            bool flagSucursal = false;
            bool flagClave = false;
            if (nombreCampo == "Emp")
                flagEmpresa = true;
            if (nombreCampo == "Suc")
                flagSucursal = true;
            if (nombreCampo == "Clave")
                flagClave = true;

            // A part [0] without '@' is used whole as the header text.
            if (att1.Description.Split('|')[0].IndexOf('@') == -1)
                cajaEncabe.Text = att1.Description.Split('|')[0].ToString();
            else
            {
                // For these entity names, a "Clave" column is headed with the entity name.
                if (flagClave && (nombreEntidad == "Usuario" || nombreEntidad == "Cliente" || 
                                  nombreEntidad == "Proveedor" || nombreEntidad == "Aspirante" || 
                                  nombreEntidad == "Candidato"))
                    cajaEncabe.Text = nombreEntidad;                    
                else
                {
                    // Part [3] (the path) only exists in four-part descriptions; a two-part one
                    // (RptClaveNombre) takes the default.
                    switch (att1.Description.Split('|').Length > 3 ? att1.Description.Split('|')[3] : "")
                    {
                        // This path gets the header "Colaborador"; any other path shows item [0].
                        case "Colaborador.Colaboradores.Persona.Nombres":
                            cajaEncabe.Text = "Colaborador";
                            alineacion = TextAlignment.Left;
                            break;
                        default:
                            cajaEncabe.Text = nombreCampo;
                            break;
                    }
                    
                }
                   
            }

            cajaEncabe.Height = 0.161f;
            // "Emp" and "Suc" are centered and "Clave" is right-aligned. The data box gets the
            // same alignment.
            if (flagSucursal || flagEmpresa)
                alineacion = TextAlignment.Center;
            if (flagClave)
                alineacion = TextAlignment.Right;
            cajaEncabe.Alignment = alineacion;
            cajaEncabe.Style = "font-size: 8pt; font-family: Arial; font-weight: bold;text-decoration: underline;";
            // Three characters are added to the header length. Example: "Clave" gives 8*0.5/7 ≈
            // 0.571 inch.
            cajaEncabe.Width = CalculaTamanoCampo(cajaEncabe.Text.Length + 3);

            groupHeader1.Controls.Add(cajaEncabe);

            #endregion

            #region Caja de texto

            TextBox dato = new TextBox();
            // FetchData finds this box by this name, so iden must follow the same order there.
            dato.Name = "control" + iden;

            dato.Location = new PointF(x, 0.00f);
            dato.Visible = true;
            dato.Height = 0.13f;

            alinea = "";

            // A sixth '@' item "R" right-aligns the data; the fifth is the field length.
            if (att1.Description.Split('|')[0].Split('@').Length > 5)
                alinea = att1.Description.Split('|')[0].Split('@')[5].ToString() == "R" ? ";text-align:right" : "";

            dato.Style = "font-size: 8pt; font-family: Arial" + alinea;
            
            // Five or more '@' items take the width from the fifth, the length every caller moves x
            // by. Otherwise the width comes from part [1] after '|'.
            if (att1.Description.Split('|')[0].Split('@').Length > 4)
                dato.Width = CalculaTamanoCampo(Convert.ToInt32(att1.Description.Split('|')[0].Split('@')[4]));
            else
                dato.Width = CalculaTamanoCampo(Convert.ToInt16(att2.Description.Split('|')[1]));

            // Only the first column sets this, since every x is at least 0.50 and so non-zero
            // after the first.
            if (xDesc == 0)
                xDesc = x;

            dato.Alignment = alineacion;
            detail.Controls.Add(dato);

            #endregion
        }

        #region Código Generado Por ActiveReports DotNet
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        /// <summary>
        /// Declares the sections in header, detail, footer order and subscribes the two handlers
        /// that build and fill the columns. The header repeats on each page even with no detail.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(rptBase));
            this.detail = new DataDynamics.ActiveReports.Detail();
            this.groupHeader1 = new DataDynamics.ActiveReports.GroupHeader();
            this.groupFooter1 = new DataDynamics.ActiveReports.GroupFooter();
            this.line7 = new DataDynamics.ActiveReports.Line();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // detail
            // 
            this.detail.ColumnSpacing = 0F;
            this.detail.Height = 0F;
            this.detail.KeepTogether = true;
            this.detail.Name = "detail";
            // 
            // groupHeader1
            // 
            this.groupHeader1.Height = 0.02083334F;
            this.groupHeader1.Name = "groupHeader1";
            this.groupHeader1.RepeatStyle = DataDynamics.ActiveReports.RepeatStyle.OnPageIncludeNoDetail;
            // 
            // groupFooter1
            // 
            this.groupFooter1.Controls.AddRange(new DataDynamics.ActiveReports.ARControl[] {
            this.line7});
            this.groupFooter1.Height = 0.01041667F;
            this.groupFooter1.Name = "groupFooter1";
            // 
            // line7
            // 
            this.line7.Height = 0F;
            this.line7.Left = 0F;
            this.line7.LineWeight = 1F;
            this.line7.Name = "line7";
            this.line7.Top = 0F;
            this.line7.Width = 10.802F;
            this.line7.X1 = 0F;
            this.line7.X2 = 10.802F;
            this.line7.Y1 = 0F;
            this.line7.Y2 = 0F;
            // 
            // rptBase
            //             
            this.MasterReport = false;
            this.PageSettings.PaperHeight = 11F;
            this.PageSettings.PaperWidth = 8.5F;
            this.PrintWidth = 8.06F;
            this.Sections.Add(this.groupHeader1);
            this.Sections.Add(this.detail);
            this.Sections.Add(this.groupFooter1);
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-style: normal; text-decoration: none; font-weight: normal; fo" +
                        "nt-size: 10pt; color: Black", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 16pt; font-weight: bold", "Heading1", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Times New Roman; font-size: 14pt; font-weight: bold; font-style: ital" +
                        "ic", "Heading2", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 13pt; font-weight: bold", "Heading3", "Normal"));
            this.FetchData += new DataDynamics.ActiveReports.ActiveReport.FetchEventHandler(this.rptBase_FetchData);
            this.ReportStart += new System.EventHandler(this.rptBase_ReportStart);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
        #endregion
    }
}
