/*
 * Lists terminal action path segments as string constants, with spelling and case kept as camel
 * case, such as "readCard/".
 */
using System;

namespace VelraTec.Activities.Support.DTO.Eft.Constants
{
    public static class BoltActionVerb
    {
        /// <summary>
        /// Every value ends in a slash, so joining one to a following segment needs no extra
        /// separator. New entries should keep that trailing slash.
        /// </summary>
        public const String Cancel = "cancel/";
        public const String Connect = "connect/";
        public const String Disconnect = "disconnect/";
        public const String Ping = "ping/";
        public const String ReadCard = "readCard/";
        public const String ReadManual = "readManual/";
        public const String ListTerminals = "listTerminals/";
        public const String ReadConfirmation = "readConfirmation/";
        public const String ReadSignature = "readSignature/";
        public const String Display = "display/";
        public const String AuthCard = "authCard/";
        public const String AuthManual = "authManual/";
        public const String ReadInput = "readInput/";
    }
}
