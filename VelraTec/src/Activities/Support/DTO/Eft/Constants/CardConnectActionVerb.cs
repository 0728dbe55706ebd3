/*
 * Lists action path segments as lowercase constants ending in a slash. Because they are const,
 * each value is copied into calling code at compile time, so changing one requires rebuilding the
 * code that uses it.
 */
using System;

namespace VelraTec.Activities.Support.DTO.Eft.Constants
{
    public static class CardConnectActionVerb
    {
        public const String Authorize = "auth/";
        public const String Capture = "capture/";
        public const String Refund = "refund/";
        public const String Void = "void/";
        public const String Inquire = "inquire/";
        public const String Bin = "bin/";
        public const String CloseBatch = "closebatch/";
        public const String Profile = "profile/";
        public const String SigCap = "sigcap/";
    }
}
