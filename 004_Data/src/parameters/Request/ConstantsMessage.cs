namespace Data.parameters.Request
{
    /// <summary>
    /// Names shown for each kind of contact.
    /// </summary>
    public class ConstantsMessage
    {
        public const string typeEmail = "E-mail";
        public const string typeCellphone = "Celular";
    }
}
