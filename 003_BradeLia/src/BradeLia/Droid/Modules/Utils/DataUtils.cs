using Xamarin.Essentials;

namespace BradeLia.Droid.Modules.Utils
{
    /// <summary>
    /// Data the Android layer keeps for the signed-in user.
    /// </summary>
    public static class DataUtils
    {
        /// <summary>
        /// Forgets the selected supply kept in preferences; the session itself is removed by
        /// ValidationUtility.CloseSession.
        /// </summary>
        public static void Clear()
        {
            Preferences.Remove("CodigoSuministroSelecionado");
            Preferences.Remove("EnderecoSuministroSelecionado");
        }
    }
}
