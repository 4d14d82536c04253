// Stands in for the three types of the Adobe binding (001_ComAdobeMarketingMobile) that AdobeHelper
// and BaseActivity use, while that part is not in the build: IAdobeCallback, WrapperType and
// InvalidInitException. This file goes once 001 is built and referenced here.
namespace Com.Adobe.Marketing.Mobile
{
    public interface IAdobeCallback
    {
        void Call(Java.Lang.Object p0);
    }

    public sealed class WrapperType : Java.Lang.Object
    {
        private readonly string name;

        private WrapperType(string name) => this.name = name;

        public static WrapperType Xamarin { get; } = new WrapperType("XAMARIN");

        public override string ToString() => name;
    }

    public class InvalidInitException : Java.Lang.Exception
    {
        public InvalidInitException(string message) : base(message) { }
    }
}
