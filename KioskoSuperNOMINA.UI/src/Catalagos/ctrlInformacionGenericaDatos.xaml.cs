/*
 * Shows a labelled text field whose Text is bound two-way, on load, to a path built from RutaMapeo
 * and PropiedadMapeo on the element named by ElementName. Clicking its hyperlink raises
 * AntesAbrirCaptura and then opens a ctrlInformacionGenerica popup for EntidadInformacionGenerica.
 * The popup receives Barra and Ap, and the current Aceptar_Click handlers are forwarded to it. The
 * label, help text and label width are passed through to the inner txtFechasComentariosDatos
 * control.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using VelleLio.Silverlight.Controls;


namespace KioskoSuperNOMINA.UI.Catalagos
{
    public partial class ctrlInformacionGenericaDatos : UserControl
    {
        /// <summary>
        /// Property name appended to RutaMapeo to form the binding path; it has no default and is
        /// read when Loaded fires.
        /// </summary>
        private string _propiedadMapeo;
        private object _entidadInformacionGenerica;
        private string _textoAyudaHypervinculo;
        private BarraBotones _barra;
        private AdministradorPersistencia _ap;


        public event EventHandler Aceptar_Click;
        public event EventHandler AntesAbrirCaptura;


        //Propiedades visibles del control
        #region
//Etiqueta
        [System.ComponentModel.Category("Propiedades VELLELIO")]
        public double WidthEtiqueta
        {
            get { return txtFechasComentariosDatos.WidthEtiqueta; }
            set { txtFechasComentariosDatos.WidthEtiqueta = value; }
        }

        [System.ComponentModel.Category("Propiedades VELLELIO")]
        public string PropiedadMapeo
        {
            get { return _propiedadMapeo; }
            set { _propiedadMapeo = value; }
        }

        /// <summary>
        /// Default label; the setter also falls back to this text when it is given an empty string.
        /// </summary>
        private string _etiqueta="Fechas y Comentarios";
        [System.ComponentModel.Category("Propiedades VELLELIO")]
        public string Etiqueta
        {
            get { return _etiqueta; }

            //Esta propiedad indica la etiqueta que se mostrará sobre la caja de texto
            set 
            { 
                _etiqueta = value;

                //Validamos si el valor insertado esta vacio, pondra un default
                if (value == string.Empty)
                {
                    this.txtFechasComentariosDatos.Etiqueta = "Fechas y Comentarios";
                }
                else
                {
                    this.txtFechasComentariosDatos.Etiqueta = value;
                }
            }
        }

        //Texto
        public static readonly DependencyProperty _texto = DependencyProperty.Register("Text", typeof(string), typeof(ctrlInformacionGenericaDatos), new PropertyMetadata("", Texto_PropertyChangedCallback));
        /// <summary>
        /// Text is backed by _texto, registered with default "" and Texto_PropertyChangedCallback,
        /// so values arriving through the binding also reach the inner text box.
        /// </summary>
        [System.ComponentModel.Category("Propiedades VELLELIO")]
        public string Text
        {
            get
            {
                string valor = string.Empty;
                // GetValue can return null when the binding supplies null; the getter maps that to
                // an empty string.
                valor = (string)GetValue(_texto);
                //Si el valor es nulo regresaremos un string vacío
                if (valor == null)
                { return ""; }
                return valor;
                
            }

            set 
            { 
              
                    // The inner box is updated first. SetValue then stores the same value. The
                    // property system raises the callback only when the value changes, so the
                    // callback calling back into this setter does not loop.
                    this.txtFechasComentariosDatos.Text = value;
                  
                   this.SetValue(_texto, value);

            }
        }


        /// <summary>
        /// Default source element for the binding created in FuncionLoaded.
        /// </summary>
        private string _elementName = "LayoutRoot_Fuente";
        [System.ComponentModel.Category("Propiedades VELLELIO")]
        public string ElementName
        {
            get { return _elementName; }
            set { _elementName = value; }
        }

        /// <summary>
        /// Default first segment of the binding path; with PropiedadMapeo "Nombre" the path becomes
        /// DataContext.Nombre on LayoutRoot_Fuente.
        /// </summary>
        private string _rutaMapeo = "DataContext";
        //RutaMapeo
        [System.ComponentModel.Category("Propiedades VELLELIO")]
        public string RutaMapeo
        {
            get { return _rutaMapeo; }
            set { _rutaMapeo = value; }
        }

        [System.ComponentModel.Category("Propiedades VELLELIO")]
        public string TextoAyudaHypervinculo
        {
            get { return _textoAyudaHypervinculo; }

            set 
            { 
                _textoAyudaHypervinculo = value;

                this.txtFechasComentariosDatos.TextoAyudaHypervinculo = value;

            }
        }
        
        /// <summary>
        /// Object handed to the popup when the hyperlink is clicked; it is read at click time.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public object EntidadInformacionGenerica
        {
            get { return _entidadInformacionGenerica;}
            set { _entidadInformacionGenerica = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public VelleLio.Silverlight.Controls.AdministradorPersistencia Ap
        {
            get { return _ap; }
            set { _ap = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public VelleLio.Silverlight.Controls.BarraBotones Barra
        {
            get { return _barra; }
            set { _barra = value; }
        }


        #endregion

        public ctrlInformacionGenericaDatos()
        {
            InitializeComponent();
            // The binding is rebuilt on each Loaded, so a control that re-enters the tree binds
            // with the current mapping properties.
            this.Loaded += delegate { FuncionLoaded(); };

            //Creamos el delegado para que nos redirija a la parte del código
            //privado el Keydown y repetirlo mas adelante resulto más lioso asi que mejor lo mapeamos
#pragma warning disable 612,618
            txtFechasComentariosDatos.Hipervinculo_onClick += new EventHandler(txtFechasComentariosDatos_Hipervinculo_onClick);
        }

       
        void txtFechasComentariosDatos_Hipervinculo_onClick(object sender, EventArgs e)
        {
            MostrarInformarcionGenerica();

        }

        private static void Texto_PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Routes changes from the binding or SetValue into the Text setter so the inner text
            // box shows them.
            var ctrl = (ctrlInformacionGenericaDatos)d;
            ctrl.Text = (string)e.NewValue;
        }


        public void FuncionLoaded()
        {
            // TwoWay means edits in the text box flow back to the mapped property on the source
            // element's data.
            this.SetBinding(_texto, new System.Windows.Data.Binding(this._rutaMapeo + "." + this.PropiedadMapeo) { ElementName = _elementName, Mode = System.Windows.Data.BindingMode.TwoWay });

        }

        /// <summary>
        /// AntesAbrirCaptura is raised before EntidadInformacionGenerica, Barra and Ap are read, so
        /// values a subscriber assigns to them are the ones the popup receives.
        /// </summary>
        public void MostrarInformarcionGenerica()
        {
            //Checamos si el evento se instaació alguien
           if (AntesAbrirCaptura != null) AntesAbrirCaptura(this, new System.EventArgs());

            //manda a llamar y abre el popup
           ctrlInformacionGenerica ctrlInformacionGenericaFechaComentarios= new ctrlInformacionGenerica(this.EntidadInformacionGenerica,this.Barra,this.Ap);
           // Wrapping the delegate copies its current invocation list, so handlers added to
           // Aceptar_Click later do not reach this popup.
           if (this.Aceptar_Click != null)
               ctrlInformacionGenericaFechaComentarios.Aceptar_Click += new EventHandler(this.Aceptar_Click);

           // A new popup, with its own clone of the entity, is built on every click.
           ctrlInformacionGenericaFechaComentarios.Show();

        }



    }
}
