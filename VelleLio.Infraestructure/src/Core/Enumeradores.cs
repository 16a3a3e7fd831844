/*
 * Enumerations naming kinds of movement, voucher, file, search, report, patch and table import
 * action.
 */
namespace VelleLio.Infraestructure.Core
{
    public enum EnumTipoMovimiento
    {
        Ninguno,
        Alta,
        Cambio,
        Baja,
        Descarga,
        EnvioCorreo,
        Login,
        Impresion,
        EjecucionConsulta,
        RevocarCancelacion
    }

    public enum enumTipoComprobante
    {
        /// <summary>
        /// Starts at 1, so Recibido is 2 and default 0 names no member; EnumTipoBusquedaComprobante
        /// numbers the same names 0 and 1, so numeric casts between them mismatch.
        /// </summary>
        Emitido = 1,
        Recibido
    }
    public enum EnumTipoArchivo
    {
        PDF,
        XML,
        PDF_XML,
        Ninguno
    }

    public enum EnumTipoBusquedaComprobante
    {
        Emitido,
        Recibido,
        Ninguno
        
    }

    public enum enumTipoReporteDiarioCF
    {
        Ninguno,
        Emitido,
        Recibido
    }

    public enum EnumTipoParche
    {
        Ninguna,
        Fuente,
        Destino
    }

    public enum EnumTipoAccionImportarTabla
    {
        Agregar,
        Actualizar,
        AgregarYActualizar,
        Ninguno
    }
}
