/*
 * Carries settings between RMSDatabase and DatabaseSettingsNeeded handlers: RMSDatabase sets
 * TypeNeeded, and a handler fills the fields and sets Entered to have them saved.
 */
using System;
using LORDENIX.Payments.Configuration;

namespace LORDENIX.Payments.Configuration
{
    public class DatabaseSettingsNeededEventArgs : EventArgs
    {
        public String Server;
        public Int32 Port;
        public String User;
        public String Password;
        public String Database;
        public RMSDatabase.RMSDatabaseType TypeNeeded;
        public Boolean Entered;
        public Boolean OverridePort;
    }
}
