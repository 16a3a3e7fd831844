/*
 * Holds an address as string parts plus nullable numeric Pais and Estado codes, and builds report
 * strings from those parts. Every formatter reads only the name fields PaisNombre and
 * EstadoNombre, never the numeric codes, and each rebuilds its text on every read from the current
 * field values. DireccionFormatoReporte joins parts with spaces and commas; the Silver variants
 * skip blank parts and separate the rest with three spaces or two &nbsp; entities, and the
 * Referencia variants list EntreCalle, Telefono and Internet. The setters on the formatted
 * properties discard the value, so only the underlying fields change the output.
 */
using System;
using System.Linq;
using System.Text;

namespace KioskoSuperNOMINA.Core{
[System.Runtime.Serialization.DataContract()]
    public class Direccion
    {
        private int _id;
        private int? _pais;
        private string _paisNombre;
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

        [System.Runtime.Serialization.DataMember()]
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public int? Pais
        {
            get { return _pais; }
            set { _pais = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public string PaisNombre
        {
            get { return _paisNombre; }
            set { _paisNombre = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public string CodigoPostal
        {
            get { return _codigoPostal; }
            set { _codigoPostal = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public string Calle
        {
            get { return _calle; }
            set { _calle = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public string Colonia
        {
            get { return _colonia; }
            set { _colonia = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public string Ciudad
        {
            get { return _ciudad; }
            set { _ciudad = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public string Municipio
        {
            get { return _municipio; }
            set { _municipio = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public int? Estado
        {
            get { return _estado; }
            set { _estado = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public string EstadoNombre
        {
            get { return _estadoNombre; }
            set { _estadoNombre = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public string EntreCalle
        {
            get { return _entreCalle; }
            set { _entreCalle = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public string Telefono
        {
            get { return _telefono; }
            set { _telefono = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public string Internet
        {
            get { return _internet; }
            set { _internet = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public string NumeroInterior
        {
            get { return _numeroInterior; }
            set { _numeroInterior = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public string NumeroExterior
        {
            get { return _numeroExterior; }
            set { _numeroExterior = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public string Rfc
        {
            get { return _rfc; }
            set { _rfc = value; }
        }

        [System.Runtime.Serialization.DataMember()]
        public string Nombre
        {
            get { return _nombre; }
            set { _nombre = value; }
        }

        /// <summary>
        /// Builds a single line in the fixed order street, numbers, colonia, city, municipio, state
        /// and postal code, with fixed spaces between the pieces even when a piece is empty, so
        /// missing parts still leave their separating spaces.
        /// </summary>
        public string DireccionFormatoReporte
        {
            get
            {

                // A missing street becomes two spaces rather than an empty string, and the joining
                // space is added after it.
                string strCalle = this.Calle != null && this.Calle != "" ? this.Calle : "  ";
                string strNumeroE = this.NumeroExterior != null && this.NumeroExterior != "" ? this.NumeroExterior : "";
                string strNumeroI = this.NumeroInterior != null && this.NumeroInterior != "" ? this.NumeroInterior : "";
                string strColonia = this.Colonia != null && this.Colonia != "" ? this.Colonia : "";
                string strCiudad = this.Ciudad != null && this.Ciudad != "" ? this.Ciudad : "";
                // One trailing comma is removed from city and municipio, so "X," and "X" compare
                // equal below and the municipio is not printed twice.
                if (!string.IsNullOrEmpty(strCiudad) && strCiudad.EndsWith(","))
                {
                    strCiudad = strCiudad.Substring(0, strCiudad.Length - 1);
                }
                // Unlike the other parts, a null Municipio stays null here; the IsNullOrEmpty test
                // below keeps the Substring call from running on it.
                string strMunicipio = this.Municipio != "" ? this.Municipio : "";
                if (!string.IsNullOrEmpty(strMunicipio) && strMunicipio.EndsWith(","))
                {
                    strMunicipio = strMunicipio.Substring(0, strMunicipio.Length - 1);
                }
                // When city and municipio match after comma removal, municipio is blanked, so for
                // Ciudad "X," and Municipio "X" the name appears once as ", X".
                if (strCiudad == strMunicipio)
                {
                    strMunicipio = "";
                }
                string strEstado = this.EstadoNombre != null ? this.EstadoNombre : "";
                // The "C.P. " prefix is added only when a postal code is present; an empty or null
                // code adds nothing.
                string strCp = !string.IsNullOrEmpty(this.CodigoPostal) ? "C.P. " + this.CodigoPostal.ToString() : "";
                string strPais = this.PaisNombre != "" ? this.PaisNombre : "";
                string strNumerosCalle = "";
                // The interior number is printed only together with an exterior one, separated by
                // two spaces (exterior "12", interior "B" gives "12  B"); an interior number with
                // no exterior is dropped.
                if (strNumeroE != "" && strNumeroI == "")
                {
                    strNumerosCalle = strNumeroE != null ? strNumeroE : "";
                }
                else if (strNumeroE != "" && strNumeroI != "")
                {
                    strNumerosCalle = strNumeroE + "  " + strNumeroI;
                }
                // Worked example: Calle "Norte", exterior "12", no interior, Colonia "Centro",
                // Ciudad "X", Municipio "X", EstadoNombre "Y" and CodigoPostal "01000" give "Norte
                // 12 Centro, X , Y C.P. 01000".
                return strCalle + " " + strNumerosCalle + " " + (strColonia != "" ? strColonia : "") + (strCiudad != "" ? ", " + strCiudad : "") + (strMunicipio != "" ? ", " + strMunicipio : "") + " " + (strEstado != "" ? ", " + strEstado : "") + " " + strCp;
            }
        }

        /// <summary>
        /// Skips any part that is null, empty or only whitespace, trims trailing spaces from the
        /// rest while keeping leading ones, and appends them in the order street, numbers, colonia,
        /// city, municipio, state, country, postal code, each followed by three spaces. The result
        /// therefore ends with three spaces unless every part is blank, in which case it is an
        /// empty string.
        /// </summary>
        public string DireccionFormatoReporteSilver
        {
            get
            {
                System.Text.StringBuilder direccionCompleta = new System.Text.StringBuilder();

                //Inicializamos una variable a vacio por si por el medio de la validacion viene como nulo que no marque error.
                string strCalle = "";
                string strNumeroE = "";
                string strNumeroI = "";
                string strColonia = "";
                string strMunicipio = "";
                string strEstado = "";
                string strPais = "";
                string strCp = "";
                string strCiudad = "";
                string strNumerosCalle = "";
                
                if (this.Calle != null && this.Calle.Trim() != "")
                    strCalle = this.Calle.TrimEnd();
                
                if (this.NumeroExterior != null && this.NumeroExterior.Trim() != "")
                    strNumeroE = this.NumeroExterior.TrimEnd();
        
                if (this.NumeroInterior != null && this.NumeroInterior.Trim() != "")
                    strNumeroI = this.NumeroInterior.TrimEnd();

                if (this.Colonia != null && this.Colonia.Trim() != "")
                    strColonia = this.Colonia.TrimEnd();

                if (this.Ciudad !=null && this.Ciudad.Trim() != "")
                    strCiudad = this.Ciudad.TrimEnd();
                
                if (this.Municipio != null && this.Municipio.Trim() != "")
                        strMunicipio = this.Municipio.TrimEnd();
                    
                // Compared after TrimEnd, so Ciudad "X " and Municipio "X" count as equal and only
                // the city is shown; when both are blank they are equal and nothing changes.
                if (strCiudad == strMunicipio)
                    strMunicipio = "";

                if (this.EstadoNombre != null && this.EstadoNombre.Trim() != "")
                    strEstado = this.EstadoNombre.TrimEnd();

                if (this.CodigoPostal != null && this.CodigoPostal.Trim() != "")
                    strCp = "C.P. " + this.CodigoPostal.TrimEnd();

                if (this.PaisNombre != null && this.PaisNombre.Trim() != "")
                    strPais = this.PaisNombre.TrimEnd();

                // Same number rule as DireccionFormatoReporte: the exterior number alone, or
                // exterior plus two spaces plus interior; an interior number without an exterior
                // is left out.
                if (strNumeroE != "" && strNumeroI == "")
                    strNumerosCalle = strNumeroE;
                else if (strNumeroE != "" && strNumeroI != "")
                    strNumerosCalle = strNumeroE + "  " + strNumeroI;

                if (strCalle.Trim() != "")
                    direccionCompleta.Append(strCalle + "   ");

                if (strNumerosCalle.Trim() != "")
                    direccionCompleta.Append(strNumerosCalle + "   ");

                if (strColonia.Trim() != "")
                    direccionCompleta.Append(strColonia + "   ");

                if (strCiudad.Trim() != "")
                    direccionCompleta.Append(strCiudad + "   ");

                if (strMunicipio.Trim() != "")
                    direccionCompleta.Append(strMunicipio + "   ");

                if (strEstado.Trim() != "")
                    direccionCompleta.Append(strEstado + "   ");

                if (strPais.Trim() != "")
                    direccionCompleta.Append(strPais + "   ");

                if (strCp.Trim() != "")
                    direccionCompleta.Append(strCp + "   ");

                return direccionCompleta.ToString();
            }
            // Assignments are ignored; the getter always recomputes from the fields, so setting
            // this property never changes what it returns.
            set
            {
            }

        }

        /// <summary>
        /// HTML variant that separates parts with two &amp;nbsp; entities. Values are inserted
        /// untrimmed and HTML-encoded, so their text is shown as plain text.
        /// </summary>
        public string DireccionFormatoReporteSilverHTML
        {
            // Encoding runs on each part after the city comparison and the number joining, so the
            // two spaces between exterior and interior numbers stay ordinary spaces, while the
            // &nbsp; separators added after each part remain markup.
            get
            {
                System.Text.StringBuilder direccionCompleta = new System.Text.StringBuilder();

                //Inicializamos una variable a vacio por si por el medio de la validacion viene como nulo que no marque error.
                string strCalle = "";
                string strNumeroE = "";
                string strNumeroI = "";
                string strColonia = "";
                string strMunicipio = "";
                string strEstado = "";
                string strPais = "";
                string strCp = "";
                string strCiudad = "";
                string strNumerosCalle = "";

                if (this.Calle != null && this.Calle.Trim() != "")
                    strCalle = this.Calle;

                if (this.NumeroExterior != null && this.NumeroExterior.Trim() != "")
                    strNumeroE = this.NumeroExterior;

                if (this.NumeroInterior != null && this.NumeroInterior.Trim() != "")
                    strNumeroI = this.NumeroInterior;

                if (this.Colonia != null && this.Colonia.Trim() != "")
                    strColonia = this.Colonia;

                if (this.Ciudad != null && this.Ciudad.Trim() != "")
                    strCiudad = this.Ciudad;

                if (this.Municipio != null && this.Municipio.Trim() != "")
                    strMunicipio = this.Municipio;
                
                // Values here keep their trailing spaces, so the comparison is on the raw text:
                // Ciudad "X " and Municipio "X" are both printed, unlike in
                // DireccionFormatoReporteSilver.
                if (strCiudad == strMunicipio)
                    strMunicipio = "";

                if (this.EstadoNombre != null && this.EstadoNombre.Trim() != "")
                    strEstado = this.EstadoNombre;

                if (this.CodigoPostal != null && this.CodigoPostal.Trim() != "")
                    strCp = "C.P. " + this.CodigoPostal;

                if (this.PaisNombre != null && this.PaisNombre.Trim() != "")
                    strPais = this.PaisNombre;

                if (strNumeroE != "" && strNumeroI == "")
                {
                    strNumerosCalle = strNumeroE;
                }
                else if (strNumeroE != "" && strNumeroI != "")
                {
                    strNumerosCalle = strNumeroE + "  " + strNumeroI;
                }


                // Each present part is encoded and followed by two &nbsp; entities, so the result
                // ends with them whenever any part is present; with every part blank the result is
                // empty.
                if (strCalle.Trim() != "")
                    direccionCompleta.Append(System.Net.WebUtility.HtmlEncode(strCalle) + "&nbsp;&nbsp;");

                if (strNumerosCalle.Trim() != "")
                    direccionCompleta.Append(System.Net.WebUtility.HtmlEncode(strNumerosCalle) + "&nbsp;&nbsp;");

                if (strColonia.Trim() != "")
                    direccionCompleta.Append(System.Net.WebUtility.HtmlEncode(strColonia) + "&nbsp;&nbsp;");

                if (strCiudad.Trim() != "")
                    direccionCompleta.Append(System.Net.WebUtility.HtmlEncode(strCiudad) + "&nbsp;&nbsp;");

                if (strMunicipio.Trim() != "")
                    direccionCompleta.Append(System.Net.WebUtility.HtmlEncode(strMunicipio) + "&nbsp;&nbsp;");

                if (strEstado.Trim() != "")
                    direccionCompleta.Append(System.Net.WebUtility.HtmlEncode(strEstado) + "&nbsp;&nbsp;");

                if (strPais.Trim() != "")
                    direccionCompleta.Append(System.Net.WebUtility.HtmlEncode(strPais) + "&nbsp;&nbsp;");

                if (strCp.Trim() != "")
                    direccionCompleta.Append(System.Net.WebUtility.HtmlEncode(strCp) + "&nbsp;&nbsp;");
                
                return direccionCompleta.ToString();
            }
            // Assigned values are discarded, as in DireccionFormatoReporteSilver.
            set
            {
            }

        }

        /// <summary>
        /// Lists cross streets, phone and web text, each followed by two spaces; parts that are
        /// null, empty or only whitespace are skipped, and kept parts are not trimmed. This
        /// property has no setter.
        /// </summary>
        public string ReferenciaFormatoReporte
        {
            get
            {
                System.Text.StringBuilder direccionCompleta = new System.Text.StringBuilder();
                // The null-or-empty tests turn nulls into "" so the Trim calls below cannot fail
                // on them.
                string strEntreCalle = this.EntreCalle != null && this.EntreCalle != "" ? this.EntreCalle : "";
                string strTel = this.Telefono != null && this.Telefono != "" ? this.Telefono : "";
                string strInternet = this.Internet != null && this.Internet != "" ? this.Internet : "";
                if (strEntreCalle.Trim() != "")
                    direccionCompleta.Append(strEntreCalle + "  ");

                if (strTel.Trim() != "")
                    direccionCompleta.Append(strTel + "  ");

                if (strInternet.Trim() != "")
                    direccionCompleta.Append(strInternet + "  ");

                return direccionCompleta.ToString();
            }
        }

        /// <summary>
        /// Same three parts and skip rule as ReferenciaFormatoReporte, but each ends in "\n", so
        /// Telefono "555" with the rest blank gives "555\n"; the setter discards assigned values.
        /// </summary>
        public string ReferenciaFormatoReporte2
        {
            get
            {
                System.Text.StringBuilder direccionCompleta = new System.Text.StringBuilder();
                if (this.EntreCalle != null && this.EntreCalle.Trim() != "")
                    direccionCompleta.Append(this.EntreCalle + "\n");

                if (this.Telefono != null && this.Telefono.Trim() != "")
                    direccionCompleta.Append(this.Telefono + "\n");

                if (this.Internet != null && this.Internet.Trim() != "")
                    direccionCompleta.Append(this.Internet + "\n");

                return direccionCompleta.ToString();
            }
            set
            {
            }
        }

        /// <summary>
        /// HTML version that ends each present field with &lt;br&gt;. Text is HTML-encoded.
        /// </summary>
        public string ReferenciaFormatoReporte2HTML
        {
            // Whitespace-only fields are skipped before encoding, so they never produce an empty
            // line; a Telefono of "1<2" becomes "1&lt;2<br>".
            get
            {
                System.Text.StringBuilder direccionCompleta = new System.Text.StringBuilder();
                if (this.EntreCalle != null && this.EntreCalle.Trim() != "")
                    direccionCompleta.Append(System.Net.WebUtility.HtmlEncode(this.EntreCalle) + "<br>");

                if (this.Telefono != null && this.Telefono.Trim() != "")
                    direccionCompleta.Append(System.Net.WebUtility.HtmlEncode(this.Telefono) + "<br>");

                if (this.Internet != null && this.Internet.Trim() != "")
                    direccionCompleta.Append(System.Net.WebUtility.HtmlEncode(this.Internet) + "<br>");

                return direccionCompleta.ToString();
            }
            set
            {
            }
        }
    }
}
