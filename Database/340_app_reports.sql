-- PhoenixSQL database (MariaDB): the desktop application's Reports screens, as
-- PhoenixNextGen.PhoenixCore (006_PhoenixSQL/src/PhoenixCore: Reports.Reports.cs, Admin.Reports.cs)
-- calls them — the report list of a module and the lists its parameters are chosen from
-- (reportDetailsViewModel), and the report utilities' MPG calculation and its run history
-- (ReportUtilitiesViewModel; the service engine runs the same calculation after a scheduled
-- event). Written from their callers. Re-runnable.

-- The reports: ReportFile is the template the viewer loads from the Reports folder beside the
-- program; Type is the report's kind within its module (which parameters it takes, see
-- reportDetailsViewModel.SaveExecuted); CardFilter the card type a card report lists.
CREATE TABLE IF NOT EXISTS ReportList (
    Sno INT NOT NULL PRIMARY KEY,
    ReportName VARCHAR(100) NOT NULL,
    ModuleName VARCHAR(30) NOT NULL,
    Type VARCHAR(2) NOT NULL,
    ReportFile VARCHAR(100) NOT NULL,
    CardFilter VARCHAR(1) NOT NULL DEFAULT ''
);

INSERT IGNORE INTO ReportList (Sno, ReportName, ModuleName, Type, ReportFile, CardFilter) VALUES
    (1, 'Account Card List', 'Accounts', '0', 'AccountCrdList.rpt', ''),
    (2, 'Account Summary By Account ID', 'Accounts', '1', 'AccountSummaryByAcctId.rpt', ''),
    (3, 'Account History', 'Accounts', '2', 'AccountHistory.rpt', ''),
    (4, 'Activity Summary By Account For Product', 'Accounts', '3', 'ActivitySumRptByAccForProduct.rpt', ''),
    (5, 'Account Detail By Misc Keyboard', 'Accounts', '3', 'ActDetRptByMiscKB.rpt', ''),
    (6, 'Simple Invoice By Account For Vehicle', 'Accounts', '3', 'SimpleInvoiceAcctForVehicle.rpt', ''),
    (7, 'Simple Invoice By Account For Driver', 'Accounts', '3', 'SimpleInvoiceAcctForDriver.rpt', ''),
    (8, 'Account Type Summary', 'Accounts', '4', 'AccountTypeSummary.rpt', ''),
    (20, 'Current Site Inventory', 'Sites', '0', 'CurrentSiteInventory.rpt', ''),
    (21, 'Site Inventory By Site ID', 'Sites', '1', 'SiteInventoryBySiteId.rpt', ''),
    (22, 'Account Detail By Site For Vehicle', 'Sites', '3', 'ActDetBySiteForVehicle.rpt', ''),
    (23, 'Account Detail By Site For Driver', 'Sites', '3', 'ActDetRptBySiteForDriver.rpt', ''),
    (24, 'Pump Totals By Date', 'Sites', '3', 'PumpTotalsByDate.rpt', ''),
    (25, 'Site Type Summary', 'Sites', '4', 'SiteTypeSummary.rpt', ''),
    (26, 'Site Activity By Date', 'Sites', '6', 'SiteActivityByDate.rpt', ''),
    (27, 'Tank Reconciliation', 'Sites', '8', 'TankReconciliationReport.rpt', ''),
    (40, 'Driver Card Master List', 'Cards', '1', 'Card1ConstData.rpt', 'D'),
    (41, 'Vehicle Card Master List', 'Cards', '1', 'Card2ConstData.rpt', 'V'),
    (42, 'Single Card Master List', 'Cards', '1', 'SingleCardsMasterListings.rpt', 'S'),
    (43, 'Activity Detail By Driver Card', 'Cards', '3', 'ActDetRptDriverCRD.rpt', 'D'),
    (44, 'Activity Detail By Vehicle Card For Multi-Use Products', 'Cards', '3', 'ActDetRptVehicleCRDMulitiUseProduct.rpt', 'V'),
    (45, 'Activity Summary By Vehicle Card', 'Cards', '3', 'ActSumRptByVehicleCRD.rpt', 'V'),
    (46, 'Card By Site Fueling', 'Cards', '3', 'CardBySiteFueling.rpt', 'A'),
    (60, 'Incomplete Transactions', 'Transactions', '0', 'IncompleteTransactions.rpt', ''),
    (61, 'Multi Proprietary User Entry 1', 'Transactions', '6', 'MultiProprietaryUserEntry1.rpt', ''),
    (62, 'Network Sorted By User Entry 6', 'Transactions', '6', 'NetworkSortedByUserEntry6.rpt', ''),
    (63, 'Network Transactions By Card Summary', 'Transactions', '6', 'NetworkTransByCardSummary.rpt', ''),
    (80, 'Product Usage', 'Products', '3', 'ProductUsage.rpt', ''),
    (81, 'Product Sales By Year', 'Products', '7', 'ProductSalesByYear.rpt', ''),
    (90, 'Current Server', 'Support Tables', '0', 'CurrentServer.rpt', ''),
    (100, 'User Accounts', 'Administrator', '0', 'UserAccounts.rpt', ''),
    (101, 'User Activity', 'Administrator', '6', 'UserActivity.rpt', ''),
    (102, 'Login History', 'Administrator', '9', 'LoginHistory.rpt', ''),
    (103, 'Address Book', 'Administrator', '10', 'AddressBook.rpt', '');

-- A transaction's miles per gallon since the vehicle's previous fueling, and whether the
-- calculation has seen it.
ALTER TABLE Transactions ADD COLUMN IF NOT EXISTS MPG DECIMAL(10,2) NULL;
ALTER TABLE Transactions ADD COLUMN IF NOT EXISTS MPGCalculated BOOLEAN NOT NULL DEFAULT 0;

-- One row per run of the MPG calculation.
CREATE TABLE IF NOT EXISTS MPGCalcStatus (
    Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Date DATETIME(3) NOT NULL,
    Status VARCHAR(255) NOT NULL
);

DELIMITER //

-- Reports.RptModule: table 0 the module's reports sorted by ReportName (vSortDirection 'Asc' or
-- 'Desc'); then the parameter lists: 1 the modules, 2 user names (of the audit trail), 3 names
-- ("Last, First"), 4 cities, 5 organizations, 6 titles (of the address book), 7 the module's IDs
-- (Accounts: the accounts after a 'Global Card' row for the cards of no account; Sites and Support
-- Tables: sites; Products: products; Cards: cards of type B) and 8 to 13 the cards of type D, V, S,
-- G, Z and all cards, each list as AcctNum and AcctName. vSortColumn is always 'ReportName'; the
-- report list is the same for every group (vGroupId).
DROP PROCEDURE IF EXISTS stp_RptModule //
CREATE PROCEDURE stp_RptModule(IN vModuleName VARCHAR(30), IN vSortColumn VARCHAR(30), IN vSortDirection VARCHAR(4), IN vGroupId VARCHAR(10))
BEGIN
    SELECT Sno, ReportName, Type, ReportFile, CardFilter
    FROM ReportList
    WHERE ModuleName = vModuleName
    ORDER BY CASE WHEN vSortDirection = 'Desc' THEN NULL ELSE ReportName END,
             CASE WHEN vSortDirection = 'Desc' THEN ReportName END DESC;
    SELECT DISTINCT ModuleName FROM ReportList ORDER BY ModuleName;
    SELECT DISTINCT loginname AS UserName FROM AuditTrail WHERE IFNULL(loginname, '') <> '' ORDER BY loginname;
    SELECT CONCAT(IFNULL(LastName, ''), ', ', IFNULL(FirstName, '')) AS Name FROM AddressBook ORDER BY LastName, FirstName;
    SELECT DISTINCT City FROM AddressBook WHERE IFNULL(City, '') <> '' ORDER BY City;
    SELECT DISTINCT Company AS Organization FROM AddressBook WHERE IFNULL(Company, '') <> '' ORDER BY Company;
    SELECT DISTINCT Title FROM AddressBook WHERE IFNULL(Title, '') <> '' ORDER BY Title;
    IF vModuleName = 'Accounts' THEN
        SELECT AcctNum, AcctName
        FROM (SELECT 0 AS iOrder, 'Global Card' AS AcctNum, 'Global Card' AS AcctName
              UNION ALL
              SELECT 1, AcctNum, AcctName FROM Account) a
        ORDER BY iOrder, AcctNum;
    ELSEIF vModuleName = 'Products' THEN
        SELECT CAST(ProdId AS CHAR) AS AcctNum, Description AS AcctName FROM Products ORDER BY ProdId;
    ELSEIF vModuleName = 'Cards' THEN
        SELECT CardNumber AS AcctNum, Name AS AcctName FROM Card WHERE CardType = 'B' ORDER BY CardNumber;
    ELSE
        SELECT SiteId AS AcctNum, Name AS AcctName FROM Site ORDER BY SiteId;
    END IF;
    SELECT CardNumber AS AcctNum, Name AS AcctName FROM Card WHERE CardType = 'D' ORDER BY CardNumber;
    SELECT CardNumber AS AcctNum, Name AS AcctName FROM Card WHERE CardType = 'V' ORDER BY CardNumber;
    SELECT CardNumber AS AcctNum, Name AS AcctName FROM Card WHERE CardType = 'S' ORDER BY CardNumber;
    SELECT CardNumber AS AcctNum, Name AS AcctName FROM Card WHERE CardType = 'G' ORDER BY CardNumber;
    SELECT CardNumber AS AcctNum, Name AS AcctName FROM Card WHERE CardType = 'Z' ORDER BY CardNumber;
    SELECT CardNumber AS AcctNum, Name AS AcctName FROM Card ORDER BY CardNumber;
END //

-- Admin.CalculateMPG and the service engine (CommonClass.CalculateMPGForNewTransactions): works out
-- each chosen transaction's MPG, the miles driven since the vehicle's previous fueling with a
-- product that affects MPG (the vehicle is the vehicle card, Card2, or else the single card,
-- Card1) over the quantity, and records the run in MPGCalcStatus. bCalculateOption 1 with bAll 0
-- takes the transactions not calculated yet, 1 with 1 all transactions, 0 those dated from
-- dStartDate to dEndDate; the engine sends no options (NULL): new transactions. iReturn 101 when
-- done.
DROP PROCEDURE IF EXISTS stp_MPGCalculation //
CREATE PROCEDURE stp_MPGCalculation(IN bCalculateOption BIGINT, IN bAll BIGINT, IN dStartDate DATETIME, IN dEndDate DATETIME, OUT iReturn INT)
BEGIN
    DECLARE bNew BOOLEAN DEFAULT IFNULL(bCalculateOption, 1) = 1 AND IFNULL(bAll, 0) = 0;
    DECLARE bEvery BOOLEAN DEFAULT IFNULL(bCalculateOption, 1) = 1 AND IFNULL(bAll, 0) = 1;
    DECLARE iCount INT;
    DROP TEMPORARY TABLE IF EXISTS tmpMPG;
    CREATE TEMPORARY TABLE tmpMPG AS
    SELECT t.Id,
           CASE WHEN p.AffectsMPG AND t.Qty > 0 AND t.Odometer > 0 THEN
               (t.Odometer - (SELECT v.Odometer
                              FROM Transactions v JOIN Products vp ON vp.ProdId = v.ProdId AND vp.AffectsMPG
                              WHERE COALESCE(NULLIF(v.Card2, ''), v.Card1) = COALESCE(NULLIF(t.Card2, ''), t.Card1)
                                AND v.Odometer > 0 AND (v.Date < t.Date OR (v.Date = t.Date AND v.Id < t.Id))
                              ORDER BY v.Date DESC, v.Id DESC LIMIT 1)) / t.Qty
           END AS MPG
    FROM Transactions t LEFT JOIN Products p ON p.ProdId = t.ProdId
    WHERE (bNew AND NOT t.MPGCalculated) OR bEvery
       OR (NOT bNew AND NOT bEvery AND t.Date BETWEEN dStartDate AND dEndDate);
    UPDATE Transactions t JOIN tmpMPG m ON m.Id = t.Id
    SET t.MPG = CASE WHEN m.MPG > 0 THEN m.MPG END, t.MPGCalculated = 1;
    SELECT COUNT(*) INTO iCount FROM tmpMPG;
    DROP TEMPORARY TABLE tmpMPG;
    INSERT INTO MPGCalcStatus (Date, Status)
    VALUES (NOW(3), CONCAT('MPG calculated for ', iCount, ' transaction(s): ',
                           CASE WHEN bNew THEN 'new transactions'
                                WHEN bEvery THEN 'all transactions'
                                ELSE CONCAT(DATE_FORMAT(dStartDate, '%m/%d/%Y %h:%i %p'), ' to ', DATE_FORMAT(dEndDate, '%m/%d/%Y %h:%i %p'))
                           END));
    SET iReturn = 101;
END //

-- Admin.GetMPGCalcStatus: the runs of the MPG calculation, latest first.
DROP PROCEDURE IF EXISTS stp_GetMPGCalcStatus //
CREATE PROCEDURE stp_GetMPGCalcStatus()
BEGIN
    SELECT Date, Status FROM MPGCalcStatus ORDER BY Date DESC, Id DESC;
END //

-- Admin.DeleteMPGStatus: clears the run history; returns how many runs it cleared.
DROP PROCEDURE IF EXISTS stp_DeleteMPGStatus //
CREATE PROCEDURE stp_DeleteMPGStatus(OUT ReturnValue INT)
BEGIN
    DELETE FROM MPGCalcStatus;
    SET ReturnValue = ROW_COUNT();
END //

DELIMITER ;
