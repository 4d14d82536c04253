// Stand-in for AndroidX Lifecycle's view models: one instance of each view model class per owner
// (the activity the fragments share), kept as long as the owner is.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace AndroidX.Lifecycle
{
    public abstract class ViewModel : Java.Lang.Object { }

    public class ViewModelProvider : Java.Lang.Object
    {
        private static readonly ConditionalWeakTable<Java.Lang.Object, Dictionary<Type, ViewModel>> stores = new ConditionalWeakTable<Java.Lang.Object, Dictionary<Type, ViewModel>>();
        private readonly Dictionary<Type, ViewModel> store;

        public ViewModelProvider(Java.Lang.Object owner) => store = stores.GetOrCreateValue(owner);

        public ViewModel Get(Java.Lang.Class modelClass)
        {
            if (!store.TryGetValue(modelClass.Type, out var model))
                store[modelClass.Type] = model = (ViewModel)Activator.CreateInstance(modelClass.Type);
            return model;
        }
    }
}
