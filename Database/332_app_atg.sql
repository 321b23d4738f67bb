-- PhoenixSQL database (MariaDB): the desktop application's ATG Data screen as
-- PhoenixNextGen.PhoenixCore calls it (Tanks.Atg.cs; atgTransDetailsViewModel): the inventories
-- and deliveries the tank gauges reported (SiteTankInventory, SiteTankDeliveries, filled by the
-- engine's gauge polls), whether each is used in the reconciliation (UseInRec) and whether a site's
-- tanks are reconciled at all. Written from their callers. Re-runnable; needs fn_AppDateTime
-- (330_app_scheduler.sql).

ALTER TABLE SiteTankDeliveries ADD COLUMN IF NOT EXISTS BOL VARCHAR(20) NULL;
ALTER TABLE SiteGauge ADD COLUMN IF NOT EXISTS Reconciliation BOOLEAN NOT NULL DEFAULT 1;

DELIMITER //

-- Tanks.GetATGSites: the sites with a tank gauge.
DROP PROCEDURE IF EXISTS stp_GetATGSites //
CREATE PROCEDURE stp_GetATGSites()
BEGIN
    SELECT s.SiteId, IFNULL(s.ShortName, s.SiteId) AS ShortName, g.Reconciliation
    FROM Site s JOIN SiteGauge g ON g.SiteId = s.SiteId ORDER BY s.SiteId;
END //

-- Tanks.GetATGTransData: a site's inventories and deliveries used (or not used) in the
-- reconciliation, newest first, and its tanks.
DROP PROCEDURE IF EXISTS stp_GetATGTransData //
CREATE PROCEDURE stp_GetATGTransData(IN vSiteId VARCHAR(20), IN bUseInRec BOOLEAN)
BEGIN
    SELECT Id, TankId, DATE_FORMAT(IFNULL(InventoryTime, InventoryDate), '%m/%d/%Y %h:%i %p') AS InventoryDate,
           InventoryGross, InventoryNet, Ullage, ProductHeight, Temperature, WaterVolume, WaterHeight, UseInRec
    FROM SiteTankInventory WHERE SiteId = vSiteId AND UseInRec = bUseInRec
    ORDER BY IFNULL(InventoryTime, InventoryDate) DESC, Id DESC;
    SELECT Id, TankId, IFNULL(DATE_FORMAT(StartTime, '%m/%d/%Y %h:%i %p'), '') AS StartTime,
           DATE_FORMAT(IFNULL(DeliveryTime, DeliveryDate), '%m/%d/%Y %h:%i %p') AS DeliveryDate,
           Delivered, DeliveredNet, DeliveredWater, IFNULL(BOL, '') AS BOL, UseInRec
    FROM SiteTankDeliveries WHERE SiteId = vSiteId AND UseInRec = bUseInRec
    ORDER BY IFNULL(DeliveryTime, DeliveryDate) DESC, Id DESC;
    SELECT TankId FROM SiteTanks WHERE SiteId = vSiteId ORDER BY TankId;
END //

-- Tanks.UpdateATGInventory: an edited inventory entry. '1', or '-777' when it is gone.
DROP PROCEDURE IF EXISTS stp_UpdateATGInventory //
CREATE PROCEDURE stp_UpdateATGInventory(IN iId INT, IN vTankId VARCHAR(10), IN vInventoryDate VARCHAR(30), IN vInventoryGross VARCHAR(20),
    IN vInventoryNet VARCHAR(20), IN vUllage VARCHAR(20), IN vProductHeight VARCHAR(20), IN vTemperature VARCHAR(20),
    IN vWaterVolume VARCHAR(20), IN vWaterHeight VARCHAR(20), IN bUseInRec BOOLEAN, IN vUserName VARCHAR(30), OUT vResult VARCHAR(20))
BEGIN
    DECLARE dInventory DATETIME(3) DEFAULT fn_AppDateTime(vInventoryDate);
    IF NOT EXISTS (SELECT 1 FROM SiteTankInventory WHERE Id = iId) THEN
        SET vResult = '-777';
    ELSE
        UPDATE SiteTankInventory SET TankId = IFNULL(vTankId, TankId), InventoryDate = IFNULL(DATE(dInventory), InventoryDate),
            InventoryTime = IFNULL(dInventory, InventoryTime), InventoryGross = CAST(vInventoryGross AS DOUBLE),
            InventoryNet = CAST(vInventoryNet AS DOUBLE), Ullage = CAST(vUllage AS DOUBLE), ProductHeight = CAST(vProductHeight AS DOUBLE),
            Temperature = CAST(vTemperature AS DOUBLE), WaterVolume = CAST(vWaterVolume AS DOUBLE), WaterHeight = CAST(vWaterHeight AS DOUBLE),
            UseInRec = IFNULL(bUseInRec, UseInRec), UserName = vUserName
        WHERE Id = iId;
        SET vResult = '1';
    END IF;
END //

-- Tanks.UpdateATGDelivery: an edited delivery entry. '1', or '-777' when it is gone.
DROP PROCEDURE IF EXISTS stp_UpdateATGDelivery //
CREATE PROCEDURE stp_UpdateATGDelivery(IN iId INT, IN vTankId VARCHAR(10), IN vStartTime VARCHAR(30), IN vDeliveryDate VARCHAR(30),
    IN vDelivered VARCHAR(20), IN vDeliveredNet VARCHAR(20), IN vDeliveredWater VARCHAR(20), IN vBOL VARCHAR(20), IN bUseInRec BOOLEAN,
    IN vUserName VARCHAR(30), OUT vResult VARCHAR(20))
BEGIN
    DECLARE dStart DATETIME(3) DEFAULT fn_AppDateTime(vStartTime);
    DECLARE dDelivery DATETIME(3) DEFAULT fn_AppDateTime(vDeliveryDate);
    IF NOT EXISTS (SELECT 1 FROM SiteTankDeliveries WHERE Id = iId) THEN
        SET vResult = '-777';
    ELSE
        UPDATE SiteTankDeliveries SET TankId = IFNULL(vTankId, TankId), StartTime = dStart,
            DeliveryDate = IFNULL(DATE(dDelivery), DeliveryDate), DeliveryTime = IFNULL(dDelivery, DeliveryTime),
            Delivered = CAST(vDelivered AS DOUBLE), DeliveredNet = CAST(vDeliveredNet AS DOUBLE),
            DeliveredWater = CAST(vDeliveredWater AS DOUBLE), BOL = vBOL, UseInRec = IFNULL(bUseInRec, UseInRec), UserName = vUserName
        WHERE Id = iId;
        SET vResult = '1';
    END IF;
END //

-- Tanks.SaveSiteReconciliation: whether a site's tanks are reconciled.
DROP PROCEDURE IF EXISTS stp_SaveSiteReconciliation //
CREATE PROCEDURE stp_SaveSiteReconciliation(IN vSiteId VARCHAR(20), IN bReconciliation BOOLEAN, IN vUserName VARCHAR(30))
BEGIN
    UPDATE SiteGauge SET Reconciliation = bReconciliation WHERE SiteId = vSiteId;
END //

DELIMITER ;
