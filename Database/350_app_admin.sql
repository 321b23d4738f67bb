-- PhoenixSQL database (MariaDB): the desktop application's Administration screens, part 1 — the
-- address book, the user audit trail and the system error log, as PhoenixNextGen.PhoenixCore
-- (006_PhoenixSQL/src/PhoenixCore: Admin.Admin.cs, Site.Admin.cs, UserBL.Admin.cs) calls them.
-- Written from their callers (AddBookViewModel, auditTrailDetailsviewModel,
-- systemErrorDetailViewModel). Re-runnable.

-- The address book's contacts. userid is the Guid text the application makes for a new contact;
-- Name in the lists is "Last, First".
CREATE TABLE IF NOT EXISTS AddressBook (
    userid VARCHAR(40) NOT NULL PRIMARY KEY,
    FirstName VARCHAR(50) NULL,
    LastName VARCHAR(50) NULL,
    FullName VARCHAR(160) NULL,
    Company VARCHAR(100) NULL,
    Title VARCHAR(50) NULL,
    EmpID VARCHAR(20) NULL,
    HireDate VARCHAR(30) NULL,
    Address1 VARCHAR(100) NULL,
    Address2 VARCHAR(100) NULL,
    City VARCHAR(50) NULL,
    State VARCHAR(50) NULL,
    ZipCode VARCHAR(20) NULL,
    Country VARCHAR(50) NULL,
    Phone VARCHAR(30) NULL,
    CellPhone VARCHAR(30) NULL,
    Fax VARCHAR(30) NULL,
    Email VARCHAR(100) NULL,
    SMS VARCHAR(100) NULL,
    CreatedBy VARCHAR(50) NULL,
    TimeStamp TIMESTAMP(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6)
);

-- The built-in support contact ("Support, Tech"): the screen and stp_DeleteAddressBook refuse to
-- delete it.
INSERT IGNORE INTO AddressBook (userid, FirstName, LastName, FullName, Company, Title, CreatedBy)
VALUES ('00000000-0000-0000-0000-000000000001', 'Tech', 'Support', 'Support Tech', 'PhoenixSQL Lite', 'Support', 'sysadmin');

-- The address book's country list (Admin.LoadState).
CREATE TABLE IF NOT EXISTS Country (
    country VARCHAR(50) NOT NULL PRIMARY KEY
);

INSERT IGNORE INTO Country (country) VALUES
    ('Australia'), ('Canada'), ('Ireland'), ('Mexico'), ('New Zealand'), ('United Kingdom'), ('United States');

-- The user audit trail: data holds the changed values as XML elements, Action reads
-- "<module> - <screen> - <action>" (the screen splits it at its dashes).
CREATE TABLE IF NOT EXISTS AuditTrail (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    data TEXT NULL,
    Action VARCHAR(200) NOT NULL,
    loginname VARCHAR(50) NULL,
    date_time DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
    record VARCHAR(200) NULL
);

-- The system error log: who, where and when, the exception text, and the error's number, name and
-- description.
CREATE TABLE IF NOT EXISTS ErrorLog (
    LogId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    UserName VARCHAR(50) NULL,
    Module VARCHAR(100) NULL,
    DateTime DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
    Exception TEXT NULL,
    ID INT NULL,
    Name VARCHAR(100) NULL,
    Description VARCHAR(255) NULL
);

DELIMITER //

-- Site.FilterAddressBook: one page (from 0) of the contacts sorted by vSortColumn, and their count.
DROP PROCEDURE IF EXISTS stp_FilterAddressBook //
CREATE PROCEDURE stp_FilterAddressBook(IN iPageIndex INT, IN iPageSize INT, IN vSortColumn VARCHAR(30), OUT iTotalRecords INT)
BEGIN
    DECLARE iOffset INT DEFAULT GREATEST(IFNULL(iPageIndex, 0), 0) * IFNULL(iPageSize, 50);
    DECLARE iRows INT DEFAULT IFNULL(iPageSize, 50);
    SELECT COUNT(*) INTO iTotalRecords FROM AddressBook;
    SELECT userid, CONCAT(IFNULL(LastName, ''), ', ', IFNULL(FirstName, '')) AS Name, Company, Title,
           CONCAT_WS(' ', Address1, Address2) AS Address, CONCAT_WS(', ', City, State) AS CityState,
           Phone AS phone, Email AS email
    FROM AddressBook
    ORDER BY CASE vSortColumn
                 WHEN 'FirstName' THEN FirstName
                 WHEN 'Company' THEN Company
                 WHEN 'Title' THEN Title
                 WHEN 'City' THEN City
                 WHEN 'Email' THEN Email
                 ELSE LastName
             END, LastName, FirstName
    LIMIT iOffset, iRows;
END //

-- Admin.GetUserData: one contact; TimeStamp as text is the row version UpdateAddressBook sends back.
DROP PROCEDURE IF EXISTS stp_GetAddressBookUser //
CREATE PROCEDURE stp_GetAddressBookUser(IN vUserId VARCHAR(40))
BEGIN
    SELECT FirstName, LastName, Company, Address1, Address2, Phone, CellPhone, Fax, Email, SMS, City, State,
           ZipCode, EmpID, HireDate, Title, DATE_FORMAT(TimeStamp, '%Y%m%d%H%i%s%f') AS TimeStamp, Country
    FROM AddressBook
    WHERE userid = vUserId;
END //

-- Admin.LoadState: the countries.
DROP PROCEDURE IF EXISTS stp_GetCountries //
CREATE PROCEDURE stp_GetCountries()
BEGIN
    SELECT country FROM Country ORDER BY country;
END //

-- UserBL.AddUserToAddressBook: '555' saved, '-101' e-mail in use, '-201' first and last name in use.
DROP PROCEDURE IF EXISTS stp_AddUserToAddressBook //
CREATE PROCEDURE stp_AddUserToAddressBook(IN vUserId VARCHAR(40), IN vFirstName VARCHAR(50), IN vLastName VARCHAR(50),
    IN vFullName VARCHAR(160), IN vCompany VARCHAR(100), IN vTitle VARCHAR(50), IN vEmpId VARCHAR(20), IN vHireDate VARCHAR(30),
    IN vAddress1 VARCHAR(100), IN vAddress2 VARCHAR(100), IN vCity VARCHAR(50), IN vState VARCHAR(50), IN vZipCode VARCHAR(20),
    IN vCountry VARCHAR(50), IN vPhone VARCHAR(30), IN vCellPhone VARCHAR(30), IN vFax VARCHAR(30), IN vEmail VARCHAR(100),
    IN vSMS VARCHAR(100), IN vLoginName VARCHAR(50), OUT vResult VARCHAR(10))
BEGIN
    IF IFNULL(vEmail, '') <> '' AND EXISTS (SELECT 1 FROM AddressBook WHERE Email = vEmail) THEN
        SET vResult = '-101';
    ELSEIF EXISTS (SELECT 1 FROM AddressBook WHERE FirstName = vFirstName AND LastName = vLastName) THEN
        SET vResult = '-201';
    ELSE
        INSERT INTO AddressBook (userid, FirstName, LastName, FullName, Company, Title, EmpID, HireDate, Address1, Address2,
                                 City, State, ZipCode, Country, Phone, CellPhone, Fax, Email, SMS, CreatedBy)
        VALUES (vUserId, vFirstName, vLastName, vFullName, vCompany, vTitle, vEmpId, vHireDate, vAddress1, vAddress2,
                vCity, vState, vZipCode, vCountry, vPhone, vCellPhone, vFax, vEmail, vSMS, vLoginName);
        INSERT INTO AuditTrail (data, Action, loginname, record)
        VALUES (CONCAT('<AddressBook><FirstName>', IFNULL(vFirstName, ''), '</FirstName><LastName>', IFNULL(vLastName, ''),
                       '</LastName><Email>', IFNULL(vEmail, ''), '</Email></AddressBook>'),
                'Admin - Address Book - Add', vLoginName, CONCAT(IFNULL(vLastName, ''), ', ', IFNULL(vFirstName, '')));
        SET vResult = '555';
    END IF;
END //

-- UserBL.UpdateAddressBook: '555' saved, '101' e-mail in use, '-201' first and last name in use,
-- '-777' changed or deleted since it was read (vTimeStamp is the text stp_GetAddressBookUser gave).
DROP PROCEDURE IF EXISTS stp_UpdateAddressBook //
CREATE PROCEDURE stp_UpdateAddressBook(IN vUserId VARCHAR(40), IN vFirstName VARCHAR(50), IN vLastName VARCHAR(50),
    IN vCompany VARCHAR(100), IN vTitle VARCHAR(50), IN vEmpId VARCHAR(20), IN vHireDate VARCHAR(30),
    IN vAddress1 VARCHAR(100), IN vAddress2 VARCHAR(100), IN vCity VARCHAR(50), IN vState VARCHAR(50), IN vZipCode VARCHAR(20),
    IN vCountry VARCHAR(50), IN vPhone VARCHAR(30), IN vCellPhone VARCHAR(30), IN vFax VARCHAR(30), IN vEmail VARCHAR(100),
    IN vSMS VARCHAR(100), IN vLoginName VARCHAR(50), IN vTimeStamp VARCHAR(30), OUT vResult VARCHAR(10))
BEGIN
    IF IFNULL(vEmail, '') <> '' AND EXISTS (SELECT 1 FROM AddressBook WHERE Email = vEmail AND userid <> vUserId) THEN
        SET vResult = '101';
    ELSEIF EXISTS (SELECT 1 FROM AddressBook WHERE FirstName = vFirstName AND LastName = vLastName AND userid <> vUserId) THEN
        SET vResult = '-201';
    ELSE
        UPDATE AddressBook
        SET FirstName = vFirstName, LastName = vLastName, Company = vCompany, Title = vTitle, EmpID = vEmpId,
            HireDate = vHireDate, Address1 = vAddress1, Address2 = vAddress2, City = vCity, State = vState,
            ZipCode = vZipCode, Country = vCountry, Phone = vPhone, CellPhone = vCellPhone, Fax = vFax,
            Email = vEmail, SMS = vSMS
        WHERE userid = vUserId AND DATE_FORMAT(TimeStamp, '%Y%m%d%H%i%s%f') = vTimeStamp;
        IF ROW_COUNT() = 0 THEN
            SET vResult = '-777';
        ELSE
            INSERT INTO AuditTrail (data, Action, loginname, record)
            VALUES (CONCAT('<AddressBook><FirstName>', IFNULL(vFirstName, ''), '</FirstName><LastName>', IFNULL(vLastName, ''),
                           '</LastName><Email>', IFNULL(vEmail, ''), '</Email></AddressBook>'),
                    'Admin - Address Book - Edit', vLoginName, CONCAT(IFNULL(vLastName, ''), ', ', IFNULL(vFirstName, '')));
            SET vResult = '555';
        END IF;
    END IF;
END //

-- Site.DeleteAddressBook: '-333' deleted, '-888' the support contact (not deletable), '-111' the
-- manager of a site (Site.ManagerId, 310_app_sites.sql), '0' no such contact (deleted by another user).
DROP PROCEDURE IF EXISTS stp_DeleteAddressBook //
CREATE PROCEDURE stp_DeleteAddressBook(IN vUserId VARCHAR(40), IN vLoginName VARCHAR(50), IN vUserName VARCHAR(50),
    IN vGroupId VARCHAR(10), OUT vResult VARCHAR(10))
BEGIN
    DECLARE vName VARCHAR(110);
    SELECT CONCAT(IFNULL(LastName, ''), ', ', IFNULL(FirstName, '')) INTO vName FROM AddressBook WHERE userid = vUserId;
    IF vName IS NULL THEN
        SET vResult = '0';
    ELSEIF vName = 'Support, Tech' THEN
        SET vResult = '-888';
    ELSEIF EXISTS (SELECT 1 FROM Site WHERE ManagerId = vUserId) THEN
        SET vResult = '-111';
    ELSE
        DELETE FROM AddressBook WHERE userid = vUserId;
        INSERT INTO AuditTrail (data, Action, loginname, record)
        VALUES (CONCAT('<AddressBook><Name>', vName, '</Name></AddressBook>'), 'Admin - Address Book - Delete', vLoginName, vName);
        SET vResult = '-333';
    END IF;
END //

-- Site.GetAuditrail: one page (from 0) of the audit trail by date, and the count.
DROP PROCEDURE IF EXISTS stp_GetAuditTrail //
CREATE PROCEDURE stp_GetAuditTrail(IN iPageIndex INT, IN iPageSize INT, IN vSortOrder VARCHAR(4), IN vSortColumn VARCHAR(30),
    OUT iTotalRecords INT)
BEGIN
    DECLARE iOffset INT DEFAULT GREATEST(IFNULL(iPageIndex, 0), 0) * IFNULL(iPageSize, 50);
    DECLARE iRows INT DEFAULT IFNULL(iPageSize, 50);
    SELECT COUNT(*) INTO iTotalRecords FROM AuditTrail;
    SELECT data, Action, loginname, date_time, record
    FROM AuditTrail
    ORDER BY CASE WHEN vSortOrder = 'Asc' THEN date_time END ASC,
             CASE WHEN vSortOrder = 'Asc' THEN NULL ELSE date_time END DESC, ID
    LIMIT iOffset, iRows;
END //

-- Admin.ClearAudiTrailEvents: deletes the entries from vStartDate to vEndDate ("MM/dd/yyyy HH:mm:ss").
DROP PROCEDURE IF EXISTS stp_ClearAuditTrail //
CREATE PROCEDURE stp_ClearAuditTrail(IN vStartDate VARCHAR(30), IN vEndDate VARCHAR(30))
BEGIN
    DELETE FROM AuditTrail
    WHERE date_time BETWEEN STR_TO_DATE(vStartDate, '%m/%d/%Y %H:%i:%s') AND STR_TO_DATE(vEndDate, '%m/%d/%Y %H:%i:%s');
END //

-- Admin.GetDataSource: one page (from 0) of the system error log sorted by vSortColumn in
-- vSortOrder, and the count.
DROP PROCEDURE IF EXISTS stp_GetSystemErrorLog //
CREATE PROCEDURE stp_GetSystemErrorLog(IN iPageIndex INT, IN iPageSize INT, IN vSortColumn VARCHAR(30), IN vSortOrder VARCHAR(4),
    OUT iTotalRecords INT)
BEGIN
    DECLARE iOffset INT DEFAULT GREATEST(IFNULL(iPageIndex, 0), 0) * IFNULL(iPageSize, 50);
    DECLARE iRows INT DEFAULT IFNULL(iPageSize, 50);
    SELECT COUNT(*) INTO iTotalRecords FROM ErrorLog;
    SELECT UserName, Module, DateTime, Exception, ID, Name, Description
    FROM ErrorLog
    ORDER BY CASE WHEN vSortOrder = 'Desc' THEN NULL
                  ELSE CASE vSortColumn WHEN 'Module' THEN Module WHEN 'DateTime' THEN DATE_FORMAT(DateTime, '%Y%m%d%H%i%s%f')
                                        WHEN 'Name' THEN Name ELSE UserName END END ASC,
             CASE WHEN vSortOrder = 'Desc'
                  THEN CASE vSortColumn WHEN 'Module' THEN Module WHEN 'DateTime' THEN DATE_FORMAT(DateTime, '%Y%m%d%H%i%s%f')
                                        WHEN 'Name' THEN Name ELSE UserName END END DESC,
             LogId
    LIMIT iOffset, iRows;
END //

DELIMITER ;
