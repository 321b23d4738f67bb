-- PhoenixSQL database (MariaDB): what the service engine's price jobs read and write - the on-demand
-- reprice (RePrice.RepriceThread, dispatcher slots 36-40) and the scheduled reprice of a price zone
-- (Event_master Process 'Reprice': Connections.DoReprice, SchedulerRequests.DoReprice,
-- CommonClass.UpdateSchedulerLog). Written from those callers; parameter names are theirs without
-- '@', and the callers going through SqlHelper's object[] overload give their values by position.
-- A zone's prices are one comma list of "<price><flag>" items in dispenser-position order, flag T =
-- marked to send, F = not (e.g. "3.499T,3.699F"); the engine sends each T item to its position.

-- Price zones: the sites (comma-separated ids) that share one price list.
CREATE TABLE IF NOT EXISTS PriceZone (
    Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    ZoneName VARCHAR(100) NOT NULL,
    TimeStamp TIMESTAMP(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6)
);
ALTER TABLE PriceZone ADD COLUMN IF NOT EXISTS Members VARCHAR(500) NULL;
ALTER TABLE PriceZone ADD COLUMN IF NOT EXISTS RepriceValues VARCHAR(4000) NULL;

-- The last result of sending a zone's prices to each of its sites: Reprice 'Pass' or 'Fail'
-- (SP_UPDATEPRICESTATUS); NULL = not sent since the zone's prices last changed.
CREATE TABLE IF NOT EXISTS PriceZoneSiteStatus (
    ZoneName VARCHAR(100) NOT NULL,
    SiteId VARCHAR(3) NOT NULL,
    Date DATETIME(3) NULL,
    Reprice VARCHAR(10) NULL,
    PRIMARY KEY (ZoneName, SiteId)
);

DELIMITER //

-- RePrice.ConnectFSCToReprice, SchedulerRequests.ProcessTCPRequestForReprice and
-- ProcessSerialPortRequests: whether the zone's prices still have to go to the site. 'PASS' = done
-- (its last send passed, or nothing in the zone is marked to send): the caller skips the site.
-- Otherwise the site's last result ('FAIL') or 'NOT SENT'. No row when the site is not in the zone.
-- A Send Prices event names its zones as a comma list (Event_master.ZoneName): the site's zone in it.
DROP PROCEDURE IF EXISTS stp_SiteStatusToUpdatePrice //
CREATE PROCEDURE stp_SiteStatusToUpdatePrice(IN UserName VARCHAR(500), IN ZoneName VARCHAR(500), IN SiteId VARCHAR(500))
BEGIN
    SELECT CASE WHEN UPPER(IFNULL(s.Reprice, '')) = 'PASS' OR INSTR(UPPER(IFNULL(z.RepriceValues, '')), 'T') = 0 THEN 'PASS'
                ELSE UPPER(IFNULL(s.Reprice, 'NOT SENT')) END AS SiteStatus
    FROM PriceZone z
    LEFT JOIN PriceZoneSiteStatus s ON s.ZoneName = z.ZoneName AND s.SiteId = SiteId
    WHERE FIND_IN_SET(z.ZoneName, ZoneName) > 0 AND FIND_IN_SET(SiteId, REPLACE(IFNULL(z.Members, ''), ' ', '')) > 0;
END //

-- RePrice.GetReprVal and Connections.GetReprVal (object[] overload, one value): the price list of
-- the site's zone.
DROP PROCEDURE IF EXISTS stp_GetRepriceValuesBySite //
CREATE PROCEDURE stp_GetRepriceValuesBySite(IN vSiteId VARCHAR(100))
BEGIN
    SELECT RepriceValues FROM PriceZone
    WHERE FIND_IN_SET(vSiteId, REPLACE(IFNULL(Members, ''), ' ', '')) > 0 ORDER BY Id LIMIT 1;
END //

-- SchedulerRequests.GetRepriceValues (object[] overload, one value): the zone's price list.
DROP PROCEDURE IF EXISTS stp_GetRepriceValues //
CREATE PROCEDURE stp_GetRepriceValues(IN nZoneName VARCHAR(100))
BEGIN
    SELECT RepriceValues FROM PriceZone WHERE ZoneName = nZoneName;
END //

-- Connections.GetZoneName (object[] overload, one value): the zone of the site, read in column 1.
DROP PROCEDURE IF EXISTS stp_GetZoneName //
CREATE PROCEDURE stp_GetZoneName(IN vSiteId VARCHAR(100))
BEGIN
    SELECT Id, ZoneName FROM PriceZone
    WHERE FIND_IN_SET(vSiteId, REPLACE(IFNULL(Members, ''), ' ', '')) > 0 ORDER BY Id LIMIT 1;
END //

-- RePrice.RepriceThread (object[] overload, one value): the zone's sites, read in column 1 as a
-- comma list and counted against the sites whose send passed.
DROP PROCEDURE IF EXISTS stp_GetPriceZoneDetas //
CREATE PROCEDURE stp_GetPriceZoneDetas(IN ZoneName VARCHAR(1000))
BEGIN
    SELECT z.ZoneName, REPLACE(z.Members, ' ', '') AS Members FROM PriceZone z WHERE z.ZoneName = ZoneName;
END //

-- RePrice.RepriceThread (object[] overload, one value): every site of the zone has its prices, so
-- nothing is marked to send any more. An unknown or empty name changes nothing.
DROP PROCEDURE IF EXISTS stp_UpdateRepriceValuesByZoneName //
CREATE PROCEDURE stp_UpdateRepriceValuesByZoneName(IN ZoneName VARCHAR(1000))
BEGIN
    UPDATE PriceZone z SET z.RepriceValues = REPLACE(REPLACE(z.RepriceValues, 't', 'F'), 'T', 'F')
    WHERE z.ZoneName = ZoneName;
END //

-- CommonClass.UpdateSchedulerLog, for a scheduled reprice: the site's result ('Pass'/'Fail') of
-- sending the zone's prices, recorded under the site's zone of the event's comma list of zones.
DROP PROCEDURE IF EXISTS SP_UPDATEPRICESTATUS //
CREATE PROCEDURE SP_UPDATEPRICESTATUS(IN ZONENAME VARCHAR(100), IN SITEID VARCHAR(20), IN STATUS VARCHAR(10))
BEGIN
    INSERT INTO PriceZoneSiteStatus (ZoneName, SiteId, Date, Reprice)
    SELECT z.ZoneName, SITEID, NOW(3), STATUS FROM PriceZone z
    WHERE FIND_IN_SET(z.ZoneName, ZONENAME) > 0 AND FIND_IN_SET(SITEID, REPLACE(IFNULL(z.Members, ''), ' ', '')) > 0
    ON DUPLICATE KEY UPDATE Date = NOW(3), Reprice = STATUS;
END //

DELIMITER ;
