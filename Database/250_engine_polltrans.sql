-- PhoenixSQL database (MariaDB): where the service engine's FSC polls put the transactions they
-- read (CommonClass.InsertPollTransData, from PollEngine, Connections.connectToFSCTCP and the
-- scheduled polls). Re-runnable.
DELIMITER //

-- The poll's XML, as CommonClass.CreateXMLForPolling writes it:
--   <TransData><TransSite>site</TransSite><TransHeader>letters/cs</TransHeader>
--   <TransBody><Trans>record</Trans>...</TransBody></TransData>
-- A record is '/'-separated: field 0 the sequence number (TransNum), then one field per header
-- letter in the header's order, the two-digit checksum last. The date field (MMDDYYYY) is field 2
-- when the letters start with 'b', else field 5 (the engine's CheckHeader rule). The letters the
-- engine requires name: b time (HHMM, stored as HH:MM), c date, d card, f pump, g quantity, h price
-- per unit, i amount; fields of other letters are not stored. A record whose card is known goes to Transactions, one
-- whose card is not to TransIncomplete; one already held for the site (same TransNum and date) is
-- a duplicate, and one without a sequence number or date is discarded. The counts go to
-- SitePollLog. The caller reads no result.
DROP PROCEDURE IF EXISTS stp_InsertPollTransData //
CREATE PROCEDURE stp_InsertPollTransData(IN TransXML LONGTEXT, IN SiteID VARCHAR(20), IN `DateTime` DATETIME(3))
BEGIN
    DECLARE sLetters VARCHAR(100);
    DECLARE iDateIndex INT;
    DECLARE iCount INT;
    DECLARE i INT DEFAULT 1;
    DECLARE k INT;
    DECLARE sRecord VARCHAR(1000);
    DECLARE sField VARCHAR(100);
    DECLARE iFields INT;
    DECLARE iTransNum INT;
    DECLARE dDate DATETIME(3);
    DECLARE sTime, sCard, sAcct VARCHAR(20);
    DECLARE iPump INT;
    DECLARE dQty, dPPG, dTotal DECIMAL(12,4);
    DECLARE iSuccessful, iUnSuccessful, iDuplicates, iDiscarded INT DEFAULT 0;

    SET sLetters = SUBSTRING_INDEX(ExtractValue(TransXML, '/TransData/TransHeader'), '/', 1);
    SET iDateIndex = IF(LEFT(sLetters, 1) = 'b', 2, 5);
    SET iCount = ExtractValue(TransXML, 'count(/TransData/TransBody/Trans)');

    WHILE i <= iCount DO
        SET sRecord = ExtractValue(TransXML, CONCAT('/TransData/TransBody/Trans[', i, ']'));
        SET iFields = LENGTH(sRecord) - LENGTH(REPLACE(sRecord, '/', '')) + 1;
        SET iTransNum = NULL, dDate = NULL, sTime = NULL, sCard = NULL, iPump = NULL, dQty = NULL, dPPG = NULL, dTotal = NULL;
        IF SUBSTRING_INDEX(sRecord, '/', 1) REGEXP '^[0-9]+$' THEN
            SET iTransNum = SUBSTRING_INDEX(sRecord, '/', 1);
        END IF;
        IF iFields > iDateIndex + 1 THEN
            SET dDate = STR_TO_DATE(NULLIF(SUBSTRING_INDEX(SUBSTRING_INDEX(sRecord, '/', iDateIndex + 1), '/', -1), ''), '%m%d%Y');
        END IF;
        -- Field k of the record is described by letter k of the header (field 0 has none).
        SET k = 1;
        WHILE k <= LENGTH(sLetters) AND k < iFields - 1 DO
            SET sField = TRIM(SUBSTRING_INDEX(SUBSTRING_INDEX(sRecord, '/', k + 1), '/', -1));
            CASE SUBSTRING(sLetters, k, 1)
                WHEN 'b' THEN SET sTime = INSERT(sField, 3, 0, ':');
                WHEN 'd' THEN SET sCard = sField;
                WHEN 'f' THEN SET iPump = IF(sField REGEXP '^[0-9]+$', sField, NULL);
                WHEN 'g' THEN SET dQty = IF(sField REGEXP '^-?[0-9]*[.]?[0-9]+$', sField, NULL);
                WHEN 'h' THEN SET dPPG = IF(sField REGEXP '^-?[0-9]*[.]?[0-9]+$', sField, NULL);
                WHEN 'i' THEN SET dTotal = IF(sField REGEXP '^-?[0-9]*[.]?[0-9]+$', sField, NULL);
                ELSE BEGIN END;
            END CASE;
            SET k = k + 1;
        END WHILE;

        IF iTransNum IS NULL OR dDate IS NULL THEN
            SET iDiscarded = iDiscarded + 1;
        ELSEIF EXISTS (SELECT 1 FROM Transactions t WHERE t.SiteId = SiteID AND t.TransNum = iTransNum AND t.Date = dDate)
            OR EXISTS (SELECT 1 FROM TransIncomplete t WHERE t.SiteId = SiteID AND t.TransNum = iTransNum AND t.Date = dDate) THEN
            SET iDuplicates = iDuplicates + 1;
        ELSE
            SET sAcct = (SELECT c.AcctNum FROM Card c WHERE c.CardNumber = sCard);
            IF EXISTS (SELECT 1 FROM Card c WHERE c.CardNumber = sCard) THEN
                INSERT INTO Transactions (SiteId, TransNum, SeqNum, Date, Time, Card1, AcctNum, Pump, ProdId, PPG, Qty, TransTotal)
                VALUES (SiteID, iTransNum, iTransNum, dDate, sTime, sCard, sAcct, iPump,
                        (SELECT p.ProdId FROM SitePumps p WHERE p.SiteId = SiteID AND p.Pump = iPump), dPPG, dQty, dTotal);
                SET iSuccessful = iSuccessful + 1;
            ELSE
                INSERT INTO TransIncomplete (SiteId, TransNum, SeqNum, Date, Time, Card1, Pump, ProdId, PPG, Qty, TransTotal)
                VALUES (SiteID, iTransNum, iTransNum, dDate, sTime, sCard, iPump,
                        (SELECT p.ProdId FROM SitePumps p WHERE p.SiteId = SiteID AND p.Pump = iPump), dPPG, dQty, dTotal);
                SET iUnSuccessful = iUnSuccessful + 1;
            END IF;
        END IF;
        SET i = i + 1;
    END WHILE;

    INSERT INTO SitePollLog (SiteID, Date, NumRecords, Successful, UnSuccessful, Duplicates, Discarded, ImportType)
    VALUES (SiteID, IFNULL(`DateTime`, NOW(3)), iCount, iSuccessful, iUnSuccessful, iDuplicates, iDiscarded, 'Poll');
END //

DELIMITER ;
