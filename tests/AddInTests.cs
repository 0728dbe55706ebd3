/*
 * Each test opens its own temporary SQLite file through PosHost.OpenDatabase and builds the bind
 * map once with PosHost.Services around one transaction, number 7 on register 2. Rows go in either
 * through repositories and CommitChanges, or by binding an activity with PosHost.Bind and calling
 * Execute. Whole tables are then read back with Rows and their column values compared. One test
 * rewrites the shared configuration file at ConfigurationFile.FilePath and puts back what was
 * there. The last three check which JSON reply each AuthorizationTenderResponse property is read
 * from.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Newtonsoft.Json;
using RetailHero.POS.Core.Shared.Contracts.Models;
using VelraTec.Activities.Configuration;
using VelraTec.Activities.DataInteraction;
using VelraTec.Activities.Support.DTO.Configuration;
using VelraTec.Activities.Support.DTO.Eft.Bolt.Response;
using VelraTec.Activities.Support.DTO.Eft.CardConnect.Response;
using VelraTec.Data.Enums;
using VelraTec.Data.RMS;
using VelraTec.Data.RMS.Models;
using VelraTec.Data.RMS.Repositories;
using Xunit;

// The add-in's configuration and data activities, bound and run as the example host does, on a
// new SQLite store database per test.
public class AddInTests : IDisposable
{
    /// <summary>
    /// A new GUID-based name means the file never exists yet, so OpenDatabase runs schema.sql on it
    /// and each test starts from empty tables.
    /// </summary>
    private readonly string path = Path.Combine(Path.GetTempPath(), "addin-" + Guid.NewGuid().ToString("N") + ".db");
    private readonly DbConnection db;
    /// <summary>
    /// Payments and tender entries in the tests use transaction 7 and register 2 to match it.
    /// Because pos holds this same object, Payments added to it later in a test are seen by
    /// activities bound afterwards.
    /// </summary>
    private readonly Transaction transaction = new Transaction { Number = 7, RegisterNumber = 2 };
    private readonly Dictionary<Type, object> pos;

    public AddInTests()
    {
        // Besides opening the file, OpenDatabase replaces LordeNixContextProvider.Instance with a
        // provider on this connection; the data-layer test commits through that instance directly.
        db = PosHost.OpenDatabase(path);
        pos = PosHost.Services(transaction);
    }

    public void Dispose()
    {
        db.Close();
        File.Delete(path);
    }

    /// <summary>
    /// Reads every row of a table as a map from column name to raw value, with DBNull for a null
    /// column. Rows are ordered by the first column so tests can compare them as sequences. Callers
    /// convert numbers and booleans with Convert before comparing.
    /// </summary>
    private List<Dictionary<string, object>> Rows(string table)
    {
        using (var command = db.CreateCommand())
        {
            command.CommandText = $"SELECT * FROM [{table}] ORDER BY 1";
            using (var reader = command.ExecuteReader())
            {
                var rows = new List<Dictionary<string, object>>();
                while (reader.Read())
                    rows.Add(Enumerable.Range(0, reader.FieldCount).ToDictionary(reader.GetName, reader.GetValue));
                return rows;
            }
        }
    }

    private void CreateButton(string caption, string command)
    {
        PosHost.Bind(new CreateCustomButtonActivity { Caption = caption, Command = command, Description = " d " }, pos).Execute();
    }

    /// <summary>
    /// The padded " Tip ", " TIP " and " d " are expected back as "Tip", "TIP" and "d". After the
    /// null caption throws, the table must still hold only that one row.
    /// </summary>
    [Fact]
    public void CreateCustomButton_SavesTheTrimmedButton_AndRefusesANullCaption()
    {
        CreateButton(" Tip ", " TIP ");
        var row = Assert.Single(Rows("CustomButtons"));
        Assert.Equal(new object[] { "Tip", "TIP", "d" }, new[] { row["Caption"], row["Command"], row["Description"] });

        Assert.Throws<ArgumentNullException>(() => CreateButton(null, "X"));
        Assert.Single(Rows("CustomButtons"));
    }

    [Fact]
    public void UpdateCustomButtonCaption_ChangesOnlyTheButtonOfTheCommand_AndFailsOnAnUnknownOne()
    {
        CreateButton("Tip", "TIP");
        CreateButton("Void", "VOID");

        // The command is looked up padded (" TIP ") against the saved "TIP", so the match is
        // expected after trimming. The new caption is stored trimmed, and the VOID button keeps
        // "Void".
        PosHost.Bind(new UpdateCustomButtonCaptionActivity { Command = " TIP ", NewCaption = " Add Tip " }, pos).Execute();
        Assert.Equal(new object[] { "Add Tip", "Void" }, Rows("CustomButtons").Select(r => r["Caption"]));

        Assert.Throws<InvalidOperationException>(() => PosHost.Bind(new UpdateCustomButtonCaptionActivity { Command = "NONE", NewCaption = "x" }, pos).Execute());
        Assert.Equal(new object[] { "Add Tip", "Void" }, Rows("CustomButtons").Select(r => r["Caption"]));
    }

    /// <summary>
    /// Two runs give two Item rows, each with ReceiptText "VelraTecTipItem", not taxable and
    /// TaxGroupPeg 4. They also give two RestaurantItem rows with ButtonColor 1, whose ItemID
    /// values in table order equal the Item IDs in order. So every run adds a new pair.
    /// </summary>
    [Fact]
    public void CreateTipItem_AddsAnUntaxedItemWithItsRestaurantItemOnEachRun()
    {
        PosHost.Bind(new CreateTipItemActivity(), pos).Execute();
        PosHost.Bind(new CreateTipItemActivity(), pos).Execute();

        var items = Rows("Item");
        Assert.Equal(2, items.Count);
        Assert.All(items, i => Assert.Equal(new object[] { "VelraTecTipItem", false, 4L }, new[] { i["ReceiptText"], Convert.ToBoolean(i["IsTaxable"]), Convert.ToInt64(i["TaxGroupPeg"]) }));
        Assert.Equal(items.Select(i => Convert.ToInt64(i["ID"])), Rows("RestaurantItem").Select(r => Convert.ToInt64(r["ItemID"])));
        Assert.All(Rows("RestaurantItem"), r => Assert.Equal(1L, Convert.ToInt64(r["ButtonColor"])));
    }

    [Fact]
    public void SetShareOposOption_FirstRunAddsTheRow_ASecondRunChangesIt()
    {
        // The first run returns true and adds one Configuration row keyed by the activity's full
        // type name, with the value "true" in lower case. The run with false must change that same
        // row to "false".
        Assert.True(PosHost.Bind(new SetRmsShareOposOptionActivity { ShareOposOption = true }, pos).Execute());
        var row = Assert.Single(Rows("Configuration"));
        Assert.Equal(new object[] { typeof(SetRmsShareOposOptionActivity).FullName, "true" }, new[] { row["Key"], row["Value"] });

        PosHost.Bind(new SetRmsShareOposOptionActivity { ShareOposOption = false }, pos).Execute();
        Assert.Equal("false", Assert.Single(Rows("Configuration"))["Value"]);
    }

    /// <summary>
    /// Saves through its own repository and commits at once, for transaction 7 with authorization
    /// 20 and BoltRefNumber "r". The register is a parameter so a row can sit on a register other
    /// than the transaction's 2.
    /// </summary>
    private void AddPayment(int register, CayanCardType cardType)
    {
        var payments = new CayanPayPaymentRepository();
        payments.Add(new VelraTecPaymentEntity { RegisterNumber = register, TransactionNumber = 7, CardType = cardType, Authorization = 20m, BoltRefNumber = "r" });
        payments.CommitChanges();
    }

    /// <summary>
    /// Payment rows exist for registers 2 and 3, and the transaction is on register 2. The first
    /// row read back is expected to take the last payment's amounts, 23.5 authorized and 3.5 tip,
    /// not the earlier 20 and 0, plus BoltRefNumber "0" and PaymentStatus 1. The second row keeps
    /// 20, "r" and 0.
    /// </summary>
    [Fact]
    public void UpdateTipsPayment_RecordsTheLastPaymentOnTheTransactionsPayment_AndFailsWithoutPayments()
    {
        AddPayment(2, CayanCardType.Visa);
        AddPayment(3, CayanCardType.Visa);

        // Run while transaction.Payments is still empty, before the two payments below are added.
        Assert.Throws<InvalidOperationException>(() => PosHost.Bind(new UpdateTipsPaymentActivity(), pos).Execute());

        transaction.Payments.Add(new Payment { Result = { AuthorizedAmount = 20m, PayAmount = 0m } });
        transaction.Payments.Add(new Payment { Result = { AuthorizedAmount = 23.5m, PayAmount = 3.5m } });
        PosHost.Bind(new UpdateTipsPaymentActivity(), pos).Execute();

        var rows = Rows("VelraTecPayment");
        Assert.Equal(new object[] { 23.5m, 3.5m, "0", 1L }, new[] { Convert.ToDecimal(rows[0]["Authorization"]), Convert.ToDecimal(rows[0]["TipPayment"]), rows[0]["BoltRefNumber"], Convert.ToInt64(rows[0]["PaymentStatus"]) });
        Assert.Equal(new object[] { 20m, "r", 0L }, new[] { Convert.ToDecimal(rows[1]["Authorization"]), rows[1]["BoltRefNumber"], Convert.ToInt64(rows[1]["PaymentStatus"]) });
    }

    /// <summary>
    /// Overwrites the file at ConfigurationFile.FilePath with an XML-serialized ConfigurationFile
    /// holding only these tenders. Its folder is created first, since File.Create throws when the
    /// folder is missing.
    /// </summary>
    private static void WriteTenders(params Tender[] tenders)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(ConfigurationFile.FilePath));
        using (var file = File.Create(ConfigurationFile.FilePath))
            new XmlSerializer(typeof(ConfigurationFile)).Serialize(file, new ConfigurationFile { Tenders = tenders.ToList() });
    }

    /// <summary>
    /// Tender entries are, as register/transaction, 2/7, 2/7, 3/7 and 2/8, and the one payment is a
    /// Mastercard on register 2. With one cashless Mastercard tender plus a cash one, only the
    /// second entry, the last one for register 2 and transaction 7, gets CardType 2. The others
    /// stay 0, and the cash tender is not counted as a second match.
    /// </summary>
    [Fact]
    public void UpdateRMHTenderCardType_SetsThePaymentsCardTypeOnTheLastTenderEntryOfTheTransaction()
    {
        AddPayment(2, CayanCardType.Mastercard);
        var entries = new TenderEntryRepository();
        foreach (var (register, number) in new[] { (2, 7), (2, 7), (3, 7), (2, 8) })
            entries.Add(new TenderEntryEntity { PosNumber = register, TransactionNumber = number });
        entries.CommitChanges();
        // Keeps the current configuration text so finally can restore it; null means there was
        // none, and finally deletes the test's file instead.
        var saved = File.Exists(ConfigurationFile.FilePath) ? File.ReadAllText(ConfigurationFile.FilePath) : null;
        try
        {
            WriteTenders(new Tender { Type = TenderType.Cashless, CardType = CayanCardType.Mastercard }, new Tender { Type = TenderType.Cash, CardType = CayanCardType.Mastercard });

            PosHost.Bind(new UpdateRMHTenderCardTypeActivity(), pos).Execute();
            Assert.Equal(new[] { 0L, 2L, 0L, 0L }, Rows("TenderEntry").Select(r => Convert.ToInt64(r["CardType"])));

            // two cashless tenders of the payment's card type are one too many
            WriteTenders(new Tender { Type = TenderType.Cashless, CardType = CayanCardType.Mastercard }, new Tender { Type = TenderType.Cashless, CardType = CayanCardType.Mastercard });
            Assert.Throws<InvalidOperationException>(() => PosHost.Bind(new UpdateRMHTenderCardTypeActivity(), pos).Execute());
        }
        finally
        {
            // Runs even when an assertion fails, so the test tenders never stay in the shared
            // configuration file.
            if (saved != null) File.WriteAllText(ConfigurationFile.FilePath, saved); else File.Delete(ConfigurationFile.FilePath);
        }
    }

    /// <summary>
    /// Adding to the repository writes nothing until CommitChanges, which gives the buttons IDs 1
    /// and 2 in the order added. Caption changes, whether to an entity returned by FindKey or to
    /// one added earlier, stay unsaved (both still DBNull) until the context provider's
    /// CommitChanges. After that commit the captions read "added" and "found" in ID order. FindKey
    /// gives null for the missing key 3.
    /// </summary>
    [Fact]
    public void DataLayer_SavesAddedAndChangedEntitiesOnCommitOnly()
    {
        var buttons = new CustomButtonsRepository();
        var first = buttons.GenerateNew();
        var second = buttons.GenerateNew();
        first.Command = "A";
        second.Command = "B";
        buttons.Add(first);
        buttons.Add(second);
        Assert.Empty(Rows("CustomButtons"));

        buttons.CommitChanges();
        Assert.Equal(new[] { 1, 2 }, new[] { first.ID, second.ID });

        var found = buttons.FindKey(2);
        found.Caption = "found";
        first.Caption = "added";
        Assert.Null(buttons.FindKey(3));
        Assert.Equal(new object[] { DBNull.Value, DBNull.Value }, Rows("CustomButtons").Select(r => r["Caption"]));

        LordeNixContextProvider.Instance.CommitChanges();
        Assert.Equal(new object[] { "added", "found" }, Rows("CustomButtons").Select(r => r["Caption"]));
        Assert.Equal("B", Assert.Single(buttons.Find(b => b.Caption == "found")).Command);
    }

    /// <summary>
    /// Json.NET's reader also accepts the single-quoted names and strings that these tests' JSON
    /// uses.
    /// </summary>
    private static T Reply<T>(string json) => JsonConvert.DeserializeObject<T>(json);

    /// <summary>
    /// The ReadManual reply supplies the account number and token (the authorization has neither),
    /// last four "1111", and expiry "1228" split into "12" and "28". ResponseCode "00" and
    /// ResponseText "Success" also come from it. The authorization's respcode "05" shows as
    /// ErrorCode 5, its resptext as ErrorMessage, and its amount as 23.50.
    /// </summary>
    [Fact]
    public void TenderReply_ReadsAKeyedCardAndItsAuthorization()
    {
        var reply = new AuthorizationTenderResponse
        {
            ReadManualResponse = Reply<ReadManualResponse>("{'token':'9418594164541111','expiry':'1228','respcode':'00','resptext':'Success'}"),
            ReadManualResponseIsDefined = true,
            AuthorizationResponse = Reply<AuthorizationResponse>("{'respstat':'A','respcode':'05','resptext':'Approval','amount':'23.50','authcode':'PPS1','retref':'343005123105'}"),
            AuthorizationResponseIsDefined = true,
        };

        Assert.True(reply.IsApproved);
        Assert.Equal(23.50m, reply.ApprovedAmount);
        Assert.Equal(new[] { "9418594164541111", "9418594164541111", "1111", "12", "28" }, new[] { reply.AccountNumber, reply.Token, reply.AccountLastFour, reply.ExpiryMonth, reply.ExpiryYear });
        Assert.Equal(new[] { "00", "Success", "PPS1", "343005123105", "Approval" }, new[] { reply.ResponseCode, reply.ResponseText, reply.AuthorizationCode, reply.RetrievalReferenceNumber, reply.ErrorMessage });
        Assert.Equal(5, reply.ErrorCode);
    }

    [Fact]
    public void TenderReply_TakesTheFirstFlaggedCardReply_ThenTheGatewaysValues()
    {
        var reply = new AuthorizationTenderResponse
        {
            AuthCardResponse = Reply<AuthCardResponse>("{'token':'9999000022222222','emvTagData':'tags'}"),
            AuthCardResponseIsDefined = true,
            ReadCardResponse = Reply<ReadCardResponse>("{'token':'9999000033333333'}"),
            ReadCardResponseIsDefined = true,
        };
        // With both card replies flagged, last four "2222" comes from the AuthCard token rather
        // than ReadCard's 3333, and EmvData from its emvTagData. With no authorization reply,
        // AuthorizationCode is empty, not null.
        Assert.Equal(new[] { "2222", "tags", "" }, new[] { reply.AccountLastFour, reply.EmvData, reply.AuthorizationCode });

        // a card reply without a token: the authorization's and the inquire's values stand in
        reply.AuthCardResponseIsDefined = false;
        reply.ReadCardResponse.Token = null;
        reply.AuthorizationResponse = Reply<AuthorizationResponse>("{'respstat':'a','amount':'5.00','account':'4111111111111111','token':'9411000044444444'}");
        reply.InquireResponse = Reply<InquireResponse>("{'lastfour':'5555'}");
        // These are read from the authorization and inquire replies even though
        // AuthorizationResponseIsDefined is still false. The inquire's "5555" is taken over the
        // token's last four, "4444".
        Assert.Equal(new[] { "4111111111111111", "9411000044444444", "5555" }, new[] { reply.AccountNumber, reply.Token, reply.AccountLastFour });

        // not flagged: the authorization counts for nothing, and a status other than "A" is no approval
        Assert.False(reply.IsApproved);
        reply.AuthorizationResponseIsDefined = true;
        // Even once flagged, the lower-case "a" gives an ApprovedAmount of 0 despite "5.00", and
        // IsTenderCancelled is true.
        Assert.Equal((false, 0m, true), (reply.IsApproved, reply.ApprovedAmount, reply.IsTenderCancelled));
    }

    [Fact]
    public void TenderReply_WithoutRepliesIsEmpty_AndDebitIsKeptOnlyForAKeyedCard()
    {
        var reply = new AuthorizationTenderResponse();
        // With no replies at all, the string properties read as empty strings, not null, and
        // ErrorCode as 0.
        Assert.Equal(new[] { "", "", "", "" }, new[] { reply.AccountNumber, reply.Token, reply.Bin, reply.ResponseCode });
        Assert.Equal(0, reply.ErrorCode);

        reply.ReadCardResponse = new ReadCardResponse();
        reply.ReadCardResponseIsDefined = true;
        reply.IsDebit = true;
        // With only a ReadCard reply flagged, IsDebit set to true reads back false; with the
        // ReadManual reply flagged below, it stays true.
        Assert.False(reply.IsDebit);

        reply.ReadCardResponseIsDefined = false;
        reply.ReadManualResponse = new ReadManualResponse();
        reply.ReadManualResponseIsDefined = true;
        reply.IsDebit = true;
        Assert.True(reply.IsDebit);
    }
}
