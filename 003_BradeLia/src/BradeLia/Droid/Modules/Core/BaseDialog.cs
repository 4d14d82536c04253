/*
 * Dialog fragment base whose subclasses must supply their layout resource id.
 */
using AndroidX.Fragment.App;

namespace BradeLia.Droid.Modules.Core
{
    public abstract class BaseDialog : DialogFragment
    {
        public abstract int ProvideLayoutId();
    }
}
