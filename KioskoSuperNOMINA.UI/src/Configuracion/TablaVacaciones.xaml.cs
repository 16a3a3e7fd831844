using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using KioskoSuperNOMINA.UI.Core;
using KioskoSuperNOMINA.UI.Servicios;
using VelleLio.Silverlight.Base;
using VelleLio.Silverlight.Controls;


namespace KioskoSuperNOMINA.UI.Configuracion
{
    public partial class TablaVacaciones : PaginaBase
    {

        private bool _loaded;
        private int _idClaseLaboral;
        private bool _imprimiendo = false;
        private bool _guardando = false;

        public ClaseLaboral SolicitudActual
        {
            get { return (ClaseLaboral)LayoutRoot_Fuente.DataContext; }
            set { LayoutRoot_Fuente.DataContext = value; }
        }

        /// <summary>
        /// idClase 0 is later read as clave 1 by LeerDatosClaseLaboral.
        /// </summary>
        public TablaVacaciones(int idClase = 0, bool cambiarEstado = false)
        {
            InitializeComponent();
            _loaded = false;
            _idClaseLaboral = idClase;

            // Cuando los datos sean cargados.
            Loaded += TablaVacaciones_Loaded;

            btnGuardar.Boton_Click += metodoGuardar;
            chkLunes.Click += Dias_Click;
            chkMartes.Click += Dias_Click;
            chkMiercoles.Click += Dias_Click;
            chkJueves.Click += Dias_Click;
            chkViernes.Click += Dias_Click;
            chkSabado.Click += Dias_Click;
            chkDomingo.Click += Dias_Click;
            chkDesc.Click += Dias_Click;
        }

        /// <summary>
        /// The ancestor is looked up again on every access.
        /// </summary>
        private PaginaBase PaginaBase { get { return (PaginaBase)VelleLio.Silverlight.Controls.AdministradorPersistencia.ObtenerPadre(typeof(PaginaBase), this, ""); } }

        // Cuando los datos sean cargados.
        private void TablaVacaciones_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire again when the page re-enters the visual tree. Without this guard,
            // the parent's FormComplete and print handlers would be attached again, and each event
            // would run once per attachment.
            if (!_loaded)
            {
                busy_tablavacaciones.Focus();
                // Only the LeerDatosClaseLaboral callback clears this. Data is read only after the
                // parent's FormComplete, so without a parent PaginaBase nothing loads.
                busy_tablavacaciones.IsBusy = true;

                if (PaginaBase != null)
                {
                    PaginaBase.RequestManager.FormComplete += (s, a) =>
                    {
                        LeerDatosClaseLaboral();
                    };

                    PaginaBase.EsCatalogo = false;
                    PaginaBase.ObtenerBarraBotones().Visibility = Visibility.Collapsed;

                    PaginaBase.btnImprimir_onClick += (s, a) =>
                    {
                        MetodoImprimir();
                    };

                } //     if (PaginaBase != null)

                _loaded = true;

            } //if (!_loaded)
        }

        /// <summary>
        /// Dias holds fixed 10-character slots, of which the first 9 characters are shown. Column 1
        /// starts at offset 0, column 2 at 200 and column 3 at 400, one slot per year as
        /// ClaseLaboral.DiasVAC reads them. For example, i=3 gives j=20, which reads characters
        /// 20-28, 220-228 and 420-428 under keys 3, 23 and 43. Dias must be at least 399 characters
        /// long, or Substring throws; third-column slots past its end are shown blank.
        /// </summary>
        private void cargarTabla(string Dias)
        {
            List<ConsultaGenerica> items = new List<ConsultaGenerica>();
            List<ConsultaGenerica> items2 = new List<ConsultaGenerica>();
            List<ConsultaGenerica> items3 = new List<ConsultaGenerica>();
            string columna1 = "";
            string columna2 = "";
            string columna3 = "";
            int j = 0;

            for (int i = 1; i < 21; i++)
            {
                columna1 = Dias.Substring(j, 9);
                columna2 = Dias.Substring(j + 200, 9);
                columna3 = Dias.Length >= j + 409 ? Dias.Substring(j + 400, 9) : "";

                items.Add(new ConsultaGenerica { Clave = i.ToString(), Nombre = columna1 });
                items2.Add(new ConsultaGenerica { Clave = (i + 20).ToString(), Nombre = columna2 });
                items3.Add(new ConsultaGenerica { Clave = (i + 40).ToString(), Nombre = columna3 });

                j = j + 10;
            }
            gridVacaciones.FuenteDatos = items;
            gridVacaciones2.FuenteDatos = items2;
            gridVacaciones3.FuenteDatos = items3;
        }

        private void LeerDatosClaseLaboral()
        {
            int val = _idClaseLaboral;
            // Zero is never sent to the service; it falls back to clave 1.
            if (val == 0)
            { val = 1; }
            ServiciosClaseLaboral.BuscarClaseLaboralPorClave(val, (s, a) =>
            {
                ClaseLaboral resultados = (ClaseLaboral)s;

                SolicitudActual = resultados;
                CboClave.Text = resultados.Clave.ToString();
                    //Se desmarcan los checks
                    chkDesc.IsChecked = false;
                    chkLunes.IsChecked = false;
                    chkMartes.IsChecked = false;
                    chkMiercoles.IsChecked = false;
                    chkJueves.IsChecked = false;
                    chkViernes.IsChecked = false;
                    chkSabado.IsChecked = false;
                    chkDomingo.IsChecked = false;

                    // Opciones is 8 characters: position 0 is the shared-rest flag, and positions
                    // 1-7 are Monday to Sunday as "S"/"N". It is built the same way in
                    // ActualizaPropiedad.
                    if (resultados.Opciones != null)
                    {
                        //Se obtienen los dias de descanso
                        //Se debe validar que el campo opciones tenga los 8 carácteres
                        if (resultados.Opciones.Length == 8)
                        {
                            //Si el día de descanso es para todos a la vez, se habilita la opción de días descanso
                            if (resultados.Opciones.Substring(0, 1) == "S")
                            {
                                HabilitarCheck(true);
                                chkDesc.IsChecked = resultados.Opciones.Substring(0, 1) == "S" ? true : false;
                                chkLunes.IsChecked = resultados.Opciones.Substring(1, 1) == "S" ? true : false;
                                chkMartes.IsChecked = resultados.Opciones.Substring(2, 1) == "S" ? true : false;
                                chkMiercoles.IsChecked = resultados.Opciones.Substring(3, 1) == "S" ? true : false;
                                chkJueves.IsChecked = resultados.Opciones.Substring(4, 1) == "S" ? true : false;
                                chkViernes.IsChecked = resultados.Opciones.Substring(5, 1) == "S" ? true : false;
                                chkSabado.IsChecked = resultados.Opciones.Substring(6, 1) == "S" ? true : false;
                                chkDomingo.IsChecked = resultados.Opciones.Substring(7, 1) == "S" ? true : false;
                            }
                            else //Si el día de descanso no es para todos a la vez
                            {
                                HabilitarCheck(false);
                            } //Fin if... else Si el día de descanso es para todos a la vez, se habilita la opción de días descanso

                        } //Fin if (resultados.Opciones.Length == 8) Se debe validar que el campo opciones tenga los 8 carácteres
                    }//Fin if (resultados.Opciones != null)
                    else
                    {HabilitarCheck(false);}

                    string tabla = resultados.Dias;
                    int ti = resultados.Tipo;

                    // A Tipo outside 0-2 leaves the previous class's text in TipoClase.
                    switch (ti)
                    {
                        case 0:
                            TipoClase.Text = "Tipo: Empleado";
                            break;
                        case 1:
                            TipoClase.Text = "Tipo: Sindicalizado";
                            break;
                        case 2:
                            TipoClase.Text = "Tipo: Confianza";
                            break;
                    }

                cargarTabla(tabla);
                busy_tablavacaciones.IsBusy = false;

            });
        }

        private void metodoGuardar(object sender, EventArgs e)
        {
            if (!_guardando)
            {
                //Se serializa el objeto antes de enviarlo al servidor.
                string strJSON = JsonManager.ConvertObjectToJSON(SolicitudActual);

                // This blocks a second save until the server responds. The flag is cleared only in
                // AjaxResponse.
                _guardando = true;
                //Se Ejecuta el metodo con los datos.
                new AjaxRequest()
                {
                    Uri = "Configuracion/GuardarActualizarClaseLaboral",
                    Params = new Dictionary<string, object>
                     {
                         {"objEntity",  Security.Base64Encode(strJSON)}
                     },
                    AjaxResponse = (ss, aa) =>
                    {
                        _guardando = false;
                        // Saving stays disabled until a checkbox click re-enables it.
                        btnGuardar.IsEnabled = false;
                    },
                }.Request(null);

            }//Fin if (!_guardando)
        }

        private void MetodoImprimir()
        {
            if (!_imprimiendo)
            {
                // The flag is cleared before this method returns, so it only blocks re-entry
                // during the call itself.
                _imprimiendo = true;
                //Variables donde se guardaran los filtros y parámetros que seleccione el usuario
                string expresion = string.Empty;
                string extraParam = string.Empty;
                //Se crea la lista donde se agregará la selección del usuario
                IList<object> lstParametros = new List<object>();

                //Se manda llamar la clase donde se guarda la lista de parámetros
                ServiciosImpresionGenerica SIG = new ServiciosImpresionGenerica();
                //Ejecuta el llamado a los filtros de búsqueda de la información
                SIG.ObtenerFiltros(out expresion, out extraParam, "ClaseLaboral", "", "", lstParametros, false, "", "", false, 0);

                //Ejecuta la comanda para grabar los parámetros en la sesión
                SIG.GrabarParametrosCatalago(expresion, extraParam, "Instalación de clases laborales", "",
                                "ClaseLaboral", "Clase laboral", "ClasesLaborales",
                                1,
                                3,
                                "", 0, 0, 0);
                _imprimiendo = false;
            }//Fin if (!_imprimiendo)
        }


        private void CboClave_ComboText_TextChanged(object sender, EventArgs e)
        {
                int clave;
                // Text that is not numeric is ignored and leaves the current class loaded.
                if (CboClave.Text != null && int.TryParse(CboClave.Text, out clave))
                {
                    _idClaseLaboral = clave;
                    LeerDatosClaseLaboral();
                }
        }

        /// <summary>
        /// Al desmarcar o marcar el check para seleccion de dias de descanso para todos a la vez, se lleva a cabo la habilitación o rehabilitación del resto de los check.
        /// </summary>
        private void chkDesc_Click(object sender, EventArgs e)
        {
            btnGuardar.IsEnabled = true;
            // chkDesc also has Dias_Click attached, so Opciones is rebuilt on the same click.
            HabilitarCheck(chkDesc.IsChecked == true);
        }

        /// <summary>
        /// Método para actualizar el campo opciones, el cual esta ligado al datacontext de la página.
        /// </summary>
        private void Dias_Click(object sender, EventArgs e)
        {
            btnGuardar.IsEnabled = true;
            ActualizaPropiedad();
        }

        /// <summary>
        /// Método encargado de actualizar la propiedad opciones del datacontext de la página.
        /// </summary>
        private void ActualizaPropiedad()
        {
            // Disabled day boxes still contribute their checked state. For example, shared rest on
            // Saturday and Sunday gives "SNNNNNSS".
            string opciones = chkDesc.IsChecked == true ? "S" : "N"; //Valor posición 0
            opciones += chkLunes.IsChecked == true ? "S" : "N"; //Valor posición 1
            opciones += chkMartes.IsChecked == true ? "S" : "N"; //Valor posición 2
            opciones += chkMiercoles.IsChecked == true ? "S" : "N"; //Valor posición 3
            opciones += chkJueves.IsChecked == true ? "S" : "N"; //Valor posición 4
            opciones += chkViernes.IsChecked == true ? "S" : "N"; //Valor posición 5
            opciones += chkSabado.IsChecked == true ? "S" : "N"; //Valor posición 6
            opciones += chkDomingo.IsChecked == true ? "S" : "N"; //Valor posición 7
            // This writes to the DataContext object that metodoGuardar serializes.
            SolicitudActual.Opciones = opciones;
        }

        /// <summary>
        /// Método responsable de habilitar o deshabilitar los check de los días para descanso.
        /// </summary>
        private void HabilitarCheck(bool valor)
        {
            // chkDesc is not touched, so it can always turn the day boxes back on.
            chkLunes.IsEnabled = valor;
            chkMartes.IsEnabled = valor;
            chkMiercoles.IsEnabled = valor;
            chkJueves.IsEnabled = valor;
            chkViernes.IsEnabled = valor;
            chkSabado.IsEnabled = valor;
            chkDomingo.IsEnabled = valor;
        }
    }
}
