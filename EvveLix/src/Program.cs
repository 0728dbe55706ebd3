/*
 * Command-line helper that turns switches into Parameter objects and then, in a fixed order, adds
 * a registry hook, sets or prints database settings through RMSDatabase, and deletes a hook.
 * parseArgs fills the shared static _paramList and _dbType, which every later step reads, so Main
 * must call it before any of them. Hook steps load and save a HookList, while database steps first
 * pass the application name to RMSDatabase.SetProgramName. The outcome is reported through
 * Environment.ExitCode using EXIT_STATUS values.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using LORDENIX.Payments.Configuration;

namespace EvveLix
{
    /// <summary>
    /// Cast to Int32 and assigned to Environment.ExitCode; Main ends with Sucess unless a database
    /// step already set DBError.
    /// </summary>
    enum EXIT_STATUS
    {
        Sucess = 0,
        HookError = 1,
        RegasmError = 2,
        ArgError = 3,
        DBError = 4
    }
    /// <summary>
    /// Selects which /SETDB switch getDBInfoFromParams reads.
    /// </summary>
    public enum DB_INFO
    {
        UserName = 0,
        Password = 1,
        ServerName = 2,
        DBName = 3,
        Port = 4
    }
    /// <summary>
    /// None means no DBType switch was seen, which makes database requests fail in Main; Store and
    /// HQ pick the RMSDatabase configuration that is read or written.
    /// </summary>
    public enum DB_TYPE
    {
        None=0,
        Store = 1,
        HQ = 2
    }

    class Program
    {
        private static ParameterList<Parameter> _paramList;
        /// <summary>
        /// Reset to None at the start of each parse; only checkForDbTypes sets it, at most once per
        /// run.
        /// </summary>
        private static DB_TYPE _dbType;

        static void Main(string[] args)
        {

            String appName = String.Empty;
            // Help is shown for no arguments or a lone /? or -?, and the run still ends with
            // ArgError.
            if (args.Length == 0 || ((args.Length == 1) && (args[0].ToUpper() == "/?" || args[0].ToUpper() == "-?")))
            {
                showHelp();
                Environment.ExitCode = (Int32)EXIT_STATUS.ArgError;
                return;
            }
            if (args.Length > 0)
            {
                // parseArgs reports failure only when building or adding a parameter throws
                // ArgumentException.
                if (!parseArgs(args))
                {
                    Environment.ExitCode = (Int32)EXIT_STATUS.ArgError;
                    return;
                }
            }
            // The app name is the DBType argument's text after '@', wherever that argument stands,
            // e.g. "/DBTYPESTORE@MyApp" gives "MyApp".
            String[] argsStrings = (args.FirstOrDefault(arg => arg.ToUpper().StartsWith("/DBTYPE")) ?? String.Empty).Split(new char[] { '@' });
            // A DBType switch with no '@', or no DBType switch at all, leaves a single element, so
            // the built-in default name is used.
            if (argsStrings.Length > 1)
                //parse app name out of the args
                appName = argsStrings[1];
            else
                appName = "New West Technologies";
            //Hooks
            if (_paramList.ContainsValidHookAdd)
                addHook();
            //DB Information
            if (_paramList.ContainsValidDBAdd && _dbType != DB_TYPE.None)
                addDBInfo(appName);
            //DB for Read
            if (_paramList.ContainsValidDBRead && _dbType != DB_TYPE.None)
                outputDBInfo(appName);
            // Set and read were skipped above when no DBType was given; this reports that case.
            // Hook addition has already run by now, but deletion below is not reached.
            if (_paramList.ContainsValidDBRead || _paramList.ContainsValidDBAdd)
            {
                if (_dbType == DB_TYPE.None)
                {
                    Environment.ExitCode = (int)EXIT_STATUS.DBError;
                    Console.WriteLine("DBType switch required.");
                    return;
                }
            }
            // A DBType given with no complete set or any get is an error. This waits for a key
            // press at a console, but not when the input is redirected.
            if (!(_paramList.ContainsValidDBAdd || _paramList.ContainsValidDBRead) && _dbType != DB_TYPE.None)
            {
                Environment.ExitCode = (int)EXIT_STATUS.DBError;
                Console.WriteLine("Setting DB info requires server, name, user, and password parameters.");
                if (!Console.IsInputRedirected)
                    Console.ReadKey();
                return;
            }
            //Delete
            if (_paramList.ContainsValidHookDelete)
                deleteHook();
            //Everything should have worke alright, unless a DB step set its error
            if (Environment.ExitCode != (Int32)EXIT_STATUS.DBError)
                Environment.ExitCode = (Int32)EXIT_STATUS.Sucess;
        }

        /// <summary>
        /// Each argument that checkForDbTypes accepts becomes a Parameter, including the first
        /// DBType switch; a rejected argument is skipped and parsing goes on.
        /// </summary>
        private static Boolean parseArgs(String[] args)
        {
            _dbType = DB_TYPE.None;
            if (_paramList == null)
                _paramList = new ParameterList<Parameter>();
            try
            {
                foreach (String arg in args)
                {
                    if(checkForDbTypes(arg))
                    {
                        Parameter p = new Parameter(arg);
                        _paramList.Add(p);
                    }
                }
                return true;
            }
            catch (ArgumentException)
            {
                // Any ArgumentException from Parameter or the list add becomes ArgError in Main;
                // other exceptions are not caught here.
                return false;
            }
            
        }

        /// <summary>
        /// Returns false only for a DBType switch after one has already set _dbType, so "/DBTYPEHQ
        /// /DBTYPESTORE" keeps HQ and drops the second switch. The text before '@' must equal the
        /// switch exactly, ignoring case, so "/DBTYPEHQ@App" selects HQ while "/DBTYPEHQX" selects
        /// nothing.
        /// </summary>
        private static Boolean checkForDbTypes(String p)
        {
            String[] checkForApp = p.Split(new char[] { '@' });
            
            // Provide backwards compatibilty in case we get a param without an app name; a DBType
            // switch without one is still recorded below
            if (checkForApp.Length < 2 && !checkForApp[0].ToUpper().StartsWith("/DBTYPE"))
                return true;
            if (checkForApp[0].ToUpper() == "/DBTYPEHQ" && _dbType == DB_TYPE.None)
            {
                _dbType = DB_TYPE.HQ;
                return true;
            }
            else if (checkForApp[0].ToUpper() == "/DBTYPESTORE" && _dbType == DB_TYPE.None)
            {
                _dbType = DB_TYPE.Store;
                return true;
            }
            if (checkForApp[0].ToUpper() == "/DBTYPEHQ" || checkForApp[0].ToUpper() == "/DBTYPESTORE")
            {
                //If we get here, but DBType is set, thats bad, bad thing
                if (_dbType != DB_TYPE.None)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Prints each requested /GETDB value, in argument order, for the type chosen by the DBType
        /// switch. Values go out through Console.Write with no separator or newline, so
        /// /GETDBSERVER with /GETDBNAME prints them run together; a name matching no case prints
        /// nothing.
        /// </summary>
        private static void outputDBInfo(String progamName)
        {
            if (_paramList.ContainsValidDBRead)
            {
                //Queries the DB connection information and displays it to the command line
                //Useful for batch files
                IEnumerable<Parameter> DBParams = _paramList.Where(param => param.ParameterName.ToUpper().StartsWith("/GETDB"));
                if (DBParams == null)
                    return;

                RMSDatabase.SetProgramName(progamName);
                // Nothing is printed and the exit code is DBError when the chosen database is not
                // configured.
                if(_dbType == DB_TYPE.Store && !RMSDatabase.StoreConfigured)
                {
                    Environment.ExitCode = (Int32)EXIT_STATUS.DBError;
                    return;
                }

                RMSDatabase.SetProgramName(progamName);
                if (_dbType == DB_TYPE.HQ && !RMSDatabase.HeadquartersConfigured)
                {
                    Environment.ExitCode = (Int32)EXIT_STATUS.DBError;
                    return;
                }

                RMSDatabase.SetProgramName(progamName);
                DBParams.ToList().ForEach(p =>
                {
                    switch (p.ParameterName.ToUpper())
                    {
                        case "/GETDBSERVER":
                            if (_dbType == DB_TYPE.Store)
                                Console.Write(RMSDatabase.Store.Server.Trim());
                            if(_dbType == DB_TYPE.HQ)
                                Console.Write(RMSDatabase.Headquarters.Server.Trim());
                            break;
                        case "/GETDBNAME":
                            if (_dbType == DB_TYPE.Store)
                                Console.Write(RMSDatabase.Store.Database.Trim());
                            if(_dbType == DB_TYPE.HQ)
                                Console.Write(RMSDatabase.Headquarters.Database.Trim());
                            break;
                        case "/GETDBUSER":
                            if (_dbType == DB_TYPE.Store)
                                Console.Write(RMSDatabase.Store.User.Trim());
                            if(_dbType == DB_TYPE.HQ)
                                Console.Write(RMSDatabase.Headquarters.User.Trim());
                            break;
                        case "/GETDBPASSWORD":
                            if (_dbType == DB_TYPE.Store)
                                Console.Write(RMSDatabase.Store.Password.Trim());
                            if(_dbType == DB_TYPE.HQ)
                                Console.Write(RMSDatabase.Headquarters.Password.Trim());
                            break;
                        case "/GETDBPORT":
                            if (_dbType == DB_TYPE.Store)
                                Console.Write(RMSDatabase.Store.Port.ToString().Trim());
                            if(_dbType == DB_TYPE.HQ)
                                Console.Write(RMSDatabase.Headquarters.Port.ToString().Trim());
                            break;
                    }
                });
            }
        }

        /// <summary>
        /// Builds the settings from the /SETDB options and hands them to RMSDatabase.createDatabase
        /// for the chosen type; if that type then reports as configured, the same values are copied
        /// onto its settings and saved. The Store branch copies server, database, user and
        /// password; the HQ branch also copies the port.
        /// </summary>
        private static void addDBInfo(String programName)
        {
            DatabaseSettingsNeededEventArgs eArgs = new DatabaseSettingsNeededEventArgs();
            eArgs.Entered = true;
            // Main calls this only when ContainsValidDBAdd holds and a DBType was given, so the
            // non-port switches are expected to be present.
            eArgs.Database = getDBInfoFromParams(DB_INFO.DBName);
            eArgs.Password = getDBInfoFromParams(DB_INFO.Password);
            eArgs.Server = getDBInfoFromParams(DB_INFO.ServerName);
            eArgs.User = getDBInfoFromParams(DB_INFO.UserName);
            // Without /SETDBPORT the port defaults to "1433". A port that is not numeric is a DB
            // error and nothing is set.
            if (!Int32.TryParse(getDBInfoFromParams(DB_INFO.Port), out eArgs.Port))
            {
                Environment.ExitCode = (Int32)EXIT_STATUS.DBError;
                Console.WriteLine("The DB port must be a number.");
                return;
            }

            RMSDatabase.SetProgramName(programName);
            // Main's guard means _dbType is Store or HQ here, so one branch always sets
            // TypeNeeded.
            if (_dbType == DB_TYPE.Store)
                eArgs.TypeNeeded = RMSDatabase.RMSDatabaseType.Store;
            else if (_dbType == DB_TYPE.HQ)
                eArgs.TypeNeeded = RMSDatabase.RMSDatabaseType.Headquarters;

            RMSDatabase.createDatabase(eArgs);
            if (_dbType == DB_TYPE.Store)
            {
                RMSDatabase.SetProgramName(programName);
                if (RMSDatabase.StoreConfigured)
                {
                    RMSDatabase.Store.Password = eArgs.Password;
                    RMSDatabase.Store.User = eArgs.User;
                    RMSDatabase.Store.Server = eArgs.Server;
                    RMSDatabase.Store.Database = eArgs.Database;
                    RMSDatabase.Save();
                }
            }
            if (_dbType == DB_TYPE.HQ)
            {
                RMSDatabase.SetProgramName(programName);
                if (RMSDatabase.HeadquartersConfigured)
                {
                    RMSDatabase.Headquarters.Password = eArgs.Password;
                    RMSDatabase.Headquarters.User = eArgs.User;
                    RMSDatabase.Headquarters.Server = eArgs.Server;
                    RMSDatabase.Headquarters.Database = eArgs.Database;
                    RMSDatabase.Headquarters.Port = eArgs.Port;
                    RMSDatabase.Save();
                }
            }

        }

        /// <summary>
        /// Maps the requested field to its /SETDB switch and returns the option of the first
        /// parameter with that exact name after upper-casing; for "/SetDbName:Sales" the name is
        /// "/SETDBNAME" and the result is "Sales". Only the port has a fallback, "1433", when its
        /// switch is absent.
        /// </summary>
        private static String getDBInfoFromParams(DB_INFO dbInfo)
        {
            String paramToSearch = String.Empty;
            IEnumerable<Parameter> DBParams;

            switch (dbInfo)
            {
                case DB_INFO.DBName:
                    paramToSearch = "/SETDBNAME";
                    break;
                case DB_INFO.Password:
                    paramToSearch = "/SETDBPASSWORD";
                    break;
                case DB_INFO.ServerName:
                    paramToSearch = "/SETDBSERVER";
                    break;
                case DB_INFO.UserName:
                    paramToSearch = "/SETDBUSER";
                    break;
                case DB_INFO.Port:
                    paramToSearch = "/SETDBPORT";
                    break;
            }
            // Reached only for a DB_INFO value with no case above.
            if (String.IsNullOrEmpty(paramToSearch))
                return String.Empty;

            DBParams = _paramList.Where(param => param.ParameterName.ToUpper() == paramToSearch);
            if ((paramToSearch == "/SETDBPORT") && DBParams.FirstOrDefault() == null)
                return "1433";
            return DBParams.FirstOrDefault().ParameterOption;
        }

        /// <summary>
        /// Loads the current hooks, builds one from the /SETHOOK switches and adds it unless a hook
        /// with the same type and object name exists. A duplicate leaves the registry untouched;
        /// when 30 hooks are already held, Add ignores the new one but Save still rewrites every
        /// slot.
        /// </summary>
        private static void addHook()
        {
            HookList<Hook> hooks = new HookList<Hook>();

            Hook hookToAdd = createHookFromParamList(true);
            if (!hooks.CheckAlreadyExists(hookToAdd))
            {
                hooks.Add(hookToAdd);
                hooks.Save();
                hooks = null;
            }
        }

        /// <summary>
        /// Builds a hook holding only the /DELETEHOOK object name, then looks for the first stored
        /// hook with that object name, ignoring case.
        /// </summary>
        private static void deleteHook()
        {
            HookList<Hook> hooks = new HookList<Hook>();
            Hook h = createHookFromParamList(false);
            IEnumerable<Hook> hQuery = hooks.Where(hook => hook.ObjectName.ToUpper() == h.ObjectName.ToUpper());
            // If we find it, find it again... 
            // Set values and remove it.
            if (hQuery.FirstOrDefault() != null)
            {
                // Copying the stored hook's fields gives h the exact ObjectName and Caption that
                // HookList.Remove compares, so that entry is removed; Save then shifts later hooks
                // down a slot and blanks the last one. Only the first match is removed per run.
                h.Caption = hQuery.FirstOrDefault().Caption;
                h.Description = hQuery.FirstOrDefault().Description;
                h.HookNumber = hQuery.FirstOrDefault().HookNumber;
                h.HookType = hQuery.FirstOrDefault().HookType;
                h.ObjectName = hQuery.FirstOrDefault().ObjectName;
                h.Parameter = hQuery.FirstOrDefault().Parameter;
                hooks.Remove(h);
                hooks.Save();
            }
            hooks = null;
        }

        /// <summary>
        /// Picks parameters by ParameterType, then the switch on the name decides which ones count.
        /// A switch matching none of Parameter's prefixes, such as /DBTYPEHQ, keeps the default
        /// HookAdd type and is passed over here because no case names it. When a switch repeats,
        /// the last one wins.
        /// </summary>
        private static Hook createHookFromParamList(Boolean forAdd)
        {
            Hook h = new Hook();
            //Goes through my paramaters that we send in on the command line and assigns the values
            IEnumerable<Parameter> tempParams = _paramList.Where(param => param.ParameterType == (forAdd ? PARAMETER_TYPE.HookAdd : PARAMETER_TYPE.HookDelete));
            List<Parameter> rawParams = tempParams.ToList<Parameter>();
            rawParams.ForEach(p =>
            {
                switch (p.ParameterName.ToUpper())
                {
                    case "/SETHOOKCAPTION":
                        h.Caption = p.ParameterOption;
                        break;
                    case "/SETHOOKTYPE":
                        // A non-numeric option throws FormatException; addHook and deleteHook
                        // construct their HookList first, so its handler prints the message and
                        // exits with -1. Any integer is cast, even one outside HookTypeEnum.
                        h.HookType = (Hook.HookTypeEnum)Int32.Parse(p.ParameterOption);
                        break;
                    case "/SETHOOKOBJECTNAME":
                        h.ObjectName = p.ParameterOption;
                        break;
                    case "/SETHOOKPARAMETER":
                        h.Parameter = p.ParameterOption;
                        break;
                    case "/SETHOOKDESCRIPTION":
                        h.Description = p.ParameterOption;
                        break;
                    case "/DELETEHOOK":
                        h.ObjectName = p.ParameterOption;
                        break;

                }
            });
            return h;
        }

        /// <summary>
        /// Prints usage text only; whenever it runs, Main afterwards ends with ArgError and does
        /// nothing else.
        /// </summary>
        private static void showHelp()
        {
            Console.WriteLine("NSIS Install Helper Usage:");
            Console.WriteLine("----");
            Console.WriteLine("USAGE: EVVELIX.EXE [OPTIONS] (Note - Only 1 of each option allowed)");
            Console.WriteLine("----");
            Console.WriteLine("HOOK OPTIONS");
            Console.WriteLine("/SETHOOKCAPTION:CaptionName (Use quotes if this contains spaces)\r\n\t *REQUIRED FOR HOOKS");
            Console.WriteLine("/SETHOOKDESCRIPTION:HookDescription (Use quotes if this contains a spaces)");
            Console.WriteLine("/SETHOOKTYPE:HookType (Hook type interger 1 - 15) *REQUIRED FOR HOOKS");
            Console.WriteLine("/SETHOOKOBJECTNAME:ObjectName (Namespace.Class) *REQUIRED FOR HOOKS");
            Console.WriteLine("/SETHOOKPARAMETER:Parameter (This should always be 1 unless you know");
            Console.WriteLine("\twhat you're doing and need another type) *REQUIRED FOR HOOKS");
            Console.WriteLine("/DELETEHOOK:ObjectName (Namespace.Class)");
            Console.WriteLine("----");
            Console.WriteLine("DB SETTING OPTIONS");
            Console.WriteLine("/SETDBSERVER:ServerLocation (Database server location) *REQUIRED FOR SETDB");
            Console.WriteLine("\t*For instances use Server\\Instance");
            Console.WriteLine("/SETDBNAME:DatabaseName (The name of the database) *REQUIRED FOR SETDB");
            Console.WriteLine("/SETDBUSER:UserName (The DB user name) *REQUIRED FOR SETDB");
            Console.WriteLine("/SETDBPASSWORD:Password (The DB user password) *REQUIRED FOR SETDB");
            Console.WriteLine("/SETDBPORT:PortNumber (The port the DB server uses");
            Console.WriteLine("/DBTYPEHQ | /DBTYPESTORE (Choose Store OR HQ) *REQUIRED FOR SETDB OR GETDB");
            Console.WriteLine("/GETDBSERVER (Database server location)");
            Console.WriteLine("/GETDBNAME (The name of the database)");
            Console.WriteLine("/GETDBUSER (The DB user name)");
            Console.WriteLine("/GETDBPASSWORD (The DB user password)");
            Console.WriteLine("/GETDBPORT (The port the DB uses)");
        }
    }
}
