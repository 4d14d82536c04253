/*
 * Presenter base whose subclasses must implement teardown and an SSL exception alert.
 */
namespace BradeLia.Droid.Modules.Core
{
    public abstract class BasePresenter
    {
        public abstract void OnDestroy();

        public abstract void ShowSslExceptionAlert();
    }
}
