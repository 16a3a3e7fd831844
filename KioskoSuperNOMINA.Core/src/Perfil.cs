/*
 * Describes one Perfil: its identity (Id, Clave, Nombre, Nivel), its PerfilMenu list, a set of
 * bool switches, string settings for types and series, a decimal LimiteEnMilesCompra and four HTML
 * strings. Properties marked [DataMember] pass through DataContractSerializer in alphabetical
 * order, whatever their declaration order. The four Reporte properties and the four HTML
 * properties carry no [DataMember], so they stay on the local object. Each Reporte property turns
 * its bool into Si or No text on every read and discards anything written to it.
 */
#region

using System.Collections.Generic;
using System.Runtime.Serialization;

#endregion

namespace KioskoSuperNOMINA.Core
{
    [DataContract]
    public class Perfil
    {
        /// <summary>
        /// Every bool switch starts false, Nivel and LimiteEnMilesCompra start at 0, and every
        /// string and the Menus list start null, so a freshly built Perfil has every switch off
        /// until it is assigned.
        /// </summary>
        private int _id;
        private int _clave;
        private string _nombre;
        private int _nivel;
        private bool _otrasOpciones;
        private bool _bloquearFolio;
        private bool _modificaUltimoFolioEmitido;
        private bool _imprimirComprobantes;
        /// <summary>
        /// The Menus getter returns the very list that was assigned, so adding to or removing from
        /// it changes this Perfil's menu set directly.
        /// </summary>
        private IList<PerfilMenu> _menus;
        /// <summary>
        /// These five settings are single strings rather than lists, so any separation of several
        /// values inside them is left to the code that reads and writes them.
        /// </summary>
        private string _tiposComprobantes;
        private string _tiposComprobantesCompra;
        private string _tiposConceptosInventarios;
        private string _seriesVenta;
        private string _seriesCompra;
        private bool _consolidarInformacion;
        private bool _bloquearTotales;
        private bool _noActualizarOpcionesCredito;
        private bool _permiteImprimirComprobantesCXC;
        private bool _aplicarAjustesInventarioFisico;
        private bool _noUsarCosto;
        private bool _noColsultarArticuloPorSucursal;
        private bool _solicitarSucursalAfectaInventarioEnFacturas;
        private bool _accesoCRM;
        private bool _noPermiteCambiarEstadoCorteCaja;
        /// <summary>
        /// This is the only decimal setting; decimal keeps a value such as 2.5 exact.
        /// </summary>
        private decimal _limiteEnMilesCompra;
        private bool _noAfectaListaPrecio;
        private bool _activarPrecioFijoArticulo;
        private bool _activarPoliticaDescuento;
        private bool _verPedidosFacturasPorVencerVigencia;
        /// <summary>
        /// The four HTML strings have no [DataMember] property, so a Perfil passed through
        /// DataContractSerializer arrives with all four null.
        /// </summary>
        private string _menuHTML;
        private string _subMenuHTML;
        private string _mantenimientoHTML;
        private string _consultaHTML;
        private bool _aplicaComisionVenta;

        [DataMember]
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [DataMember]
        public int Clave
        {
            get { return _clave; }
            set { _clave = value; }
        }

        [DataMember]
        public string Nombre
        {
            get { return _nombre; }
            set { _nombre = value; }
        }

        [DataMember]
        public int Nivel
        {
            get { return _nivel; }
            set { _nivel = value; }
        }

        [DataMember]
        public IList<PerfilMenu> Menus
        {
            get { return _menus; }
            set { _menus = value; }
        }

        /// <summary>
        /// Declared out of field order, which has no effect on the wire, because
        /// DataContractSerializer orders members without an Order value alphabetically.
        /// </summary>
        [DataMember]
        public bool SolicitarSucursalAfectaInventarioEnFacturas
        {
            get { return _solicitarSucursalAfectaInventarioEnFacturas; }
            set { _solicitarSucursalAfectaInventarioEnFacturas = value; }
        }

        [DataMember]
        public bool OtrasOpciones
        {
            get { return _otrasOpciones; }
            set { _otrasOpciones = value; }
        }

        [DataMember]
        public bool ModificaUltimoFolioEmitido
        {
            get { return _modificaUltimoFolioEmitido; }
            set { _modificaUltimoFolioEmitido = value; }
        }

        [DataMember]
        public bool BloquearFolio
        {
            get { return _bloquearFolio; }
            set { _bloquearFolio = value; }
        }

        [DataMember]
        public bool ImprimirComprobantes
        {
            get { return _imprimirComprobantes; }
            set { _imprimirComprobantes = value; }
        }

        [DataMember]
        public string TiposConceptosInventarios
        {
            get { return _tiposConceptosInventarios; }
            set { _tiposConceptosInventarios = value; }
        }

        [DataMember]
        public string SeriesVenta
        {
            get { return _seriesVenta; }
            set { _seriesVenta = value; }
        }

        [DataMember]
        public string SeriesCompra
        {
            get { return _seriesCompra; }
            set { _seriesCompra = value; }
        }

        [DataMember]
        public string TiposComprobantesCompra
        {
            get { return _tiposComprobantesCompra; }
            set { _tiposComprobantesCompra = value; }
        }

        [DataMember]
        public string TiposComprobantes
        {
            get { return _tiposComprobantes; }
            set { _tiposComprobantes = value; }
        }

        [DataMember]
        public bool ConsolidarInformacion
        {
            get { return _consolidarInformacion; }
            set { _consolidarInformacion = value; }
        }

        [DataMember]
        public bool BloquearTotales
        {
            get { return _bloquearTotales; }
            set { _bloquearTotales = value; }
        }

        [DataMember]
        public bool NoActualizarOpcionesCredito
        {
            get { return _noActualizarOpcionesCredito; }
            set { _noActualizarOpcionesCredito = value; }
        }

        [DataMember]
        public bool PermiteImprimirComprobantesCXC
        {
            get { return _permiteImprimirComprobantesCXC; }
            set { _permiteImprimirComprobantesCXC = value; }
        }

        [DataMember]
        public bool AplicarAjustesInventarioFisico
        {
            get { return _aplicarAjustesInventarioFisico; }
            set { _aplicarAjustesInventarioFisico = value; }
        }

        [DataMember]
        public bool NoUsarCosto
        {
            get { return _noUsarCosto; }
            set { _noUsarCosto = value; }
        }

        [DataMember]
        public bool NoColsultarArticuloPorSucursal
        {
            get { return _noColsultarArticuloPorSucursal; }
            set { _noColsultarArticuloPorSucursal = value; }
        }

        [DataMember]
        public bool NoPermiteCambiarEstadoCorteCaja
        {
            get { return _noPermiteCambiarEstadoCorteCaja; }
            set { _noPermiteCambiarEstadoCorteCaja = value; }
        }

        /// <summary>
        /// Serialized as a decimal, so a stored 0 cannot be told apart from a value that was never
        /// set.
        /// </summary>
        [DataMember]
        public decimal LimiteEnMilesCompra
        {
            get { return _limiteEnMilesCompra; }
            set { _limiteEnMilesCompra = value; }
        }

        [DataMember]
        public bool NoAfectaListaPrecio
        {
            get { return _noAfectaListaPrecio; }
            set { _noAfectaListaPrecio = value; }
        }

        [DataMember]
        public bool ActivarPrecioFijoArticulo
        {
            get { return _activarPrecioFijoArticulo; }
            set { _activarPrecioFijoArticulo = value; }
        }

        [DataMember]
        public bool ActivarPoliticaDescuento
        {
            get { return _activarPoliticaDescuento; }
            set { _activarPoliticaDescuento = value; }
        }

        [DataMember]
        public bool VerPedidosFacturasPorVencerVigencia
        {
            get { return _verPedidosFacturasPorVencerVigencia; }
            set { _verPedidosFacturasPorVencerVigencia = value; }
        }

        [DataMember]
        public bool AccesoCRM
        {
            get { return _accesoCRM; }
            set { _accesoCRM = value; }
        }


        /// <summary>
        /// Derived display text: it reads OtrasOpciones on every get and returns No for false and
        /// Si for true, so it always matches the flag.
        /// </summary>
        public string OtrasOpcionesReporte
        {
            get
            {
                // The empty-string start value is always replaced by one of the two branches, so
                // the getter never returns an empty string.
                var render = "";
                if (!OtrasOpciones)
                    render = "No";
                else
                    render = "Si";
                return render;
            }
            // The empty setter accepts and discards any value, so assigning this property leaves
            // OtrasOpciones unchanged; change the bool itself instead.
            set { }
        }

        /// <summary>
        /// Same rule for ImprimirComprobantes: true gives Si, and false, the default, gives No.
        /// </summary>
        public string ImprimirComprobantesReporte
        {
            get
            {
                var render = "";
                if (!ImprimirComprobantes)
                    render = "No";
                else
                    render = "Si";
                return render;
            }
            // Writes are ignored here as well.
            set { }
        }

        /// <summary>
        /// Mirrors BloquearFolio as Si or No; a fresh Perfil reports No.
        /// </summary>
        public string BloquearFolioReporte
        {
            get
            {
                var render = "";
                if (!BloquearFolio)
                    render = "No";
                else
                    render = "Si";
                return render;
            }
            set { }
        }

        /// <summary>
        /// Mirrors ModificaUltimoFolioEmitido as Si or No; assignments through its empty setter
        /// have no effect.
        /// </summary>
        public string ModificaUltimoFolioEmitidoReporte
        {
            get
            {
                var render = "";
                if (!ModificaUltimoFolioEmitido)
                    render = "No";
                else
                    render = "Si";
                return render;
            }
            set { }
        }

        /// <summary>
        /// Plain local storage for HTML text; nothing in this class builds it from Menus, so it has
        /// to be set separately.
        /// </summary>
        public string MenuHTML
        {
            get { return _menuHTML; }
            set { _menuHTML = value; }
        }

        public string SubMenuHTML
        {
            get { return _subMenuHTML; }
            set { _subMenuHTML = value; }
        }

        public string MantenimientoHTML
        {
            get { return _mantenimientoHTML; }
            set { _mantenimientoHTML = value; }
        }

        /// <summary>
        /// ConsultaHTML, like the other three HTML strings, is left out of serialization.
        /// </summary>
        public string ConsultaHTML
        {
            get { return _consultaHTML; }
            set { _consultaHTML = value; }
        }

        /// <summary>
        /// Declared after the non-serialized members, but it is [DataMember], so it still passes
        /// through DataContractSerializer.
        /// </summary>
        [DataMember]
        public bool AplicaComisionVenta
        {
            get { return _aplicaComisionVenta; }
            set { _aplicaComisionVenta = value; }
        }
    }
}
