/*
 * Enums for meter reading: the tariff type, plus input and dialog states. The state values are
 * Android string resource ids, so a value can be cast to int to get its message.
 */
namespace BradeLia.Droid.Modules.PrivateZone.Reading.MeterReading.Fragment
{
    public enum Rate
    {
        BLANCA, 
        DISTRIBUIDA, 
        URBANA
    }

    public enum StatusInputs
    {
        /// <summary>
        /// ALL_OK is 0, the enum default, so an unset StatusInputs reads as no error and carries no
        /// message.
        /// </summary>
        ALL_OK = default,
        EMPTY = Resource.String.meter_reading_error_empty,
        START_WITH_0 = Resource.String.meter_reading_error_not_start_0,
        LENGTH = Resource.String.meter_reading_error_not_length,
    }

    public enum ConsumptionsMessages
    {
        LOW_READING = Resource.String.meter_reading_dialog_message_reading_low,
        HIGH_READING = Resource.String.meter_reading_dialog_message_reading_high, 
    }
}
