/*
 * Mirrors the hook entries kept under the Hooks key of HKEY_LOCAL_MACHINE as an in-memory list.
 * The constructor reads the Count value and subkeys "000" onward through Add, so each hook's
 * HookNumber equals its list index padded to three digits, and Remove renumbers later entries to
 * keep that true. Nothing reaches the registry until Save, which writes Count, rewrites one subkey
 * per hook and blanks the remaining slots up to 30. Constructing a list also makes any unhandled
 * exception print its message and end the process.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace EvveLix
{
    class HookList<T> : List<Hook>
    {
        /// <summary>
        /// Kept equal to the list length by Add, Remove and Clear; Save stores it as the Count
        /// value, and Add uses it both as the next HookNumber and for the cap of 30.
        /// </summary>
        internal Int32 HookCount { get; set; }

        AppDomain currentDomain = AppDomain.CurrentDomain;

        private const String _32bitHookPath = @"SOFTWARE\Microsoft\Retail Management System\Store Operations\Hooks";
        private const String _64bitHookPath = @"SOFTWARE\Wow6432Node\Microsoft\Retail Management System\Store Operations\Hooks";

        internal HookList()
        {
            currentDomain.UnhandledException += new UnhandledExceptionEventHandler(HookErrorHandler);
            HookCount = 0;
            // Must follow the reset above, because loading goes through Add, which numbers and
            // counts each hook from HookCount.
            loadExisitingHooks();
        }

        public static Boolean Is64BitProcess
        {
            get { return IntPtr.Size == 8; }
        }

        private void loadExisitingHooks()
        {
            RegistryKey subKey = getHookKey();

            // Count is stored as text, as Save writes it with ToString, so it is parsed; if it
            // exceeds 30, Add drops the extra entries.
            Int32 hookCount = Int32.Parse(subKey.GetValue("Count").ToString());
            String hookID = String.Empty;

            for (Int32 i = 0; i < hookCount; i++)
            {
                Hook tempHook = new Hook();
                hookID = i.ToString().PadLeft(3, '0');
                RegistryKey crntSubKey = subKey.OpenSubKey(hookID);
                tempHook.Caption = crntSubKey.GetValue("Caption").ToString();
                tempHook.Description = crntSubKey.GetValue("Description").ToString();
                tempHook.HookType = (Hook.HookTypeEnum)Int32.Parse(crntSubKey.GetValue("HookType").ToString());
                tempHook.ObjectName = crntSubKey.GetValue("ObjectName").ToString();
                tempHook.Parameter = crntSubKey.GetValue("Parameter").ToString();
                tempHook.HookNumber = hookID;
                this.Add(tempHook);
                crntSubKey.Close();
            }
            subKey.Close();
        }

        private void saveHooks()
        {
            RegistryKey hookKey = getHookKey();

            hookKey.SetValue("Count", this.HookCount.ToString());

            if (this.Count > 0)
            {
                this.ForEach(h =>
                {
                    RegistryKey subKey = hookKey.OpenSubKey(h.HookNumber.PadLeft(3, '0'), true);
                    subKey.SetValue("Caption", h.Caption);
                    subKey.SetValue("Description", String.IsNullOrEmpty(h.Description) ? String.Empty : h.Description);
                    subKey.SetValue("HookType", ((Int32)h.HookType).ToString());
                    subKey.SetValue("ObjectName", h.ObjectName);
                    subKey.SetValue("Parameter", h.Parameter);
                    subKey.Close();
                });
            }
            // Slots from the list length up to "029" are reset so entries left behind after a
            // removal vanish: with 3 hooks, "000" to "002" hold data and "003" to "029" get empty
            // text and "0".
            for (Int32 i = this.Count; i < 30; i++)
            {
                RegistryKey subKey = hookKey.OpenSubKey(i.ToString().PadLeft(3,'0'), true);
                subKey.SetValue("Caption", String.Empty);
                subKey.SetValue("Description", String.Empty);
                subKey.SetValue("HookType", 0.ToString());
                subKey.SetValue("ObjectName", String.Empty);
                subKey.SetValue("Parameter", 0.ToString());
                subKey.Close();
            }
            hookKey.Close();
        }

        private RegistryKey getHookKey()
        {
            // A 64-bit process uses the Wow6432Node copy of the path, where the 32-bit registry
            // view keeps its keys.
            String hookPath = Is64BitProcess ? _64bitHookPath : _32bitHookPath;

            return Registry.LocalMachine.OpenSubKey(hookPath, true);
        }

        new internal void Clear()
        {
            /*
             * Clears our list of hooks
             */
            HookCount = 0;
            base.Clear();
        }

        new internal void Remove(Hook h)
        {
            int hookIndex;
            // Guarded by HookCount so removing from an empty list does nothing. Matching is by
            // ObjectName and Caption, not by HookType; a hook that matches none is not removed.
            if(this.HookCount > 0)
            {
                hookIndex = this.FindIndex(hook => hook.ObjectName == h.ObjectName && hook.Caption == h.Caption);
                if (hookIndex < 0)
                    return;
                this.HookCount--;
                this.RemoveAt(hookIndex);
                // Removing index 1 of hooks "000" to "003" leaves three hooks renumbered "000",
                // "001" and "002", matching the subkeys Save will write.
                this.reorderHookNumbers(hookIndex);
            }
           
        }

        private void reorderHookNumbers(Int32 hookIndex)
        {
            for(Int32 hk = hookIndex; hk < this.Count; hk++)
            {
                this[hk].HookNumber = hk.ToString().PadLeft(3,'0');
            }
        }

        new internal void Add(Hook h)
        {
            /* 
             * Adds the hook to our registry key
             */
            if (this.HookCount < 30)
            {
                // The number is taken before the increment, so a list of two hooks gives the new
                // one "002"; once 30 are held, further hooks are silently ignored.
                h.HookNumber = this.HookCount.ToString().PadLeft(3, '0');
                this.HookCount++;
                base.Add(h);
            }
            
        }

        internal void Save()
        {
            /*
             * Saves the hooks out to the registry
             */
            saveHooks();
        }

        internal Boolean CheckAlreadyExists(Hook h)
        {
            Boolean hookExists = false;

            foreach (Hook currentHook in this)
            {
                // A duplicate is the same type with the same ObjectName ignoring case; Caption and
                // Parameter are not compared.
                if (currentHook.HookType == h.HookType && currentHook.ObjectName.ToUpper() == h.ObjectName.ToUpper())
                {
                    hookExists = true;
                    break;
                }
            }
            return hookExists;
        }

        static void HookErrorHandler(Object sender, UnhandledExceptionEventArgs args)
        {
            Exception e = (Exception)args.ExceptionObject;
            Console.WriteLine(e.Message);
            // Exit code -1 lies outside the EXIT_STATUS values Program uses.
            Environment.Exit(-1);
        }
    }
}
