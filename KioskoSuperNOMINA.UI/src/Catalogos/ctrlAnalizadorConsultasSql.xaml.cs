/*
 * Lets the user write or load SQL text, send it to a server endpoint to run or syntax-check, and
 * show the reply in a grid. Activar must run first: it stores the connection fields and fills both
 * combos, and those fields plus usarConexionActual go with every request. Choosing a template
 * writes SQL into txtConsulta, often with a "[NombreTabla]" placeholder that choosing a table then
 * replaces. Replies are pipe-separated: two parts give a message in a one-column grid, while
 * longer replies carry "_sep_"-separated JSON rows in part 1 and comma-separated column names in
 * part 2, which define a dynamic row type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using VelleLio.Silverlight.Base;
using VelleLio.Silverlight.Controls;
using VelleLio.Silverlight.Controls.Core;

namespace KioskoSuperNOMINA.UI.Catalogos
{
    public partial class ctrlAnalizadorConsultasSql
    {
        private IList<System.IO.Stream> _fileDownUpLoad = new List<System.IO.Stream>();
        /// <summary>
        /// Defaults to true and is sent as "utilizarConexionActual" in both the table-list request
        /// and every execute or syntax request.
        /// </summary>
        private bool usarConexionActual = true;

        public ctrlAnalizadorConsultasSql()
        {
            InitializeComponent();

            Loaded += ctrlAnalizadorConsultasSql_Loaded;
            btnCargar.Click += btnCargar_Click;
            // Only the button-up handler below exports; the press itself is marked handled.
            btnExportar.MouseLeftButtonDown += (s, a) =>
                                               	{
                                               		a.Handled = true;
                                               	};
            btnExportar.MouseLeftButtonUp += (s, a) =>
                                             {
                                                 // The export name is the table combo's text, or the
                                                 // fixed fallback name when that text is null or
                                                 // empty.
                                                 string nombreExportar = !string.IsNullOrEmpty(cboTablas.Text) ? cboTablas.Text : "AnalizadorConsultaResultado";

                                                 // Nothing is exported until the grid has a data
                                                 // source; after any result LimpiarGrid has set it,
                                                 // even if only to an empty list.
                                                 if (gridResult.FuenteDatos != null)
                                                     gridResult.Exportar(nombreExportar);
                                             };
        }

        [CategoryAttribute("Propiedades NORTEVA")]
        public bool UsarConexionActual
        {
            get { return usarConexionActual; }
            set { usarConexionActual = value; }
        }

        /// <summary>
        /// Only one .sql file may be chosen, and its whole content replaces the current query text.
        /// </summary>
        void btnCargar_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Multiselect = false;
            dlg.Filter = "Archivos SQL|*.sql";

            if ((bool) dlg.ShowDialog())
            {
                using (System.IO.StreamReader reader = dlg.File.OpenText())
                    txtConsulta.Text = reader.ReadToEnd();
            }
        }

        void ctrlAnalizadorConsultasSql_Loaded(object sender, RoutedEventArgs e)
        {
            cboConsultas.Foco(1000);
        }

        private void cboConsultas_ElementoSeleccionado(object sender, EventArgs e)
        {
            string cSql = string.Empty;
            int opcion = 0;

            // When the selected item's runtime type is plain Object, opcion stays 0 and the
            // default case below clears the query text.
            if (cboConsultas.SelectedItem.GetType().Name != "Object")
                opcion = ((ConsultaGenerica)cboConsultas.SelectedItem).Id;

            // The cases match the Ids created in LLenarComboConsultas. For example, Id 3 writes
            // "select * from [NombreTabla]" and moves focus to the table combo so the placeholder
            // can be filled.
            switch (opcion)
            {
                case 1:
                    cSql = @"select valor as version from tblConfiguracionGlobal where campo ='version'";
                    break;
                case 2:
                    cSql = @"update tblConfiguracionGlobal
set valor = 'NuevaVersion' 
where campo = 'Version'";
                    break;
                case 3:
                    cSql = @"select * from [NombreTabla]";
                    cboTablas.Foco(100);
                    break;
                case 4:
                    cSql = @"update [NombreTabla]
 set [campo] = [valor]";
                    break;
                case 5:
                    cSql = @"insert into [NombreTabla](campos) values(valores)";
                    break;
                case 6:
                    cSql = @"delete [NombreTabla]";
                    break;
                default:
                    break;
            }
            txtConsulta.Text = cSql;
        }

        private void cboTablas_ElementoSeleccionado(object sender, EventArgs e)
        {
            if (cboTablas.SelectedItem != null)
            {
                string nombreTabla = (cboTablas.SelectedItem as ConsultaGenerica).Nombre;
                // Every literal "[NombreTabla]" is replaced, so template 3 with table "Clientes"
                // becomes "select * from Clientes"; once replaced, choosing another table changes
                // nothing.
                txtConsulta.Text = txtConsulta.Text.Replace("[NombreTabla]", nombreTabla);
                txtConsulta.Foco(0);
            }
        }

        private void btnEjecutar_Click(object sender, RoutedEventArgs e)
        {
            // EjecutarComandos turns this name into the URI "Utilerias/EjecutarConsultaSqlSL".
            EjecutarComandos("EjecutarConsultaSqlSL");
        }

        private void btnSintaxis_Click(object sender, RoutedEventArgs e)
        {
            // Syntax checks use the same request path; only the endpoint name and the reply
            // handling differ.
            EjecutarComandos("VerificarSintaxisSL");
        }

        /// <summary>
        /// The six Ids here must match the switch cases in cboConsultas_ElementoSeleccionado.
        /// </summary>
        private void LLenarComboConsultas()
        {
            var lstItems = new ListaConsultaGenerica();
            lstItems.Add(new ConsultaGenerica() { Id = 1, Nombre = "Seleccionar la versión de la base de datos" });
            lstItems.Add(new ConsultaGenerica() { Id = 2, Nombre = "Cambiar version de la BD" });
            lstItems.Add(new ConsultaGenerica() { Id = 3, Nombre = "Seleccionar datos de una tabla" });
            lstItems.Add(new ConsultaGenerica() { Id = 4, Nombre = "Actualizar tabla" });
            lstItems.Add(new ConsultaGenerica() { Id = 5, Nombre = "Insertar datos en una tabla" });
            lstItems.Add(new ConsultaGenerica() { Id = 6, Nombre = "Borrar datos de una tabla" });

            cboConsultas.ItemsSource = lstItems;
        }

        /// <summary>
        /// The reply is JSON for a ListaConsultaGenerica; each item's Nombre is what
        /// cboTablas_ElementoSeleccionado puts into the query.
        /// </summary>
        private void LLenarComboTablas()
        {
            new AjaxRequest
                {
                    Uri = "Utilerias/ObtenerListaTablasSqlSL",
                    Params = new Dictionary<string, object>
                                 {
                                     { "utilizarConexionActual", usarConexionActual},
                                     { "usuario", _usuario},
                                     { "contrasena", _contrasena},
                                     { "servidor", _servidor},
                                     { "bd", _basedatos},
                                 },
                    AjaxResponse = (s, a) =>
                    {
                        var lstItems = (ListaConsultaGenerica) JsonManager.ConvertJsonToObject(typeof (ListaConsultaGenerica), a.Result);
                        cboTablas.ItemsSource = lstItems;
                    }
                }.Request();
        }

        /// <summary>
        /// usuario and contrasena arrive Base64-encoded and are stored decoded; servidor and
        /// basedatos are stored as given.
        /// </summary>
        public void Activar(string usuario, string contrasena, string servidor, string basedatos)
        {
            _usuario = Security.Base64Decode(usuario);
            _contrasena = Security.Base64Decode(contrasena);
            _servidor = servidor;
            _basedatos = basedatos;

            LLenarComboConsultas();
            LLenarComboTablas();
        }

        /// <summary>
        /// Clears all four connection fields to empty strings, then fills both combos like the
        /// other overload.
        /// </summary>
        public void Activar()
        {
            _usuario = "";
            _contrasena = "";
            _servidor = "";
            _basedatos = "";

            LLenarComboConsultas();
            LLenarComboTablas();
        }

        private string _usuario;
        private string _contrasena;
        private string _servidor;
        private string _basedatos;

        /// <summary>
        /// The busy indicator set here is cleared only by CrearResultado or CrearResultadoConsulta.
        /// The query text is sent Base64-encoded and strConexion is always empty.
        /// </summary>
        private void EjecutarComandos(string tipo)
        {
            busyIndicator.IsBusy = true;

            new AjaxRequest
                {
                    Uri = string.Format("Utilerias/{0}", tipo),
                    Params = new Dictionary<string, object>
                                 {
                                     { "utilizarConexionActual", usarConexionActual},
                                     { "usuario", _usuario},
                                     { "contrasena", _contrasena},
                                     { "servidor", _servidor},
                                     { "bd", _basedatos},
                                     { "sqlText", Security.Base64Encode(txtConsulta.Text)},
                                     { "strConexion", ""},
                                 },
                    AjaxResponse = (s, a) =>
                    {
                        // A syntax check always shows part 1 of the reply as a message, whatever
                        // the part count.
                        if(tipo.Equals("VerificarSintaxisSL")) {
                            string mensage = a.Result.Split('|')[1];
                            CrearResultado(mensage);
                            return;
                        }

                        // Example: "x|Correcto" has two parts and shows "Correcto";
                        // "x|{...}_sep_{...}|Id,Nombre" has three, so part 2 gives the columns and
                        // part 1 the rows.
                        if (a.Result.Split('|').Length.Equals(2))
                        {
                            string mensaje = a.Result.Split('|')[1];
                            CrearResultado(mensaje);
                        }
                        else
                        {
                            string campos = a.Result.Split('|')[2];
                            string datos = a.Result.Split('|')[1];
                            CrearResultadoConsulta(campos, datos);
                        }
                    }
                }.Request();
        }

        

        /// <summary>
        /// Resets the data source and empties the columns, creating the column list when it is null
        /// so later Add calls have a list.
        /// </summary>
        private void LimpiarGrid() {
            gridResult.FuenteDatos = new List<object>();

            if (gridResult.Columnas != null)
                gridResult.Columnas.Clear();
            else
                gridResult.Columnas = new ListaColumnaGrid();
        }

        private void CrearResultado(string mensage){
            LimpiarGrid();
            var lista = new ListaConsultaGenerica {new ConsultaGenerica {Nombre = mensage}};

            // LimpiarGrid has just emptied the columns, so the single "Resultado" column, mapped
            // to Nombre, is added at the grid width minus 10.
            if (gridResult.Columnas.Count.Equals(0))
                gridResult.Columnas.Add(CrearColumnaGrid("Resultado", "Nombre", gridResult.ActualWidth - 10));
            
            gridResult.FuenteDatos = lista;
            busyIndicator.IsBusy = false;
        }

        /// <summary>
        /// Columns default to 90 wide, have left-aligned headers and cannot be sorted.
        /// </summary>
        private ColumnaGrid CrearColumnaGrid(string _encabezado, string _propiedadMapeo, double widthColumna = 90)
        {
           return new ColumnaGrid
                         {
                             Encabezado = _encabezado,
                             PropiedadMapeo = _propiedadMapeo,
                             Width = widthColumna,
                             AlineacionEncabezado = TextAlignment.Left,
                             EsOrdenable = false
                         };
        }

        private void CrearResultadoConsulta(string columnas, string datos) {
            try
            {
                LimpiarGrid();
                // Empty names, such as the one after a trailing comma, get no column but still go
                // to CrearClaseDinamica below.
                var campos = columnas.Split(',');

                foreach (var item in campos)
                {
                    // A lone field, or "Nombre," (two entries, the second empty), gets the grid
                    // width minus 10; any other layout gets 90 per column.
                    if(item != "")
                        gridResult.Columnas.Add(CrearColumnaGrid(item, item, campos.Length == 1 || (campos.Length == 2 && campos[1] == "") ? gridResult.ActualWidth - 10 : 90));
                }
                
                // Each row's JSON is deserialized into the Type returned here, built from the name
                // "Resultado", every split entry and typeof(string).
                Type tipoClase = Evaluador.CrearClaseDinamica("Resultado", campos, typeof (string));

                // Empty pieces between separators are dropped, so the count matches the non-empty
                // rows; 1234 rows shows as "1,234" under a culture that groups with commas.
                string[] datosInfo = datos.Split(new[]{"_sep_"}, StringSplitOptions.RemoveEmptyEntries);

                lblTotalRegistros.Text = string.Format("Total Registros: {0}", datosInfo.Length.ToString("#,##0"));

                IList<object> lstDatos = new List<object>();
                foreach (var item in datosInfo)
                {
                    if(!string.IsNullOrEmpty(item))
                        lstDatos.Add(JsonManager.ConvertJsonToObject(tipoClase, item));
                }

                gridResult.FuenteDatos = lstDatos;

                            // With at least one row and two or more columns, the last grid column
                            // is removed.
                            if (lstDatos.Count > 0 && gridResult.Columnas.Count > 1)
                    gridResult.Columnas.RemoveAt(gridResult.Columnas.Count - 1);

                busyIndicator.IsBusy = false;
            }
            catch (Exception e)
            {
                // Any failure while building the result clears the busy indicator and shows the
                // exception message.
                busyIndicator.IsBusy = false;
                CajaAlerta.Mostrar(e.Message);
            }
        }

        private void txtConsulta_CajaTexto_TextChanged(object sender, EventArgs e)
        {
            // The text tested is sender.ToString(), not txtConsulta.Text; both action buttons are
            // enabled only when it is non-empty.
            var texto = sender.ToString();
            if (!string.IsNullOrEmpty(texto))
            {
                btnEjecutar.IsEnabled = true;
                btnSintaxis.IsEnabled = true;
            }
            else
            {
                btnEjecutar.IsEnabled = false;
                btnSintaxis.IsEnabled = false;
            }
        }
    }
}
