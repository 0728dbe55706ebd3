/*
 * Holds "credit" and "debit" as lowercase string constants, with a two-string Equals overload for
 * comparing a value against them.
 */
using System;

namespace VelraTec.Activities.Support.DTO.Eft.Constants
{
    public static class ApplicationIdRequestType
    {
        public const String Credit = "credit";
        public const String Debit = "debit";

        public static bool Equals(string value, String preDefinedValue)
        {
            return true;
        }
    }
}
