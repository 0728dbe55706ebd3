using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace EvveLix
{
    public enum PARAMETER_TYPE
    {
        HookAdd = 0,
        HookDelete = 1,
        DBInfoSet = 2,
        DBInfoRead = 3
    }

    /// <summary>
    /// Holds one command-line switch in the form /SwitchName:Option. Enumerating it yields the
    /// parameter itself, once, as Hook does.
    /// </summary>
    class Parameter : IEnumerable
    {
        /*
         * Each parameter is parsed into a 
         *      /SwitchName:Option
         */

        //The parameter name that is passed in and parsed out
        private String _parameterName { get; set; }
        //The parameter option, IE UserName:rms, "rms" is the option
        private String _parameterOption { get; set; }
        //The parameter type, this will tell out what methods this will be used with
        private PARAMETER_TYPE _parameterType { get; set; }

        private String _userEnteredParameter;
        /*
         * This is the string the user passes in to the application
         * 
         * W/E it is when it passes in becomes this string, then we parse it
         */
        public String UserEnteredParameter 
        {
            get
            {
                return _userEnteredParameter;
            }
            set
            {
                _userEnteredParameter = value;
                // Parsing runs only for non-empty input. Otherwise the name and option stay null.
                if (!String.IsNullOrEmpty(value))
                {
                    parseParameterString();
                }
            }
        }

        public String ParameterName
        {
            get
            {
                return _parameterName;
            }
        }

        public String ParameterOption
        {
            get
            {
                return _parameterOption;
            }
        }

        public PARAMETER_TYPE ParameterType
        {
            get
            {
                return _parameterType;
            }
        }

        internal Parameter()
        {
        }

        internal Parameter(String UserParameter)
        {
            //Calls our logic to get the UserEnteredParamter to do w/e
            this.UserEnteredParameter = UserParameter;
        }

        private void parseParameterString()
        {
            /*
             * This is for our 1 command line params
             */
            if (UserEnteredParameter.ToUpper().StartsWith("/SETHOOK"))
                _parameterType = PARAMETER_TYPE.HookAdd;
            if (UserEnteredParameter.ToUpper().StartsWith("/DELETE"))
                _parameterType = PARAMETER_TYPE.HookDelete;
            if (UserEnteredParameter.ToUpper().StartsWith("/SETDB"))
                _parameterType = PARAMETER_TYPE.DBInfoSet;
            if (UserEnteredParameter.ToUpper().StartsWith("/GETDB"))
                _parameterType = PARAMETER_TYPE.DBInfoRead;

            //If we have a : then we have a switch AND an option with it; the option is all after the first :
            _parameterName = UserEnteredParameter.Contains(":") ? UserEnteredParameter.Substring(0, UserEnteredParameter.IndexOf(":")).Replace(":", "").ToUpper() : UserEnteredParameter;
            _parameterOption = UserEnteredParameter.Contains(":") ? UserEnteredParameter.Substring(UserEnteredParameter.IndexOf(":") + 1) : String.Empty;

        }

        #region IEnumerable Members

        public System.Collections.IEnumerator GetEnumerator()
        {
            return new Parameter[] { this }.GetEnumerator();
        }

        #endregion
    }
}
