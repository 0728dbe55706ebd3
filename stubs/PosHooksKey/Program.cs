// A plain stand-in for the host POS's installation: it creates the POS's Hooks key in the
// registry (a Count value and the empty slots 000 to 029), where a real installation would
// have made it. The POS itself is not here.
using System;
using Microsoft.Win32;

namespace PosHooksKey
{
    class Program
    {
        static void Main()
        {
            string path = (IntPtr.Size == 8 ? @"SOFTWARE\Wow6432Node" : "SOFTWARE")
                          + @"\Microsoft\Retail Management System\Store Operations\Hooks";
            using (RegistryKey hooks = Registry.LocalMachine.CreateSubKey(path))
            {
                if (hooks.GetValue("Count") == null)
                    hooks.SetValue("Count", "0");
                for (int i = 0; i < 30; i++)
                    using (RegistryKey slot = hooks.CreateSubKey(i.ToString().PadLeft(3, '0')))
                        foreach (string name in new[] { "Caption", "Description", "HookType", "ObjectName", "Parameter" })
                            if (slot.GetValue(name) == null)
                                slot.SetValue(name, name == "HookType" || name == "Parameter" ? "0" : string.Empty);
            }
            Console.WriteLine("HKEY_LOCAL_MACHINE\\" + path + " is ready.");
        }
    }
}
