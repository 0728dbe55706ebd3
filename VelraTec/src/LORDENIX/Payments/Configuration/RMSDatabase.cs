/*
 * Holds SQL Server connection details for the Store and Headquarters databases, with one lazily
 * built singleton each, and reads them from the same XML file as ApplicationSettings. Constructing
 * an instance loads the file. When its section is missing, or its values fail to load or connect,
 * it raises DatabaseSettingsNeeded so a handler can supply details; createDatabase then writes a
 * section back and replaces the singleton. User, Password and Database are stored encrypted with
 * the rfKey key and IV; Server, DBPort and OverridePort are stored as plain text. Callers reach
 * instances through Store or Headquarters, and the implicit operator turns one into an opened
 * SqlConnection.
 */
using System;
using System.IO;
using System.Xml;
using System.Data.SqlClient;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace LORDENIX.Payments.Configuration
{
    public class RMSDatabase
    {
        public enum RMSDatabaseType
        {
            Store,
            Headquarters
        }

        /// <summary>
        /// The section element, Store or HQ, that this instance read its values from;
        /// createDatabase does not update it.
        /// </summary>
        private XmlNode XmlRoot;
        private SqlConnection Connection;
        private RijndaelSimple rfKey;

        private object WriteLockObject = new object();

        private static string AppDataPath = string.Empty;

        public static event EventHandler<DatabaseSettingsNeededEventArgs> DatabaseSettingsNeeded;

        private static Color infoTextColor = Color.Silver;
        private static bool IsInitialDataSet = false;

        private static string SettingsLocation = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
                                                    + @"\RetailHero\RMS_Payments_Block_SDK.xml";

        /// <summary>
        /// One document shared by both instances and by createDatabase; each constructor and
        /// createDatabase replace it with a fresh load, so it reflects whichever ran last.
        /// </summary>
        private static XmlDocument ProgramSettings;

        private static RMSDatabase HeadquartersSingleton = null;
        private static RMSDatabase StoreSingleton = null;

        public static event EventHandler CreateOrSaveFailed;

        #region public stuff
        public String Server { get; set; }
        public int Port { get; set; }
        public Boolean OverridePort {get; set;}

        private bool overridePort
        {
            get { return OverridePort; }
            set { OverridePort = value; }
        }

        public String User { get; set; }
        public String Password { get; set; }
        public String Database { get; set; }

        /// <summary>
        /// Open and Close act on Connection, which stays null when the constructor returns early,
        /// so they then throw a NullReferenceException.
        /// </summary>
        public void Open() { Connection.Open(); }
        public void Close() { Connection.Close(); }
        public ConnectionState State { get { return Connection.State; } }

        private static String FilePath = @"\..\..\ApplicationConfiguration\Store.dll";


        /// <summary>
        /// Returns a new, already opened connection with the same connection string; the caller
        /// owns it and must dispose it, while this instance's own Connection is left untouched.
        /// </summary>
        public static implicit operator SqlConnection(RMSDatabase databaseConfiguration)
        {
            SqlConnection tmpConn = new SqlConnection(databaseConfiguration.Connection.ConnectionString);
            tmpConn.Open();
            return tmpConn;
        }

        /// <summary>
        /// Runs once until Reload. The flag is set before the constructors run, so a handler that
        /// reads Store or Headquarters during construction gets whatever the singleton fields hold
        /// at that moment (null on the first run) instead of re-entering construction. HQ is built
        /// before Store, so Store's HQ check sees any HQ section written meanwhile.
        /// </summary>
        private static void Initialize()
        {
            if (IsInitialDataSet)
                return;

            IsInitialDataSet = true;
            HeadquartersSingleton = new RMSDatabase(RMSDatabaseType.Headquarters);
            StoreSingleton = new RMSDatabase(RMSDatabaseType.Store);
        }

        private static void OnDatabaseSettingsNeeded(object sender, DatabaseSettingsNeededEventArgs e)
        {
            // Copying the delegate first means a handler unsubscribing between the check and the
            // call cannot cause a call on null.
            EventHandler<DatabaseSettingsNeededEventArgs> handler = DatabaseSettingsNeeded;
            if (handler != null)
                handler(sender, e);
        }

        /// <summary>
        /// Builds one database's settings in stages. It loads the file and picks the section, asks
        /// for settings when the section is missing, rebuilds the file in that case, loads the
        /// rfKey, then reads the values and tests a connection, asking again on any failure. For
        /// Store the event can therefore be raised up to four times in one construction.
        /// </summary>
        private RMSDatabase(RMSDatabaseType type)
        {

            string tempValue = string.Empty;
            DatabaseSettingsNeededEventArgs ea;

            ProgramSettings = new XmlDocument();
            ProgramSettings.XmlResolver = null;
            if (File.Exists(SettingsLocation))
                ProgramSettings.Load(SettingsLocation);

            if (type == RMSDatabaseType.Store)
              this.XmlRoot = ProgramSettings.SelectSingleNode("/*/Store");
            else
              this.XmlRoot = ProgramSettings.SelectSingleNode("/*/HQ");
            
            //check xml for nulls as this is program initialization
            if (XmlRoot == null || type == RMSDatabaseType.Store && (ProgramSettings.SelectSingleNode("/*/HQ") == null && ProgramSettings.SelectSingleNode("/*/Store") ==null))
            {
                ea = new DatabaseSettingsNeededEventArgs();
                ea.TypeNeeded = type;
                OnDatabaseSettingsNeeded(this, ea);

                if (ea.Entered == true)
                    createDatabase(ea);
                

            }

            //check flat file for null as this scenario is all config values getting lost and creating new files.
            if (XmlRoot == null || (type == RMSDatabaseType.Store && ProgramSettings.SelectSingleNode("/*/HQ") == null && ProgramSettings.SelectSingleNode("/*/Store") == null))
            {

                string defaultRFKeyValue = "YOUR_RF_KEY";

                // This key's Key and IV are compared with the Info section further down; it is
                // replaced before any value is decrypted.
                rfKey = new RijndaelSimple(defaultRFKeyValue, defaultRFKeyValue);

                // FilePath is relative. When it resolves to an existing file, the user is asked
                // before the settings file is rewritten; otherwise the file is rewritten without
                // asking.
                if (File.Exists(FilePath)) //file exists but has been corrupted.config settings lost?
                {
                    if (this.XmlRoot == null && CanSave == true)
                    {
                        if (MessageBox.Show("The program could not be made because the config file has been corrupted, " +
                                "do you wish to build the program again?  This will destroy all alt-f1-f1 data again." +
                                    Environment.NewLine, MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            new ApplicationSettings().Save();
                            MessageBox.Show("Program has successfully been built.", MessageBoxButtons.OK, 5000);
                        }

                    }


                }
                else
                { 
                    new ApplicationSettings().Save(); //this is a complete new environment set up

                }

                if(type == RMSDatabaseType.Store)
                {
                    ea = new DatabaseSettingsNeededEventArgs();
                    ea.TypeNeeded = type;
                    OnDatabaseSettingsNeeded(this, ea);

                    if (ea.Entered == true)
                        createDatabase(ea);

                }

             

                using (InfoForm createProgramNotice = new InfoForm("Program is creating. The configuration settings will look different. Please wait."))
                {
                    createProgramNotice.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
                    // Blocks until the notice form is closed.
                    createProgramNotice.ShowDialog();

                } //end using


                // Reloads to see what ApplicationSettings just saved. An absent Info section, or
                // an absent Key, IV or AllowProgramSave child, throws a NullReferenceException out
                // of the constructor, since this part is outside the try.
                if (File.Exists(SettingsLocation)) //read what ApplicationSettings saved above
                    ProgramSettings.Load(SettingsLocation);

                XmlNode rfk = ProgramSettings.SelectSingleNode("/*/Info");

                  XmlNode key = rfk.SelectSingleNode("Key");
                  tempValue = key.Attributes["Data"].Value;

                    // Each of the three Info values is compared with what rfKey or CanSave holds
                    // and saved at once when it differs, so the file can be written up to three
                    // times here.
                    if (tempValue != rfKey.Key)
                    {
                        key.Attributes["Data"].Value = rfKey.Key;
                        ProgramSettings.Save(SettingsLocation);
                    }

                    XmlNode iv = rfk.SelectSingleNode("IV");
                    tempValue = iv.Attributes["Data"].Value;

                    if (tempValue != rfKey.IV)
                    {
                        iv.Attributes["Data"].Value = rfKey.IV;
                        ProgramSettings.Save(SettingsLocation);

                    }

                    XmlNode aps = rfk.SelectSingleNode("AllowProgramSave");
                    tempValue = aps.Attributes["Data"].Value;

                    if (tempValue != CanSave.ToString())
                    {
                        aps.Attributes["Data"].Value = CanSave.ToString();
                        ProgramSettings.Save(SettingsLocation);

                    }

                    ea = new DatabaseSettingsNeededEventArgs();
                    ea.TypeNeeded = type;
                    OnDatabaseSettingsNeeded(this, ea);

                    if (ea.Entered == true)
                        createDatabase(ea);
              
            }


             // The rfKey used from here on comes from the rfKey application's Key and IV settings,
             // each read through a fresh ApplicationSettings.
             rfKey = new RijndaelSimple(new ApplicationSettings()["rfKey","Key"].GetRealValue(),
                                            new ApplicationSettings()["rfKey", "IV"].GetRealValue());
            

            // Store depends on an HQ section; without one the constructor returns with Connection
            // null, which StoreConfigured reports as false.
            if (ProgramSettings.SelectSingleNode("/*/HQ") == null && type == RMSDatabaseType.Store)
            {
                MessageBox.Show("Please input database settings for Headquarters database.");
                return;
            }

            try
            {
                // A missing node, unparsable port or boolean text, bad Base64, a decryption
                // failure, an empty user or a failed connection all land in the catch below.
                Server = this.XmlRoot.SelectSingleNode("Server").Attributes["Data"].Value;
                tempValue = this.XmlRoot.SelectSingleNode("DBPort").Attributes["Data"].Value;

                // An empty DBPort keeps Port at 0.
                if (tempValue != "")
                    Port = int.Parse(tempValue);

                OverridePort = bool.Parse(this.XmlRoot.SelectSingleNode("OverridePort").Attributes["Data"].Value);

                User = rfKey.Decrypt(this.XmlRoot.SelectSingleNode("User").Attributes["Data"].Value);
                if (User == string.Empty)
                    throw new Exception("Username cannot be blank.");
                Password = rfKey.Decrypt(this.XmlRoot.SelectSingleNode("Password").Attributes["Data"].Value);
                Database = rfKey.Decrypt(this.XmlRoot.SelectSingleNode("Database").Attributes["Data"].Value);
                
                // With Server "db01", OverridePort true and Port 5000 the data source is
                // "db01,5000"; with OverridePort false the port is left out.
                Connection = new SqlConnection("Data Source=" + this.Server + (this.OverridePort ? "," + this.Port : "")
                    + ";Initial Catalog=" + this.Database + ";Persist Security Info=True;Password="
                    + this.Password + ";User ID=" + this.User+";Connect Timeout=10;MultipleActiveResultSets=True;");

                // Opening and closing at once checks the settings; a failure surfaces within the
                // 10-second Connect Timeout and is caught below.
                this.Open();//open connection to check the settings.
                this.Close();

                
            }

            catch (Exception ex)
            {
                ea = new DatabaseSettingsNeededEventArgs();
                ea.TypeNeeded = type;
                OnDatabaseSettingsNeeded(this, ea);
                
                if (ea.Entered == true)
                    createDatabase(ea);

                // The instance keeps whatever fields were read before the failure, with
                // OverridePort forced off; Connection is still null if the failure came before it
                // was built.
                this.OverridePort = false;
            }
            

        }

        /// <summary>
        /// Builds an instance straight from handler values, without reading the file or testing the
        /// connection; a Port of 0 is stored as -1.
        /// </summary>
        private RMSDatabase(DatabaseSettingsNeededEventArgs ea)
        {
            

            Server = ea.Server;
            Port = ea.Port;
            if (ea.Port == 0)
                Port = -1;
            OverridePort = ea.OverridePort;
            User = ea.User;
            Password = ea.Password;
            Database = ea.Database;

            this.Connection = new SqlConnection("Data Source=" + this.Server + (this.OverridePort ? "," + this.Port : "")
                    + ";Initial Catalog=" + this.Database + ";Persist Security Info=True;Password="
                    + this.Password + ";User ID=" + this.User + ";Connect Timeout=10;MultipleActiveResultSets=True;");

        }

        #endregion
        #region Static

        private static bool canSave = false;

        /// <summary>
        /// When true, ApplicationSettings.Add and Remove return without change, and the constructor
        /// offers the rebuild prompt.
        /// </summary>
        public static bool CanSave
        {
            get
            {
                return canSave;
            }
        }

      
        #endregion

        #region initial
        /// <summary>
        /// Rebuilds both singletons, rereading the file and possibly raising DatabaseSettingsNeeded
        /// again.
        /// </summary>
        public static void Reload()
        {
            IsInitialDataSet = false;
            Initialize();
        }

        /// <summary>
        /// Writes ApplicationSettings' document, not anything held by these instances; database
        /// sections are written by createDatabase.
        /// </summary>
        public static void Save()
        {
            new ApplicationSettings().Save();
        }


        public static bool HeadquartersConfigured
        {
            get
            {
                return headquartersConfigured;
            }
        }

        /// <summary>
        /// Reading Headquarters runs Initialize, so this check can construct both singletons and
        /// raise settings events.
        /// </summary>
        private static bool headquartersConfigured
        {
            get
            {

                if(Headquarters == null || Headquarters.Connection == null)
                {
                    return false;
                }

                return true;
            }
        }

        public static RMSDatabase Headquarters
        {
            get
            {

                Initialize();
                
                if (HeadquartersSingleton != null)
                    return HeadquartersSingleton;
                else
                    return null;

            }
        }


        /// <summary>
        /// Needs an existing settings file with rfKey entries, since the key is read first and the
        /// file is loaded without an existence check.
        /// </summary>
        public static void createDatabase(DatabaseSettingsNeededEventArgs dbVals)
        {
            RijndaelSimple key = new RijndaelSimple(new ApplicationSettings()["rfKey", "Key"].GetRealValue(),
                                                    new ApplicationSettings()["rfKey", "IV"].GetRealValue());
            new ApplicationSettings().Save(); //keeps what ApplicationSettings holds, and has it read the file anew after this.

            ProgramSettings = new XmlDocument();
            ProgramSettings.XmlResolver = null;
            ProgramSettings.Load(SettingsLocation);

            // The new section replaces the whole old one, so any other settings under it are
            // dropped.
            string nodeName = dbVals.TypeNeeded == RMSDatabaseType.Store ? "Store" : "HQ";
            XmlElement node = ProgramSettings.CreateElement(nodeName);
            // Server, port and override flag are stored as plain text, and user, password and
            // database encrypted. A port of 5000 is written as "5000", which the constructor reads
            // back with int.Parse.
            AppendSetting(node, "Server", dbVals.Server, false);
            AppendSetting(node, "DBPort", dbVals.Port.ToString(), false);
            AppendSetting(node, "OverridePort", dbVals.OverridePort.ToString(), false);
            AppendSetting(node, "User", key.Encrypt(dbVals.User), true);
            AppendSetting(node, "Password", key.Encrypt(dbVals.Password), true);
            AppendSetting(node, "Database", key.Encrypt(dbVals.Database), true);

            XmlNode existing = ProgramSettings.SelectSingleNode("/*/" + nodeName);
            if (existing != null)
                ProgramSettings.DocumentElement.ReplaceChild(node, existing);
            else
                ProgramSettings.DocumentElement.AppendChild(node);
            ProgramSettings.Save(SettingsLocation);

            // The singleton becomes an instance built from the handler values, with no connection
            // test.
            if (dbVals.TypeNeeded == RMSDatabaseType.Store)
                StoreSingleton = new RMSDatabase(dbVals);
            else
                HeadquartersSingleton = new RMSDatabase(dbVals);
        }

        /// <summary>
        /// Writes the five attributes that ApplicationSettings.GetSettingNames requires to list a
        /// setting, with visible, masked and writable all "0".
        /// </summary>
        private static void AppendSetting(XmlElement node, string name, string value, bool encrypted)
        {
            XmlElement setting = node.OwnerDocument.CreateElement(name);
            setting.SetAttribute("encrypted", encrypted ? "1" : "0");
            setting.SetAttribute("Data", value);
            setting.SetAttribute("visible", "0");
            setting.SetAttribute("masked", "0");
            setting.SetAttribute("writable", "0");
            node.AppendChild(setting);
        }


        public static bool StoreConfigured
        {
            get
            {
                return storeConfigured;
            }
        }

        /// <summary>
        /// True only when Store exists with a Connection; a Store that returned early for lack of
        /// an HQ section reports false.
        /// </summary>
        private static bool storeConfigured
        {
            get
            {

                if (Store == null && Headquarters == null)
                {
                    return false;
                }

                if (Store != null && Store.Connection != null)
                    return true;

                return false;
            }
        }

        public static RMSDatabase Store
        {
            get
            {

                Initialize();

                if (StoreSingleton != null)
                    return StoreSingleton;
                else
                    return null;

            }
        }

        /// <summary>
        /// Replaces one singleton by constructing it anew, which rereads the file and may raise
        /// DatabaseSettingsNeeded; unlike Reload, it keeps the other singleton.
        /// </summary>
        public static void ResetStore()
        {
            StoreSingleton = new RMSDatabase(RMSDatabaseType.Store);
        }

        public static void ResetHeadquarters()
        {
            HeadquartersSingleton = new RMSDatabase(RMSDatabaseType.Headquarters);
        }

        /// <summary>
        /// These setters go through ApplicationSettings.Add, so values are stored encrypted in
        /// memory and reach the file only when Save is called; they throw when the file is missing.
        /// </summary>
        public static void SetLogo(string pathToLogo)
        {
            new ApplicationSettings().Add("Logo", "Path", new Setting(pathToLogo));
        }

        public static void SetProgramName(string programPath)
        {
            new ApplicationSettings().Add("Program", "Location", new Setting(programPath));
        }

        public static void SetBackGroundColor(Color bgColor)
        {
            // Each channel is stored as a separate decimal setting: Color.FromArgb(255, 10, 20,
            // 30) gives Red "10", Green "20", Blue "30" and Alpha "255".
            new ApplicationSettings().Add("BackgroundColor", "Red", new Setting(bgColor.R.ToString()));
            new ApplicationSettings().Add("BackgroundColor", "Green", new Setting(bgColor.G.ToString()));
            new ApplicationSettings().Add("BackgroundColor", "Blue", new Setting(bgColor.B.ToString()));
            new ApplicationSettings().Add("BackgroundColor", "Alpha", new Setting(bgColor.A.ToString()));
        }


        #endregion

    }
}
