-- PhoenixSQL database (MariaDB): the service engine's status and the dispatcher's request fetch.
-- Parameter names are the callers' without '@' (see Database/100_service_engine_procedures.sql).
DELIMITER //

-- MyServer.start (1 before each pass) and MyServer.OnControlEvent (0 on stop).
CREATE PROCEDURE stp_ServiceEngineStatus(IN serviceEngineStatus BOOLEAN)
BEGIN
    UPDATE ServiceEngineStatus SET EngineStatus = serviceEngineStatus, StatusTime = NOW(3) WHERE Id = 1;
END //

-- MyServer.start, once a pass: the oldest pending request of each kind in its slots (NULL when
-- none), which is then marked 'Started' so that it is handed out once; the counts of pending
-- scheduled requests; and the transaction-file switch. The order of the parameters is the order
-- of the caller's slots 0-40. Slots 21-24 (a gauge poll on demand) start no job in the caller
-- and stay NULL.
CREATE PROCEDURE stp_GetUpdatedRecordsForServiceEngine(
    OUT iCUSRCardUpdateId INT, OUT vCUSRSiteId VARCHAR(20), OUT vCUSRUserName VARCHAR(30),
    OUT iRCRRequestId INT, OUT vRCRSiteId VARCHAR(20), OUT vRCRUserId VARCHAR(30),
    OUT vSBRRSiteId VARCHAR(3), OUT vSBRRUserId VARCHAR(30), OUT cSBRRBackupOrRestore CHAR(1), OUT iSBRRRequestId INT,
    OUT vCBRRSiteId VARCHAR(3), OUT vCBRRUserId VARCHAR(30), OUT cCBRRBackupOrRestore CHAR(1), OUT iCBRRRequestId INT,
    OUT iPollingPollId INT, OUT vPollingSiteId VARCHAR(30), OUT vPollingUserId VARCHAR(30),
    OUT vTerminalSiteId VARCHAR(30), OUT vSendCommand VARCHAR(100), OUT vConnectionType VARCHAR(30), OUT vTerminalUserId VARCHAR(50),
    OUT vATGSiteId VARCHAR(3), OUT iATGPollId INT, OUT vATGPollUserId VARCHAR(30), OUT iATGRequestId VARCHAR(30),
    OUT iCBRRPollId INT, OUT vCUSRPollId INT, OUT iSBRRPollId INT,
    OUT iSchedulerReq INT, OUT iATGSchedulerReq INT,
    OUT vCancellingSiteID VARCHAR(50), OUT vCancellingUserID VARCHAR(50), OUT vCancellingAction VARCHAR(50),
    OUT vSBRRLogDate VARCHAR(30), OUT vSBRREmailLog VARCHAR(200), OUT vIsTrnFileCreation VARCHAR(50),
    OUT iProductReqid INT, OUT vProductRepriceSiteId VARCHAR(500), OUT vProductRepriceUserId VARCHAR(30),
    OUT vRePriceValues VARCHAR(4000), OUT vZoneName VARCHAR(4000))
BEGIN
    DECLARE iCancelRequestId INT DEFAULT NULL;
    DECLARE iTerminalRequestId INT DEFAULT NULL;
    -- A kind with nothing pending leaves its slots NULL.
    DECLARE CONTINUE HANDLER FOR NOT FOUND BEGIN END;

    SELECT CardUpdateSiteId, SiteId, UserName, PollId INTO iCUSRCardUpdateId, vCUSRSiteId, vCUSRUserName, vCUSRPollId
    FROM CardUpdateSiteRequest WHERE Status = 'Pending' ORDER BY CardUpdateSiteId LIMIT 1;
    UPDATE CardUpdateSiteRequest SET Status = 'Started' WHERE CardUpdateSiteId = iCUSRCardUpdateId;

    SELECT RequestId, SiteId, UserId INTO iRCRRequestId, vRCRSiteId, vRCRUserId
    FROM ResendCardRequest WHERE Status = 'Pending' ORDER BY RequestId LIMIT 1;
    UPDATE ResendCardRequest SET Status = 'Started' WHERE RequestId = iRCRRequestId;

    SELECT RequestId, SiteId, UserId, BackupOrRestore, PollId, LogDate, EmailLog
    INTO iSBRRRequestId, vSBRRSiteId, vSBRRUserId, cSBRRBackupOrRestore, iSBRRPollId, vSBRRLogDate, vSBRREmailLog
    FROM SiteBackupRestoreRequest WHERE Status = 'Pending' ORDER BY RequestId LIMIT 1;
    UPDATE SiteBackupRestoreRequest SET Status = 'Started' WHERE RequestId = iSBRRRequestId;

    SELECT RequestId, SiteId, UserId, BackupOrRestore, PollId
    INTO iCBRRRequestId, vCBRRSiteId, vCBRRUserId, cCBRRBackupOrRestore, iCBRRPollId
    FROM CardBackupRestoreRequest WHERE Status = 'Pending' ORDER BY RequestId LIMIT 1;
    UPDATE CardBackupRestoreRequest SET Status = 'Started' WHERE RequestId = iCBRRRequestId;

    SELECT PollId, SiteId, UserId INTO iPollingPollId, vPollingSiteId, vPollingUserId
    FROM PollingRequest WHERE Status = 'Pending' ORDER BY PollId LIMIT 1;
    UPDATE PollingRequest SET Status = 'Started' WHERE PollId = iPollingPollId;

    SELECT RequestId, SiteId, SendCommand, ConnectionType, UserId
    INTO iTerminalRequestId, vTerminalSiteId, vSendCommand, vConnectionType, vTerminalUserId
    FROM TerminalRequest WHERE Status = 'Pending' ORDER BY RequestId LIMIT 1;
    UPDATE TerminalRequest SET Status = 'Started' WHERE RequestId = iTerminalRequestId;

    SELECT RequestId, SiteId, UserId, Action INTO iCancelRequestId, vCancellingSiteID, vCancellingUserID, vCancellingAction
    FROM CancelRequest WHERE Status = 'Pending' ORDER BY RequestId LIMIT 1;
    UPDATE CancelRequest SET Status = 'Done' WHERE RequestId = iCancelRequestId;

    SELECT ProductReqId, SiteIds, UserId, RePriceValues, ZoneName
    INTO iProductReqid, vProductRepriceSiteId, vProductRepriceUserId, vRePriceValues, vZoneName
    FROM ProductRepriceRequest WHERE Status = 'Pending' ORDER BY ProductReqId LIMIT 1;
    UPDATE ProductRepriceRequest SET Status = 'Started' WHERE ProductReqId = iProductReqid;

    -- The caller starts a scheduler thread unless the count is "0", so a count is always given.
    SELECT COUNT(*) INTO iSchedulerReq FROM SchedulerRequest WHERE Type = 'FSC' AND Status = 'Pending';
    SELECT COUNT(*) INTO iATGSchedulerReq FROM SchedulerRequest WHERE Type = 'ATG' AND Status = 'Pending';

    SELECT IsTrnFileCreation INTO vIsTrnFileCreation FROM ServiceEngineStatus WHERE Id = 1;
END //

DELIMITER ;
