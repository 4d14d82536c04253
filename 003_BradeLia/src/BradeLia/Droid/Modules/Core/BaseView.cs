/*
 * View base whose subclasses must implement OnDestroy for their teardown.
 */
namespace BradeLia.Droid.Modules.Core
{
    public abstract class BaseView
    {
        public abstract void OnDestroy();
    }
}
