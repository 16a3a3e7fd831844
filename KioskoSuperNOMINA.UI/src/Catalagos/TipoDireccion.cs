/*
 * Lists three address kinds, numbered explicitly from one so each keeps a fixed integer value.
 */
using System.Xml.Serialization;
using VelleLio.Silverlight.Base;

namespace KioskoSuperNOMINA.UI.Catalagos {
    public enum TipoDireccion {
        DireccionEpedicion=1,
        DireccionFiscal = 2,
        Direccion = 3
    }
}
