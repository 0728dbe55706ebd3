-- Plain stand-in for the POS's store database: the tables and columns that the add-in's entities
-- map (VelraTec.Data.RMS), as an SQLite schema. The host hands its connection to the data layer.
CREATE TABLE [CustomButtons] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Caption] NVARCHAR(50),
    [Command] NVARCHAR(255),
    [Description] NVARCHAR(255)
);

CREATE TABLE [Item] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Description] NVARCHAR(30),
    [ReceiptText] NVARCHAR(30),
    [IsPrinted] BIT NOT NULL DEFAULT 0,
    [IsTax] BIT NOT NULL DEFAULT 0,
    [IsTaxable] BIT NOT NULL DEFAULT 0,
    [TaxGroupPeg] INT NOT NULL DEFAULT 0,
    [TaxGroupPeg2] INT NOT NULL DEFAULT 0,
    [TaxGroupPeg3] INT NOT NULL DEFAULT 0,
    [TaxGroupPeg4] INT NOT NULL DEFAULT 0,
    [TaxGroupPeg5] INT NOT NULL DEFAULT 0
);

CREATE TABLE [RestaurantItem] (
    [ItemID] INT PRIMARY KEY REFERENCES [Item] ([ID]),
    [ButtonColor] INT NOT NULL DEFAULT 0,
    [UseWeight] BIT NOT NULL DEFAULT 0
);

CREATE TABLE [Configuration] (
    [Key] NVARCHAR(255) PRIMARY KEY,
    [Value] NVARCHAR(255)
);

CREATE TABLE [Transaction] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [TransactionNumber] INT NOT NULL
);

CREATE TABLE [TenderEntry] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [PosNumber] INT NOT NULL,
    [TransactionNumber] INT NOT NULL,
    [CardType] INT NOT NULL DEFAULT 0
);

CREATE TABLE [VelraTecPayment] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [RegisterNumber] INT NOT NULL,
    [TransactionNumber] INT NOT NULL,
    [CardType] INT NOT NULL DEFAULT 0,
    [Authorization] DECIMAL(19, 4) NOT NULL DEFAULT 0,
    [BoltRefNumber] NVARCHAR(50),
    [PaymentStatus] INT NOT NULL DEFAULT 0,
    [TipPayment] DECIMAL(19, 4) NOT NULL DEFAULT 0
);
