-- PhoenixSQL database (MariaDB): the desktop application's FSC Transactions screens as
-- PhoenixNextGen.PhoenixCore calls them (Transactions.Transactions.cs, Site.Transactions.cs,
-- ImportExport.Transactions.cs, Cards.Transactions.cs): the transaction list and form, the poll
-- status, deleted transactions and their restore, the export layouts and the reprice of
-- transactions. A COMPLETE transaction (its card is known) is in Transactions, an INCOMPLETE one in
-- TransIncomplete; a manual one (ManualEntry) is shown as "M" + its number, three digits at least.
-- The export itself is the engine's stp_GetDataToExport (240_engine_reports.sql). Written from
-- their callers. Re-runnable; needs fn_AppDateTime (330_app_scheduler.sql).

-- What the transaction form stores beyond the engine's columns.
ALTER TABLE Transactions
    ADD COLUMN IF NOT EXISTS Reason VARCHAR(50) NULL,
    ADD COLUMN IF NOT EXISTS DontIncludeInRec BOOLEAN NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS DrvrName VARCHAR(50) NULL,
    ADD COLUMN IF NOT EXISTS VehcName VARCHAR(50) NULL,
    ADD COLUMN IF NOT EXISTS ImportDate DATETIME(3) NULL DEFAULT CURRENT_TIMESTAMP(3);
ALTER TABLE TransIncomplete
    ADD COLUMN IF NOT EXISTS Reason VARCHAR(50) NULL,
    ADD COLUMN IF NOT EXISTS DontIncludeInRec BOOLEAN NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS DrvrName VARCHAR(50) NULL,
    ADD COLUMN IF NOT EXISTS VehcName VARCHAR(50) NULL,
    ADD COLUMN IF NOT EXISTS ImportDate DATETIME(3) NULL DEFAULT CURRENT_TIMESTAMP(3),
    ADD COLUMN IF NOT EXISTS NetworkTrans BOOLEAN NOT NULL DEFAULT 0;

-- Deleted transactions, kept to be restored to where they came from (TransType).
CREATE TABLE IF NOT EXISTS TransDeleted (
    Id BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    TransType VARCHAR(10) NOT NULL,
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
    NetworkTrans BOOLEAN NOT NULL DEFAULT 0,
    Reason VARCHAR(50) NULL,
    DontIncludeInRec BOOLEAN NOT NULL DEFAULT 0,
    DrvrName VARCHAR(50) NULL,
    VehcName VARCHAR(50) NULL,
    DeletedOn DATETIME(3) NOT NULL,
    DeletedBy VARCHAR(30) NULL
);

-- The answers to a site controller's user prompts given with a transaction (the user prompts
-- window): PromptNo 1 to 9, Entry as the controller gives it (two-digit prompt code + answer).
CREATE TABLE IF NOT EXISTS TransPrompts (
    SiteId VARCHAR(3) NOT NULL,
    TransNum INT NOT NULL,
    Date DATE NOT NULL,
    PromptNo INT NOT NULL,
    Prompt VARCHAR(50) NULL,
    Entry VARCHAR(50) NULL,
    PRIMARY KEY (SiteId, TransNum, Date, PromptNo)
);

-- Export layouts: the default ones (the writers of the export screen pick theirs by ID) and the
-- custom ones of the Custom Export window, whose columns are in ExportLayoutColumn.
CREATE TABLE IF NOT EXISTS ExportLayout (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    FileName VARCHAR(50) NOT NULL UNIQUE,
    FileType VARCHAR(10) NOT NULL,
    Format VARCHAR(10) NULL,
    Delimiter VARCHAR(5) NULL,
    DecimalCount VARCHAR(2) NULL,
    PrintName BOOLEAN NOT NULL DEFAULT 1,
    UserName VARCHAR(30) NULL
) AUTO_INCREMENT = 100;
INSERT IGNORE INTO ExportLayout (ID, FileName, FileType, Format) VALUES
    (1, 'CSV File', 'Default', 'CSV'),
    (2, 'Excel File', 'Default', 'EXCEL'),
    (3, 'XML File', 'Default', 'XML'),
    (6, 'K3000/FSC Text File', 'Default', 'TEXT'),
    (10, 'CSV File (Columns)', 'Default', 'CSV');

CREATE TABLE IF NOT EXISTS ExportLayoutColumn (
    LayoutId INT NOT NULL,
    Position INT NOT NULL,
    Name VARCHAR(30) NOT NULL,
    PrintName VARCHAR(50) NULL,
    ColumnWidth VARCHAR(5) NULL,
    ColumnPrecision VARCHAR(5) NULL,
    PRIMARY KEY (LayoutId, Position)
);

-- The transaction columns a custom layout can hold: the names stp_GetDataToExport serves.
CREATE TABLE IF NOT EXISTS ExportColumns (
    Name VARCHAR(30) NOT NULL PRIMARY KEY,
    DataType VARCHAR(10) NOT NULL,
    Position INT NOT NULL
);
INSERT IGNORE INTO ExportColumns (Name, DataType, Position) VALUES
    ('Date', 'Date', 1), ('Time', 'Text', 2), ('SiteId', 'Text', 3), ('TransNum', 'Number', 4), ('SeqNum', 'Number', 5),
    ('Pump', 'Number', 6), ('ProdId', 'Number', 7), ('Card1', 'Text', 8), ('Card2', 'Text', 9), ('AcctNum', 'Text', 10),
    ('AcctName', 'Text', 11), ('DrvrName', 'Text', 12), ('VehcName', 'Text', 13), ('Odometer', 'Number', 14),
    ('MiscKB', 'Text', 15), ('PPG', 'Number', 16), ('Qty', 'Number', 17), ('TransTotal', 'Number', 18), ('DtConv', 'Text', 19),
    ('Receipt', 'Text', 20), ('ManualEntry', 'Text', 21), ('NetworkTrans', 'Text', 22), ('TermCode', 'Text', 23), ('MPG', 'Number', 24);

DELIMITER //

-- A transaction number as the screens show it ("M007" for a manual one) back to its number.
DROP FUNCTION IF EXISTS fn_TransNumber //
CREATE FUNCTION fn_TransNumber(vTransNo VARCHAR(20)) RETURNS INT DETERMINISTIC
RETURN CAST(NULLIF(REPLACE(UPPER(TRIM(IFNULL(vTransNo, ''))), 'M', ''), '') AS UNSIGNED) //

-- Transactions.GetSitesAccount: the sites and the accounts.
DROP PROCEDURE IF EXISTS stp_GetSitesAccount //
CREATE PROCEDURE stp_GetSitesAccount(IN vGroupId VARCHAR(10))
BEGIN
    SELECT SiteId, IFNULL(ShortName, SiteId) AS ShortName, IFNULL(Name, '') AS SiteName FROM Site ORDER BY SiteId;
    SELECT AcctNum FROM Account ORDER BY AcctNum;
END //

-- The complete and incomplete transactions together, as the lists show them.
DROP PROCEDURE IF EXISTS stp_FillTransList //
CREATE PROCEDURE stp_FillTransList()
BEGIN
    DROP TEMPORARY TABLE IF EXISTS tmpTransList;
    CREATE TEMPORARY TABLE tmpTransList AS
    SELECT 'COMPLETE' AS TransactionType, t.SiteId, t.TransNum, t.ManualEntry, t.Date, t.Time, t.AcctNum, t.Card1, t.Card2, t.Pump,
           t.Qty, t.PPG, t.TransTotal, t.Odometer, t.VehcName, t.NetworkTrans, t.BadOD, t.ImportDate
    FROM Transactions t
    UNION ALL
    SELECT 'INCOMPLETE', t.SiteId, t.TransNum, t.ManualEntry, t.Date, t.Time, t.AcctNum, t.Card1, t.Card2, t.Pump,
           t.Qty, t.PPG, t.TransTotal, t.Odometer, t.VehcName, t.NetworkTrans, t.BadOD, t.ImportDate
    FROM TransIncomplete t;
END //

-- Transactions.GetTransactionData: one page of the transactions of a site (short name or ID) and
-- an account ('ALL': any), dated from vStartDate to vEndDate, of the kind vViewBy (All, Bad
-- Odometer, Incomplete, Network, Complete). Column 5 is the driver or single card, column 13
-- whether it is a network transaction.
DROP PROCEDURE IF EXISTS stp_GetTransactionData //
CREATE PROCEDURE stp_GetTransactionData(IN iPageIndex INT, IN iPageSize INT, IN vSiteId VARCHAR(30), IN vAcctNum VARCHAR(20),
    IN vStartDate VARCHAR(30), IN vEndDate VARCHAR(30), IN vViewBy VARCHAR(20), IN vSortColumn VARCHAR(30), IN vSortOrder VARCHAR(4),
    IN vByCard VARCHAR(5), OUT iTotalRecords INT)
BEGIN
    DECLARE dStart DATETIME(3) DEFAULT fn_AppDateTime(vStartDate);
    DECLARE dEnd DATETIME(3) DEFAULT fn_AppDateTime(vEndDate);
    DECLARE iOffset INT DEFAULT GREATEST(IFNULL(iPageIndex, 0), 0) * GREATEST(IFNULL(iPageSize, 100), 1);
    CALL stp_FillTransList();
    DROP TEMPORARY TABLE IF EXISTS tmpTransPage;
    CREATE TEMPORARY TABLE tmpTransPage AS
    SELECT l.* FROM tmpTransList l LEFT JOIN Site s ON s.SiteId = l.SiteId
    WHERE (IFNULL(vSiteId, 'ALL') IN ('ALL', '') OR l.SiteId = vSiteId OR s.ShortName = vSiteId)
      AND (IFNULL(vAcctNum, 'ALL') IN ('ALL', '') OR l.AcctNum = vAcctNum)
      AND (dStart IS NULL OR l.Date >= DATE(dStart))
      AND (dEnd IS NULL OR l.Date < DATE_ADD(DATE(dEnd), INTERVAL 1 DAY))
      AND CASE vViewBy WHEN 'Bad Odometer' THEN l.BadOD WHEN 'Incomplete' THEN l.TransactionType = 'INCOMPLETE'
                       WHEN 'Network' THEN l.NetworkTrans WHEN 'Complete' THEN l.TransactionType = 'COMPLETE' ELSE TRUE END;
    SELECT COUNT(*) INTO iTotalRecords FROM tmpTransPage;
    SELECT SiteId AS `Site ID`, IF(ManualEntry, CONCAT('M', LPAD(TransNum, 3, '0')), CAST(TransNum AS CHAR)) AS `Transaction#`,
           DATE_FORMAT(Date, '%m/%d/%Y') AS Date, IFNULL(Time, '') AS Time, IFNULL(AcctNum, '') AS `Account ID`,
           IFNULL(Card1, '') AS `Driver/Single Card`, IFNULL(Card2, '') AS `Vehicle Card`, LPAD(IFNULL(Pump, ''), 3, '0') AS `Pump #`,
           Qty AS Quantity, PPG AS `Unit Price`, TransTotal AS Total, IFNULL(Odometer, '') AS Odometer, IFNULL(VehcName, '') AS Vehicle,
           IF(NetworkTrans, 'True', 'False') AS `Network Trans`, IFNULL(DATE_FORMAT(ImportDate, '%m/%d/%Y'), '') AS ImportDate,
           TransactionType, CONCAT(DATE_FORMAT(Date, '%m/%d/%Y'), ' ', IFNULL(Time, '')) AS DateTime,
           IFNULL(DATE_FORMAT(fn_AppDateTime(CONCAT(DATE_FORMAT(Date, '%m/%d/%Y'), ' ', Time)), '%H:%i'), '') AS Time24hr
    FROM tmpTransPage
    ORDER BY CASE WHEN vSortOrder = 'Desc' THEN NULL ELSE SiteId END, CASE WHEN vSortOrder = 'Desc' THEN SiteId END DESC, Date, TransNum
    LIMIT iOffset, iPageSize;
    DROP TEMPORARY TABLE tmpTransPage;
    DROP TEMPORARY TABLE tmpTransList;
END //

-- Transactions.LoadProd150: whether product IDs run to 150 ('True') or to 32.
DROP PROCEDURE IF EXISTS stp_LoadProd150 //
CREATE PROCEDURE stp_LoadProd150()
BEGIN
    SELECT IF(IFNULL((SELECT Prod150 FROM SystemSettings ORDER BY Id LIMIT 1), 0), 'True', 'False') AS Prod150;
END //

-- Transactions.GetSiteAndCardDetails: a transaction (vTransactionType COMPLETE or INCOMPLETE; site,
-- number, date and time as the list shows them) in table 3, the titles in 4, the prompt answers
-- in 5 to 13, the network and messages in 14, the site's FSC type in 15, UOM in 16. Tables 0 to 2
-- are empty. Site "0" gives only the titles and UOM.
DROP PROCEDURE IF EXISTS stp_GetSiteAndCardDetails //
CREATE PROCEDURE stp_GetSiteAndCardDetails(IN vTransactionType VARCHAR(10), IN vSiteId VARCHAR(20), IN vTransNo VARCHAR(20),
    IN vDate VARCHAR(30), IN vTime VARCHAR(20))
BEGIN
    DECLARE iTransNum INT DEFAULT fn_TransNumber(vTransNo);
    DECLARE dDate DATE DEFAULT DATE(fn_AppDateTime(vDate));
    DECLARE k INT DEFAULT 1;
    DROP TEMPORARY TABLE IF EXISTS tmpTransDetail;
    CREATE TEMPORARY TABLE tmpTransDetail AS
    SELECT t.TransNum, t.ManualEntry, t.Date, t.Time, t.SiteId, t.Reason, t.Card1, t.Card2, t.AcctNum, t.SeqNum, t.MiscKB, t.Pump,
           t.Odometer, t.ProdId, t.TermCode, t.TimeStamp, t.BadOD, t.Receipt, t.DontIncludeInRec, t.PPG, t.Qty, t.TransTotal,
           t.DrvrName, t.VehcName, t.NetworkTrans
    FROM Transactions t
    WHERE vTransactionType <> 'INCOMPLETE' AND t.SiteId = vSiteId AND t.TransNum = iTransNum AND DATE(t.Date) = dDate
      AND IFNULL(t.Time, '') = IFNULL(vTime, '')
    UNION ALL
    SELECT t.TransNum, t.ManualEntry, t.Date, t.Time, t.SiteId, t.Reason, t.Card1, t.Card2, t.AcctNum, t.SeqNum, t.MiscKB, t.Pump,
           t.Odometer, t.ProdId, t.TermCode, t.TimeStamp, t.BadOD, t.Receipt, t.DontIncludeInRec, t.PPG, t.Qty, t.TransTotal,
           t.DrvrName, t.VehcName, t.NetworkTrans
    FROM TransIncomplete t
    WHERE vTransactionType = 'INCOMPLETE' AND t.SiteId = vSiteId AND t.TransNum = iTransNum AND DATE(t.Date) = dDate
      AND IFNULL(t.Time, '') = IFNULL(vTime, '');

    SELECT 1 AS Unused FROM DUAL WHERE FALSE;
    SELECT 1 AS Unused FROM DUAL WHERE FALSE;
    SELECT 1 AS Unused FROM DUAL WHERE FALSE;
    SELECT IF(d.ManualEntry, CONCAT('M', LPAD(d.TransNum, 3, '0')), CAST(d.TransNum AS CHAR)) AS TransNum,
           DATE_FORMAT(d.Date, '%m/%d/%Y') AS Date, IFNULL(d.Time, '') AS Time, IF(d.ManualEntry, 'True', 'False') AS ManualEntry,
           d.SiteId, IFNULL(d.Reason, '') AS Reason, IFNULL(d.Card1, '') AS Card1, IFNULL(d.Card2, '') AS Card2,
           IFNULL(a.AcctName, '') AS AcctName, IFNULL(d.AcctNum, '') AS AcctNum, IFNULL(d.SeqNum, '') AS SeqNum,
           IFNULL(d.MiscKB, '') AS MiscKB, LPAD(IFNULL(d.Pump, ''), 3, '0') AS Pump, IFNULL(d.Odometer, '') AS Odometer,
           IFNULL(d.ProdId, '') AS ProdId, IFNULL(d.TermCode, '') AS TermCode,
           DATE_FORMAT(d.TimeStamp, '%Y-%m-%d %H:%i:%s.%f') AS TimeStamp, IF(d.BadOD, 'True', 'False') AS BadOD,
           IF(d.Receipt, 'True', 'False') AS Receipt, IF(d.DontIncludeInRec, 'True', 'False') AS DontIncludeInRec,
           CAST(d.PPG AS CHAR) AS PPG, CAST(d.Qty AS CHAR) AS Qty, CAST(d.TransTotal AS CHAR) AS TransTotal,
           IFNULL(d.DrvrName, '') AS DrvrName, IFNULL(d.VehcName, '') AS VehcName
    FROM tmpTransDetail d LEFT JOIN Account a ON a.AcctNum = d.AcctNum;
    SELECT IFNULL(Crd1Title, 'Card 1') AS Crd1Title, IFNULL(Crd2Title, 'Card 2') AS Crd2Title,
           IFNULL(TranCrd1Short, 'Card 1') AS TranCrd1Short, IFNULL(TranCrd2Short, 'Card 2') AS TranCrd2Short,
           IFNULL(MiscKBTitle, 'Misc') AS MiscKBTitle
    FROM SystemSettings ORDER BY Id LIMIT 1;
    WHILE k <= 9 DO
        SELECT IFNULL(p.Prompt, IFNULL(n.PromptName, CONCAT('Entry ', p.PromptNo))) AS Prompt, p.Entry
        FROM TransPrompts p LEFT JOIN Prompts n ON n.PromptId = p.PromptNo
        WHERE p.SiteId = vSiteId AND p.TransNum = iTransNum AND p.Date = dDate AND p.PromptNo = k;
        SET k = k + 1;
    END WHILE;
    SELECT IF(d.NetworkTrans, 'Network', '') AS Network, IFNULL(v.Notes, '') AS VehicleMessage, IFNULL(c.Notes, '') AS CardMessage
    FROM tmpTransDetail d LEFT JOIN Card c ON c.CardNumber = d.Card1 LEFT JOIN Card v ON v.CardNumber = d.Card2;
    SELECT CAST(IFNULL(System, 0) AS CHAR) AS FSCType FROM Site WHERE SiteId = vSiteId;
    SELECT IFNULL(UOM, 'True') AS UOM FROM SystemSettings ORDER BY Id LIMIT 1;
    DROP TEMPORARY TABLE tmpTransDetail;
END //

-- Transactions.GetCardsForSite: driver and single cards, vehicle cards (Name as "card-name", the
-- form keeps what follows the first '-'), the next manual number and the site's FSC type.
DROP PROCEDURE IF EXISTS stp_GetCardsForSite //
CREATE PROCEDURE stp_GetCardsForSite(IN vSiteId VARCHAR(20))
BEGIN
    SELECT CardNumber AS DriverCard, CONCAT(CardNumber, '-', IFNULL(Name, '')) AS Name FROM Card WHERE CardType IN ('S', 'D') ORDER BY CardNumber;
    SELECT CardNumber AS VechicleCard, CONCAT(CardNumber, '-', IFNULL(Name, '')) AS Name FROM Card WHERE CardType = 'V' ORDER BY CardNumber;
    SELECT IFNULL(MAX(TransNum), 0) + 1 AS NextManualNumber FROM Transactions WHERE SiteId = vSiteId AND ManualEntry;
    SELECT CAST(IFNULL(System, 0) AS CHAR) AS FSCType FROM Site WHERE SiteId = vSiteId;
END //

-- Transactions.GetAccountIdAndName: a card's account and card type.
DROP PROCEDURE IF EXISTS stp_GetAccountIdAndName //
CREATE PROCEDURE stp_GetAccountIdAndName(IN vCardNumber VARCHAR(20))
BEGIN
    SELECT IFNULL(c.AcctNum, '') AS AcctNum, IFNULL(a.AcctName, '') AS AcctName, IFNULL(c.CardType, '') AS CardType
    FROM Card c LEFT JOIN Account a ON a.AcctNum = c.AcctNum WHERE c.CardNumber = vCardNumber;
END //

-- Transactions.SaveTransactions: the transaction form's 34 values (TransactionsViewModel
-- .InsertFscTransInfo): 0 the type it was read as, 1 and 2 its site and number, 4 site, 5 number,
-- 6 account, 8 driver or single card, 9 vehicle card, 10 sequence, 11 misc keyboard, 12 pump and
-- hose, 13 odometer, 14 time, 15 date, 16 product, 17 price, 18 quantity, 19 total, 20 driver,
-- 21 vehicle, 22 terminal code, 23 receipt, 24 not in the reconciliation, 29 user, 30 time stamp
-- read, 31 Insert|Update, 32 bad odometer. An incomplete transaction saved with its card becomes a
-- complete one. Result: the new time stamp, '-555' changed since read, '-777' gone, '-222' the
-- site has a transaction of that number on that day.
DROP PROCEDURE IF EXISTS stp_SaveTransactions //
CREATE PROCEDURE stp_SaveTransactions(IN vValue0 VARCHAR(20), IN vValue1 VARCHAR(20), IN vValue2 VARCHAR(20), IN vValue3 VARCHAR(20),
    IN vValue4 VARCHAR(20), IN vValue5 VARCHAR(20), IN vValue6 VARCHAR(20), IN vValue7 VARCHAR(50), IN vValue8 VARCHAR(20),
    IN vValue9 VARCHAR(20), IN vValue10 VARCHAR(20), IN vValue11 VARCHAR(20), IN vValue12 VARCHAR(10), IN vValue13 VARCHAR(20),
    IN vValue14 VARCHAR(20), IN vValue15 VARCHAR(30), IN vValue16 VARCHAR(10), IN vValue17 VARCHAR(20), IN vValue18 VARCHAR(20),
    IN vValue19 VARCHAR(20), IN vValue20 VARCHAR(50), IN vValue21 VARCHAR(50), IN vValue22 VARCHAR(10), IN vValue23 VARCHAR(10),
    IN vValue24 VARCHAR(10), IN vValue25 VARCHAR(20), IN vValue26 VARCHAR(20), IN vValue27 VARCHAR(20), IN vValue28 VARCHAR(20),
    IN vValue29 VARCHAR(30), IN vValue30 VARCHAR(50), IN vValue31 VARCHAR(10), IN vValue32 VARCHAR(10), IN vValue33 VARCHAR(10),
    OUT vResult VARCHAR(50))
proc: BEGIN
    DECLARE iTransNum INT DEFAULT fn_TransNumber(vValue5);
    DECLARE bManual BOOLEAN DEFAULT UPPER(LEFT(TRIM(IFNULL(vValue5, '')), 1)) = 'M';
    DECLARE dDate DATETIME(3) DEFAULT DATE(fn_AppDateTime(vValue15));
    DECLARE iOldId BIGINT DEFAULT NULL;
    DECLARE bOldIncomplete BOOLEAN DEFAULT IFNULL(vValue0, '') = 'INCOMPLETE';
    DECLARE dSaved DATETIME(6) DEFAULT NOW(6);

    IF iTransNum IS NULL OR dDate IS NULL THEN
        SET vResult = '-555'; LEAVE proc;
    END IF;
    IF vValue31 = 'Update' THEN
        IF bOldIncomplete THEN
            SELECT MIN(Id) INTO iOldId FROM TransIncomplete WHERE SiteId = vValue1 AND TransNum = fn_TransNumber(vValue2);
            IF iOldId IS NULL THEN SET vResult = '-777'; LEAVE proc; END IF;
            SELECT MIN(Id) INTO iOldId FROM TransIncomplete WHERE SiteId = vValue1 AND TransNum = fn_TransNumber(vValue2)
                AND DATE_FORMAT(TimeStamp, '%Y-%m-%d %H:%i:%s.%f') = vValue30;
        ELSE
            SELECT MIN(Id) INTO iOldId FROM Transactions WHERE SiteId = vValue1 AND TransNum = fn_TransNumber(vValue2);
            IF iOldId IS NULL THEN SET vResult = '-777'; LEAVE proc; END IF;
            SELECT MIN(Id) INTO iOldId FROM Transactions WHERE SiteId = vValue1 AND TransNum = fn_TransNumber(vValue2)
                AND DATE_FORMAT(TimeStamp, '%Y-%m-%d %H:%i:%s.%f') = vValue30;
        END IF;
        IF iOldId IS NULL THEN SET vResult = '-555'; LEAVE proc; END IF;
    END IF;
    IF EXISTS (SELECT 1 FROM Transactions WHERE SiteId = vValue4 AND TransNum = iTransNum AND DATE(Date) = dDate
               AND NOT (Id <=> IF(bOldIncomplete, NULL, iOldId))) THEN
        SET vResult = '-222'; LEAVE proc;
    END IF;

    IF vValue31 = 'Update' AND NOT bOldIncomplete THEN
        UPDATE Transactions SET SiteId = vValue4, TransNum = iTransNum, ManualEntry = bManual, AcctNum = NULLIF(vValue6, ''),
            Card1 = NULLIF(vValue8, ''), Card2 = NULLIF(vValue9, ''), SeqNum = CAST(NULLIF(vValue10, '') AS UNSIGNED),
            MiscKB = NULLIF(vValue11, ''), Pump = CAST(NULLIF(vValue12, '') AS UNSIGNED), Odometer = CAST(NULLIF(vValue13, '') AS UNSIGNED),
            Time = vValue14, Date = dDate, ProdId = CAST(NULLIF(vValue16, '') AS UNSIGNED), PPG = CAST(NULLIF(vValue17, '') AS DECIMAL(10,4)),
            Qty = CAST(NULLIF(vValue18, '') AS DECIMAL(12,3)), TransTotal = CAST(NULLIF(vValue19, '') AS DECIMAL(12,2)),
            DrvrName = NULLIF(vValue20, ''), VehcName = NULLIF(vValue21, ''), TermCode = NULLIF(vValue22, ''),
            Receipt = (vValue23 = 'True'), DontIncludeInRec = (vValue24 = 'True'), BadOD = (vValue32 = 'True'), TimeStamp = dSaved
        WHERE Id = iOldId;
    ELSE
        INSERT INTO Transactions (SiteId, TransNum, ManualEntry, AcctNum, Card1, Card2, SeqNum, MiscKB, Pump, Odometer, Time, Date,
            ProdId, PPG, Qty, TransTotal, DrvrName, VehcName, TermCode, Receipt, DontIncludeInRec, BadOD, TimeStamp)
        VALUES (vValue4, iTransNum, bManual, NULLIF(vValue6, ''), NULLIF(vValue8, ''), NULLIF(vValue9, ''),
            CAST(NULLIF(vValue10, '') AS UNSIGNED), NULLIF(vValue11, ''), CAST(NULLIF(vValue12, '') AS UNSIGNED),
            CAST(NULLIF(vValue13, '') AS UNSIGNED), vValue14, dDate, CAST(NULLIF(vValue16, '') AS UNSIGNED),
            CAST(NULLIF(vValue17, '') AS DECIMAL(10,4)), CAST(NULLIF(vValue18, '') AS DECIMAL(12,3)),
            CAST(NULLIF(vValue19, '') AS DECIMAL(12,2)), NULLIF(vValue20, ''), NULLIF(vValue21, ''), NULLIF(vValue22, ''),
            (vValue23 = 'True'), (vValue24 = 'True'), (vValue32 = 'True'), dSaved);
        IF bOldIncomplete THEN
            DELETE FROM TransIncomplete WHERE Id = iOldId;
        END IF;
    END IF;
    SET vResult = DATE_FORMAT(dSaved, '%Y-%m-%d %H:%i:%s.%f');
END //

-- Transactions.DeleteTrans: moves a transaction (site, number, date and time as the list shows
-- them) to the deleted ones; bOnlyForImport: it is an incomplete one.
DROP PROCEDURE IF EXISTS stp_DeleteTrans //
CREATE PROCEDURE stp_DeleteTrans(IN vSiteId VARCHAR(20), IN bOnlyForImport BOOLEAN, IN vTransNo VARCHAR(20), IN vUserName VARCHAR(30),
    IN vDate VARCHAR(30), IN vTime VARCHAR(20))
BEGIN
    DECLARE iTransNum INT DEFAULT fn_TransNumber(vTransNo);
    DECLARE dDate DATE DEFAULT DATE(fn_AppDateTime(vDate));
    IF bOnlyForImport THEN
        INSERT INTO TransDeleted (TransType, SiteId, TransNum, SeqNum, Date, Time, Card1, Card2, AcctNum, Pump, ProdId, Odometer, MiscKB,
            PPG, Qty, TransTotal, BadOD, Receipt, ManualEntry, TermCode, NetworkTrans, Reason, DontIncludeInRec, DrvrName, VehcName, DeletedOn, DeletedBy)
        SELECT 'INCOMPLETE', SiteId, TransNum, SeqNum, Date, Time, Card1, Card2, AcctNum, Pump, ProdId, Odometer, MiscKB, PPG, Qty,
            TransTotal, BadOD, Receipt, ManualEntry, TermCode, NetworkTrans, Reason, DontIncludeInRec, DrvrName, VehcName, NOW(3), vUserName
        FROM TransIncomplete WHERE SiteId = vSiteId AND TransNum = iTransNum AND DATE(Date) = dDate AND IFNULL(Time, '') = IFNULL(vTime, '');
        DELETE FROM TransIncomplete WHERE SiteId = vSiteId AND TransNum = iTransNum AND DATE(Date) = dDate AND IFNULL(Time, '') = IFNULL(vTime, '');
    ELSE
        INSERT INTO TransDeleted (TransType, SiteId, TransNum, SeqNum, Date, Time, Card1, Card2, AcctNum, Pump, ProdId, Odometer, MiscKB,
            PPG, Qty, TransTotal, BadOD, Receipt, ManualEntry, TermCode, NetworkTrans, Reason, DontIncludeInRec, DrvrName, VehcName, DeletedOn, DeletedBy)
        SELECT 'COMPLETE', SiteId, TransNum, SeqNum, Date, Time, Card1, Card2, AcctNum, Pump, ProdId, Odometer, MiscKB, PPG, Qty,
            TransTotal, BadOD, Receipt, ManualEntry, TermCode, NetworkTrans, Reason, DontIncludeInRec, DrvrName, VehcName, NOW(3), vUserName
        FROM Transactions WHERE SiteId = vSiteId AND TransNum = iTransNum AND DATE(Date) = dDate AND IFNULL(Time, '') = IFNULL(vTime, '');
        DELETE FROM Transactions WHERE SiteId = vSiteId AND TransNum = iTransNum AND DATE(Date) = dDate AND IFNULL(Time, '') = IFNULL(vTime, '');
    END IF;
END //

-- Transactions.GetDeletedTransactionData: one page of deleted transactions; each flag '1' keeps
-- only network, bad odometer, incomplete or complete ones (any of those set).
DROP PROCEDURE IF EXISTS stp_GetDeletedTransactionData //
CREATE PROCEDURE stp_GetDeletedTransactionData(IN iPageIndex INT, IN iPageSize INT, IN vSiteId VARCHAR(30), IN vAcctNum VARCHAR(20),
    IN vStartDate VARCHAR(30), IN vEndDate VARCHAR(30), IN vIsNetwork VARCHAR(5), IN vIsBadOdometer VARCHAR(5), IN vIsIncomplete VARCHAR(5),
    IN vIsComplete VARCHAR(5), IN vSortColumn VARCHAR(30), IN vSortOrder VARCHAR(4), IN vGroupId VARCHAR(10), OUT iTotalRecords INT)
BEGIN
    DECLARE dStart DATETIME(3) DEFAULT fn_AppDateTime(vStartDate);
    DECLARE dEnd DATETIME(3) DEFAULT fn_AppDateTime(vEndDate);
    DECLARE bAnyFlag BOOLEAN DEFAULT '1' IN (vIsNetwork, vIsBadOdometer, vIsIncomplete, vIsComplete);
    DECLARE iOffset INT DEFAULT GREATEST(IFNULL(iPageIndex, 0), 0) * GREATEST(IFNULL(iPageSize, 50), 1);
    DROP TEMPORARY TABLE IF EXISTS tmpDeletedPage;
    CREATE TEMPORARY TABLE tmpDeletedPage AS
    SELECT d.* FROM TransDeleted d LEFT JOIN Site s ON s.SiteId = d.SiteId
    WHERE (IFNULL(vSiteId, 'ALL') IN ('ALL', '') OR d.SiteId = vSiteId OR s.ShortName = vSiteId)
      AND (IFNULL(vAcctNum, 'ALL') IN ('ALL', '') OR d.AcctNum = vAcctNum)
      AND (dStart IS NULL OR d.Date >= DATE(dStart))
      AND (dEnd IS NULL OR d.Date < DATE_ADD(DATE(dEnd), INTERVAL 1 DAY))
      AND (NOT bAnyFlag OR (vIsNetwork = '1' AND d.NetworkTrans) OR (vIsBadOdometer = '1' AND d.BadOD)
           OR (vIsIncomplete = '1' AND d.TransType = 'INCOMPLETE') OR (vIsComplete = '1' AND d.TransType = 'COMPLETE'));
    SELECT COUNT(*) INTO iTotalRecords FROM tmpDeletedPage;
    SELECT SiteId AS `Site ID`, IF(ManualEntry, CONCAT('M', LPAD(TransNum, 3, '0')), CAST(TransNum AS CHAR)) AS `Transaction#`,
           IFNULL(AcctNum, '') AS `Account ID`, DATE_FORMAT(Date, '%m/%d/%Y') AS Date, IFNULL(Time, '') AS Time,
           IFNULL(Card1, '') AS `Driver/Single Card`, IFNULL(Card2, '') AS `Vehicle Card`, LPAD(IFNULL(Pump, ''), 3, '0') AS `Pump #`,
           Qty AS Quantity, PPG AS `Unit Price`, TransTotal AS Total, IFNULL(Odometer, '') AS Odometer
    FROM tmpDeletedPage
    ORDER BY CASE WHEN vSortOrder = 'Desc' THEN NULL ELSE TransNum END, CASE WHEN vSortOrder = 'Desc' THEN TransNum END DESC, Date
    LIMIT iOffset, iPageSize;
    DROP TEMPORARY TABLE tmpDeletedPage;
END //

-- Transactions.MoveDeletedTransToCardTerminal: restores a deleted transaction to the complete or
-- incomplete transactions it was deleted from.
DROP PROCEDURE IF EXISTS stp_MoveDeletedTransToCardTerminal //
CREATE PROCEDURE stp_MoveDeletedTransToCardTerminal(IN vSiteId VARCHAR(20), IN vTransNo VARCHAR(20), IN vUserName VARCHAR(30),
    IN vDate VARCHAR(30), IN vTime VARCHAR(20))
BEGIN
    DECLARE iTransNum INT DEFAULT fn_TransNumber(vTransNo);
    DECLARE dDate DATE DEFAULT DATE(fn_AppDateTime(vDate));
    DROP TEMPORARY TABLE IF EXISTS tmpRestore;
    CREATE TEMPORARY TABLE tmpRestore AS
    SELECT * FROM TransDeleted WHERE SiteId = vSiteId AND TransNum = iTransNum AND DATE(Date) = dDate AND IFNULL(Time, '') = IFNULL(vTime, '');
    INSERT INTO Transactions (SiteId, TransNum, SeqNum, Date, Time, Card1, Card2, AcctNum, Pump, ProdId, Odometer, MiscKB, PPG, Qty,
        TransTotal, BadOD, Receipt, ManualEntry, TermCode, NetworkTrans, Reason, DontIncludeInRec, DrvrName, VehcName)
    SELECT SiteId, TransNum, SeqNum, Date, Time, Card1, Card2, AcctNum, Pump, ProdId, Odometer, MiscKB, PPG, Qty, TransTotal, BadOD,
        Receipt, ManualEntry, TermCode, NetworkTrans, Reason, DontIncludeInRec, DrvrName, VehcName FROM tmpRestore WHERE TransType = 'COMPLETE';
    INSERT INTO TransIncomplete (SiteId, TransNum, SeqNum, Date, Time, Card1, Card2, AcctNum, Pump, ProdId, Odometer, MiscKB, PPG, Qty,
        TransTotal, BadOD, Receipt, ManualEntry, TermCode, NetworkTrans, Reason, DontIncludeInRec, DrvrName, VehcName)
    SELECT SiteId, TransNum, SeqNum, Date, Time, Card1, Card2, AcctNum, Pump, ProdId, Odometer, MiscKB, PPG, Qty, TransTotal, BadOD,
        Receipt, ManualEntry, TermCode, NetworkTrans, Reason, DontIncludeInRec, DrvrName, VehcName FROM tmpRestore WHERE TransType = 'INCOMPLETE';
    DELETE FROM TransDeleted WHERE Id IN (SELECT Id FROM tmpRestore);
    DROP TEMPORARY TABLE tmpRestore;
END //

-- Transactions.ImportInCompleteTransactions: the incomplete transactions whose card is now known
-- become complete ones (with the card's account); the count goes to the poll status log.
DROP PROCEDURE IF EXISTS stp_ImportInCompleteTransactions //
CREATE PROCEDURE stp_ImportInCompleteTransactions()
BEGIN
    DROP TEMPORARY TABLE IF EXISTS tmpImport;
    CREATE TEMPORARY TABLE tmpImport AS
    SELECT t.Id, t.SiteId, c.AcctNum FROM TransIncomplete t JOIN Card c ON c.CardNumber = t.Card1
    WHERE NOT EXISTS (SELECT 1 FROM Transactions x WHERE x.SiteId = t.SiteId AND x.TransNum = t.TransNum AND x.Date = t.Date);
    INSERT INTO Transactions (SiteId, TransNum, SeqNum, Date, Time, Card1, Card2, AcctNum, Pump, ProdId, Odometer, MiscKB, PPG, Qty,
        TransTotal, BadOD, Receipt, ManualEntry, TermCode, NetworkTrans, Reason, DontIncludeInRec, DrvrName, VehcName)
    SELECT t.SiteId, t.TransNum, t.SeqNum, t.Date, t.Time, t.Card1, t.Card2, i.AcctNum, t.Pump, t.ProdId, t.Odometer, t.MiscKB, t.PPG,
        t.Qty, t.TransTotal, t.BadOD, t.Receipt, t.ManualEntry, t.TermCode, t.NetworkTrans, t.Reason, t.DontIncludeInRec, t.DrvrName, t.VehcName
    FROM TransIncomplete t JOIN tmpImport i ON i.Id = t.Id;
    DELETE FROM TransIncomplete WHERE Id IN (SELECT Id FROM tmpImport);
    INSERT INTO SitePollLog (SiteID, Date, NumRecords, Successful, UnSuccessful, Duplicates, Discarded, ImportType)
    SELECT SiteId, NOW(3), COUNT(*), COUNT(*), 0, 0, 0, 'Incomplete' FROM tmpImport GROUP BY SiteId;
    DROP TEMPORARY TABLE tmpImport;
END //

-- Site.GetPollStatus: the poll status log, newest first.
DROP PROCEDURE IF EXISTS stp_GetPollStatus //
CREATE PROCEDURE stp_GetPollStatus(IN iPageIndex INT, IN iPageSize INT, IN vGroupId VARCHAR(10), OUT iTotalRecords INT)
BEGIN
    DECLARE iOffset INT DEFAULT GREATEST(IFNULL(iPageIndex, 0), 0) * GREATEST(IFNULL(iPageSize, 50), 1);
    SELECT COUNT(*) INTO iTotalRecords FROM SitePollLog;
    SELECT SiteID, DATE_FORMAT(Date, '%m/%d/%Y %h:%i %p') AS Date, IFNULL(NumRecords, 0) AS NumRecords, IFNULL(Successful, 0) AS Successful,
           IFNULL(UnSuccessful, 0) AS UnSuccessful, IFNULL(Duplicates, 0) AS Duplicates, IFNULL(Discarded, 0) AS Discarded,
           IFNULL(ImportType, '') AS ImportType, IFNULL(InventoryRecs, 0) AS InventoryRecs, IFNULL(DeliveryRecs, 0) AS DeliveryRecs,
           IFNULL(DeliveryDups, 0) AS DeliveryDups
    FROM SitePollLog ORDER BY Date DESC, Id DESC
    LIMIT iOffset, iPageSize;
END //

-- ImportExport.getCustomExportInfo: the export layouts.
DROP PROCEDURE IF EXISTS stp_GetCustomExportInfo //
CREATE PROCEDURE stp_GetCustomExportInfo()
BEGIN
    SELECT ID, FileName, FileType FROM ExportLayout ORDER BY ID;
END //

-- ImportExport.getColumnNameBind: a layout's format and columns in order.
DROP PROCEDURE IF EXISTS stp_GetExportColumnNames //
CREATE PROCEDURE stp_GetExportColumnNames(IN iExportTypeId INT)
BEGIN
    SELECT l.Format, c.Name FROM ExportLayoutColumn c JOIN ExportLayout l ON l.ID = c.LayoutId
    WHERE c.LayoutId = iExportTypeId ORDER BY c.Position;
END //

-- ImportExport.getExportColumns: the columns a custom layout can hold.
DROP PROCEDURE IF EXISTS stp_GetExportColumns //
CREATE PROCEDURE stp_GetExportColumns()
BEGIN
    SELECT Name, DataType FROM ExportColumns ORDER BY Position;
END //

-- ImportExport.SaveCustomExport: a new custom layout; vColumns "Name~PrintName~Width~Precision"
-- items separated by '|', in order. '-1' when the name is taken, else the layout's ID.
DROP PROCEDURE IF EXISTS stp_SaveCustomExport //
CREATE PROCEDURE stp_SaveCustomExport(IN vFileName VARCHAR(50), IN vFormat VARCHAR(10), IN vDelimiter VARCHAR(5), IN vDecimalCount VARCHAR(2),
    IN bPrintName BOOLEAN, IN vColumns VARCHAR(4000), IN vUserName VARCHAR(30), OUT vResult VARCHAR(20))
proc: BEGIN
    DECLARE iLayoutId INT;
    DECLARE sRest VARCHAR(4000) DEFAULT IFNULL(vColumns, '');
    DECLARE sItem VARCHAR(200);
    DECLARE k INT DEFAULT 1;
    IF EXISTS (SELECT 1 FROM ExportLayout WHERE FileName = vFileName) THEN
        SET vResult = '-1'; LEAVE proc;
    END IF;
    INSERT INTO ExportLayout (FileName, FileType, Format, Delimiter, DecimalCount, PrintName, UserName)
    VALUES (vFileName, 'Custom', vFormat, vDelimiter, vDecimalCount, bPrintName, vUserName);
    SET iLayoutId = LAST_INSERT_ID();
    WHILE sRest <> '' DO
        SET sItem = SUBSTRING_INDEX(sRest, '|', 1);
        SET sRest = IF(LOCATE('|', sRest) > 0, SUBSTRING(sRest, LOCATE('|', sRest) + 1), '');
        INSERT INTO ExportLayoutColumn (LayoutId, Position, Name, PrintName, ColumnWidth, ColumnPrecision)
        VALUES (iLayoutId, k, SUBSTRING_INDEX(sItem, '~', 1), SUBSTRING_INDEX(SUBSTRING_INDEX(sItem, '~', 2), '~', -1),
                SUBSTRING_INDEX(SUBSTRING_INDEX(sItem, '~', 3), '~', -1), SUBSTRING_INDEX(sItem, '~', -1));
        SET k = k + 1;
    END WHILE;
    SET vResult = CAST(iLayoutId AS CHAR);
END //

-- Cards.LoadCardReprice: the accounts and the products the reprice screen offers. The screen reads
-- the product rows by position (1 to 32, or to 150 with the 150 products), so every product
-- number has its row, as in stp_LoadSystemSetup.
DROP PROCEDURE IF EXISTS stp_LoadCardReprice //
CREATE PROCEDURE stp_LoadCardReprice(IN iPageIndex INT, IN iPageSize INT, IN vGroupId VARCHAR(10), IN vSortOrder VARCHAR(4),
    IN vSortColumn VARCHAR(30), IN vIsDeleted VARCHAR(10), OUT iTotalRecords INT)
BEGIN
    SELECT COUNT(*) INTO iTotalRecords FROM Account;
    SELECT AcctNum, IFNULL(AcctName, '') AS Name FROM Account
    ORDER BY CASE WHEN vSortOrder = 'Desc' THEN NULL ELSE AcctName END, CASE WHEN vSortOrder = 'Desc' THEN AcctName END DESC, AcctNum;
    SELECT s.seq AS ProdID, IFNULL(p.Short, '') AS Short
    FROM seq_1_to_150 s LEFT JOIN Products p ON p.ProdId = s.seq ORDER BY s.seq;
END //

-- Cards.CardRepriceTrans: vPrices holds the new prices of products 1 to 150 ('|'-separated,
-- empty: unchanged). The complete transactions of the accounts ('|'-separated) from vFromDate to
-- vToDate get the new price and total. The count repriced, or '-101' for none.
DROP PROCEDURE IF EXISTS stp_CardRepriceTrans //
CREATE PROCEDURE stp_CardRepriceTrans(IN vPrices VARCHAR(4000), IN vFromDate VARCHAR(30), IN vToDate VARCHAR(30), IN vAccounts VARCHAR(4000),
    IN vUserName VARCHAR(30), OUT vResult VARCHAR(20))
BEGIN
    DECLARE dFrom DATETIME(3) DEFAULT fn_AppDateTime(vFromDate);
    DECLARE dTo DATETIME(3) DEFAULT fn_AppDateTime(vToDate);
    DECLARE sAccounts VARCHAR(4000) DEFAULT REPLACE(IFNULL(vAccounts, ''), '|', ',');
    DECLARE k INT DEFAULT 1;
    DECLARE sPrice VARCHAR(20);
    DECLARE iRepriced INT DEFAULT 0;
    WHILE k <= 150 DO
        SET sPrice = TRIM(SUBSTRING_INDEX(SUBSTRING_INDEX(CONCAT(IFNULL(vPrices, ''), REPEAT('|', 150)), '|', k), '|', -1));
        IF sPrice <> '' THEN
            UPDATE Transactions SET PPG = CAST(sPrice AS DECIMAL(10,4)), TransTotal = ROUND(Qty * CAST(sPrice AS DECIMAL(10,4)), 2)
            WHERE ProdId = k AND FIND_IN_SET(AcctNum, sAccounts) > 0
              AND Date >= DATE(dFrom) AND Date < DATE_ADD(DATE(dTo), INTERVAL 1 DAY);
            SET iRepriced = iRepriced + ROW_COUNT();
        END IF;
        SET k = k + 1;
    END WHILE;
    SET vResult = IF(iRepriced > 0, CAST(iRepriced AS CHAR), '-101');
END //

DELIMITER ;
