/*
 * Edits a caller-supplied object in a popup whose controls bind to it, and keeps a clone taken at
 * construction to detect changes. Accepting compares the object with that clone. When they differ,
 * it marks the button bar as modified and may hide the leave controls. It then raises
 * Aceptar_Click with the object as sender. Closing without accepting swaps the clone back into the
 * field and runs the same path.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using KioskoSuperNOMINA.UI.Core;
using VelleLio.Silverlight.Controls;
using VelleLio.Silverlight.Base;

namespace KioskoSuperNOMINA.UI.Catalagos
{
    public partial class ctrlInformacionGenerica : Popup
    {
        /// <summary>
        /// Object passed by the caller; the controls edit it in place through the DataContext set
        /// on load, and it is the sender given to Aceptar_Click.
        /// </summary>
        private object _EntidadInformacionGenerica;
        /// <summary>
        /// Clone taken in the constructor before any edit; it is the baseline for change detection
        /// and the value put back when the popup closes without accept.
        /// </summary>
        private object _EntidadInformacionGenericaInicial;
        private BarraBotones _barraBotones;
        private VelleLio.Silverlight.Controls.AdministradorPersistencia _pManager;
        /// <summary>
        /// Set only by the accept button; FuncionAceptar and the Closed handler read it to tell a
        /// confirmed edit from a cancel.
        /// </summary>
        private bool _esAceptar;

        public event EventHandler Aceptar_Click;

   public ctrlInformacionGenerica(object  entidadInformacionGenerica, BarraBotones barraBotones = null,
            VelleLio.Silverlight.Controls.AdministradorPersistencia pManager = null)
        {
            InitializeComponent();
            this._EntidadInformacionGenerica = entidadInformacionGenerica;
            this._barraBotones = barraBotones;
            this._pManager = pManager;
            // The clone has to be taken here, before Loaded binds the controls, or edits would
            // already be part of the baseline.
            this._EntidadInformacionGenericaInicial = VelleLio.Silverlight.Base.Tools.Clonar(entidadInformacionGenerica);
            this.Loaded += new RoutedEventHandler(ctrlInformacionGenerica_Loaded);
            this.KeyDown += new KeyEventHandler(ctrlInformacionGenerica_KeyDown);
            this.Tecla_Rapida += new System.EventHandler< KeyEventArgs>(ctrlInformacionGenerica_KeyDown);
            this.Closed += new System.EventHandler(ctrlInformacionGenerica_Closed);

        }

        void ctrlInformacionGenerica_Closed(object sender, System.EventArgs e)
        {
            // btnAceptar sets the flag before FuncionAceptar, so a Closed raised afterwards skips
            // this branch and the accept path does not run twice.
            if(!_esAceptar)
            {
                // Aceptar_Click listeners then receive the snapshot rather than the edited object.
                _EntidadInformacionGenerica = _EntidadInformacionGenericaInicial;
                FuncionAceptar();
            }
        }

        private void ctrlInformacionGenerica_Loaded(object sender, RoutedEventArgs e)
        {
            // Binding to the original object means every edit changes the caller's instance
            // directly, which is why the separate clone is needed.
            this.LayoutRoot_Fuente.DataContext = _EntidadInformacionGenerica;
            this.cajaTexto2.Foco(100);
        }


        void ctrlInformacionGenerica_KeyDown(object sender, KeyEventArgs e)
        {
           

        }

        #region

        private void btnAceptar_Boton_Click(object sender, EventArgs e)
        {
            _esAceptar = true;
            FuncionAceptar();
           
        }

        private void FuncionAceptar()
        {
           
            Type objetoType= _EntidadInformacionGenerica.GetType();

            //Si existe un cambio aumentamos el contador
            if (!VelleLio.Silverlight.Base.Tools.CompararObjetos(objetoType, _EntidadInformacionGenericaInicial, _EntidadInformacionGenerica))
            {
                // The toolbar is only touched on an explicit accept, never on the path reached
                // from Closed.
                if( this._barraBotones!=null && _esAceptar)
                {
                    this._barraBotones.ModificarBarra(true);

                     //Esperamos a que se actualice el valor del contador y envíamos el evento que modifica el Foco
                   Tools.TimerUnaSolaVez(500, delegate
                   {
                       this._barraBotones.EnviarFoco();
                   });
                }

                // The leave controls are hidden only when a change was detected, the user
                // accepted, and cajaFecha3 is empty.
                if (this._pManager!=null && _esAceptar&&string.IsNullOrEmpty(this.cajaFecha3.Text))
                {
                    //Si la fecha de baja es vacia quitamos los controles de BajaMotivo y Fecha Antigüedad
                    this._pManager.OcultarBaja();
                   

                }
            }

            if (Aceptar_Click != null)
            {
                // The sender is the entity, not this popup, so handlers take the data from sender.
                Aceptar_Click(this._EntidadInformacionGenerica, new EventArgs());


            }
            this.DialogResult = true;


        }

       //Boton Cancelar
        private void btnCancelar_Boton_Click(object sender, EventArgs e)
        {
            // Closing here leaves _esAceptar false, so ctrlInformacionGenerica_Closed restores the
            // clone.
            this.Close();
        }

        private void btnAceptar_Boton_KeyDown(object sender, EventArgs e)
        {
           

            //Al momento de presionar Escape en el control btnAceptar redirigirá a el cajaFecha3
           if( ((KeyEventArgs)sender).Key.Equals(Key.Escape)){
               // Cancelling the button's own navigation before moving focus leaves cajaFecha3 as
               // the only focus target for this Escape.
               this.btnAceptar.CancelarNavegacion = true;
               this.cajaFecha3.Foco(1);

           }
        }

        private void btnCancelar_Boton_KeyDown(object sender, EventArgs e)
        {



            //Al momento de presionar Escape en el control btnCancelar redirigirá a el cajaFecha3
            if (((KeyEventArgs)sender).Key.Equals(Key.Escape))
            {
                this.btnCancelar.CancelarNavegacion = true;
                this.cajaFecha3.Foco(1);

            }
        }

        #endregion

    }
}
