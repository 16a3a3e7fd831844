/*
 * Shows a popup for sending a chosen employee, a date and a reason to the server. Once loaded, it
 * subscribes to the request manager's form-complete event; that handler closes the popup with a
 * notice if the employee list is empty, otherwise it focuses that list. Releasing the mouse on the
 * assign button posts the values and closes the popup when a response arrives.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using VelleLio.Silverlight.Controls;
using VelleLio.Silverlight.Base;
using System.Collections.Generic;

namespace KioskoSuperNOMINA.UI.Configuracion
{
    public partial class PopupBajaEmpleado : Popup
    {
        #region Constructor
        public PopupBajaEmpleado()
        {
            //Init
            InitializeComponent();
            _loaded = false;

            Loaded += PopupBajaEmpleado_Loaded;
            // Marking the press handled leaves the action to the button-up handler below.
            btnAsignar.MouseLeftButtonDown += (s, a) => { a.Handled = true; };
            btnAsignar.MouseLeftButtonUp += (s, a) => { metodoAsignar(); };
        }

        private bool _loaded;

        void PopupBajaEmpleado_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Loaded can fire more than once, so this flag keeps the form-complete handler from
            // being attached repeatedly.
            if ( !_loaded )
            {
                RequestManager.FormComplete += RequestManager_FormComplete;
                _loaded = true;
            }
        }

        void RequestManager_FormComplete(object sender, EventArgs e)
        {
            if ( ((dynamic)cboEmpleado.ItemsSource).Count == 0 )
            {
                CajaAlerta.Mostrar("No existen empleados Registrados. Primero Registre un empleado para ingresar al Kiosko.",
                                    enumTipoAlerta.Informacion, enumTipoSecuenciaBotones.Aceptar, (s, a) => { Close(); }, "", "_Aceptar", "_Si", "_No", "_Cancelar", 270);
            }
            else
            {
                cboEmpleado.Foco(100);
            }
        }

        #endregion

        #region Metodo Asignar
        private void metodoAsignar()
        {
            // Nothing is sent unless an employee id above zero is selected; date and reason are
            // not checked.
            if (cboEmpleado.SelectedId > 0 && cboEmpleado.SelectedId > 0)
            {
                AjaxRequest request = new AjaxRequest
                {
                    Uri = "Configuracion/BajaEmpleado",
                    Params = new Dictionary<string, Object>
                    {
                        { "idEmpleado", cboEmpleado.SelectedId},
                        { "fechaBaja", txtFecha.Text},
                        { "motivo", cboMotivo.SelectedId},
                    },
                    AjaxResponse = (sss, aaa) => { Close(); }
                };
                request.Request();
            }
        }
        #endregion
    }
}
