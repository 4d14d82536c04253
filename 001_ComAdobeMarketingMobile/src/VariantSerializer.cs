/*
 * Declares two Java interfaces for .NET. One supplies a list of events and has a completion
 * callback, and the other is a generic serializer whose Serialize takes and returns plain Java
 * objects.
 */
using System.Collections.Generic;
using Android.App;
using Android.Runtime;
using Java.Interop;

namespace Com.Adobe.Marketing.Mobile {
        [Register ("com/adobe/marketing/mobile/ReprocessEventsHandler", "", "Com.Adobe.Marketing.Mobile.IReprocessEventsHandlerInvoker")]
        public interface IReprocessEventsHandler : IJavaObject, global::System.IDisposable, IJavaPeerable {

        /// <summary>
        /// Java's getEvents returns a java.util.List, which is exposed here as IList&lt;Event&gt;.
        /// </summary>
        IList<Event> Events {
            [Register ("getEvents", "()Ljava/util/List;", "GetGetEventsHandler:Com.Adobe.Marketing.Mobile.IReprocessEventsHandlerInvoker, Adobe.ACPCore.Android")]
            get;
        }

        [Register ("onEventReprocessingComplete", "()V", "GetOnEventReprocessingCompleteHandler:Com.Adobe.Marketing.Mobile.IReprocessEventsHandlerInvoker, Adobe.ACPCore.Android")]
        void OnEventReprocessingComplete ();
    }

    [Register ("com/adobe/marketing/mobile/VariantSerializer", "", "Com.Adobe.Marketing.Mobile.IVariantSerializerInvoker")]
    [JavaTypeParameters (new string [] { "T" })]
    public interface IVariantSerializer : IJavaObject, global::System.IDisposable, IJavaPeerable {

        // Because T is erased in Java, both the argument and the result arrive as
        // Java.Lang.Object, and implementers cast them.
        [Register ("serialize", "(Ljava/lang/Object;)Ljava/lang/Object;", "GetSerialize_Ljava_lang_Object_Handler:Com.Adobe.Marketing.Mobile.IVariantSerializerInvoker, Adobe.ACPCore.Android")]
        global::Java.Lang.Object Serialize (global::Java.Lang.Object p0);
    }
}
