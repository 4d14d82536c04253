// Stand-in for AndroidX Lifecycle's view models: a ViewModelProvider gives each activity one instance
// of a view model class, kept while the activity lives, so the fragments of one flow share it.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace AndroidX.Lifecycle
{
    public abstract class ViewModel : Java.Lang.Object { }

    public class ViewModelProvider : Java.Lang.Object
    {
        private static readonly ConditionalWeakTable<Android.App.Activity, Dictionary<Type, ViewModel>> stores = new ConditionalWeakTable<Android.App.Activity, Dictionary<Type, ViewModel>>();
        private readonly Dictionary<Type, ViewModel> store;

        public ViewModelProvider(AndroidX.Fragment.App.FragmentActivity owner) => store = stores.GetOrCreateValue(owner);

        /// <summary>The owner's instance of the class, made on first use.</summary>
        public ViewModel Get(Java.Lang.Class modelClass)
        {
            if (!store.TryGetValue(modelClass.Type, out var model))
                store[modelClass.Type] = model = (ViewModel)Activator.CreateInstance(modelClass.Type);
            return model;
        }
    }
}
