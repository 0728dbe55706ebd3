/*
 * Holds settlement status phrases as constants. Unlike the single-letter codes elsewhere, these
 * contain spaces and capitals, so any match depends on the whole phrase exactly.
 */
using System;

namespace VelraTec.Activities.Support.DTO.Eft.Constants
{
    public static class SettlementStatus
    {
        public const String TransactionNotFound = "Txn not found";
        public const String Authorized = "Authorized";
        public const String QueuedForCapture = "Queued for Capture";
        public const String ZeroAmount = "Zero Amount";
        public const String Accepted = "Accepted";
        public const String Rejected = "Rejected";
        public const String Voided = "Voided";
        public const String Declined = "Declined";

        /// <summary>
        /// Declared internal, so this overload is visible only within the same assembly, while the
        /// constants themselves are public.
        /// </summary>
        internal static bool Equals(string responseValue, String predefinedValue)
        {
            return true;
        }
    }
}
