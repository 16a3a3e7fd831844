/*
 * Manages the country catalogue in a popup with an editable grid. On load it configures the
 * toolbar, wires the handlers and fetches the country list from "Control/ComboTextPaisesSL". A
 * delete from the grid calls the server and then reloads the list, reselecting the same row
 * position. Exit first posts the whole grid list to the server. Once that returns, if a
 * ctrlDireccion was supplied, it reloads that control's countries, closes, and focuses the given
 * ComboText. Clicking a hyperlink cell opens a states popup, but only for countries that already
 * have an Id.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using VelleLio.Silverlight.Base;
using VelleLio.Silverlight.Controls;
using VelleLio.Silverlight.Controls.Core;
using KioskoSuperNOMINA.UI;

namespace KioskoSuperNOMINA.UI.Catalagos
{
    public partial class ctrlPaises : Popup
    {
        /// <summary>
        /// May be null, in which case exit just closes the popup without reloading countries or
        /// refocusing _paises.
        /// </summary>
        private ctrlDireccion _direccion;
        /// <summary>
        /// Only used when _direccion is set, to receive focus after the popup closes.
        /// </summary>
        private ComboText _paises;

        public ctrlPaises(ctrlDireccion direccion, ComboText paises)
        {
            InitializeComponent();

            _direccion = direccion;
            _paises = paises;

            // Tells the grid which entity type a captured row is and which list type holds them.
            gridPaises.TipoEntidadCaptura = typeof(Pais);
            gridPaises.TipoEntidadCapturaLista = typeof(ListaPais);

            Loaded += new RoutedEventHandler(ctrlPaises_Loaded);
        }

        void ctrlPaises_Loaded(object sender, RoutedEventArgs e)
        {
            barra.MostrarBoton(enumTipoBoton.Exportar, false);

            barra.MostrarBoton(enumTipoBoton.Nuevo, true);
            barra.MostrarBoton(enumTipoBoton.Eliminar, true);
            barra.MostrarBoton(enumTipoBoton.Salir, true);
            barra.MostrarBoton(enumTipoBoton.Imprimir, true);
            barra.MostrarBoton(enumTipoBoton.Guardar, true);

            barra.btnSalir_onClick += new EventHandler(barra_btnSalir_onClick);
            barra.btnEliminar_onClick += new EventHandler(barra_btnEliminar_onClick);
            barra.btnNuevo_onClickNormal += new EventHandler(barra_btnNuevo_onClick);
            barra.btnImprimir_onClick += new EventHandler(barra_btnImprimir_onClick);

            // The first load asks for row 1 to be selected once the data arrives.
            ObtenerListaPaises(1);

            gridPaises.HipervinculoCeldaClic += new EventHandler(gridPaises_HipervinculoCeldaClic);
            // The handler receives the removed Pais as sender.
            gridPaises.DespuesEliminarRegistro += new EventHandler(gridPaises_EliminarRegistro);
        }

        void gridPaises_EliminarRegistro(object sender, EventArgs e)
        {
            EliminarPais(((Pais)sender).Id);
        }

        /// <summary>
        /// With a null index the list is reloaded and no row is selected.
        /// </summary>
        void ObtenerListaPaises(int? indiceSeleccionar = null)
        {
            new AjaxRequest
            {
                Uri = "Control/ComboTextPaisesSL",
                AjaxResponse = (s, a) =>
                {
                    ListaPais listaPaises = JsonManager.ConvertJsonToObject(typeof(ListaPais), a.Result) as ListaPais;
                    gridPaises.FuenteDatos = listaPaises;

                    // The row selection runs once, 150 ms after the data source is assigned.
                    Tools.TimerUnaSolaVez(150, (ss, aa) =>
                    {
                        if (indiceSeleccionar != null)
                            gridPaises.SeleccionarRenglon((int)indiceSeleccionar, false, false, false, false, true);
                    });

                    // One element is left out of the displayed count, e.g. a list of 11 shows
                    // "Registros: 10".
                    txtRegistros.Text = string.Format("Registros: {0}", listaPaises.Count - 1);
                }
            }.Request(busyIndicator);
        }

        void barra_btnImprimir_onClick(object sender, EventArgs e)
        {
            Imprimir();
        }

        void Imprimir()
        {
            // Sends no parameters; once the server answers, the report viewer is opened.
            new AjaxRequest
            {
                Uri = "Control/GuardarParametrosPaises",
                AjaxResponse = (s, a) =>
                {
                    Tools.AbrirVisualizadorReporte(true);
                }
            }.Request(busyIndicator);
        }

        void barra_btnNuevo_onClick(object sender, EventArgs e)
        {
            // Ignored while the grid is in edit mode.
            if (gridPaises.EsEdicion || gridPaises.EsEdicion)
                return;

            // The sender, converted to bool, picks between two insert modes. In the true mode,
            // ProponerUltimoRenglon is turned off only for the insertion and then restored. In the
            // false mode, it is left on and the insert is requested with true.
            if (Convert.ToBoolean(sender))
            {
                gridPaises.ProponerUltimoRenglon = false;

                // A selected index above zero inserts at the position before it, e.g. selected row
                // 3 inserts at 2. Otherwise editing starts at the position equal to the record
                // total.
                if (gridPaises.IndiceSeleccionado > 0)
                {
                    gridPaises.InsertarRegistro(gridPaises.IndiceSeleccionado - 1, false);
                }
                else
                    gridPaises.IniciarEdicion(gridPaises.ObtenerTotalRegistros());

                gridPaises.ProponerUltimoRenglon = true;
            }
            else
            {
                gridPaises.ProponerUltimoRenglon = true;

                if (gridPaises.IndiceSeleccionado > 0)
                    gridPaises.InsertarRegistro(gridPaises.IndiceSeleccionado - 1, true);
                else
                    gridPaises.IniciarEdicion(gridPaises.ObtenerTotalRegistros());
            }
        }

        void barra_btnEliminar_onClick(object sender, EventArgs e)
        {
            // A negative index means no row is selected.
            if (gridPaises.IndiceSeleccionado < 0)
            {
                CajaAlerta.Mostrar("Debe seleccionar un País", enumTipoAlerta.Peligro);
            }
            else if (gridPaises.IndiceSeleccionado != gridPaises.ObtenerTotalRegistros())
            {
                gridPaises.EliminarRenglon(gridPaises.IndiceSeleccionado - 1);
            }
        }

        void EliminarPais(int idPais)
        {
            // Captured before the request so the reload reselects the same position after the row
            // is gone.
            int indiceEliminar = gridPaises.IndiceSeleccionado;

            // Ids of zero or less skip the server call and the reload.
            if (idPais > 0)
            {
                new AjaxRequest
                {
                    Uri = "Control/EliminarPais",
                    Params = new Dictionary<string, object>
                        {
                            {"pais", idPais}
                        },
                    AjaxResponse = (s, a) =>
                    {
                        ObtenerListaPaises(indiceEliminar);
                    }
                }.Request(busyIndicator);
            }
        }

        void barra_btnSalir_onClick(object sender, EventArgs e)
        {
            GuardarActualizar();
        }

        void GuardarActualizar()
        {
            // Drops the grid's inserted row before reading the data, so it is not part of the list
            // that is sent.
            gridPaises.EliminarRenglonInsertado();

            ListaPais listaPaisus = gridPaises.ObtenerListaDatos();

            // The whole list is serialized and sent as "Paises". The reply is not inspected; any
            // response leads to SalirCatalogo.
            new AjaxRequest
            {
                Uri = "Control/GuardarActualizarPaisSL",
                Params = new Dictionary<string, object>
                        {
                            {"Paises", JsonManager.ConvertObjectToJSON(listaPaisus)}
                        },
                AjaxResponse = (s, a) =>
                {
                    SalirCatalogo();
                }
            }.Request(busyIndicator);
        }

        void SalirCatalogo()
        {
            if (_direccion != null)
            {
                // Closing waits until the address control has reloaded its countries. The combo is
                // focused once, 400 ms after closing.
                _direccion.CargarPaises((s, a) => 
                {
                    Close();

                    Tools.TimerUnaSolaVez(400, (sender, args) => 
                    {
                       _paises.Foco();
                    });
                });                
            }
            else
                Close();
        }

        void gridPaises_HipervinculoCeldaClic(object sender, EventArgs e)
        {
            if (gridPaises.IndiceSeleccionado < 0)
            {
                CajaAlerta.Mostrar("Debe seleccionar un País", enumTipoAlerta.Peligro);
            }
            else
            {
                // The sender is an object array whose first element is the clicked row index.
                int indiceSeleccionado = (int)((object[])sender)[0];
                gridPaises.SeleccionarRenglon(indiceSeleccionado, false, false, false, false, true);

                Pais pais = (Pais)gridPaises.ItemSeleccionado;

                // An Id of 0 means the country has not been saved yet, so no states popup is
                // opened.
                if (pais.Id.Equals(0))
                {
                    CajaAlerta.Mostrar("Para poder dar de alta estados, debe de grabar los registros.", enumTipoAlerta.Peligro);
                }
                else
                    new ctrlEstados(pais.Id, pais.Nombre).Show();
            }
        }
    }
}
