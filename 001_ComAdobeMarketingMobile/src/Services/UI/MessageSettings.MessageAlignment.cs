using Android.Runtime;
using System;

namespace Com.Adobe.Marketing.Mobile.Services.UI
{
    /// <summary>
    /// Binds the Java nested enum MessageSettings$MessageAlignment, the horizontal and vertical
    /// alignment of a message.
    /// </summary>
    [global::Android.Runtime.Register("com/adobe/marketing/mobile/services/ui/MessageSettings$MessageAlignment", DoNotGenerateAcw = true)]
    public sealed class MessageSettingsMessageAlignment : global::Java.Lang.Enum
    {
        internal MessageSettingsMessageAlignment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
    }
}
