-- PhoenixSQL database (MariaDB): what the service engine's tank-gauge (ATG) jobs read and write -
-- the scheduled gauge polls (ATGSchedulerRequests: straight to the gauge or through the site
-- controller's pass-through port), the gauge poll after a scheduled FSC poll (ATGPoll
-- .GetSiteGaugeInfoToPollGauge) and the gauge licence check (CheckForLicense). Written from those
-- callers (Connections, ATGInventory, ATGDelivery, ATGAlarms); parameter names are theirs without '@'.

-- The gauge's current alarms as its reports give them (ATGAlarms, ATGPoll.WriteCurrentAlarms): one
-- row per site, tank, time and two-digit alarm type.
CREATE TABLE IF NOT EXISTS ATGCurrentAlarm (
    Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    SiteId VARCHAR(3) NOT NULL,
    TankId VARCHAR(10) NOT NULL,
    AlarmTime DATETIME(3) NOT NULL,
    AlarmType VARCHAR(10) NOT NULL,
    UNIQUE KEY UQ_ATGCurrentAlarm (SiteId, TankId, AlarmTime, AlarmType)
);

-- The installation's site type (stp_GetSiteType). Only the licensed value lets the engine poll any
-- gauge; the shipped standard type has its gauges asked for their type first (i90200), and those
-- answering as a Standard gauge are not polled.
CREATE TABLE IF NOT EXISTS SiteType (
    Id INT NOT NULL PRIMARY KEY,
    SiteType VARCHAR(200) NOT NULL
);
INSERT IGNORE INTO SiteType (Id, SiteType) VALUES (1, 'Standard');

-- An inventory poll also reads the gauge's current alarms (report i205, CmdName ALARMS).
INSERT IGNORE INTO ATGCommands (Process, CmdCode, CmdName) VALUES ('Inventory', 'i205', 'ALARMS');

DELIMITER //

-- The engine gives times as text where it formats a DateTime itself (dt.ToString(): "M/d/yyyy
-- h:mm:ss AM" or "M/d/yyyy H:mm:ss", depending on the culture) and as a datetime elsewhere.
DROP FUNCTION IF EXISTS fn_ServiceEngineDateTime //
CREATE FUNCTION fn_ServiceEngineDateTime(vText VARCHAR(50)) RETURNS DATETIME(3) DETERMINISTIC
RETURN CASE WHEN TRIM(IFNULL(vText, '')) = '' THEN NULL
            WHEN TRIM(vText) LIKE '____-__-__%' THEN CAST(TRIM(vText) AS DATETIME(3))
            WHEN UPPER(TRIM(vText)) LIKE '%M' THEN STR_TO_DATE(TRIM(vText), '%c/%e/%Y %r')
            ELSE STR_TO_DATE(TRIM(vText), '%c/%e/%Y %H:%i:%s') END //

-- ATGInventory.SaveInventoryTrans: one tank reading (mode "Insert"); the date and time both come
-- as the reading's date-time text.
DROP PROCEDURE IF EXISTS stp_SaveATGInventoryTransForServiceEngine //
CREATE PROCEDURE stp_SaveATGInventoryTransForServiceEngine(IN SiteID VARCHAR(20), IN TankID VARCHAR(10),
    IN InventoryDate VARCHAR(50), IN InventoryTime VARCHAR(50), IN InventoryGross DOUBLE, IN InventoryNet DOUBLE,
    IN Ullage DOUBLE, IN ProductHeight DOUBLE, IN WaterHeight DOUBLE, IN Temperature DOUBLE, IN WaterVolume DOUBLE,
    IN UseInRec BOOLEAN, IN vUserName VARCHAR(50), IN vOPMode VARCHAR(10))
BEGIN
    IF vOPMode = 'Insert' THEN
        INSERT INTO SiteTankInventory (SiteId, TankId, InventoryDate, InventoryTime, InventoryGross, InventoryNet,
            Ullage, ProductHeight, WaterHeight, Temperature, WaterVolume, UseInRec, UserName)
        VALUES (SiteID, TankID, fn_ServiceEngineDateTime(InventoryDate), fn_ServiceEngineDateTime(InventoryTime),
            InventoryGross, InventoryNet, Ullage, ProductHeight, WaterHeight, Temperature, WaterVolume,
            IFNULL(UseInRec, 1), vUserName);
    END IF;
END //

-- ATGAlarms / ATGPoll: one current alarm of a tank; the same alarm at the same time is kept once.
DROP PROCEDURE IF EXISTS stp_SaveAlarmDetails //
CREATE PROCEDURE stp_SaveAlarmDetails(IN vSiteId VARCHAR(20), IN vTankId VARCHAR(10), IN dAlarmTime VARCHAR(50), IN vAlarmType VARCHAR(10))
BEGIN
    INSERT IGNORE INTO ATGCurrentAlarm (SiteId, TankId, AlarmTime, AlarmType)
    VALUES (vSiteId, vTankId, fn_ServiceEngineDateTime(dAlarmTime), vAlarmType);
END //

-- ATGInventory / ATGDelivery / ATGPoll, after each gauge report: the counts of readings saved,
-- deliveries saved and deliveries the site already held, in the site's poll log.
DROP PROCEDURE IF EXISTS stp_SaveATGPollSummary //
CREATE PROCEDURE stp_SaveATGPollSummary(IN iInventoryRecs INT, IN iDeliveryRecs INT, IN iDeliveryDups INT, IN vSiteID VARCHAR(20))
BEGIN
    INSERT INTO SitePollLog (SiteID, Date, ImportType, InventoryRecs, DeliveryRecs, DeliveryDups)
    VALUES (vSiteID, NOW(3), 'ATG', iInventoryRecs, iDeliveryRecs, iDeliveryDups);
END //

-- ATGPoll.GetSiteGaugeInfoToPollGauge, after a scheduled FSC poll with PollTankGauge: table 0 the
-- site's gauge (DefaultConn 1 COM, 2 modem, 3 through the FSC, 4 network), table 1 the gauge
-- commands to send.
DROP PROCEDURE IF EXISTS stp_GetSiteGaugeInfoToPollGauge //
CREATE PROCEDURE stp_GetSiteGaugeInfoToPollGauge(IN vSiteID VARCHAR(20))
BEGIN
    SELECT CAST(ConnectMethod AS CHAR) AS DefaultConn, SiteId AS SiteID, Baud, Parity, StopBits AS Stopbits, Length,
           Port, SitePhone, PreDialString, PostDialString, ATGModemInit, GaugeType, Password, IPAddress
    FROM SiteGauge WHERE SiteId = vSiteID;
    SELECT DISTINCT CmdCode, CmdName FROM ATGCommands WHERE Process IN ('Inventory', 'Delivery') ORDER BY CmdCode;
END //

-- CheckForLicense (Connections, ATGPoll): the installation's site type in the first cell.
DROP PROCEDURE IF EXISTS stp_GetSiteType //
CREATE PROCEDURE stp_GetSiteType()
BEGIN
    SELECT SiteType FROM SiteType ORDER BY Id;
END //

DELIMITER ;
