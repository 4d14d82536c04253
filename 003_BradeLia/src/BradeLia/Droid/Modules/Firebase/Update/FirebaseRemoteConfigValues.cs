namespace BradeLia.Droid.Modules.Firebase.Update
{
    /// <summary>
    /// Remote Config values the start reads. needCallFirebase starts true so the first splash
    /// fetches them.
    /// </summary>
    public static class FirebaseRemoteConfigValues
    {
        public static bool needCallFirebase = true;
        public static string versionApp;
        public static string urlApp;
        public static bool isOnMaintenance;
    }
}
