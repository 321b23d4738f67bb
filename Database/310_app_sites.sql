-- PhoenixSQL database (MariaDB): the desktop application's Sites module, part 1 - what its tables
-- need beyond 001_tables.sql, and the rows a fresh install needs. The Sites screens (SiteModule and
-- its tabs, the zone page) reach the database through PhoenixNextGen.PhoenixCore
-- (006_PhoenixSQL/src/PhoenixCore/*.Sites.cs); their procedures are in 311 and 312. Re-runnable.

-- A site's address, manager (an address book contact), note, primary fuel provider and whether
-- its gauge readings take part in reconciliation (the Site Info tab).
ALTER TABLE Site
    ADD COLUMN IF NOT EXISTS Address1 VARCHAR(100) NULL,
    ADD COLUMN IF NOT EXISTS Address2 VARCHAR(100) NULL,
    ADD COLUMN IF NOT EXISTS City VARCHAR(50) NULL,
    ADD COLUMN IF NOT EXISTS State VARCHAR(50) NULL,
    ADD COLUMN IF NOT EXISTS ZipCode VARCHAR(20) NULL,
    ADD COLUMN IF NOT EXISTS Phone VARCHAR(30) NULL,
    ADD COLUMN IF NOT EXISTS Fax VARCHAR(30) NULL,
    ADD COLUMN IF NOT EXISTS Email VARCHAR(100) NULL,
    ADD COLUMN IF NOT EXISTS ManagerId VARCHAR(40) NULL,
    ADD COLUMN IF NOT EXISTS Note VARCHAR(255) NULL,
    ADD COLUMN IF NOT EXISTS FuelProvId INT NULL,
    ADD COLUMN IF NOT EXISTS GaugeRecon BOOLEAN NOT NULL DEFAULT 0;

-- The tank each of a pump's eight hoses draws from (the Pumps tab). TankId and ProdId keep the
-- first hose's tank and its product, which the poll import reads for the pump.
ALTER TABLE SitePumps
    ADD COLUMN IF NOT EXISTS Hose1 VARCHAR(10) NULL,
    ADD COLUMN IF NOT EXISTS Hose2 VARCHAR(10) NULL,
    ADD COLUMN IF NOT EXISTS Hose3 VARCHAR(10) NULL,
    ADD COLUMN IF NOT EXISTS Hose4 VARCHAR(10) NULL,
    ADD COLUMN IF NOT EXISTS Hose5 VARCHAR(10) NULL,
    ADD COLUMN IF NOT EXISTS Hose6 VARCHAR(10) NULL,
    ADD COLUMN IF NOT EXISTS Hose7 VARCHAR(10) NULL,
    ADD COLUMN IF NOT EXISTS Hose8 VARCHAR(10) NULL,
    ADD COLUMN IF NOT EXISTS TimeStamp TIMESTAMP(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6);

-- Fuel zones: the sites (comma-separated IDs in Members) a card limited to the zone (Card.FuelZone
-- holds the zone's Id) may fuel at. Price zones are PriceZone (260_engine_reprice.sql): its
-- Members and its RepriceValues, the 150 prices as "<price><flag>" items.
CREATE TABLE IF NOT EXISTS SiteZone (
    Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    ZoneName VARCHAR(100) NOT NULL,
    Members VARCHAR(500) NULL,
    TimeStamp TIMESTAMP(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6)
);

-- Whether the system uses 150 products (the Pricing tab then shows all 150 prices); the system
-- settings screens set it (351_app_settings.sql adds the same column).
ALTER TABLE SystemSettings ADD COLUMN IF NOT EXISTS Prod150 BOOLEAN NOT NULL DEFAULT 0;

-- The site controller types a site can have (Site.System); 0 is a site without one, which the
-- terminal window does not offer.
INSERT IGNORE INTO SystemTypes (SysCode, Description) VALUES
    (0, 'None'),
    (1, 'FSC');

-- The tank gauge types, numbered as the engine's ATGMonitorDevices.
INSERT IGNORE INTO GaugeTypes (GaugeType, Description) VALUES
    (1, 'TLS-250'),
    (2, 'TLS-350'),
    (3, 'TLS-350R'),
    (4, 'TLS-350 Lite'),
    (5, 'TLS-300'),
    (6, 'TLS-300C'),
    (7, 'TLS-450 Plus'),
    (8, 'TLS-350 Plus'),
    (9, 'Unknown');
