/*
 * Adds Log extension methods on Exception, with or without a source-function name.
 */
using System;

namespace VelraTec.Configuration.Logging
{
    public static class Extensions
    {
        public static void Log(this Exception ex)
        {

        }
        public static void Log(this Exception ex, string FunctionSource)
        {

        }
    }
}
