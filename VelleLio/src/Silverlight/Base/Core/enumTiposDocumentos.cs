/*
 * Lists document kinds; Ninguno, at zero, means no document.
 */
namespace VelleLio.Silverlight.Base.Core
{
    public enum enumTiposDocumentos
    {
        Ninguno = 0,
        PDF,
        Word,
        Excel,
        Texto
    }
}
