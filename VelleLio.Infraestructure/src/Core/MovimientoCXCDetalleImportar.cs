/*
 * Holds one set of values as a mutable data carrier. Each public property reads and writes a
 * private field directly with no validation, so the object only stores what callers assign and
 * returns it unchanged.
 */
namespace VelleLio.Infraestructure.Core
{
    using System;
    /// <summary>
    /// Unlike AsientoContableImportar, this class does not derive from EntidadBaseImportar, so it
    /// has no Renglon or MensajeError members.
    /// </summary>
    public class MovimientoCXCDetalleImportar
    {
        #region Propiedades de la clase.
        int _claveCuenta =0;
        int _claveConcepto =0;
        int _claveCliente =0;
        string _serie;
        int  _folio=0;
        /// <summary>
        /// Importe is a decimal starting at 0, so an assigned amount such as 10.25 keeps its exact
        /// base-ten digits.
        /// </summary>
        decimal _importe=0;
        /// <summary>
        /// _vencimiento has no initializer, so an unset Vencimiento reads as DateTime.MinValue
        /// rather than null.
        /// </summary>
        DateTime _vencimiento;
        string _afectaSerie;
        int _afectaFolio = 0;
        string _cuentaTesoreria;
        #endregion

        #region Propiedades publicas.
        public int ClaveCuenta
        {
            get { return _claveCuenta; }
            set { _claveCuenta = value; }
        }
        public int ClaveConcepto
        {
            get { return _claveConcepto; }
            set { _claveConcepto = value; }
        }
        public int ClaveCliente
        {
            get { return _claveCliente; }
            set { _claveCliente = value; }
        }
        public string Serie
        {
            get { return _serie; }
            set { _serie = value; }
        }
        public int Folio
        {
            get { return _folio; }
            set { _folio = value; }
        }
        public decimal Importe
        {
            get { return _importe; }
            set { _importe = value; }
        }
        public DateTime Vencimiento
        {
            get { return _vencimiento; }
            set { _vencimiento = value; }
        }
        public string AfectaSerie
        {
            get { return _afectaSerie; }
            set { _afectaSerie = value; }
        }
        public int AfectaFolio
        {
            get { return _afectaFolio; }
            set { _afectaFolio = value; }
        }
        public string CuentaTesoreria
        {
            get { return _cuentaTesoreria; }
            set { _cuentaTesoreria = value; }
        }
        #endregion
    }
}
