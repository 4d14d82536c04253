namespace BradeLia.Droid.Modules.Utils
{
    public class Enums
    {
        /// <summary>
        /// Positions in a cell phone number: the area code takes the first TWO digits and the
        /// ONE after them is the leading 9.
        /// </summary>
        public class EnumCellPhone
        {
            public const int ONE = 1;
            public const int TWO = 2;
        }
    }
}
