-- PhoenixSQL database (MariaDB): the service engine's card update and card resend to a site's FSC
-- (006 CardUpdate, Connections.DoCardUpdate / DoResendCard, CommonClass status calls), written
-- from those callers. Re-runnable.
-- Which cards and accounts a site is due follows the Accounts/Cards screens (320_app_*.sql): a card
-- with `Update` = 1 and AllSites = 1 is due at site S when S has no CardSiteStatus row for it (the
-- site never took it) or the row's SentOn is older than the card's TimeStamp (changed since); a
-- deleted card (CardDeleted) is due at S when S took it before it was deleted. Accounts likewise
-- with AccountSiteStatus and AccountDeleted (kept by the Accounts screens). A card with AllSites = 0
-- goes only to the sites of its fuel zone (FuelZone = SiteZone.Id, the sites in its Members; both
-- kept by the Sites screens, 310_app_sites.sql).
-- The columns this file needs, as 320_app_accounts_cards.sql defines them:
ALTER TABLE Card ADD COLUMN IF NOT EXISTS StatCode VARCHAR(10) NULL;
ALTER TABLE Card ADD COLUMN IF NOT EXISTS ProdRestrictCode VARCHAR(10) NULL;
ALTER TABLE Card ADD COLUMN IF NOT EXISTS QtyRestrictCode VARCHAR(10) NULL;
ALTER TABLE Card ADD COLUMN IF NOT EXISTS ReasonCode VARCHAR(10) NULL;
ALTER TABLE Card ADD COLUMN IF NOT EXISTS `Update` BOOLEAN NOT NULL DEFAULT 0;
ALTER TABLE Card ADD COLUMN IF NOT EXISTS AllSites BOOLEAN NOT NULL DEFAULT 1;
ALTER TABLE Account ADD COLUMN IF NOT EXISTS ProdRestrictCode VARCHAR(10) NULL;
ALTER TABLE Account ADD COLUMN IF NOT EXISTS QtyRestrictCode VARCHAR(10) NULL;

CREATE TABLE IF NOT EXISTS CardSiteStatus (
    SiteId VARCHAR(3) NOT NULL,
    CardNumber VARCHAR(20) NOT NULL,
    SentOn DATETIME(6) NOT NULL,
    PRIMARY KEY (SiteId, CardNumber)
);

CREATE TABLE IF NOT EXISTS AccountSiteStatus (
    SiteId VARCHAR(3) NOT NULL,
    AcctNum VARCHAR(20) NOT NULL,
    SentOn DATETIME(6) NOT NULL,
    PRIMARY KEY (SiteId, AcctNum)
);

DELIMITER //

-- The record layout (CommonClass.MakeStringForCard / MakeStringForAccount / MakeStringForDelete):
-- each letter of the site's card code (read from the FSC's BACKUP header, 'e' and 'f' dropped)
-- takes the column of that name: a the card or account number, c its name, d the card's account
-- (an account's system account number). Letter b takes columns 1-5 of a card row (status, product
-- restriction, quantity restriction and reasonability as numbers, card type) or 2-4 of an account
-- row (product restriction, quantity restriction, status); delete rows carry b as a column. Column
-- 0 is the number whose status the engine records; Moved ('false') marks a row the engine moved
-- between the RESTORE and UPDATE passes.

-- Connections.DoCardUpdate, CardUpdate.ConnectSiteForCardUpdate: 0 the site's connection row (as
-- stp_GetSiteConnectInfo), then what the site is due: 1 accounts and 2 cards it never took
-- (RESTORE), 3 accounts and 4 cards changed since (UPDATE), 5 accounts and 6 cards to delete.
DROP PROCEDURE IF EXISTS stp_UpdateCardIntoFSC //
CREATE PROCEDURE stp_UpdateCardIntoFSC(IN vSiteId VARCHAR(20))
BEGIN
    SELECT Baud, Parity, Length, StopBits, Port, SitePhone, LoginName, Password1, Password2,
           comport, defaultConn AS DefaultConn, ipaddress, ModemInitString, PreDialStr, PostDialStr
    FROM SiteConnectInfo WHERE SiteId = vSiteId;

    SELECT a.AcctNum, a.AcctName, IFNULL(a.ProdRestrictCode, '') AS ProdRestr, IFNULL(a.QtyRestrictCode, '') AS QtyRestr,
           IFNULL(a.Status, '') AS Status, a.AcctNum AS a, a.AcctName AS c, a.SysActNum AS d, 'false' AS Moved
    FROM Account a LEFT JOIN AccountSiteStatus s ON s.SiteId = vSiteId AND s.AcctNum = a.AcctNum
    WHERE s.AcctNum IS NULL ORDER BY a.AcctNum;

    SELECT c.CardNumber, IFNULL(c.StatCode, '') AS Flags, IFNULL(c.ProdRestrictCode, '') AS Division,
           CAST(IFNULL(c.QtyRestrictCode, '0') AS SIGNED) AS FirstRec, CAST(IFNULL(c.ReasonCode, '0') AS SIGNED) AS SecondRec,
           IFNULL(c.CardType, '') AS TerminatorRec, c.CardNumber AS a, c.Name AS c, c.AcctNum AS d, 'false' AS Moved
    FROM Card c LEFT JOIN CardSiteStatus s ON s.SiteId = vSiteId AND s.CardNumber = c.CardNumber
    WHERE c.`Update` = 1 AND (c.AllSites = 1 OR EXISTS (SELECT 1 FROM SiteZone z WHERE z.Id = c.FuelZone AND FIND_IN_SET(vSiteId, REPLACE(IFNULL(z.Members, ''), ' ', '')) > 0))
      AND s.CardNumber IS NULL ORDER BY c.CardNumber;

    SELECT a.AcctNum, a.AcctName, IFNULL(a.ProdRestrictCode, '') AS ProdRestr, IFNULL(a.QtyRestrictCode, '') AS QtyRestr,
           IFNULL(a.Status, '') AS Status, a.AcctNum AS a, a.AcctName AS c, a.SysActNum AS d, 'false' AS Moved
    FROM Account a JOIN AccountSiteStatus s ON s.SiteId = vSiteId AND s.AcctNum = a.AcctNum
    WHERE s.SentOn < a.TimeStamp ORDER BY a.AcctNum;

    SELECT c.CardNumber, IFNULL(c.StatCode, '') AS Flags, IFNULL(c.ProdRestrictCode, '') AS Division,
           CAST(IFNULL(c.QtyRestrictCode, '0') AS SIGNED) AS FirstRec, CAST(IFNULL(c.ReasonCode, '0') AS SIGNED) AS SecondRec,
           IFNULL(c.CardType, '') AS TerminatorRec, c.CardNumber AS a, c.Name AS c, c.AcctNum AS d, 'false' AS Moved
    FROM Card c JOIN CardSiteStatus s ON s.SiteId = vSiteId AND s.CardNumber = c.CardNumber
    WHERE c.`Update` = 1 AND (c.AllSites = 1 OR EXISTS (SELECT 1 FROM SiteZone z WHERE z.Id = c.FuelZone AND FIND_IN_SET(vSiteId, REPLACE(IFNULL(z.Members, ''), ' ', '')) > 0))
      AND s.SentOn < c.TimeStamp ORDER BY c.CardNumber;

    SELECT d.AcctNum, d.AcctNum AS a, '' AS b, '' AS c, '' AS d, 'false' AS Moved
    FROM AccountDeleted d JOIN AccountSiteStatus s ON s.SiteId = vSiteId AND s.AcctNum = d.AcctNum
    WHERE s.SentOn < d.DeletedOn AND NOT EXISTS (SELECT 1 FROM Account a WHERE a.AcctNum = d.AcctNum) ORDER BY d.AcctNum;

    SELECT d.CardNumber, d.CardNumber AS a, '' AS b, '' AS c, '' AS d, 'false' AS Moved
    FROM CardDeleted d JOIN CardSiteStatus s ON s.SiteId = vSiteId AND s.CardNumber = d.CardNumber
    WHERE s.SentOn < d.DeletedOn AND NOT EXISTS (SELECT 1 FROM Card c WHERE c.CardNumber = d.CardNumber) ORDER BY d.CardNumber;
END //

-- CardUpdate.ConnectSiteForResendCards, Connections.DoResendCard (only run when the FSC's card file
-- is empty): 0 the site's connection row, 1 every card to send to the site (RESTORE) and 2 every
-- account, in the layout above.
DROP PROCEDURE IF EXISTS stp_ResendCardsIntoFsc //
CREATE PROCEDURE stp_ResendCardsIntoFsc(IN vSiteId VARCHAR(20))
BEGIN
    SELECT Baud, Parity, Length, StopBits, Port, SitePhone, LoginName, Password1, Password2,
           comport, defaultConn AS DefaultConn, ipaddress, ModemInitString, PreDialStr, PostDialStr
    FROM SiteConnectInfo WHERE SiteId = vSiteId;

    SELECT c.CardNumber, IFNULL(c.StatCode, '') AS Flags, IFNULL(c.ProdRestrictCode, '') AS Division,
           CAST(IFNULL(c.QtyRestrictCode, '0') AS SIGNED) AS FirstRec, CAST(IFNULL(c.ReasonCode, '0') AS SIGNED) AS SecondRec,
           IFNULL(c.CardType, '') AS TerminatorRec, c.CardNumber AS a, c.Name AS c, c.AcctNum AS d, 'false' AS Moved
    FROM Card c WHERE c.`Update` = 1 AND (c.AllSites = 1 OR EXISTS (SELECT 1 FROM SiteZone z WHERE z.Id = c.FuelZone AND FIND_IN_SET(vSiteId, REPLACE(IFNULL(z.Members, ''), ' ', '')) > 0))
    ORDER BY c.CardNumber;

    SELECT a.AcctNum, a.AcctName, IFNULL(a.ProdRestrictCode, '') AS ProdRestr, IFNULL(a.QtyRestrictCode, '') AS QtyRestr,
           IFNULL(a.Status, '') AS Status, a.AcctNum AS a, a.AcctName AS c, a.SysActNum AS d, 'false' AS Moved
    FROM Account a ORDER BY a.AcctNum;
END //

-- CommonClass.UpdateCardStatusAfterFSCUpdated / BulkUpdateCardStatusAfterFSCUpdated: the FSC of
-- site vSiteId took the card's record (an update, a restore or a delete).
DROP PROCEDURE IF EXISTS stp_UpdateCardStatusAfterFSCUpdated //
CREATE PROCEDURE stp_UpdateCardStatusAfterFSCUpdated(IN vSiteId VARCHAR(20), IN vCardNumber VARCHAR(20))
BEGIN
    INSERT INTO CardSiteStatus (SiteId, CardNumber, SentOn) VALUES (vSiteId, vCardNumber, NOW(6))
    ON DUPLICATE KEY UPDATE SentOn = NOW(6);
END //

DROP PROCEDURE IF EXISTS stp_BulkUpdateCardStatusAfterFSCUpdated //
CREATE PROCEDURE stp_BulkUpdateCardStatusAfterFSCUpdated(IN vSiteId VARCHAR(20), IN vCardNumber VARCHAR(20))
BEGIN
    INSERT INTO CardSiteStatus (SiteId, CardNumber, SentOn) VALUES (vSiteId, vCardNumber, NOW(6))
    ON DUPLICATE KEY UPDATE SentOn = NOW(6);
END //

-- CommonClass.UpdateAccountStatusAfterFSCUpdated: the FSC of site vSysActNum took the account.
DROP PROCEDURE IF EXISTS stp_UpdateAccountStatusAfterFSCUpdated //
CREATE PROCEDURE stp_UpdateAccountStatusAfterFSCUpdated(IN vActNum VARCHAR(20), IN vSysActNum VARCHAR(20))
BEGIN
    INSERT INTO AccountSiteStatus (SiteId, AcctNum, SentOn) VALUES (vSysActNum, vActNum, NOW(6))
    ON DUPLICATE KEY UPDATE SentOn = NOW(6);
END //

-- CommonClass.DeleteFromCardUpdateSite, when the card update of request iCardUpdateSiteId has
-- reached the site: it sends all the site is due, so the site's other pending card update
-- requests are dropped.
DROP PROCEDURE IF EXISTS stp_DeleteCardUpdateSite //
CREATE PROCEDURE stp_DeleteCardUpdateSite(IN iCardUpdateSiteId INT, IN vSiteId VARCHAR(20))
BEGIN
    DELETE FROM CardUpdateSiteRequest
    WHERE SiteId = vSiteId AND Status = 'Pending' AND CardUpdateSiteId <> iCardUpdateSiteId;
END //

-- CommonClass.DeadLockUpdateAll, after a site's poll or card update: releases cards left flagged
-- for the site. Here a card's state at a site is its CardSiteStatus row, written once per record
-- the FSC took, so nothing is left flagged; the cards still due at the site are returned (the
-- caller ignores them).
DROP PROCEDURE IF EXISTS Sp_DeadlockCardUpdate //
CREATE PROCEDURE Sp_DeadlockCardUpdate(IN SiteID VARCHAR(20))
BEGIN
    SELECT c.CardNumber FROM Card c LEFT JOIN CardSiteStatus s ON s.SiteId = SiteID AND s.CardNumber = c.CardNumber
    WHERE c.`Update` = 1 AND (c.AllSites = 1 OR EXISTS (SELECT 1 FROM SiteZone z WHERE z.Id = c.FuelZone AND FIND_IN_SET(SiteID, REPLACE(IFNULL(z.Members, ''), ' ', '')) > 0))
      AND (s.CardNumber IS NULL OR s.SentOn < c.TimeStamp);
END //

DELIMITER ;
