/*
 * Enumerates image kinds and view styles, each with zero meaning none.
 */
using VelleLio.Silverlight.Base;

namespace KioskoSuperNOMINA.UI.Home {
    public enum enumTipoImagen {
        Ninguna = 0,
        fondo = 1,
        logo = 2      
    }


    public enum enumVistas {
        ninguna=0,
        nombre = 1,
        iconoNombre = 2,
        iconoNombreServidor = 3
    }
    
}
