-- PhoenixSQL database (MariaDB): the service engine's terminal sessions with a site's FSC (006
-- TerminalEngine, Connections.ConnectToFSCTCPForTerminalWindow / DoExecuteTerminalWindowCommands).
-- A TerminalRequest row (200_engine_tables.sql) opens the session; while it runs the engine takes
-- the site's commands from TerminalCommand one at a time, sends each as typed and stores what the
-- FSC answered. The command "BYE" or "DisConnect FSC" ends the session. Re-runnable.

-- The commands typed for a site's open session: 'Pending', 'Sent' once handed to the engine,
-- 'Done' with the FSC's reply.
CREATE TABLE IF NOT EXISTS TerminalCommand (
    CommandId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    SiteId VARCHAR(3) NOT NULL,
    Command VARCHAR(50) NOT NULL,
    ConnectionType VARCHAR(30) NOT NULL DEFAULT 'TCPIP',
    UserId VARCHAR(50) NULL,
    RequestTime DATETIME(3) NOT NULL DEFAULT NOW(3),
    Status VARCHAR(10) NOT NULL DEFAULT 'Pending',
    Reply TEXT NULL
);

-- The session's last text: the FSC's greeting, then "DisConnect FSC" or the error that ended it.
ALTER TABLE TerminalRequest ADD COLUMN IF NOT EXISTS RecData TEXT NULL;

DELIMITER //

-- DoExecuteTerminalWindowCommands, every 3 s: the oldest pending command of the site the session
-- holds (connectedSiteID), marked 'Sent'; all NULL when there is none.
DROP PROCEDURE IF EXISTS stp_GetUpdatedInputRecordsForTerminalEngine //
CREATE PROCEDURE stp_GetUpdatedInputRecordsForTerminalEngine(OUT terminalSiteId VARCHAR(50), OUT sendcommand VARCHAR(50),
    OUT connectionType VARCHAR(50), IN connectedSiteID VARCHAR(50))
BEGIN
    DECLARE iCommandId INT DEFAULT NULL;
    DECLARE CONTINUE HANDLER FOR NOT FOUND BEGIN END;
    SELECT c.CommandId, c.SiteId, c.Command, c.ConnectionType INTO iCommandId, terminalSiteId, sendcommand, connectionType
    FROM TerminalCommand c WHERE c.SiteId = connectedSiteID AND c.Status = 'Pending' ORDER BY c.CommandId LIMIT 1;
    UPDATE TerminalCommand SET Status = 'Sent' WHERE CommandId = iCommandId;
END //

-- DatabaseMessage.TerminalWindowMessageStatus: vFlag 'True' = what the FSC answered (to the command
-- last sent, or the greeting when none was sent yet); 'False' = the session ended with vrecData
-- ("DisConnect FSC" or the error text).
DROP PROCEDURE IF EXISTS stp_UpdateTerminalEngine //
CREATE PROCEDURE stp_UpdateTerminalEngine(IN vSiteId VARCHAR(20), IN vrecData LONGTEXT, IN vFlag VARCHAR(5))
BEGIN
    DECLARE iCommandId INT DEFAULT NULL;
    DECLARE CONTINUE HANDLER FOR NOT FOUND BEGIN END;
    IF vFlag = 'True' THEN
        SELECT CommandId INTO iCommandId FROM TerminalCommand
        WHERE SiteId = vSiteId AND Status = 'Sent' ORDER BY CommandId LIMIT 1;
        IF iCommandId IS NULL THEN
            UPDATE TerminalRequest SET RecData = vrecData WHERE SiteId = vSiteId AND Status = 'Started';
        ELSE
            UPDATE TerminalCommand SET Reply = vrecData, Status = 'Done' WHERE CommandId = iCommandId;
        END IF;
    ELSE
        UPDATE TerminalRequest SET RecData = vrecData, Status = IF(vrecData = 'DisConnect FSC', 'Done', 'Failed')
        WHERE SiteId = vSiteId AND Status = 'Started';
        UPDATE TerminalCommand SET Status = 'Done' WHERE SiteId = vSiteId AND Status = 'Sent';
    END IF;
END //

DELIMITER ;
