/*
 * Holds one setting value with writable, visible and masked flags. The Value getter hides masked
 * values, while GetRealValue returns the stored text, which ApplicationSettings uses to read keys.
 */
using System;

namespace LORDENIX.Payments.Configuration
{
    [Serializable]
    public class Setting
    {
        private bool visible;
        private bool masked;
        private bool isWritable;
        private string value;
        private string settingName;
        internal string SettingName { get { return this.settingName; } set { settingName = value; } }
        private string appName;
        internal string ApplicationName { get { return this.appName; } set { appName = value; } }

        /// <summary>
        /// The one-argument form makes a writable, visible, unmasked setting.
        /// </summary>
        public Setting(string Value) : this(Value, true, true, false) { }
        public Setting(string Value, bool IsWritable) : this(Value, IsWritable, true, false) { }
        public Setting(string Value, bool IsWritable, bool Visible, bool Masked)
        {
            this.value = Value;
            this.isWritable = IsWritable;
            this.visible = Visible;
            this.masked = Masked;
        }

        public bool Visible { get { return this.visible; } }

        public bool Masked { get { return this.masked; } }

        public bool IsWritable { get { return this.isWritable; } }

        public string Value
        {
            get
            {
                if (masked)
                    return this.mask(value);
                return value;
            }
            set
            {
                this.value = value;
                // Assigning Value changes only this object; the Save call writes the shared
                // ApplicationSettings document, which does not hold this value.
                new ApplicationSettings().Save();
            }
        }

        //Hides the real value of a masked setting.
        private string mask(string val)
        {
            return "<!--Setting masked by RMS Payments SDK-->";
        }

        public string GetRealValue()
        {
            return this.value;
        }

    }//end class

}
