/*
 * Bundles the inputs for one report run into a mutable object that callers fill and pass on:
 * identifying strings, labels, query and filter text, layout flags and up to three data objects.
 * It has no [DataContract] and no logic, and every property stores and returns its value unchanged
 * without checking it.
 */
namespace KioskoSuperNOMINA.Core
{
    public class ParametrosReporteDTO
    {
        /// <summary>
        /// Values such as NumeroCeros and IsTotalesDetalles are held as strings, not as numbers or
        /// bools, so any parsing is left to whoever reads them.
        /// </summary>
        private string _nombreEmpresa;
        private string _idEntidad;
        private string _entidad;
        private string _hql;
        private string _titulo;
        private string _tipoReporte;
        private string _nombrePantalla;
        private string _numeroCeros;
        private string _isTotalesDetalles;
        private string _reporte;
        private string _seleccion;
        private string _rango;
        private string _extraParams;
        private string _etiquetaClave;
        private string _etiquetaTotales;
        private string _whereRPX;
        private bool _ocultarEncabezado;
        /// <summary>
        /// TipoContenido is a plain int with no enum or range check, and it is 0 when never set.
        /// </summary>
        private int _tipoContenido;
        private bool _esTamanoOficio;
        private object _listObject;
        private object _listObject2;
        private object _listObject3;

        public int TipoContenido
        {
            get { return _tipoContenido; }
            set { _tipoContenido = value; }
        }

      
        public string NombreEmpresa
        {
            get { return _nombreEmpresa; }
            set { _nombreEmpresa = value; }
        }
        

        public string IdEntidad
        {
            get { return _idEntidad; }
            set { _idEntidad = value; }
        }
        

     
        /// <summary>
        /// The plural property reads and writes the singular field _ocultarEncabezado, which is
        /// false until set, as is EsTamanoOficio.
        /// </summary>
        public bool OcultarEncabezados
        {
            get { return _ocultarEncabezado; }
            set { _ocultarEncabezado = value; }
        }
        

       
        public string ExtraParams
        {
            get { return _extraParams; }
            set { _extraParams = value; }
        }
        

      
        public string Entidad
        {
            get { return _entidad; }
            set { _entidad = value; }
        }
        

    
        /// <summary>
        /// Hql is stored exactly as given; nothing here builds, checks or escapes the text.
        /// </summary>
        public string Hql
        {
            get { return _hql; }
            set { _hql = value; }
        }
        

      
        public string Titulo
        {
            get { return _titulo; }
            set { _titulo = value; }
        }
        

    
        public string TipoReporte
        {
            get { return _tipoReporte; }
            set { _tipoReporte = value; }
        }
        

      
        public string NombrePantalla
        {
            get { return _nombrePantalla; }
            set { _nombrePantalla = value; }
        }
        

   
        public string NumeroCeros
        {
            get { return _numeroCeros; }
            set { _numeroCeros = value; }
        }
        

     
        public string IsTotalesDetalles
        {
            get { return _isTotalesDetalles; }
            set { _isTotalesDetalles = value; }
        }
        

     
        public string Reporte
        {
            get { return _reporte; }
            set { _reporte = value; }
        }
        

       
        public string Seleccion
        {
            get { return _seleccion; }
            set { _seleccion = value; }
        }
        

       
        public string Rango
        {
            get { return _rango; }
            set { _rango = value; }
        }
        

       
        public string EtiquetaClave
        {
            get { return _etiquetaClave; }
            set { _etiquetaClave = value; }
        }
        

       
        public string EtiquetaTotales
        {
            get { return _etiquetaTotales; }
            set { _etiquetaTotales = value; }
        }
        

        
        public bool EsTamanoOficio
        {
            get { return _esTamanoOficio; }
            set { _esTamanoOficio = value; }
        }
        

         
        public string WhereRPX
        {
            get { return _whereRPX; }
            set { _whereRPX = value; }
        }
        

      
        /// <summary>
        /// Declared dynamic although its field is object. Reads return dynamic, so member access on
        /// the result is bound at run time, and a wrong member fails with a RuntimeBinderException
        /// instead of a compile error.
        /// </summary>
        public dynamic ListObject
        {
            get { return _listObject; }
            set { _listObject = value; }
        }
        

      
        /// <summary>
        /// ListObject2 and ListObject3 are typed object, so callers must cast them before use. All
        /// three data slots are null until assigned.
        /// </summary>
        public object ListObject2
        {
            get { return _listObject2; }
            set { _listObject2 = value; }
        }
        

     
        public object ListObject3
        {
            get { return _listObject3; }
            set { _listObject3 = value; }
        }

    }
}
