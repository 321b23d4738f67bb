-- PhoenixSQL database (MariaDB): the desktop application's Accounts and Cards screens (account
-- info, deleted accounts, card info and card defaults, card re-assign, card utility, card import),
-- as PhoenixNextGen.PhoenixCore (006_PhoenixSQL/src/PhoenixCore: Cards.Cards.cs, Cards.Accounts.cs)
-- calls them. Written from their callers (CardInfo.xaml.cs, ReAssignAccountViewModel,
-- CardImport.xaml.cs, CardDetailsViewModel, accountDetailsViewModel, cardUtilDetailsViewModel).
-- Re-runnable. Save procedures answer with one row (Result), the status code the screen reads.

-- ---------------------------------------------------------------- schema
-- Card: the columns the card import's bulk copy writes (CardImport.xaml.cs DataBulkInsert) are the
-- card's columns, used by every procedure here: StatCode, ProdRestrictCode, QtyRestrictCode,
-- ReasonCode, Note and `Update` (001's CardStatus, ProdRestr, QtyRestr, Reason, Notes and UpdateCard
-- are not used by these screens). CardType is S (single), D (driver) or V (vehicle); a card of the
-- pseudo-account 'Global Card' has AcctNum 'Global Card' and IsGlobalCard 1.
-- For the service engine's card update (stp_UpdateCardIntoFSC and the status procedures after the
-- FSC took a record): every save here sets Modified = 1 (New = 1 for a new card) and moves
-- TimeStamp on, so a card is due at site S when it has no CardSiteStatus row for S or the row's
-- SentOn is older than the card's TimeStamp; a deleted card is in CardDeleted (DeletedOn) and due at
-- S likewise. Accounts the same way with AccountSiteStatus and AccountDeleted. The engine records
-- what a site took with SentOn = NOW(3) (stp_UpdateCardStatusAfterFSCUpdated(vSiteId, vCardNumber),
-- stp_UpdateAccountStatusAfterFSCUpdated(vActNum, vSysActNum = the site)). `Update` = 0 keeps a
-- card off the sites; AllSites = 1 sends it to every site, else to the sites of fuel zone FuelZone.
ALTER TABLE Card ADD COLUMN IF NOT EXISTS StatCode VARCHAR(10) NULL;
ALTER TABLE Card ADD COLUMN IF NOT EXISTS ProdRestrictCode VARCHAR(10) NULL;
ALTER TABLE Card ADD COLUMN IF NOT EXISTS QtyRestrictCode VARCHAR(10) NULL;
ALTER TABLE Card ADD COLUMN IF NOT EXISTS ReasonCode VARCHAR(10) NULL;
ALTER TABLE Card ADD COLUMN IF NOT EXISTS MiscEntry BOOLEAN NOT NULL DEFAULT 0;
ALTER TABLE Card ADD COLUMN IF NOT EXISTS OdomEntry BOOLEAN NOT NULL DEFAULT 0;
ALTER TABLE Card ADD COLUMN IF NOT EXISTS DailyAlloc DECIMAL(10,2) NULL;
ALTER TABLE Card ADD COLUMN IF NOT EXISTS MonthAlloc DECIMAL(10,2) NULL;
ALTER TABLE Card ADD COLUMN IF NOT EXISTS PromptSeq VARCHAR(9) NULL;
ALTER TABLE Card ADD COLUMN IF NOT EXISTS Verify1LetterCode VARCHAR(10) NULL;
ALTER TABLE Card ADD COLUMN IF NOT EXISTS Verify1Data VARCHAR(20) NULL;
ALTER TABLE Card ADD COLUMN IF NOT EXISTS Verify2LetterCode VARCHAR(10) NULL;
ALTER TABLE Card ADD COLUMN IF NOT EXISTS Verify2Data VARCHAR(20) NULL;
ALTER TABLE Card ADD COLUMN IF NOT EXISTS Verify3LetterCode VARCHAR(10) NULL;
ALTER TABLE Card ADD COLUMN IF NOT EXISTS Verify3Data VARCHAR(20) NULL;
ALTER TABLE Card ADD COLUMN IF NOT EXISTS User1 VARCHAR(50) NULL;
ALTER TABLE Card ADD COLUMN IF NOT EXISTS User2 VARCHAR(50) NULL;
ALTER TABLE Card ADD COLUMN IF NOT EXISTS CKWarningOdom INT NULL;
ALTER TABLE Card ADD COLUMN IF NOT EXISTS CKNoFuelOdom INT NULL;
ALTER TABLE Card ADD COLUMN IF NOT EXISTS CKMethod VARCHAR(10) NULL;
ALTER TABLE Card ADD COLUMN IF NOT EXISTS CKDailyLimit VARCHAR(10) NULL;
ALTER TABLE Card ADD COLUMN IF NOT EXISTS CKLowerOdom VARCHAR(10) NULL;
ALTER TABLE Card ADD COLUMN IF NOT EXISTS CKUpperOdom VARCHAR(10) NULL;
ALTER TABLE Card ADD COLUMN IF NOT EXISTS Modified BOOLEAN NOT NULL DEFAULT 0;
ALTER TABLE Card ADD COLUMN IF NOT EXISTS `Update` BOOLEAN NOT NULL DEFAULT 0;
ALTER TABLE Card ADD COLUMN IF NOT EXISTS Memo VARCHAR(255) NULL;
ALTER TABLE Card ADD COLUMN IF NOT EXISTS SecondLanguage BOOLEAN NOT NULL DEFAULT 0;
ALTER TABLE Card ADD COLUMN IF NOT EXISTS New BOOLEAN NOT NULL DEFAULT 0;
ALTER TABLE Card ADD COLUMN IF NOT EXISTS EstMPG DECIMAL(6,1) NULL;
ALTER TABLE Card ADD COLUMN IF NOT EXISTS MPGRange DECIMAL(6,1) NULL;
ALTER TABLE Card ADD COLUMN IF NOT EXISTS InvalOnBadPin BOOLEAN NOT NULL DEFAULT 0;
ALTER TABLE Card ADD COLUMN IF NOT EXISTS Note VARCHAR(255) NULL;
ALTER TABLE Card ADD COLUMN IF NOT EXISTS IsGlobalCard BOOLEAN NOT NULL DEFAULT 0;
ALTER TABLE Card ADD COLUMN IF NOT EXISTS IsChipKey BOOLEAN NOT NULL DEFAULT 0;
ALTER TABLE Card ADD COLUMN IF NOT EXISTS AllSites BOOLEAN NOT NULL DEFAULT 1;
ALTER TABLE Card ADD COLUMN IF NOT EXISTS IsExpDate BOOLEAN NOT NULL DEFAULT 0;

-- The values a new card starts with (card defaults; one row per group, Id 1), in the card's columns.
ALTER TABLE CardDefaults ADD COLUMN IF NOT EXISTS AcctNum VARCHAR(20) NULL;
ALTER TABLE CardDefaults ADD COLUMN IF NOT EXISTS StatCode VARCHAR(10) NULL;
ALTER TABLE CardDefaults ADD COLUMN IF NOT EXISTS ProdRestrictCode VARCHAR(10) NULL;
ALTER TABLE CardDefaults ADD COLUMN IF NOT EXISTS QtyRestrictCode VARCHAR(10) NULL;
ALTER TABLE CardDefaults ADD COLUMN IF NOT EXISTS ReasonCode VARCHAR(10) NULL;
ALTER TABLE CardDefaults ADD COLUMN IF NOT EXISTS Odometer INT NULL;
ALTER TABLE CardDefaults ADD COLUMN IF NOT EXISTS IsExpDate BOOLEAN NOT NULL DEFAULT 0;
ALTER TABLE CardDefaults ADD COLUMN IF NOT EXISTS ExpDate DATETIME(3) NULL;
ALTER TABLE CardDefaults ADD COLUMN IF NOT EXISTS User1 VARCHAR(50) NULL;
ALTER TABLE CardDefaults ADD COLUMN IF NOT EXISTS User2 VARCHAR(50) NULL;
ALTER TABLE CardDefaults ADD COLUMN IF NOT EXISTS DailyAlloc DECIMAL(10,2) NULL;
ALTER TABLE CardDefaults ADD COLUMN IF NOT EXISTS MonthAlloc DECIMAL(10,2) NULL;
ALTER TABLE CardDefaults ADD COLUMN IF NOT EXISTS EstMPG DECIMAL(6,1) NULL;
ALTER TABLE CardDefaults ADD COLUMN IF NOT EXISTS MPGRange DECIMAL(6,1) NULL;
ALTER TABLE CardDefaults ADD COLUMN IF NOT EXISTS SecondLanguage BOOLEAN NOT NULL DEFAULT 0;
ALTER TABLE CardDefaults ADD COLUMN IF NOT EXISTS `Update` BOOLEAN NOT NULL DEFAULT 1;
ALTER TABLE CardDefaults ADD COLUMN IF NOT EXISTS MiscEntry BOOLEAN NOT NULL DEFAULT 0;
ALTER TABLE CardDefaults ADD COLUMN IF NOT EXISTS OdomEntry BOOLEAN NOT NULL DEFAULT 0;
ALTER TABLE CardDefaults ADD COLUMN IF NOT EXISTS IsChipKey BOOLEAN NOT NULL DEFAULT 0;
ALTER TABLE CardDefaults ADD COLUMN IF NOT EXISTS AllSites BOOLEAN NOT NULL DEFAULT 1;
ALTER TABLE CardDefaults ADD COLUMN IF NOT EXISTS FuelZone VARCHAR(20) NULL;
ALTER TABLE CardDefaults ADD COLUMN IF NOT EXISTS Note VARCHAR(255) NULL;
ALTER TABLE CardDefaults ADD COLUMN IF NOT EXISTS PromptSeq VARCHAR(9) NULL;
ALTER TABLE CardDefaults ADD COLUMN IF NOT EXISTS Verify1LetterCode VARCHAR(10) NULL;
ALTER TABLE CardDefaults ADD COLUMN IF NOT EXISTS Verify2LetterCode VARCHAR(10) NULL;
ALTER TABLE CardDefaults ADD COLUMN IF NOT EXISTS Verify3LetterCode VARCHAR(10) NULL;
ALTER TABLE CardDefaults ADD COLUMN IF NOT EXISTS CKWarningOdom INT NULL;
ALTER TABLE CardDefaults ADD COLUMN IF NOT EXISTS CKNoFuelOdom INT NULL;
ALTER TABLE CardDefaults ADD COLUMN IF NOT EXISTS CKLowerOdom VARCHAR(10) NULL;
ALTER TABLE CardDefaults ADD COLUMN IF NOT EXISTS CKUpperOdom VARCHAR(10) NULL;
ALTER TABLE CardDefaults ADD COLUMN IF NOT EXISTS CKDailyLimit VARCHAR(10) NULL;
ALTER TABLE CardDefaults ADD COLUMN IF NOT EXISTS CKMethod VARCHAR(10) NULL;
ALTER TABLE CardDefaults ADD COLUMN IF NOT EXISTS TimeStamp TIMESTAMP(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6);
INSERT IGNORE INTO CardDefaults (Id, CardType, StatCode) VALUES (1, 'S', NULL);

ALTER TABLE CardDeleted ADD COLUMN IF NOT EXISTS DeletedBy VARCHAR(50) NULL;

-- Account: the account screen's fields. Status is 'V' (valid) or 'I' (invalid).
ALTER TABLE Account ADD COLUMN IF NOT EXISTS ShortName VARCHAR(20) NULL;
ALTER TABLE Account ADD COLUMN IF NOT EXISTS Address1 VARCHAR(50) NULL;
ALTER TABLE Account ADD COLUMN IF NOT EXISTS Address2 VARCHAR(50) NULL;
ALTER TABLE Account ADD COLUMN IF NOT EXISTS Address3 VARCHAR(50) NULL;
ALTER TABLE Account ADD COLUMN IF NOT EXISTS Address4 VARCHAR(50) NULL;
ALTER TABLE Account ADD COLUMN IF NOT EXISTS ZipCode VARCHAR(10) NULL;
ALTER TABLE Account ADD COLUMN IF NOT EXISTS Phone VARCHAR(30) NULL;
ALTER TABLE Account ADD COLUMN IF NOT EXISTS Mobile VARCHAR(30) NULL;
ALTER TABLE Account ADD COLUMN IF NOT EXISTS Fax VARCHAR(30) NULL;
ALTER TABLE Account ADD COLUMN IF NOT EXISTS Email VARCHAR(100) NULL;
ALTER TABLE Account ADD COLUMN IF NOT EXISTS OpenDate DATETIME(3) NULL;
ALTER TABLE Account ADD COLUMN IF NOT EXISTS ProdRestrictCode VARCHAR(10) NULL;
ALTER TABLE Account ADD COLUMN IF NOT EXISTS QtyRestrictCode VARCHAR(10) NULL;
ALTER TABLE Account ADD COLUMN IF NOT EXISTS DailyAlloc DECIMAL(10,2) NULL;
ALTER TABLE Account ADD COLUMN IF NOT EXISTS MonthAlloc DECIMAL(10,2) NULL;
ALTER TABLE Account ADD COLUMN IF NOT EXISTS ExpDate DATETIME(3) NULL;
ALTER TABLE Account ADD COLUMN IF NOT EXISTS User1 VARCHAR(50) NULL;
ALTER TABLE Account ADD COLUMN IF NOT EXISTS User2 VARCHAR(50) NULL;
ALTER TABLE Account ADD COLUMN IF NOT EXISTS User3 VARCHAR(50) NULL;
ALTER TABLE Account ADD COLUMN IF NOT EXISTS User4 VARCHAR(50) NULL;
ALTER TABLE Account ADD COLUMN IF NOT EXISTS Note VARCHAR(255) NULL;
ALTER TABLE Account ADD COLUMN IF NOT EXISTS PromptSeq VARCHAR(9) NULL;
ALTER TABLE Account ADD COLUMN IF NOT EXISTS Verify1LetterCode VARCHAR(10) NULL;
ALTER TABLE Account ADD COLUMN IF NOT EXISTS Verify1Data VARCHAR(20) NULL;
ALTER TABLE Account ADD COLUMN IF NOT EXISTS Verify2LetterCode VARCHAR(10) NULL;
ALTER TABLE Account ADD COLUMN IF NOT EXISTS Verify2Data VARCHAR(20) NULL;
ALTER TABLE Account ADD COLUMN IF NOT EXISTS Verify3LetterCode VARCHAR(10) NULL;
ALTER TABLE Account ADD COLUMN IF NOT EXISTS Verify3Data VARCHAR(20) NULL;
ALTER TABLE Account ADD COLUMN IF NOT EXISTS LastDate DATETIME(3) NULL;
ALTER TABLE Account ADD COLUMN IF NOT EXISTS Modified BOOLEAN NOT NULL DEFAULT 0;

-- A deleted account, kept whole for the deleted-accounts screen's restore. DelType tells what
-- happened to its cards: 'Cards deleted' or 'Cards moved to <account>'.
CREATE TABLE IF NOT EXISTS AccountDeleted LIKE Account;
ALTER TABLE AccountDeleted ADD COLUMN IF NOT EXISTS DeletedOn DATETIME(3) NULL;
ALTER TABLE AccountDeleted ADD COLUMN IF NOT EXISTS DeletedBy VARCHAR(50) NULL;
ALTER TABLE AccountDeleted ADD COLUMN IF NOT EXISTS DelType VARCHAR(60) NULL;

-- What each site last took of a card or an account (see above); written by the service engine.
CREATE TABLE IF NOT EXISTS CardSiteStatus (
    SiteId VARCHAR(3) NOT NULL,
    CardNumber VARCHAR(20) NOT NULL,
    SentOn DATETIME(6) NOT NULL,
    PRIMARY KEY (SiteId, CardNumber)
);

CREATE TABLE IF NOT EXISTS AccountSiteStatus (
    SiteId VARCHAR(3) NOT NULL,
    AcctNum VARCHAR(20) NOT NULL,
    SentOn DATETIME(6) NOT NULL,
    PRIMARY KEY (SiteId, AcctNum)
);

-- The card types the screens offer; their descriptions are what the card lists show.
INSERT IGNORE INTO CardType (Code, Description, Priority) VALUES ('S', 'Single', 1), ('D', 'Driver', 2), ('V', 'Vehicle', 3);

DELIMITER //

-- ---------------------------------------------------------------- cards

-- Cards.GetCardInfo: one page (from 0) of the cards of account vAcctNum ('All Accounts' or '0' =
-- every account) and type vCardType ('A' = every type), sorted by vSortColumn in vSortDir; CardType
-- is the type's description (Single, Driver, Vehicle). iTotalRecords gets the number of such cards.
DROP PROCEDURE IF EXISTS stp_GetCardInfo //
CREATE PROCEDURE stp_GetCardInfo(IN iPageIndex INT, IN iPageSize INT, IN vGroupId VARCHAR(10), IN vAcctNum VARCHAR(20),
    IN vCardType VARCHAR(10), IN vSortColumn VARCHAR(30), IN vSortDir VARCHAR(4), OUT iTotalRecords INT)
BEGIN
    DECLARE iOffset INT DEFAULT GREATEST(IFNULL(iPageIndex, 0), 0) * IFNULL(iPageSize, 50);
    DECLARE iRows INT DEFAULT IFNULL(iPageSize, 50);
    DECLARE bAllAccounts BOOLEAN DEFAULT IFNULL(vAcctNum, 'All Accounts') IN ('All Accounts', '0', '');
    DECLARE bAllTypes BOOLEAN DEFAULT IFNULL(vCardType, 'A') IN ('A', '');
    SELECT COUNT(*) INTO iTotalRecords FROM Card c
    WHERE (bAllAccounts OR c.AcctNum = vAcctNum) AND (bAllTypes OR c.CardType = vCardType);
    SELECT c.CardNumber, c.Name, c.ShortName, c.LastDate, c.Odometer, IFNULL(t.Description, c.CardType) AS CardType,
           c.ExpDate, c.AcctNum, s.Description AS CardStatus
    FROM Card c
    LEFT JOIN CardType t ON t.Code = c.CardType
    LEFT JOIN CardStatus s ON s.Code = c.StatCode
    WHERE (bAllAccounts OR c.AcctNum = vAcctNum) AND (bAllTypes OR c.CardType = vCardType)
    ORDER BY
        CASE WHEN vSortDir = 'Desc' THEN NULL
             WHEN vSortColumn = 'Name' THEN c.Name WHEN vSortColumn = 'AcctNum' THEN c.AcctNum
             WHEN vSortColumn = 'CardType' THEN c.CardType WHEN vSortColumn = 'ShortName' THEN c.ShortName
             ELSE LPAD(c.CardNumber, 20, '0') END ASC,
        CASE WHEN vSortDir <> 'Desc' THEN NULL
             WHEN vSortColumn = 'Name' THEN c.Name WHEN vSortColumn = 'AcctNum' THEN c.AcctNum
             WHEN vSortColumn = 'CardType' THEN c.CardType WHEN vSortColumn = 'ShortName' THEN c.ShortName
             ELSE LPAD(c.CardNumber, 20, '0') END DESC
    LIMIT iOffset, iRows;
END //

-- Cards.LoadCardInfo: the lists of the card screens and of the card import template, by position:
-- 0 card types (Code, Description), 1 product restrictions (ProdRestrictCode, Description),
-- 2 card statuses, 3 quantity restrictions (Code, Description), 4 accounts (AcctNum, AcctName, and
-- "number - name" third; 'Global Card' first), 5 the card defaults (Cards.GetCardDefaults' row),
-- 6 the prompts (PromptName, "code,text"), 7 reasonability codes, 8 chip-key codes (Code,
-- Description), 9 fuel zones (ID, ZoneName; Database/310's SiteZone, whose Id a card's FuelZone holds).
DROP PROCEDURE IF EXISTS stp_LoadCardInfo //
CREATE PROCEDURE stp_LoadCardInfo(IN vGroupId VARCHAR(10))
BEGIN
    SELECT Code, Description FROM CardType ORDER BY IFNULL(Priority, 999), Code;
    SELECT ProdRestrictCode, Description FROM ProdRestriction ORDER BY ProdRestrictCode;
    SELECT Code, Description FROM CardStatus ORDER BY Code;
    SELECT Code, Description FROM QtyRestriction ORDER BY Code;
    SELECT AcctNum, AcctName, AcctText FROM (
        SELECT 0 AS iOrder, 'Global Card' AS AcctNum, 'Global Card' AS AcctName, 'Global Card' AS AcctText
        UNION ALL
        SELECT 1, AcctNum, AcctName, CONCAT(AcctNum, ' - ', IFNULL(AcctName, '')) FROM Account WHERE AcctNum <> 'Global Card') a
    ORDER BY iOrder, AcctNum;
    SELECT * FROM CardDefaults WHERE Id = 1;
    SELECT PromptName FROM Prompts ORDER BY PromptId;
    SELECT Code, Description FROM Reasonability ORDER BY Code;
    SELECT Code, Description FROM ChipCodes ORDER BY Code;
    SELECT Id AS ID, ZoneName FROM SiteZone ORDER BY ZoneName;
END //

-- Cards.GetCardDetails: one card with every field the card screen shows; TimeStamp as text is the
-- row version the save and delete send back.
DROP PROCEDURE IF EXISTS stp_GetCardDetails //
CREATE PROCEDURE stp_GetCardDetails(IN vCardNumber VARCHAR(20))
BEGIN
    SELECT c.CardNumber, c.AcctNum, c.CardType, c.StatCode, c.Name, c.ShortName, c.ProdRestrictCode, c.QtyRestrictCode,
           c.ReasonCode, c.Odometer, c.IsExpDate, c.ExpDate, c.Pin, c.User1, c.User2, c.DailyAlloc, c.MonthAlloc,
           c.EstMPG, c.MPGRange, c.SecondLanguage, c.`Update`, c.MiscEntry, c.OdomEntry, c.IsChipKey, c.AllSites,
           c.FuelZone, c.Note, c.PromptSeq, c.Verify1LetterCode, c.Verify1Data, c.Verify2LetterCode, c.Verify2Data,
           c.Verify3LetterCode, c.Verify3Data, c.CKWarningOdom, c.CKNoFuelOdom, c.CKLowerOdom, c.CKUpperOdom,
           c.CKDailyLimit, c.CKMethod, c.IsGlobalCard, c.LastDate, IFNULL(t.Description, c.CardType) AS CardTypeName,
           DATE_FORMAT(c.TimeStamp, '%Y%m%d%H%i%s%f') AS TimeStamp
    FROM Card c LEFT JOIN CardType t ON t.Code = c.CardType
    WHERE c.CardNumber = vCardNumber;
END //

-- Cards.SaveCard (vMode 'Insert' or 'Update'): Result '1' added, '2' updated, '-1' the card number
-- is taken (insert), '-777' the card was changed or deleted since it was read (vTimeStamp is the
-- text stp_GetCardDetails gave). Either way the card is marked for the sites' next card update.
DROP PROCEDURE IF EXISTS stp_SaveCard //
CREATE PROCEDURE stp_SaveCard(IN vMode VARCHAR(10), IN vCardNumber VARCHAR(20), IN vAcctNum VARCHAR(20), IN vCardType VARCHAR(10),
    IN vStatCode VARCHAR(10), IN vName VARCHAR(50), IN vShortName VARCHAR(20), IN vProdRestrictCode VARCHAR(10),
    IN vQtyRestrictCode VARCHAR(10), IN vReasonCode VARCHAR(10), IN vOdometer VARCHAR(10), IN vIsExpDate VARCHAR(5),
    IN vExpDate VARCHAR(30), IN vPin VARCHAR(10), IN vUser1 VARCHAR(50), IN vUser2 VARCHAR(50), IN vDailyAlloc VARCHAR(12),
    IN vMonthAlloc VARCHAR(12), IN vEstMPG VARCHAR(8), IN vMPGRange VARCHAR(8), IN vSecondLanguage VARCHAR(5),
    IN vUpdate VARCHAR(5), IN vMiscEntry VARCHAR(5), IN vOdomEntry VARCHAR(5), IN vIsChipKey VARCHAR(5), IN vAllSites VARCHAR(5),
    IN vFuelZone VARCHAR(20), IN vNote VARCHAR(255), IN vPromptSeq VARCHAR(9), IN vVerify1LetterCode VARCHAR(10),
    IN vVerify1Data VARCHAR(20), IN vVerify2LetterCode VARCHAR(10), IN vVerify2Data VARCHAR(20), IN vVerify3LetterCode VARCHAR(10),
    IN vVerify3Data VARCHAR(20), IN vCKWarningOdom VARCHAR(10), IN vCKNoFuelOdom VARCHAR(10), IN vCKLowerOdom VARCHAR(10),
    IN vCKUpperOdom VARCHAR(10), IN vCKDailyLimit VARCHAR(10), IN vCKMethod VARCHAR(10), IN vLoginName VARCHAR(50),
    IN vTimeStamp VARCHAR(30))
BEGIN
    DECLARE vResult VARCHAR(10);
    IF vMode = 'Insert' THEN
        IF EXISTS (SELECT 1 FROM Card WHERE CardNumber = vCardNumber) THEN
            SET vResult = '-1';
        ELSE
            INSERT INTO Card (CardNumber, AcctNum, CardType, StatCode, Name, ShortName, ProdRestrictCode, QtyRestrictCode,
                              ReasonCode, Odometer, IsExpDate, ExpDate, Pin, User1, User2, DailyAlloc, MonthAlloc, EstMPG,
                              MPGRange, SecondLanguage, `Update`, MiscEntry, OdomEntry, IsChipKey, AllSites, FuelZone, Note,
                              PromptSeq, Verify1LetterCode, Verify1Data, Verify2LetterCode, Verify2Data, Verify3LetterCode,
                              Verify3Data, CKWarningOdom, CKNoFuelOdom, CKLowerOdom, CKUpperOdom, CKDailyLimit, CKMethod,
                              IsGlobalCard, Modified, New)
            VALUES (vCardNumber, vAcctNum, vCardType, NULLIF(vStatCode, ''), vName, vShortName, NULLIF(vProdRestrictCode, ''),
                    NULLIF(vQtyRestrictCode, ''), NULLIF(vReasonCode, ''), NULLIF(vOdometer, ''), IFNULL(vIsExpDate = 'True', 0),
                    NULLIF(vExpDate, ''), vPin, vUser1, vUser2, NULLIF(vDailyAlloc, ''), NULLIF(vMonthAlloc, ''),
                    NULLIF(vEstMPG, ''), NULLIF(vMPGRange, ''), IFNULL(vSecondLanguage = 'True', 0), IFNULL(vUpdate = 'True', 0),
                    IFNULL(vMiscEntry = 'True', 0), IFNULL(vOdomEntry = 'True', 0), IFNULL(vIsChipKey = 'True', 0),
                    IFNULL(vAllSites = 'True', 0), NULLIF(vFuelZone, ''), vNote, vPromptSeq, NULLIF(vVerify1LetterCode, ''),
                    vVerify1Data, NULLIF(vVerify2LetterCode, ''), vVerify2Data, NULLIF(vVerify3LetterCode, ''), vVerify3Data,
                    NULLIF(vCKWarningOdom, ''), NULLIF(vCKNoFuelOdom, ''), NULLIF(vCKLowerOdom, ''), NULLIF(vCKUpperOdom, ''),
                    NULLIF(vCKDailyLimit, ''), NULLIF(vCKMethod, ''), vAcctNum = 'Global Card', 1, 1);
            SET vResult = '1';
        END IF;
    ELSEIF NOT EXISTS (SELECT 1 FROM Card WHERE CardNumber = vCardNumber
                       AND DATE_FORMAT(TimeStamp, '%Y%m%d%H%i%s%f') = vTimeStamp) THEN
        SET vResult = '-777';
    ELSE
        UPDATE Card
        SET AcctNum = vAcctNum, CardType = vCardType, StatCode = NULLIF(vStatCode, ''), Name = vName, ShortName = vShortName,
            ProdRestrictCode = NULLIF(vProdRestrictCode, ''), QtyRestrictCode = NULLIF(vQtyRestrictCode, ''),
            ReasonCode = NULLIF(vReasonCode, ''), Odometer = NULLIF(vOdometer, ''), IsExpDate = IFNULL(vIsExpDate = 'True', 0),
            ExpDate = NULLIF(vExpDate, ''), Pin = vPin, User1 = vUser1, User2 = vUser2, DailyAlloc = NULLIF(vDailyAlloc, ''),
            MonthAlloc = NULLIF(vMonthAlloc, ''), EstMPG = NULLIF(vEstMPG, ''), MPGRange = NULLIF(vMPGRange, ''),
            SecondLanguage = IFNULL(vSecondLanguage = 'True', 0), `Update` = IFNULL(vUpdate = 'True', 0),
            MiscEntry = IFNULL(vMiscEntry = 'True', 0), OdomEntry = IFNULL(vOdomEntry = 'True', 0),
            IsChipKey = IFNULL(vIsChipKey = 'True', 0), AllSites = IFNULL(vAllSites = 'True', 0), FuelZone = NULLIF(vFuelZone, ''),
            Note = vNote, PromptSeq = vPromptSeq, Verify1LetterCode = NULLIF(vVerify1LetterCode, ''), Verify1Data = vVerify1Data,
            Verify2LetterCode = NULLIF(vVerify2LetterCode, ''), Verify2Data = vVerify2Data,
            Verify3LetterCode = NULLIF(vVerify3LetterCode, ''), Verify3Data = vVerify3Data,
            CKWarningOdom = NULLIF(vCKWarningOdom, ''), CKNoFuelOdom = NULLIF(vCKNoFuelOdom, ''),
            CKLowerOdom = NULLIF(vCKLowerOdom, ''), CKUpperOdom = NULLIF(vCKUpperOdom, ''),
            CKDailyLimit = NULLIF(vCKDailyLimit, ''), CKMethod = NULLIF(vCKMethod, ''),
            IsGlobalCard = vAcctNum = 'Global Card', Modified = 1
        WHERE CardNumber = vCardNumber;
        SET vResult = '2';
    END IF;
    SELECT vResult AS Result;
END //

-- Cards.DeleteCard: Result '1' deleted (kept in CardDeleted, so the sites drop it at their next
-- card update), '-777' changed or deleted since it was read.
DROP PROCEDURE IF EXISTS stp_DeleteCard //
CREATE PROCEDURE stp_DeleteCard(IN vCardNumber VARCHAR(20), IN vLoginName VARCHAR(50), IN vTimeStamp VARCHAR(30))
BEGIN
    IF NOT EXISTS (SELECT 1 FROM Card WHERE CardNumber = vCardNumber AND DATE_FORMAT(TimeStamp, '%Y%m%d%H%i%s%f') = vTimeStamp) THEN
        SELECT '-777' AS Result;
    ELSE
        DELETE FROM CardDeleted WHERE CardNumber = vCardNumber;
        INSERT INTO CardDeleted (CardNumber, AcctNum, Name, DeletedOn, DeletedBy)
        SELECT CardNumber, AcctNum, Name, NOW(3), vLoginName FROM Card WHERE CardNumber = vCardNumber;
        DELETE FROM Card WHERE CardNumber = vCardNumber;
        SELECT '1' AS Result;
    END IF;
END //

-- Cards.GetCardDefaults: the values a new card starts with (table 0, the card's column names).
DROP PROCEDURE IF EXISTS stp_GetCardDefaults //
CREATE PROCEDURE stp_GetCardDefaults(IN vGroupId VARCHAR(10))
BEGIN
    SELECT AcctNum, CardType, StatCode, ProdRestrictCode, QtyRestrictCode, ReasonCode, Odometer, IsExpDate, ExpDate,
           User1, User2, DailyAlloc, MonthAlloc, EstMPG, MPGRange, SecondLanguage, `Update`, MiscEntry, OdomEntry,
           IsChipKey, AllSites, FuelZone, Note, PromptSeq, Verify1LetterCode, Verify2LetterCode, Verify3LetterCode,
           CKWarningOdom, CKNoFuelOdom, CKLowerOdom, CKUpperOdom, CKDailyLimit, CKMethod,
           DATE_FORMAT(TimeStamp, '%Y%m%d%H%i%s%f') AS TimeStamp
    FROM CardDefaults WHERE Id = 1;
END //

-- Cards.SaveCardDefaults: Result '1' saved.
DROP PROCEDURE IF EXISTS stp_SaveCardDefaults //
CREATE PROCEDURE stp_SaveCardDefaults(IN vAcctNum VARCHAR(20), IN vCardType VARCHAR(10), IN vStatCode VARCHAR(10),
    IN vProdRestrictCode VARCHAR(10), IN vQtyRestrictCode VARCHAR(10), IN vReasonCode VARCHAR(10), IN vOdometer VARCHAR(10),
    IN vIsExpDate VARCHAR(5), IN vExpDate VARCHAR(30), IN vUser1 VARCHAR(50), IN vUser2 VARCHAR(50), IN vDailyAlloc VARCHAR(12),
    IN vMonthAlloc VARCHAR(12), IN vEstMPG VARCHAR(8), IN vMPGRange VARCHAR(8), IN vSecondLanguage VARCHAR(5), IN vUpdate VARCHAR(5),
    IN vMiscEntry VARCHAR(5), IN vOdomEntry VARCHAR(5), IN vIsChipKey VARCHAR(5), IN vAllSites VARCHAR(5), IN vFuelZone VARCHAR(20),
    IN vNote VARCHAR(255), IN vPromptSeq VARCHAR(9), IN vVerify1LetterCode VARCHAR(10), IN vVerify2LetterCode VARCHAR(10),
    IN vVerify3LetterCode VARCHAR(10), IN vCKWarningOdom VARCHAR(10), IN vCKNoFuelOdom VARCHAR(10), IN vCKLowerOdom VARCHAR(10),
    IN vCKUpperOdom VARCHAR(10), IN vCKDailyLimit VARCHAR(10), IN vCKMethod VARCHAR(10), IN vLoginName VARCHAR(50))
BEGIN
    UPDATE CardDefaults
    SET AcctNum = NULLIF(vAcctNum, ''), CardType = NULLIF(vCardType, ''), StatCode = NULLIF(vStatCode, ''),
        ProdRestrictCode = NULLIF(vProdRestrictCode, ''), QtyRestrictCode = NULLIF(vQtyRestrictCode, ''),
        ReasonCode = NULLIF(vReasonCode, ''), Odometer = NULLIF(vOdometer, ''), IsExpDate = IFNULL(vIsExpDate = 'True', 0),
        ExpDate = NULLIF(vExpDate, ''), User1 = vUser1, User2 = vUser2, DailyAlloc = NULLIF(vDailyAlloc, ''),
        MonthAlloc = NULLIF(vMonthAlloc, ''), EstMPG = NULLIF(vEstMPG, ''), MPGRange = NULLIF(vMPGRange, ''),
        SecondLanguage = IFNULL(vSecondLanguage = 'True', 0), `Update` = IFNULL(vUpdate = 'True', 0),
        MiscEntry = IFNULL(vMiscEntry = 'True', 0), OdomEntry = IFNULL(vOdomEntry = 'True', 0),
        IsChipKey = IFNULL(vIsChipKey = 'True', 0), AllSites = IFNULL(vAllSites = 'True', 0), FuelZone = NULLIF(vFuelZone, ''),
        Note = vNote, PromptSeq = vPromptSeq, Verify1LetterCode = NULLIF(vVerify1LetterCode, ''),
        Verify2LetterCode = NULLIF(vVerify2LetterCode, ''), Verify3LetterCode = NULLIF(vVerify3LetterCode, ''),
        CKWarningOdom = NULLIF(vCKWarningOdom, ''), CKNoFuelOdom = NULLIF(vCKNoFuelOdom, ''),
        CKLowerOdom = NULLIF(vCKLowerOdom, ''), CKUpperOdom = NULLIF(vCKUpperOdom, ''),
        CKDailyLimit = NULLIF(vCKDailyLimit, ''), CKMethod = NULLIF(vCKMethod, '')
    WHERE Id = 1;
    SELECT '1' AS Result;
END //

-- ---------------------------------------------------------------- card re-assign

-- Cards.GetChangeCardTypeData: the cards of account vAcctNum ('0' = every account) and type
-- vCardType ('A' = every type): CardNumber, Name and CardType (the code).
DROP PROCEDURE IF EXISTS stp_GetChangeCardTypeData //
CREATE PROCEDURE stp_GetChangeCardTypeData(IN vCardType VARCHAR(10), IN vAcctNum VARCHAR(20), IN vGroupId VARCHAR(10))
BEGIN
    SELECT CardNumber, Name, CardType FROM Card
    WHERE (IFNULL(vAcctNum, '0') IN ('0', 'All Accounts') OR AcctNum = vAcctNum)
      AND (IFNULL(vCardType, 'A') = 'A' OR CardType = vCardType)
    ORDER BY LPAD(CardNumber, 20, '0');
END //

-- Cards.ReassignAccountNum: moves the cards listed in vCardNumbers (comma-separated) from account
-- vOldAcctNum to vNewAcctNum.
DROP PROCEDURE IF EXISTS stp_ReassignAccountNum //
CREATE PROCEDURE stp_ReassignAccountNum(IN vNewAcctNum VARCHAR(20), IN vLoginName VARCHAR(50), IN vCardNumbers TEXT,
    IN vOldAcctNum VARCHAR(20))
BEGIN
    UPDATE Card SET AcctNum = vNewAcctNum, IsGlobalCard = vNewAcctNum = 'Global Card', Modified = 1
    WHERE FIND_IN_SET(CardNumber, vCardNumbers) > 0
      AND (IFNULL(vOldAcctNum, '0') IN ('0', 'All Accounts') OR AcctNum = vOldAcctNum);
END //

-- Cards.ChangeCardType: gives the cards listed in vCardNumbers (comma-separated) the type vCardType.
DROP PROCEDURE IF EXISTS stp_ChangeCardType //
CREATE PROCEDURE stp_ChangeCardType(IN vCardType VARCHAR(10), IN vLoginName VARCHAR(50), IN vCardNumbers TEXT)
BEGIN
    UPDATE Card SET CardType = vCardType, Modified = 1 WHERE FIND_IN_SET(CardNumber, vCardNumbers) > 0;
END //

-- ---------------------------------------------------------------- card utility

-- Cards.GetCardUtilitySites: the sites a card update can go to (SiteId, Name).
DROP PROCEDURE IF EXISTS stp_GetCardUtilitySites //
CREATE PROCEDURE stp_GetCardUtilitySites(IN vGroupId VARCHAR(10))
BEGIN
    SELECT SiteId, IFNULL(ShortName, Name) AS Name FROM Site ORDER BY SiteId;
END //

-- Cards.SaveCardUtilityRequest: files a request for the service engine (vAction 'Update', 'Resend',
-- 'Backup' or 'Restore') in its queue (CardUpdateSiteRequest, ResendCardRequest,
-- CardBackupRestoreRequest 'B'/'R'). Result '1' filed, '-1' one of the same kind is still pending
-- or running for the site, '-2' no such site.
DROP PROCEDURE IF EXISTS stp_SaveCardUtilityRequest //
CREATE PROCEDURE stp_SaveCardUtilityRequest(IN vSiteId VARCHAR(3), IN vAction VARCHAR(10), IN vLoginName VARCHAR(30))
BEGIN
    DECLARE vResult VARCHAR(10) DEFAULT '1';
    IF NOT EXISTS (SELECT 1 FROM Site WHERE SiteId = vSiteId) THEN
        SET vResult = '-2';
    ELSEIF vAction = 'Update' THEN
        IF EXISTS (SELECT 1 FROM CardUpdateSiteRequest WHERE SiteId = vSiteId AND Status IN ('Pending', 'Started')) THEN
            SET vResult = '-1';
        ELSE
            INSERT INTO CardUpdateSiteRequest (SiteId, UserName) VALUES (vSiteId, vLoginName);
        END IF;
    ELSEIF vAction = 'Resend' THEN
        IF EXISTS (SELECT 1 FROM ResendCardRequest WHERE SiteId = vSiteId AND Status IN ('Pending', 'Started')) THEN
            SET vResult = '-1';
        ELSE
            INSERT INTO ResendCardRequest (SiteId, UserId) VALUES (vSiteId, vLoginName);
        END IF;
    ELSE
        IF EXISTS (SELECT 1 FROM CardBackupRestoreRequest WHERE SiteId = vSiteId AND Status IN ('Pending', 'Started')) THEN
            SET vResult = '-1';
        ELSE
            INSERT INTO CardBackupRestoreRequest (SiteId, UserId, BackupOrRestore)
            VALUES (vSiteId, vLoginName, IF(vAction = 'Restore', 'R', 'B'));
        END IF;
    END IF;
    SELECT vResult AS Result;
END //

-- Cards.GetCardUtilityHistory: the card requests of the sites in vSiteIds (comma-separated; empty =
-- every site) of kind vActivity ('All', 'Update', 'Resend', 'Backup', 'Restore'), newest first:
-- SiteId, Activity, RequestTime, UserName, Status, Message.
DROP PROCEDURE IF EXISTS stp_GetCardUtilityHistory //
CREATE PROCEDURE stp_GetCardUtilityHistory(IN vSiteIds TEXT, IN vActivity VARCHAR(10))
BEGIN
    SELECT SiteId, Activity, RequestTime, UserName, Status, Message FROM (
        SELECT SiteId, 'Update' AS Activity, RequestTime, UserName, Status, Message FROM CardUpdateSiteRequest
        UNION ALL
        SELECT SiteId, 'Resend', RequestTime, UserId, Status, Message FROM ResendCardRequest
        UNION ALL
        SELECT SiteId, IF(BackupOrRestore = 'R', 'Restore', 'Backup'), RequestTime, UserId, Status, Message
        FROM CardBackupRestoreRequest) h
    WHERE (IFNULL(vSiteIds, '') = '' OR FIND_IN_SET(SiteId, vSiteIds) > 0)
      AND (IFNULL(vActivity, 'All') = 'All' OR Activity = vActivity)
    ORDER BY RequestTime DESC, SiteId;
END //

-- Cards.ClearCardUtilityHistory: deletes the finished card requests (not those pending or running)
-- of those sites and kind. Result: the number deleted, or '-755' when there was nothing to clear.
DROP PROCEDURE IF EXISTS stp_ClearCardUtilityHistory //
CREATE PROCEDURE stp_ClearCardUtilityHistory(IN vSiteIds TEXT, IN vActivity VARCHAR(10), IN vLoginName VARCHAR(30))
BEGIN
    DECLARE iCleared INT DEFAULT 0;
    IF IFNULL(vActivity, 'All') IN ('All', 'Update') THEN
        DELETE FROM CardUpdateSiteRequest WHERE Status NOT IN ('Pending', 'Started')
          AND (IFNULL(vSiteIds, '') = '' OR FIND_IN_SET(SiteId, vSiteIds) > 0);
        SET iCleared = iCleared + ROW_COUNT();
    END IF;
    IF IFNULL(vActivity, 'All') IN ('All', 'Resend') THEN
        DELETE FROM ResendCardRequest WHERE Status NOT IN ('Pending', 'Started')
          AND (IFNULL(vSiteIds, '') = '' OR FIND_IN_SET(SiteId, vSiteIds) > 0);
        SET iCleared = iCleared + ROW_COUNT();
    END IF;
    IF IFNULL(vActivity, 'All') IN ('All', 'Backup', 'Restore') THEN
        DELETE FROM CardBackupRestoreRequest WHERE Status NOT IN ('Pending', 'Started')
          AND (IFNULL(vActivity, 'All') = 'All' OR BackupOrRestore = IF(vActivity = 'Restore', 'R', 'B'))
          AND (IFNULL(vSiteIds, '') = '' OR FIND_IN_SET(SiteId, vSiteIds) > 0);
        SET iCleared = iCleared + ROW_COUNT();
    END IF;
    SELECT IF(iCleared = 0, '-755', CAST(iCleared AS CHAR)) AS Result;
END //

-- ---------------------------------------------------------------- accounts

-- Cards.GetAccountInfo: one page (from 0) of the accounts whose vSearchType field ('Account ID',
-- 'Name' or 'Address') starts with vSearchText (empty = all), sorted by vSortColumn: AcctNum,
-- AcctName, ContName, Phone, Cards (how many), LastDate, Status and SysActNum.
DROP PROCEDURE IF EXISTS stp_GetAccountInfo //
CREATE PROCEDURE stp_GetAccountInfo(IN iPageIndex INT, IN iPageSize INT, IN vSearchType VARCHAR(20), IN vSearchText VARCHAR(50),
    IN vSortColumn VARCHAR(30), IN vSortDir VARCHAR(4), IN vGroupId VARCHAR(10), OUT iTotalRecords INT)
BEGIN
    DECLARE iOffset INT DEFAULT GREATEST(IFNULL(iPageIndex, 0), 0) * IFNULL(iPageSize, 50);
    DECLARE iRows INT DEFAULT IFNULL(iPageSize, 50);
    DECLARE vLike VARCHAR(60) DEFAULT CONCAT(IFNULL(vSearchText, ''), '%');
    SELECT COUNT(*) INTO iTotalRecords FROM Account a
    WHERE a.AcctNum <> 'Global Card'
      AND (CASE vSearchType WHEN 'Name' THEN IFNULL(a.AcctName, '') WHEN 'Address' THEN IFNULL(a.Address1, '')
           ELSE a.AcctNum END) LIKE vLike;
    SELECT a.AcctNum, a.AcctName, a.ContName, a.Phone,
           (SELECT COUNT(*) FROM Card c WHERE c.AcctNum = a.AcctNum) AS Cards, a.LastDate, a.Status, a.SysActNum
    FROM Account a
    WHERE a.AcctNum <> 'Global Card'
      AND (CASE vSearchType WHEN 'Name' THEN IFNULL(a.AcctName, '') WHEN 'Address' THEN IFNULL(a.Address1, '')
           ELSE a.AcctNum END) LIKE vLike
    ORDER BY
        CASE WHEN vSortDir = 'Desc' THEN NULL WHEN vSortColumn = 'AcctName' THEN a.AcctName
             ELSE LPAD(a.AcctNum, 20, '0') END ASC,
        CASE WHEN vSortDir <> 'Desc' THEN NULL WHEN vSortColumn = 'AcctName' THEN a.AcctName
             ELSE LPAD(a.AcctNum, 20, '0') END DESC
    LIMIT iOffset, iRows;
END //

-- Cards.GetAccountDetails: table 0 the account (TimeStamp as text is its row version), table 1 its
-- cards (CardNumber, Name, CardType).
DROP PROCEDURE IF EXISTS stp_GetAccountDetails //
CREATE PROCEDURE stp_GetAccountDetails(IN vAcctNum VARCHAR(20))
BEGIN
    SELECT AcctNum, SysActNum, AcctName, ShortName, Status, ContName, Address1, Address2, Address3, Address4, ZipCode,
           Phone, Mobile, Fax, Email, OpenDate, ProdRestrictCode, QtyRestrictCode, DailyAlloc, MonthAlloc, ExpDate,
           User1, User2, User3, User4, Note, PromptSeq, Verify1LetterCode, Verify1Data, Verify2LetterCode, Verify2Data,
           Verify3LetterCode, Verify3Data, LastDate, (SELECT COUNT(*) FROM Card c WHERE c.AcctNum = a.AcctNum) AS Cards,
           DATE_FORMAT(TimeStamp, '%Y%m%d%H%i%s%f') AS TimeStamp
    FROM Account a WHERE AcctNum = vAcctNum;
    SELECT CardNumber, Name, CardType FROM Card WHERE AcctNum = vAcctNum ORDER BY LPAD(CardNumber, 20, '0');
END //

-- Cards.SaveAccount (vMode 'Insert' or 'Update'): Result '1' added, '2' updated, '-1' the account
-- number is taken (also by a deleted account, which can be restored), '-777' changed or deleted
-- since it was read.
DROP PROCEDURE IF EXISTS stp_SaveAccount //
CREATE PROCEDURE stp_SaveAccount(IN vMode VARCHAR(10), IN vAcctNum VARCHAR(20), IN vSysActNum VARCHAR(20), IN vAcctName VARCHAR(50),
    IN vShortName VARCHAR(20), IN vStatus VARCHAR(10), IN vContName VARCHAR(50), IN vAddress1 VARCHAR(50), IN vAddress2 VARCHAR(50),
    IN vAddress3 VARCHAR(50), IN vAddress4 VARCHAR(50), IN vZipCode VARCHAR(10), IN vPhone VARCHAR(30), IN vMobile VARCHAR(30),
    IN vFax VARCHAR(30), IN vEmail VARCHAR(100), IN vOpenDate VARCHAR(30), IN vProdRestrictCode VARCHAR(10),
    IN vQtyRestrictCode VARCHAR(10), IN vDailyAlloc VARCHAR(12), IN vMonthAlloc VARCHAR(12), IN vExpDate VARCHAR(30),
    IN vUser1 VARCHAR(50), IN vUser2 VARCHAR(50), IN vUser3 VARCHAR(50), IN vUser4 VARCHAR(50), IN vNote VARCHAR(255),
    IN vPromptSeq VARCHAR(9), IN vVerify1LetterCode VARCHAR(10), IN vVerify1Data VARCHAR(20), IN vVerify2LetterCode VARCHAR(10),
    IN vVerify2Data VARCHAR(20), IN vVerify3LetterCode VARCHAR(10), IN vVerify3Data VARCHAR(20), IN vLoginName VARCHAR(50),
    IN vTimeStamp VARCHAR(30))
BEGIN
    DECLARE vResult VARCHAR(10);
    IF vMode = 'Insert' THEN
        IF EXISTS (SELECT 1 FROM Account WHERE AcctNum = vAcctNum) OR EXISTS (SELECT 1 FROM AccountDeleted WHERE AcctNum = vAcctNum)
           OR vAcctNum = 'Global Card' THEN
            SET vResult = '-1';
        ELSE
            INSERT INTO Account (AcctNum, SysActNum, AcctName, ShortName, Status, ContName, Address1, Address2, Address3, Address4,
                                 ZipCode, Phone, Mobile, Fax, Email, OpenDate, ProdRestrictCode, QtyRestrictCode, DailyAlloc,
                                 MonthAlloc, ExpDate, User1, User2, User3, User4, Note, PromptSeq, Verify1LetterCode, Verify1Data,
                                 Verify2LetterCode, Verify2Data, Verify3LetterCode, Verify3Data, Modified)
            VALUES (vAcctNum, NULLIF(vSysActNum, ''), vAcctName, vShortName, vStatus, vContName, vAddress1, vAddress2, vAddress3,
                    vAddress4, vZipCode, vPhone, vMobile, vFax, vEmail, IFNULL(NULLIF(vOpenDate, ''), NOW(3)),
                    NULLIF(vProdRestrictCode, ''), NULLIF(vQtyRestrictCode, ''), NULLIF(vDailyAlloc, ''), NULLIF(vMonthAlloc, ''),
                    NULLIF(vExpDate, ''), vUser1, vUser2, vUser3, vUser4, vNote, vPromptSeq, NULLIF(vVerify1LetterCode, ''),
                    vVerify1Data, NULLIF(vVerify2LetterCode, ''), vVerify2Data, NULLIF(vVerify3LetterCode, ''), vVerify3Data, 1);
            SET vResult = '1';
        END IF;
    ELSEIF NOT EXISTS (SELECT 1 FROM Account WHERE AcctNum = vAcctNum AND DATE_FORMAT(TimeStamp, '%Y%m%d%H%i%s%f') = vTimeStamp) THEN
        SET vResult = '-777';
    ELSE
        UPDATE Account
        SET SysActNum = NULLIF(vSysActNum, ''), AcctName = vAcctName, ShortName = vShortName, Status = vStatus,
            ContName = vContName, Address1 = vAddress1, Address2 = vAddress2, Address3 = vAddress3, Address4 = vAddress4,
            ZipCode = vZipCode, Phone = vPhone, Mobile = vMobile, Fax = vFax, Email = vEmail,
            OpenDate = IFNULL(NULLIF(vOpenDate, ''), OpenDate), ProdRestrictCode = NULLIF(vProdRestrictCode, ''),
            QtyRestrictCode = NULLIF(vQtyRestrictCode, ''), DailyAlloc = NULLIF(vDailyAlloc, ''),
            MonthAlloc = NULLIF(vMonthAlloc, ''), ExpDate = NULLIF(vExpDate, ''), User1 = vUser1, User2 = vUser2,
            User3 = vUser3, User4 = vUser4, Note = vNote, PromptSeq = vPromptSeq,
            Verify1LetterCode = NULLIF(vVerify1LetterCode, ''), Verify1Data = vVerify1Data,
            Verify2LetterCode = NULLIF(vVerify2LetterCode, ''), Verify2Data = vVerify2Data,
            Verify3LetterCode = NULLIF(vVerify3LetterCode, ''), Verify3Data = vVerify3Data, Modified = 1
        WHERE AcctNum = vAcctNum;
        SET vResult = '2';
    END IF;
    SELECT vResult AS Result;
END //

-- Cards.DeleteAccount: moves the account to AccountDeleted; its cards go to account
-- vReassignAcctNum when one is given, else they are deleted (CardDeleted). Result '1' deleted,
-- '-777' changed or deleted since it was read, '-1' vReassignAcctNum is no account.
DROP PROCEDURE IF EXISTS stp_DeleteAccount //
CREATE PROCEDURE stp_DeleteAccount(IN vAcctNum VARCHAR(20), IN vLoginName VARCHAR(50), IN vReassignAcctNum VARCHAR(20),
    IN vTimeStamp VARCHAR(30))
BEGIN
    DECLARE vResult VARCHAR(10) DEFAULT '1';
    IF NOT EXISTS (SELECT 1 FROM Account WHERE AcctNum = vAcctNum AND DATE_FORMAT(TimeStamp, '%Y%m%d%H%i%s%f') = vTimeStamp) THEN
        SET vResult = '-777';
    ELSEIF IFNULL(vReassignAcctNum, '') <> '' AND vReassignAcctNum <> 'Global Card'
           AND NOT EXISTS (SELECT 1 FROM Account WHERE AcctNum = vReassignAcctNum AND AcctNum <> vAcctNum) THEN
        SET vResult = '-1';
    ELSE
        DELETE FROM AccountDeleted WHERE AcctNum = vAcctNum;
        INSERT INTO AccountDeleted (AcctNum, SysActNum, AcctName, ShortName, Status, ContName, Address1, Address2, Address3,
                                    Address4, ZipCode, Phone, Mobile, Fax, Email, OpenDate, ProdRestrictCode, QtyRestrictCode,
                                    DailyAlloc, MonthAlloc, ExpDate, User1, User2, User3, User4, Note, PromptSeq,
                                    Verify1LetterCode, Verify1Data, Verify2LetterCode, Verify2Data, Verify3LetterCode, Verify3Data,
                                    LastDate, DeletedOn, DeletedBy, DelType)
        SELECT AcctNum, SysActNum, AcctName, ShortName, Status, ContName, Address1, Address2, Address3, Address4, ZipCode, Phone,
               Mobile, Fax, Email, OpenDate, ProdRestrictCode, QtyRestrictCode, DailyAlloc, MonthAlloc, ExpDate, User1, User2,
               User3, User4, Note, PromptSeq, Verify1LetterCode, Verify1Data, Verify2LetterCode, Verify2Data, Verify3LetterCode,
               Verify3Data, LastDate, NOW(3), vLoginName,
               IF(IFNULL(vReassignAcctNum, '') = '', 'Cards deleted', CONCAT('Cards moved to ', vReassignAcctNum))
        FROM Account WHERE AcctNum = vAcctNum;
        IF IFNULL(vReassignAcctNum, '') = '' THEN
            DELETE FROM CardDeleted WHERE CardNumber IN (SELECT CardNumber FROM Card WHERE AcctNum = vAcctNum);
            INSERT INTO CardDeleted (CardNumber, AcctNum, Name, DeletedOn, DeletedBy)
            SELECT CardNumber, AcctNum, Name, NOW(3), vLoginName FROM Card WHERE AcctNum = vAcctNum;
            DELETE FROM Card WHERE AcctNum = vAcctNum;
        ELSE
            UPDATE Card SET AcctNum = vReassignAcctNum, IsGlobalCard = vReassignAcctNum = 'Global Card', Modified = 1
            WHERE AcctNum = vAcctNum;
        END IF;
        DELETE FROM Account WHERE AcctNum = vAcctNum;
    END IF;
    SELECT vResult AS Result;
END //

-- Cards.GetDeletedAccounts: one page (from 0) of the deleted accounts, newest first by default:
-- AcctNum, AcctName, ContName, DeletedOn, DelType.
DROP PROCEDURE IF EXISTS stp_GetDeletedAccounts //
CREATE PROCEDURE stp_GetDeletedAccounts(IN iPageIndex INT, IN iPageSize INT, IN vSortColumn VARCHAR(30), IN vSortDir VARCHAR(4),
    OUT iTotalRecords INT)
BEGIN
    DECLARE iOffset INT DEFAULT GREATEST(IFNULL(iPageIndex, 0), 0) * IFNULL(iPageSize, 50);
    DECLARE iRows INT DEFAULT IFNULL(iPageSize, 50);
    SELECT COUNT(*) INTO iTotalRecords FROM AccountDeleted;
    SELECT AcctNum, AcctName, ContName, DeletedOn, DelType FROM AccountDeleted
    ORDER BY
        CASE WHEN vSortDir = 'Desc' THEN NULL WHEN vSortColumn = 'AcctNum' THEN LPAD(AcctNum, 20, '0')
             WHEN vSortColumn = 'AcctName' THEN AcctName ELSE NULL END ASC,
        CASE WHEN vSortDir <> 'Desc' THEN NULL WHEN vSortColumn = 'AcctNum' THEN LPAD(AcctNum, 20, '0')
             WHEN vSortColumn = 'AcctName' THEN AcctName ELSE NULL END DESC,
        DeletedOn DESC
    LIMIT iOffset, iRows;
END //

-- Cards.RestoreAccount: brings a deleted account back (the cards deleted with it stay deleted).
-- Result '1' restored, '-1' the number is in use again, '-777' no such deleted account.
DROP PROCEDURE IF EXISTS stp_RestoreAccount //
CREATE PROCEDURE stp_RestoreAccount(IN vAcctNum VARCHAR(20), IN vLoginName VARCHAR(50))
BEGIN
    DECLARE vResult VARCHAR(10) DEFAULT '1';
    IF NOT EXISTS (SELECT 1 FROM AccountDeleted WHERE AcctNum = vAcctNum) THEN
        SET vResult = '-777';
    ELSEIF EXISTS (SELECT 1 FROM Account WHERE AcctNum = vAcctNum) THEN
        SET vResult = '-1';
    ELSE
        INSERT INTO Account (AcctNum, SysActNum, AcctName, ShortName, Status, ContName, Address1, Address2, Address3, Address4,
                             ZipCode, Phone, Mobile, Fax, Email, OpenDate, ProdRestrictCode, QtyRestrictCode, DailyAlloc, MonthAlloc,
                             ExpDate, User1, User2, User3, User4, Note, PromptSeq, Verify1LetterCode, Verify1Data, Verify2LetterCode,
                             Verify2Data, Verify3LetterCode, Verify3Data, LastDate, Modified)
        SELECT AcctNum, SysActNum, AcctName, ShortName, Status, ContName, Address1, Address2, Address3, Address4, ZipCode, Phone,
               Mobile, Fax, Email, OpenDate, ProdRestrictCode, QtyRestrictCode, DailyAlloc, MonthAlloc, ExpDate, User1, User2,
               User3, User4, Note, PromptSeq, Verify1LetterCode, Verify1Data, Verify2LetterCode, Verify2Data, Verify3LetterCode,
               Verify3Data, LastDate, 1
        FROM AccountDeleted WHERE AcctNum = vAcctNum;
        DELETE FROM AccountDeleted WHERE AcctNum = vAcctNum;
    END IF;
    SELECT vResult AS Result;
END //

DELIMITER ;
