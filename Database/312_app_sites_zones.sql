-- PhoenixSQL database (MariaDB): the desktop application's Sites module, part 3 - fuel and price
-- zones (the zone page) and the prices of the price zones (the Pricing tab), as
-- PhoenixNextGen.PhoenixCore (Admin.Sites.cs, Site.Sites.cs, Transactions.Sites.cs, Cards.Sites.cs)
-- calls them. A zone's sites are the comma list in its Members; a price zone's prices are its
-- RepriceValues, 150 "<price><flag>" items in product order, flag T = changed and to be sent to the
-- sites (the engine's reprice, 260_engine_reprice.sql, sends the T items and then marks them F).
-- Re-runnable.
DELIMITER //

-- ---------------------------------------------------------------------------------------------
-- Fuel and price zones

-- Site.GetSiteZones: one page of the fuel zones.
DROP PROCEDURE IF EXISTS stp_GetSiteZones //
CREATE PROCEDURE stp_GetSiteZones(IN iPageIndex INT, IN iPageSize INT, IN vSortColumn VARCHAR(30), IN vSortOrder VARCHAR(4),
    OUT iTotalRecords INT)
BEGIN
    DECLARE iOffset INT DEFAULT IFNULL(iPageIndex, 0) * IFNULL(iPageSize, 50);
    DECLARE iRows INT DEFAULT IFNULL(iPageSize, 50);
    SELECT COUNT(*) INTO iTotalRecords FROM SiteZone;
    SELECT Id, ZoneName FROM SiteZone ORDER BY Id LIMIT iOffset, iRows;
END //

-- Site.GetPriceZones: one page of the price zones.
DROP PROCEDURE IF EXISTS stp_GetPriceZones //
CREATE PROCEDURE stp_GetPriceZones(IN iPageIndex INT, IN iPageSize INT, IN vSortColumn VARCHAR(30), IN vSortOrder VARCHAR(4),
    OUT iTotalRecords INT)
BEGIN
    DECLARE iOffset INT DEFAULT IFNULL(iPageIndex, 0) * IFNULL(iPageSize, 50);
    DECLARE iRows INT DEFAULT IFNULL(iPageSize, 50);
    SELECT COUNT(*) INTO iTotalRecords FROM PriceZone;
    SELECT Id, ZoneName FROM PriceZone ORDER BY Id LIMIT iOffset, iRows;
END //

-- Admin.GetSiteDataForGroup: every site can be in any number of fuel zones.
DROP PROCEDURE IF EXISTS stp_GetSiteDataForGroup //
CREATE PROCEDURE stp_GetSiteDataForGroup()
BEGIN
    SELECT SiteId, IFNULL(Name, '') AS Name FROM Site ORDER BY SiteId;
END //

-- Admin.GetPriceDataForGroup: a site is in one price zone at most, so a new zone ('Insert') is
-- offered the sites in no price zone and zone vZoneId ('Update') also its own sites.
DROP PROCEDURE IF EXISTS stp_GetPriceDataForGroup //
CREATE PROCEDURE stp_GetPriceDataForGroup(IN vAction VARCHAR(10), IN vZoneId VARCHAR(10))
BEGIN
    SELECT s.SiteId, IFNULL(s.Name, '') AS Name FROM Site s
    WHERE NOT EXISTS (SELECT 1 FROM PriceZone z
                      WHERE FIND_IN_SET(s.SiteId, REPLACE(IFNULL(z.Members, ''), ' ', '')) > 0
                        AND (vAction <> 'Update' OR z.Id <> vZoneId))
    ORDER BY s.SiteId;
END //

-- Admin.GetSiteZoneForGroup: 0 the fuel zone, 1 its row version, 2 its sites (Value).
DROP PROCEDURE IF EXISTS stp_GetSiteZoneForGroup //
CREATE PROCEDURE stp_GetSiteZoneForGroup(IN vZoneId VARCHAR(10))
BEGIN
    SELECT Id, ZoneName FROM SiteZone WHERE Id = vZoneId;
    SELECT DATE_FORMAT(TimeStamp, '%Y%m%d%H%i%s%f') AS TimeStamp FROM SiteZone WHERE Id = vZoneId;
    SELECT s.SiteId AS Value FROM SiteZone z JOIN Site s ON FIND_IN_SET(s.SiteId, REPLACE(IFNULL(z.Members, ''), ' ', '')) > 0
    WHERE z.Id = vZoneId ORDER BY s.SiteId;
END //

-- Admin.GetPriceZoneForGroup: 0 the price zone, 1 its row version, 2 its sites (Value).
DROP PROCEDURE IF EXISTS stp_GetPriceZoneForGroup //
CREATE PROCEDURE stp_GetPriceZoneForGroup(IN vZoneId VARCHAR(10))
BEGIN
    SELECT Id, ZoneName FROM PriceZone WHERE Id = vZoneId;
    SELECT DATE_FORMAT(TimeStamp, '%Y%m%d%H%i%s%f') AS TimeStamp FROM PriceZone WHERE Id = vZoneId;
    SELECT s.SiteId AS Value FROM PriceZone z JOIN Site s ON FIND_IN_SET(s.SiteId, REPLACE(IFNULL(z.Members, ''), ' ', '')) > 0
    WHERE z.Id = vZoneId ORDER BY s.SiteId;
END //

-- Admin.CreateNewSiteZone: adds (vZoneId '0') or updates a fuel zone. vResult '-555' another zone
-- has the name, '1' added, '10001' the zone is gone, '9999' it was changed since vTimeStamp, else
-- the updated zone's new row version.
DROP PROCEDURE IF EXISTS stp_CreateNewSiteZone //
CREATE PROCEDURE stp_CreateNewSiteZone(IN vZoneName VARCHAR(100), IN vUserName VARCHAR(50), IN vSiteIds VARCHAR(500),
    IN vZoneId VARCHAR(10), IN vTimeStamp VARCHAR(40), OUT vResult VARCHAR(40))
BEGIN
    IF EXISTS (SELECT 1 FROM SiteZone WHERE ZoneName = TRIM(vZoneName) AND Id <> vZoneId) THEN
        SET vResult = '-555';
    ELSEIF vZoneId = '0' THEN
        INSERT INTO SiteZone (ZoneName, Members) VALUES (TRIM(vZoneName), vSiteIds);
        SET vResult = '1';
    ELSEIF NOT EXISTS (SELECT 1 FROM SiteZone WHERE Id = vZoneId) THEN
        SET vResult = '10001';
    ELSEIF (SELECT DATE_FORMAT(TimeStamp, '%Y%m%d%H%i%s%f') FROM SiteZone WHERE Id = vZoneId) <> IFNULL(vTimeStamp, '') THEN
        SET vResult = '9999';
    ELSE
        UPDATE SiteZone SET ZoneName = TRIM(vZoneName), Members = vSiteIds, TimeStamp = NOW(6) WHERE Id = vZoneId;
        SELECT DATE_FORMAT(TimeStamp, '%Y%m%d%H%i%s%f') INTO vResult FROM SiteZone WHERE Id = vZoneId;
    END IF;
END //

-- Admin.CreateNewPriceZone: as stp_CreateNewSiteZone, for a price zone. A site that joins the zone
-- has not been sent the zone's prices yet.
DROP PROCEDURE IF EXISTS stp_CreateNewPriceZone //
CREATE PROCEDURE stp_CreateNewPriceZone(IN vZoneName VARCHAR(100), IN vUserName VARCHAR(50), IN vSiteIds VARCHAR(500),
    IN vZoneId VARCHAR(10), IN vTimeStamp VARCHAR(40), OUT vResult VARCHAR(40))
BEGIN
    DECLARE vOldName VARCHAR(100);
    IF EXISTS (SELECT 1 FROM PriceZone WHERE ZoneName = TRIM(vZoneName) AND Id <> vZoneId) THEN
        SET vResult = '-555';
    ELSEIF vZoneId = '0' THEN
        INSERT INTO PriceZone (ZoneName, Members) VALUES (TRIM(vZoneName), vSiteIds);
        SET vResult = '1';
    ELSEIF NOT EXISTS (SELECT 1 FROM PriceZone WHERE Id = vZoneId) THEN
        SET vResult = '10001';
    ELSEIF (SELECT DATE_FORMAT(TimeStamp, '%Y%m%d%H%i%s%f') FROM PriceZone WHERE Id = vZoneId) <> IFNULL(vTimeStamp, '') THEN
        SET vResult = '9999';
    ELSE
        SELECT ZoneName INTO vOldName FROM PriceZone WHERE Id = vZoneId;
        UPDATE PriceZoneSiteStatus SET ZoneName = TRIM(vZoneName) WHERE ZoneName = vOldName;
        DELETE FROM PriceZoneSiteStatus WHERE ZoneName = TRIM(vZoneName) AND FIND_IN_SET(SiteId, REPLACE(IFNULL(vSiteIds, ''), ' ', '')) = 0;
        UPDATE PriceZone SET ZoneName = TRIM(vZoneName), Members = vSiteIds, TimeStamp = NOW(6) WHERE Id = vZoneId;
        SELECT DATE_FORMAT(TimeStamp, '%Y%m%d%H%i%s%f') INTO vResult FROM PriceZone WHERE Id = vZoneId;
    END IF;
END //

-- Site.DeleteSiteZones.
DROP PROCEDURE IF EXISTS stp_DeleteSiteZones //
CREATE PROCEDURE stp_DeleteSiteZones(IN vZoneId VARCHAR(10), IN vUserName VARCHAR(50))
BEGIN
    DELETE FROM SiteZone WHERE Id = vZoneId;
END //

-- Site.DeletePriceZones: the zone with its sites' price status.
DROP PROCEDURE IF EXISTS stp_DeletePriceZones //
CREATE PROCEDURE stp_DeletePriceZones(IN vZoneId VARCHAR(10), IN vUserName VARCHAR(50))
BEGIN
    DELETE s FROM PriceZoneSiteStatus s JOIN PriceZone z ON z.ZoneName = s.ZoneName WHERE z.Id = vZoneId;
    DELETE FROM PriceZone WHERE Id = vZoneId;
END //

-- Site.CheckforFuelZonesCardAssociation: how many cards are limited to the zone.
DROP PROCEDURE IF EXISTS stp_CheckforFuelZonesCardAssociation //
CREATE PROCEDURE stp_CheckforFuelZonesCardAssociation(IN vZoneId VARCHAR(10))
BEGIN
    SELECT COUNT(*) AS Cards FROM Card WHERE FuelZone = vZoneId;
END //

-- ---------------------------------------------------------------------------------------------
-- Prices of the price zones

-- Admin.GetPriceGroupInfo: the price zones with their sites.
DROP PROCEDURE IF EXISTS stp_GetPriceGroupInfo //
CREATE PROCEDURE stp_GetPriceGroupInfo(IN vSortColumn VARCHAR(30), IN vSortOrder VARCHAR(4))
BEGIN
    SELECT Id AS ID, ZoneName, IFNULL(Members, '') AS Members FROM PriceZone ORDER BY Id;
END //

-- Admin.LoadPriceZoneConfigurationSetup: the zone's 150 prices in product order: the price (column
-- 0), the product (1) and the flag (2), read from its RepriceValues ('' and 'F' where it has no item).
DROP PROCEDURE IF EXISTS stp_LoadPriceZoneConfigurationSetup //
CREATE PROCEDURE stp_LoadPriceZoneConfigurationSetup(IN vZoneId VARCHAR(10))
BEGIN
    DECLARE vValues VARCHAR(4000) DEFAULT NULL;
    DECLARE iItems INT DEFAULT 0;
    SELECT RepriceValues INTO vValues FROM PriceZone WHERE Id = vZoneId;
    SET iItems = IF(IFNULL(vValues, '') = '', 0, LENGTH(vValues) - LENGTH(REPLACE(vValues, ',', '')) + 1);
    SELECT IF(RIGHT(i.Item, 1) IN ('T', 'F'), LEFT(i.Item, CHAR_LENGTH(i.Item) - 1), i.Item) AS PriceValue,
           IFNULL(p.Description, '') AS Description,
           IF(RIGHT(i.Item, 1) = 'T', 'T', 'F') AS Flag
    FROM (SELECT q.seq, IF(q.seq <= iItems, TRIM(SUBSTRING_INDEX(SUBSTRING_INDEX(vValues, ',', q.seq), ',', -1)), '') AS Item
          FROM seq_1_to_150 q) i
    LEFT JOIN Products p ON p.ProdId = i.seq
    ORDER BY i.seq;
END //

-- Site.CheckforNewPrice: 1 when the zone holds these prices and flags already (nothing to save).
DROP PROCEDURE IF EXISTS stp_CheckforNewPrice //
CREATE PROCEDURE stp_CheckforNewPrice(IN vZoneId VARCHAR(10), IN vNewPrice VARCHAR(4000))
BEGIN
    SELECT IF(IFNULL(RepriceValues, '') = IFNULL(vNewPrice, ''), 1, 0) AS Unchanged FROM PriceZone WHERE Id = vZoneId;
END //

-- Admin.UpdatePriceZone: stores the zone's prices; with changed prices (bIsChanged) every site of
-- the zone is to be sent them again.
DROP PROCEDURE IF EXISTS stp_UpdatePriceZone //
CREATE PROCEDURE stp_UpdatePriceZone(IN vNewPrice VARCHAR(4000), IN bIsChanged BOOLEAN, IN vZoneId VARCHAR(10))
BEGIN
    UPDATE PriceZone SET RepriceValues = vNewPrice, TimeStamp = NOW(6) WHERE Id = vZoneId;
    IF bIsChanged THEN
        INSERT INTO PriceZoneSiteStatus (ZoneName, SiteId, Date, Reprice)
        SELECT z.ZoneName, s.SiteId, NOW(3), NULL
        FROM PriceZone z JOIN Site s ON FIND_IN_SET(s.SiteId, REPLACE(IFNULL(z.Members, ''), ' ', '')) > 0
        WHERE z.Id = vZoneId
        ON DUPLICATE KEY UPDATE Date = NOW(3), Reprice = NULL;
    END IF;
END //

-- Site.GetSiteStatusforPriceZone: whether the zone's prices can be sent, as "code~text": -204 the
-- zone has no site, -201 no price is marked to send, -202 they can be sent.
DROP PROCEDURE IF EXISTS stp_GetSiteStatusforPriceZone //
CREATE PROCEDURE stp_GetSiteStatusforPriceZone(IN vZoneId VARCHAR(10), OUT vResult VARCHAR(500))
BEGIN
    IF NOT EXISTS (SELECT 1 FROM PriceZone z JOIN Site s ON FIND_IN_SET(s.SiteId, REPLACE(IFNULL(z.Members, ''), ' ', '')) > 0
                   WHERE z.Id = vZoneId) THEN
        SET vResult = '-204~no site is assigned to the price zone';
    ELSEIF (SELECT INSTR(UPPER(IFNULL(RepriceValues, '')), 'T') FROM PriceZone WHERE Id = vZoneId) = 0 THEN
        SET vResult = '-201~';
    ELSE
        SET vResult = '-202~';
    END IF;
END //

-- Transactions.GetPriceZoneHistoryStatus: the sites of the zone, when its prices last changed and
-- how sending them went (REPRICE empty while not sent).
DROP PROCEDURE IF EXISTS stp_GetPriceZoneHistoryStatus //
CREATE PROCEDURE stp_GetPriceZoneHistoryStatus(IN iPageIndex INT, IN iPageSize INT, IN vZoneId VARCHAR(10), OUT iTotalRecords INT)
BEGIN
    DECLARE iOffset INT DEFAULT IFNULL(iPageIndex, 0) * IFNULL(iPageSize, 200);
    DECLARE iRows INT DEFAULT IFNULL(iPageSize, 200);
    SELECT COUNT(*) INTO iTotalRecords
    FROM PriceZone z JOIN Site s ON FIND_IN_SET(s.SiteId, REPLACE(IFNULL(z.Members, ''), ' ', '')) > 0 WHERE z.Id = vZoneId;
    SELECT s.SiteId AS SITEID, IFNULL(DATE_FORMAT(st.Date, '%m/%d/%Y %H:%i'), '') AS DATE, IFNULL(st.Reprice, '') AS REPRICE
    FROM PriceZone z
    JOIN Site s ON FIND_IN_SET(s.SiteId, REPLACE(IFNULL(z.Members, ''), ' ', '')) > 0
    LEFT JOIN PriceZoneSiteStatus st ON st.ZoneName = z.ZoneName AND st.SiteId = s.SiteId
    WHERE z.Id = vZoneId
    ORDER BY s.SiteId LIMIT iOffset, iRows;
END //

-- Transactions.SaveManualPriceRequestForZone: the sending of the zone's prices to its sites that
-- have a connection, for the engine's dispatcher (ProductRepriceRequest, slots 36-40). iResult 444
-- when none of its sites has a connection set up, 555 filed.
DROP PROCEDURE IF EXISTS stp_SaveManualPriceRequestForZone //
CREATE PROCEDURE stp_SaveManualPriceRequestForZone(IN vZoneId VARCHAR(10), IN vUserName VARCHAR(30), OUT iResult INT)
BEGIN
    DECLARE vSites VARCHAR(500) DEFAULT NULL;
    SELECT GROUP_CONCAT(s.SiteId ORDER BY s.SiteId) INTO vSites
    FROM PriceZone z JOIN Site s ON FIND_IN_SET(s.SiteId, REPLACE(IFNULL(z.Members, ''), ' ', '')) > 0
    WHERE z.Id = vZoneId
      AND EXISTS (SELECT 1 FROM SiteConnectInfo c WHERE c.SiteId = s.SiteId AND IFNULL(TRIM(c.defaultConn), '') <> '');
    IF vSites IS NULL THEN
        SET iResult = 444;
    ELSE
        INSERT INTO ProductRepriceRequest (SiteIds, UserId, RePriceValues, ZoneName)
        SELECT vSites, vUserName, RepriceValues, ZoneName FROM PriceZone WHERE Id = vZoneId;
        INSERT INTO PriceZoneSiteStatus (ZoneName, SiteId, Date, Reprice)
        SELECT z.ZoneName, s.SiteId, NOW(3), 'Requested'
        FROM PriceZone z JOIN Site s ON FIND_IN_SET(s.SiteId, vSites) > 0
        WHERE z.Id = vZoneId
        ON DUPLICATE KEY UPDATE Date = NOW(3), Reprice = 'Requested';
        SET iResult = 555;
    END IF;
END //

-- Cards.ProductEnabled: whether the system uses 150 products.
DROP PROCEDURE IF EXISTS stp_ProductEnabled //
CREATE PROCEDURE stp_ProductEnabled()
BEGIN
    IF EXISTS (SELECT 1 FROM SystemSettings WHERE Id = 1) THEN
        SELECT Prod150 FROM SystemSettings WHERE Id = 1;
    ELSE
        SELECT FALSE AS Prod150;
    END IF;
END //

DELIMITER ;
