-- PhoenixSQL database (MariaDB): the service engine's scheduled reports and exports
-- (CommonClass.PrintScheduleReports): the print request the engine leaves for 008 PrintHandler, the
-- transactions an export writes (stp_GetDataToExport, which the application's export screens call
-- too) and the events linked to an event, whose reports run after it. stp_MPGCalculation, which
-- the engine runs before an event's reports when CalculateMPG is set, is in 340_app_reports.sql.
-- Written from their callers. Re-runnable.

-- One row: CommonClass.UpdatePrintRequestToDB updates it (no WHERE) with the '~'-separated request
-- before it starts PrintHandler.exe, which reads the first row (ReportHandler.Main).
CREATE TABLE IF NOT EXISTS PrintReportRequest (
    IsPrintReportRequest VARCHAR(2000) NULL
);
INSERT INTO PrintReportRequest (IsPrintReportRequest)
SELECT NULL FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM PrintReportRequest);

-- Whether a transaction has been exported (the export status the callers choose by), and whether
-- it was made with a network card rather than one of the site's own.
ALTER TABLE Transactions ADD COLUMN IF NOT EXISTS Exported BOOLEAN NOT NULL DEFAULT 0;
ALTER TABLE Transactions ADD COLUMN IF NOT EXISTS NetworkTrans BOOLEAN NOT NULL DEFAULT 0;

DELIMITER //

-- CommonClass.GetExportData (the engine's scheduled exports) and the application's export screens:
-- the transactions to export, marked exported once read.
--   vSiteId, vAccountNumber: one site / account, or 'All' (empty: all). The site as the callers
--   send it: its ID, its short name (the export screen) or its ID and name (the scheduler's
--   "101 Main Depot", which its scheduled exports keep).
--   vExportStatus: '3' never exported, '2' previously exported, anything else both.
--   vNetworkTrans, vManualEntry: '1' includes network card / manually entered transactions, '0'
--   leaves them out.
--   bExportAll: '1' every date; otherwise dStartDate to dEndDate, text as the callers store it
--   ("12/01/2025 12:00 AM", "12/01/2025 23:59:59" or "12/01/2025").
--   bColumnName: empty for the default layouts, whose writers (csv, txt, sdf, xml, xls) read the
--   columns by the names below; else the custom layout's comma-separated column names, returned in
--   that order (names not in the list below are left out).
-- UMeas is G (gallons) or L (liters) by SystemSettings.UOM; no unit conversion is recorded (ConvType).
-- Date is the date and time, but yyyyMMdd text for the "CSV File" layouts (vFileType), whose
-- writer reads it so. vGroupId, bFlagasFleetTrans and vLoginName are sent but nothing here depends
-- on them; the Castle layouts (bCastleReport) are not served.
DROP PROCEDURE IF EXISTS stp_GetDataToExport //
CREATE PROCEDURE stp_GetDataToExport(IN vSiteId VARCHAR(50), IN vAccountNumber VARCHAR(50), IN vExportStatus VARCHAR(10),
    IN vNetworkTrans VARCHAR(10), IN vManualEntry VARCHAR(10), IN bExportAll VARCHAR(10), IN dStartDate VARCHAR(50),
    IN dEndDate VARCHAR(50), IN vGroupId VARCHAR(10), IN bFlagasFleetTrans BOOLEAN, IN vLoginName VARCHAR(50),
    IN vFileType VARCHAR(100), IN bCastleReport BOOLEAN, IN bColumnName VARCHAR(4000))
BEGIN
    DECLARE dStart DATETIME DEFAULT COALESCE(STR_TO_DATE(dStartDate, '%m/%d/%Y %h:%i %p'),
        STR_TO_DATE(dStartDate, '%m/%d/%Y %H:%i:%s'), STR_TO_DATE(dStartDate, '%m/%d/%Y'));
    DECLARE dEnd DATETIME DEFAULT COALESCE(STR_TO_DATE(dEndDate, '%m/%d/%Y %h:%i %p'),
        STR_TO_DATE(dEndDate, '%m/%d/%Y %H:%i:%s'), STR_TO_DATE(dEndDate, '%m/%d/%Y'));
    DECLARE sColumns VARCHAR(4000) DEFAULT REPLACE(IFNULL(bColumnName, ''), ' ', '');
    DECLARE sName VARCHAR(100);
    DECLARE sSelect TEXT DEFAULT '';
    DECLARE sExpr VARCHAR(300);

    DROP TEMPORARY TABLE IF EXISTS tmpExportIds;
    CREATE TEMPORARY TABLE tmpExportIds AS
    SELECT t.Id FROM Transactions t
    WHERE (IFNULL(vSiteId, '') IN ('', 'All') OR t.SiteId = vSiteId
           OR t.SiteId IN (SELECT SiteId FROM Site WHERE ShortName = vSiteId OR CONCAT(SiteId, ' ', IFNULL(Name, '')) = vSiteId))
      AND (IFNULL(vAccountNumber, '') IN ('', 'All') OR t.AcctNum = vAccountNumber)
      AND (IFNULL(vExportStatus, '') NOT IN ('2', '3') OR t.Exported = (vExportStatus = '2'))
      AND (IFNULL(vNetworkTrans, '0') = '1' OR NOT t.NetworkTrans)
      AND (IFNULL(vManualEntry, '0') = '1' OR NOT t.ManualEntry)
      AND (IFNULL(bExportAll, '0') = '1' OR t.Date BETWEEN dStart AND dEnd);

    IF sColumns = '' THEN
        DROP TEMPORARY TABLE IF EXISTS tmpExport;
        CREATE TEMPORARY TABLE tmpExport AS
        SELECT t.Card1 AS `Single/Driver`, t.Card2 AS Vehicle, t.Date, t.Time AS TransTime, t.TransNum, t.SeqNum,
               t.SiteId, t.Pump, t.ProdId, t.Qty AS Quantity, t.PPG AS Price, t.Odometer AS Odom,
               t.MiscKB AS MiscKeyBoard, t.AcctNum AS Account, a.AcctName, d.Name AS DrvrName, v.Name AS VehcName,
               '' AS ConvType, DATE_FORMAT(t.Date, '%Y%m%d') AS DtConv,
               CONCAT('Reciept', IF(t.Receipt, 'true', 'false')) AS RcptPrn,
               CONCAT('Manual', IF(t.ManualEntry, 'true', 'false')) AS Manual,
               IF(t.NetworkTrans, 'IsTrue', 'IsFalse') AS NetworkTrans, IF(s.UOM = 'False', 'L', 'G') AS UMeas, t.TermCode AS TCode
        FROM Transactions t JOIN tmpExportIds x ON x.Id = t.Id
        LEFT JOIN Account a ON a.AcctNum = t.AcctNum
        LEFT JOIN Card d ON d.CardNumber = t.Card1
        LEFT JOIN Card v ON v.CardNumber = t.Card2
        LEFT JOIN (SELECT UOM FROM SystemSettings ORDER BY Id LIMIT 1) s ON 1 = 1;
        IF vFileType LIKE 'CSV File%' THEN
            ALTER TABLE tmpExport MODIFY Date VARCHAR(30);
            UPDATE tmpExport SET Date = DATE_FORMAT(Date, '%Y%m%d');
        END IF;
        SELECT * FROM tmpExport ORDER BY Date, SiteId, TransNum;
        DROP TEMPORARY TABLE tmpExport;
    ELSE
        -- The statement is put together from the fixed expressions below only; a requested name
        -- picks one of them.
        WHILE sColumns <> '' DO
            SET sName = SUBSTRING_INDEX(sColumns, ',', 1);
            SET sColumns = IF(LOCATE(',', sColumns) > 0, SUBSTRING(sColumns, LOCATE(',', sColumns) + 1), '');
            SET sExpr = CASE sName
                WHEN 'Date' THEN 't.Date AS `Date`' WHEN 'Time' THEN 't.Time AS `Time`'
                WHEN 'SiteId' THEN 't.SiteId AS `SiteId`' WHEN 'TransNum' THEN 't.TransNum AS `TransNum`'
                WHEN 'SeqNum' THEN 't.SeqNum AS `SeqNum`' WHEN 'Pump' THEN 't.Pump AS `Pump`'
                WHEN 'ProdId' THEN 't.ProdId AS `ProdId`' WHEN 'Card1' THEN 't.Card1 AS `Card1`'
                WHEN 'Card2' THEN 't.Card2 AS `Card2`' WHEN 'AcctNum' THEN 't.AcctNum AS `AcctNum`'
                WHEN 'AcctName' THEN 'a.AcctName AS `AcctName`' WHEN 'DrvrName' THEN 'd.Name AS `DrvrName`'
                WHEN 'VehcName' THEN 'v.Name AS `VehcName`' WHEN 'Odometer' THEN 't.Odometer AS `Odometer`'
                WHEN 'Odom' THEN 't.Odometer AS `Odom`' WHEN 'MiscKB' THEN 't.MiscKB AS `MiscKB`'
                WHEN 'MiscKeyBoard' THEN 't.MiscKB AS `MiscKeyBoard`' WHEN 'PPG' THEN 't.PPG AS `PPG`'
                WHEN 'Qty' THEN 't.Qty AS `Qty`' WHEN 'Quantity' THEN 't.Qty AS `Quantity`'
                WHEN 'TransTotal' THEN 't.TransTotal AS `TransTotal`' WHEN 'DtConv' THEN 'DATE_FORMAT(t.Date, ''%Y%m%d'') AS `DtConv`'
                WHEN 'Receipt' THEN 't.Receipt AS `Receipt`' WHEN 'ManualEntry' THEN 't.ManualEntry AS `ManualEntry`'
                WHEN 'NetworkTrans' THEN 't.NetworkTrans AS `NetworkTrans`' WHEN 'TermCode' THEN 't.TermCode AS `TermCode`'
                WHEN 'MPG' THEN 't.MPG AS `MPG`'
            END;
            IF sExpr IS NOT NULL THEN
                SET sSelect = CONCAT(sSelect, IF(sSelect = '', '', ', '), sExpr);
            END IF;
        END WHILE;
        SET @sExportSql = CONCAT('SELECT ', IF(sSelect = '', 't.TransNum', sSelect),
            ' FROM Transactions t JOIN tmpExportIds x ON x.Id = t.Id',
            ' LEFT JOIN Account a ON a.AcctNum = t.AcctNum',
            ' LEFT JOIN Card d ON d.CardNumber = t.Card1 LEFT JOIN Card v ON v.CardNumber = t.Card2',
            ' ORDER BY t.Date, t.SiteId, t.TransNum');
        PREPARE stmtExport FROM @sExportSql;
        EXECUTE stmtExport;
        DEALLOCATE PREPARE stmtExport;
    END IF;

    UPDATE Transactions SET Exported = 1 WHERE Id IN (SELECT Id FROM tmpExportIds);
    DROP TEMPORARY TABLE tmpExportIds;
END //

-- CommonClass.PrintScheduleReportsIfLinkedToAnother, after an event that is linked to another
-- (LinkToAnother '1', LinkNext the next event's Poll_Id): the event itself, then the events its
-- links lead to, in order; the caller skips the first row and runs the reports of the others.
DROP PROCEDURE IF EXISTS stp_GetLinkedReportEvents //
CREATE PROCEDURE stp_GetLinkedReportEvents(IN iPollID INT)
BEGIN
    WITH RECURSIVE chain AS (
        SELECT Poll_Id, LinkToAnother, LinkNext, 0 AS iStep FROM Event_master WHERE Poll_Id = iPollID
        UNION ALL
        SELECT e.Poll_Id, e.LinkToAnother, e.LinkNext, c.iStep + 1
        FROM chain c JOIN Event_master e ON e.Poll_Id = c.LinkNext
        WHERE c.LinkToAnother = '1' AND c.iStep < 50)
    SELECT e.Poll_Id AS PollID, e.ReportParameters, e.LinkNext, e.AfterSuccess, e.CalculateMPG
    FROM chain c JOIN Event_master e ON e.Poll_Id = c.Poll_Id
    ORDER BY c.iStep;
END //

-- The same for the tank-gauge events (ATGSchedulerRequests).
DROP PROCEDURE IF EXISTS stp_GetATGLinkedReportEvents //
CREATE PROCEDURE stp_GetATGLinkedReportEvents(IN iPollID INT)
BEGIN
    WITH RECURSIVE chain AS (
        SELECT Poll_Id, LinkToAnother, LinkNext, 0 AS iStep FROM TGEvent_Master WHERE Poll_Id = iPollID
        UNION ALL
        SELECT e.Poll_Id, e.LinkToAnother, e.LinkNext, c.iStep + 1
        FROM chain c JOIN TGEvent_Master e ON e.Poll_Id = c.LinkNext
        WHERE c.LinkToAnother = '1' AND c.iStep < 50)
    SELECT e.Poll_Id AS PollID, e.ReportParameters, e.LinkNext, e.AfterSuccess, e.CalculateMPG
    FROM chain c JOIN TGEvent_Master e ON e.Poll_Id = c.Poll_Id
    ORDER BY c.iStep;
END //

DELIMITER ;
