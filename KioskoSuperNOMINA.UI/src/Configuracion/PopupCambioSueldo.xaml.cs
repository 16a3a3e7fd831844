/*
 * Collects a date and a salary and inserts a new movement into a caller-owned
 * ListaEmpleadoMovimientoIMSS, which is treated as newest-first. The insert position keeps that
 * order. Both the btnAsignar click and advancing out of txtSueldo run metodoAsignar. A date
 * already in the list is refused with an alert, and aceptarCambio is raised after either the
 * insert or the alert.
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


namespace KioskoSuperNOMINA.UI.Configuracion
{
    public partial class PopupCambioSueldo : Popup
    {

        /// <summary>
        /// Shared with the caller; the insert in metodoAsignar changes this same list instance.
        /// </summary>
        public ListaEmpleadoMovimientoIMSS listaIMSS;

        /// <summary>
        /// Guards the Loaded handler, which can run more than once, so the FormComplete
        /// subscription and the default date are applied once.
        /// </summary>
        private bool _loaded;
        public event EventHandler aceptarCambio;
        public PopupCambioSueldo(ListaEmpleadoMovimientoIMSS _lista)
        {
            this.listaIMSS = _lista;
            this.InitializeComponent();
            
            this._loaded = false;
            this.Loaded += new RoutedEventHandler(PopupCambioSueldo_Loaded);

            this.btnAsignar.MouseLeftButtonDown += delegate(object s, MouseButtonEventArgs a)
            {
                // Marking the press as handled stops it from bubbling past the button; the action
                // runs on release.
                a.Handled = true;
            };
            this.btnAsignar.MouseLeftButtonUp += delegate(object s, MouseButtonEventArgs a)
            {
                metodoAsignar();
            };
          

            // Advancing out of txtSueldo assigns without a click.
            this.txtSueldo.OnControlAdelante += delegate(object s, EventArgs a)
            {

                metodoAsignar();
            };
        }

        void PopupCambioSueldo_Loaded(object sender, RoutedEventArgs e)
        {
            if (!this._loaded)
            {

                RequestManager.FormComplete += new System.EventHandler(this.RequestManager_FormComplete);
                this._loaded = true;


                this.txtFecha.Fecha = DateTime.Now;
                this.txtFecha.Foco(500);
            }
        }

         void RequestManager_FormComplete(object sender, EventArgs e)
        {
           
        }

         private void metodoAsignar()
         {
             // Starting at Count makes the end of the list the insert point when no movement is
             // dated before fecha.
             int index = listaIMSS.Count;
             int indexAux = 0;
             bool cumpleFecha = false;
             // With no date selected nothing happens and aceptarCambio is not raised.
             if (!txtFecha.Fecha.HasValue) return;
             DateTime fecha = txtFecha.Fecha.Value;

             // Local copy of the event delegate, taken before any alert or close runs.
             EventHandler copia = aceptarCambio;

             // index ends as the position of the first movement dated before fecha, or the end of
             // the list when there is none. With a newest-first list [Mar, Jan] and a Feb date,
             // index is 1, so Feb goes between them.
             foreach (EmpleadoMovimientoIMSS eMovimineto in listaIMSS)
             {
                 // The loop does not stop on a match, so both the duplicate check and the position
                 // search cover the whole list.
                 if (fecha == eMovimineto.Fecha)
                 {
                     cumpleFecha = true;
                 }
                 // indexAux < index keeps the first earlier-dated position; later ones leave index
                 // unchanged.
                 if (fecha > eMovimineto.Fecha && indexAux < index)
                 {
                     index = indexAux;

                 }
                 indexAux++;
             }

             // On a duplicate nothing is inserted, the popup stays open, and focus returns to
             // txtFecha after the alert.
             if (cumpleFecha)
             {
                 CajaAlerta.Mostrar("Ya existe un movimiento con esa fecha, favor de verificar",
                                    enumTipoAlerta.Alerta,
                                    enumTipoSecuenciaBotones.Ninguno,
                                    (ss, aa) => txtFecha.Focus(),
                                    "");
             }
             else
             {

                 decimal sueldo;
                 // Salary text that does not parse exits here without raising aceptarCambio.
                 if (!decimal.TryParse(this.txtSueldo.Text, out sueldo)) return;

                 EmpleadoMovimientoIMSS eMovimineto = new EmpleadoMovimientoIMSS();
                 eMovimineto.Estatus = 1;
                 eMovimineto.Fecha = fecha;
                 eMovimineto.Tipo = "M";
                 eMovimineto.Motivo = 0;
                 // Non-numeric text was rejected above, before the insert.
                 eMovimineto.Sueldo = sueldo;

                 
                 // index never exceeds Count, so Insert stays in range and appends when index
                 // equals Count.
                 listaIMSS.Insert(index, eMovimineto);

                 this.Close();
             }
             // Raised both after an insert and after the duplicate alert, so handlers cannot
             // assume a movement was added.
             if (copia != null) copia(this, EventArgs.Empty);

         }
    }
}
