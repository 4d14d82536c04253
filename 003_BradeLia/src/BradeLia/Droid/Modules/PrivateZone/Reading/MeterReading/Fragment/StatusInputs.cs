namespace BradeLia.Droid.Modules.PrivateZone.Reading.MeterReading.Fragment
{
    /// <summary>
    /// Tariff types used by meter reading.
    /// </summary>
    public enum Rate
    {
        BLANCA, 
        DISTRIBUIDA, 
        URBANA
    }

    /// <summary>
    /// The nonzero values are platform resource ids for the error texts, so they have to match the
    /// generated resources.
    /// </summary>
    public enum StatusInputs
    {
        /// <summary>
        /// Zero, meaning no error.
        /// </summary>
        ALL_OK = default,
        EMPTY = 2131952120,
        START_WITH_0 = 2131952122,
        LENGTH = 2131952121,
    }

    /// <summary>
    /// These values are also resource ids, used for the consumption warning dialogs.
    /// </summary>
    public enum ConsumptionsMessages
    {
        LOW_READING = 2131952118,
        HIGH_READING = 2131952117, 
    }
}
