/*
 * Names integer result codes as Int32 constants rather than an enum, so they compare directly
 * against raw numeric codes and can serve as switch labels.
 */
using System;

namespace VelraTec.Activities.Support.DTO.Eft.Constants
{
    public static class ErrorCode
    {
        /// <summary>
        /// The values are not contiguous: 2, 5 and 9 through 99 are absent, among others. Code must
        /// not treat them as a dense range or as array indexes.
        /// </summary>
        public const Int32 NoError = 0;
        public const Int32 GenericError = 1;
        public const Int32 InvalidRequest = 3;
        public const Int32 MissingRequirements = 4;
        public const Int32 TerminalNotConnected = 6;
        public const Int32 TerminalInUse = 7;
        public const Int32 CommandCanceled = 8;
        public const Int32 TerminalNotFound = 100;
        public const Int32 DecryptionFailure = 624;
        public const Int32 KeystoreNotInitialized = 627;
        public const Int32 IllegalCharacters = 638;
        public const Int32 ServerFailed = 643;
        public const Int32 DatabaseProblem = 646;
        public const Int32 InvalidSitename = 655;
        public const Int32 UnauthorizedTerminal = 666;
    }
}
