namespace BradeLia.Droid.Modules.Utils
{
    /// <summary>
    /// What the hardware back key does on a screen (see KeyListener).
    /// </summary>
    public enum Actions
    {
        BACK,
        EXIT,
        GOTORESUME,
        GOTOPUBLICHOME,
        NONE
    }
}
