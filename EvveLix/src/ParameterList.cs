/*
 * Collects parsed command-line switches, letting each switch name in only once, and keeps one flag
 * per known switch so the Contains properties can tell whether a hook add, database set, database
 * read or hook delete has its switches. Add first drops duplicates and then sets the matching
 * flag; Remove clears that flag and removes the entry; Clear resets every flag along with the
 * list. The flags match the list only while changes go through these hiding methods, because calls
 * made through a List<Parameter> reference reach the base methods and skip the flags.
 */
using System;
using System.Collections.Generic;

namespace EvveLix
{
    /// <summary>
    /// A list of switches that tracks which required ones are present. It keeps only the first
    /// occurrence of each switch name.
    /// </summary>
    class ParameterList<T> : List<Parameter>
    {
        /// <summary>
        /// Set by the four required SETHOOK switches; the optional description switch has no flag.
        /// </summary>
        private Boolean _containsHookAddCaption = false;
        private Boolean _containsHookAddObjectName = false;
        private Boolean _containsHookAddParameter = false;
        private Boolean _containsHookAddType = false;

        /// <summary>
        /// Flags for the GETDB switches, including the port, which has no SETDB counterpart.
        /// </summary>
        private Boolean _containsDBReadServer = false;
        private Boolean _containsDBReadName = false;
        private Boolean _containsDBReadUser = false;
        private Boolean _containsDBReadPassword = false;
        private Boolean _containsDBReadPort = false;

        /// <summary>
        /// There is no flag for /SETDBPORT, so ContainsValidDBAdd can be true without a port.
        /// </summary>
        private Boolean _containsDBSetServer = false;
        private Boolean _containsDBSetName = false;
        private Boolean _containsDBSetUser = false;
        private Boolean _containsDBSetPassword = false;

        public Boolean ContainsValidHookAdd
        {
            // The parameter switch is tested twice. Description is not required.
            get { return (_containsHookAddCaption && _containsHookAddObjectName && _containsHookAddParameter && _containsHookAddParameter && _containsHookAddType); }
        }

        /// <summary>
        /// All four SETDB flags must be set, e.g. server, name and user without a password gives
        /// false.
        /// </summary>
        public Boolean ContainsValidDBAdd
        {
            get { return (_containsDBSetName && _containsDBSetPassword && _containsDBSetServer && _containsDBSetUser); }
        }

        /// <summary>
        /// Reading needs any one GETDB switch, while setting needs all four.
        /// </summary>
        public Boolean ContainsValidDBRead
        {
            get { return (_containsDBReadName || _containsDBReadPassword || _containsDBReadServer || _containsDBReadUser || _containsDBReadPort); }
        }

        public Boolean ContainsValidHookDelete
        {
            // ParameterName is upper-cased only when a colon is present, so it is compared upper-cased.
            get { return (this.Exists(p => p.ParameterName.ToUpper() == "/DELETEHOOK")); }
        }

        public ParameterList()
        {

        }
                
        /// <summary>
        /// Each Parameter must have a non-null ParameterName, which holds only when it was built
        /// from non-empty text, since the checks below call ToUpper on it.
        /// </summary>
        new public void Add(Parameter p)
        {
            if (processAddElement(p))
                base.Add(p);
        }

        private Boolean processAddElement(Parameter p)
        {
            // A duplicate switch name, compared case-insensitively, is dropped rather than
            // replacing the first one.
            if (this.Count != 0)
            {
                // For example, after "/SetDbName:Store" is added, a later "/setdbname:Other" finds
                // a match and is dropped, so the option "Store" is the one kept.
                if (checkParamAlreadyExists(p))
                    return false;
            }
            // Unknown switches are still added, but they set no flag. /SETDBPORT and
            // /SETHOOKDESCRIPTION are optional and are found later by searching the list.
            switch (p.ParameterName.ToUpper())
            {
                case "/SETHOOKCAPTION":
                    _containsHookAddCaption = true;
                    break;
                case "/SETHOOKTYPE":
                    _containsHookAddType = true;
                    break;
                case "/SETHOOKOBJECTNAME":
                    _containsHookAddObjectName = true;
                    break;
                case "/SETHOOKPARAMETER":
                    _containsHookAddParameter = true;
                    break;
                case "/SETDBSERVER":
                    _containsDBSetServer = true;
                    break;
                case "/SETDBNAME":
                    _containsDBSetName = true;
                    break;
                case "/SETDBUSER":
                    _containsDBSetUser = true;
                    break;
                case "/SETDBPASSWORD":
                    _containsDBSetPassword = true;
                    break;
                case "/GETDBSERVER":
                    _containsDBReadServer = true;
                    break;
                case "/GETDBNAME":
                    _containsDBReadName = true;
                    break;
                case "/GETDBUSER":
                    _containsDBReadUser = true;
                    break;
                case "/GETDBPASSWORD":
                    _containsDBReadPassword = true;
                    break;
                case "/GETDBPORT":
                    _containsDBReadPort = true;
                    break;
            }
            return true;
        }

        /// <summary>
        /// A linear scan comparing upper-cased names, so the cost grows with the list size.
        /// </summary>
        private Boolean checkParamAlreadyExists(Parameter p)
        {
            return this.Exists(param => param.ParameterName.ToUpper() == p.ParameterName.ToUpper());
        }

        /// <summary>
        /// Every flag is reset so that the Contains properties reflect only switches added after
        /// the clear.
        /// </summary>
        new public void Clear()
        {
            _containsHookAddCaption = false;
            _containsHookAddObjectName = false;
            _containsHookAddParameter = false;
            _containsHookAddType = false;

            _containsDBReadServer = false;
            _containsDBReadName = false;
            _containsDBReadUser = false;
            _containsDBReadPassword = false;
            _containsDBReadPort = false;

            _containsDBSetServer = false;
            _containsDBSetName = false;
            _containsDBSetUser = false;
            _containsDBSetPassword = false;

            base.Clear();
        }

        /// <summary>
        /// Clears the matching flag only when a same-named entry exists, and removes that entry,
        /// whichever instance with the same name is passed.
        /// </summary>
        new public void Remove(Parameter p)
        {
            if (checkParamAlreadyExists(p))
            {
                // The flag is chosen from the passed parameter's name, which matches the stored
                // entry's name case-insensitively, so clearing the flag and removing the entry
                // always refer to the same switch.
                switch (p.ParameterName.ToUpper())
                {
                    case "/SETHOOKCAPTION":
                        _containsHookAddCaption = false;
                        break;
                    case "/SETHOOKTYPE":
                        _containsHookAddType = false;
                        break;
                    case "/SETHOOKOBJECTNAME":
                        _containsHookAddObjectName = false;
                        break;
                    case "/SETHOOKPARAMETER":
                        _containsHookAddParameter = false;
                        break;
                    case "/SETDBSERVER":
                        _containsDBSetServer = false;
                        break;
                    case "/SETDBNAME":
                        _containsDBSetName = false;
                        break; ;
                    case "/SETDBUSER":
                        _containsDBSetUser = false;
                        break;
                    case "/SETDBPASSWORD":
                        _containsDBSetPassword = false;
                        break;
                    case "/GETDBSERVER":
                        _containsDBReadServer = false;
                        break;
                    case "/GETDBNAME":
                        _containsDBReadName = false;
                        break;
                    case "/GETDBUSER":
                        _containsDBReadUser = false;
                        break;
                    case "/GETDBPASSWORD":
                        _containsDBReadPassword = false;
                        break;
                    case "/GETDBPORT":
                        _containsDBReadPort = false;
                        break;
                }
                // Add keeps at most one entry per name, so this removes exactly one entry when it
                // is reached through these methods.
                base.RemoveAll(param => param.ParameterName.ToUpper() == p.ParameterName.ToUpper());
            }
        }
    }
}
