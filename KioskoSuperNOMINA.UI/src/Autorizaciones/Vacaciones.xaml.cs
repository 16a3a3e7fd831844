/*
 * Shows one vacation request in a kiosk page and handles changing its status and saving it. The
 * constructor sets up a persistence manager for SolicitudVacacion, keyed on "Clave" through
 * cboClave. On first load, the page hooks the parent page's form-complete event so the request is
 * fetched by key. It also hides the toolbar buttons and fills the status combo from the enum. Each
 * search result is copied into the labels, the combo and the DataContext, and the employee's
 * balance is fetched over AJAX. After a save, a second AJAX call sends the notification built from
 * the current control values.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using KioskoSuperNOMINA.UI.Servicios;
using KioskoSuperNOMINA.UI.Core;
using VelleLio.Silverlight.Controls;
using VelleLio.ToolBar;
using System.Windows.Browser;
using VelleLio.Silverlight.Base;

namespace KioskoSuperNOMINA.UI.Autorizaciones
{
    public partial class Vacaciones : PaginaBase
    {
        private bool _loaded;
        private int _idSolicitud;
        private bool _cambiarEstado = false;
        private Home.Principal _principal;

        /// <summary>
        /// Both parameters are optional. With the defaults, the page loads key 0 and leaves the
        /// entity's status untouched when saving.
        /// </summary>
        public Vacaciones(int idSolicitud = 0, bool cambiarEstado = false)
        {
            InitializeComponent();
            
            IniciaAdministrador();

            _loaded = false;
            _idSolicitud = idSolicitud;
            _cambiarEstado = cambiarEstado;
            this.Loaded += new RoutedEventHandler(Incidencias_Loaded);

            // The generic-information popup reads and writes the object through
            // LayoutRoot_Fuente.DataContext cast to SolicitudIncidencia. That means a DataContext
            // must already be assigned, normally by AsignarResultadoBusqueda, before the popup is
            // used.
            txtInformacionGenerica.Aceptar_Click += delegate(object s, EventArgs a)
            {
                ((SolicitudIncidencia)LayoutRoot_Fuente.DataContext).InformacionGenerica = (InformacionGenerica)s;
            };

            txtInformacionGenerica.AntesAbrirCaptura += delegate(object s, EventArgs a)
            {
                txtInformacionGenerica.EntidadInformacionGenerica = ((SolicitudIncidencia)LayoutRoot_Fuente.DataContext).InformacionGenerica;

                // When the current request has no generic information, the popup is given a fresh
                // empty instance instead of null.
                if (((SolicitudIncidencia)LayoutRoot_Fuente.DataContext).InformacionGenerica == null)
                {
                    txtInformacionGenerica.EntidadInformacionGenerica = new InformacionGenerica();
                }
            };
        }

        private void Incidencias_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Loaded can fire again whenever the control re-enters the visual tree. The flag keeps
            // the FormComplete handler from being attached twice and keeps the status items from
            // being added again.
            if (!_loaded)
            {
                if (PaginaBase != null)
                {
                    PaginaBase.RequestManager.FormComplete += delegate(object s, EventArgs a)
                    {
                        // The first load uses the id passed to the constructor.
                        // AsignarResultadoBusqueda resets _idSolicitud to 0, so any later
                        // FormComplete loads with 0.
                        Pmanager.ObtenerEntidad(enumTipoBusquedaEntidad.Clave, 0, "", busy_vacaciones, null, _idSolicitud);
                    };

                    // The host's print option and toolbar buttons are hidden, so this page offers
                    // no new, delete, search, navigation or save buttons of its own.
                    PaginaBase.MostrarBotonImprimir = false;

                    PaginaBase.ObtenerBarraBotones().MostrarBoton(enumTipoBoton.Borrar, false);
                    PaginaBase.ObtenerBarraBotones().MostrarBoton(enumTipoBoton.Nuevo, false);
                    PaginaBase.ObtenerBarraBotones().MostrarBoton(enumTipoBoton.Buscar, false);
                    PaginaBase.ObtenerBarraBotones().MostrarBoton(enumTipoBoton.Siguiente, false);
                    PaginaBase.ObtenerBarraBotones().MostrarBoton(enumTipoBoton.Adelante, false);
                    PaginaBase.ObtenerBarraBotones().MostrarBoton(enumTipoBoton.Anterior, false);
                    PaginaBase.ObtenerBarraBotones().MostrarBoton(enumTipoBoton.Grabar, false);
                }

                ObtenerEstados();
                _loaded = true;
            }
        }

        private void IniciaAdministrador()
        {
            // This wiring runs in the constructor, before Loaded. The manager's events are
            // therefore hooked before any fetch can raise them.
            Pmanager.Busy = busy_vacaciones;

            Pmanager.TipoEntidad = typeof(SolicitudVacacion);
            Pmanager.TipoEntidadLista = typeof(ListaSolicitudVacacion);
            Pmanager.PropiedadClave = "Clave";

            Pmanager.ResultadoObtenerBusquedaGenerica += delegate(object s, EventArgs a)
            {
                ServiciosBusquedaGenerica.MostrarBusquedaGenerica((AdministradorPersistencia)s, "Solicitud - Vacaciones", "", null, false);
            };

            Pmanager.ResultadoBusqueda += new EventHandler(AdminP_ResultadoBusqueda);

            // These names refer to the key control cboClave, which AsignarResultadoBusqueda and
            // AdminP_DespuesGrabarEntidad also read and write directly.
            Pmanager.ControlClave = "cboClave";
            Pmanager.ControlFoco = "cboClave";

            Pmanager.AntesGrabarEntidad += new EventHandler(AdminP_AntesGrabarEntidad);
            Pmanager.CosultarTotalRegistros = false;
            Pmanager.DespuesGrabarEntidad += new EventHandler(AdminP_DespuesGrabarEntidad);
        }

        void AdminP_AntesGrabarEntidad(object sender, EventArgs e)
        {
            // The status is copied from the combo into the entity before EjecutarGrabar runs, so
            // the save carries the selected value. When _cambiarEstado is false, the entity keeps
            // the status it was loaded with.
            if (this._cambiarEstado) {
                SolicitudActual.Estado = (EnumEstadoSolicitudVacacion)cboEstados.SelectedId;
            }

            Pmanager.EjecutarGrabar();
        }

        void AdminP_DespuesGrabarEntidad(object sender, EventArgs e)
        {
            int id = 0;
            int estado = 0;
            string comentario = "";
            int empleado = 0;
            // Every value is read from the controls rather than the entity. A key or employee text
            // that fails to parse is sent as 0, the date goes as the raw text, and the comment is
            // always empty.
            string fecha = txtFecha.Text;

            int.TryParse(cboClave.Text, out id);
            estado = cboEstados.SelectedId;

            int.TryParse(txtEmpleado.Text, out empleado);

            new AjaxRequest()
            {
                Uri = "Configuracion/enviarCorreoSolicitudVacacion",
                Params = new Dictionary<string, object>
                {
                    {"idSolicitud",id},
                    {"estado",estado},
                    {"comentario",comentario},
                    {"idEmpleado",empleado},
                    {"fecha",fecha}
                },
                AjaxResponse = delegate(object ss, UploadStringCompletedEventArgs aa)
                {

                    ServerResult result = (ServerResult)JsonManager.ConvertJsonToObject(typeof(ServerResult), aa.Result);

                    // The server's message is shown only when success is true. Otherwise the
                    // response produces nothing visible.
                    if (result.success)
                    {
                        CajaAlerta.Mostrar(result.message, enumTipoAlerta.Mensaje, enumTipoSecuenciaBotones.Aceptar, null);
                    }
                }
            }.Request();
        }

        void AdminP_ResultadoBusqueda(object sender, EventArgs e)
        {
            AsignarResultadoBusqueda((SolicitudVacacion)Pmanager.Entidad);
        }

        private void AsignarResultadoBusqueda(SolicitudVacacion entity)
        {
            // Clearing the id means a later FormComplete reload no longer targets the request this
            // page was opened with.
            _idSolicitud = 0;

            // Example: for an unsaved entity (Id 0) whose key box shows "0", the box is changed to
            // "1". Any other key text is left as it is.
            if (entity.Id == 0 && cboClave.Text == "0") 
            {
                cboClave.Text = "1";
            }
            // MostrarEstado reads Pmanager.Entidad. Here that is the same object as entity,
            // because AdminP_ResultadoBusqueda passes Pmanager.Entidad.
            MostrarEstado();
            mostrarsaldo(entity.Empleado.Clave.ToString());

            if (entity.InformacionGenerica != null)
            {
                if (entity.InformacionGenerica.CodigoPersona != null)
                {
                    txtEmpleado.Text = entity.InformacionGenerica.CodigoPersona.Clave.ToString();
                    lblEmpleado.Text = entity.InformacionGenerica.CodigoPersona.Nombre;
                }
            }

            // The combo's numeric id matches the enum's integer value, because ObtenerEstados
            // built each item with Id = (int)value.
            cboEstados.SelectedId = (int)entity.Estado;

            LayoutRoot_Fuente.DataContext = entity;
        }

        private void ObtenerEstados()
        {
            // One combo item is added per enum member, in enum order. The member name is used for
            // every display field.
            foreach (EnumEstadoSolicitudVacacion value in System.Enum.GetValues(typeof(EnumEstadoSolicitudVacacion)))
            {
                AgregarItemCombo(cboEstados, (int)value, value.ToString());
            }
        }

        private void AgregarItemCombo(ComboText cbo, int id, string nombre)
        {
            // The item list is created on first use. Later calls append to it, so calling this
            // twice for the same value makes a duplicate entry.
            if (cbo.ItemsSource == null) cbo.ItemsSource = new VelleLio.Silverlight.Controls.Core.ListaConsultaGenerica();

            ((VelleLio.Silverlight.Controls.Core.ListaConsultaGenerica)cbo.ItemsSource).Add(new VelleLio.Silverlight.Controls.Core.ConsultaGenerica()
            {
                Id = id,
                Clave = nombre,
                Nombre = nombre,
                ClaveNombre = nombre
            });
        }

        private void MostrarEstado()
        {
            borderEstado.Visibility = Visibility.Visible;
            lblEstado.Text = string.Format("Estado: {0}", ((SolicitudVacacion)Pmanager.Entidad).Estado.ToString());
        }

        private void mostrarsaldo(string clave)
        {
            int ClaveEmpleado = 0;
            // The balance is requested only when the key parses as an integer. Otherwise lblSaldo
            // keeps its previous text.
            if (int.TryParse(clave, out ClaveEmpleado))
            {
                new AjaxRequest()
                {
                    Uri = "Configuracion/BuscarEmpleadoKioskoPorClave",
                    Params = new Dictionary<string, object>
                    {
                        {"ClaveEmpleado",ClaveEmpleado}
                    },
                    AjaxResponse = delegate(object ss, UploadStringCompletedEventArgs aa)
                    {
                        EmpleadoKiosko dato = (EmpleadoKiosko)JsonManager.ConvertJsonToObject(typeof(EmpleadoKiosko), aa.Result);

                        lblSaldo.Text = dato.SaldoVAC.ToString();
                    }

                }.Request();
            }
        }

        private PaginaBase PaginaBase
        {
            get
            {
                // The parent is looked up again on every access, so each toolbar call in
                // Incidencias_Loaded searches the tree again. Incidencias_Loaded checks the result
                // for null before using it.
                return (PaginaBase)AdministradorPersistencia.ObtenerPadre(typeof(PaginaBase), this, "");
            }
        }

        public SolicitudVacacion SolicitudActual
        {
            get { return (SolicitudVacacion)LayoutRoot_Fuente.DataContext; }
            set { LayoutRoot_Fuente.DataContext = value; }
        }

        public Home.Principal Principal
        {
            // The value is only stored here; nothing in this class reads it.
            get { return _principal; }
            set { this._principal = value; }
        }
    }
}
