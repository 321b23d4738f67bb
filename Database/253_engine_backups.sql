-- PhoenixSQL database (MariaDB): the backups the service engine takes of a site's FSC and restores
-- to it: its card file (006 CardBackupRestore, Connections.SendCardBackupCommand / DoCardRestore)
-- and its system records (SiteBackupRestore, Connections.SendSiteBackupCommand / DoSiteRestore),
-- each kept as the XML the engine writes. Re-runnable.

-- Card backups: <CardBackup><Record>name/code/cs</Record><Record>record</Record>...</CardBackup>.
CREATE TABLE IF NOT EXISTS CardBackup (
    Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    SiteId VARCHAR(3) NOT NULL,
    BackupFile LONGTEXT NOT NULL,
    UserId VARCHAR(30) NULL,
    BackupTime DATETIME(3) NOT NULL DEFAULT NOW(3)
);

-- Site backups: <SiteBackup><FSCAppVersion>v</FSCAppVersion><Record>name/cs</Record>...</SiteBackup>.
CREATE TABLE IF NOT EXISTS SiteBackup (
    Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    SiteId VARCHAR(3) NOT NULL,
    BackupFile LONGTEXT NOT NULL,
    UserId VARCHAR(30) NULL,
    BackupTime DATETIME(3) NOT NULL DEFAULT NOW(3)
);

DELIMITER //

-- CommonClass.SaveCardBackupXMLFile: a card backup of the site just taken.
DROP PROCEDURE IF EXISTS stp_SaveCardBackupXml //
CREATE PROCEDURE stp_SaveCardBackupXml(IN vSiteId VARCHAR(20), IN xBackupFile LONGTEXT, IN vUserId VARCHAR(30))
BEGIN
    INSERT INTO CardBackup (SiteId, BackupFile, UserId) VALUES (vSiteId, xBackupFile, vUserId);
END //

-- CardBackupRestore.ConnectSiteForCardRestore: the site's latest card backup, NULL when none.
DROP PROCEDURE IF EXISTS stp_GetCardBackupXml //
CREATE PROCEDURE stp_GetCardBackupXml(IN vSiteId VARCHAR(20), OUT xBackupFile LONGTEXT)
BEGIN
    SET xBackupFile = (SELECT BackupFile FROM CardBackup WHERE SiteId = vSiteId ORDER BY Id DESC LIMIT 1);
END //

-- CommonClass.SaveBackupXMLFile: a site backup just taken.
DROP PROCEDURE IF EXISTS stp_SaveSiteBackupXml //
CREATE PROCEDURE stp_SaveSiteBackupXml(IN vSiteId VARCHAR(20), IN xBackupFile LONGTEXT, IN vUserId VARCHAR(30))
BEGIN
    INSERT INTO SiteBackup (SiteId, BackupFile, UserId) VALUES (vSiteId, xBackupFile, vUserId);
END //

-- SiteBackupRestore.ConnectSiteForRestore: the site's latest backup, NULL when none.
DROP PROCEDURE IF EXISTS stp_GetSiteBackupXml //
CREATE PROCEDURE stp_GetSiteBackupXml(IN vSiteId VARCHAR(20), OUT xBackupFile LONGTEXT)
BEGIN
    SET xBackupFile = (SELECT BackupFile FROM SiteBackup WHERE SiteId = vSiteId ORDER BY Id DESC LIMIT 1);
END //

DELIMITER ;
