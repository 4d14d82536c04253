using AndroidX.Fragment.App;

namespace JallaRix.Droid.Modules.Core
{

    /// <summary>
    /// Clase Base para la creación de fragments.
    /// </summary>

    public abstract class BaseDialog : DialogFragment
    {
        /// <summary>
        /// Each dialog supplies its own layout resource.
        /// </summary>
        public abstract int ProvideLayoutId();
    }
}
