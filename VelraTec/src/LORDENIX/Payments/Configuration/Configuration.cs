/*
 * Wraps the Headquarters or Store RMSDatabase singleton, chosen by a type string, and passes
 * through its connection fields.
 */
using System;

namespace LORDENIX.Payments.Configuration
{
    [Obsolete("This class will be removed in the next implementation.\r\n" +
              "Use RMSDatabase.Store or RMSDatabase.Headquarters instead.")]
    public class Configuration
    {
            private RMSDatabase rMSDatabase;

            /// <summary>
            /// Only "HQ" and "Store" match, case-sensitively; any other string leaves rMSDatabase
            /// null, and every property then throws a NullReferenceException.
            /// </summary>
            public Configuration(string type)
            {
                if (type == "HQ")
                {
                    this.rMSDatabase = RMSDatabase.Headquarters;
                }
                else if (type == "Store")
                {
                    this.rMSDatabase = RMSDatabase.Store;
                }
            }

            public string Server
            {
                get { return rMSDatabase.Server; }
            }

            public string User
            {
                get { return rMSDatabase.User; }
            }

            public string Password 
            {
                get { return rMSDatabase.Password; }
            }

            public string Database
            {
                get { return rMSDatabase.Database; }
            }
    }
}
