/*
 * Opens a generic search window for an entity type and copies the chosen record's key into a text
 * box. FiltrarBusqueda reacts only to F2: it builds an AdministradorPersistencia for the type,
 * finds the matching list type by name among the loaded assemblies, wires a result handler and
 * then calls MostrarBusquedaGenerica. That method asks ObtenerColumnasTipoLista for the grid
 * columns and icon path, which are chosen by the type's simple name, then configures a
 * BusquedaGenerica and shows it. The column builders are static and return either a new list or
 * the list passed in, and the class itself keeps no state.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using VelleLio.Silverlight.Controls;

namespace KioskoSuperNOMINA.UI.Servicios
{
    /// <summary>
    /// Declares no fields, so an instance holds no state; an instance is needed only to call
    /// FiltrarBusqueda, and every other member is static.
    /// </summary>
    public class ServiciosBusquedaGenerica
    {

        /// <summary>
        /// Builds and shows a search window for _AP.TipoEntidad, so the type must already be set on
        /// _AP before the call. NombreArchivoExcel is passed straight through to the window, and
        /// BuscarAlCargar is copied onto it before Show is called.
        /// </summary>
        public static BusquedaGenerica MostrarBusquedaGenerica(AdministradorPersistencia _AP, string NombreArchivoExcel, string filtroEsp = "", EventHandler _cerrar = null, bool BuscarAlCargar = false)
        {
            ListaColumnaBusqueda columnas = new ListaColumnaBusqueda();
            string tipoFiltroDefNombre = "";
            string rutaIcono;
            // Fills the columns, icon path and default filter name from the entity's simple type
            // name; a type name not covered there yields an empty column list.
            ObtenerColumnasTipoLista(_AP.TipoEntidad, out columnas, out rutaIcono, out tipoFiltroDefNombre,filtroEsp);
            // ObtenerColumnasTipoLista sets the filter name to an empty string, so in this code
            // path the caller's filtroEsp is what ends up in FiltroTipo.
            if (string.IsNullOrEmpty(tipoFiltroDefNombre))
                tipoFiltroDefNombre = filtroEsp;

            BusquedaGenerica busquedaSeleccion = new BusquedaGenerica(_AP, "");
            // rutaIcono arrives as a full component path such as
            // "/KioskoSuperNOMINA.UI;component/Content/css/iconos/menuUsuario/mnuBusqueda
            // Generica.png", hence UriKind.Relative.
            busquedaSeleccion.Icono = new Image() { Source = new BitmapImage(new Uri(rutaIcono, UriKind.Relative)) };
            busquedaSeleccion.NombreArchivoExcel = NombreArchivoExcel;
            busquedaSeleccion.Columnas = columnas;
            busquedaSeleccion.FiltroTipo = tipoFiltroDefNombre;
            busquedaSeleccion.BuscarAlCargar = BuscarAlCargar;
            busquedaSeleccion.Show();
            // The optional close handler is subscribed after Show is called, and only when the
            // caller supplied one.
            if (_cerrar != null)
                busquedaSeleccion.Closed += _cerrar;
            // The window is returned so the caller can keep a reference to it or attach more
            // handlers.
            return busquedaSeleccion;
        }

        /// <summary>
        /// Acts only when k is F2, opening a search for tipo and writing the chosen entity's value
        /// of propiedad into caja. The returned string is initialised empty and never reassigned,
        /// so every call returns string.Empty whatever key is pressed.
        /// </summary>
        public string FiltrarBusqueda(Key k, Type tipo, CajaTexto caja, bool concatenar = true, EventHandler callback = null, string propiedad = "Clave", int nivel = 0, string filtroEsp = "", bool BuscarAlCargar = false, string delimitadorIzq = "", string delimitadorDer = "")
        {
            string cadenaBss = string.Empty;
            ListaColumnaBusqueda columnas = new ListaColumnaBusqueda();
            
            // Any other key falls straight through to the return without touching caja.
            if (k == Key.F2)
            {
                // TipoEntidadLista is looked up by the convention
                // "KioskoSuperNOMINA.UI.Core.Lista" + tipo.Name and is null when no loaded
                // assembly defines that class.
                AdministradorPersistencia APGenerico = new AdministradorPersistencia()
                {
                    TipoEntidad = tipo,
                    TipoEntidadLista = ObtenerTipoLista(tipo),
                    PropiedadClave = propiedad
                };
                // Runs when the search reports a result. The entity must have a public property
                // named by propiedad with a non-null value; if it does not, the reflection chain
                // below throws a NullReferenceException inside this handler.
                APGenerico.ResultadoBusqueda += new EventHandler((object s, EventArgs a) =>
                {
                    string nombre = string.Empty;
                    string propiedadClave = string.Empty;
                    if (caja != null)
                    {
                        // With concatenar true and existing text, values are appended
                        // comma-separated, for example "A01" plus a chosen "B02" gives "A01,B02";
                        // empty text or concatenar false replaces the text instead.
                        if (string.IsNullOrEmpty(caja.Text) || !concatenar)
                            caja.Text = APGenerico.Entidad.GetType().GetProperty(propiedad).GetValue(APGenerico.Entidad, null).ToString();
                        else
                            caja.Text += "," +  APGenerico.Entidad.GetType().GetProperty(propiedad).GetValue(APGenerico.Entidad, null).ToString();

                        // Returns focus to the box after it is filled, so the user can keep
                        // working in it.
                        caja.Foco();
                    }
                        
                    // The selected entity is passed as the sender and the event arguments are
                    // null, so callbacks must read the entity from the sender.
                    if (callback != null)
                        callback(APGenerico.Entidad, null);
                });
                // The type's simple name doubles as the Excel file name, and the close handler
                // refocuses caja whether or not anything was selected.
                MostrarBusquedaGenerica(APGenerico, tipo.Name, filtroEsp, _cerrar: new EventHandler((object ss, EventArgs aa) =>
                {
                    if (caja != null)
                        caja.Foco();
                }), BuscarAlCargar: BuscarAlCargar);
            }
            // Always string.Empty here; the result reaches the caller only through caja and
            // callback.
            return cadenaBss;
        }
       
        /// <summary>
        /// Maps an entity type's simple name to its grid columns. Every outcome gets the same icon
        /// name, and filtroEspecial is always left empty; filtroEsp is accepted but not read. Types
        /// without a case keep the empty list created below.
        /// </summary>
        private static void ObtenerColumnasTipoLista(Type tipo, out ListaColumnaBusqueda _columnas, out string _rutaIcono, out string filtroEspecial, string filtroEsp = "")
        {

            _columnas = new ListaColumnaBusqueda();
            filtroEspecial = "";
            // The same icon base name is used for every type, because no case in the switch
            // replaces it.
            _rutaIcono = "mnuBusqueda Generica";
            // Matching uses Type.Name, so two classes with the same name in different namespaces
            // get the same columns.
            switch (tipo.Name)
            {
                #region
                case "Agrupacion":
                    _columnas = ObtenerColumnasClaveNombre("Agrupacion");
                    break;
                case "CentroCostoKiosko":
                    _columnas = ObtenerColumnasClaveNombre("Centro de Costo");
                    break;
                case "ClaseLaboral":
                    _columnas = ObtenerColumnasClaveNombre("Clase Laboral");
                    break;
                case "CausaBajaFiniquito": 
                    _columnas = ObtenerColumnasClaveNombre("Causa Finiquito");
                    break;
                case "Departamento" :
                    _columnas = ObtenerColumnasClaveNombre("Nombre"); 
                    break;
                case "DepartamentoKiosko":
                    _columnas = ObtenerColumnasClaveNombre("Departamento");
                    break;
                case "DiaLaborable":
                    _columnas = ObtenerColumnasClaveNombre("Día Laborable"); 
                    break;
                // Employees show the key plus three name parts instead of the single Clave/Nombre
                // layout that most types use.
                case "EmpleadoKiosko":
                    ListaColumnaBusqueda emp = new ListaColumnaBusqueda()
                    {
                        new ColumnaBusqueda() { PropiedadMapeo = "Id", Encabezado = "Id", Ancho = 0, Alineacion = TextAlignment.Center },
                        new ColumnaBusqueda() { PropiedadMapeo = "Clave", Encabezado = "Clave", Ancho = 80, Alineacion = TextAlignment.Left },
                        new ColumnaBusqueda() { PropiedadMapeo = "ApellidoPaterno", Encabezado = "A. Paterno", Ancho = 100, Alineacion = TextAlignment.Left },
                        new ColumnaBusqueda() { PropiedadMapeo = "ApellidoMaterno", Encabezado = "A. Materno", Ancho = 100, Alineacion = TextAlignment.Left },
                        new ColumnaBusqueda() { PropiedadMapeo = "Nombre", Encabezado = "Nombre", Ancho = 120, Alineacion = TextAlignment.Left }
                    };
                    _columnas = emp;
                    break;
                case "Empleado": 
                    _columnas = ObtenerColumnasClaveNombre("Nombre");
                    break;
                case "EstadoCivil":
                    _columnas = ObtenerColumnasClaveNombre("Estado Civil");
                    break;
                case "Incidencia":
                    _columnas = ObtenerColumnasClaveNombre("Incidencia");
                    break;
                case "FormaPago": _columnas = ObtenerColumnasClaveNombre("Formas de Pago");
                    break;
                case "Nomina": 
                    _columnas = ObtenerColumnasClaveNombre("Nombre" );
                    break;
                case "Perfil":                    
                    _columnas = ObtenerColumnasClaveNombre("Nombre");
                    break;
                case "Puesto": 
                    _columnas = ObtenerColumnasClaveNombre("Puesto"); 
                    break;
                // Request types show computed "Render" properties for state and employee rather
                // than raw values; Id is kept at zero width like in the other layouts.
                case "SolicitudFiniquito":
                    _columnas = new ListaColumnaBusqueda()
                    {
                        new ColumnaBusqueda() { PropiedadMapeo = "Id", Encabezado = "Id", Ancho = 0, Alineacion = TextAlignment.Center },
                        new ColumnaBusqueda() { PropiedadMapeo = "Clave", Encabezado = "Clave", Ancho = 80, Alineacion = TextAlignment.Left },
                        new ColumnaBusqueda() { PropiedadMapeo = "EstadoRender", Encabezado = "Estado", Ancho = 80, Alineacion = TextAlignment.Left },
                        new ColumnaBusqueda() { PropiedadMapeo = "EmpleadoRender", Encabezado = "Empleado", Ancho = 250, Alineacion = TextAlignment.Left },
                    };
                    break;
                // For vacation requests the Clave column is headed "Folio", and the date and day
                // columns map raw properties while naming FechaRender and DiasRender as their
                // Render properties.
                case "SolicitudVacacion":
                    _columnas = new ListaColumnaBusqueda()
                    {
                        new ColumnaBusqueda() { PropiedadMapeo = "Id", Encabezado = "Id", Ancho = 0, Alineacion = TextAlignment.Center },
                        new ColumnaBusqueda() { PropiedadMapeo = "Clave", Encabezado = "Folio", Ancho = 80, Alineacion = TextAlignment.Left },
                        new ColumnaBusqueda() { PropiedadMapeo = "EstadoRender", Encabezado = "Estado", Ancho = 80, Alineacion = TextAlignment.Left },
                        new ColumnaBusqueda() { PropiedadMapeo = "EmpleadoRender", Encabezado = "Empleado", Ancho = 250, Alineacion = TextAlignment.Left },
                        new ColumnaBusqueda() { PropiedadMapeo = "FechaInicio", Render="FechaRender", Encabezado = "Fecha", Ancho = 80, Alineacion = TextAlignment.Center },
                        new ColumnaBusqueda() { PropiedadMapeo = "DiasTotal", Render="DiasRender", Encabezado = "Total Días", Ancho = 80, Alineacion = TextAlignment.Right },
                    };
                    break;
                // Incidence requests add incidence, amount and comment columns, all taken from
                // Render properties.
                case "SolicitudIncidencia":
                    _columnas = new ListaColumnaBusqueda()
                    {
                        new ColumnaBusqueda() { PropiedadMapeo = "Id", Encabezado = "Id", Ancho = 0, Alineacion = TextAlignment.Center },
                        new ColumnaBusqueda() { PropiedadMapeo = "Clave", Encabezado = "Clave", Ancho = 80, Alineacion = TextAlignment.Left },
                        new ColumnaBusqueda() { PropiedadMapeo = "EstadoRender", Encabezado = "Estado", Ancho = 80, Alineacion = TextAlignment.Left },
                        new ColumnaBusqueda() { PropiedadMapeo = "EmpleadoRender", Encabezado = "Empleado", Ancho = 250, Alineacion = TextAlignment.Left },
                        new ColumnaBusqueda() { PropiedadMapeo = "IncidenciaRender", Encabezado = "Incidencia", Ancho = 250, Alineacion = TextAlignment.Left },
                        new ColumnaBusqueda() { PropiedadMapeo = "CantidadRender", Encabezado = "Cantidad", Ancho = 80, Alineacion = TextAlignment.Right },
                        new ColumnaBusqueda() { PropiedadMapeo = "ComentarioRender", Encabezado = "Comentario", Ancho = 250, Alineacion = TextAlignment.Left },
                    };
                    break;
                case "TipoIntegracion":
                    _columnas = ObtenerColumnasClaveNombre("Tipo de Integración");
                    break;
                case "Usuario":
                    _columnas = ObtenerColumnasClaveNombre("Usuario");
                    break;
                case "Zona":
                    _columnas = ObtenerColumnasClaveNombre("Zona");
                    break;
                    #endregion
            }
            // Wraps the base name into the component path, for example "mnuBusqueda Generica"
            // becomes ".../iconos/menuUsuario/mnuBusqueda Generica.png".
            _rutaIcono = "/KioskoSuperNOMINA.UI;component/Content/css/iconos/menuUsuario/" + _rutaIcono + ".png" ;
        }


        /// <summary>
        /// Appends nine columns mapped to Disponible1.Nombre through Disponible9.Nombre onto the
        /// given list and returns that same list, so the caller's list is changed in place.
        /// </summary>
        private static ListaColumnaBusqueda AgregarColumnasDisponibles(ListaColumnaBusqueda _columnas)
        {
            _columnas.Add(new ColumnaBusqueda() { PropiedadMapeo = "Disponible1.Nombre", Encabezado = "Disponible 1", Ancho = 80, Alineacion = TextAlignment.Left });
            _columnas.Add(new ColumnaBusqueda() { PropiedadMapeo = "Disponible2.Nombre", Encabezado = "Disponible 2", Ancho = 80, Alineacion = TextAlignment.Left });
            _columnas.Add(new ColumnaBusqueda() { PropiedadMapeo = "Disponible3.Nombre", Encabezado = "Disponible 3", Ancho = 80, Alineacion = TextAlignment.Left });
            _columnas.Add(new ColumnaBusqueda() { PropiedadMapeo = "Disponible4.Nombre", Encabezado = "Disponible 4", Ancho = 80, Alineacion = TextAlignment.Left });
            _columnas.Add(new ColumnaBusqueda() { PropiedadMapeo = "Disponible5.Nombre", Encabezado = "Disponible 5", Ancho = 80, Alineacion = TextAlignment.Left });
            _columnas.Add(new ColumnaBusqueda() { PropiedadMapeo = "Disponible6.Nombre", Encabezado = "Disponible 6", Ancho = 80, Alineacion = TextAlignment.Left });
            _columnas.Add(new ColumnaBusqueda() { PropiedadMapeo = "Disponible7.Nombre", Encabezado = "Disponible 7", Ancho = 80, Alineacion = TextAlignment.Left });
            _columnas.Add(new ColumnaBusqueda() { PropiedadMapeo = "Disponible8.Nombre", Encabezado = "Disponible 8", Ancho = 80, Alineacion = TextAlignment.Left });
            _columnas.Add(new ColumnaBusqueda() { PropiedadMapeo = "Disponible9.Nombre", Encabezado = "Disponible 9", Ancho = 80, Alineacion = TextAlignment.Left });
            return _columnas;
        }
        /// <summary>
        /// Adds three columns that all map to Nombre but differ in their Render property, which is
        /// what separates contacts 1 to 3; the passed list is changed and returned.
        /// </summary>
        private static ListaColumnaBusqueda AgregarColumnasContactos(ListaColumnaBusqueda _columnas)
        {
            _columnas.Add(new ColumnaBusqueda() { PropiedadMapeo = "Nombre",Render="Contacto1Render", Alineacion = TextAlignment.Left, Encabezado = "Contacto 1", Ancho = 80 });
            _columnas.Add(new ColumnaBusqueda() { PropiedadMapeo = "Nombre",Render="Contacto2Render", Alineacion = TextAlignment.Left, Encabezado = "Contacto 2", Ancho = 80 });
            _columnas.Add(new ColumnaBusqueda() { PropiedadMapeo = "Nombre",Render="Contacto3Render", Alineacion = TextAlignment.Left, Encabezado = "Contacto 3", Ancho = 80 });
            return _columnas;
        }
        /// <summary>
        /// Builds the common three-column layout: Id at zero width, Clave at 80, and Nombre at 180
        /// headed by the nombre argument, so only that header changes per type.
        /// </summary>
        private static ListaColumnaBusqueda ObtenerColumnasClaveNombre(string nombre = "Nombre")
        {
            ListaColumnaBusqueda _columnas = new ListaColumnaBusqueda()
                    {
                        new ColumnaBusqueda() { PropiedadMapeo = "Id", Encabezado = "Id", Ancho = 0, Alineacion = TextAlignment.Left },
                        new ColumnaBusqueda() { PropiedadMapeo = "Clave", Encabezado = "Clave", Ancho = 80, Alineacion = TextAlignment.Left },
                        new ColumnaBusqueda() { PropiedadMapeo = "Nombre", Encabezado = nombre, Ancho = 180, Alineacion = TextAlignment.Left },
                    };
            return _columnas;
        }
        /// <summary>
        /// Appends audit columns from InformacionGenerica: three date columns typed as Fecha with
        /// Render properties, plus user name and comment; the list passed in is changed and
        /// returned.
        /// </summary>
        private static ListaColumnaBusqueda AgregarColumnasInformacionGenerica(ListaColumnaBusqueda _columnas)
        {
            _columnas.Add(new ColumnaBusqueda() { PropiedadMapeo = "InformacionGenerica.Alta",Render="InformacionGenerica.AltaRender", Encabezado = "Alta", Ancho = 80, Alineacion = TextAlignment.Left, TipoDato = enumTipoDatoColumna.Fecha });
            _columnas.Add(new ColumnaBusqueda() { PropiedadMapeo = "InformacionGenerica.Cambio",Render="InformacionGenerica.CambioRender", Encabezado = "Cambio", Ancho = 80, Alineacion = TextAlignment.Left, TipoDato = enumTipoDatoColumna.Fecha });
            _columnas.Add(new ColumnaBusqueda() { PropiedadMapeo = "InformacionGenerica.Baja",Render="InformacionGenerica.BajaRender", Encabezado = "Baja", Ancho = 80, Alineacion = TextAlignment.Left, TipoDato = enumTipoDatoColumna.Fecha });
            _columnas.Add(new ColumnaBusqueda() { PropiedadMapeo = "InformacionGenerica.CodigoPersona.Nombre", Encabezado = "Usuario", Ancho = 80, Alineacion = TextAlignment.Left });
            _columnas.Add(new ColumnaBusqueda() { PropiedadMapeo = "InformacionGenerica.Comentario", Encabezado = "Comentario", Ancho = 80, Alineacion = TextAlignment.Left });
            return _columnas;
        }
        /// <summary>
        /// Appends ten address columns, each 140 wide and mapped to a Direccion sub-property, onto
        /// the passed list and returns it.
        /// </summary>
        private static ListaColumnaBusqueda AgregarColumnasDireccion(ListaColumnaBusqueda _columnas)
        {
            _columnas.Add(new ColumnaBusqueda() { PropiedadMapeo = "Direccion.PaisNombre", Encabezado = "País", Ancho = 140, Alineacion = TextAlignment.Left });
            _columnas.Add(new ColumnaBusqueda() { PropiedadMapeo = "Direccion.CodigoPostal", Encabezado = "Código Postal", Ancho = 140, Alineacion = TextAlignment.Left });
            _columnas.Add(new ColumnaBusqueda() { PropiedadMapeo = "Direccion.Calle", Encabezado = "Calle", Ancho = 140, Alineacion = TextAlignment.Left });
            _columnas.Add(new ColumnaBusqueda() { PropiedadMapeo = "Direccion.Colonia", Encabezado = "Colonia", Ancho = 140, Alineacion = TextAlignment.Left });
            _columnas.Add(new ColumnaBusqueda() { PropiedadMapeo = "Direccion.Ciudad", Encabezado = "Ciudad", Ancho = 140, Alineacion = TextAlignment.Left });
            _columnas.Add(new ColumnaBusqueda() { PropiedadMapeo = "Direccion.Municipio", Encabezado = "Municipio", Ancho = 140, Alineacion = TextAlignment.Left });
            _columnas.Add(new ColumnaBusqueda() { PropiedadMapeo = "Direccion.EstadoNombre", Encabezado = "Estado", Ancho = 140, Alineacion = TextAlignment.Left });
            _columnas.Add(new ColumnaBusqueda() { PropiedadMapeo = "Direccion.EntreCalle", Encabezado = "Entre calles", Ancho = 140, Alineacion = TextAlignment.Left });
            _columnas.Add(new ColumnaBusqueda() { PropiedadMapeo = "Direccion.Telefono", Encabezado = "Teléfono", Ancho = 140, Alineacion = TextAlignment.Left });
            _columnas.Add(new ColumnaBusqueda() { PropiedadMapeo = "Direccion.Internet", Encabezado = "Internet", Ancho = 140, Alineacion = TextAlignment.Left });
            return _columnas;
        }

        /// <summary>
        /// Resolves the list class for an entity by naming convention, for example a type named
        /// Puesto resolves to KioskoSuperNOMINA.UI.Core.ListaPuesto; the result is null if that
        /// class isn't loaded.
        /// </summary>
        private static Type ObtenerTipoLista(Type _tipo)
        {
            return ObtenerTipoClaseDLL("KioskoSuperNOMINA.UI.Core", "KioskoSuperNOMINA.UI.Core.Lista" + _tipo.Name);
        }
        /// <summary>
        /// Searches only assemblies already loaded into the current AppDomain, and nothing is
        /// loaded on demand; returns null when no assembly matches or when the matching assembly
        /// lacks the class.
        /// </summary>
        public static Type ObtenerTipoClaseDLL(string nombreDll, string nombreClase)
        {
            Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
            Type tipoDll = null;
            // The match is a substring test on the assembly's full name, and each matching
            // assembly overwrites tipoDll, so the last match decides the result even when its
            // GetType returns null.
            foreach (Assembly a in assemblies)
                if (a.FullName.Contains(nombreDll)) { tipoDll = a.GetType(nombreClase); }
            return tipoDll;
        }
    }
}
