/*
 * Tests the gateway and terminal client classes in-process against a local StandIn server on
 * loopback. GatewayFixture is created once for the class: it installs the settings XML from the
 * source tree, starts the server on a free port, and rewrites the production gateway and terminal
 * URLs in the C3 settings to that port. Dispose stops the server and restores the earlier file.
 * Transactions go through Execute, which stamps the shared merchant id, while queries use the
 * query classes directly. One test points the gateway URL at a port with no listener and restores
 * it in a finally block.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using GatewayStandIn;
using LORDENIX.Payments.Configuration;
using VelraTec.Activities.BoltInteraction;
using VelraTec.Activities.CardConnectInteraction;
using VelraTec.Activities.Support.DTO.Eft.Bolt;
using VelraTec.Activities.Support.DTO.Eft.Bolt.Request;
using VelraTec.Activities.Support.DTO.Eft.Bolt.Response;
using VelraTec.Activities.Support.DTO.Eft.CardConnect.Request;
using VelraTec.Activities.Support.DTO.Eft.CardConnect.Response;
using VelraTec.Activities.Support.DTO.Eft.Constants;
using VelraTec.Activities.Support.Helpers.Connections.CardConnect;
using VelraTec.Configuration;
using Xunit;

// Installs the SDK settings file, starts the gateway and terminal stand-in on a free port and
// points the shipped production C3 URLs at it; puts back what was installed afterwards.
public class GatewayFixture : IDisposable
{
    const string Installed = "/usr/share/RetailHero/RMS_Payments_Block_SDK.xml";
    readonly string saved;
    readonly StandIn standIn;
    public readonly string Gateway, Terminal;

    public GatewayFixture()
    {
        // Read before the copy below overwrites the file, so Dispose can put it back. It stays
        // null when nothing was installed.
        if (File.Exists(Installed)) saved = File.ReadAllText(Installed);
        Directory.CreateDirectory(Path.GetDirectoryName(Installed));
        // Climbs four directories from the test binaries to the settings file in the source tree,
        // rather than using a copy in the output folder.
        File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../VelraTec/src/LORDENIX/Payments/Configuration/RMS_Payments_Block_SDK.xml"), Installed, true);
        var port = FreePort();
        standIn = new StandIn(port);
        // The shipped URLs, moved to the stand-in's port.
        Gateway = Shipped("ProductionCardConnectURL", port);
        Terminal = Shipped("ProductionBoltCardPointeURL", port);
    }

    static string Shipped(string setting, int port)
    {
        var url = new ApplicationSettings()["C3", setting].GetRealValue().Replace(":18480/", ":" + port + "/");
        Set(setting, url);
        return url;
    }

    /// <summary>
    /// Each call uses a fresh ApplicationSettings and replaces any existing C3 entry of the same
    /// name.
    /// </summary>
    public static void Set(string setting, string value) => new ApplicationSettings().Add("C3", setting, new Setting(value));

    public static int FreePort()
    {
        // Port 0 lets the OS pick an unused port. The listener is stopped at once, so only the
        // number is kept.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    public void Dispose()
    {
        standIn.Dispose();
        if (saved != null) File.WriteAllText(Installed, saved); else File.Delete(Installed);
    }
}

/// <summary>
/// Tests in the "SettingsFile" collection run one after another, since they change the same
/// installed file.
/// </summary>
[Collection("SettingsFile")]
public class GatewayTests : IClassFixture<GatewayFixture>
{
    readonly GatewayFixture fixture;
    /// <summary>
    /// Shared by every request. Its id, key and serial number appear in the replies and URIs the
    /// tests check.
    /// </summary>
    static readonly MerchantProperties Merchant = new MerchantProperties { MerchantId = "800000001", MerchantKey = "key1", BoltHardwareSerialNumber = "C032UQ" };

    public GatewayTests(GatewayFixture fixture) { this.fixture = fixture; }

    /// <summary>
    /// Overwrites any MerchantId on the request with the shared merchant's. U needs a parameterless
    /// constructor so the interaction can create the response.
    /// </summary>
    static U Execute<T, U>(T request) where T : BaseCardConnectRequest where U : BaseCardConnectResponse, new()
    {
        request.MerchantId = Merchant.MerchantId;
        return new CardConnectInteraction<T, U>(request, Merchant).ExecuteTransaction();
    }

    static AuthorizationResponse Authorize(string amount) =>
        Execute<AuthorizationRequest, AuthorizationResponse>(new AuthorizationRequest(CardConnectActionVerb.Authorize) { Account = "4444333322221111", Expiry = "1230", Amount = amount });

    [Fact]
    public void AuthorizationCaptureAndVoid()
    {
        var auth = Authorize("12.34");
        Assert.True(auth.IsSuccessStatusCode);
        Assert.Equal(new[] { "A", "12.34", "800000001", "9222233334441111" }, new[] { auth.ResponseStatus, auth.AuthorizedAmount, auth.MerchantId, auth.Token });

        // Captures 10.00 of the 12.34 authorized. The void below then reports 10.00, the captured
        // amount, not the authorized one.
        var capture = Execute<CaptureRequest, CaptureResponse>(new CaptureRequest(CardConnectActionVerb.Capture) { RetrievalReferenceNumber = auth.RetrievalReferenceNumber, Amount = "10.00" });
        Assert.Equal(new[] { "A", auth.RetrievalReferenceNumber, "10.00", "Queued for Capture" }, new[] { capture.ResponseStatus, capture.RetrievalReferenceNumber, capture.CapturedAmount, capture.SettlementStatus });

        var voided = Execute<VoidRequest, VoidResponse>(new VoidRequest(CardConnectActionVerb.Void) { RetrievalReferenceNumber = auth.RetrievalReferenceNumber });
        Assert.Equal(new[] { "A", auth.RetrievalReferenceNumber, "10.00" }, new[] { voided.ResponseStatus, voided.RetrievalReferenceNumber, voided.Amount });
        Assert.False(voided.DidError);
    }

    [Fact]
    public void BinQuery()
    {
        var bin = new CardConnectBinQuery("541333", Merchant).PerformQuery();
        Assert.True(bin.IsSuccess && bin.IsSuccessStatusCode);
        // For BIN "541333" the reply gives the range 541333000 to 541333999.
        Assert.Equal(new[] { "MASTERCARD", "541333000", "541333999" }, new[] { bin.CardType, bin.BinLow, bin.BinHigh });
    }

    [Fact]
    public void InquireOfAuthorizationAndOfUnknownReference()
    {
        var auth = Authorize("5.00");
        var found = new CardConnectInquireQuery(auth.RetrievalReferenceNumber, Merchant).PerformQuery();
        Assert.True(found.IsSuccessStatusCode);
        Assert.Equal(new[] { "A", "5.00", "1111", "Authorized" }, new[] { found.ResponseStatus, found.Amount, found.AccountLastFour, found.SettlementStatus });

        var unknown = new CardConnectInquireQuery("424242", Merchant).PerformQuery();
        Assert.False(unknown.IsSuccessStatusCode);
        // An unknown reference gives a non-success status, response status "C", and text that
        // names the reference.
        Assert.Equal(new[] { "C", "Txn not found: 424242" }, new[] { unknown.ResponseStatus, unknown.ResponseText });
    }

    [Fact]
    public void TerminalReadCardAndDisplay()
    {
        // No terminal URL in the merchant's properties: the configured one is used.
        var card = new BoltDeviceInteraction<ReadCardRequest, ReadCardResponse>(
            new ReadCardRequest(BoltActionVerb.ReadCard) { MerchantId = Merchant.MerchantId, HardwareSerialNumber = "C032UQ", Amount = "7.50", IncludeSignature = false }).PerformDeviceInteraction();
        // With IncludeSignature false the signature comes back null.
        Assert.Equal(new[] { "9111111111111111", "1230", null }, new[] { card.Token, card.Expiry, card.Signature });

        // Passes the terminal URL explicitly instead of relying on the configured one.
        var withUrl = new MerchantProperties { BoltDeviceInteractionBaseUrl = fixture.Terminal };
        var shown = new BoltDeviceInteraction<DisplayRequest, DisplayResponse>(new DisplayRequest(BoltActionVerb.Display) { MerchantId = "800000001", HardwareSerialNumber = "C032UQ", Text = "Hello" }, withUrl).PerformDeviceInteraction();
        Assert.Equal(0, shown.ErrorCode);
        // Display with no Text gives ErrorCode 1 and "missing field text".
        var missing = new BoltDeviceInteraction<DisplayRequest, DisplayResponse>(new DisplayRequest(BoltActionVerb.Display) { MerchantId = "800000001", HardwareSerialNumber = "C032UQ" }, withUrl).PerformDeviceInteraction();
        Assert.Equal(new object[] { 1, "missing field text" }, new object[] { missing.ErrorCode, missing.ErrorMessage });
    }

    [Fact]
    public void GatewayStoppedRepliesCarryTheError()
    {
        // Points the gateway at a port freed a moment ago, where nothing listens, so every request
        // fails to connect.
        GatewayFixture.Set("ProductionCardConnectURL", "http://127.0.0.1:" + GatewayFixture.FreePort() + "/gateway/");
        try
        {
            var auth = Authorize("1.00");
            var inquire = new CardConnectInquireQuery("1", Merchant).PerformQuery();
            Assert.False(auth.IsSuccessStatusCode || inquire.IsSuccessStatusCode);
            // Connection failures come back in errormessage, which holds the exception type name,
            // and are not thrown to the caller.
            Assert.Contains("HttpRequestException", auth.errormessage);
            Assert.Contains("HttpRequestException", inquire.errormessage);
        }
        finally { GatewayFixture.Set("ProductionCardConnectURL", fixture.Gateway); }
    }

    [Fact]
    public void ApiKeysAndUrlsComeFromProductionSettings()
    {
        var settings = new ApplicationSettings();
        Assert.Equal(settings["C3", "ProductionAPIKey"].GetRealValue(), APIKeyConfiguration.Instance.APIKey);
        Assert.Equal(fixture.Gateway, APIKeyConfiguration.Instance.CardConnectURL);
        // The endpoint in use must not be the sandbox URL from the settings.
        Assert.NotEqual(settings["C3", "SandboxCardConnectURL"].GetRealValue(), ConnectionHelper.ApiEndpointUri);
        Assert.Equal(fixture.Terminal, APIKeyConfiguration.Instance.BoltCardPointeURL);
    }

    [Fact]
    public void FormFieldsFollowJsonNamesIgnoresAndShouldSerialize()
    {
        var fields = Helpers.ObjectPropertiesToQueryParameters(new AuthorizationRequest(CardConnectActionVerb.Authorize) { MerchantId = "8 1", Amount = "1.00", Name = "", Email = "a@b&c" });
        // An empty Name does not appear, while unset account, expiry and currency appear with
        // empty values. "a@b&c" is escaped to "a%40b%26c" and "8 1" to "8%201".
        Assert.Equal("account=&expiry=&amount=1.00&currency=&email=a%40b%26c&merchid=8%201", fields);
        // Line items are sent as a URL-escaped JSON array, and unset members are written as null.
        Assert.Contains("&items=" + Uri.EscapeDataString("[{\"lineno\":\"1\",\"material\":null"), Helpers.ObjectPropertiesToQueryParameters(
            new CaptureRequest(CardConnectActionVerb.Capture) { LineItemRecords = new[] { new LineItemRecord { OrderLineNumber = "1" } } }));
    }

    [Fact]
    public void DidErrorHeaderAndErrorReplies()
    {
        var voided = Execute<VoidRequest, VoidResponse>(new VoidRequest(CardConnectActionVerb.Void) { RetrievalReferenceNumber = "999" });
        Assert.True(voided.DidError);
        Assert.False(voided.IsSuccessStatusCode);
        // The gateway did reply, so DidError is set from the reply while errormessage stays null,
        // unlike the connection failure above.
        Assert.Equal(new[] { "C", "Txn not found: 999", null }, new[] { voided.ResponseStatus, voided.ResponseText, voided.errormessage });
    }

    /// <summary>
    /// These subclasses exist only to call the protected BuildUriParameters from a test.
    /// </summary>
    class DefaultPath : CardConnectBaseQueryInteraction<BinResponse>
    {
        public DefaultPath() : base("x", Merchant) { }
        public string Default => BuildUriParameters();
    }

    class InquirePath : CardConnectInquireQuery
    {
        public InquirePath() : base("456789", Merchant) { }
        public string Built => BuildUriParameters();
    }

    class BinPath : CardConnectBinQuery
    {
        public BinPath() : base("411111", Merchant) { }
        public string Built => BuildUriParameters();
    }

    [Fact]
    public void UrisEachQueryBuilds()
    {
        // The default path is merchant id then key. Inquire puts the reference between them, and
        // the BIN query adds "?bin=" with no key.
        Assert.Equal("800000001/key1", new DefaultPath().Default);
        Assert.Equal("800000001/456789/key1", new InquirePath().Built);
        Assert.Equal("800000001?bin=411111", new BinPath().Built);
    }
}
