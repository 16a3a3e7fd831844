using VelleLio.Infraestructure.Core.BusinessInterfaces;

namespace KioskoSuperNOMINA.Core.BusinessInterfaces
{
    /// <summary>
    /// Menu services. The SL variants are the save and update for the Silverlight client.
    /// </summary>
    public interface IServiciosMenu : VelleLio.Infraestructure.Core.BusinessInterfaces.IGenericServices<Menu, int>
    {
        int ObtenerIdPantalla(string nombrePantalla);
        MenuDTO obtenerMenuDTO(Menu mnu);
        Menu UpdateSL(Menu entity);
        /// <summary>
        /// metodo de tipo servicio para guardar un submenu del kiosko
        /// con configuracion para silverlights
        /// </summary>
        /// <param name="entity">entidad de tipo Menu</param>
        /// <returns>devuelve entidad de tipo Menu con id</returns>
        Menu SaveSL(Menu entity);

        System.Xml.XmlDocument ObtenerMenuXML();
    }
}
