/*
 * Removes a database entry chosen in the database menu, either dropping the database on its server
 * as well or only deleting it from the menu's XML list. The menu constructor takes the selected
 * tree item and keeps it with its group. On load, a session factory is created on the server for
 * that database, and the reply disables the access-key box and moves focus to the proceed button.
 * Proceeding first asks the server whether the database exists; confirmation dialogs then choose
 * between EliminarBaseDatos and EliminarBaseDatosDeXml. A successful removal closes the popup and
 * makes the menu reload its database lists.
 */
using System;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using VelleLio.Silverlight.Base;
using VelleLio.Silverlight.Controls;
using KioskoSuperNOMINA.UI.Core;
using KioskoSuperNOMINA.UI.Servicios;

namespace KioskoSuperNOMINA.UI.Home
{
    public partial class PopupBajaBaseDatos : Popup
    {
        #region Variables

        private String _grupo;
        /// <summary>
        /// Selected tree item at construction; the requests read its server, name and credentials
        /// from here.
        /// </summary>
        private BaseDatos _baseDatos;
        /// <summary>
        /// Menu that opened the popup; it is asked to reload its lists after a removal succeeds.
        /// </summary>
        private MenuBaseDatos _menu;

        #endregion

        #region Constructores

        /// <summary>
        /// Builds the popup without a menu: _baseDatos, _grupo and _menu stay unset, no Loaded
        /// handler is attached, and only the key handlers are wired.
        /// </summary>
        public PopupBajaBaseDatos()
            : base((UserControlContainer)Application.Current.RootVisual)
        {
            InitializeComponent();
            AddHandlers();
        }

        /// <summary>
        /// The menu's TreeMenu.SelectedItem must be a BaseDatos, since the cast throws otherwise.
        /// </summary>
        public PopupBajaBaseDatos(MenuBaseDatos menu)
            : base((UserControlContainer)Application.Current.RootVisual)
        {
            InitializeComponent();

            _baseDatos = (BaseDatos)menu.TreeMenu.SelectedItem;
            _grupo = _baseDatos.grupo;
            _menu = menu;

            // The server request starts on Loaded rather than in the constructor, so it runs once
            // the popup has loaded.
            Loaded += PopupBajaBaseDatos_Loaded;
            AddHandlers();
        }

        #endregion

        #region Inicializando

        void PopupBajaBaseDatos_Loaded(object sender, RoutedEventArgs e)
        {
            CrearNhSessionFactory();

            txtGrupo.Text = _grupo;
            txtNombreBaseDatos.Text = _baseDatos.nombre;
        }

        private void AddHandlers()
        {
            KeyDown += PopupBajaBaseDatos_KeyDown;
            // The same handler receives both ordinary key presses and the popup's Tecla_Rapida
            // event.
            Tecla_Rapida += PopupBajaBaseDatos_KeyDown;
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Sends the login and password as stored in BaseDatos, without Base64 decoding, plus the
        /// server and database name. The reply body is not read: any completed reply disables the
        /// access-key box and focuses btnProceder1.
        /// </summary>
        private void CrearNhSessionFactory()
        {
            var parametros = new System.Collections.Generic.Dictionary<String, Object>();
            parametros.Add("usuario", _baseDatos.login);
            parametros.Add("contrasena", _baseDatos.password);
            parametros.Add("servidor", _baseDatos.servidor);
            parametros.Add("baseDatos", _baseDatos.nombre);

            AjaxRequest n = new AjaxRequest()
            {
                Params = parametros,
                Uri = "Config/CrearNHSessionFactory",
                AjaxResponse = delegate(object s, UploadStringCompletedEventArgs a)
                {
                    txtClaveAcceso.Habilitar = false;
                    btnProceder1.Foco(100);
                }
            };

            n.Request(busy_baja_base_datos);
        }

        #endregion

        #region Eventos

        private void PopupBajaBaseDatos_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Sends decoded credentials, the group and the typed access key. It then hands the
        /// server's success flag to callback as its sender, with an empty EventArgs.
        /// </summary>
        private void ValidarClaveAcceso(EventHandler callback = null)
        {
            var parametros = new System.Collections.Generic.Dictionary<String, Object>();
            parametros.Add("usuario", Security.Base64Decode(_baseDatos.login));
            parametros.Add("contrasena", Security.Base64Decode(_baseDatos.password));
            parametros.Add("servidor", _baseDatos.servidor);
            parametros.Add("baseDatos", _baseDatos.nombre);
            parametros.Add("grupo", _grupo);
            parametros.Add("claveAcceso", txtClaveAcceso.Text);

            AjaxRequest n = new AjaxRequest()
            {
                Uri = "Config/ValidarClaveAcceso",
                Params = parametros,
                AjaxResponse = new UploadStringCompletedEventHandler(delegate(Object s, UploadStringCompletedEventArgs a)
                {
                    // The reply JSON is read as a ServerResult, and only its success flag reaches
                    // the caller.
                    ServerResult r = (ServerResult)JsonManager.ConvertJsonToObject(typeof(ServerResult), a.Result);
                    callback(r.success, new EventArgs());
                })
            };

            n.Request(busy_baja_base_datos);
        }

        /// <summary>
        /// Checks on the server that the database exists before deleting. If it does, an
        /// information alert warns that the entry will leave the menu. Aceptar opens a second
        /// question, where Aceptar drops the database on the server and any other answer removes
        /// only the XML entry; cancelling the first alert returns focus to the access-key box. If
        /// it does not exist, the server's message is shown and Aceptar removes the XML entry.
        /// </summary>
        private void btnProceder_Click(object sender, RoutedEventArgs e)
        {
            var parametros = new System.Collections.Generic.Dictionary<String, Object>();
            parametros.Add("usuario", _baseDatos.login);
            parametros.Add("contrasena", _baseDatos.password);
            parametros.Add("servidor", _baseDatos.servidor);
            parametros.Add("baseDatos", _baseDatos.nombre);

            AjaxRequest n = new AjaxRequest()
            {
                Params = parametros,
                Uri = "Config/ExisteBaseDatos",
                AjaxResponse = delegate(Object s, UploadStringCompletedEventArgs a)
                {
                    // The busy indicator is cleared as soon as the reply arrives, before any
                    // dialog opens.
                    busy_baja_base_datos.IsBusy = false;
                    var result = JsonManager.ConvertJsonToObject(typeof(ServerResult), a.Result) as ServerResult;

                    if (result.success == true)
                    {

                        String _mensaje = "Después de este paso se ELIMINARÁ del Menú Base de Datos.";
                        CajaAlerta.Mostrar(_mensaje, enumTipoAlerta.Informacion, enumTipoSecuenciaBotones.Aceptar | enumTipoSecuenciaBotones.Cancelar, delegate(Object ss, EventArgs aa)
                        {
                            if ((enumTipoBotonAlerta)ss == enumTipoBotonAlerta.Aceptar)
                            {
                                String _pregunta = "¿Borrar Base de Datos del Servidor?";
                                CajaAlerta.Mostrar(_pregunta, enumTipoAlerta.Pregunta, enumTipoSecuenciaBotones.Aceptar | enumTipoSecuenciaBotones.Cancelar, delegate(Object sss, EventArgs aaa)
                                {
                                    if ((enumTipoBotonAlerta)sss == enumTipoBotonAlerta.Aceptar)
                                    {
                                        this.EliminarBaseDatos(_baseDatos);
                                    }
                                    else
                                    {
                                        this.EliminarBaseDatosDeXml(_baseDatos);
                                    }
                                });
                            }
                            else
                            {
                                txtClaveAcceso.Foco(100);
                            }
                        });
                    }
                    else
                    {
                        String _pregunta = result.message;
                        CajaAlerta.Mostrar(_pregunta, enumTipoAlerta.Pregunta, enumTipoSecuenciaBotones.Aceptar | enumTipoSecuenciaBotones.Cancelar, delegate(Object ss, EventArgs aa)
                        {
                            if ((enumTipoBotonAlerta)ss == enumTipoBotonAlerta.Aceptar)
                            {
                                this.EliminarBaseDatosDeXml(_baseDatos);
                            }
                        });
                    }
                }
            };

            n.Request(busy_baja_base_datos);
        }

        /// <summary>
        /// Drops the database on its server, using the popup's _baseDatos and _grupo with decoded
        /// credentials and the typed access key. On success, the popup closes and the menu reloads
        /// its lists. On failure, the server's message is shown and the popup stays open for
        /// another try.
        /// </summary>
        public void EliminarBaseDatos(BaseDatos bd)
        {
            // Set here and passed to Request through the same container; the response handler
            // clears it.
            busy_baja_base_datos.IsBusy = true;

            var parametros = new System.Collections.Generic.Dictionary<String, Object>();
            parametros.Add("usuario", Security.Base64Decode(_baseDatos.login));
            parametros.Add("contrasena", Security.Base64Decode(_baseDatos.password));
            parametros.Add("servidor", _baseDatos.servidor);
            parametros.Add("baseDatos", _baseDatos.nombre);
            parametros.Add("grupo", _grupo);
            parametros.Add("claveAcceso", txtClaveAcceso.Text);

            AjaxRequest n = new AjaxRequest()
            {
                Uri = "Config/EliminarBaseDatosSL",
                Params = parametros,
                AjaxResponse = delegate(Object s, UploadStringCompletedEventArgs a)
                {
                    busy_baja_base_datos.IsBusy = false;
                    var resultado = JsonManager.ConvertJsonToObject(typeof(ServerResult), a.Result) as ServerResult;

                    if (resultado.success)
                    {
                        this.Close();
                        _menu.AjaxObtenerListasBasesDatos();
                    }
                    else
                    {
                        CajaAlerta.Mostrar(resultado.message, enumTipoAlerta.Informacion, enumTipoSecuenciaBotones.Aceptar);
                    }
                }
            };

            n.Request(busy_baja_base_datos);
        }
        
        /// <summary>
        /// Removes only the menu's XML entry, reading every parameter, the group included, from bd
        /// rather than from the popup's fields.
        /// </summary>
        public void EliminarBaseDatosDeXml(BaseDatos bd, EventHandler callback = null)
        {
            busy_baja_base_datos.IsBusy = true;

            var parametros = new System.Collections.Generic.Dictionary<String, Object>();
            parametros.Add("usuario", Security.Base64Decode(bd.login));
            parametros.Add("contrasena", Security.Base64Decode(bd.password));
            parametros.Add("servidor", bd.servidor);
            parametros.Add("baseDatos", bd.nombre);
            parametros.Add("grupo", bd.grupo);

            AjaxRequest n = new AjaxRequest()
            {
                Uri = "Config/EliminarBaseDatosXML",
                Params = parametros,
                AjaxResponse = delegate(Object s, UploadStringCompletedEventArgs a)
                {
                    busy_baja_base_datos.IsBusy = false;
                    var resultado = JsonManager.ConvertJsonToObject(typeof(ServerResult), a.Result) as ServerResult;
                    
                    if (resultado.success)
                    {
                        // Without a callback, the popup finishes the removal itself by closing and
                        // refreshing the menu. With one, control passes to the callback with this
                        // popup as sender, and the popup stays open.
                        if (callback == null)
                        {
                            this.Close();
                            _menu.AjaxObtenerListasBasesDatos();
                        }
                        else
                        {
                            callback(this, new EventArgs());
                        }
                    }
                    else
                    {
                        CajaAlerta.Mostrar(resultado.message, enumTipoAlerta.Informacion, enumTipoSecuenciaBotones.Aceptar);
                    }
                }
            };

            n.Request(busy_baja_base_datos);
        }

        #endregion

        #region Control de Botones

        private void btnProceder1_Boton_Click(object sender, EventArgs e)
        {
            FuncionProceder();
        }

        /// <summary>
        /// Performs the same existence check and first warning as btnProceder_Click, but the second
        /// question offers Sí, No and Cancelar. Sí drops the database on the server, No removes
        /// only the XML entry, and Cancelar refocuses the access-key box. For example, a database
        /// that exists, answered with Aceptar and then No, ends in EliminarBaseDatosDeXml. Unlike
        /// btnProceder_Click, this reply handler does not clear the busy indicator itself.
        /// </summary>
        private void FuncionProceder()
        {
            var parametros = new System.Collections.Generic.Dictionary<String, Object>();
            parametros.Add("usuario", _baseDatos.login);
            parametros.Add("contrasena", _baseDatos.password);
            parametros.Add("servidor", _baseDatos.servidor);
            parametros.Add("baseDatos", _baseDatos.nombre);

            AjaxRequest n = new AjaxRequest()
            {
                Params = parametros,
                Uri = "Config/ExisteBaseDatos",
                AjaxResponse = delegate(Object s, UploadStringCompletedEventArgs a)
                {
                    var result = JsonManager.ConvertJsonToObject(typeof(ServerResult), a.Result) as ServerResult;

                    if (result.success == true)
                    {

                        String _mensaje = "Después de este paso se ELIMINARÁ del Menú Base de Datos.";
                        CajaAlerta.Mostrar(_mensaje, enumTipoAlerta.Informacion, enumTipoSecuenciaBotones.Aceptar | enumTipoSecuenciaBotones.Cancelar, delegate(Object ss, EventArgs aa)
                        {
                            if ((enumTipoBotonAlerta)ss == enumTipoBotonAlerta.Aceptar)
                            {
                                String _pregunta = "¿Borrar Base de Datos del Servidor?";
                                CajaAlerta.Mostrar(_pregunta, enumTipoAlerta.Pregunta, enumTipoSecuenciaBotones.Si_No_Cancelar, delegate(Object sss, EventArgs aaa)
                                {
                                    if ((enumTipoBotonAlerta)sss == enumTipoBotonAlerta.Si)
                                    {
                                        this.EliminarBaseDatos(_baseDatos);
                                    }

                                    else if ((enumTipoBotonAlerta)sss == enumTipoBotonAlerta.No)
                                    {
                                        this.EliminarBaseDatosDeXml(_baseDatos);
                                    }
                                    else
                                    {
                                        this.txtClaveAcceso.Foco(100);
                                    }
                                });
                            }
                            else
                            {
                                this.txtClaveAcceso.Foco(100);
                            }
                        }
                        );
                    }
                    else
                    {
                        // When the database is not found, the server's message becomes the
                        // question. Aceptar removes the XML entry, and cancelling leaves
                        // everything as it is.
                        String _pregunta = result.message;
                        CajaAlerta.Mostrar(_pregunta, enumTipoAlerta.Pregunta, enumTipoSecuenciaBotones.Aceptar | enumTipoSecuenciaBotones.Cancelar, delegate(Object ss, EventArgs aa)
                        {
                            if ((enumTipoBotonAlerta)ss == enumTipoBotonAlerta.Aceptar)
                            {
                                this.EliminarBaseDatosDeXml(_baseDatos);
                            }
                        });
                    }
                }
            };

            n.Request(busy_baja_base_datos);    
        }

        /// <summary>
        /// Closes without removing anything or refreshing the menu.
        /// </summary>
        private void boton1_Boton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion
    }
}
