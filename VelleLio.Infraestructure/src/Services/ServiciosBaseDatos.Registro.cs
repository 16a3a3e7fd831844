/*
 * Registers and removes client databases, and builds the folder tree that holds each database's
 * files. CrearBaseDatosXML adds the database to Config\BaseDatosCreadas.config and writes a
 * Base64-encoded NHibernate config for that server and database. When it also gets a connection
 * string, it creates folders for every branch row and every series row. Folder paths join the
 * application directory, the configured RutaRaiz and an id read from tblBaseDatos;
 * ObtenerBaseDatosId creates that table and stores a tick-based id when the table is missing.
 * EliminarBaseDatosXML undoes the XML entries and the config file, and the status methods read and
 * write a bit in the same table.
 */
using System;
using System.Configuration;
using System.IO;
using System.Xml;
using System.Web;
using log4net;
using VelleLio.Base.Security;
using VelleLio.Base.Handlers;
using VelleLio.Base.View;
using VelleLio.Base.Utils;
using VelleLio.Infraestructure.Core;
using VelleLio.Infraestructure.Core.BusinessInterfaces;
using VelleLio.Infraestructure.Core.DataInterfaces;
using System.Data;
using System.Data.SqlClient;

namespace VelleLio.Infraestructure.Services
{
  public partial class ServiciosBaseDatos : IServiciosBaseDatos
  {
    #region metodos
    /// <summary>
    /// Crea las carpetas por serie
    /// </summary>
    /// <param name="conn"></param>
    /// <param name="entity"></param>
    public void CrearBaseDatosCarpetasSeries(string conn, BaseDatos entity, int iEmpresa, int iSucursal, int iSerie, bool overwrite = false, SqlTransaction sqlTrans = null)
    {

      // The id comes from tblBaseDatos through ObtenerBaseDatosId, which may create the table and
      // store a new id first. Databases on the same server therefore get separate folder trees.
      string OrigenBdId = ObtenerBaseDatosId(_DAO.CrearConexionBaseDatos(entity));
      string SitioRaiz = System.AppDomain.CurrentDomain.BaseDirectory.ToString();

      // Casts the "pathSettings" configuration section. RutaRaiz, RutaCBB and RutaCertificados
      // from it are concatenated raw, so they must end with a separator. They must not start with
      // one where PathOrigen already ends in one.
      PathSettings ps = (PathSettings)System.Configuration.ConfigurationManager.GetSection("pathSettings");

      //asigna en base de datos el id generado
      string PathArchivo = SitioRaiz + ps.RutaRaiz + OrigenBdId + @"\";

      // Each level is created only if it does not exist, so repeated runs are idempotent. With id
      // "123", company 3, branch 2 and series 1, the chain is ...\123\, ...\123\3\, ...\123\3\2\
      // and ...\123\3\2\1\.
      if (!System.IO.Directory.Exists(PathArchivo))
      {
        System.IO.Directory.CreateDirectory(PathArchivo);
      }

      if (!System.IO.Directory.Exists(PathArchivo + iEmpresa + @"\"))
      {
        System.IO.Directory.CreateDirectory(PathArchivo + iEmpresa + @"\");
      }

      // With a zero or negative branch, only the root id folder and the company folder exist after
      // the call; the series argument is ignored.
      if (iSucursal > 0)
      {
        if (!System.IO.Directory.Exists(PathArchivo + iEmpresa + @"\" + iSucursal + @"\"))
        {
          System.IO.Directory.CreateDirectory(PathArchivo + iEmpresa + @"\" + iSucursal + @"\");
        }

        // Series folders are only built under a positive branch. A series of 0 or less leaves just
        // the branch folder.
        if (iSerie > 0)
        {

          if (!System.IO.Directory.Exists(PathArchivo + iEmpresa + @"\" + iSucursal + @"\" + iSerie + @"\"))
          {
            System.IO.Directory.CreateDirectory(PathArchivo + iEmpresa + @"\" + iSucursal + @"\" + iSerie + @"\");
          }

          // PathOrigen already ends with a backslash, so the "\Cedulas\" and "\Logotipos\"
          // suffixes below produce a doubled separator. The Directory calls accept that path.
          string PathOrigen = PathArchivo + iEmpresa + @"\" + iSucursal + @"\" + iSerie + @"\";
          string PathEmpresa = PathArchivo + iEmpresa + @"\";
          string PathSucursal = PathArchivo + iEmpresa + @"\" + iSucursal + @"\";

          if (!System.IO.Directory.Exists(PathOrigen + @"\Cedulas\"))
          {
            System.IO.Directory.CreateDirectory(PathOrigen + @"\Cedulas\");
          }

          // The copy runs only when the company-level Cedulas folder exists. The overwrite flag is
          // passed on, so existing files in the series folder are kept unless the caller asks
          // otherwise.
          if (System.IO.Directory.Exists(PathEmpresa + @"Cedulas\"))
          {
            Tools.UpdateDirectory(PathEmpresa + @"Cedulas\", PathOrigen + @"\Cedulas\", overwrite);
          }

          if (!System.IO.Directory.Exists(PathOrigen + @"\Logotipos\"))
          {
            System.IO.Directory.CreateDirectory(PathOrigen + @"\Logotipos\");
          }

          if (System.IO.Directory.Exists(PathEmpresa + @"Logotipos\"))
          {
            Tools.UpdateDirectory(PathEmpresa + @"Logotipos\", PathOrigen + @"\Logotipos\", overwrite);
          }

          if (!System.IO.Directory.Exists(PathOrigen + @ps.RutaCBB))
          {
            System.IO.Directory.CreateDirectory(PathOrigen + @ps.RutaCBB);
          }

          // Unlike Cedulas and Logotipos, which come from the company folder, the RutaCBB and
          // certificate folders are copied from the branch folder into the series folder.
          if (System.IO.Directory.Exists(PathSucursal + ps.RutaCBB))
          {
            Tools.UpdateDirectory(PathSucursal + @ps.RutaCBB, PathOrigen + @ps.RutaCBB, overwrite);
          }

          if (!System.IO.Directory.Exists(PathOrigen + ps.RutaCertificados))
          {
            System.IO.Directory.CreateDirectory(PathOrigen + ps.RutaCertificados);
          }

          if (System.IO.Directory.Exists(PathSucursal + ps.RutaCertificados))
          {

            Tools.UpdateDirectory(PathSucursal + ps.RutaCertificados, PathOrigen + ps.RutaCertificados, overwrite);

          }

        }
      }
    }

    /// <summary>
    /// Crea las carpetas necesarias por empresa y sucursal
    /// </summary>
    /// <param name="conn"></param>
    /// <param name="entity"></param>
    public void CrearBaseDatosCarpetas(string conn, BaseDatos entity, int iEmpresa, int iSucursal, bool overwrite = false, SqlTransaction sqlTrans = null)
    {
      // This holds the same application base directory as SitioRaiz. Below, it is used only as the
      // source of the CFD\ReporteMensual template.
      string OrigenBD = System.AppDomain.CurrentDomain.BaseDirectory.ToString();

      string OrigenBdId = ObtenerBaseDatosId(_DAO.CrearConexionBaseDatos(entity));
      string SitioRaiz = System.AppDomain.CurrentDomain.BaseDirectory.ToString();

      PathSettings ps = (PathSettings)System.Configuration.ConfigurationManager.GetSection("pathSettings");

      //asigna en base de datos el id generado
      string PathArchivo = SitioRaiz + ps.RutaRaiz + OrigenBdId + @"\";

      if (!System.IO.Directory.Exists(PathArchivo))
      {
        System.IO.Directory.CreateDirectory(PathArchivo);
      }

      if (!System.IO.Directory.Exists(PathArchivo + iEmpresa + @"\"))
      {
        System.IO.Directory.CreateDirectory(PathArchivo + iEmpresa + @"\");
      }

      // Branch-level subfolders (RutaCBB, CFD, RutaAlmacen, RutaCertificados) are only created for
      // a positive branch. A branch of 0 leaves just the company folder plus its ReporteMensual
      // folder.
      if (iSucursal > 0)
      {
        if (!System.IO.Directory.Exists(PathArchivo + iEmpresa + @"\" + iSucursal + @"\"))
        {
          System.IO.Directory.CreateDirectory(PathArchivo + iEmpresa + @"\" + iSucursal + @"\");
        }

        if (!System.IO.Directory.Exists(PathArchivo + iEmpresa + @"\" + iSucursal + @"\" + ps.RutaCBB))
        {
          System.IO.Directory.CreateDirectory(PathArchivo + iEmpresa + @"\" + iSucursal + @"\" + ps.RutaCBB);
        }

        if (!System.IO.Directory.Exists(PathArchivo + iEmpresa + @"\" + iSucursal + @"\CFD\"))
        {
          System.IO.Directory.CreateDirectory(PathArchivo + iEmpresa + @"\" + iSucursal + @"\CFD\");
        }

        if (!System.IO.Directory.Exists(PathArchivo + iEmpresa + @"\" + iSucursal + @"\" + ps.RutaAlmacen))
        {
          System.IO.Directory.CreateDirectory(PathArchivo + iEmpresa + @"\" + iSucursal + @"\" + ps.RutaAlmacen);
        }

        if (!System.IO.Directory.Exists(PathArchivo + iEmpresa + @"\" + iSucursal + @"\" + ps.RutaCertificados))
        {
          System.IO.Directory.CreateDirectory(PathArchivo + iEmpresa + @"\" + iSucursal + @"\" + ps.RutaCertificados);
        }
      }
      // The template copy into ReporteMensual happens only when this folder is first created. If
      // the folder already exists, its contents are not refreshed, whatever overwrite says.
      if (!System.IO.Directory.Exists(PathArchivo + iEmpresa + @"\" +  "ReporteMensual\\"))
      {
        System.IO.Directory.CreateDirectory(PathArchivo + iEmpresa + @"\" + "ReporteMensual\\");
        VelleLio.Base.Utils.Tools.UpdateDirectory(OrigenBD + @"CFD\" + "ReporteMensual\\", PathArchivo + iEmpresa + @"\" + "ReporteMensual\\", overwrite);
      }

      // The CFD lists are requested after every folder exists. Each list is fetched with the
      // caller's connection and optional transaction, one call for each of the three modulo
      // values.
      if (iSucursal > 0)
      {

        MoverArchivosCFD(_DAO.ObtenerCfdsEmpresaSucursal(conn, iEmpresa, iSucursal, (int)modulo.Ingreso, sqlTrans), (int)modulo.Ingreso);
        MoverArchivosCFD(_DAO.ObtenerCfdsEmpresaSucursal(conn, iEmpresa, iSucursal, (int)modulo.Egreso, sqlTrans), (int)modulo.Egreso);
        MoverArchivosCFD(_DAO.ObtenerCfdsEmpresaSucursal(conn, iEmpresa, iSucursal, (int)modulo.Notas_Credito, sqlTrans), (int)modulo.Notas_Credito);

      }
    }

    /// <summary>
    /// Obtiene sucursales por empresa
    /// </summary>
    /// <param name="entity"></param>
    /// <param name="conn"></param>
    public void ObtenerSucursalesBaseDatos(BaseDatos entity, string conn, bool overwrite = false)
    {
      ///Get the empresas from out tblempresas and tblsucursales
      PathSettings ps = (PathSettings)System.Configuration.ConfigurationManager.GetSection("pathSettings");
      // The root folder is created once here, before the loop, so each per-branch call only has to
      // add the levels below it.
      string SitioRaiz = System.AppDomain.CurrentDomain.BaseDirectory.ToString();
      // Each returned row is read positionally: column 0 is parsed as the company number and
      // column 1 as the branch number. A non-numeric or null cell makes int.Parse throw, and that
      // stops the remaining rows.
      DataTable dtEmpresas = _DAO.ObtenerSucursalesBaseDatos(entity, conn);

      if (!System.IO.Directory.Exists(SitioRaiz +  ps.RutaRaiz))
      {
        System.IO.Directory.CreateDirectory(SitioRaiz + ps.RutaRaiz);
      }

      foreach (DataRow empresa in dtEmpresas.Rows)
      {
        // No transaction is passed, so CrearBaseDatosCarpetas runs with sqlTrans null.
        CrearBaseDatosCarpetas(conn, entity, int.Parse(empresa[0].ToString()), int.Parse(empresa[1].ToString()), overwrite);
      }
    }

    /// <summary>
    /// Obtiene las series 1 para moverlas a la carpeta serie folio 
    /// de empresa
    /// </summary>
    /// <param name="entity"></param>
    /// <param name="conn"></param>
    /// <param name="overwrite"></param>
    public void MoverLogosyCedulasEmpresaToSerieFolio(BaseDatos entity, string conn, bool overwrite = false)
    {
      ///Get the empresas from out tblempresas and tblsucursales
      PathSettings ps = (PathSettings)System.Configuration.ConfigurationManager.GetSection("pathSettings");
      string SitioRaiz = System.AppDomain.CurrentDomain.BaseDirectory.ToString();
      // Asks the DAO for series rows with the argument 1. Columns 0, 1 and 2 are then parsed as
      // company, branch and series numbers.
      DataTable dtEmpresas = _DAO.ObtenerSeriesBaseDatos(entity, conn,1);

      if (!System.IO.Directory.Exists(SitioRaiz + ps.RutaRaiz))
      {
        System.IO.Directory.CreateDirectory(SitioRaiz + ps.RutaRaiz);
      }

      foreach (DataRow empresa in dtEmpresas.Rows)
      {
        // For each series row, the series folder tree is built and the company and branch files
        // are copied into it. Series rows with a non-positive branch or series only get the upper
        // folders.
        CrearBaseDatosCarpetasSeries(conn, entity, int.Parse(empresa[0].ToString()), int.Parse(empresa[1].ToString()), int.Parse(empresa[2].ToString()), overwrite);
      }
    }

    /// <summary>
    /// Cambia el id de la base de datos
    /// </summary>
    /// <param name="conn"></param>
    /// <param name="id"></param>
    public void CambiarBaseDatosId(string conn, string id)
    {
      _DAO.CambiarBaseDatosId(conn, id);
    }

    /// <summary>
    /// Guarda el generado en FechaCreacion base datos, el cual
    /// nos servirá para diferenciar FechaCreacion base datos en cuestión de conexiones.
    /// </summary>
    /// <param name="entity"></param>
    public void GuardarBaseDatosId(BaseDatos entity)
    {
      // Builds the connection string from the entity, then delegates to the string overload.
      GuardarBaseDatosId(_DAO.CrearConexionBaseDatos(entity));
    }
    /// <summary>
    /// Creates tblBaseDatos if it is absent, then stores a freshly generated id. The table is
    /// created with only idBaseDatos (varchar(30), required) and statusBaseDatos (nullable bit).
    /// </summary>
    public void GuardarBaseDatosId(string conn)
    {
      ///cheks if tblbasedatos table has just been created
      if (!_DAO.ExisteTabla(conn, "tblBaseDatos"))
      {
        _DAO.ExecuteNonQuery(conn, "CREATE TABLE [dbo].[tblBaseDatos]("
               + "[idBaseDatos] [varchar](30) NOT NULL,"
               + "[statusBaseDatos] [bit] NULL)");
      }

      // GenerarBaseDatosId returns the current tick count as a decimal string. At 18 to 19 digits,
      // it fits the varchar(30) column.
      string baseDatosID = GenerarBaseDatosId();
      _DAO.GuardarBaseDatosId(baseDatosID, conn);
    }
    /// <summary>
    /// Para migración, pone la fecha de inicio de operaciones, de lo contrario sale del sistema
    /// por no poder obtener la fecha
    /// </summary>
    /// <param name="entity"></param>
    public void PonerFechaInicioOperaciones(BaseDatos entity)
    {
      string conn = _DAO.CrearConexionBaseDatos(entity);
      // The date text follows the current culture's short date pattern. It is Base64-encoded
      // before storage, so readers must decode it and parse it with the same culture.
      String fechaInicioOperaciones = DateTime.Now.ToShortDateString();
      var encryptedFecha = EncryptionHelper.Base64Encode(fechaInicioOperaciones);
      // The UPDATE has no WHERE clause, so every row in tblEmpresas gets the same start date.
      _DAO.ExecuteNonQuery(conn
                        , String.Format("UPDATE tblEmpresas set inicioOperaciones = '{0}'", encryptedFecha));
    }

    public void CambiarEstadoBaseDatos(string conn, int estado)
    {
      //crea este método por primera vez, para poder crear la tabla y asignar FechaCreacion número a esta
      //se da por hecho por q estamos en el login, que FechaCreacion base datos está creada
      _DAO.LimpiarPoolConexiones();
      if (!_DAO.ExisteTabla(conn, "tblBaseDatos"))
      {
        // If the table is missing, GuardarBaseDatosId creates it and inserts an id. The UPDATE
        // that follows then has a row to change.
        GuardarBaseDatosId(conn);
      }
      try
      {
        // Updates every row of tblBaseDatos. Any failure is logged and swallowed, so callers are
        // never told that the status did not change.
        _DAO.ExecuteNonQuery(conn, string.Format("UPDATE tblBaseDatos set statusBaseDatos = {0}", estado));
      }
      catch (Exception ex)
      {
        // The logger is named after the current request URL, so this path needs an active
        // HttpContext.
        log4net.ILog log = log4net.LogManager.GetLogger(HttpContext.Current.Request.Url.ToString());
        log.Error(ex);
      }
    }

    public bool EstadoBaseDatos(string conn)
    {
      try
      {
        // The table is recreated here without an id row. _DAO.EstadoBaseDatos then reads from an
        // empty table.
        if (!_DAO.ExisteTabla(conn, "tblBaseDatos"))
        {
          _DAO.LimpiarPoolConexiones();
          _DAO.ExecuteNonQuery(conn, "CREATE TABLE [dbo].[tblBaseDatos]("
                 + "[idBaseDatos] [varchar](30) NOT NULL,"
                 + "[statusBaseDatos] [bit] NULL)");
        }
        object valor = _DAO.EstadoBaseDatos(conn);


        // An empty string means no status is stored yet, and that counts as enabled. Any other
        // value goes to bool.Parse, which accepts "True" or "False" in any letter case.
        if ((string)valor == "")
        {
          return true;
        }
        else
        {
          return bool.Parse(valor.ToString());
        }


      }
      catch
      {
        // Any exception, including a failed cast of a non-string value or an unparseable value,
        // also returns true. Callers cannot tell "enabled" from "could not read".
        return true;
      }

    }

    public string ObtenerBaseDatosId(string conn)
    {
      if (!_DAO.ExisteTabla(conn, "tblBaseDatos"))
      {
        //Esto quiere decir que se borro la tabla o es la primera vez q se hace la migración
        _DAO.LimpiarPoolConexiones();
        _DAO.ExecuteNonQuery(conn, "CREATE TABLE [dbo].[tblBaseDatos]("
               + "[idBaseDatos] [varchar](30) NOT NULL,"
               + "[statusBaseDatos] [bit] NULL)");
        // After the table is created, the database entity is rebuilt from the connection and
        // passed to GuardarBaseDatosId. That builds a connection string and inserts a new id, so
        // the read below finds a value.
        GuardarBaseDatosId(ObtenerBaseDatosEntidad(conn));
      }
      return _DAO.ObtenerBaseDatosId(conn);
    }

    /// <summary>
    /// genera un número único para diferenciar en las carpetas q se crearán por nuevas bases datos de una empresa
    /// </summary>
    /// <returns></returns>
    public string GenerarBaseDatosId()
    {
      // The id is DateTime.Now.Ticks, the count of 100-nanosecond intervals in local time. For
      // example, a tick count of 123456 becomes the string "123456".
      DateTime t = DateTime.Now;
      return t.Ticks.ToString();
    }

    /// <summary>
    /// Guardar la base de datos creda en el XML de BD's
    /// </summary>
    /// <param name="entity"></param>
    /// <param name="conn"></param>
    public void CrearBaseDatosXML(BaseDatos entity, string conn = "")
    {

      string carpetaConfig = AppDomain.CurrentDomain.BaseDirectory.ToString() + @"Config\";
      string rutaConfigHibernate = carpetaConfig
        + entity.ServidorWithoutSlash + "_" + entity.NombreBaseDatos + ".config";
      // The target config path is checked before anything is written. Server or database names
      // that resolve outside the Config folder make the method throw before
      // BaseDatosCreadas.config is touched.
      if (!EstaDentroDeCarpeta(carpetaConfig, rutaConfigHibernate))
      {
        throw new ArgumentException("El nombre del servidor o de la base de datos no es válido.");
      }

      // Login and password are Base64-encoded on the entity itself, so they are stored encoded in
      // the XML. They are decoded back after the save so that CrearCadenaConexion gets the plain
      // values.
      entity.Login = EncryptionHelper.Base64Encode(entity.Login);
      entity.Password = EncryptionHelper.Base64Encode(entity.Password);

      String rutaBase = AppDomain.CurrentDomain.BaseDirectory.ToString() + @"Config\BaseDatosCreadas.config";

      XmlDocument xml = new XmlDocument();

      xml.Load(rutaBase);
      // Looks up the group by name. If one exists, the new BdNueva is appended to the BaseDatos
      // child of the first match; otherwise, a whole BdGrupo is appended under the root BD
      // element.
      XmlNodeList grupoBasesDatos = xml.SelectNodes("//BdGrupo[NombreGrupo='" + entity.Grupo + "']");
      if (grupoBasesDatos.Count > 0)
      {
        XmlNode bd = grupoBasesDatos.Item(0).SelectSingleNode("./BaseDatos");
        // Appending to InnerXml reparses the combined markup, so every value is escaped with
        // SecurityElement.Escape first. The child order, from imagen (index 0) to servidor (index
        // 5), is what EliminarBaseDatosXML relies on.
        bd.InnerXml += "<BdNueva>"
          + "<imagen>SuperADMINISTRADOR_logo.png</imagen>"
          + "<nombreEmpresa>" + System.Security.SecurityElement.Escape(entity.Empresa) + "</nombreEmpresa>"
          + "<nombre>" + System.Security.SecurityElement.Escape(entity.NombreBaseDatos) + "</nombre>"
          + "<login>" + System.Security.SecurityElement.Escape(entity.Login) + "</login>"
          + "<password>" + System.Security.SecurityElement.Escape(entity.Password) + "</password>"
          + "<servidor>" + System.Security.SecurityElement.Escape(entity.Servidor) + "</servidor>"
          + "<sessionFactory>" + System.Security.SecurityElement.Escape(entity.Servidor + "_" + entity.NombreBaseDatos) + "</sessionFactory>"
          + "<factoryConfigPath>" + System.Security.SecurityElement.Escape(entity.ServidorWithoutSlash + "_" + entity.NombreBaseDatos) + ".config</factoryConfigPath>"
          + "<transaccional>true</transaccional>"
          + "<rutaBase>" + System.Security.SecurityElement.Escape(AppDomain.CurrentDomain.BaseDirectory.ToString()) + "</rutaBase>"
          + "</BdNueva>";

      }
      else
      {
        XmlNode bdNueva = xml.SelectSingleNode("/BD");
        bdNueva.InnerXml += "<BdGrupo><NombreGrupo>" + System.Security.SecurityElement.Escape(entity.Grupo) + "</NombreGrupo>" +
          "<BaseDatos>"
          + "<BdNueva>"
          + "<imagen>SuperADMINISTRADOR_logo.png</imagen>"
          + "<nombreEmpresa>" + System.Security.SecurityElement.Escape(entity.Empresa) + "</nombreEmpresa>"
          + "<nombre>" + System.Security.SecurityElement.Escape(entity.NombreBaseDatos) + "</nombre>"
          + "<login>" + System.Security.SecurityElement.Escape(entity.Login) + "</login>"
          + "<password>" + System.Security.SecurityElement.Escape(entity.Password) + "</password>"
          + "<servidor>" + System.Security.SecurityElement.Escape(entity.Servidor) + "</servidor>"
          + "<sessionFactory>" + System.Security.SecurityElement.Escape(entity.Servidor + "_" + entity.NombreBaseDatos) + "</sessionFactory>"
          + "<factoryConfigPath>" + System.Security.SecurityElement.Escape(entity.ServidorWithoutSlash + "_" + entity.NombreBaseDatos) + ".config</factoryConfigPath>"
          + "<transaccional>true</transaccional>"
          + "<rutaBase>" + System.Security.SecurityElement.Escape(AppDomain.CurrentDomain.BaseDirectory.ToString()) + "</rutaBase>"
          + "</BdNueva>"
          + "</BaseDatos>"
          + "</BdGrupo>";
      }

      // The group file is saved before the NHibernate config is written. If writing the config
      // fails, the XML entry stays.
      xml.Save(rutaBase);

      entity.Login = EncryptionHelper.Base64Decode(entity.Login);
      entity.Password = EncryptionHelper.Base64Decode(entity.Password);
      // When sm.AssemblyDescription is null or empty, "SuperADMINISTRADOR" is used. ".Core" is
      // appended to form the mapping assembly name.
      string rutaWstr = sm.AssemblyDescription;

      if (String.IsNullOrEmpty(rutaWstr))
      {
        rutaWstr = "SuperADMINISTRADOR";
      }

      // crear el archivo de configuracion requerido por hibernate.
      StreamWriter sw = new StreamWriter(rutaConfigHibernate);

      String config = "<?xml version=\"1.0\" encoding=\"utf-8\"?>"
        + "<hibernate-configuration xmlns=\"urn:nhibernate-configuration-2.2\">"
             + "<!-- ISessionFactory instance -->"
             + "<session-factory name=\"" + System.Security.SecurityElement.Escape(entity.Servidor + "_" + entity.NombreBaseDatos) + "\">"
               + "<!-- properties -->"
               + "<property name=\"connection.provider\">NHibernate.Connection.DriverConnectionProvider</property>"
               + "<property name=\"connection.driver_class\">NHibernate.Driver.SqlClientDriver</property>"
               + "<property name=\"connection.connection_string\">" + System.Security.SecurityElement.Escape(CrearCadenaConexion(entity)) + "</property>"
               + "<property name=\"show_sql\">false</property>"
               + "<property name=\"dialect\">NHibernate.Dialect.MsSql2008Dialect</property>"
               + "<property name=\"use_outer_join\">true</property>"
               + "<property name=\"proxyfactory.factory_class\">NHibernate.ByteCode.Castle.ProxyFactoryFactory, NHibernate.ByteCode.Castle</property>"
               + "<property name=\"current_session_context_class\">web</property>"
               + "<mapping assembly=\"" + rutaWstr + ".Core\" />"
             + "</session-factory>"
           + "</hibernate-configuration>";

      sw.Write(EncryptionHelper.Base64Encode(config));
      sw.Close();

      entity.Login = EncryptionHelper.Base64Encode(entity.Login);
      entity.Password = EncryptionHelper.Base64Encode(entity.Password);

      entity.Login = EncryptionHelper.Base64Decode(entity.Login);
      entity.Password = EncryptionHelper.Base64Decode(entity.Password);

      // With the default empty conn, only the XML entry and the config file are produced. Folder
      // creation for branches and series runs only when a connection string is passed.
      if (conn != "")
      {

        //aqui se hacen las nuevas carpetas de serie_folio
        ObtenerSucursalesBaseDatos(entity, conn);
        // This runs after the branch folders exist, so series folders are created next to them and
        // then filled from the company and branch folders.
        MoverLogosyCedulasEmpresaToSerieFolio(entity, conn);

      }

    }

    /// <summary>
    /// Eliminar una base de datos en el archivo XML
    /// </summary>
    /// <param name="entity"></param>
    public void EliminarBaseDatosXML(BaseDatos entity)
    {
      String rutaBase = System.AppDomain.CurrentDomain.BaseDirectory.ToString() + "Config\\BaseDatosCreadas.config";
      XmlDocument xml = new XmlDocument();
      xml.Load(rutaBase);

      // Selects every BdNueva in the named group. An entry is removed only when both its nombre
      // (child 2) and servidor (child 5) match the entity, so another server's database with the
      // same name stays.
      XmlNodeList bases = xml.SelectNodes("//BdGrupo[NombreGrupo='" + entity.Grupo + "']/BaseDatos/BdNueva");
      foreach (XmlNode b in bases)
      {

        if (b.ChildNodes[2].InnerText.Equals(entity.NombreBaseDatos) && b.ChildNodes[5].InnerText.Equals(entity.Servidor))
        {
          b.ParentNode.RemoveChild(b);
        }
      }

      // A group whose last database was removed is dropped from the root BD element as well.
      if (xml.SelectNodes("//BdGrupo[NombreGrupo='" + entity.Grupo + "']/BaseDatos/BdNueva").Count.Equals(0))
      {
        XmlNode bdGrupo = xml.SelectSingleNode("//BdGrupo[NombreGrupo='" + entity.Grupo + "']");
        XmlNode bd = xml.SelectSingleNode("/BD");
        bd.RemoveChild(bdGrupo);
      }


      // The group file is saved before the shortcut file is handled. A failure in the later steps
      // does not undo this removal.
      xml.Save(rutaBase);


      //Borrar del archivo de accesos directos la base de datos
      try
      {
        // Shortcut cleanup is wrapped in a catch-all, so a missing or malformed
        // AccesosDirectos.config does not stop the mapping file from being deleted. Shortcuts are
        // matched by database name only.
        String rutaAccesos = System.AppDomain.CurrentDomain.BaseDirectory.ToString() + "Config\\AccesosDirectos.config";
        XmlDocument xmlAccesos = new XmlDocument();
        xmlAccesos.Load(rutaAccesos);

        XmlNode accesoBd = xmlAccesos.SelectSingleNode("//Accesos/BaseDatos[NombreBD='" + entity.NombreBaseDatos + "']");
        if (accesoBd != null)
        {
          xmlAccesos.SelectSingleNode("//Accesos").RemoveChild(accesoBd);
        }

        xmlAccesos.Save(rutaAccesos);
      }
      catch (Exception) { }





      //borrar el archivo de mapeo para la base de datos q se borro
      string carpetaConfigBd = System.AppDomain.CurrentDomain.BaseDirectory.ToString() + "Config\\";
      // The file name follows the same server_database.config pattern that CrearBaseDatosXML
      // writes.
      string configBdPath = carpetaConfigBd + entity.ServidorWithoutSlash + "_" + entity.NombreBaseDatos + ".config";
      // The file is deleted only if it exists and its resolved path stays inside the Config
      // folder.
      if (EstaDentroDeCarpeta(carpetaConfigBd, configBdPath) && System.IO.File.Exists(configBdPath))
      {
        System.IO.File.Delete(configBdPath);
      }
    }

    /// <summary>
    /// Indica si la ruta queda dentro de la carpeta indicada
    /// </summary>
    private static bool EstaDentroDeCarpeta(string carpeta, string ruta)
    {
      // Both paths are resolved with GetFullPath, so ".." segments are collapsed before comparing.
      // For example, with "C:\app\Config\" and "C:\app\Config\..\web.config", the path resolves to
      // "C:\app\web.config", which does not start with the folder, so the check fails.
      string carpetaCompleta = Path.GetFullPath(carpeta);
      if (!carpetaCompleta.EndsWith(Path.DirectorySeparatorChar.ToString()))
      {
        // The trailing separator keeps a sibling such as "C:\app\ConfigX\a.config" from matching
        // the folder "C:\app\Config".
        carpetaCompleta += Path.DirectorySeparatorChar;
      }
      // The comparison ignores case, matching how file paths are compared on Windows.
      return Path.GetFullPath(ruta).StartsWith(carpetaCompleta, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Devolver clave de acceso de un usuario de la base de datos
    /// </summary>
    /// <param name="idUsuario"></param>
    /// <param name="cadenaConexion"></param>
    /// <returns></returns>
    public string ObtenerClaveAccesoUsuario(int idUsuario, string cadenaConexion)
    {
      // Passes straight through to the DAO with the same arguments.
      return _DAO.ObtenerClaveAccesoUsuario(idUsuario, cadenaConexion);
    }
    #endregion
  }
}
