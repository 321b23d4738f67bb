-- PhoenixSQL database (MariaDB), part 1: the tables of the legacy site database that
-- 001_ReadMDBFile copies (its table list, Program.cs:100) with the columns the suite's code reads.
-- Loaded by stubs/SqlServer/db.sh in file-name order into database PhoenixSQL; later files add
-- procedures (100_*.sql). SQL Server types map as: nvarchar/varchar -> VARCHAR, bit -> BOOLEAN
-- (comes back to SqlClient as bit), datetime -> DATETIME(3), rowversion -> TIMESTAMP(6).
-- Conventions for procedure writers are in Database/README.md.

CREATE TABLE Site (
    SiteId VARCHAR(3) NOT NULL PRIMARY KEY,
    Name VARCHAR(50) NULL,
    ShortName VARCHAR(20) NULL,
    System INT NULL,
    UpdateCardAfterPoll BOOLEAN NOT NULL DEFAULT 0,
    ClearTransAfterPoll BOOLEAN NOT NULL DEFAULT 0,
    TimeStamp TIMESTAMP(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6)
);

-- 001_ReadMDBFile/src/Program.cs:209-233; its column order is the one stp_GetSiteConnectInfo returns.
CREATE TABLE SiteConnectInfo (
    SiteId VARCHAR(3) NOT NULL,
    Baud VARCHAR(10) NOT NULL,
    Parity VARCHAR(25) NOT NULL,
    Length VARCHAR(2) NOT NULL,
    StopBits VARCHAR(4) NOT NULL,
    ipaddress VARCHAR(50) NULL,
    Port VARCHAR(10) NULL,
    modemname VARCHAR(50) NULL,
    SitePhone VARCHAR(30) NULL,
    PreDialStr VARCHAR(30) NULL,
    PostDialStr VARCHAR(30) NULL,
    LoginName VARCHAR(40) NULL,
    Password1 VARCHAR(40) NULL,
    Password2 VARCHAR(40) NULL,
    InactiveTimeout VARCHAR(2) NOT NULL,
    PDQLocation VARCHAR(96) NULL,
    comport VARCHAR(50) NULL,
    defaultConn VARCHAR(50) NULL,
    phoneport INT NULL,
    sno INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    ModemInitString VARCHAR(50) NULL DEFAULT '0',
    SubNetMask VARCHAR(25) NULL,
    DefaultGateWay VARCHAR(25) NULL,
    ChgTimeStamp TIMESTAMP(6) NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6)
);

CREATE TABLE SystemTypes (
    SysCode INT NOT NULL PRIMARY KEY,
    Description VARCHAR(50) NULL
);

CREATE TABLE GaugeTypes (
    GaugeType INT NOT NULL PRIMARY KEY,
    Description VARCHAR(50) NULL
);

CREATE TABLE SiteGauge (
    SiteId VARCHAR(3) NOT NULL PRIMARY KEY,
    ConnectMethod INT NULL,
    GaugeType INT NULL,
    Password VARCHAR(20) NULL,
    Baud VARCHAR(10) NULL,
    Parity VARCHAR(25) NULL,
    Length VARCHAR(2) NULL,
    StopBits VARCHAR(4) NULL,
    Port VARCHAR(10) NULL,
    comport VARCHAR(50) NULL,
    IPAddress VARCHAR(50) NULL,
    SitePhone VARCHAR(30) NULL,
    PreDialString VARCHAR(30) NULL,
    PostDialString VARCHAR(30) NULL,
    ATGModemInit VARCHAR(50) NULL
);

CREATE TABLE SiteTanks (
    sno INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    SiteId VARCHAR(3) NOT NULL,
    TankId VARCHAR(10) NOT NULL,
    Description VARCHAR(50) NULL,
    TType VARCHAR(10) NULL,
    ProdId INT NULL,
    PrimaryTankId VARCHAR(10) NULL,
    SecondaryTankId VARCHAR(10) NULL,
    PrimBlendPercentage DECIMAL(9,3) NULL,
    TimeStamp TIMESTAMP(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6)
);

CREATE TABLE SitePumps (
    SiteId VARCHAR(3) NOT NULL,
    Pump INT NOT NULL,
    TankId VARCHAR(10) NULL,
    ProdId INT NULL,
    PRIMARY KEY (SiteId, Pump)
);

CREATE TABLE SiteEmps (
    SiteId VARCHAR(3) NOT NULL,
    EmpId VARCHAR(20) NOT NULL,
    Name VARCHAR(50) NULL,
    PRIMARY KEY (SiteId, EmpId)
);

CREATE TABLE SitePollLog (
    Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    SiteID VARCHAR(3) NOT NULL,
    Date DATETIME(3) NOT NULL,
    NumRecords INT NULL,
    Successful INT NULL,
    UnSuccessful INT NULL,
    Duplicates INT NULL,
    Discarded INT NULL,
    ImportType VARCHAR(20) NULL,
    InventoryRecs INT NULL,
    DeliveryRecs INT NULL,
    DeliveryDups INT NULL
);

CREATE TABLE SiteTankDeliveries (
    Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    SiteId VARCHAR(3) NOT NULL,
    TankId VARCHAR(10) NOT NULL,
    StartTime DATETIME(3) NULL,
    DeliveryDate DATETIME(3) NOT NULL,
    DeliveryTime DATETIME(3) NULL,
    Delivered DOUBLE NULL,
    DeliveredNet DOUBLE NULL,
    DeliveredWater DOUBLE NULL,
    UserName VARCHAR(50) NULL,
    UseInRec BOOLEAN NOT NULL DEFAULT 1
);

CREATE TABLE SiteTankInventory (
    Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    SiteId VARCHAR(3) NOT NULL,
    TankId VARCHAR(10) NOT NULL,
    InventoryDate DATETIME(3) NOT NULL,
    InventoryTime DATETIME(3) NULL,
    InventoryGross DOUBLE NULL,
    InventoryNet DOUBLE NULL,
    Ullage DOUBLE NULL,
    ProductHeight DOUBLE NULL,
    WaterHeight DOUBLE NULL,
    Temperature DOUBLE NULL,
    WaterVolume DOUBLE NULL,
    UseInRec BOOLEAN NOT NULL DEFAULT 1,
    UserName VARCHAR(50) NULL
);

CREATE TABLE SiteReconciliation (
    Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    SiteId VARCHAR(3) NOT NULL,
    TankId VARCHAR(10) NOT NULL,
    Date DATETIME(3) NOT NULL,
    BookInventory DOUBLE NULL,
    GaugeInventory DOUBLE NULL,
    Variance DOUBLE NULL
);

CREATE TABLE Products (
    ProdId INT NOT NULL PRIMARY KEY,
    Description VARCHAR(50) NULL,
    Short VARCHAR(10) NULL,
    AffectsMPG BOOLEAN NOT NULL DEFAULT 0
);

CREATE TABLE Account (
    AcctNum VARCHAR(20) NOT NULL PRIMARY KEY,
    AcctName VARCHAR(50) NULL,
    SysActNum VARCHAR(20) NULL,
    Status VARCHAR(10) NULL,
    ContName VARCHAR(50) NULL,
    TimeStamp TIMESTAMP(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6)
);

CREATE TABLE CardType (
    Code VARCHAR(10) NOT NULL PRIMARY KEY,
    Description VARCHAR(50) NULL,
    Priority INT NULL
);

CREATE TABLE CardStatus (
    Code VARCHAR(10) NOT NULL PRIMARY KEY,
    Description VARCHAR(50) NULL
);

CREATE TABLE Card (
    CardNumber VARCHAR(20) NOT NULL PRIMARY KEY,
    AcctNum VARCHAR(20) NULL,
    Name VARCHAR(50) NULL,
    ShortName VARCHAR(20) NULL,
    CardType VARCHAR(10) NULL,
    CardStatus VARCHAR(10) NULL,
    Pin VARCHAR(10) NULL,
    ProdRestr VARCHAR(10) NULL,
    QtyRestr VARCHAR(10) NULL,
    Reason VARCHAR(10) NULL,
    Odometer INT NULL,
    ExpDate DATETIME(3) NULL,
    LastDate DATETIME(3) NULL,
    UpdateCard BOOLEAN NOT NULL DEFAULT 0,
    FuelZone VARCHAR(20) NULL,
    Notes VARCHAR(255) NULL,
    TimeStamp TIMESTAMP(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6)
);

CREATE TABLE AccountCard (
    AcctNum VARCHAR(20) NOT NULL,
    CardNumber VARCHAR(20) NOT NULL,
    PRIMARY KEY (AcctNum, CardNumber)
);

CREATE TABLE CardDefaults (
    Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    CardType VARCHAR(10) NULL,
    ProdRestr VARCHAR(10) NULL,
    QtyRestr VARCHAR(10) NULL,
    Reason VARCHAR(10) NULL
);

CREATE TABLE CardDeleted (
    CardNumber VARCHAR(20) NOT NULL,
    AcctNum VARCHAR(20) NULL,
    Name VARCHAR(50) NULL,
    DeletedOn DATETIME(3) NULL
);

CREATE TABLE ChipCodes (
    Code VARCHAR(10) NOT NULL PRIMARY KEY,
    Description VARCHAR(50) NULL
);

CREATE TABLE ODReason (
    Code VARCHAR(10) NOT NULL PRIMARY KEY,
    Description VARCHAR(50) NULL
);

CREATE TABLE ProdRestriction (
    ProdRestrictCode VARCHAR(10) NOT NULL PRIMARY KEY,
    Description VARCHAR(50) NULL
);

CREATE TABLE QtyRestriction (
    Code VARCHAR(10) NOT NULL PRIMARY KEY,
    Description VARCHAR(50) NULL
);

CREATE TABLE Reasonability (
    Code VARCHAR(10) NOT NULL PRIMARY KEY,
    Description VARCHAR(50) NULL
);

CREATE TABLE Prompts (
    PromptId INT NOT NULL PRIMARY KEY,
    PromptName VARCHAR(50) NULL,
    PromptType VARCHAR(10) NULL,
    PromptLength INT NULL
);

CREATE TABLE CannedControl (
    Id INT NOT NULL PRIMARY KEY,
    Description VARCHAR(50) NULL
);

CREATE TABLE FuelProviders (
    FuelProvId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Name VARCHAR(50) NULL,
    Address1 VARCHAR(50) NULL,
    Address2 VARCHAR(50) NULL,
    City VARCHAR(50) NULL,
    State VARCHAR(20) NULL,
    ZipCode VARCHAR(10) NULL,
    Country VARCHAR(50) NULL,
    ContactName VARCHAR(50) NULL,
    Email VARCHAR(100) NULL,
    Prod1 VARCHAR(20) NULL,
    Prod2 VARCHAR(20) NULL,
    Prod3 VARCHAR(20) NULL,
    Prod4 VARCHAR(20) NULL,
    Prod5 VARCHAR(20) NULL,
    Fax VARCHAR(20) NULL,
    Phone1 VARCHAR(20) NULL,
    Phone2 VARCHAR(20) NULL,
    Memo VARCHAR(255) NULL
);

CREATE TABLE SystemSettings (
    Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    CompanyName VARCHAR(50) NULL,
    FromAdds VARCHAR(100) NULL,
    UOM VARCHAR(10) NULL,
    Distance VARCHAR(10) NULL,
    TimeStamp TIMESTAMP(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6)
);

CREATE TABLE Userstrings (
    Id INT NOT NULL PRIMARY KEY,
    Title VARCHAR(50) NULL
);

CREATE TABLE Terminations (
    Code VARCHAR(10) NOT NULL PRIMARY KEY,
    Description VARCHAR(50) NULL
);

CREATE TABLE Transactions (
    Id BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    SiteId VARCHAR(3) NOT NULL,
    TransNum INT NOT NULL,
    SeqNum INT NULL,
    Date DATETIME(3) NULL,
    Time VARCHAR(10) NULL,
    Card1 VARCHAR(20) NULL,
    Card2 VARCHAR(20) NULL,
    AcctNum VARCHAR(20) NULL,
    Pump INT NULL,
    ProdId INT NULL,
    Odometer INT NULL,
    MiscKB VARCHAR(20) NULL,
    PPG DECIMAL(10,4) NULL,
    Qty DECIMAL(12,3) NULL,
    TransTotal DECIMAL(12,2) NULL,
    BadOD BOOLEAN NOT NULL DEFAULT 0,
    Receipt BOOLEAN NOT NULL DEFAULT 0,
    ManualEntry BOOLEAN NOT NULL DEFAULT 0,
    TermCode VARCHAR(10) NULL,
    TimeStamp TIMESTAMP(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6)
);

CREATE TABLE TransIncomplete LIKE Transactions;
CREATE TABLE TransProcessed LIKE Transactions;
