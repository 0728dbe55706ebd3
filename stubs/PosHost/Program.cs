// Plain stand-in for the host POS's part: it opens the stand-in store database, binds each
// activity's [Bind] properties to the add-in's repositories and the transaction, runs the
// activities and prints what they changed.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Reflection;
using Mono.Data.Sqlite;
using Newtonsoft.Json;
using RetailHero.POS.Core.Shared.Contracts.Models;
using VelraTec.Activities.Configuration;
using VelraTec.Activities.DataInteraction;
using VelraTec.Activities.Support;
using VelraTec.Activities.Support.DTO.Eft.Bolt.Response;
using VelraTec.Activities.Support.DTO.Eft.CardConnect.Response;
using VelraTec.Data.Enums;
using VelraTec.Data.RMS;
using VelraTec.Data.RMS.Models;
using VelraTec.Data.RMS.Repositories;

public static class PosHost
{
    /// <summary>
    /// Opens (creating it from schema.sql when new) the SQLite store database and makes it the
    /// data layer's connection.
    /// </summary>
    public static DbConnection OpenDatabase(string path)
    {
        var isNew = !File.Exists(path);
        var connection = new SqliteConnection("Data Source=" + path);
        connection.Open();
        if (isNew)
            Execute(connection, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql")));
        LordeNixContextProvider.Instance = new LordeNixContextProvider(connection);
        return connection;
    }

    /// <summary>
    /// What the POS hands to a [Bind] property, by its bind type.
    /// </summary>
    public static Dictionary<Type, object> Services(ITransaction transaction)
    {
        return new Dictionary<Type, object>
        {
            [typeof(ITransaction)] = transaction,
            [typeof(ICustomButtonsRepository)] = new CustomButtonsRepository(),
            [typeof(IItemRepository)] = new ItemRepository(),
            [typeof(IConfigurationRepository)] = new ConfigurationRepository(),
            [typeof(ITenderEntryRepository)] = new TenderEntryRepository(),
            [typeof(ITransactionRepository)] = new TransactionRepository(),
            [typeof(ICayanPayPaymentRepository)] = new CayanPayPaymentRepository(),
        };
    }

    public static T Bind<T>(T activity, Dictionary<Type, object> services)
    {
        foreach (var property in typeof(T).GetProperties())
        {
            var bind = property.GetCustomAttribute<BindAttribute>();
            if (bind != null && services.TryGetValue(bind.BindToType, out var service))
                property.SetValue(activity, service);
        }
        return activity;
    }

    public static void Main(string[] args)
    {
        var path = args.Length > 0 ? args[0] : "pos.db";
        File.Delete(path);
        var db = OpenDatabase(path);

        // The POS's own rows: a sale of register 1 paid by card through the add-in.
        var transaction = new Transaction { Number = 1001, RegisterNumber = 1 };
        transaction.Payments.Add(new Payment { Result = { AuthorizedAmount = 23.50m, PayAmount = 3.50m } });
        var pos = Services(transaction);
        ((ITransactionRepository)pos[typeof(ITransactionRepository)]).Add(new TransactionEntity { TransactionNumber = 1001 });
        ((ITenderEntryRepository)pos[typeof(ITenderEntryRepository)]).Add(new TenderEntryEntity { PosNumber = 1, TransactionNumber = 1001 });
        ((ICayanPayPaymentRepository)pos[typeof(ICayanPayPaymentRepository)]).Add(new VelraTecPaymentEntity { RegisterNumber = 1, TransactionNumber = 1001, CardType = CayanCardType.Visa, Authorization = 20.00m, BoltRefNumber = "pending" });
        LordeNixContextProvider.Instance.CommitChanges();
        Console.WriteLine("Store database: " + Path.GetFullPath(path));

        Run("Create custom button", () => Bind(new CreateCustomButtonActivity { Caption = " Tip ", Command = " TIP ", Description = "Add a tip" }, pos).Execute());
        Show(db, "CustomButtons");
        Run("Create custom button with a null caption", () => Bind(new CreateCustomButtonActivity { Caption = null, Command = "X" }, pos).Execute());
        Show(db, "CustomButtons");
        Run("Update custom button caption", () => Bind(new UpdateCustomButtonCaptionActivity { Command = "TIP", NewCaption = "Add Tip" }, pos).Execute());
        Show(db, "CustomButtons");
        Run("Update caption of an unknown command", () => Bind(new UpdateCustomButtonCaptionActivity { Command = "NONE", NewCaption = "x" }, pos).Execute());
        Run("Create tip item", () => Bind(new CreateTipItemActivity(), pos).Execute());
        Show(db, "Item");
        Show(db, "RestaurantItem");
        Run("Set ShareOPOS option (true)", () => Console.WriteLine("  returned " + Bind(new SetRmsShareOposOptionActivity { ShareOposOption = true }, pos).Execute()));
        Show(db, "Configuration");
        Run("Set ShareOPOS option (false)", () => Bind(new SetRmsShareOposOptionActivity { ShareOposOption = false }, pos).Execute());
        Show(db, "Configuration");
        Show(db, "VelraTecPayment");
        Run("Update tips payment", () => Bind(new UpdateTipsPaymentActivity(), pos).Execute());
        Show(db, "VelraTecPayment");
        Show(db, "TenderEntry");
        Run("Update RMH tender card type", () => Bind(new UpdateRMHTenderCardTypeActivity(), pos).Execute());
        Show(db, "TenderEntry");
        Run("Payment adjustment (its lookup)", () => Bind(new PaymentAdjustmentActivity { TransactionNumber = 1001 }, pos).Execute());
        Run("Read a tender's replies", () =>
        {
            var reply = new AuthorizationTenderResponse
            {
                ReadManualResponse = JsonConvert.DeserializeObject<ReadManualResponse>("{\"token\":\"9418594164541111\",\"expiry\":\"1228\",\"respcode\":\"00\",\"resptext\":\"Success\"}"),
                ReadManualResponseIsDefined = true,
                AuthorizationResponse = JsonConvert.DeserializeObject<AuthorizationResponse>("{\"respstat\":\"A\",\"respcode\":\"00\",\"resptext\":\"Approval\",\"amount\":\"23.50\",\"account\":\"9418594164541111\",\"token\":\"9418594164541111\",\"authcode\":\"PPS123\",\"retref\":\"343005123105\"}"),
                AuthorizationResponseIsDefined = true,
            };
            Console.WriteLine($"  approved={reply.IsApproved} amount={reply.ApprovedAmount} account={reply.AccountNumber} token={reply.Token} lastfour={reply.AccountLastFour} expiry={reply.ExpiryMonth}/{reply.ExpiryYear}");
            Console.WriteLine($"  authcode={reply.AuthorizationCode} retref={reply.RetrievalReferenceNumber} responsecode={reply.ResponseCode} responsetext={reply.ResponseText} errorcode={reply.ErrorCode}");
        });
        db.Close();
    }

    private static void Run(string job, Action action)
    {
        Console.WriteLine("== " + job);
        try
        {
            action();
            Console.WriteLine("  done");
        }
        catch (Exception e)
        {
            Console.WriteLine($"  failed: {e.GetType().Name}: {e.Message}");
        }
    }

    private static void Show(DbConnection db, string table)
    {
        using (var command = db.CreateCommand())
        {
            command.CommandText = $"SELECT * FROM [{table}]";
            using (var reader = command.ExecuteReader())
                while (reader.Read())
                    Console.WriteLine($"  [{table}] " + string.Join(", ", Enumerable.Range(0, reader.FieldCount).Select(i => reader.GetName(i) + "=" + reader.GetValue(i))));
        }
    }

    private static void Execute(DbConnection db, string sql)
    {
        using (var command = db.CreateCommand())
        {
            command.CommandText = sql;
            command.ExecuteNonQuery();
        }
    }
}
