/*
 * Lets the user pick a year and asks the server to cancel vacations for that period. On first load
 * a busy indicator stays on while the historic years are fetched, added to the year combo, and the
 * current year is preselected. The save button then posts the selected year with the signed-in
 * user's id. Both server calls are asynchronous, and their results are handled in callbacks.
 */
using System;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using VelleLio.Silverlight.Base;
using VelleLio.Silverlight.Controls;
using KioskoSuperNOMINA.UI.Home;

namespace KioskoSuperNOMINA.UI.Configuracion
{
    public partial class CancelarVacaciones : PaginaBase
    {
        /// <summary>
        /// Set after the first Loaded event runs, so a later Loaded event does not fetch the years
        /// again or add duplicate combo items.
        /// </summary>
        bool _loaded;
        int idUsuario;

        public CancelarVacaciones(Principal principal)
        {
            InitializeComponent();
            _loaded = false;
            this.btnGuardar.Boton_Click += new EventHandler(metodoCalcular);
            this.cboAnio.restablecerLista();
            Loaded += new RoutedEventHandler(iniciodeAnio_Loaded);
            // Kept here so the save request can send it without holding on to the Principal.
            this.idUsuario = principal.Usuario.Id;
        }

        /// <summary>
        /// Creates the combo's item list on first use, then appends an entry whose Id is the
        /// numeric key and whose three text fields all hold the same label, e.g. Id 2024 with label
        /// "2024".
        /// </summary>
        private void AgregarItemCombo(ComboText cbo, int id, string nombre)
        {
            if(cbo.ItemsSource == null)
            {
                cbo.ItemsSource = new VelleLio.Silverlight.Controls.Core.ListaConsultaGenerica();
            }

            ((VelleLio.Silverlight.Controls.Core.ListaConsultaGenerica)cbo.ItemsSource).Add(new VelleLio.Silverlight.Controls.Core.ConsultaGenerica
            {
                Id = id,
                Clave = nombre,
                Nombre = nombre,
                ClaveNombre = nombre
            }) ;
        }

        private void iniciodeAnio_Loaded(object sender, RoutedEventArgs e)
        {
            if(_loaded == false)
            {
                this.busy_cancelarvacaciones.Focus();
                this.busy_cancelarvacaciones.IsBusy = true;

                this.fillAnios();
                _loaded = true;
            }
        }
        private void fillAnios()
        {
            new AjaxRequest()
            {
                Uri = "Configuracion/ObtenerAniosHistorico",
                Params = new System.Collections.Generic.Dictionary<string, object>(),
                AjaxResponse = delegate(object sss, UploadStringCompletedEventArgs aaa)
                {
                    // The response body is read as a JSON array of integers, one per year.
                    var res = (System.Collections.Generic.List<int>)JsonManager.ConvertJsonToObject(typeof(System.Collections.Generic.List<int>), aaa.Result);

                    foreach(var rec in res)
                    {
                        this.AgregarItemCombo(this.cboAnio, rec, rec.ToString());
                    }
                    
                    //Seleccionar año actual
                    this.cboAnio.SelectedId = DateTime.Now.Year;
                    // The indicator is cleared only inside this callback, so it stays on until the
                    // year list has arrived.
                    this.busy_cancelarvacaciones.IsBusy = false;
                },
            }.Request();
        }

        private void metodoCalcular(object sender, EventArgs e)
        {
            new AjaxRequest()
            {
                Uri = "Configuracion/CancelarVacacionesNuevoAnio",
                Params = new System.Collections.Generic.Dictionary<string, object>
                {
                    {"periodo",this.cboAnio.SelectedId},
                    {"IdUsuario",this.idUsuario}
                },
                AjaxResponse = delegate(object ss, UploadStringCompletedEventArgs aa)
                {
                    // Success is recognised only by this exact literal text. Any other reply,
                    // including an error body, shows no message.
                    if (aa.Result == "{success:true}")
                    {
                        CajaAlerta.Mostrar("El proceso finalizó exitosamente.", enumTipoAlerta.Informativa);
                    }
                },
            }.Request();
        }
    }
}
