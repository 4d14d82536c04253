namespace Common.functions
{
    /// <summary>
    /// Configuración común de las respuestas de la lógica de negocio.
    /// </summary>
    public static class CONFIG
    {
        /// <summary>
        /// StatusCode que las fachadas dejan en el ServiceResponse: 0 como los Delegate en caso
        /// de éxito, -999 como MasterBase ante una excepción y 204 cuando no hay datos.
        /// </summary>
        public static class StatusCodeResponse
        {
            public const int SUCCESSFUL_TRANSACTION = 0;
            public const int EXCEPTION = -999;
            public const int STATUS_EMPTY = 204;
        }
    }
}
