/*
 * Runs EvveLix.exe and PosHooksKey.exe as separate Mono processes, and calls some library classes
 * (ApplicationSettings, RijndaelSimple, RMSDatabase, Parameter) in-process. Each test gets a fresh
 * registry directory through MONO_REGISTRY_PATH and a fresh copy of the shipped settings XML at a
 * fixed install path. The constructor requires PosHooksKey.exe to exit with 0 before any test body
 * runs, and Dispose restores the earlier file and removes the registry. Run returns the exit code
 * together with stdout and stderr joined, and Hook reads values straight from Mono's registry XML
 * files.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Xml.Linq;
using EvveLix;
using LORDENIX.Payments.Configuration;
using Xunit;

// Every test class here and in the other files shares /usr/share/RetailHero: none runs beside another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs EvveLix.exe under Mono as its users do, against a registry of its own (made by the POS's
// stand-in installation) and the installed SDK settings file, which is put back afterwards.
public class EvveLixTests : IDisposable
{
    /// <summary>
    /// Fixed path shared with GatewayFixture. xUnit builds a new instance for each test, so each
    /// test starts from a fresh shipped copy.
    /// </summary>
    const string Installed = "/usr/share/RetailHero/RMS_Payments_Block_SDK.xml";
    static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
    static readonly string Shipped = Path.Combine(Bin, "RMS_Payments_Block_SDK.xml");
    /// <summary>
    /// The "N" format gives 32 hex digits with no dashes, so each test instance has its own
    /// registry and hook counts never carry over between tests.
    /// </summary>
    readonly string registry = Path.Combine(Path.GetTempPath(), "evvelix-registry-" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// Field initializers run before the constructor body overwrites the file, so this holds what
    /// was installed before the test, or null when nothing was.
    /// </summary>
    readonly string saved = File.Exists(Installed) ? File.ReadAllText(Installed) : null;

    public EvveLixTests()
    {
        Directory.CreateDirectory(Path.GetDirectoryName(Installed));
        File.Copy(Shipped, Installed, true);
        // The hook tests read keys under the registry that PosHooksKey.exe fills, so a non-zero
        // exit fails the test during construction.
        Assert.Equal(0, Run("PosHooksKey.exe").Code);
    }

    public void Dispose()
    {
        // A file that existed before is written back. It is deleted only when nothing was
        // installed, and File.Delete does not throw if a test already removed it.
        if (saved != null) File.WriteAllText(Installed, saved); else File.Delete(Installed);
        Directory.Delete(registry, true);
    }

    (int Code, string Output) Run(string exe, params string[] args)
    {
        // Each argument is wrapped in double quotes, so values with spaces such as "About Start
        // Hook" or "store secret" arrive as one argument.
        var start = new ProcessStartInfo("mono", Path.Combine(Bin, exe) + " " + string.Join(" ", args.Select(a => "\"" + a + "\"")))
        { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, RedirectStandardInput = true };
        // MONO_IOMAP=all has Mono map Windows-style paths case-insensitively, so the program's
        // file paths resolve on this file system.
        start.EnvironmentVariables["MONO_IOMAP"] = "all";
        start.EnvironmentVariables["MONO_REGISTRY_PATH"] = registry;
        using (var process = Process.Start(start))
        {
            // Writes one blank line to standard input, so a program that waits for Enter before
            // exiting does not block the test.
            process.StandardInput.WriteLine();
            // Output is all of stdout followed by all of stderr, which is why later checks trim it
            // or use Contains.
            var output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
            process.WaitForExit();
            return (process.ExitCode, output);
        }
    }

    // One hook slot of the Hooks key, read from Mono's registry files.
    string Hook(string slot, string value)
    {
        // A 64-bit process adds the wow6432node segment. Path.Combine skips the empty string
        // otherwise. Slot "" is the Hooks key itself, which holds Count, and "000", "001" and so
        // on are the per-hook subkeys.
        var hooks = Path.Combine(registry, "LocalMachine", "software", IntPtr.Size == 8 ? "wow6432node" : "", "microsoft",
                                 "retail management system", "store operations", "hooks", slot, "values.xml");
        // Single throws when the named value is absent or repeated, so a missing value fails the
        // test instead of reading as null.
        return XElement.Load(hooks).Elements("value").Single(v => (string)v.Attribute("name") == value).Value;
    }

    (int, string) AddHook(string caption, string type, string objectName) =>
        Run("EvveLix.exe", "/SETHOOKCAPTION:" + caption, "/SETHOOKTYPE:" + type, "/SETHOOKOBJECTNAME:" + objectName, "/SETHOOKPARAMETER:1", "/SETHOOKDESCRIPTION:About " + caption);

    [Fact]
    public void NoArgumentsOrQuestionMarkShowHelp()
    {
        // Both an empty argument list and "/?" must give exit code 3 and print usage that includes
        // the caption switch.
        foreach (var args in new[] { new string[0], new[] { "/?" } })
        {
            var (code, output) = Run("EvveLix.exe", args);
            Assert.Equal(3, code);
            Assert.Contains("/SETHOOKCAPTION:CaptionName", output);
        }
    }

    [Fact]
    public void AddedHooksStandOnceEach()
    {
        Assert.Equal(0, AddHook("Start Hook", "7", "My.Start").Item1);
        Assert.Equal(0, AddHook("Tender Hook", "15", "My.Tender").Item1);
        // This object name differs from the previous call only in case and counts as a duplicate:
        // Count stays 2 and slot 002 keeps an empty ObjectName.
        Assert.Equal(0, AddHook("Tender Hook", "15", "MY.TENDER").Item1);

        Assert.Equal("2", Hook("", "Count"));
        // Slot 000 holds the five values AddHook passed, with Parameter fixed at 1 and Description
        // built as "About " plus the caption.
        Assert.Equal(new[] { "Start Hook", "7", "My.Start", "1", "About Start Hook" },
                     new[] { "Caption", "HookType", "ObjectName", "Parameter", "Description" }.Select(v => Hook("000", v)));
        Assert.Equal("My.Tender", Hook("001", "ObjectName"));
        Assert.Equal("", Hook("002", "ObjectName"));
    }

    [Fact]
    public void DeletedHookGoesAndTheOthersMoveDown()
    {
        AddHook("One", "1", "My.One");
        AddHook("Two", "2", "My.Two");
        AddHook("Three", "3", "My.Three");

        // Matching ignores case, since "my.one" removes "My.One". The later hooks shift down: Two
        // moves from 001 to 000, Three from 002 to 001, and 002's Caption becomes empty.
        Assert.Equal(0, Run("EvveLix.exe", "/DELETEHOOK:my.one").Code);

        Assert.Equal("2", Hook("", "Count"));
        Assert.Equal(new[] { "Two", "2", "My.Two" }, new[] { "Caption", "HookType", "ObjectName" }.Select(v => Hook("000", v)));
        Assert.Equal(new[] { "Three", "3", "About Three" }, new[] { "Caption", "HookType", "Description" }.Select(v => Hook("001", v)));
        Assert.Equal("", Hook("002", "Caption"));
    }

    [Fact]
    public void StoreAndHeadquartersSettingsAreSetAndReadBack()
    {
        // HQ not set yet: nothing to read, and the exit code says so
        Assert.Equal((4, ""), Run("EvveLix.exe", "/DBTYPEHQ@Payments", "/GETDBSERVER"));

        // the DBType switch, and its app name, need not come first
        Assert.Equal(0, Run("EvveLix.exe", "/SETDBSERVER:localhost", "/DBTYPESTORE@Payments", "/SETDBNAME:StoreDb",
                            "/SETDBUSER:storeuser", "/SETDBPASSWORD:store secret", "/SETDBPORT:1444").Code);
        // Program/Location is written from the "@Payments" suffix, and decrypting it with the key
        // and IV below gives back "Payments".
        var location = XDocument.Load(Installed).Root.Element("Program").Element("Location").Attribute("Data").Value;
        Assert.Equal("Payments", new RijndaelSimple("InstallationKey1", "InstIV08").Decrypt(location));
        Assert.Equal(0, Run("EvveLix.exe", "/DBTYPEHQ@Payments", "/SETDBSERVER:localhost", "/SETDBNAME:HqDb",
                            "/SETDBUSER:hquser", "/SETDBPASSWORD:hq:secret").Code);

        // Each value is printed in command-line order with no separator.
        var all = new[] { "/GETDBSERVER", "/GETDBNAME", "/GETDBUSER", "/GETDBPASSWORD", "/GETDBPORT" };
        Assert.Equal((0, "localhostStoreDbstoreuserstore secret1444"), Run("EvveLix.exe", new[] { "/DBTYPESTORE@Payments" }.Concat(all).ToArray()));
        // HQ was given no /SETDBPORT, yet its port reads back as 1433, so that value applies when
        // none is set. The store's explicit 1444 overrides it.
        Assert.Equal((0, "localhostHqDbhquserhq:secret1433"), Run("EvveLix.exe", new[] { "/DBTYPEHQ@Payments" }.Concat(all).ToArray()));
        Assert.Equal((0, "1444"), Run("EvveLix.exe", "/DBTYPESTORE@Payments", "/GETDBPORT"));
        // /DBTYPEHQ without an "@app" suffix still reads the HQ settings that were written under
        // Payments.
        Assert.Equal((0, "HqDb"), Run("EvveLix.exe", "/DBTYPEHQ", "/GETDBNAME"));

        var file = File.ReadAllText(Installed);
        // None of the plain values, the app name included, appear in the file, so every setting is
        // stored encrypted.
        foreach (var plain in new[] { "storeuser", "store secret", "StoreDb", "hquser", "hq:secret", "HqDb", "Payments" })
            Assert.DoesNotContain(plain, file);
    }

    [Fact]
    public async Task StoreSettingsWithTheirPortOverriddenConnectToThatPort()
    {
        new ApplicationSettings().Save();      // writes out what an earlier test left cached, as below
        // Recopies the shipped file after Save, which may have written stale cached values over
        // it.
        File.Copy(Shipped, Installed, true);
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        // OverridePort makes the store settings carry the listener's OS-chosen port instead of a
        // default one.
        RMSDatabase.createDatabase(new DatabaseSettingsNeededEventArgs { TypeNeeded = RMSDatabase.RMSDatabaseType.Store, Server = "127.0.0.1",
                                   Port = port, OverridePort = true, User = "u", Password = "p", Database = "d" });

        // Reload runs on another task because it blocks while connecting. An accept on the
        // listener proves the overridden port was used.
        var reload = Task.Run(() => RMSDatabase.Reload());   // reading the settings opens a connection to check them
        var connection = listener.AcceptTcpClientAsync();
        // WhenAny returns the connection task only if a client connected before the 15-second
        // delay finished.
        Assert.Same(connection, await Task.WhenAny(connection, Task.Delay(15000)));
        (await connection).Close();
        // Awaiting here surfaces any exception Reload threw after the connection was closed.
        await reload;
        listener.Stop();
    }

    [Fact]
    public void MistakesTheCodeChecksFor()
    {
        var withoutType = Run("EvveLix.exe", "/SETDBSERVER:localhost", "/SETDBNAME:Db", "/SETDBUSER:u", "/SETDBPASSWORD:p");
        Assert.Equal((4, "DBType switch required."), (withoutType.Code, withoutType.Output.Trim()));

        var incomplete = Run("EvveLix.exe", "/DBTYPESTORE@Payments", "/SETDBSERVER:localhost");
        Assert.Equal((4, "Setting DB info requires server, name, user, and password parameters."), (incomplete.Code, incomplete.Output.Trim()));

        // With the settings file gone, the read must fail with a non-zero code and the install
        // message.
        File.Delete(Installed);
        var notInstalled = Run("EvveLix.exe", "/DBTYPESTORE@Payments", "/GETDBSERVER");
        Assert.NotEqual(0, notInstalled.Code);
        Assert.Contains("Please install or configure your RMS Database first.", notInstalled.Output);
    }

    [Fact]
    public void ParametersAndTheSwitchesEachJobRequires()
    {
        var parameter = new Parameter("/sethookcaption:My Caption");
        // The name is upper-cased, while the option keeps its case and spaces. The text after the
        // first colon is the option, which is why "hq:secret" reads back whole.
        Assert.Equal(("/SETHOOKCAPTION", "My Caption", PARAMETER_TYPE.HookAdd), (parameter.ParameterName, parameter.ParameterOption, parameter.ParameterType));
        Assert.Equal(PARAMETER_TYPE.DBInfoRead, new Parameter("/GETDBNAME").ParameterType);
        // Both Parameter and Hook enumerate as exactly one item, themselves.
        Assert.Same(parameter, Assert.Single(parameter.Cast<object>()));
        var hook = new Hook();
        Assert.Same(hook, Assert.Single(hook.Cast<object>()));

        var list = new ParameterList<Parameter>();
        foreach (var p in new[] { "/SETHOOKCAPTION:A", "/SETHOOKTYPE:1", "/SETHOOKOBJECTNAME:X", "/SETDBSERVER:s", "/GETDBPORT" })
            list.Add(new Parameter(p));
        // A hook add also needs /SETHOOKPARAMETER, so the caption, type and object name alone are
        // not enough.
        Assert.False(list.ContainsValidHookAdd);
        list.Add(new Parameter("/SETHOOKPARAMETER:1"));
        list.Add(new Parameter("/SETHOOKCAPTION:B"));
        Assert.True(list.ContainsValidHookAdd);
        // Only one caption is in the list, and it is "A": a second parameter with the same name is
        // not added and the first one wins.
        Assert.Equal("A", list.Single(p => p.ParameterName == "/SETHOOKCAPTION").ParameterOption);
        // Only the server was given, so a DB write is invalid, while the single /GETDBPORT makes a
        // DB read valid.
        Assert.False(list.ContainsValidDBAdd);
        Assert.True(list.ContainsValidDBRead);
        // A new Parameter built from the same text removes the listed one, so Remove matches by
        // content, not by reference.
        list.Remove(new Parameter("/GETDBPORT"));
        Assert.False(list.ContainsValidDBRead);
    }

    [Fact]
    public void RijndaelSimpleRoundTrip()
    {
        var key = new RijndaelSimple("InstallationKey1", "InstIV08");
        var encrypted = key.Encrypt("pa$$ wörd");
        Assert.NotEqual("pa$$ wörd", encrypted);
        Assert.Equal("pa$$ wörd", key.Decrypt(encrypted));
        // Assert.Throws requires the exact type Exception, not a subclass.
        Assert.Throws<Exception>(() => new RijndaelSimple("", "").Encrypt("x"));
    }

    [Fact]
    public void ApplicationSettingsAddReadRemoveAndList()
    {
        new ApplicationSettings().Save();      // writes out what an earlier test left cached, and has the file read anew
        // Prepends an XML declaration, so the settings load has to cope with one at the top of the
        // file.
        File.WriteAllText(Installed, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n" + File.ReadAllText(Shipped));

        var settings = new ApplicationSettings();
        Assert.Equal(new[] { "Info", "rfKey", "Program", "Store", "HQ" }, settings.GetApplicationNames().Take(5));
        Assert.Equal(new[] { "Key", "IV" }, settings.GetSettingNames("rfKey"));

        settings.Add("Program", "Location", new Setting("Payments"));
        settings.Add("Store", "Server", new Setting("first"));
        settings.Add("Store", "Server", new Setting("second"));
        settings.Save();
        // "second" never appears in plain text because values are stored encrypted. Reading back
        // "second" shows the later Add replaced the earlier one.
        Assert.DoesNotContain("second", File.ReadAllText(Installed));
        Assert.Equal("Payments", new ApplicationSettings()["Program", "Location"].GetRealValue());
        Assert.Equal("second", new ApplicationSettings()["Store", "Server"].GetRealValue());

        new ApplicationSettings().Remove("Program", "Location");
        // Remove and Save are called on different instances, yet the removal reaches the file, so
        // instances share the cached state that Save writes.
        new ApplicationSettings().Save();
        Assert.Empty(new ApplicationSettings().GetSettingNames("Program"));
        Assert.Equal(new[] { "Server" }, new ApplicationSettings().GetSettingNames("Store"));
    }
}
