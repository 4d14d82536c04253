/*
 * Request models for creating a protocol against a supply number, in three body shapes that each
 * have their own Header wrapper. The base body sends a channel. The BR_TORNERO and BR_RIO bodies
 * drop the channel and add a boolean flag instead.
 */
namespace Data.models.Request.Case.Update
{
    public class SetProtocoloBody
    {
        public string NumeroSuministro { get; set; }

        public string TipoProtocolo { get; set; }

        public string Canal { get; set; }
    }

    public class SetProtocoloBodyBR_TORNERO
    {
        public string NumeroSuministro { get; set; }
        public string TipoProtocolo { get; set; }

        /// <summary>
        /// Because this is a bool, it holds false rather than null when the caller never sets it.
        /// </summary>
        public bool esAreaLogada { get; set; }
    }

    public class SetProtocoloBodyBR_RIO
    {
        public string NumeroSuministro { get; set; }

        public string TipoProtocolo { get; set; }

        public bool esAreaLogada { get; set; }
    }

    public class SetProtocoloRequest
    {
        public Header Header { get; set; }
        public SetProtocoloBody Body { get; set; }
    }

    public class SetProtocoloRequestBR_TORNERO
    {
        public Header Header { get; set; }
        public SetProtocoloBodyBR_TORNERO Body { get; set; }
    }

    public class SetProtocoloRequestBR_RIO
    {
        public Header Header { get; set; }
        public SetProtocoloBodyBR_RIO Body { get; set; }
    }
}
