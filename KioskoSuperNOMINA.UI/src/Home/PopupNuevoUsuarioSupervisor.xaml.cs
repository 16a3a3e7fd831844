/*
 * Collects a new user's employee number, password (entered twice), profile and name. It checks
 * these fields in that order, and on the first failure shows an alert whose OK button refocuses
 * that field. When every check passes and the employee number parses as an int, it posts the
 * serialized Usuario and the profile id to "Home/CrearNuevoUsuarioSL". It then reads a
 * ServerResult from the reply. The popup closes only when the server reports success with a
 * non-empty message and the user dismisses that alert.
 */
using VelleLio.Silverlight.Base;
using VelleLio.Silverlight.Controls;
using KioskoSuperNOMINA.UI.Core;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace KioskoSuperNOMINA.UI.Home
{
    public partial class PopupNuevoUsuarioSupervisor : Popup
    {
        public PopupNuevoUsuarioSupervisor()
        {           
            InitializeComponent();

            btnVerificar.Boton_Click += new EventHandler(btnVerificar_Boton_Click);

            this.Loaded += new RoutedEventHandler(PopupNuevoUsuarioSupervisor_Loaded);
        }

        void PopupNuevoUsuarioSupervisor_Loaded(object sender, RoutedEventArgs e)
        {
            // Puts focus on the employee-number box when the popup loads.
            txtNumeroEmpleado.Foco(300);
        }

        void btnVerificar_Boton_Click(object sender, EventArgs e)
        {
            // Only the first failing check shows an alert; later fields are not checked until it
            // is corrected.
            if (txtNumeroEmpleado.Text == "")
            {
                CajaAlerta.Mostrar(txtNumeroEmpleado.TextoObligatorio, onClickBotonOK: (s, a) => { txtNumeroEmpleado.Foco(100); });
            }
            else if (txtContrasena.Text.Length == 0)
            {
                CajaAlerta.Mostrar("Debe indicar la contraseña.", onClickBotonOK: (s, a) => { txtContrasena.Foco(100); });
            }
            else if (txtContrasena2.Text.Length == 0)
            {
                CajaAlerta.Mostrar("Debe indicar la contraseña.", onClickBotonOK: (s, a) => { txtContrasena2.Foco(100); });
            }
            else if (txtContrasena.Text != txtContrasena2.Text)
            {
                // A mismatch sends focus back to the first password box.
                CajaAlerta.Mostrar("La contraseña no coicide por favor verifique.", onClickBotonOK: (s, a) => { txtContrasena.Foco(100); });
            }
            else if (cboPerfiles.SelectedId == 0)
            {
                CajaAlerta.Mostrar("Debe indicar el perfil a asignar.", onClickBotonOK: (s, a) => { cboPerfiles.Foco(100); });
            }
            else if (txtNombre.Text.Length == 0)
            {
                CajaAlerta.Mostrar("Debe indicar el nombre del empleado.", onClickBotonOK: (s, a) => { txtNombre.Foco(100); });
            }
            else
            {
                int clave;
                // The numeric check runs after all the other checks, so for example "12a" is only
                // rejected once the remaining fields are filled.
                if (!int.TryParse(txtNumeroEmpleado.Text, out clave))
                {
                    CajaAlerta.Mostrar("Debe indicar un número de empleado válido.", onClickBotonOK: (s, a) => { txtNumeroEmpleado.Foco(100); });
                    return;
                }

                // The password is taken from the second box, which the mismatch check has already
                // made equal to the first.
                Usuario usuario = new Usuario
                {
                    Clave = clave,
                    Nombre = txtNombre.Text,
                    Password = txtContrasena2.Text
                };

                new AjaxRequest
                {
                    Uri = "Home/CrearNuevoUsuarioSL",
                    Params = new Dictionary<string, object>
                    {
                        {"objUsuario", JsonManager.ConvertObjectToJSON(usuario)},
                        {"idPerfil", cboPerfiles.SelectedId}
                    },
                    AjaxResponse = (sss, aaa) =>
                    {
                        ServerResult result;
                        // If the reply cannot be turned into a ServerResult, a generic error alert
                        // is shown and nothing else happens.
                        try
                        {
                            result = (ServerResult)JsonManager.ConvertJsonToObject(typeof(ServerResult), aaa.Result);
                        }
                        catch (Exception)
                        {
                            CajaAlerta.Mostrar("Ocurrió un error al crear el usuario.");
                            return;
                        }
                        // An empty message shows nothing and leaves the popup open, whatever
                        // success says.
                        if (result.message.Length > 0)
                        {
                            // A failure message leaves the popup open so the data can be corrected
                            // and sent again.
                            if (!result.success)
                                CajaAlerta.Mostrar(result.message);
                            else
                                CajaAlerta.Mostrar(result.message, 
                                    enumTipoAlerta.Informacion, 
                                    onClickBotonOK: (s, a) => { this.Close(); });
                        }
                    }
                }.Request(null);
            }
        }
    }
}
