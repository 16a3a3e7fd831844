/*
 * Holds one record's values as a plain mutable data carrier. Each public property reads and writes
 * its own private backing field with no checks or conversion, and the class also carries the
 * Renglon and MensajeError members it inherits from EntidadBaseImportar. Callers fill the
 * properties and read them back. Nothing here validates, orders or links the values, so negative
 * numbers, zeros and null strings are all stored as given.
 */
namespace VelleLio.Infraestructure.Core
{
    /// <summary>
    /// Inheriting EntidadBaseImportar lets one instance carry both these values and a Renglon
    /// number and MensajeError text, so results can travel with the data they refer to.
    /// </summary>
    public class AsientoContableImportar : EntidadBaseImportar
    {
        /// <summary>
        /// The integer fields start at 0, which is also the default for int. An unset numeric
        /// property therefore reads back as 0 and cannot be told apart from an explicit 0.
        /// </summary>
        int _tipoMovimiento = 0;
        /// <summary>
        /// The string fields have no initializer and stay null until assigned, so code reading
        /// CodigoContable, Pago, TipoComprobante, Concepto, Articulo or ConceptoTesoreria must
        /// handle null.
        /// </summary>
        string _codigoContable;
        int _tipoImporte = 0;
        int _sucursal = 0;
        int _cuentaVenta = 0;
        int _cuentaCompra = 0;
        string _pago;
        int _centroICG = 0;
        int _aDetalle = 0;
        int _restar = 0;
        string _tipoComprobante;
        int _otraCuenta = 0;
        int _categoria = 0;
        int _banco = 0;
        int _cuentaBancaria = 0;
        int _claseArticulo = 0;
        string _concepto;
        int _cartera = 0;
        string _articulo;
        string _conceptoTesoreria;
        int _serie = 0;
        int _sAT = 0;

        /// <summary>
        /// The setters store whatever value arrives, with no range, sign or null check, so any
        /// validation has to happen in the caller before or after assignment.
        /// </summary>
        public int TipoMovimiento
        {
            get { return _tipoMovimiento; }
            set { _tipoMovimiento = value; }
        }
        public string CodigoContable
        {
            get { return _codigoContable; }
            set { _codigoContable = value; }
        }
        public int TipoImporte
        {
            get { return _tipoImporte; }
            set { _tipoImporte = value; }
        }
        public int Sucursal
        {
            get { return _sucursal; }
            set { _sucursal = value; }
        }
        public int CuentaVenta
        {
            get { return _cuentaVenta; }
            set { _cuentaVenta = value; }
        }
        public int CuentaCompra
        {
            get { return _cuentaCompra; }
            set { _cuentaCompra = value; }
        }
        public string Pago
        {
            get { return _pago; }
            set { _pago = value; }
        }
        public int CentroICG
        {
            get { return _centroICG; }
            set { _centroICG = value; }
        }
        public int ADetalle
        {
            get { return _aDetalle; }
            set { _aDetalle = value; }
        }
        public int Restar
        {
            get { return _restar; }
            set { _restar = value; }
        }
        public string TipoComprobante
        {
            get { return _tipoComprobante; }
            set { _tipoComprobante = value; }
        }
        public int OtraCuenta
        {
            get { return _otraCuenta; }
            set { _otraCuenta = value; }
        }
        public int Categoria
        {
            get { return _categoria; }
            set { _categoria = value; }
        }
        public int Banco
        {
            get { return _banco; }
            set { _banco = value; }
        }
        public int CuentaBancaria
        {
            get { return _cuentaBancaria; }
            set { _cuentaBancaria = value; }
        }
        public int ClaseArticulo
        {
            get { return _claseArticulo; }
            set { _claseArticulo = value; }
        }
        public string Concepto
        {
            get { return _concepto; }
            set { _concepto = value; }
        }
        public int Cartera
        {
            get { return _cartera; }
            set { _cartera = value; }
        }
        public string Articulo
        {
            get { return _articulo; }
            set { _articulo = value; }
        }
        public string ConceptoTesoreria
        {
            get { return _conceptoTesoreria; }
            set { _conceptoTesoreria = value; }
        }
        public int Serie
        {
            get { return _serie; }
            set { _serie = value; }
        }
        public int SAT
        {
            get { return _sAT; }
            set { _sAT = value; }
        }
    }
}
