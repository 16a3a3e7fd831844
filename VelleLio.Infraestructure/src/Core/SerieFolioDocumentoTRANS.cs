/*
 * Holds the settings of one document series and picks which certificate from the series' history
 * applies on a given day. Each property reads or writes its value directly with no checks, so
 * whatever a caller assigns, null included, is what it reads back. ObtenerCSDVigente is the only
 * method with logic: it filters HistCSD to the entries whose VigDesde–VigHasta range contains the
 * requested day, then returns one of them or null. No call order is required, but a lookup only
 * sees the list that HistCSD holds at the moment it runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace VelleLio.Infraestructure.Core
{
    /// <summary>
    /// Per-series document settings: folio counter, certificate history, print and ticket printer
    /// options, two certificate provider slots, withholdings and authorization data. Fields are
    /// plain storage; no setter validates or links values.
    /// </summary>
    public class SerieFolioDocumentoTRANS
    {
        /// <summary>
        /// Zero until assigned, since it has no initializer and the class never writes it itself.
        /// </summary>
        private int _id;
        /// <summary>
        /// Stored separately from _id, and nothing here keeps the two ints in step.
        /// </summary>
        private int _clave;
        /// <summary>
        /// Null until assigned, like every string field in this class that has no initializer, so
        /// readers comparing series should allow for null.
        /// </summary>
        private string _serie;
        private string _nombre;
        /// <summary>
        /// Kept as one string, and nothing in this class splits or parses its contents.
        /// </summary>
        private string _filtroSucursales;
        private string _filtroTipoDoctos;
        /// <summary>
        /// Holds the same list reference given to HistCSD, not a copy, so entries added to or
        /// removed from that list later are seen by the next ObtenerCSDVigente call.
        /// </summary>
        private IList<CSDTRASN> _histCSD;
        private string _formatoImpresion;
        private string _segundoFormatoImpresion;
        /// <summary>
        /// Independent of _razonesComprobantes, so turning this on neither fills nor checks the
        /// reasons text.
        /// </summary>
        private bool _razonarComprobantes;
        private string _razonesComprobantes;
        private string _razonCliente;
        private string _razonCancelacion;
        /// <summary>
        /// Highest folio issued so far; stored as long so folio numbers are not capped at the int
        /// range.
        /// </summary>
        private long _ultimoFolio;
        /// <summary>
        /// Zero by default, and nothing here rejects zero or negative values.
        /// </summary>
        private int _numeroRegistrosPagina;
        private bool _retenerIVA;
        private bool _retenerISR;
        private bool _cartaPorte;
        /// <summary>
        /// Numeric selector for the first provider slot, starting at zero; this class gives its
        /// values no meaning.
        /// </summary>
        private int _pac;
        private string _usuarioPac;
        private string _usuarioPassPac;
        private bool _imprimirPagare;
        private string _pagare;
        private bool _imprimirObservaciones;
        private string _observaciones;
        private string _cuentaVentasNormales;
        /// <summary>
        /// Stored only: no setter in this class consults it, so every property stays writable while
        /// it is true.
        /// </summary>
        private bool _noPermiteActualizacion;
        /// <summary>
        /// Defaults to false, so printing goes to NombreImpresora unless this is turned on.
        /// </summary>
        private bool _imprimirImpresoraPredeterminada = false;
        /// <summary>
        /// Null until assigned, and an empty name is kept as given.
        /// </summary>
        private string _nombreImpresora;
        private bool _imprimirTiquetera;
        private string _nombreTiquetera;
        /// <summary>
        /// Zero until set; the meaning of each value is decided by the printing code.
        /// </summary>
        private int _tipoTiquetera = 0;
        /// <summary>
        /// Like _noPermiteActualizacion, a stored flag that no code in this class acts on.
        /// </summary>
        private bool _noPermitirEliminarComprobante;

        private bool _UsarDatosPruebaPAC;
        private bool _observacionesComoAddenda;
        private bool _seleccionarFormato;

        /// <summary>
        /// Not tied to either provider slot by any code here; it is read and written on its own.
        /// </summary>
        private string _claveAccesoPac3;

        /// <summary>
        /// One string for all categories, which nothing here splits, trims or checks.
        /// </summary>
        private string _categorias;

        /// <summary>
        /// Flags for which of the two provider slots (Pac/UsuarioPac or Pac2/UsuarioPac2) is
        /// selected; nothing here stops both being true or both false.
        /// </summary>
        private bool _pacUnoSeleccionado;
        private bool _pacDosSeleccionado;

        /// <summary>
        /// Second-slot counterparts of _UsarDatosPruebaPAC, _pac, _usuarioPac and _usuarioPassPac;
        /// each slot's values are stored separately, so changing one slot leaves the other
        /// untouched.
        /// </summary>
        private bool _usarDatosPruebaPAC2;
        private int _pac2;
        private string _usuarioPac2;
        private string _usuarioPassPac2;

        /// <summary>
        /// The purchase-request settings below are three independent values, so enabling this flag
        /// does not require the series or the mail string to be filled.
        /// </summary>
        private bool _generaSolicitudCompra;
        private string _serieSoliciudCompra;
        /// <summary>
        /// One string holding whatever the caller assigns; nothing here splits it into parts.
        /// </summary>
        private string _correosSolicitudCompra;

        private bool _permitirCancelarConRemisiones;

        private string _numeroAutorizacion;
        /// <summary>
        /// Nullable because a series may have no authorization date; callers must check HasValue
        /// before using it.
        /// </summary>
        private DateTime? _fechaAutorizacion;
        private string _leyendaAutorizacion;
        private string _nombreLogotipo;
        private string _nombreLogotipoTiquetera;
        private string _nombreCedula;
        private string _lema;
        private string _comentarioGlobalTicket;
        /// <summary>
        /// False by default, like every bool here without an initializer.
        /// </summary>
        private bool _incluirFoliosTicket;

        /// <summary>
        /// The getter and setter pass the backing field straight through. The same holds for every
        /// property below, so a value read back is always the value last assigned.
        /// </summary>
        public bool PermitirCancelarConRemisiones
        {
            get
            {
                return _permitirCancelarConRemisiones;
            }
            set
            {
                _permitirCancelarConRemisiones = value;
            }
        }

        public bool GeneraSolicitudCompra
        {
            get
            {
                return _generaSolicitudCompra;
            }
            set
            {
                _generaSolicitudCompra = value;
            }
        }

        public string SerieSoliciudCompra
        {
            get
            {
                return _serieSoliciudCompra;
            }
            set
            {
                _serieSoliciudCompra = value;
            }
        }

        public string CorreosSolicitudCompra
        {
            get
            {
                return _correosSolicitudCompra;
            }
            set
            {
                _correosSolicitudCompra = value;
            }
        }
        public string UsuarioPassPac2
        {
            get
            {
                return _usuarioPassPac2;
            }
            set
            {
                _usuarioPassPac2 = value;
            }
        }
        public string UsuarioPac2
        {
            get
            {
                return _usuarioPac2;
            }
            set
            {
                _usuarioPac2 = value;
            }
        }
        public bool UsarDatosPruebaPAC2
        {
            get
            {
                return _usarDatosPruebaPAC2;
            }
            set
            {
                _usarDatosPruebaPAC2 = value;
            }
        }
        /// <summary>
        /// Starts at zero because the field has no initializer, and the class cannot tell that
        /// apart from an assigned zero.
        /// </summary>
        public int Pac2
        {
            get
            {
                return _pac2;
            }
            set
            {
                _pac2 = value;
            }
        }

        /// <summary>
        /// Setting this does not clear PacUnoSeleccionado, so a caller switching slots must set
        /// both flags itself.
        /// </summary>
        public bool PacDosSeleccionado
        {
            get
            {
                return _pacDosSeleccionado;
            }
            set
            {
                _pacDosSeleccionado = value;
            }
        }

        public bool PacUnoSeleccionado
        {
            get
            {
                return _pacUnoSeleccionado;
            }
            set
            {
                _pacUnoSeleccionado = value;
            }
        }
        public string Categorias
        {
            get
            {
                return _categorias;
            }
            set
            {
                _categorias = value;
            }
        }

        public string ClaveAccesoPac3
        {
            get
            {
                return _claveAccesoPac3;
            }
            set
            {
                _claveAccesoPac3 = value;
            }
        }

        /// <summary>
        /// Auto properties, unlike the rest; they default to zero, which callers may need to tell
        /// apart from a real id.
        /// </summary>
        public int IdEmpresa { get; set; }
        public int IdSucursal { get; set; }

        public bool SeleccionarFormato
        {
            get
            {
                return _seleccionarFormato;
            }
            set
            {
                _seleccionarFormato = value;
            }
        }
        public string NombreTiquetera
        {
            get
            {
                return _nombreTiquetera;
            }
            set
            {
                _nombreTiquetera = value;
            }
        }
        /// <summary>
        /// Any int is accepted, negatives included.
        /// </summary>
        public int TipoTiquetera
        {
            get { return _tipoTiquetera; }
            set { _tipoTiquetera = value; }
        }
        public bool ImprimirTiquetera
        {
            get
            {
                return _imprimirTiquetera;
            }
            set
            {
                _imprimirTiquetera = value;
            }
        }
        /// <summary>
        /// Any int is accepted; nothing here checks that it is positive or unique.
        /// </summary>
        public int Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }
        public int Clave
        {
            get
            {
                return _clave;
            }
            set
            {
                _clave = value;
            }
        }
        public string Serie
        {
            get
            {
                return _serie;
            }
            set
            {
                _serie = value;
            }
        }
        public string Nombre
        {
            get
            {
                return _nombre;
            }
            set
            {
                _nombre = value;
            }
        }
        /// <summary>
        /// The setter accepts any long, including values lower than the current one, so nothing
        /// here keeps the counter from going backwards or moves it forward.
        /// </summary>
        public long UltimoFolio
        {
            get
            {
                return _ultimoFolio;
            }
            set
            {
                _ultimoFolio = value;
            }
        }

        /// <summary>
        /// May be null; ObtenerCSDVigente treats null as having no certificates and returns null.
        /// </summary>
        public IList<CSDTRASN> HistCSD
        {
            get
            {
                return _histCSD;
            }
            set
            {
                // Assigning null is allowed and makes later ObtenerCSDVigente calls return null
                // until a list is set again.
                _histCSD = value;
            }
        }
        /// <summary>
        /// Independent of UsarDatosPruebaPAC2, since each slot carries its own flag.
        /// </summary>
        public bool UsarDatosPruebaPAC
        {
            get
            {
                return _UsarDatosPruebaPAC;
            }
            set
            {
                _UsarDatosPruebaPAC = value;
            }
        }

        public int Pac
        {
            get
            {
                return _pac;
            }
            set
            {
                _pac = value;
            }
        }

        public string UsuarioPac
        {
            get
            {
                return _usuarioPac;
            }
            set
            {
                _usuarioPac = value;
            }
        }
        public string UsuarioPassPac
        {
            get
            {
                return _usuarioPassPac;
            }
            set
            {
                _usuarioPassPac = value;
            }
        }

        public string FiltroSucursales
        {
            get
            {
                return _filtroSucursales;
            }
            set
            {
                _filtroSucursales = value;
            }
        }

        public string FiltroTipoDoctos
        {
            get
            {
                return _filtroTipoDoctos;
            }
            set
            {
                _filtroTipoDoctos = value;
            }
        }

        public int NumeroRegistrosPagina
        {
            get
            {
                return _numeroRegistrosPagina;
            }
            set
            {
                _numeroRegistrosPagina = value;
            }
        }
        public string FormatoImpresion
        {
            get
            {
                return _formatoImpresion;
            }
            set
            {
                _formatoImpresion = value;
            }
        }
        /// <summary>
        /// Kept alongside FormatoImpresion; SeleccionarFormato is a separate flag and changes
        /// neither value.
        /// </summary>
        public string SegundoFormatoImpresion
        {
            get { return _segundoFormatoImpresion; }
            set { _segundoFormatoImpresion = value; }
        }
        public bool RazonarComprobantes
        {
            get
            {
                return _razonarComprobantes;
            }
            set
            {
                _razonarComprobantes = value;
            }
        }
        public string NombreImpresora
        {
            get
            {
                return _nombreImpresora;
            }
            set
            {
                _nombreImpresora = value;
            }
        }

        public string RazonesComprobantes
        {
            get
            {
                return _razonesComprobantes;
            }
            set
            {
                _razonesComprobantes = value;
            }
        }

        public bool NoPermiteActualizacion
        {
            get
            {
                return _noPermiteActualizacion;
            }
            set
            {
                _noPermiteActualizacion = value;
            }
        }
        public string RazonCliente
        {
            get
            {
                return _razonCliente;
            }
            set
            {
                _razonCliente = value;
            }
        }
        public string RazonCancelacion
        {
            get
            {
                return _razonCancelacion;
            }
            set
            {
                _razonCancelacion = value;
            }
        }
        public bool RetenerISR
        {
            get
            {
                return _retenerISR;
            }
            set
            {
                _retenerISR = value;
            }
        }
        public bool RetenerIVA
        {
            get
            {
                return _retenerIVA;
            }
            set
            {
                _retenerIVA = value;
            }
        }
        public bool ImprimirPagare
        {
            get
            {
                return _imprimirPagare;
            }
            set
            {
                _imprimirPagare = value;
            }
        }
        public string Pagare
        {
            get
            {
                return _pagare;
            }
            set
            {
                _pagare = value;
            }
        }
        public bool ImprimirObservaciones
        {
            get
            {
                return _imprimirObservaciones;
            }
            set
            {
                _imprimirObservaciones = value;
            }
        }
        public string Observaciones
        {
            get
            {
                return _observaciones;
            }
            set
            {
                _observaciones = value;
            }
        }
        public string CuentaVentasNormales
        {
            get
            {
                return _cuentaVentasNormales;
            }
            set
            {
                _cuentaVentasNormales = value;
            }
        }
        public bool CartaPorte
        {
            get
            {
                return _cartaPorte;
            }
            set
            {
                _cartaPorte = value;
            }
        }
        /// <summary>
        /// Stored apart from NombreImpresora, so turning it on leaves the stored printer name
        /// unchanged.
        /// </summary>
        public bool ImprimirImpresoraPredeterminada
        {
            get { return _imprimirImpresoraPredeterminada; }
            set { _imprimirImpresoraPredeterminada = value; }
        }
        public bool NoPermitirEliminarComprobante
        {
            get
            {
                return _noPermitirEliminarComprobante;
            }
            set
            {
                _noPermitirEliminarComprobante = value;
            }
        }

        public bool ObservacionesComoAddenda
        {
            get
            {
                return _observacionesComoAddenda;
            }
            set
            {
                _observacionesComoAddenda = value;
            }
        }
        public string NumeroAutorizacion
        {
            get { return _numeroAutorizacion; }
            set { _numeroAutorizacion = value; }
        }

        /// <summary>
        /// Assigning null clears the date, and the getter returns the nullable as stored with no
        /// default substituted.
        /// </summary>
        public DateTime? FechaAutorizacion
        {
            get { return _fechaAutorizacion; }
            set { _fechaAutorizacion = value; }
        }

        public string LeyendaAutorizacion
        {
            get { return _leyendaAutorizacion; }
            set { _leyendaAutorizacion = value; }
        }
        public string NombreLogotipo
        {
            get { return _nombreLogotipo; }
            set { _nombreLogotipo = value; }
        }

        public string NombreLogotipoTiquetera
        {
            get { return _nombreLogotipoTiquetera; }
            set { _nombreLogotipoTiquetera = value; }
        }
        public string NombreCedula
        {
            get { return _nombreCedula; }
            set { _nombreCedula = value; }
        }

        public string Lema
        {
            get { return _lema; }
            set { _lema = value; }
        }

        public string ComentarioGlobalTicket
        {
            get
            {
                return _comentarioGlobalTicket;
            }
            set
            {
                _comentarioGlobalTicket = value;
            }
        }

        public bool IncluirFoliosTicket
        {
            get { return _incluirFoliosTicket; }
            set { _incluirFoliosTicket = value; }
        }

        /// <summary>
        /// Returns the certificate whose validity range covers the given calendar day, or null when
        /// HistCSD is null or no entry covers it.
        /// </summary>
        public CSDTRASN ObtenerCSDVigente(DateTime fecha)
        {
            // Starts as null so that the missing-history case and the no-match case both reach the
            // same return without a separate branch.
            var response = (CSDTRASN)null;
            // An empty list passes this check and then yields no matches, which gives the same
            // null result as a null list. The rebuilt day value that follows has Kind Unspecified,
            // and DateTime comparisons look only at ticks, so the Kind of fecha does not affect
            // matching.
            if (HistCSD != null)
            {
                // Drops the time of day so a certificate whose VigHasta is stored at midnight
                // still matches documents issued later that same day. For example, 2023-05-10
                // 17:30 is compared as 2023-05-10 00:00.
                var fechaValidar = new DateTime(fecha.Year, fecha.Month, fecha.Day);
                // Both bounds are inclusive, so a certificate ending on a day and another starting
                // that same day both match it.
                var resultados = HistCSD.Where(f => f.VigDesde <= fechaValidar && f.VigHasta >= fechaValidar).ToList();
                // One match is returned as is, while zero matches skip both branches and leave
                // response null. For example, with ranges January–June and July–December and a
                // date in March, only the January–June entry matches and is returned.
                if (resultados.Count == 1)
                {
                    // On a one-element list FirstOrDefault returns that single element.
                    response = resultados.FirstOrDefault();
                }
                // When ranges overlap, the certificate with the earliest VigDesde wins, so an
                // older certificate still in force is preferred over a newer one. Ties on VigDesde
                // keep list order, since OrderBy is stable.
                if (resultados.Count > 1)
                { response = resultados.OrderBy(f => f.VigDesde).ToList().FirstOrDefault(); }
                    
            }
            // The result is the same instance held in HistCSD, because Where and ToList keep
            // references, so changes the caller makes to it show up in the list too.
            return response;
        }
    }
}
