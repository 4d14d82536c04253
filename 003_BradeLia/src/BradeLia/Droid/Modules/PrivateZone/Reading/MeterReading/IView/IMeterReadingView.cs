/*
 * View contract for meter reading. The caller reads the current Rate and the entered readings,
 * marks a TextInputLayout with a StatusInputs error, and shows a ConsumptionsMessages dialog for
 * low or high readings.
 */
using System.Collections.Generic;
using Google.Android.Material.TextField;
using BradeLia.Droid.Modules.PrivateZone.Reading.MeterReading.Fragment;

namespace BradeLia.Droid.Modules.PrivateZone.Reading.MeterReading.IView
{
    public interface IMeterReadingView
    {
        void SetInputErrors(TextInputLayout editText, StatusInputs statusInput);
        void ShowDialog(ConsumptionsMessages msg);
        Rate GetCurrentRate();
        List<string> GetReadings();
        void ExecViewState();
        void Success();
        void Error();
        /// <summary>
        /// Ends the flow with a title, a description, a protocol and a status, all given as text.
        /// </summary>
        void ShowFinishProcess(string title, string description , string protocol, string status);
        void NavigateToSslAlert();
    }
}
