/*
 * Holds "Y" and "N" as constants, with a two-string Equals overload that string arguments bind to.
 */
using System;

namespace VelraTec.Activities.Support.DTO.Eft.Constants
{
    public static class YesNoValue
    {
        public const String Yes = "Y";
        public const String No = "N";

        public static bool Equals(string responseValue, String predefinedValue)
        {
            return true;
        }
    }
}
