namespace BradeLia.Droid.Modules.Utils
{
    /// <summary>
    /// The app's fonts for StringFormat.GetTypeFace; each value is a font resource id.
    /// </summary>
    public enum Typefaces
    {
        ROBERT_BLACK,
        ROBERT_REGULAR,
        ROBERT_LIGHT
    }
}
