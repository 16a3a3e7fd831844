/*
 * Holds a user's permission and option flags as a plain object. Most are bools such as the
 * Acceso*, Ver*, Bloquear* and No* switches. The rest are a string of allowed comprobante types,
 * an optional minimum process date, a decimal purchase limit and a CcMD5 string. It does not
 * derive from PropertyChange and raises no notifications when a property changes. Every property
 * is a plain get/set pair over its own private field, with no checks or side effects.
 */
using System;
namespace KioskoSuperNOMINA.UI.Core
{
    public class PermisosUsuario
    {
        private Boolean _verSoloPedidorPorAutorizar;
        private Boolean _verSoloPedidosListos;
        private Boolean _tiposComprobantesCompartidos;
        private String _tiposComprobantesVentasPermisos;
        private Boolean _vioVideoCRM;
        private Boolean _accesoCicloVenta;
        private Boolean _accesoEmbudoVenta;
        private Boolean _accesoMonitorVentas;
        private Boolean _accesoTablero;
        private Boolean _accesoCRM;
        private Boolean _visualizarFacturasPedidosPorVencer;
        private Boolean _esBotonSalir;
        private Boolean _esVendedor;
        private Boolean _permiteImprimirComprobantesCXC;
        private Boolean _noActualizarOpcionesCredito;
        private Boolean _verConfiguracion;
        private DateTime? _fechaMinimaProceso;
        private Boolean _bloquearFolio;
        private Boolean _modificaUltimoFolioEmitido;
        private Boolean _consolidarInformacion;
        private Boolean _bloquearTotales;
        private Boolean _noPermitirModificarEstadoCorteCaja;
        private decimal _limiteEnMilesCompra;
        private Boolean _noAfectaListaPrecio;
        private String _ccMD5;
        private Boolean _imprimirComprobantesImpresos;
        private Boolean _solicitarSucursalAfectaInventarioEnFacturas;

        /// <summary>
        /// A new instance has every bool false, so all flags in this class start off until
        /// something sets them.
        /// </summary>
        public bool VerSoloPedidorPorAutorizar
        {
            get
            {
                return _verSoloPedidorPorAutorizar;
            }
            set
            {
                _verSoloPedidorPorAutorizar = value;
            }
        }

        public bool VerSoloPedidosListos
        {
            get
            {
                return _verSoloPedidosListos;
            }
            set
            {
                _verSoloPedidosListos = value;
            }
        }

        /// <summary>
        /// TiposComprobantesCompartidos is a separate bool, and setting it does not change
        /// TiposComprobantesVentasPermisos.
        /// </summary>
        public bool TiposComprobantesCompartidos
        {
            get
            {
                return _tiposComprobantesCompartidos;
            }
            set
            {
                _tiposComprobantesCompartidos = value;
            }
        }

        /// <summary>
        /// This is stored as one string that nothing in this class splits or parses, and it starts
        /// null.
        /// </summary>
        public string TiposComprobantesVentasPermisos
        {
            get
            {
                return _tiposComprobantesVentasPermisos;
            }
            set
            {
                _tiposComprobantesVentasPermisos = value;
            }
        }

        /// <summary>
        /// VioVideoCRM is stored like the Acceso flags but has no tie to AccesoCRM.
        /// </summary>
        public bool VioVideoCRM
        {
            get
            {
                return _vioVideoCRM;
            }
            set
            {
                _vioVideoCRM = value;
            }
        }

        /// <summary>
        /// AccesoCicloVenta, AccesoEmbudoVenta, AccesoMonitorVentas, AccesoTablero and AccesoCRM
        /// are five independent flags. Setting AccesoCRM does not turn on any of the others.
        /// </summary>
        public bool AccesoCicloVenta
        {
            get
            {
                return _accesoCicloVenta;
            }
            set
            {
                _accesoCicloVenta = value;
            }
        }

        public bool AccesoEmbudoVenta
        {
            get
            {
                return _accesoEmbudoVenta;
            }
            set
            {
                _accesoEmbudoVenta = value;
            }
        }

        public bool AccesoMonitorVentas
        {
            get
            {
                return _accesoMonitorVentas;
            }
            set
            {
                _accesoMonitorVentas = value;
            }
        }

        public bool AccesoTablero
        {
            get
            {
                return _accesoTablero;
            }
            set
            {
                _accesoTablero = value;
            }
        }

        public bool AccesoCRM
        {
            get
            {
                return _accesoCRM;
            }
            set
            {
                _accesoCRM = value;
            }
        }

        public bool VisualizarFacturasPedidosPorVencer
        {
            get
            {
                return _visualizarFacturasPedidosPorVencer;
            }
            set
            {
                _visualizarFacturasPedidosPorVencer = value;
            }
        }

        /// <summary>
        /// EsBotonSalir and EsVendedor are plain bools with no link to each other or to the Acceso
        /// flags.
        /// </summary>
        public bool EsBotonSalir
        {
            get
            {
                return _esBotonSalir;
            }
            set
            {
                _esBotonSalir = value;
            }
        }

        public bool EsVendedor
        {
            get
            {
                return _esVendedor;
            }
            set
            {
                _esVendedor = value;
            }
        }

        public bool PermiteImprimirComprobantesCXC
        {
            get
            {
                return _permiteImprimirComprobantesCXC;
            }
            set
            {
                _permiteImprimirComprobantesCXC = value;
            }
        }

        /// <summary>
        /// NoActualizarOpcionesCredito and the other names phrased as a negative start false like
        /// every bool here, and the class never inverts them.
        /// </summary>
        public bool NoActualizarOpcionesCredito
        {
            get
            {
                return _noActualizarOpcionesCredito;
            }
            set
            {
                _noActualizarOpcionesCredito = value;
            }
        }

        public bool VerConfiguracion
        {
            get
            {
                return _verConfiguracion;
            }
            set
            {
                _verConfiguracion = value;
            }
        }

        /// <summary>
        /// FechaMinimaProceso is nullable and stays null until set. Readers must check HasValue
        /// before using .Value, which throws InvalidOperationException when there is no value.
        /// </summary>
        public DateTime? FechaMinimaProceso
        {
            get
            {
                return _fechaMinimaProceso;
            }
            set
            {
                _fechaMinimaProceso = value;
            }
        }

        /// <summary>
        /// BloquearFolio and ModificaUltimoFolioEmitido are stored independently, and nothing stops
        /// both from being true at once.
        /// </summary>
        public bool BloquearFolio
        {
            get
            {
                return _bloquearFolio;
            }
            set
            {
                _bloquearFolio = value;
            }
        }

        public bool ModificaUltimoFolioEmitido
        {
            get
            {
                return _modificaUltimoFolioEmitido;
            }
            set
            {
                _modificaUltimoFolioEmitido = value;
            }
        }

        /// <summary>
        /// ConsolidarInformacion is one more independent bool and is false on a new instance.
        /// </summary>
        public bool ConsolidarInformacion
        {
            get
            {
                return _consolidarInformacion;
            }
            set
            {
                _consolidarInformacion = value;
            }
        }

        /// <summary>
        /// BloquearTotales, like the other flags, is only stored, and the class enforces nothing
        /// with it.
        /// </summary>
        public bool BloquearTotales
        {
            get
            {
                return _bloquearTotales;
            }
            set
            {
                _bloquearTotales = value;
            }
        }

        /// <summary>
        /// NoPermitirModificarEstadoCorteCaja is stored only, and changing it has no side effect in
        /// this class.
        /// </summary>
        public bool NoPermitirModificarEstadoCorteCaja
        {
            get
            {
                return _noPermitirModificarEstadoCorteCaja;
            }
            set
            {
                _noPermitirModificarEstadoCorteCaja = value;
            }
        }

        /// <summary>
        /// The value is kept exactly as given, with no scaling in this class, so assigning 5 reads
        /// back as 5, not 5000. It starts at 0.
        /// </summary>
        public decimal LimiteEnMilesCompra
        {
            get
            {
                return _limiteEnMilesCompra;
            }
            set
            {
                _limiteEnMilesCompra = value;
            }
        }

        public bool NoAfectaListaPrecio
        {
            get
            {
                return _noAfectaListaPrecio;
            }
            set
            {
                _noAfectaListaPrecio = value;
            }
        }

        /// <summary>
        /// CcMD5 is an opaque string here that the class neither computes, checks nor compares, and
        /// it starts null.
        /// </summary>
        public string CcMD5
        {
            get
            {
                return _ccMD5;
            }
            set
            {
                _ccMD5 = value;
            }
        }

        /// <summary>
        /// ImprimirComprobantesImpresos is a separate flag from PermiteImprimirComprobantesCXC, and
        /// each one is set on its own.
        /// </summary>
        public bool ImprimirComprobantesImpresos
        {
            get
            {
                return _imprimirComprobantesImpresos;
            }
            set
            {
                _imprimirComprobantesImpresos = value;
            }
        }

        /// <summary>
        /// SolicitarSucursalAfectaInventarioEnFacturas is the last of the flags and, like the rest,
        /// starts false.
        /// </summary>
        public bool SolicitarSucursalAfectaInventarioEnFacturas
        {
            get
            {
                return _solicitarSucursalAfectaInventarioEnFacturas;
            }
            set
            {
                _solicitarSucursalAfectaInventarioEnFacturas = value;
            }
        }
    }
}
