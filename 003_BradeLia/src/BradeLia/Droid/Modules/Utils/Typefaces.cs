namespace BradeLia.Droid.Modules.Utils
{
    /// <summary>
    /// The app's fonts for StringFormat.GetTypeFace; each value is a font resource id.
    /// </summary>
    public enum Typefaces
    {
        ROBERT_BLACK = Resource.Font.roboto_black,
        ROBERT_LIGHT = Resource.Font.roboto_light,
        ROBERT_REGULAR = Resource.Font.roboto_regular
    }
}
