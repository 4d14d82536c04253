/*
 * Turns UTC timestamps from protocol queries into day/month/year hour:minute text, returning "-"
 * for anything it cannot convert.
 */
using System;
using System.Globalization;
using Android.Util;

namespace BradeLia.Droid.Modules.Utils
{
    public class DateUtils
    {
        public static string ConvertDateOnProtocolQuery(string date)
        {
            if (!string.IsNullOrEmpty(date))
            {
                // verificar se é uma data
                if (date.Contains("Z") || date.Contains("z"))
                {
                    try
                    {
                        // With a Z present, DateTime.Parse converts to local time, so the hour
                        // shown is the device's local hour.
                        DateTime? dueDate = DateTime.Parse(date, new CultureInfo("pt-BR"));
                        // In a custom format "/" stands for the culture's date separator; the
                        // Replace turns a dash separator back into slashes.
                        return dueDate.Value.ToString("dd/MM/yyyy HH:mm").Replace("-", "/");
                    }
                    catch (Exception e)
                    {
                        Android.Util.Log.Error("DateUtils::ConvertDateOnProtocolQuery()-> ", e.Message);
                    }
                }
            }

            return "-";
        }
    }
}
