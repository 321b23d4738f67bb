-- PhoenixSQL database (MariaDB): the desktop application's Sites module, part 2 - the procedures of
-- the Site Info, Tanks, Pumps, Site Utilities and Fuel Provider tabs and of the FSC communication
-- status window, as PhoenixNextGen.PhoenixCore (Site.Sites.cs, Tanks.Sites.cs, Pumps.Sites.cs,
-- UserBL.Sites.cs) calls them. Parameter names are the callers' without '@'. Row versions go to the
-- application as text ('%Y%m%d%H%i%s%f') and come back with an update. Re-runnable.
DELIMITER //

-- ---------------------------------------------------------------------------------------------
-- Sites

-- Pumps.GetSiteIdForPumps: the sites for the site lists of the Tanks, Pumps and Site Utilities tabs.
DROP PROCEDURE IF EXISTS stp_GetSiteIdForPumps //
CREATE PROCEDURE stp_GetSiteIdForPumps(IN vGroupId VARCHAR(10))
BEGIN
    SELECT IFNULL(ShortName, '') AS ShortName, SiteId FROM Site ORDER BY SiteId;
END //

-- Site.GetSiteInfo: the site list.
DROP PROCEDURE IF EXISTS stp_GetSiteInfo //
CREATE PROCEDURE stp_GetSiteInfo()
BEGIN
    SELECT s.SiteId, IFNULL(s.Name, '') AS Name, IFNULL(s.ShortName, '') AS ShortName,
           IFNULL(CONCAT(a.LastName, ', ', a.FirstName), '') AS ManagerName, IFNULL(t.Description, '') AS FSCType,
           CONCAT_WS(', ', NULLIF(s.Address1, ''), NULLIF(s.City, ''), NULLIF(s.State, '')) AS Address
    FROM Site s
    LEFT JOIN AddressBook a ON a.userid = s.ManagerId
    LEFT JOIN SystemTypes t ON t.SysCode = s.System
    ORDER BY s.SiteId;
END //

-- Site.GetSiteLookups: 0 FSC types, 1 gauge types, 2 the address book contacts that can manage a
-- site, 3 fuel providers.
DROP PROCEDURE IF EXISTS stp_GetSiteLookups //
CREATE PROCEDURE stp_GetSiteLookups()
BEGIN
    SELECT SysCode, Description FROM SystemTypes WHERE SysCode <> 0 ORDER BY SysCode;
    SELECT GaugeType, Description FROM GaugeTypes ORDER BY GaugeType;
    SELECT userid AS UserId, CONCAT(IFNULL(LastName, ''), ', ', IFNULL(FirstName, '')) AS Name, Address1, Address2,
           CONCAT_WS(', ', NULLIF(City, ''), NULLIF(State, '')) AS CityState, ZipCode, Phone, CellPhone, Fax, Email
    FROM AddressBook ORDER BY LastName, FirstName;
    SELECT FuelProvId, Name FROM FuelProviders ORDER BY Name;
END //

-- Site.GetSiteDetails: the site with its FSC connection and its gauge in one row (the gauge's parity
-- as the screen's word).
DROP PROCEDURE IF EXISTS stp_GetSiteDetails //
CREATE PROCEDURE stp_GetSiteDetails(IN vSiteId VARCHAR(3))
BEGIN
    SELECT s.SiteId, s.Name, s.Address1, s.Address2, s.City, s.State, s.ZipCode, s.Phone, s.Fax, s.Email,
           s.Note, s.ShortName, s.System, s.UpdateCardAfterPoll, s.ClearTransAfterPoll, s.GaugeRecon,
           s.FuelProvId, s.ManagerId,
           TRIM(c.defaultConn) AS DefaultConn, c.PreDialStr, c.SitePhone, c.PostDialStr, c.ipaddress, c.Port,
           c.Baud, c.StopBits, c.Length, c.Parity, c.InactiveTimeout, c.LoginName, c.Password1, c.Password2,
           c.ModemInitString,
           g.GaugeType, g.ConnectMethod, g.PreDialString AS GaugePreDial, g.SitePhone AS GaugeSitePhone,
           g.PostDialString AS GaugePostDial, g.Password AS GaugePassword, g.IPAddress AS GaugeIPAddress,
           g.Port AS GaugePort, g.Baud AS GaugeBaud, g.StopBits AS GaugeStopBits, g.Length AS GaugeLength,
           ELT(FIELD(g.Parity, 'N', 'E', 'O', 'M', 'S'), 'None', 'Even', 'Odd', 'Mark', 'Space') AS GaugeParity,
           g.ATGModemInit AS GaugeModemInit,
           DATE_FORMAT(s.TimeStamp, '%Y%m%d%H%i%s%f') AS TimeStamp
    FROM Site s
    LEFT JOIN SiteConnectInfo c ON c.sno = (SELECT MAX(c2.sno) FROM SiteConnectInfo c2 WHERE c2.SiteId = s.SiteId)
    LEFT JOIN SiteGauge g ON g.SiteId = s.SiteId
    WHERE s.SiteId = vSiteId;
END //

-- Site.SaveSiteInfo: adds (vMode 'Insert') or updates a site with its FSC connection
-- (SiteConnectInfo, as the engine reads it: DefaultConn MODEM/COM/TCPIP, ipaddress "host/port",
-- Port the COM port) and its gauge (SiteGauge, its parity by the first letter of the word, E/O/N/M/S as
-- ATGConnection reads it). vResult: '-1' a new site's ID is taken, '-2' the
-- short name is another site's, '909' the site was changed since vTimeStamp, '908' it is gone,
-- else the site's new row version.
DROP PROCEDURE IF EXISTS stp_SaveSiteInfo //
CREATE PROCEDURE stp_SaveSiteInfo(
    IN vSiteId VARCHAR(3), IN vName VARCHAR(50), IN vAddress1 VARCHAR(100), IN vAddress2 VARCHAR(100),
    IN vCity VARCHAR(50), IN vState VARCHAR(50), IN vZipCode VARCHAR(20), IN vPhone VARCHAR(30), IN vFax VARCHAR(30),
    IN vEmail VARCHAR(100), IN vManagerId VARCHAR(40), IN vNote VARCHAR(255), IN vShortName VARCHAR(20),
    IN vSystem VARCHAR(10), IN vUpdateCardAfterPoll VARCHAR(1), IN vClearTransAfterPoll VARCHAR(1),
    IN vFuelProvId VARCHAR(10), IN vGaugeRecon VARCHAR(1),
    IN vDefaultConn VARCHAR(50), IN vPreDialStr VARCHAR(30), IN vSitePhone VARCHAR(30), IN vPostDialStr VARCHAR(30),
    IN vIpAddress VARCHAR(50), IN vPort VARCHAR(10), IN vBaud VARCHAR(10), IN vStopBits VARCHAR(4), IN vLength VARCHAR(2),
    IN vParity VARCHAR(25), IN vInactiveTimeout VARCHAR(2), IN vLoginName VARCHAR(40), IN vPassword1 VARCHAR(40),
    IN vPassword2 VARCHAR(40), IN vModemInitString VARCHAR(50),
    IN vGaugeType VARCHAR(10), IN vConnectMethod VARCHAR(10), IN vGaugePreDial VARCHAR(30), IN vGaugeSitePhone VARCHAR(30),
    IN vGaugePostDial VARCHAR(30), IN vGaugePassword VARCHAR(20), IN vGaugeIPAddress VARCHAR(50), IN vGaugePort VARCHAR(10),
    IN vGaugeBaud VARCHAR(10), IN vGaugeStopBits VARCHAR(4), IN vGaugeLength VARCHAR(2), IN vGaugeParity VARCHAR(25),
    IN vGaugeModemInit VARCHAR(50),
    IN vMode VARCHAR(10), IN vUserName VARCHAR(50), IN vTimeStamp VARCHAR(40), OUT vResult VARCHAR(40))
BEGIN
    IF vMode = 'Insert' AND EXISTS (SELECT 1 FROM Site WHERE SiteId = vSiteId) THEN
        SET vResult = '-1';
    ELSEIF vMode <> 'Insert' AND NOT EXISTS (SELECT 1 FROM Site WHERE SiteId = vSiteId) THEN
        SET vResult = '908';
    ELSEIF vMode <> 'Insert' AND (SELECT DATE_FORMAT(TimeStamp, '%Y%m%d%H%i%s%f') FROM Site WHERE SiteId = vSiteId) <> IFNULL(vTimeStamp, '') THEN
        SET vResult = '909';
    ELSEIF IFNULL(vShortName, '') <> '' AND EXISTS (SELECT 1 FROM Site WHERE ShortName = vShortName AND SiteId <> vSiteId) THEN
        SET vResult = '-2';
    ELSE
        IF vMode = 'Insert' THEN
            INSERT INTO Site (SiteId) VALUES (vSiteId);
        END IF;
        UPDATE Site SET Name = vName, Address1 = vAddress1, Address2 = vAddress2, City = vCity, State = vState,
               ZipCode = vZipCode, Phone = vPhone, Fax = vFax, Email = vEmail, ManagerId = NULLIF(vManagerId, ''),
               Note = vNote, ShortName = vShortName, System = NULLIF(vSystem, ''),
               UpdateCardAfterPoll = IFNULL(vUpdateCardAfterPoll, '0') = '1',
               ClearTransAfterPoll = IFNULL(vClearTransAfterPoll, '0') = '1',
               FuelProvId = NULLIF(vFuelProvId, ''), GaugeRecon = IFNULL(vGaugeRecon, '0') = '1', TimeStamp = NOW(6)
        WHERE SiteId = vSiteId;

        DELETE FROM SiteConnectInfo WHERE SiteId = vSiteId;
        INSERT INTO SiteConnectInfo (SiteId, Baud, Parity, Length, StopBits, ipaddress, Port, SitePhone, PreDialStr,
               PostDialStr, LoginName, Password1, Password2, InactiveTimeout, comport, defaultConn, ModemInitString)
        VALUES (vSiteId, IFNULL(vBaud, ''), IFNULL(vParity, ''), IFNULL(vLength, ''), IFNULL(vStopBits, ''), vIpAddress,
               vPort, vSitePhone, vPreDialStr, vPostDialStr, vLoginName, vPassword1, vPassword2, IFNULL(vInactiveTimeout, ''),
               vPort, NULLIF(vDefaultConn, ''), vModemInitString);

        INSERT INTO SiteGauge (SiteId, ConnectMethod, GaugeType, Password, Baud, Parity, Length, StopBits, Port, comport,
               IPAddress, SitePhone, PreDialString, PostDialString, ATGModemInit)
        VALUES (vSiteId, NULLIF(vConnectMethod, ''), NULLIF(vGaugeType, ''), vGaugePassword, vGaugeBaud, LEFT(vGaugeParity, 1),
               vGaugeLength, vGaugeStopBits, vGaugePort, vGaugePort, vGaugeIPAddress, vGaugeSitePhone, vGaugePreDial,
               vGaugePostDial, vGaugeModemInit)
        ON DUPLICATE KEY UPDATE ConnectMethod = VALUES(ConnectMethod), GaugeType = VALUES(GaugeType), Password = VALUES(Password),
               Baud = VALUES(Baud), Parity = VALUES(Parity), Length = VALUES(Length), StopBits = VALUES(StopBits),
               Port = VALUES(Port), comport = VALUES(comport), IPAddress = VALUES(IPAddress), SitePhone = VALUES(SitePhone),
               PreDialString = VALUES(PreDialString), PostDialString = VALUES(PostDialString), ATGModemInit = VALUES(ATGModemInit);

        SELECT DATE_FORMAT(TimeStamp, '%Y%m%d%H%i%s%f') INTO vResult FROM Site WHERE SiteId = vSiteId;
    END IF;
END //

-- Site.DeleteSite: the site with its connection, gauge, tanks and pumps, and out of the zones.
-- vResult: '-101' the site still has transactions (kept), '908' no such site, '1' deleted.
DROP PROCEDURE IF EXISTS stp_DeleteSite //
CREATE PROCEDURE stp_DeleteSite(IN vSiteId VARCHAR(3), IN vUserName VARCHAR(50), OUT vResult VARCHAR(10))
BEGIN
    IF NOT EXISTS (SELECT 1 FROM Site WHERE SiteId = vSiteId) THEN
        SET vResult = '908';
    ELSEIF EXISTS (SELECT 1 FROM Transactions WHERE SiteId = vSiteId) OR EXISTS (SELECT 1 FROM TransIncomplete WHERE SiteId = vSiteId) THEN
        SET vResult = '-101';
    ELSE
        DELETE FROM SiteConnectInfo WHERE SiteId = vSiteId;
        DELETE FROM SiteGauge WHERE SiteId = vSiteId;
        DELETE FROM SiteTanks WHERE SiteId = vSiteId;
        DELETE FROM SitePumps WHERE SiteId = vSiteId;
        UPDATE SiteZone SET Members = TRIM(BOTH ',' FROM REPLACE(CONCAT(',', REPLACE(Members, ' ', ''), ','), CONCAT(',', vSiteId, ','), ','))
        WHERE FIND_IN_SET(vSiteId, REPLACE(IFNULL(Members, ''), ' ', '')) > 0;
        UPDATE PriceZone SET Members = TRIM(BOTH ',' FROM REPLACE(CONCAT(',', REPLACE(Members, ' ', ''), ','), CONCAT(',', vSiteId, ','), ','))
        WHERE FIND_IN_SET(vSiteId, REPLACE(IFNULL(Members, ''), ' ', '')) > 0;
        DELETE FROM Site WHERE SiteId = vSiteId;
        SET vResult = '1';
    END IF;
END //

-- Site.SaveSitePollRequest: a poll of the site for the engine's dispatcher (PollingRequest, slots
-- 14-16). iResult: 444 the site has no connection set up, 752 a poll of it is pending or running,
-- 751 filed.
DROP PROCEDURE IF EXISTS stp_SaveSitePollRequest //
CREATE PROCEDURE stp_SaveSitePollRequest(IN vSiteId VARCHAR(3), IN vUserName VARCHAR(30), OUT iResult INT)
BEGIN
    IF NOT EXISTS (SELECT 1 FROM SiteConnectInfo WHERE SiteId = vSiteId AND IFNULL(TRIM(defaultConn), '') <> '') THEN
        SET iResult = 444;
    ELSEIF EXISTS (SELECT 1 FROM PollingRequest WHERE SiteId = vSiteId AND Status IN ('Pending', 'Started')) THEN
        SET iResult = 752;
    ELSE
        INSERT INTO PollingRequest (SiteId, UserId) VALUES (vSiteId, vUserName);
        SET iResult = 751;
    END IF;
END //

-- Site.GetSitePollHistory: the site's poll log (stp_InsertPollTransData, the gauge polls), newest
-- first.
DROP PROCEDURE IF EXISTS stp_GetSitePollHistory //
CREATE PROCEDURE stp_GetSitePollHistory(IN vSiteId VARCHAR(3))
BEGIN
    SELECT DATE_FORMAT(Date, '%m/%d/%Y %H:%i:%s') AS Date, NumRecords, Successful, UnSuccessful, Duplicates, Discarded,
           ImportType, InventoryRecs, DeliveryRecs, DeliveryDups
    FROM SitePollLog WHERE SiteID = vSiteId ORDER BY Id DESC;
END //

-- Site.ClearSitePollHistory: vResult '-755' when the site has no poll log, else '1'.
DROP PROCEDURE IF EXISTS stp_ClearSitePollHistory //
CREATE PROCEDURE stp_ClearSitePollHistory(IN vSiteId VARCHAR(3), IN vUserName VARCHAR(50), OUT vResult VARCHAR(10))
BEGIN
    DELETE FROM SitePollLog WHERE SiteID = vSiteId;
    SET vResult = IF(ROW_COUNT() = 0, '-755', '1');
END //

-- ---------------------------------------------------------------------------------------------
-- Site utilities and the engine's status

-- Site.SaveSiteUtilityRequest: a backup 'B', restore 'R' or log mail 'L' of the site for the
-- engine's dispatcher (SiteBackupRestoreRequest, slots 6-9, 27, 33, 34). iResult: 444 the site has
-- no connection set up (backup and restore talk to the site controller), 752 a request of that kind
-- is pending or running for the site, 751 filed.
DROP PROCEDURE IF EXISTS stp_SaveSiteUtilityRequest //
CREATE PROCEDURE stp_SaveSiteUtilityRequest(IN vSiteId VARCHAR(3), IN vUserName VARCHAR(30), IN cBackupOrRestore CHAR(1),
    IN vLogDate VARCHAR(30), IN vEmailLog VARCHAR(200), OUT iResult INT)
BEGIN
    IF cBackupOrRestore IN ('B', 'R')
       AND NOT EXISTS (SELECT 1 FROM SiteConnectInfo WHERE SiteId = vSiteId AND IFNULL(TRIM(defaultConn), '') <> '') THEN
        SET iResult = 444;
    ELSEIF EXISTS (SELECT 1 FROM SiteBackupRestoreRequest WHERE SiteId = vSiteId AND BackupOrRestore = cBackupOrRestore
                   AND Status IN ('Pending', 'Started')) THEN
        SET iResult = 752;
    ELSE
        INSERT INTO SiteBackupRestoreRequest (SiteId, UserId, BackupOrRestore, LogDate, EmailLog)
        VALUES (vSiteId, vUserName, cBackupOrRestore, vLogDate, vEmailLog);
        SET iResult = 751;
    END IF;
END //

-- Site.GetSiteUtilityStatus: the site's utility requests and the engine's last text, newest first.
DROP PROCEDURE IF EXISTS stp_GetSiteUtilityStatus //
CREATE PROCEDURE stp_GetSiteUtilityStatus(IN vSiteId VARCHAR(3))
BEGIN
    SELECT SiteId, CASE BackupOrRestore WHEN 'B' THEN 'Backup' WHEN 'R' THEN 'Restore' ELSE 'Log Mail' END AS UtilityOption,
           Status, IFNULL(Message, Status) AS Message, DATE_FORMAT(RequestTime, '%m/%d/%Y %H:%i:%s') AS RequestTime
    FROM SiteBackupRestoreRequest WHERE SiteId = vSiteId ORDER BY RequestId DESC;
END //

-- Site.ClearSiteUtilityStatus: removes the site's finished requests; vResult '-755' when there
-- were none, else '1'.
DROP PROCEDURE IF EXISTS stp_ClearSiteUtilityStatus //
CREATE PROCEDURE stp_ClearSiteUtilityStatus(IN vSiteId VARCHAR(3), IN vUserName VARCHAR(50), OUT vResult VARCHAR(10))
BEGIN
    DELETE FROM SiteBackupRestoreRequest WHERE SiteId = vSiteId AND Status IN ('Done', 'Failed');
    SET vResult = IF(ROW_COUNT() = 0, '-755', '1');
END //

-- Site.GetFSCCommunicationStatus: 0 whether the engine runs, 1 the requests it holds for the
-- sites, newest first.
DROP PROCEDURE IF EXISTS stp_GetFSCCommunicationStatus //
CREATE PROCEDURE stp_GetFSCCommunicationStatus()
BEGIN
    SELECT EngineStatus FROM ServiceEngineStatus WHERE Id = 1;
    SELECT SiteId, Process, UserId, DATE_FORMAT(RequestTime, '%m/%d/%Y %H:%i:%s') AS RequestTime, Status, Message FROM (
        SELECT SiteId, 'Polling' AS Process, UserId, RequestTime, Status, Message FROM PollingRequest
        UNION ALL SELECT SiteId, 'CardUpdate', UserName, RequestTime, Status, Message FROM CardUpdateSiteRequest
        UNION ALL SELECT SiteId, 'Resend', UserId, RequestTime, Status, Message FROM ResendCardRequest
        UNION ALL SELECT SiteId, CASE BackupOrRestore WHEN 'B' THEN 'SiteBackup' WHEN 'R' THEN 'SiteRestore' ELSE 'LogMail' END,
                         UserId, RequestTime, Status, Message FROM SiteBackupRestoreRequest
        UNION ALL SELECT SiteId, IF(BackupOrRestore = 'B', 'CardBackup', 'CardRestore'), UserId, RequestTime, Status, Message
                  FROM CardBackupRestoreRequest
        UNION ALL SELECT SiteId, 'Terminal', UserId, RequestTime, Status, SendCommand FROM TerminalRequest
        UNION ALL SELECT SiteIds, 'Reprice', UserId, RequestTime, Status, ZoneName FROM ProductRepriceRequest
    ) r
    ORDER BY r.RequestTime DESC LIMIT 200;
END //

-- ---------------------------------------------------------------------------------------------
-- Tanks (TType is the tank type's list ID minus one: 0 Standard, 1 Standard/Primary,
-- 2 Standard/Secondary, 3 Manifold Master, 4 Manifold Slave, 5 Manifold Master/Primary,
-- 6 Manifold Master/Secondary, 7 Blended)

-- Site.GetTankConfiguration: one page of the tanks of vSiteId ('0' all), by site and tank.
DROP PROCEDURE IF EXISTS stp_GetTankConfiguration //
CREATE PROCEDURE stp_GetTankConfiguration(IN iPageIndex INT, IN iPageSize INT, IN vSortColumn VARCHAR(30),
    IN vSortOrder VARCHAR(4), IN vSiteId VARCHAR(3), OUT iTotalRecords INT)
BEGIN
    DECLARE iOffset INT DEFAULT IFNULL(iPageIndex, 0) * IFNULL(iPageSize, 50);
    DECLARE iRows INT DEFAULT IFNULL(iPageSize, 50);
    SELECT COUNT(*) INTO iTotalRecords FROM SiteTanks WHERE IFNULL(vSiteId, '0') = '0' OR SiteId = vSiteId;
    SELECT t.sno, t.SiteId, t.TankId, IFNULL(p.Description, '') AS Description,
           ELT(CAST(t.TType AS UNSIGNED) + 1, 'Standard', 'Standard/Primary', 'Standard/Secondary', 'Manifold Master',
               'Manifold Slave', 'Manifold Master/Primary', 'Manifold Master/Secondary', 'Blended') AS Ttype
    FROM SiteTanks t LEFT JOIN Products p ON p.ProdId = t.ProdId
    WHERE IFNULL(vSiteId, '0') = '0' OR t.SiteId = vSiteId
    ORDER BY t.SiteId, CAST(t.TankId AS UNSIGNED)
    LIMIT iOffset, iRows;
END //

-- Tanks.GetSiteTankDetails: one tank.
DROP PROCEDURE IF EXISTS stp_GetSiteTankDetails //
CREATE PROCEDURE stp_GetSiteTankDetails(IN vTankId VARCHAR(10), IN vSiteId VARCHAR(3))
BEGIN
    SELECT SiteId, TankId, TType, ProdId, DATE_FORMAT(TimeStamp, '%Y%m%d%H%i%s%f') AS TimeStamp, PrimaryTankId,
           SecondaryTankId, CAST(ROUND(PrimBlendPercentage) AS CHAR) AS PrimBlendPercentage
    FROM SiteTanks WHERE SiteId = vSiteId AND TankId = vTankId;
END //

-- Tanks.GetSitetanks: the tank numbers the site uses.
DROP PROCEDURE IF EXISTS stp_GetSiteTanks //
CREATE PROCEDURE stp_GetSiteTanks(IN vSiteId VARCHAR(3))
BEGIN
    SELECT TankId AS TankID FROM SiteTanks WHERE SiteId = vSiteId ORDER BY CAST(TankId AS UNSIGNED);
END //

-- Tanks.GetTankData: 0 the primary tanks, 1 the secondary tanks, 2 the manifold masters of the site.
DROP PROCEDURE IF EXISTS stp_GetTankData //
CREATE PROCEDURE stp_GetTankData(IN vSiteId VARCHAR(3))
BEGIN
    SELECT TankId FROM SiteTanks WHERE SiteId = vSiteId AND TType IN ('1', '5') ORDER BY CAST(TankId AS UNSIGNED);
    SELECT TankId FROM SiteTanks WHERE SiteId = vSiteId AND TType IN ('2', '6') ORDER BY CAST(TankId AS UNSIGNED);
    SELECT TankId FROM SiteTanks WHERE SiteId = vSiteId AND TType IN ('3', '5', '6') ORDER BY CAST(TankId AS UNSIGNED);
END //

-- Tanks.GetManifoldMasterProduct: the product of a manifold master.
DROP PROCEDURE IF EXISTS stp_GetManifoldMasterProduct //
CREATE PROCEDURE stp_GetManifoldMasterProduct(IN vTankId VARCHAR(10), IN vSiteId VARCHAR(3))
BEGIN
    SELECT ProdId FROM SiteTanks WHERE SiteId = vSiteId AND TankId = vTankId;
END //

-- Tanks.RetriveProducts: the products.
DROP PROCEDURE IF EXISTS stp_GetProducts //
CREATE PROCEDURE stp_GetProducts()
BEGIN
    SELECT IFNULL(Description, '') AS Description, ProdId FROM Products ORDER BY ProdId;
END //

-- Tanks.InsertSiteTanks: iResult -1 when the site has the tank already, else 1. A list's
-- placeholder ('' or '<--Select-->') is stored as no value.
DROP PROCEDURE IF EXISTS stp_InsertSiteTanks //
CREATE PROCEDURE stp_InsertSiteTanks(IN vSiteId VARCHAR(3), IN vTankId VARCHAR(10), IN vProdId VARCHAR(10),
    IN vPrimaryTankId VARCHAR(20), IN vPrimBlendPercentage VARCHAR(20), IN vSecondaryTankId VARCHAR(20), IN vTType VARCHAR(10),
    IN vUserName VARCHAR(50), OUT iResult INT)
BEGIN
    IF EXISTS (SELECT 1 FROM SiteTanks WHERE SiteId = vSiteId AND TankId = vTankId) THEN
        SET iResult = -1;
    ELSE
        INSERT INTO SiteTanks (SiteId, TankId, TType, ProdId, PrimaryTankId, SecondaryTankId, PrimBlendPercentage)
        VALUES (vSiteId, vTankId, vTType, NULLIF(vProdId, '0'), NULLIF(NULLIF(vPrimaryTankId, ''), '<--Select-->'),
                NULLIF(NULLIF(NULLIF(vSecondaryTankId, ''), '<--Select-->'), '0'), NULLIF(vPrimBlendPercentage, ''));
        SET iResult = 1;
    END IF;
END //

-- Tanks.UpdateSiteTanks: the tank vListTankId of the site, read with row version vTimeStamp.
-- One cell: '908' gone, '909' changed since it was read, else the new row version.
DROP PROCEDURE IF EXISTS stp_UpdateSiteTanks //
CREATE PROCEDURE stp_UpdateSiteTanks(IN vSiteId VARCHAR(3), IN vTankId VARCHAR(10), IN vProdId VARCHAR(10),
    IN vPrimaryTankId VARCHAR(20), IN vPrimBlendPercentage VARCHAR(20), IN vSecondaryTankId VARCHAR(20), IN vTType VARCHAR(10),
    IN vListTankId VARCHAR(10), IN vUserName VARCHAR(50), IN vTimeStamp VARCHAR(40))
BEGIN
    DECLARE vStored VARCHAR(40) DEFAULT NULL;
    SELECT DATE_FORMAT(TimeStamp, '%Y%m%d%H%i%s%f') INTO vStored FROM SiteTanks WHERE SiteId = vSiteId AND TankId = vListTankId;
    IF vStored IS NULL THEN
        SELECT '908' AS Result;
    ELSEIF vStored <> IFNULL(vTimeStamp, '') THEN
        SELECT '909' AS Result;
    ELSE
        UPDATE SiteTanks SET TankId = vTankId, TType = vTType, ProdId = NULLIF(vProdId, '0'),
               PrimaryTankId = NULLIF(NULLIF(vPrimaryTankId, ''), '<--Select-->'),
               SecondaryTankId = NULLIF(NULLIF(NULLIF(vSecondaryTankId, ''), '<--Select-->'), '0'),
               PrimBlendPercentage = NULLIF(vPrimBlendPercentage, ''), TimeStamp = NOW(6)
        WHERE SiteId = vSiteId AND TankId = vListTankId;
        SELECT DATE_FORMAT(TimeStamp, '%Y%m%d%H%i%s%f') AS Result FROM SiteTanks WHERE SiteId = vSiteId AND TankId = vTankId;
    END IF;
END //

-- Tanks.DeleteSiteTanks.
DROP PROCEDURE IF EXISTS stp_DeleteSiteTanks //
CREATE PROCEDURE stp_DeleteSiteTanks(IN vSiteId VARCHAR(3), IN vUserName VARCHAR(50), IN vTankId VARCHAR(10))
BEGIN
    DELETE FROM SiteTanks WHERE SiteId = vSiteId AND TankId = vTankId;
END //

-- ---------------------------------------------------------------------------------------------
-- Pumps

-- Pumps.GetPumpConfiguration: all pumps, by site and pump.
DROP PROCEDURE IF EXISTS stp_GetPumpConfiguration //
CREATE PROCEDURE stp_GetPumpConfiguration()
BEGIN
    SELECT SiteId, Pump, IFNULL(Hose1, '') AS Hose1, IFNULL(Hose2, '') AS Hose2, IFNULL(Hose3, '') AS Hose3,
           IFNULL(Hose4, '') AS Hose4, IFNULL(Hose5, '') AS Hose5, IFNULL(Hose6, '') AS Hose6, IFNULL(Hose7, '') AS Hose7,
           IFNULL(Hose8, '') AS Hose8
    FROM SitePumps ORDER BY SiteId, Pump;
END //

-- Pumps.GetSitePumps: the pump numbers the site uses.
DROP PROCEDURE IF EXISTS stp_GetSitePumps //
CREATE PROCEDURE stp_GetSitePumps(IN vSiteId VARCHAR(3))
BEGIN
    SELECT Pump FROM SitePumps WHERE SiteId = vSiteId ORDER BY Pump;
END //

-- Pumps.GetSitePumpDetails: one pump.
DROP PROCEDURE IF EXISTS stp_GetSitePumpDetails //
CREATE PROCEDURE stp_GetSitePumpDetails(IN vSiteId VARCHAR(3), IN vPump VARCHAR(10))
BEGIN
    SELECT SiteId, Pump, Hose1, Hose2, Hose3, Hose4, Hose5, Hose6, Hose7, Hose8,
           DATE_FORMAT(TimeStamp, '%Y%m%d%H%i%s%f') AS TimeStamp
    FROM SitePumps WHERE SiteId = vSiteId AND Pump = vPump;
END //

-- Pumps.InsertSitePumps: iResult -1 when the site has the pump already, else 1.
DROP PROCEDURE IF EXISTS stp_InsertSitePumps //
CREATE PROCEDURE stp_InsertSitePumps(IN vSiteId VARCHAR(3), IN vPump VARCHAR(10), IN vHose1 VARCHAR(10), IN vHose2 VARCHAR(10),
    IN vHose3 VARCHAR(10), IN vHose4 VARCHAR(10), IN vHose5 VARCHAR(10), IN vHose6 VARCHAR(10), IN vHose7 VARCHAR(10),
    IN vHose8 VARCHAR(10), IN vUserName VARCHAR(50), OUT iResult INT)
BEGIN
    IF EXISTS (SELECT 1 FROM SitePumps WHERE SiteId = vSiteId AND Pump = vPump) THEN
        SET iResult = -1;
    ELSE
        INSERT INTO SitePumps (SiteId, Pump, TankId, ProdId, Hose1, Hose2, Hose3, Hose4, Hose5, Hose6, Hose7, Hose8)
        VALUES (vSiteId, vPump, NULLIF(vHose1, ''),
                (SELECT t.ProdId FROM SiteTanks t WHERE t.SiteId = vSiteId AND t.TankId = vHose1),
                NULLIF(vHose1, ''), NULLIF(vHose2, ''), NULLIF(vHose3, ''), NULLIF(vHose4, ''), NULLIF(vHose5, ''),
                NULLIF(vHose6, ''), NULLIF(vHose7, ''), NULLIF(vHose8, ''));
        SET iResult = 1;
    END IF;
END //

-- Pumps.UpdateSitePumps: the pump vListPump of the site, read with row version vTimeStamp. One
-- cell: '908' gone, '909' changed since it was read, else the new row version.
DROP PROCEDURE IF EXISTS stp_UpdateSitePumps //
CREATE PROCEDURE stp_UpdateSitePumps(IN vSiteId VARCHAR(3), IN vPump VARCHAR(10), IN vHose1 VARCHAR(10), IN vHose2 VARCHAR(10),
    IN vHose3 VARCHAR(10), IN vHose4 VARCHAR(10), IN vHose5 VARCHAR(10), IN vHose6 VARCHAR(10), IN vHose7 VARCHAR(10),
    IN vHose8 VARCHAR(10), IN vUserName VARCHAR(50), IN vListPump VARCHAR(10), IN vTimeStamp VARCHAR(40))
BEGIN
    DECLARE vStored VARCHAR(40) DEFAULT NULL;
    SELECT DATE_FORMAT(TimeStamp, '%Y%m%d%H%i%s%f') INTO vStored FROM SitePumps WHERE SiteId = vSiteId AND Pump = vListPump;
    IF vStored IS NULL THEN
        SELECT '908' AS Result;
    ELSEIF vStored <> IFNULL(vTimeStamp, '') THEN
        SELECT '909' AS Result;
    ELSE
        UPDATE SitePumps SET Pump = vPump, TankId = NULLIF(vHose1, ''),
               ProdId = (SELECT t.ProdId FROM SiteTanks t WHERE t.SiteId = vSiteId AND t.TankId = vHose1),
               Hose1 = NULLIF(vHose1, ''), Hose2 = NULLIF(vHose2, ''), Hose3 = NULLIF(vHose3, ''), Hose4 = NULLIF(vHose4, ''),
               Hose5 = NULLIF(vHose5, ''), Hose6 = NULLIF(vHose6, ''), Hose7 = NULLIF(vHose7, ''), Hose8 = NULLIF(vHose8, ''),
               TimeStamp = NOW(6)
        WHERE SiteId = vSiteId AND Pump = vListPump;
        SELECT DATE_FORMAT(TimeStamp, '%Y%m%d%H%i%s%f') AS Result FROM SitePumps WHERE SiteId = vSiteId AND Pump = vPump;
    END IF;
END //

-- Pumps.DeleteSitePumps.
DROP PROCEDURE IF EXISTS stp_DeleteSitePumps //
CREATE PROCEDURE stp_DeleteSitePumps(IN vSiteId VARCHAR(3), IN vUserName VARCHAR(50), IN vPump VARCHAR(10))
BEGIN
    DELETE FROM SitePumps WHERE SiteId = vSiteId AND Pump = vPump;
END //

-- ---------------------------------------------------------------------------------------------
-- Fuel providers

-- Site.GetFuelProvider: one page of the fuel providers, by ID.
DROP PROCEDURE IF EXISTS stp_GetFuelProvider //
CREATE PROCEDURE stp_GetFuelProvider(IN iPageIndex INT, IN iPageSize INT, IN vSortOrder VARCHAR(4), IN vSortColumn VARCHAR(30),
    OUT iTotalRecords INT)
BEGIN
    DECLARE iOffset INT DEFAULT IFNULL(iPageIndex, 0) * IFNULL(iPageSize, 50);
    DECLARE iRows INT DEFAULT IFNULL(iPageSize, 50);
    SELECT COUNT(*) INTO iTotalRecords FROM FuelProviders;
    SELECT FuelProvId, IFNULL(Name, '') AS Name, IFNULL(Address1, '') AS Address1, IFNULL(Address2, '') AS Address2,
           City, State, ZipCode
    FROM FuelProviders ORDER BY FuelProvId LIMIT iOffset, iRows;
END //

-- Site.GetFuelProviderData: one fuel provider.
DROP PROCEDURE IF EXISTS stp_GetFuelProviderData //
CREATE PROCEDURE stp_GetFuelProviderData(IN vFuelProvId VARCHAR(10))
BEGIN
    SELECT Name, Address1, Address2, City, State, ZipCode, Country, ContactName, Email, Prod1, Prod2, Prod3, Prod4, Prod5,
           Fax, Phone1, Phone2, Memo
    FROM FuelProviders WHERE FuelProvId = vFuelProvId;
END //

-- Site.InsertFuelProviders: adds (vMode 'Add') or updates ('Edit') a fuel provider. iResult -1
-- when another provider has the name, else the provider's ID.
DROP PROCEDURE IF EXISTS stp_InsertFuelProviders //
CREATE PROCEDURE stp_InsertFuelProviders(IN vName VARCHAR(50), IN vAddress1 VARCHAR(50), IN vAddress2 VARCHAR(50),
    IN vCity VARCHAR(50), IN vState VARCHAR(20), IN vZipCode VARCHAR(10), IN vCountry VARCHAR(50), IN vContactName VARCHAR(50),
    IN vPhone1 VARCHAR(20), IN vPhone2 VARCHAR(20), IN vFax VARCHAR(20), IN vEmail VARCHAR(100), IN vProd1 VARCHAR(20),
    IN vProd2 VARCHAR(20), IN vProd3 VARCHAR(20), IN vProd4 VARCHAR(20), IN vProd5 VARCHAR(20), IN vMemo VARCHAR(255),
    IN vMode VARCHAR(10), IN vUserName VARCHAR(50), IN vFuelProvId VARCHAR(10), OUT iResult INT)
BEGIN
    IF EXISTS (SELECT 1 FROM FuelProviders WHERE Name = vName AND (vMode = 'Add' OR FuelProvId <> vFuelProvId)) THEN
        SET iResult = -1;
    ELSEIF vMode = 'Add' THEN
        INSERT INTO FuelProviders (Name, Address1, Address2, City, State, ZipCode, Country, ContactName, Email, Prod1, Prod2,
               Prod3, Prod4, Prod5, Fax, Phone1, Phone2, Memo)
        VALUES (vName, vAddress1, vAddress2, vCity, vState, vZipCode, vCountry, vContactName, vEmail, vProd1, vProd2, vProd3,
               vProd4, vProd5, vFax, vPhone1, vPhone2, vMemo);
        SET iResult = LAST_INSERT_ID();
    ELSE
        UPDATE FuelProviders SET Name = vName, Address1 = vAddress1, Address2 = vAddress2, City = vCity, State = vState,
               ZipCode = vZipCode, Country = vCountry, ContactName = vContactName, Email = vEmail, Prod1 = vProd1,
               Prod2 = vProd2, Prod3 = vProd3, Prod4 = vProd4, Prod5 = vProd5, Fax = vFax, Phone1 = vPhone1,
               Phone2 = vPhone2, Memo = vMemo
        WHERE FuelProvId = vFuelProvId;
        SET iResult = vFuelProvId;
    END IF;
END //

-- UserBL.DeleteFuelProviders: iResult 1 deleted, 0 no such provider. Sites that named it keep none.
DROP PROCEDURE IF EXISTS stp_DeleteFuelProviders //
CREATE PROCEDURE stp_DeleteFuelProviders(IN vFuelProvId VARCHAR(10), IN vUserName VARCHAR(50), OUT iResult INT)
BEGIN
    UPDATE Site SET FuelProvId = NULL WHERE FuelProvId = vFuelProvId;
    DELETE FROM FuelProviders WHERE FuelProvId = vFuelProvId;
    SET iResult = ROW_COUNT();
END //

DELIMITER ;
