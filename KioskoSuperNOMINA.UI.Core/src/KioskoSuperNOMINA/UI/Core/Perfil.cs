/*
 * Models a user profile: identifiers and a level, a list of PerfilMenu entries, and a large set of
 * Boolean flags, several strings and one decimal limit. Every property stores its value and passes
 * its name to RaisePropertyChange, with no validation or cross-checks between members. The
 * constructor only makes sure that Menus starts as an empty list, and ListaPerfil gathers profiles
 * in an ObservableCollection.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Collections.Generic;

namespace KioskoSuperNOMINA.UI.Core
{
    public class Perfil : PropertyChange
    {
        private Int32 _id;
        private Int32 _clave;
        private String _nombre;
        private Int32 _nivel;
        /// <summary>
        /// Every Boolean field in this class defaults to false, so a new Perfil has all flags off
        /// until set.
        /// </summary>
        private Boolean _otrasOpciones;
        private Boolean _bloquearFolio;
        private Boolean _modificaUltimoFolioEmitido;
        private Boolean _imprimirComprobantes;
        /// <summary>
        /// Typed as the IList interface, so any list implementation can be assigned; the
        /// constructor fills it with a List&lt;PerfilMenu&gt;.
        /// </summary>
        private IList<PerfilMenu> _menus;
        /// <summary>
        /// The string fields default to null, not empty; this class stores them as plain text
        /// without parsing or validating them.
        /// </summary>
        private String _tiposComprobantes;
        private String _tiposComprobantesCompra;
        private String _tiposConceptosInventarios;
        private String _seriesVenta;
        private String _seriesCompra;
        private Boolean _consolidarInformacion;
        private Boolean _bloquearTotales;
        private Boolean _noActualizarOpcionesCredito;
        private Boolean _permiteImprimirComprobantesCXC;
        private Boolean _aplicarAjustesInventarioFisico;
        private Boolean _noUsarCosto;
        private Boolean _noColsultarArticuloPorSucursal;
        private Boolean _solicitarSucursalAfectaInventarioEnFacturas;
        private Boolean _accesoCRM;
        private Boolean _noPermiteCambiarEstadoCorteCaja;
        /// <summary>
        /// Decimal that defaults to 0 and is stored exactly as assigned; no multiplication by a
        /// thousand or other scaling happens in this class.
        /// </summary>
        private Decimal _limiteEnMilesCompra;
        private Boolean _noAfectaListaPrecio;
        private Boolean _activarPrecioFijoArticulo;
        private Boolean _activarPoliticaDescuento;
        private Boolean _verPedidosFacturasPorVencerVigencia;
        private Boolean _aplicaComisionVenta;
        #region Perfil

        /// <summary>
        /// Id, Clave and Nivel are Int32 values that default to 0 on a new profile.
        /// </summary>
        public Int32 Id
        {
            get { return this._id; }
            set { this._id = value; RaisePropertyChange("Id"); }
        }

        public Int32 Clave
        {
            get { return this._clave; }
            set { this._clave = value; RaisePropertyChange("Clave"); }
        }

        public String Nombre
        {
            get { return this._nombre; }
            set { this._nombre = value; RaisePropertyChange("Nombre"); }
        }

        /// <summary>
        /// Plain integer; its setter enforces no range.
        /// </summary>
        public Int32 Nivel
        {
            get { return this._nivel; }
            set { this._nivel = value; RaisePropertyChange("Nivel"); }
        }

        /// <summary>
        /// Replacing the list raises "Menus"; edits to the List&lt;PerfilMenu&gt; created by the
        /// constructor do not pass through this setter, and List&lt;T&gt; raises no change events
        /// of its own.
        /// </summary>
        public IList<PerfilMenu> Menus
        {
            get { return this._menus; }
            set { this._menus = value; RaisePropertyChange("Menus"); }
        }

        public Boolean SolicitarSucursalAfectaInventarioEnFacturas
        {
            get { return this._solicitarSucursalAfectaInventarioEnFacturas; }
            set { this._solicitarSucursalAfectaInventarioEnFacturas = value; RaisePropertyChange("SolicitarSucursalAfectaInventarioEnFacturas"); }
        }

        public Boolean AccesoCRM
        {
            get { return this._accesoCRM; }
            set { this._accesoCRM = value; RaisePropertyChange("AccesoCRM"); }
        }

        public Boolean OtrasOpciones
        {
            get { return this._otrasOpciones; }
            set { this._otrasOpciones = value; RaisePropertyChange("OtrasOpciones"); }
        }

        public Boolean BloquearFolio
        {
            get { return this._bloquearFolio; }
            set { this._bloquearFolio = value; RaisePropertyChange("BloquearFolio"); }
        }

        public Boolean ModificaUltimoFolioEmitido
        {
            get { return this._modificaUltimoFolioEmitido; }
            set { this._modificaUltimoFolioEmitido = value; RaisePropertyChange("ModificaUltimoFolioEmitido"); }
        }

        public Boolean ImprimirComprobantes
        {
            get { return this._imprimirComprobantes; }
            set { this._imprimirComprobantes = value; RaisePropertyChange("ImprimirComprobantes"); }
        }

        /// <summary>
        /// TiposComprobantes, TiposConceptosInventarios, SeriesVenta, SeriesCompra and
        /// TiposComprobantesCompra keep raw text; this class does no splitting or checking of it.
        /// </summary>
        public String TiposComprobantes
        {
            get { return this._tiposComprobantes; }
            set { this._tiposComprobantes = value; RaisePropertyChange("TiposComprobantes"); }
        }

        public String TiposConceptosInventarios
        {
            get { return this._tiposConceptosInventarios; }
            set { this._tiposConceptosInventarios = value; RaisePropertyChange("TiposConceptosInventarios"); }
        }

        public String SeriesVenta
        {
            get { return this._seriesVenta; }
            set { this._seriesVenta = value; RaisePropertyChange("SeriesVenta"); }
        }

        public String SeriesCompra
        {
            get { return this._seriesCompra; }
            set { this._seriesCompra = value; RaisePropertyChange("SeriesCompra"); }
        }

        public String TiposComprobantesCompra
        {
            get { return this._tiposComprobantesCompra; }
            set { this._tiposComprobantesCompra = value; RaisePropertyChange("TiposComprobantesCompra"); }
        }
        /// <summary>
        /// Each flag reads and writes only its own field; setting one never changes another.
        /// </summary>
        public Boolean ConsolidarInformacion
        {
            get { return this._consolidarInformacion; }
            set { this._consolidarInformacion = value; RaisePropertyChange("ConsolidarInformacion"); }
        }

        public Boolean BloquearTotales
        {
            get { return this._bloquearTotales; }
            set { this._bloquearTotales = value; RaisePropertyChange("BloquearTotales"); }
        }

        public Boolean NoActualizarOpcionesCredito
        {
            get { return this._noActualizarOpcionesCredito; }
            set { this._noActualizarOpcionesCredito = value; RaisePropertyChange("NoActualizarOpcionesCredito"); }
        }

        public Boolean PermiteImprimirComprobantesCXC
        {
            get { return this._permiteImprimirComprobantesCXC; }
            set { this._permiteImprimirComprobantesCXC = value; RaisePropertyChange("PermiteImprimirComprobantesCXC"); }
        }

        public Boolean AplicarAjustesInventarioFisico
        {
            get { return this._aplicarAjustesInventarioFisico; }
            set { this._aplicarAjustesInventarioFisico = value; RaisePropertyChange("AplicarAjustesInventarioFisico"); }
        }
        public Boolean NoUsarCosto
        {
            get { return this._noUsarCosto; }
            set { this._noUsarCosto = value; RaisePropertyChange("NoUsarCosto"); }
        }
        public Boolean NoColsultarArticuloPorSucursal
        {
            get { return this._noColsultarArticuloPorSucursal; }
            set { this._noColsultarArticuloPorSucursal = value; RaisePropertyChange("NoColsultarArticuloPorSucursal"); }
        }
        public Boolean NoPermiteCambiarEstadoCorteCaja
        {
            get { return this._noPermiteCambiarEstadoCorteCaja; }
            set { this._noPermiteCambiarEstadoCorteCaja = value; RaisePropertyChange("NoPermiteCambiarEstadoCorteCaja"); }
        }

        /// <summary>
        /// The setter accepts any decimal, including negative values; nothing here rejects them.
        /// </summary>
        public Decimal LimiteEnMilesCompra
        {
            get { return this._limiteEnMilesCompra; }
            set { this._limiteEnMilesCompra = value; RaisePropertyChange("LimiteEnMilesCompra"); }
        }

        public Boolean NoAfectaListaPrecio
        {
            get { return this._noAfectaListaPrecio; }
            set { this._noAfectaListaPrecio = value; RaisePropertyChange("NoAfectaListaPrecio"); }
        }

        public Boolean ActivarPrecioFijoArticulo
        {
            get { return this._activarPrecioFijoArticulo; }
            set { this._activarPrecioFijoArticulo = value; RaisePropertyChange("ActivarPrecioFijoArticulo"); }
        }

        public Boolean ActivarPoliticaDescuento
        {
            get { return this._activarPoliticaDescuento; }
            set { this._activarPoliticaDescuento = value; RaisePropertyChange("ActivarPoliticaDescuento"); }
        }

        public Boolean VerPedidosFacturasPorVencerVigencia
        {
            get { return this._verPedidosFacturasPorVencerVigencia; }
            set { this._verPedidosFacturasPorVencerVigencia = value; RaisePropertyChange("VerPedidosFacturasPorVencerVigencia"); }
        }

        public Boolean AplicaComisionVenta
        {
            get { return this._aplicaComisionVenta; }
            set { this._aplicaComisionVenta = value; RaisePropertyChange("AplicaComisionVenta"); }
        }
        #endregion
        /// <summary>
        /// Menus is still null when this runs because its field has no initializer, so the check
        /// always passes and each new profile gets its own empty List&lt;PerfilMenu&gt;; the
        /// assignment also calls RaisePropertyChange with "Menus" during construction.
        /// </summary>
        public Perfil()
        {
            if (Menus == null)
            {
                Menus = new List<PerfilMenu>();
            }
        }
    }
    /// <summary>
    /// Empty ObservableCollection subclass giving profiles a named list type with add and remove
    /// notifications.
    /// </summary>
    public class ListaPerfil : System.Collections.ObjectModel.ObservableCollection<Perfil>
    {

    }
}
