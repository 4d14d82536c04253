/*
 * Android input filter that rejects any edit whose resulting text length would fall outside a
 * min–max range.
 */
using Android.Text;
using System;
using Java.Lang;

namespace BradeLia.Droid.Modules.Utils
{
    class InputFilterUtils : Java.Lang.Object, IInputFilter
    {
        private int _max;
        private int _min;

        public InputFilterUtils(int minLength, int maxLength)
        {
            _min = minLength;
            _max = maxLength;
        }

        /// <summary>
        /// Returning null keeps the edit as typed, while returning an empty string drops the
        /// inserted text. Example with min 0 and max 5: inserting "ef" at position 4 of "abcd"
        /// gives length 6, so the insertion is discarded. Any exception from the index arithmetic
        /// also ends in rejection.
        /// </summary>
        public ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
        {
            try
            {
                // Works out the length after the edit by removing the replaced range and adding
                // the inserted text.
                int input = dest.ToString().Remove(dstart, dend - dstart).Insert(dstart, source.ToString()).Length;
                if (IsInRange(_min, _max, input))
                {
                    return null;
                }
            }
            catch (System.Exception exception)
            {}

            return new Java.Lang.String(string.Empty);
        }

        /// <summary>
        /// Bounds are accepted in either order, so (10, 2) checks the range 2 to 10.
        /// </summary>
        private bool IsInRange(int min, int max, int input)
        {
            if (max > min) return input >= min && input <= max;
            else return input >= max && input <= min;
        }
    }
}
