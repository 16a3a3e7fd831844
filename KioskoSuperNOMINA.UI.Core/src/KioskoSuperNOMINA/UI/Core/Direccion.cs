/*
 * Holds a postal address together with contact data, a name and an RFC, and exposes each part as a
 * settable property that calls RaisePropertyChange after storing the value. Only the CodigoPostal
 * getter has logic: it normalizes the stored code on every read. The Render properties build
 * single-line texts from the other properties. Those that include the postal code read it through
 * that normalizing getter, not from the raw field. Nothing is cached, so every Render read
 * reflects the current values.
 */
#region Using
using System;
#endregion

namespace KioskoSuperNOMINA.UI.Core
{
    /// <summary>
    /// Contiene una direccion
    /// </summary>
    public class Direccion : PropertyChange
    {
        #region Variables privadas
        private int _id;
        /// <summary>
        /// Pais and Estado are nullable numeric codes kept alongside their display names PaisNombre
        /// and EstadoNombre. The Render texts use only the names.
        /// </summary>
        private int? _pais;
        private string _paisNombre;
        /// <summary>
        /// Stored exactly as set. The CodigoPostal getter rewrites it on each read.
        /// </summary>
        private string _codigoPostal;
        private string _calle;
        private string _colonia;
        private string _ciudad;
        private string _municipio;
        private int? _estado;
        private string _estadoNombre;
        private string _entreCalle;
        private string _telefono;
        private string _internet;
        private string _numeroInterior;
        private string _numeroExterior;
        private string _rfc;
        private string _nombre; 
        #endregion
        #region Propiedades
        /// <summary>
        /// Id este es para la base de datos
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
                RaisePropertyChange("Id"); 
            }
        }
        public int? Pais
        { 
            get
            {
                return _pais;
            }
            set
            {
                _pais = value;
                RaisePropertyChange("Pais"); 
            }
        }
        public string PaisNombre
        { 
            get
            {
                return _paisNombre;
            }
            set
            {
                _paisNombre = value;
                RaisePropertyChange("PaisNombre"); 
            }
        }
        public string CodigoPostal
        { 
            get
            {
                string codigopostal;
                if (!String.IsNullOrEmpty(this._codigoPostal))
                {
                    // The placeholders "0", "00000" and "NULL" become empty text. The match is
                    // exact, so "000" is not caught and comes out as "00000" after parsing.
                    if (this._codigoPostal.Equals("0") || this._codigoPostal.Equals("00000") || this._codigoPostal.Equals("NULL"))
                    {
                        return String.Empty;
                    }
                    else
                    {
                        // A value containing a hyphen is returned untouched. As a result, a
                        // negative number never reaches the parse.
                        if (this._codigoPostal.IndexOf('-') == -1)
                        {
                            try
                            {
                                // Parses as an int and pads to five digits: "1234" gives "01234"
                                // and " 45 " gives "00045", because int.Parse accepts surrounding
                                // whitespace by default. "123456" stays "123456" because padding
                                // never truncates.
                                codigopostal = int.Parse(_codigoPostal).ToString("00000");
                            }
                            catch (Exception)
                            {
                                // Text that fails to parse, such as letters or a number too large
                                // for int, yields empty text.
                                codigopostal = "";
                            }
                        }
                        else
                        {
                            return this._codigoPostal;
                        }
                    }
                }
                else
                {
                    // Null or empty stored values come back unchanged, so this getter can return
                    // null.
                    return this._codigoPostal;
                }
                return codigopostal;
            }
            set
            {
                _codigoPostal = value;
                RaisePropertyChange("CodigoPostal"); 
            }
        }
        public string Calle
        { 
            get
            {
                return _calle;
            }
            set
            {
                _calle = value;
                RaisePropertyChange("Calle"); 
            }
        }
        public string Colonia
        { 
            get
            {
                return _colonia;
            }
            set
            {
                _colonia = value;
                RaisePropertyChange("Colonia"); 
            }
        }
        public string Ciudad
        { 
            get
            {
                return _ciudad;
            }
            set
            {
                _ciudad = value;
                RaisePropertyChange("Ciudad"); 
            }
        }
        public string Municipio
        { 
            get
            {
                return _municipio;
            }
            set
            {
                _municipio = value;
                RaisePropertyChange("Municipio"); 
            }
        }
        public int? Estado
        { 
            get
            {
                return _estado;
            }
            set
            {
                _estado = value;
                RaisePropertyChange("Estado"); 
            }
        }
        public string EstadoNombre
        { 
            get
            {
                return _estadoNombre;
            }
            set
            {
                _estadoNombre = value;
                RaisePropertyChange("EstadoNombre"); 
            }
        }
        public string EntreCalle
        { 
            get
            {
                return _entreCalle;
            }
            set
            {
                _entreCalle = value;
                RaisePropertyChange("EntreCalle"); 
            }
        }
        public string Telefono
        { 
            get
            {
                return _telefono;
            }
            set
            {
                _telefono = value;
                RaisePropertyChange("Telefono"); 
            }
        }
        public string Internet
        { 
            get
            {
                return _internet;
            }
            set
            {
                _internet = value;
                RaisePropertyChange("Internet"); 
            }
        }
        public string NumeroInterior
        { 
            get
            {
                return _numeroInterior;
            }
            set
            {
                _numeroInterior = value;
                RaisePropertyChange("NumeroInterior"); 
            }
        }
        public string NumeroExterior
        { 
            get
            {
                return _numeroExterior;
            }
            set
            {
                _numeroExterior = value;
                RaisePropertyChange("NumeroExterior"); 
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
                RaisePropertyChange("Nombre"); 
            }
        }
        public string Rfc 
        {
            get
            {
                return _rfc;
            }
            set
            {
                _rfc = value;
                RaisePropertyChange("Rfc");
            }
        }
        #endregion
        #region Render
        /// <summary>
        /// Builds the report line: street, house numbers, colonia, city, municipio, state, and
        /// "C.P. " plus the normalized code, joined by two spaces. Missing parts become empty but
        /// keep their separators, so gaps show as runs of spaces. Trace: Calle "A", NumeroExterior
        /// "5", NumeroInterior "2", Ciudad and Municipio both "B", CodigoPostal "123", rest unset
        /// gives "A  5  2    B      C.P. 00123". The country name is not part of this text.
        /// </summary>
        public string DireccionFormatoReporte
        {
            get
            {
                string calle = this.Calle != null && this.Calle != "" ? this.Calle : "";
                string noext = this.NumeroExterior != null && this.NumeroExterior != "" ? this.NumeroExterior : "";
                string noint = this.NumeroInterior != null && this.NumeroInterior != "" ? this.NumeroInterior : "";
                string colonia = this.Colonia != null && this.Colonia != "" ? this.Colonia : "";
                string ciudad = this.Ciudad != null && this.Ciudad != "" ? this.Ciudad : "";
                // Municipio is compared only with "", so a null passes through and is concatenated
                // as empty text.
                string municipio = this.Municipio != "" ? this.Municipio : "";
                // A municipio equal to the city is dropped so the same name is not printed twice.
                // The comparison is exact and case-sensitive.
                if (ciudad == municipio)
                    municipio = "";
                string estado = this.EstadoNombre != null ? this.EstadoNombre : "";
                // A null code gives no C.P. part. An empty normalized code, such as one stored as
                // "00000", still gives "C.P. " with nothing after it.
                string cp = this.CodigoPostal != null ? "C.P. " + this.CodigoPostal : "";
                string pais = this.PaisNombre != "" ? this.PaisNombre : "";

                string numbase1 = "";
                // An interior number is printed only together with an exterior number. An interior
                // number on its own is dropped.
                if (noext != "" && noint == "")
                {
                    numbase1 = noext;
                }
                else if (noext != "" && noint != "")
                {
                    numbase1 = noext + "  " + noint;
                }
                return calle + "  " + numbase1 + "  " + (colonia != "" ? colonia : "") + "  " + (ciudad != "" ? ciudad : "") + "  " + (municipio != "" ? municipio : "") + "  " + (estado != "" ? estado : "") + "  " + cp;
            }
            // The empty setter lets the property be assigned but discards the value, as with the
            // other Render setters here.
            set
            {
            }
        }
        /// <summary>
        /// Uses the same parts and rules as DireccionFormatoReporte, but assembles them with
        /// String.Format and inserts PaisNombre between the state and the C.P. part. A null
        /// PaisNombre or Municipio passes the "" check, and String.Format writes it as empty text.
        /// </summary>
        public string DireccionFormatoReporteSilver
        {
            get
            {
                string calle = this.Calle != null && this.Calle != "" ? this.Calle : "";
                string noext = this.NumeroExterior != null && this.NumeroExterior != "" ? this.NumeroExterior : "";
                string noint = this.NumeroInterior != null && this.NumeroInterior != "" ? this.NumeroInterior : "";
                string colonia = this.Colonia != null && this.Colonia != "" ? this.Colonia : "";
                string ciudad = this.Ciudad != null && this.Ciudad != "" ? this.Ciudad : "";
                string municipio = this.Municipio != "" ? this.Municipio : "";
                if (ciudad == municipio)
                    municipio = "";
                string estado = this.EstadoNombre != null ? this.EstadoNombre : "";
                string cp = this.CodigoPostal != null ? "C.P. " + this.CodigoPostal : "";
                string pais = this.PaisNombre != "" ? this.PaisNombre : "";

                string numbase1 = "";
                if (noext != "" && noint == "")
                {
                    numbase1 = noext;
                }
                else if (noext != "" && noint != "")
                {
                    numbase1 = noext + "  " + noint;
                }
                string direccion = String.Format("{0}  {1}  {2}  {3}  {4}  {5}  {6}  {7}", calle, numbase1, colonia, ciudad, municipio, estado, pais, cp);
                return direccion;
            }
            set
            {
            }
        }
        /// <summary>
        /// Joins cross streets, phone and web text with two spaces. Null or empty parts become
        /// empty, so with all three missing the result is four spaces.
        /// </summary>
        public string ReferenciaFormatoReporte
        {
            get
            {
                string entreCalle = this.EntreCalle != null && this.EntreCalle != "" ? this.EntreCalle : "";
                string tel = this.Telefono != null && this.Telefono != "" ? this.Telefono : "";
                string net = this.Internet != null && this.Internet != "" ? this.Internet : "";
                return entreCalle + "  " + tel + "  " + net;
            }
            set
            {
            }
        }
        /// <summary>
        /// Joins twelve parts with two spaces: PaisNombre (held in the local named entreCalle), the
        /// normalized postal code, street, exterior and interior numbers, colonia, city, municipio,
        /// state name, EntreCalle, phone and web text. Unlike the report formats, it keeps both
        /// house numbers, does not drop a municipio equal to the city, and adds no "C.P." label.
        /// Each part is compared only with "", so null parts concatenate as empty text.
        /// </summary>
        public string DireccionUI
        {
            get
            {
                string entreCalle = this.PaisNombre != "" ? this.PaisNombre : "";
                string codigoPostal = this.CodigoPostal != "" ? this.CodigoPostal : "";
                string calle = this.Calle != "" ? this.Calle : "";
                string numExterno = this.NumeroExterior != "" ? this.NumeroExterior : "";
                string numInterno = this.NumeroInterior != "" ? this.NumeroInterior : "";
                string colonia = this.Colonia != "" ? this.Colonia : "";
                string ciudad = this.Ciudad != "" ? this.Ciudad : "";
                string municipio = this.Municipio != "" ? this.Municipio : "";
                string estado = this.EstadoNombre != "" ? this.EstadoNombre : "";
                string entrecalle = this.EntreCalle != "" ? this.EntreCalle : "";
                string telefono = this.Telefono != "" ? this.Telefono : "";
                string internet = this.Internet != "" ? this.Internet : "";
                return entreCalle + "  " + codigoPostal + "  " +calle + "  " + numExterno + "  " + numInterno + "  " + colonia + "  " + ciudad + "  " + municipio + "  " + estado + "  "
                    + entrecalle + "  " + telefono + "  " + internet;
            }
            set
            {
                
            }
        } 
        #endregion
    }
}
