using Data.services.Properties;
using Firebase.Database;
using System;

namespace Data.services.Base
{
    public abstract class MessagingBase<T> : MasterBase where T : class
    {
        /// <summary>
        /// Lazy gives a single instance per T, created on first access with thread-safe
        /// initialisation.
        /// </summary>
        private static readonly Lazy<T> sInstance = new Lazy<T>(() => CreateInstanceOfT());

        public static T Instance { get { return sInstance.Value; } }

        private static T CreateInstanceOfT()
        {

            // Passing true allows the private constructors the delegates declare.
            return Activator.CreateInstance(typeof(T), true) as T;
        }

        /// <summary>
        /// One static client per closed generic type T, pointing at the messaging database root of
        /// the backend.
        /// </summary>
        private static readonly FirebaseClient firebaseClient = new FirebaseClient(ServicesConstants.BACKEND_URL + "/messaging/");
        internal static FirebaseClient FirebaseClient { get { return firebaseClient; } }
    }
}
