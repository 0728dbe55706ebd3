/*
 * Reads and writes named settings stored as elements under application elements in one XML file
 * under the common application data folder. Every instance shares one static XmlDocument.
 * Initialize loads it once; Add and Remove change only that in-memory copy; Save writes it back
 * and clears the loaded flag so the next Initialize reads the file again. Values flagged encrypted
 * are decrypted with the key and IV held in the rfKey application's Key and IV settings, and Add
 * always stores values encrypted that way.
 */
using System;
using System.IO;
using System.Xml;

namespace LORDENIX.Payments.Configuration
{
    public class ApplicationSettings
    {
        /// <summary>
        /// The same path RMSDatabase uses, so both classes read and write one file.
        /// </summary>
        private static string SettingsPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\RetailHero\RMS_Payments_Block_SDK.xml";

        /// <summary>
        /// Static, so every instance sees the same loaded document; true means ProgramSettings
        /// holds the file contents and Initialize does nothing.
        /// </summary>
        private static bool IsInitialDataSet = false;
        private static XmlDocument ProgramSettings = null;
        public static event EventHandler CreateOrSaveFailed;

        private static bool DoSave = false;

        public ApplicationSettings()
        {


            Initialize();

        }

        private static void Initialize()
        {
            if (IsInitialDataSet)
                return;

            ProgramSettings = new XmlDocument();
            // A null resolver means loading fetches no external DTDs or entities.
            ProgramSettings.XmlResolver = null;
            // With no file the document stays empty, so later SelectSingleNode calls find nothing
            // and the indexer fails with a NullReferenceException.
            if (File.Exists(SettingsPath))
                ProgramSettings.Load(SettingsPath);

            IsInitialDataSet = true;
        }


        /// <summary>
        /// Looks up root/ApplicationName/SettingName and builds a Setting from its encrypted, Data,
        /// writable, visible and masked attributes; a missing element or attribute ends in a
        /// NullReferenceException. The indexer does not call Initialize, so it relies on a
        /// constructor having loaded the document.
        /// </summary>
        public Setting this[string ApplicationName, string SettingName]
        {
            get
            {
                   XmlNode root = ProgramSettings.SelectSingleNode("/*/" + ApplicationName);

                   XmlNode setting = root.SelectSingleNode(SettingName);
                   XmlNode encrypted = setting.Attributes["encrypted"];
                   XmlNode valueNode = setting.Attributes["Data"];
                   XmlNode visibleNode = setting.Attributes["visible"];
                   XmlNode writableNode = setting.Attributes["writable"];
                   XmlNode maskedNode = setting.Attributes["masked"];

                   // An encrypted value of "1" makes the indexer read rfKey/Key and rfKey/IV
                   // through itself, so those two entries must not be flagged encrypted, or the
                   // lookup recurses without end.
                   return new Setting(encrypted.Value == "1" ? new RijndaelSimple(this["rfKey", "Key"].GetRealValue(),
                                                                                   this["rfKey", "IV"].GetRealValue()).Decrypt(valueNode.Value) : valueNode.Value
                                       , writableNode.Value == "1"
                                       , visibleNode.Value == "1"
                                       , maskedNode.Value == "1");
            }
        
        }

        //adds or updates a setting
        public void Add(string ApplicationName, string SettingName, Setting Setting)
        {

           
            // Add needs the file to exist, even though Initialize tolerates its absence.
            if (!File.Exists(SettingsPath))
                throw new FileNotFoundException("Please install or configure your RMS Database first.  Use Communication Settings when symphony loads.");

            // When RMSDatabase.CanSave is true the call returns without touching the document.
            if (RMSDatabase.CanSave)
                return;


            Initialize();
            XmlNode root = ProgramSettings.SelectSingleNode("/*/" + ApplicationName);
            XmlNode existingSetting = root.SelectSingleNode(SettingName);

            // A new element gets all five attributes that GetSettingNames counts on; writable and
            // visible are always "0" whatever the Setting says, and only Masked and Value are
            // taken from it.
            if (existingSetting == null)
            {

                XmlElement newSetting = ProgramSettings.CreateElement(SettingName);

                XmlAttribute encrypted = ProgramSettings.CreateAttribute("encrypted");
                encrypted.Value = true ? "1" : "0";
                newSetting.Attributes.Append(encrypted);

                XmlAttribute data = ProgramSettings.CreateAttribute("Data");
                data.Value = Encrypt(Setting.Value);
                newSetting.Attributes.Append(data);

                XmlAttribute visible = ProgramSettings.CreateAttribute("visible");
                visible.Value = false ? "1" : "0";
                newSetting.Attributes.Append(visible);

                XmlAttribute masked = ProgramSettings.CreateAttribute("masked");
                masked.Value = Setting.Masked ? "1" : "0";
                newSetting.Attributes.Append(masked);

                XmlAttribute writeable = ProgramSettings.CreateAttribute("writable");
                writeable.Value = false ? "1" : "0";
                newSetting.Attributes.Append(writeable);

                root.AppendChild(newSetting);


            }
            else
            { 
                // Updating an existing element leaves its writable attribute unchanged and assumes
                // the other four attributes exist.
                existingSetting.Attributes["encrypted"].Value = true ? "1" : "0";
                existingSetting.Attributes["Data"].Value = Encrypt(Setting.Value);
                existingSetting.Attributes["visible"].Value = false ? "1" : "0";
                existingSetting.Attributes["masked"].Value = Setting.Masked ? "1" : "0";

            }

            // Only marks the document as changed; nothing reaches the file until Save is called.
            DoSave = true;
            
        }


        //values are stored encrypted with the rfKey, as their encrypted flag says.
        private string Encrypt(string value)
        {
            return new RijndaelSimple(this["rfKey", "Key"].GetRealValue(), this["rfKey", "IV"].GetRealValue()).Encrypt(value);
        }

        public void Remove(string ApplicationName, string SettingName)
        {
            if (!File.Exists(SettingsPath))
                throw new FileNotFoundException("Please install or configure your RMS Database first.  "  
                                               +"Use Communication Settings when symphony loads.");

            if (RMSDatabase.CanSave)
                return;

            Initialize();
            XmlNode root = ProgramSettings.SelectSingleNode("/*/" + ApplicationName);
            XmlNode existingSetting = root.SelectSingleNode(SettingName);
            // Removing a missing setting does nothing, but a missing application element throws a
            // NullReferenceException.
            if (existingSetting != null)
                root.RemoveChild(existingSetting);
            
            DoSave = true;
        }

        //retrieves the names of the applications from the program info.
        public string[] GetApplicationNames()
        {

            Initialize();

            // Every child node of the root counts, including comments or text, which appear under
            // names such as #comment.
            string[] returnValue = new string[ProgramSettings.DocumentElement.ChildNodes.Count];

            for (UInt32 i = 0; i < ProgramSettings.DocumentElement.ChildNodes.Count; i++)
            {
                returnValue[i] = ProgramSettings.DocumentElement.ChildNodes[(int)i].Name;

            } //end for


            return returnValue;
        }




        public string[] GetSettingNames(string ApplicationName)
        {
            Initialize();
            XmlNode root = ProgramSettings.SelectSingleNode("/*/" + ApplicationName);

            int numOfSettings = 0;

            // The first pass counts children with exactly five attributes so the array can be
            // sized; the second fills it in the same order. An element with a sixth attribute is
            // skipped.
            for (UInt32 i = 0; i < root.ChildNodes.Count; i++)
            {
                //obviously not a setting.
                if (root.ChildNodes[(int)i].Attributes == null)
                    continue;

                //not a setting either.
                if (root.ChildNodes[(int)i].Attributes.Count != 5)
                    continue;

                numOfSettings++;

            } //end for


            string[] returnValue = new string[numOfSettings];
            int index = 0;

            for (UInt32 i = 0; i < root.ChildNodes.Count; i++)
            {
                //obviously not a setting.
                if (root.ChildNodes[(int)i].Attributes == null)
                    continue;

                //not a setting either.
                if (root.ChildNodes[(int)i].Attributes.Count != 5)
                    continue;


                returnValue[index++] = root.ChildNodes[(int)i].Name;

            } //end for

            return returnValue;
        }

        public void Save()
        {
           
            // Writes the shared document over the file, then clears the flag so the next
            // Initialize reloads from disk and picks up what RMSDatabase wrote.
            ProgramSettings.Save(SettingsPath);
            IsInitialDataSet = false;
        }




    }//end class
}
