-- PhoenixSQL database (MariaDB): the desktop application's Administration screens, part 2 — the
-- system settings (system setup) pages as PhoenixNextGen.PhoenixCore's Admin.Settings.cs calls
-- them (sysSettingsDetailsViewModelcs), and the tables SYSTEM and SYSTEMCODES with the procedure
-- UPDATESYSTEMSETTINGS that the older SystemSettingsPage reads and writes through DataAccess.
-- Written from their callers. Re-runnable.

-- The flags and user strings of the settings pages, in the one SystemSettings row (Id 1). UOM and
-- Distance hold 'True' (gallons, miles) or 'False'.
ALTER TABLE SystemSettings
    ADD COLUMN IF NOT EXISTS UseAcctsOnSys BOOLEAN NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS AutoPin BOOLEAN NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS Prod150 BOOLEAN NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS BadOd_SingleDigit BOOLEAN NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS BadOd_SameSeq BOOLEAN NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS BadOd_Incremental BOOLEAN NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS BadOd_EstMPG BOOLEAN NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS PasswordStrength VARCHAR(10) NULL,
    ADD COLUMN IF NOT EXISTS UpdateAnyModifiedCard BOOLEAN NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS PasswordType INT NULL,
    ADD COLUMN IF NOT EXISTS RWChipKey BOOLEAN NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS MiscKBTitle VARCHAR(50) NULL,
    ADD COLUMN IF NOT EXISTS AcctUser1 VARCHAR(50) NULL,
    ADD COLUMN IF NOT EXISTS AcctUser2 VARCHAR(50) NULL,
    ADD COLUMN IF NOT EXISTS AcctUser3 VARCHAR(50) NULL,
    ADD COLUMN IF NOT EXISTS AcctUser4 VARCHAR(50) NULL,
    ADD COLUMN IF NOT EXISTS CrdUser1 VARCHAR(50) NULL,
    ADD COLUMN IF NOT EXISTS CrdUser2 VARCHAR(50) NULL,
    ADD COLUMN IF NOT EXISTS Crd1Title VARCHAR(50) NULL,
    ADD COLUMN IF NOT EXISTS TranCrd1Short VARCHAR(20) NULL,
    ADD COLUMN IF NOT EXISTS Crd2Title VARCHAR(50) NULL,
    ADD COLUMN IF NOT EXISTS TranCrd2Short VARCHAR(20) NULL;

-- FromAdds is the sender of the system error log's mail, the engine's own FROM address.
INSERT IGNORE INTO SystemSettings (Id, CompanyName, UOM, Distance, PasswordStrength, PasswordType, FromAdds)
VALUES (1, '', 'True', 'True', '6', 1, 'serviceengine@localhost');

-- The chip key lists: LimitType '20' odometer lower limits, '21' upper limits, '22' daily limits,
-- '23' methods, each by code.
CREATE TABLE IF NOT EXISTS ChipKeyLimits (
    LimitType CHAR(2) NOT NULL,
    Code VARCHAR(10) NOT NULL,
    Description VARCHAR(50) NULL,
    PRIMARY KEY (LimitType, Code)
);

-- The older system settings page's own tables: its one SYSTEM row and its SYSTEMCODES rows, keyed
-- by group prefix and code (01/02 reasonability, 10 products, 11 product restrictions, 12 quantity
-- restrictions, 13 message prompts, 20-23 chip keys, 40 card status, 41 card types).
CREATE TABLE IF NOT EXISTS SYSTEM (
    SYSTEMID INT NOT NULL PRIMARY KEY,
    SYFSCACCTCARDS BOOLEAN NOT NULL DEFAULT 0,
    SYCARDUPDATERATE DECIMAL(5,0) NOT NULL DEFAULT 0,
    SYGALLONS BOOLEAN NOT NULL DEFAULT 0,
    SYMPG BOOLEAN NOT NULL DEFAULT 0,
    SYAUTOPIN BOOLEAN NOT NULL DEFAULT 0,
    SYRWCHIPKEY BOOLEAN NOT NULL DEFAULT 0,
    SYMOREPRODS BOOLEAN NOT NULL DEFAULT 0,
    SYFSCBADIGCHK BOOLEAN NOT NULL DEFAULT 0,
    SYFSCBADODOMSAMEDIG BOOLEAN NOT NULL DEFAULT 0,
    SYFSCBADODOMSEQ BOOLEAN NOT NULL DEFAULT 0,
    SYFSCBADODOMTRACK BOOLEAN NOT NULL DEFAULT 0,
    SYCOMPANYNAME VARCHAR(50) NOT NULL DEFAULT '',
    SYFSCACCTUSER1 VARCHAR(50) NOT NULL DEFAULT '',
    SYFSCACCTUSER2 VARCHAR(50) NOT NULL DEFAULT '',
    SYFSCACCTUSER3 VARCHAR(50) NOT NULL DEFAULT '',
    SYFSCACCTUSER4 VARCHAR(50) NOT NULL DEFAULT '',
    SYFSCCARDUSER1 VARCHAR(50) NOT NULL DEFAULT '',
    SYFSCCARDUSER2 VARCHAR(50) NOT NULL DEFAULT '',
    SYCARDUSERFIELD1TITLE VARCHAR(50) NOT NULL DEFAULT '',
    SYCARDUSERFIELD1SHORTNAME VARCHAR(20) NOT NULL DEFAULT '',
    SYCARDUSERFIELD2TITLE VARCHAR(50) NOT NULL DEFAULT '',
    SYCARDUSERFIELD2SHORTNAME VARCHAR(20) NOT NULL DEFAULT '',
    SYMISCENTRYTITLE VARCHAR(50) NOT NULL DEFAULT ''
);

INSERT IGNORE INTO SYSTEM (SYSTEMID, SYGALLONS, SYMPG) VALUES (1, 1, 1);

CREATE TABLE IF NOT EXISTS SYSTEMCODES (
    SYSTEMCODEKEYID VARCHAR(10) NOT NULL PRIMARY KEY,
    SYSTEMCODEDESCRIP VARCHAR(100) NOT NULL DEFAULT '',
    SYSTEMCODESNAME VARCHAR(20) NOT NULL DEFAULT '',
    SYSTEMCODEMPG BOOLEAN NOT NULL DEFAULT 0
);

DELIMITER //

-- Item n (from 1) of a list joined with vSeparator; NULL past its end.
DROP FUNCTION IF EXISTS fn_AdminListItem //
CREATE FUNCTION fn_AdminListItem(vList TEXT, vSeparator VARCHAR(5), n INT) RETURNS TEXT DETERMINISTIC
BEGIN
    IF vList IS NULL OR n > (CHAR_LENGTH(vList) - CHAR_LENGTH(REPLACE(vList, vSeparator, ''))) / CHAR_LENGTH(vSeparator) + 1 THEN
        RETURN NULL;
    END IF;
    RETURN SUBSTRING_INDEX(SUBSTRING_INDEX(vList, vSeparator, n), vSeparator, -1);
END //

-- Admin.LoadSystemSetup: every settings page, one row per slot for the lists.
DROP PROCEDURE IF EXISTS stp_LoadSystemSetup //
CREATE PROCEDURE stp_LoadSystemSetup()
BEGIN
    SELECT UseAcctsOnSys, UOM, Distance, AutoPin, Prod150, BadOd_SingleDigit, BadOd_SameSeq, BadOd_Incremental,
           BadOd_EstMPG, PasswordStrength, UpdateAnyModifiedCard, PasswordType, RWChipKey
    FROM SystemSettings WHERE Id = 1;
    SELECT CompanyName, MiscKBTitle, AcctUser1, AcctUser2, AcctUser3, AcctUser4, CrdUser1, CrdUser2, Crd1Title,
           TranCrd1Short, Crd2Title, TranCrd2Short
    FROM SystemSettings WHERE Id = 1;
    SELECT IFNULL(r.Description, '') AS Description
    FROM seq_0_to_15 s LEFT JOIN Reasonability r ON r.Code = LPAD(s.seq, 2, '0') ORDER BY s.seq;
    SELECT IFNULL(p.Description, '') AS Description, IFNULL(p.Short, '') AS Short, IFNULL(p.AffectsMPG, 0) = 1 AS AffectsMPG
    FROM seq_1_to_150 s LEFT JOIN Products p ON p.ProdId = s.seq ORDER BY s.seq;
    SELECT IFNULL(q.Description, '') AS Description
    FROM seq_0_to_15 s LEFT JOIN QtyRestriction q ON q.Code = LPAD(s.seq, 2, '0') ORDER BY s.seq;
    SELECT IFNULL(r.Description, '') AS Description
    FROM seq_0_to_15 s LEFT JOIN ProdRestriction r ON r.ProdRestrictCode = LPAD(s.seq, 2, '0') ORDER BY s.seq;
    SELECT IFNULL(p.PromptName, '') AS Prompt, IFNULL(p.PromptType, '') AS Type, IFNULL(CAST(p.PromptLength AS CHAR), '') AS Length
    FROM seq_0_to_20 s LEFT JOIN Prompts p ON p.PromptId = s.seq ORDER BY s.seq;
    SELECT DATE_FORMAT(TimeStamp, '%Y%m%d%H%i%s%f') AS TimeStamp FROM SystemSettings WHERE Id = 1;
    SELECT IFNULL(c.Description, '') AS Description
    FROM seq_1_to_15 s LEFT JOIN ChipKeyLimits c ON c.LimitType = '20' AND c.Code = LPAD(s.seq, 2, '0') ORDER BY s.seq;
    SELECT IFNULL(c.Description, '') AS Description
    FROM seq_1_to_15 s LEFT JOIN ChipKeyLimits c ON c.LimitType = '21' AND c.Code = LPAD(s.seq, 2, '0') ORDER BY s.seq;
    SELECT IFNULL(c.Description, '') AS Description
    FROM seq_0_to_15 s LEFT JOIN CardStatus c ON c.Code = LPAD(s.seq, 2, '0') ORDER BY s.seq;
    SELECT IFNULL(c.Description, '') AS Description
    FROM seq_0_to_9 s LEFT JOIN ChipKeyLimits c ON c.LimitType = '22' AND c.Code = LPAD(s.seq, 2, '0') ORDER BY s.seq;
    SELECT IFNULL(c.Description, '') AS Description
    FROM seq_0_to_4 s LEFT JOIN ChipKeyLimits c ON c.LimitType = '23' AND c.Code = LPAD(s.seq, 2, '0') ORDER BY s.seq;
    SELECT IFNULL(c.Description, '') AS cardtype
    FROM seq_1_to_65 s LEFT JOIN CardType c ON c.Priority = s.seq ORDER BY s.seq;
END //

-- The flag pages: each updates its columns and returns the settings row's new version (vTimeStamp
-- is the version the page read; the last save wins).
DROP PROCEDURE IF EXISTS stp_SavePasswordRequirements //
CREATE PROCEDURE stp_SavePasswordRequirements(IN vPasswordStrength VARCHAR(10), IN iPasswordType INT, IN vLoginName VARCHAR(50),
    IN vTimeStamp VARCHAR(30), OUT vNewTimeStamp VARCHAR(30))
BEGIN
    UPDATE SystemSettings SET PasswordStrength = vPasswordStrength, PasswordType = iPasswordType WHERE Id = 1;
    INSERT INTO AuditTrail (data, Action, loginname, record)
    VALUES (CONCAT('<SystemSetup><PasswordStrength>', IFNULL(vPasswordStrength, ''), '</PasswordStrength><PasswordType>',
                   IFNULL(iPasswordType, ''), '</PasswordType></SystemSetup>'),
            'Admin - System Setup - Password Requirements - Edit', vLoginName, 'Password Requirements');
    SELECT DATE_FORMAT(TimeStamp, '%Y%m%d%H%i%s%f') INTO vNewTimeStamp FROM SystemSettings WHERE Id = 1;
END //

DROP PROCEDURE IF EXISTS stp_SaveGeneralSetup //
CREATE PROCEDURE stp_SaveGeneralSetup(IN bGallons BOOLEAN, IN bMiles BOOLEAN, IN bAutoPin BOOLEAN, IN bMoreProducts BOOLEAN,
    IN bRWChipKey BOOLEAN, IN vLoginName VARCHAR(50), IN vTimeStamp VARCHAR(30), OUT vNewTimeStamp VARCHAR(30))
BEGIN
    UPDATE SystemSettings
    SET UOM = IF(bGallons, 'True', 'False'), Distance = IF(bMiles, 'True', 'False'), AutoPin = bAutoPin,
        Prod150 = bMoreProducts, RWChipKey = bRWChipKey
    WHERE Id = 1;
    INSERT INTO AuditTrail (data, Action, loginname, record)
    VALUES (CONCAT('<SystemSetup><Gallons>', bGallons, '</Gallons><Miles>', bMiles, '</Miles><AutoPin>', bAutoPin,
                   '</AutoPin><Products150>', bMoreProducts, '</Products150><RWChipKey>', bRWChipKey, '</RWChipKey></SystemSetup>'),
            'Admin - System Setup - General Setup - Edit', vLoginName, 'General Setup');
    SELECT DATE_FORMAT(TimeStamp, '%Y%m%d%H%i%s%f') INTO vNewTimeStamp FROM SystemSettings WHERE Id = 1;
END //

DROP PROCEDURE IF EXISTS stp_SaveOdometerTracking //
CREATE PROCEDURE stp_SaveOdometerTracking(IN bSingleDigit BOOLEAN, IN bSameSeq BOOLEAN, IN bIncremental BOOLEAN, IN bEstMPG BOOLEAN,
    IN vLoginName VARCHAR(50), IN vTimeStamp VARCHAR(30), OUT vNewTimeStamp VARCHAR(30))
BEGIN
    UPDATE SystemSettings
    SET BadOd_SingleDigit = bSingleDigit, BadOd_SameSeq = bSameSeq, BadOd_Incremental = bIncremental, BadOd_EstMPG = bEstMPG
    WHERE Id = 1;
    INSERT INTO AuditTrail (data, Action, loginname, record)
    VALUES (CONCAT('<SystemSetup><SingleDigit>', bSingleDigit, '</SingleDigit><SameDigits>', bSameSeq, '</SameDigits><Sequential>',
                   bIncremental, '</Sequential><NotDefinedRange>', bEstMPG, '</NotDefinedRange></SystemSetup>'),
            'Admin - System Setup - Bad Odometer Tracking - Edit', vLoginName, 'Bad Odometer Tracking');
    SELECT DATE_FORMAT(TimeStamp, '%Y%m%d%H%i%s%f') INTO vNewTimeStamp FROM SystemSettings WHERE Id = 1;
END //

DROP PROCEDURE IF EXISTS stp_SaveFSCUsesAccountCards //
CREATE PROCEDURE stp_SaveFSCUsesAccountCards(IN bUseAcctsOnSys BOOLEAN, IN bUpdateAnyModifiedCard BOOLEAN, IN vLoginName VARCHAR(50),
    IN vTimeStamp VARCHAR(30), OUT vNewTimeStamp VARCHAR(30))
BEGIN
    UPDATE SystemSettings SET UseAcctsOnSys = bUseAcctsOnSys, UpdateAnyModifiedCard = bUpdateAnyModifiedCard WHERE Id = 1;
    INSERT INTO AuditTrail (data, Action, loginname, record)
    VALUES (CONCAT('<SystemSetup><UseAccountCards>', bUseAcctsOnSys, '</UseAccountCards><UpdateAnyModifiedCard>',
                   bUpdateAnyModifiedCard, '</UpdateAnyModifiedCard></SystemSetup>'),
            'Admin - System Setup - Fuel Site Controller - Edit', vLoginName, 'Fuel Site Controller');
    SELECT DATE_FORMAT(TimeStamp, '%Y%m%d%H%i%s%f') INTO vNewTimeStamp FROM SystemSettings WHERE Id = 1;
END //

-- Admin.SaveUserStrings.
DROP PROCEDURE IF EXISTS stp_SaveUserStrings //
CREATE PROCEDURE stp_SaveUserStrings(IN vCompanyName VARCHAR(50), IN vMiscKBTitle VARCHAR(50), IN vAcctUser1 VARCHAR(50),
    IN vAcctUser2 VARCHAR(50), IN vAcctUser3 VARCHAR(50), IN vAcctUser4 VARCHAR(50), IN vCrdUser1 VARCHAR(50), IN vCrdUser2 VARCHAR(50),
    IN vCrd1Title VARCHAR(50), IN vCrd2Title VARCHAR(50), IN vTranCrd1Short VARCHAR(20), IN vTranCrd2Short VARCHAR(20),
    IN vLoginName VARCHAR(50))
BEGIN
    UPDATE SystemSettings
    SET CompanyName = vCompanyName, MiscKBTitle = vMiscKBTitle, AcctUser1 = vAcctUser1, AcctUser2 = vAcctUser2,
        AcctUser3 = vAcctUser3, AcctUser4 = vAcctUser4, CrdUser1 = vCrdUser1, CrdUser2 = vCrdUser2, Crd1Title = vCrd1Title,
        Crd2Title = vCrd2Title, TranCrd1Short = vTranCrd1Short, TranCrd2Short = vTranCrd2Short
    WHERE Id = 1;
    INSERT INTO AuditTrail (data, Action, loginname, record)
    VALUES (CONCAT('<SystemSetup><CompanyName>', IFNULL(vCompanyName, ''), '</CompanyName></SystemSetup>'),
            'Admin - System Setup - User Strings - Edit', vLoginName, 'User Strings');
END //

-- The code lists: item n of vDescriptions belongs to item n of vCodes; a slot left empty has no row.
DROP PROCEDURE IF EXISTS stp_SaveReasonability //
CREATE PROCEDURE stp_SaveReasonability(IN vCodes TEXT, IN vDescriptions TEXT, IN vLoginName VARCHAR(50))
BEGIN
    DECLARE n INT DEFAULT 1;
    DECLARE vCode VARCHAR(10);
    DECLARE vDescription TEXT;
    SET vCode = fn_AdminListItem(vCodes, ',', n);
    WHILE vCode IS NOT NULL DO
        SET vDescription = IFNULL(fn_AdminListItem(vDescriptions, '|', n), '');
        IF vDescription = '' THEN
            DELETE FROM Reasonability WHERE Code = vCode;
        ELSE
            INSERT INTO Reasonability (Code, Description) VALUES (vCode, vDescription)
            ON DUPLICATE KEY UPDATE Description = vDescription;
        END IF;
        SET n = n + 1;
        SET vCode = fn_AdminListItem(vCodes, ',', n);
    END WHILE;
    INSERT INTO AuditTrail (data, Action, loginname, record)
    VALUES (CONCAT('<SystemSetup><Reasonability>', REPLACE(vDescriptions, '<', '&lt;'), '</Reasonability></SystemSetup>'),
            'Admin - System Setup - Reasonability - Edit', vLoginName, 'Reasonability');
END //

DROP PROCEDURE IF EXISTS stp_SaveQuantityRestrictions //
CREATE PROCEDURE stp_SaveQuantityRestrictions(IN vCodes TEXT, IN vDescriptions TEXT, IN vLoginName VARCHAR(50))
BEGIN
    DECLARE n INT DEFAULT 1;
    DECLARE vCode VARCHAR(10);
    DECLARE vDescription TEXT;
    SET vCode = fn_AdminListItem(vCodes, ',', n);
    WHILE vCode IS NOT NULL DO
        SET vDescription = IFNULL(fn_AdminListItem(vDescriptions, ',', n), '');
        IF vDescription = '' THEN
            DELETE FROM QtyRestriction WHERE Code = vCode;
        ELSE
            INSERT INTO QtyRestriction (Code, Description) VALUES (vCode, vDescription)
            ON DUPLICATE KEY UPDATE Description = vDescription;
        END IF;
        SET n = n + 1;
        SET vCode = fn_AdminListItem(vCodes, ',', n);
    END WHILE;
    INSERT INTO AuditTrail (data, Action, loginname, record)
    VALUES (CONCAT('<SystemSetup><QuantityRestriction>', REPLACE(vDescriptions, '<', '&lt;'), '</QuantityRestriction></SystemSetup>'),
            'Admin - System Setup - Quantity Restriction - Edit', vLoginName, 'Quantity Restriction');
END //

DROP PROCEDURE IF EXISTS stp_SaveProductsRestCode //
CREATE PROCEDURE stp_SaveProductsRestCode(IN vCodes TEXT, IN vDescriptions TEXT, IN vLoginName VARCHAR(50))
BEGIN
    DECLARE n INT DEFAULT 1;
    DECLARE vCode VARCHAR(10);
    DECLARE vDescription TEXT;
    SET vCode = fn_AdminListItem(vCodes, ',', n);
    WHILE vCode IS NOT NULL DO
        SET vDescription = IFNULL(fn_AdminListItem(vDescriptions, '~@', n), '');
        IF vDescription = '' THEN
            DELETE FROM ProdRestriction WHERE ProdRestrictCode = vCode;
        ELSE
            INSERT INTO ProdRestriction (ProdRestrictCode, Description) VALUES (vCode, vDescription)
            ON DUPLICATE KEY UPDATE Description = vDescription;
        END IF;
        SET n = n + 1;
        SET vCode = fn_AdminListItem(vCodes, ',', n);
    END WHILE;
    INSERT INTO AuditTrail (data, Action, loginname, record)
    VALUES (CONCAT('<SystemSetup><ProductRestriction>', REPLACE(vDescriptions, '<', '&lt;'), '</ProductRestriction></SystemSetup>'),
            'Admin - System Setup - Product Restriction - Edit', vLoginName, 'Product Restriction');
END //

DROP PROCEDURE IF EXISTS stp_SaveCardStatus //
CREATE PROCEDURE stp_SaveCardStatus(IN vCodes TEXT, IN vDescriptions TEXT, IN vLoginName VARCHAR(50))
BEGIN
    DECLARE n INT DEFAULT 1;
    DECLARE vCode VARCHAR(10);
    DECLARE vDescription TEXT;
    SET vCode = fn_AdminListItem(vCodes, ',', n);
    WHILE vCode IS NOT NULL DO
        SET vDescription = IFNULL(fn_AdminListItem(vDescriptions, '|', n), '');
        IF vDescription = '' THEN
            DELETE FROM CardStatus WHERE Code = vCode;
        ELSE
            INSERT INTO CardStatus (Code, Description) VALUES (vCode, vDescription)
            ON DUPLICATE KEY UPDATE Description = vDescription;
        END IF;
        SET n = n + 1;
        SET vCode = fn_AdminListItem(vCodes, ',', n);
    END WHILE;
    INSERT INTO AuditTrail (data, Action, loginname, record)
    VALUES (CONCAT('<SystemSetup><CardStatus>', REPLACE(vDescriptions, '<', '&lt;'), '</CardStatus></SystemSetup>'),
            'Admin - System Setup - Card Status - Edit', vLoginName, 'Card Status');
END //

-- Card types by priority (slot); a new type gets its priority as its code.
DROP PROCEDURE IF EXISTS stp_SaveCardType //
CREATE PROCEDURE stp_SaveCardType(IN vCodes TEXT, IN vDescriptions TEXT, IN vLoginName VARCHAR(50))
BEGIN
    DECLARE n INT DEFAULT 1;
    DECLARE vPriority VARCHAR(10);
    DECLARE vDescription TEXT;
    SET vPriority = fn_AdminListItem(vCodes, ',', n);
    WHILE vPriority IS NOT NULL DO
        SET vDescription = IFNULL(fn_AdminListItem(vDescriptions, '|', n), '');
        IF vDescription <> '' THEN
            IF EXISTS (SELECT 1 FROM CardType WHERE Priority = vPriority) THEN
                UPDATE CardType SET Description = vDescription WHERE Priority = vPriority;
            ELSE
                INSERT INTO CardType (Code, Description, Priority) VALUES (vPriority, vDescription, vPriority)
                ON DUPLICATE KEY UPDATE Description = vDescription, Priority = vPriority;
            END IF;
        END IF;
        SET n = n + 1;
        SET vPriority = fn_AdminListItem(vCodes, ',', n);
    END WHILE;
    INSERT INTO AuditTrail (data, Action, loginname, record)
    VALUES (CONCAT('<SystemSetup><CardTypes>', REPLACE(vDescriptions, '<', '&lt;'), '</CardTypes></SystemSetup>'),
            'Admin - System Setup - Card Types - Edit', vLoginName, 'Card Types');
END //

-- The chip key odometer limits: lower limits are LimitType '20', upper limits '21'; a code whose
-- description is blank is removed.
DROP PROCEDURE IF EXISTS stp_SaveChipKeyLimits //
CREATE PROCEDURE stp_SaveChipKeyLimits(IN vLimitType VARCHAR(2), IN vCodes TEXT, IN vDescriptions TEXT,
    IN vLoginName VARCHAR(50), IN vTag VARCHAR(20), IN vRecord VARCHAR(50))
BEGIN
    DECLARE n INT DEFAULT 1;
    DECLARE vCode VARCHAR(10);
    DECLARE vDescription TEXT;
    SET vCode = fn_AdminListItem(vCodes, ',', n);
    WHILE vCode IS NOT NULL DO
        SET vDescription = IFNULL(fn_AdminListItem(vDescriptions, ',', n), '');
        IF vDescription = '' THEN
            DELETE FROM ChipKeyLimits WHERE LimitType = vLimitType AND Code = vCode;
        ELSE
            INSERT INTO ChipKeyLimits (LimitType, Code, Description) VALUES (vLimitType, vCode, vDescription)
            ON DUPLICATE KEY UPDATE Description = vDescription;
        END IF;
        SET n = n + 1;
        SET vCode = fn_AdminListItem(vCodes, ',', n);
    END WHILE;
    INSERT INTO AuditTrail (data, Action, loginname, record)
    VALUES (CONCAT('<SystemSetup><', vTag, '>', REPLACE(vDescriptions, '<', '&lt;'), '</', vTag, '></SystemSetup>'),
            CONCAT('Admin - System Setup - ', vRecord, ' - Edit'), vLoginName, vRecord);
END //

DROP PROCEDURE IF EXISTS stp_SaveChipKeyLowerOdom //
CREATE PROCEDURE stp_SaveChipKeyLowerOdom(IN vCodes TEXT, IN vDescriptions TEXT, IN vLoginName VARCHAR(50))
BEGIN
    CALL stp_SaveChipKeyLimits('20', vCodes, vDescriptions, vLoginName, 'LowerLimits', 'ChipKey Odometer Lower Limits');
END //

DROP PROCEDURE IF EXISTS stp_SaveChipKeyUpperOdom //
CREATE PROCEDURE stp_SaveChipKeyUpperOdom(IN vCodes TEXT, IN vDescriptions TEXT, IN vLoginName VARCHAR(50))
BEGIN
    CALL stp_SaveChipKeyLimits('21', vCodes, vDescriptions, vLoginName, 'UpperLimits', 'ChipKey Odometer Upper Limits');
END //

-- Admin.SaveProducts: product n (1-150) from item n of each list.
DROP PROCEDURE IF EXISTS stp_SaveProducts //
CREATE PROCEDURE stp_SaveProducts(IN vCodes TEXT, IN vDescriptions TEXT, IN vShortNames TEXT, IN vAffectsMPG TEXT, IN vLoginName VARCHAR(50))
BEGIN
    DECLARE n INT DEFAULT 1;
    DECLARE vCode VARCHAR(10);
    DECLARE vDescription TEXT;
    SET vCode = fn_AdminListItem(vCodes, ',', n);
    WHILE vCode IS NOT NULL DO
        SET vDescription = IFNULL(fn_AdminListItem(vDescriptions, '~@', n), '');
        IF vCode REGEXP '^[0-9]+$' THEN
            IF vDescription = '' THEN
                DELETE FROM Products WHERE ProdId = CAST(vCode AS UNSIGNED);
            ELSE
                INSERT INTO Products (ProdId, Description, Short, AffectsMPG)
                VALUES (CAST(vCode AS UNSIGNED), vDescription, fn_AdminListItem(vShortNames, ',', n),
                        IFNULL(fn_AdminListItem(vAffectsMPG, ',', n), '') = 'True')
                ON DUPLICATE KEY UPDATE Description = VALUES(Description), Short = VALUES(Short), AffectsMPG = VALUES(AffectsMPG);
            END IF;
        END IF;
        SET n = n + 1;
        SET vCode = fn_AdminListItem(vCodes, ',', n);
    END WHILE;
    INSERT INTO AuditTrail (data, Action, loginname, record)
    VALUES (CONCAT('<SystemSetup><Products>', REPLACE(vShortNames, '<', '&lt;'), '</Products></SystemSetup>'),
            'Admin - System Setup - Products - Edit', vLoginName, 'Products');
END //

-- Admin.SaveMessage: prompt n (0-20) from item n+1 of each list; vIds holds the prompts' letters.
DROP PROCEDURE IF EXISTS stp_SaveMessagePrompts //
CREATE PROCEDURE stp_SaveMessagePrompts(IN vIds TEXT, IN vPrompts TEXT, IN vTypes TEXT, IN vLengths TEXT, IN vLoginName VARCHAR(50))
BEGIN
    DECLARE n INT DEFAULT 1;
    DECLARE vLength VARCHAR(10);
    WHILE fn_AdminListItem(vIds, ',', n) IS NOT NULL DO
        SET vLength = IFNULL(fn_AdminListItem(vLengths, ',', n), '');
        INSERT INTO Prompts (PromptId, PromptName, PromptType, PromptLength)
        VALUES (n - 1, fn_AdminListItem(vPrompts, ',', n), fn_AdminListItem(vTypes, ',', n),
                IF(vLength REGEXP '^[0-9]+$', CAST(vLength AS UNSIGNED), NULL))
        ON DUPLICATE KEY UPDATE PromptName = VALUES(PromptName), PromptType = VALUES(PromptType), PromptLength = VALUES(PromptLength);
        SET n = n + 1;
    END WHILE;
    INSERT INTO AuditTrail (data, Action, loginname, record)
    VALUES (CONCAT('<SystemSetup><MessagePrompts>', REPLACE(vPrompts, '<', '&lt;'), '</MessagePrompts></SystemSetup>'),
            'Admin - System Setup - Message Prompts - Edit', vLoginName, 'Message Prompts');
END //

-- The older system settings page's save (DataAccess.RunProcedure): the flags and user fields as
-- parameters, and SystemData, its code rows and titles as key/value items (items separated by
-- CHAR(30), key and value by CHAR(31)). A code row starts with its key and the value True; the
-- items that follow under the same key are its description, short name (a prompt's type) and
-- MPG flag (1/0), or a prompt's length: a prompt ("13" + its ID) is kept as "13" + length + ID,
-- where the page's load reads them. Keys starting with Y name the titles and the company name.
DROP PROCEDURE IF EXISTS UPDATESYSTEMSETTINGS //
CREATE PROCEDURE UPDATESYSTEMSETTINGS(IN Yfscacctcards INT, IN Yfscbadigchk INT, IN Yfscbadodomsamedig INT, IN Yfscbadodomseq INT,
    IN Yfscbadodomtrack INT, IN Yfscacctuser1 VARCHAR(50), IN Yfscacctuser2 VARCHAR(50), IN Yfscacctuser3 VARCHAR(50),
    IN Yfscacctuser4 VARCHAR(50), IN Yfsccarduser1 VARCHAR(50), IN Yfsccarduser2 VARCHAR(50), IN Yghgee INT, IN Yhhmpg INT,
    IN Yautopine INT, IN Yrwchipkeye INT, IN Ymoreprodse INT, IN Ycardupdaterate INT, IN SystemData TEXT)
BEGIN
    DECLARE n INT DEFAULT 1;
    DECLARE iField INT DEFAULT 0;
    DECLARE vItem TEXT;
    DECLARE vKey VARCHAR(50);
    DECLARE vValue TEXT;
    DECLARE vRowKey VARCHAR(50) DEFAULT '';

    UPDATE SYSTEM
    SET SYFSCACCTCARDS = IFNULL(Yfscacctcards, 0), SYFSCBADIGCHK = IFNULL(Yfscbadigchk, 0),
        SYFSCBADODOMSAMEDIG = IFNULL(Yfscbadodomsamedig, 0), SYFSCBADODOMSEQ = IFNULL(Yfscbadodomseq, 0),
        SYFSCBADODOMTRACK = IFNULL(Yfscbadodomtrack, 0), SYFSCACCTUSER1 = IFNULL(Yfscacctuser1, ''),
        SYFSCACCTUSER2 = IFNULL(Yfscacctuser2, ''), SYFSCACCTUSER3 = IFNULL(Yfscacctuser3, ''),
        SYFSCACCTUSER4 = IFNULL(Yfscacctuser4, ''), SYFSCCARDUSER1 = IFNULL(Yfsccarduser1, ''),
        SYFSCCARDUSER2 = IFNULL(Yfsccarduser2, ''), SYGALLONS = IFNULL(Yghgee, 0), SYMPG = IFNULL(Yhhmpg, 0),
        SYAUTOPIN = IFNULL(Yautopine, 0), SYRWCHIPKEY = IFNULL(Yrwchipkeye, 0), SYMOREPRODS = IFNULL(Ymoreprodse, 0),
        SYCARDUPDATERATE = IFNULL(Ycardupdaterate, 0)
    WHERE SYSTEMID = 1;

    SET vItem = fn_AdminListItem(SystemData, CHAR(30), n);
    WHILE vItem IS NOT NULL DO
        SET vKey = SUBSTRING_INDEX(vItem, CHAR(31), 1);
        SET vValue = SUBSTRING(vItem, CHAR_LENGTH(vKey) + 2);
        IF vKey = 'Ycardusertitle1' THEN UPDATE SYSTEM SET SYCARDUSERFIELD1TITLE = vValue WHERE SYSTEMID = 1;
        ELSEIF vKey = 'Ycarduserfield1' THEN UPDATE SYSTEM SET SYCARDUSERFIELD1SHORTNAME = vValue WHERE SYSTEMID = 1;
        ELSEIF vKey = 'Ycardusertitle2' THEN UPDATE SYSTEM SET SYCARDUSERFIELD2TITLE = vValue WHERE SYSTEMID = 1;
        ELSEIF vKey = 'Ycarduserfield2' THEN UPDATE SYSTEM SET SYCARDUSERFIELD2SHORTNAME = vValue WHERE SYSTEMID = 1;
        ELSEIF vKey = 'Ymiscentrytitle' THEN UPDATE SYSTEM SET SYMISCENTRYTITLE = vValue WHERE SYSTEMID = 1;
        ELSEIF vKey = 'Ycompanyname' THEN UPDATE SYSTEM SET SYCOMPANYNAME = vValue WHERE SYSTEMID = 1;
        ELSEIF vKey <> vRowKey THEN
            SET vRowKey = vKey;
            SET iField = 0;
            INSERT IGNORE INTO SYSTEMCODES (SYSTEMCODEKEYID) VALUES (vKey);
        ELSE
            SET iField = iField + 1;
            IF iField = 1 THEN UPDATE SYSTEMCODES SET SYSTEMCODEDESCRIP = vValue WHERE SYSTEMCODEKEYID = vKey;
            ELSEIF iField = 2 THEN UPDATE SYSTEMCODES SET SYSTEMCODESNAME = vValue WHERE SYSTEMCODEKEYID = vKey;
            ELSEIF iField = 3 AND LEFT(vKey, 2) = '10' THEN UPDATE SYSTEMCODES SET SYSTEMCODEMPG = (vValue = '1') WHERE SYSTEMCODEKEYID = vKey;
            ELSEIF iField = 3 AND LEFT(vKey, 2) = '13' THEN
                DELETE FROM SYSTEMCODES WHERE SYSTEMCODEKEYID = CONCAT('13', vValue, SUBSTRING(vKey, 3));
                UPDATE SYSTEMCODES SET SYSTEMCODEKEYID = CONCAT('13', vValue, SUBSTRING(vKey, 3)) WHERE SYSTEMCODEKEYID = vKey;
            END IF;
        END IF;
        SET n = n + 1;
        SET vItem = fn_AdminListItem(SystemData, CHAR(30), n);
    END WHILE;
END //

DELIMITER ;
