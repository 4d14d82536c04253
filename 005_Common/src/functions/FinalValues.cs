namespace Common.functions
{
    /// <summary>
    /// Valores fijos por región: nombre de la región y los canales de atención (WhatsApp y
    /// teléfono) de las preguntas frecuentes.
    /// </summary>
    public static class FinalValues
    {
        public const string REGION_TORNERO = "TORNERO";
        public const string REGION_RIO = "RIO";

        public const string TORNERO_WHATSAPP_FAQ = "https://wa.me/556200000000";
        public const string RIO_WHATSAPP_FAQ = "https://wa.me/552100000000";
        public const string SP_WHATSAPP_FAQ = "https://wa.me/551100000000";

        public const string TORNERO_PHONE_FAQ = "0800 000 0062";
        public const string RIO_PHONE_FAQ = "0800 000 0021";
        public const string SP_PHONE_FAQ = "0800 000 0011";
    }
}
