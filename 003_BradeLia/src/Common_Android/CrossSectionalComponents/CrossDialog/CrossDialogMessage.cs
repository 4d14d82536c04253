namespace Common_Android.CrossSectionalComponents.CrossDialog
{
    /// <summary>
    /// Text of a message dialog; it converts to and from the plain text.
    /// </summary>
    public class CrossDialogMessage
    {
        private readonly string text;

        private CrossDialogMessage(string text) => this.text = text;

        public static implicit operator CrossDialogMessage(string text) => new CrossDialogMessage(text);

        public static implicit operator string(CrossDialogMessage message) => message?.text;
    }
}
