/*
 * Popup that collects a supervisor's employee number and password and submits them to the server.
 * The constructor keeps the calling Supervisor view and the object returned by Clonar on the given
 * user, wires forward navigation from the password box to the button bar, and hooks the bar's save
 * click. On load that object becomes the form's DataContext and only the Accept button is shown.
 * The save handler rejects empty boxes, posts Clave and Password to Home/ModificarSupervisor, and
 * on success restarts the parent view and closes; otherwise it shows the server's message.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using VelleLio.Silverlight.Controls;
using KioskoSuperNOMINA.UI.Core;
using VelleLio.Silverlight.Base;

namespace KioskoSuperNOMINA.UI.Home
{
    public partial class PopupSupervisor : Popup
    {
        Supervisor _supervisorView;
        Usuario _supervisor;

        public PopupSupervisor(Supervisor supervisorView, Usuario supervisor)
        {
            InitializeComponent();

            this._supervisorView = supervisorView;
            // Later steps read Clave and Password from this returned object, not from the
            // supervisor argument.
            this._supervisor = supervisor.Clonar();

            this.Loaded += new RoutedEventHandler(PopupSupervisor_Loaded);
            this.txtPassword.ControlSiguiente = this.barraBotones;
            // Moving forward out of the password box hands focus to the bar and shows the Accept
            // button's image, leading straight to submission.
            this.txtPassword.OnControlAdelante += delegate(object s, EventArgs a)
            {
                this.barraBotones.EnviarFoco();
                this.barraBotones.ObtenerBotonBarraBotones(enumTipoBoton._Aceptar).MostrarImagenBoton();
            };

            this.barraBotones.btnGrabar_onClick += new EventHandler(barraBotones_btnGrabar_onClick);
        }
        private void PopupSupervisor_Loaded(object sender, RoutedEventArgs e)
        {
            LayoutRoot_Fuente.DataContext = _supervisor;
            this.barraBotones.OcultarTodosLosBotones();
            this.barraBotones.MostrarBoton(enumTipoBoton._Aceptar, true);
            this.barraBotones.FocoBoton = enumTipoBoton._Aceptar;
            // Escape from the bar returns focus to the employee number box, found by its Name.
            this.barraBotones.ControlFocoESC = this.txtNumeroEmpleado.Name;
        }
        #region Botones
        void barraBotones_btnGrabar_onClick(object sender, EventArgs e)
        {
            // Each empty box stops the save before any request; closing its alert refocuses that
            // same box through Foco(100).
            if (txtNumeroEmpleado.Text == "")
            {
                CajaAlerta.Mostrar(txtNumeroEmpleado.TextoObligatorio, enumTipoAlerta.Alerta, enumTipoSecuenciaBotones.NO_SI,
                delegate(object s, EventArgs a)
                {
                    this.txtNumeroEmpleado.Foco(100);
                });

                return;
            }
            if (txtPassword.Text == "")
            {
                CajaAlerta.Mostrar(txtPassword.TextoObligatorio, enumTipoAlerta.Alerta, enumTipoSecuenciaBotones.NO_SI,
               delegate(object s, EventArgs a)
               {
                   this.txtPassword.Foco(100);
               });

                return;
            }

            // The posted values come from the DataContext object, not from the text boxes checked
            // above.
            AjaxRequest ajaxRequest = new AjaxRequest()
            {
                Uri = "Home/ModificarSupervisor",
                Params = new Dictionary<string, object>()
                {
                    {"usuario",_supervisor.Clave},
                    {"password",_supervisor.Password}
                }
            };
            ajaxRequest.AjaxResponse += new UploadStringCompletedEventHandler(delegate(object s, UploadStringCompletedEventArgs a)
                {
                    if (a.Error == null)
                    {
                        // The response body is parsed as JSON into ServerResult, and its success
                        // flag decides between closing and alerting.
                        ServerResult result = (ServerResult) JsonManager.ConvertJsonToObject(typeof(ServerResult), a.Result);
                        if (result.success)
                        {
                            this._supervisorView.Iniciar();
                            this.Close();
                        }
                        else
                        {
                            // A rejected save keeps the popup open and sends focus back to the
                            // employee number after the alert.
                            string msg = result.message;

                            CajaAlerta.Mostrar(msg, enumTipoAlerta.Alerta, enumTipoSecuenciaBotones.NO_SI,
                               delegate(object ss, EventArgs aa)
                               {
                                   this.txtNumeroEmpleado.Foco(100);
                               });
                        }
                    }
                });

            ajaxRequest.Request();
        }
        #endregion
    }
}
