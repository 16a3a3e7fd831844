/*
 * Writes audit records (Bitacora) for entity inserts, updates and deletes, without persisting the
 * entity itself. Update, Save and MakeTransient each read the user, company and branch from the
 * SessionManager and take the company and branch ids from the entity's Empresa and Sucursal
 * properties through reflection. Each then builds an action text and passes a Bitacora to
 * GrabarBitacora, which delegates to BaseDatosDAO. All three skip logging when the session has no
 * assembly description or when it equals one specific value, and none of them alters the entity.
 */
namespace VelleLio.Infraestructure.Data
{
  using System;
  using System.Data.SqlClient;
  using System.Reflection;
  using VelleLio.Base.Data;
  using VelleLio.Infraestructure.Core;
  using VelleLio.Infraestructure.Core.DataInterfaces;
  using VelleLio.Base.View;
  /// <summary>
  /// DAO para Bitacora - registra en la <see cref="Bitacora"/> las altas, cambios y bajas de las entidades
  /// con acceso a base de datos SQL
  /// </summary>
  public class BitacoraDAO<T, Id> : IBitacoraDAO
  {
      /// <summary>
      /// Source of the session values read on every call: connection string, current database,
      /// user, company, branch and their names. It is created once per DAO instance.
      /// </summary>
      private SessionManager sm = new SessionManager();
      
    /// <summary>Permite actualizar los datos de una entidad</summary> 
    public virtual T Update(T entity)
    {
        // Logging happens only when the assembly description is set and differs from the excluded
        // value; otherwise the entity is returned untouched.
        if (sm.AssemblyDescription != null)
        {
            if (sm.AssemblyDescription.ToString() != "KioskoSuperNOMINA")
            {

                string accion = "";
                string strEntidad = "";
                string cadenaConexion = sm.cadenaConexion.ToString();
                // Session ids are parsed through their string form, so each must hold integer
                // text.
                int idUsuario = int.Parse(sm.idUsuario.ToString());
                int idEmpresa = int.Parse(sm.idEmpresa.ToString());
                int idSucursal = int.Parse(sm.idSucursal.ToString());                
                
                string NombreEmpresa = sm.nombreEmpresa.ToString();
                string NombreSucursal = sm.nombreSucursal.ToString();
                string NombreUsuario = sm.nombreUsuario.ToString();

                // The entity's Empresa overrides the session company id. If its value has an Id
                // property, that Id is used; otherwise the value itself is parsed. For example, an
                // Empresa object with Id 5 gives idEmpresa 5, and a plain value 7 gives 7.
                if (entity.GetType().GetProperty("Empresa") != null)
                {
                    if (entity.GetType().GetProperty("Empresa").GetValue(entity, null) != null)
                    {
                        if (entity.GetType().GetProperty("Empresa").GetValue(entity, null).GetType().GetProperty("Id") != null)
                        {
                            idEmpresa = int.Parse(entity.GetType().GetProperty("Empresa").GetValue(entity, null).GetType().GetProperty("Id").GetValue(entity.GetType().GetProperty("Empresa").GetValue(entity, null), null).ToString());
                        }
                        else
                        {
                            idEmpresa = int.Parse(entity.GetType().GetProperty("Empresa").GetValue(entity, null).ToString());
                        }
                    }
                    // The company name is fetched from the database only when the session has
                    // none, using idEmpresa as resolved above, which is still the session id if
                    // Empresa was null.
                    if (string.IsNullOrEmpty(NombreEmpresa))
                    {
                        NombreEmpresa = new BaseDatosDAO().ObtenerNombreEmpresa(cadenaConexion, idEmpresa);
                    }
                }

                // The branch id and name are resolved in the same way as the company.
                if (entity.GetType().GetProperty("Sucursal") != null)
                {
                    if (entity.GetType().GetProperty("Sucursal").GetValue(entity, null) != null)
                    {
                        if (entity.GetType().GetProperty("Sucursal").GetValue(entity, null).GetType().GetProperty("Id") != null)
                        {
                            idSucursal = int.Parse(entity.GetType().GetProperty("Sucursal").GetValue(entity, null).GetType().GetProperty("Id").GetValue(entity.GetType().GetProperty("Sucursal").GetValue(entity, null), null).ToString());
                        }
                        else
                        {
                            idSucursal = int.Parse(entity.GetType().GetProperty("Sucursal").GetValue(entity, null).ToString());
                        }
                    }
                    if (string.IsNullOrEmpty(NombreSucursal))
                    {
                        NombreSucursal = new BaseDatosDAO().ObtenerNombreSucursal(cadenaConexion, idSucursal);
                    }
                }




                //si es serie folio que tiene la entidad
                if (entity.GetType().Name.IndexOf("SerieFolioDocumento") != -1)
                {
                    // Types whose name contains SerieFolioDocumento log their Serie; Serie "A"
                    // gives "Cambio: SerieFolioDocumento Serie: A", and a null Serie leaves the
                    // text ending in "Serie:".
                    if (entity.GetType().GetProperty("Serie").GetValue(entity, null) == null)
                        accion = "Cambio: " + entity.GetType().Name + " Serie:";
                    else
                        accion = "Cambio: " + entity.GetType().Name + " Serie: " + entity.GetType().GetProperty("Serie").GetValue(entity, null).ToString(); ;
                }
                else if (entity.GetType().GetProperty("Clave") != null)
                {
                    // Other types with a Clave property log it, so Clave 10 on a type T gives
                    // "Cambio: T Clave: 10". Without Clave, or with a null one, only the type name
                    // is logged.
                    if (entity.GetType().GetProperty("Clave").GetValue(entity, null) != null)
                        accion = "Cambio: " + entity.GetType().Name + " Clave: " + entity.GetType().GetProperty("Clave").GetValue(entity, null).ToString();
                    else
                        accion = "Cambio: " + entity.GetType().Name;
                }
                else
                    accion = "Cambio: " + entity.GetType().Name;

                strEntidad = entity.GetType().Name;


                // Changes to Venta entities are not logged.
                if (strEntidad != "Venta")
                {
                    Bitacora entityLog = new Bitacora(idEmpresa, NombreEmpresa, idSucursal,  NombreSucursal, idUsuario, NombreUsuario,strEntidad, Core.EnumTipoMovimiento.Cambio, accion);
                    GrabarBitacora(entityLog, cadenaConexion, true);

                }

                
            }
        }

        // The same instance is returned whether or not a log was written.
        return entity;
    }

    /// <summary>
    /// Permite guardar o actualizar los datos de una entidad
    /// </summary>  
    public virtual T SaveOrUpdate(T entity)
    {
      // Returns the entity as it is; no log is written for this operation.
      return entity;
    }

    /// <summary>Método que guarda los datos de una entidad</summary>
    public virtual T Save(T entity)
    {
        if (sm.AssemblyDescription != null)
        {
            if (sm.AssemblyDescription.ToString() != "KioskoSuperNOMINA")
            {
                string accion = "";
                string strEntidad = "";
                string cadenaConexion = sm.cadenaConexion.ToString();
                // The current transaction for the session's database is fetched so the company
                // name lookup below runs with it; the branch lookup still uses the connection
                // string.
                SqlTransaction cdata = NHibernateHelper.Instance.GetCurrentTransaction(sm.currentDataBase.ToString());
                int idUsuario = int.Parse(sm.idUsuario.ToString());
                int idEmpresa = int.Parse(sm.idEmpresa.ToString());
                int idSucursal = int.Parse(sm.idSucursal.ToString());

                // Missing session names fall back to empty strings here, and an empty name
                // triggers the database lookups below.
                string NombreEmpresa = sm.nombreEmpresa != null ? sm.nombreEmpresa.ToString() : "";
                string NombreSucursal = sm.nombreSucursal != null ? sm.nombreSucursal.ToString() : "";
                string NombreUsuario = sm.nombreUsuario != null ? sm.nombreUsuario.ToString() : "";
                if (entity.GetType().GetProperty("Empresa") != null)
                {
                    if (entity.GetType().GetProperty("Empresa").GetValue(entity, null) != null)
                    {
                        if (entity.GetType().GetProperty("Empresa").GetValue(entity, null).GetType().GetProperty("Id") != null)
                        {
                            idEmpresa = int.Parse(entity.GetType().GetProperty("Empresa").GetValue(entity, null).GetType().GetProperty("Id").GetValue(entity.GetType().GetProperty("Empresa").GetValue(entity, null), null).ToString());
                        }
                        else
                        {
                            idEmpresa = int.Parse(entity.GetType().GetProperty("Empresa").GetValue(entity, null).ToString());
                        }
                        // In Save the name lookups run only when the entity's Empresa or Sucursal
                        // value is non-null, so a null reference leaves the name as it came from
                        // the session.
                        if (string.IsNullOrEmpty(NombreEmpresa))
                        {
                            NombreEmpresa = new BaseDatosDAO().ObtenerNombreEmpresa(cdata, idEmpresa);
                        }
                    }
                }

                if (entity.GetType().GetProperty("Sucursal") != null)
                {
                    if (entity.GetType().GetProperty("Sucursal").GetValue(entity, null) != null)
                    {
                        if (entity.GetType().GetProperty("Sucursal").GetValue(entity, null).GetType().GetProperty("Id") != null)
                        {
                            idSucursal = int.Parse(entity.GetType().GetProperty("Sucursal").GetValue(entity, null).GetType().GetProperty("Id").GetValue(entity.GetType().GetProperty("Sucursal").GetValue(entity, null), null).ToString());
                        }
                        else
                        {
                            idSucursal = int.Parse(entity.GetType().GetProperty("Sucursal").GetValue(entity, null).ToString());
                        }
                        if (string.IsNullOrEmpty(NombreSucursal))
                        {
                            NombreSucursal = new BaseDatosDAO().ObtenerNombreSucursal(cadenaConexion, idSucursal);
                        }
                    }
                    
                }




                // Inserts always log "Alta: " followed by the type name.
                accion = "Alta: " + entity.GetType().Name;
                strEntidad = entity.GetType().Name;

                // As in Update, Venta inserts are not logged.
                if (strEntidad != "Venta")
                {
                    Bitacora entityLog = new Bitacora(idEmpresa, NombreEmpresa, idSucursal, NombreSucursal, idUsuario, NombreUsuario, strEntidad, Core.EnumTipoMovimiento.Alta, accion);
                    GrabarBitacora(entityLog, cadenaConexion, true);
                }

            }
        }

      return entity;
    }

    /// <summary>
    /// Permite eliminar los datos de una entidad
    /// </summary>     
    public virtual void MakeTransient(T entity)
    {
        if (sm.AssemblyDescription != null)
        {
            if (sm.AssemblyDescription.ToString() != "KioskoSuperNOMINA")
            {
                string accion = "";
                string strEntidad = "";
                string cadenaConexion = sm.cadenaConexion.ToString();
                int idUsuario = int.Parse(sm.idUsuario.ToString());
                int idEmpresa = int.Parse(sm.idEmpresa.ToString());
                int idSucursal = int.Parse(sm.idSucursal.ToString());

                string NombreEmpresa = sm.nombreEmpresa.ToString();
                string NombreSucursal = sm.nombreSucursal.ToString();
                string NombreUsuario = sm.nombreUsuario.ToString();

                if (entity.GetType().GetProperty("Empresa") != null)
                {
                    if (entity.GetType().GetProperty("Empresa").GetValue(entity, null) != null)
                    {
                        if (entity.GetType().GetProperty("Empresa").GetValue(entity, null).GetType().GetProperty("Id") != null)
                        {
                            idEmpresa = int.Parse(entity.GetType().GetProperty("Empresa").GetValue(entity, null).GetType().GetProperty("Id").GetValue(entity.GetType().GetProperty("Empresa").GetValue(entity, null), null).ToString());
                        }
                        else
                        {
                            idEmpresa = int.Parse(entity.GetType().GetProperty("Empresa").GetValue(entity, null).ToString());
                        }
                    }
                    // On delete the name is re-read from the database whenever the property
                    // exists, replacing the session name even when one was set.
                    NombreEmpresa = new BaseDatosDAO().ObtenerNombreEmpresa(cadenaConexion, idEmpresa);
                }

                if (entity.GetType().GetProperty("Sucursal") != null)
                {
                    if (entity.GetType().GetProperty("Sucursal").GetValue(entity, null) != null)
                    {
                        if (entity.GetType().GetProperty("Sucursal").GetValue(entity, null).GetType().GetProperty("Id") != null)
                        {
                            idSucursal = int.Parse(entity.GetType().GetProperty("Sucursal").GetValue(entity, null).GetType().GetProperty("Id").GetValue(entity.GetType().GetProperty("Sucursal").GetValue(entity, null), null).ToString());
                        }
                        else
                        {
                            idSucursal = int.Parse(entity.GetType().GetProperty("Sucursal").GetValue(entity, null).ToString());
                        }
                    }
                    NombreSucursal = new BaseDatosDAO().ObtenerNombreSucursal(cadenaConexion, idSucursal);
                }

                // Venta deletions log serie and folio joined with no separator, so Serie "A" and
                // Folio 120 give "Baja: Factura No. A120"; a null Serie gives "Baja: Factura No.
                // 120".
                if (entity.GetType().Name == "Venta")
                {
                    accion = "Baja: Factura No. " + ((entity.GetType().GetProperty("Serie").GetValue(entity, null)) != null ? entity.GetType().GetProperty("Serie").GetValue(entity, null).ToString() : "") + entity.GetType().GetProperty("Folio").GetValue(entity, null).ToString();
                }
                else
                    accion = "Baja: " + entity.GetType().Name;
                strEntidad = entity.GetType().Name;

                // Unlike Update and Save, deletions are logged for every entity type, Venta
                // included.
                Bitacora entityLog = new Bitacora(idEmpresa, NombreEmpresa, idSucursal, NombreSucursal, idUsuario, NombreUsuario, strEntidad, Core.EnumTipoMovimiento.Baja, accion);
                GrabarBitacora(entityLog, cadenaConexion, true);

            }
        }
    }

      
    /// <summary>
    /// Creates a new BaseDatosDAO on each call and forwards the record; usarTransaccion defaults to
    /// true, and every caller here passes true.
    /// </summary>
    public void GrabarBitacora(Bitacora b, string cadenaConexion, bool usarTransaccion = true)
    {
        BaseDatosDAO dao= new BaseDatosDAO();
        dao.GrabarBitacora(cadenaConexion, b, usarTransaccion);
    }
  }
}
