/*
 * A popup catalogue for the states of one country, kept in the editable grid gridEstados and
 * driven by the toolbar barra. Once loaded, it fetches the country's states from the server into
 * the grid. Deletes, made from the toolbar or the grid, are sent one at a time, and each is
 * followed by a full reload. Pressing exit posts the whole grid list to the server and closes only
 * after that reply. If it was opened from an address control, it first has that control reload the
 * country's states and then moves focus to the states combo.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using VelleLio.Silverlight.Base;
using VelleLio.Silverlight.Controls;
using VelleLio.Silverlight.Controls.Core;

namespace KioskoSuperNOMINA.UI.Catalagos
{
    public partial class ctrlEstados : VelleLio.Silverlight.Controls.Popup
    {
        #region Constructor(es)

        /// <summary>
        /// Optional caller; when set, closing waits for it to reload the country's states, and the
        /// combo is then focused.
        /// </summary>
        private ctrlDireccion _direccion;
        private int _idPais;
        private string _nombrePais;

        /// <summary>
        /// Combo that gets focus after the popup closes; it is used only when _direccion is not
        /// null.
        /// </summary>
        private ComboText _comboEstados;

        /// <summary>
        /// Every argument has a default, so idPais 0 and an empty country name are passed to the
        /// server calls unchanged.
        /// </summary>
        public ctrlEstados(int idPais = 0, string nombrePais = "", ComboText estado = null, ctrlDireccion direccion = null)
        {
            InitializeComponent();

            this._comboEstados = estado;
            this._idPais = idPais;
            this._nombrePais = nombrePais;
            this._direccion = direccion;

            // The handlers below cast grid items and the delete sender to this same Estado type,
            // so the grid must be set to capture it.
            gridEstados.TipoEntidadCaptura = typeof(VelleLio.Silverlight.Controls.Core.Estado);

            // Toolbar wiring and the first data request are deferred to the Loaded handler.
            this.Loaded += new RoutedEventHandler(ctrlEstados_Loaded);
        }

        #endregion Constructor(es)

        #region Métodos

        /// <summary>
        /// Evento para pagina completamente cargada
        /// </summary>
        private void ctrlEstados_Loaded(object sender, RoutedEventArgs e)
        {
            // Export is the only toolbar button hidden; the other five listed are shown.
            barra.MostrarBoton(enumTipoBoton.eExportar, false);
            barra.MostrarBoton(enumTipoBoton.eSalir, true);
            barra.MostrarBoton(enumTipoBoton.eEliminar, true);
            barra.MostrarBoton(enumTipoBoton.eImprimir, true);
            barra.MostrarBoton(enumTipoBoton.eNuevo, true);
            barra.MostrarBoton(enumTipoBoton.eSeleccionar, true);
            barra.btnSalir_onClick += new EventHandler(barra_btnSalir_onClick);
            barra.btnEliminar_onClick += new EventHandler(barra_btnEliminar_onClick);
            // The new-row handler is attached to the Normal variant of the event and casts its
            // sender to bool.
            barra.btnNuevo_onClickNormal += new EventHandler(barra_btnNuevo_onClick);
            barra.btnImprimir_onClick += new EventHandler(barra_btnImprimir_onClick);

            // Appends the country name to the existing label, e.g. label "Estados" and name
            // "Chile" give "Estados Chile"; with the default empty name a trailing space is left.
            FSEstados.Etiqueta = string.Format("{0} {1}", FSEstados.Etiqueta, this._nombrePais);

            ObtenerListaEstados();
            // Subscribed after the first request is started; the grid raises this once a row has
            // been removed on its side.
            gridEstados.DespuesEliminarRegistro += new EventHandler(gridEstados_EliminarRegistro);
        }

        /// <summary>
        /// Evento para cuando se elimina un registro
        /// </summary>
        private void gridEstados_EliminarRegistro(object sender, EventArgs e)
        {
            // The sender is the removed Estado itself, so its Id goes straight to the server
            // delete.
            EliminarEstado(((VelleLio.Silverlight.Controls.Core.Estado)sender).Id);
        }

        /// <summary>
        /// Método para obtener la lista de estados 
        /// </summary>
        private void ObtenerListaEstados()
        {
            //  Realizar llamada al Controlador
            AjaxRequest r = new AjaxRequest
            {
                Uri = "Control/ComboTextEstadosSL",
                Params = new System.Collections.Generic.Dictionary<string, object>()
                {
                    {"pais", this._idPais}
                },
                AjaxResponse = (s, a) =>
                {
                    // The JSON reply is deserialized into ListaEstado; its Count feeds the record
                    // counter and the list becomes the grid source.
                    ListaEstado listaSolicitudes = JsonManager.ConvertJsonToObject(typeof(ListaEstado), a.Result) as ListaEstado;

                    //  Acutualizar información en la barra de registros
                    this.txtRegistros.Text = string.Format("Registros: {0}", listaSolicitudes.Count);

                    //  Asignar colección al DataGrid
                    this.gridEstados.FuenteDatos = listaSolicitudes;

                    // Runs after every load, including the reloads that follow a delete.
                    this.gridEstados.SeleccionarRenglon(1);
                }
            };
            // Passing busyIndicator ties the indicator to this pending request.
            r.Request(busyIndicator);
        }

        private void barra_btnImprimir_onClick(object sender, EventArgs e)
        {
            this.Imprimir();
        }

        /// <summary>
        /// Sends the country under the key "idPais" (the other calls use "pais"), and opens the
        /// report viewer only when the server replies.
        /// </summary>
        private void Imprimir()
        {
            AjaxRequest r = new AjaxRequest
            {
                Uri = "Control/GuardarParametrosEstados",
                Params = new System.Collections.Generic.Dictionary<string, object>()
                {
                    {"idPais", _idPais}
                },
                AjaxResponse = (s, a) =>
                {
                    Tools.AbrirVisualizadorReporte(true);                                       
                }
            };
            r.Request(busyIndicator);
        }

        /// <summary>
        /// Sender carries the menu choice as a bool: true inserts at the end, false at the
        /// beginning. Nothing happens while the grid is already editing. With a selected index
        /// above 0, the row goes at that index minus one, e.g. index 3 gives InsertarRegistro(2,
        /// ...). Otherwise editing starts at the total count, past the last row.
        /// </summary>
        private void barra_btnNuevo_onClick(object sender, EventArgs e)
        {
            //  Verificar parámetro de selección
            if (!gridEstados.EsEdicion)
            {
                //  Verificar la opción del menú para añadir reglones al comienzo o al final de la colección
                if ((bool)sender)    //  En caso de insertar al final, hacer la inserción de forma tradicional.
                {
                    // Turned off only for the insert-at-end branch and set back to true right
                    // after, so the grid's default stays true.
                    gridEstados.ProponerUltimoRenglon = false;

                    if (gridEstados.IndiceSeleccionado > 0)
                        gridEstados.InsertarRegistro(gridEstados.IndiceSeleccionado - 1, false, null);
                    else
                        gridEstados.IniciarEdicion(gridEstados.ObtenerTotalRegistros());

                    gridEstados.ProponerUltimoRenglon = true;
                }
                else //  En caso de querer insertar al comienzo, hacerlo de forma alterna, insertando el renglón en la posición temporal (-1),
                //  haciendo la captura, y moviéndolo al primer lugar de la colección.
                {
                    gridEstados.ProponerUltimoRenglon = true; 
                    
                    if (gridEstados.IndiceSeleccionado > 0)
                        gridEstados.InsertarRegistro(gridEstados.IndiceSeleccionado - 1, true, null);
                    else
                        gridEstados.IniciarEdicion(gridEstados.ObtenerTotalRegistros());
                }
            }
        }

        private void barra_btnEliminar_onClick(object sender, EventArgs e)
        {
            //  Avisar en caso de no seleccionar un estado
            if (gridEstados.IndiceSeleccionado < 0)
            {
                CajaAlerta.Mostrar("Debe seleccionar un Estado", enumTipoAlerta.eAdvertencia);
                return;
            }
            EliminarEstado(((VelleLio.Silverlight.Controls.Core.Estado)this.gridEstados.ItemSeleccionado).Id);
        }

        /// <summary>
        /// Ids of zero or below are ignored: no request is sent and the list is not reloaded.
        /// </summary>
        private void EliminarEstado(int idEstado)
        {
            if (idEstado > 0)
            {
                AjaxRequest r = new AjaxRequest
                {
                    Uri = "Control/EliminarEstado",
                    Params = new System.Collections.Generic.Dictionary<string, object>()
                    {
                        {"pais", this._idPais},
                        {"estado", idEstado}
                    },
                    AjaxResponse = (s, a) =>
                    {
                        // Reloads the whole list from the server rather than patching the grid.
                        ObtenerListaEstados();
                    }
                };
                r.Request(busyIndicator);
            }
        }

        void barra_btnSalir_onClick(object sender, EventArgs e)
        {
            // Exit always saves first; the popup is closed only from the save reply.
            GuardarActualizar();
        }

        private void GuardarActualizar()
        {
            ListaEstado listaActualizar = new ListaEstado();

            //  Eliminar renglón insertado en caso de que se haya activado
            gridEstados.EliminarRenglonInsertado();

            // The full grid contents are sent, not only changed rows, and they are serialized to
            // JSON together with the country id.
            foreach (VelleLio.Silverlight.Controls.Core.Estado Estado in gridEstados.ObtenerListaDatos())
            {
                listaActualizar.Add(Estado);
            }

            AjaxRequest r = new AjaxRequest()
            {
                Uri = "Control/GuardarActualizarEstadoSL",
                Params = new System.Collections.Generic.Dictionary<string, object>()
                {
                    {"estados", JsonManager.ConvertObjectToJSON(listaActualizar)},
                    {"pais", _idPais}
                },
                AjaxResponse = (s, a) =>
                {
                    // Leaving the catalogue depends on the save reply; if no reply comes, the
                    // popup stays open.
                    SalirCatalogo();
                }
            };
            r.Request(busyIndicator);
        }

        private void SalirCatalogo()
        {
            if (this._direccion != null)
            {
                // The close and the focus change happen in this callback, after the address
                // control has reloaded its states.
                this._direccion.CargarEstadosPorPais(this._idPais, (s,a) =>
                {
                    this.Close();
                    // Focus is moved through a one-shot 400 ms timer rather than right after
                    // Close.
                    Tools.TimerUnaSolaVez(400, (sender, args) => { _comboEstados.Foco(); });
                });    
            }
            else
            {
                this.Close();
            }
        }
        #endregion Métodos
    }
}
