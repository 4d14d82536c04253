/*
 * Adds a string extension that is true for null, empty, or exactly
 * LGPDHelper.DEFAULT_MESSAGE_FORM.
 */
using System;
namespace BradeLia.Droid.Modules.PrivateZone.MyData.Helper
{
    public static class LGPDExtension
    {
        public static bool IsEmptyOrDefaultMessageForm(this string value) =>
            string.IsNullOrEmpty(value) || value.Equals(LGPDHelper.DEFAULT_MESSAGE_FORM);
    }
}
