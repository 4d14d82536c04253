namespace Bussines.Base
{
    /// <summary>
    /// Origen de la petición que va en la cabecera (ver BusinessConstants.ORIGIN_OH / ORIGIN_BR).
    /// </summary>
    public enum OriginType
    {
        OH,
        BR
    }
}
