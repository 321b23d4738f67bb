-- PhoenixSQL database (MariaDB): where the service engine's jobs write their results: the poll
-- logs of on-demand and scheduled jobs, the last result of a scheduled event, and the status texts
-- of the requests the dispatcher handed out (DatabaseMessage).
DELIMITER //

-- DatabaseMessage.UpdatePollLogStatus (PollEngine, RePrice, scheduled reprices): one site's result
-- of an on-demand job. It also closes the site's started poll request. For a started reprice request
-- it records the site's send in the request's zone ('Pass'/'Fail') and closes the request once each
-- of its sites has a result since it was filed: 'Failed' when a site's last result failed.
CREATE PROCEDURE stp_UpdatePollLogStatus(IN vSiteId VARCHAR(20), IN bIsSuccess BOOLEAN, IN vProcess VARCHAR(30))
BEGIN
    INSERT INTO PollLogStatus (SiteId, Process, IsSuccess) VALUES (vSiteId, vProcess, bIsSuccess);
    IF vProcess = 'Polling' THEN
        UPDATE PollingRequest SET Status = IF(bIsSuccess, 'Done', 'Failed')
        WHERE SiteId = vSiteId AND Status = 'Started';
    ELSEIF vProcess = 'Reprice' THEN
        UPDATE PriceZoneSiteStatus s JOIN ProductRepriceRequest r ON r.ZoneName = s.ZoneName
        SET s.Date = NOW(3), s.Reprice = IF(bIsSuccess, 'Pass', 'Fail')
        WHERE s.SiteId = vSiteId AND r.Status = 'Started' AND FIND_IN_SET(vSiteId, REPLACE(r.SiteIds, ' ', '')) > 0;
        UPDATE ProductRepriceRequest r
        SET r.Status = IF(EXISTS (SELECT 1 FROM PollLogStatus l WHERE NOT l.IsSuccess AND l.Id IN
                (SELECT MAX(m.Id) FROM PollLogStatus m WHERE m.Process = 'Reprice' AND m.LogTime >= r.RequestTime
                 AND FIND_IN_SET(m.SiteId, REPLACE(r.SiteIds, ' ', '')) > 0 GROUP BY m.SiteId)), 'Failed', 'Done')
        WHERE FIND_IN_SET(vSiteId, REPLACE(r.SiteIds, ' ', '')) > 0 AND r.Status = 'Started'
          AND (SELECT COUNT(DISTINCT m.SiteId) FROM PollLogStatus m WHERE m.Process = 'Reprice' AND m.LogTime >= r.RequestTime
               AND FIND_IN_SET(m.SiteId, REPLACE(r.SiteIds, ' ', '')) > 0)
              = LENGTH(REPLACE(r.SiteIds, ' ', '')) - LENGTH(REPLACE(REPLACE(r.SiteIds, ' ', ''), ',', '')) + 1;
    END IF;
END //

-- DatabaseMessage.PollingMessageStatus (PollEngine): the text of the user's poll of the site.
CREATE PROCEDURE stp_UpdatePollStatus(IN vSiteId VARCHAR(20), IN vPollStatus VARCHAR(500), IN bFlag BOOLEAN, IN vUserId VARCHAR(30))
BEGIN
    UPDATE PollingRequest SET Message = vPollStatus, Status = IF(bFlag, 'Done', 'Failed')
    WHERE SiteId = vSiteId AND UserId = vUserId AND Status IN ('Started', 'Done', 'Failed')
    ORDER BY PollId DESC LIMIT 1;
END //

-- CommonClass.UpdateSchedulerLog / UpdateSchedulerLogOfMultiRequest: one site's result of a
-- scheduled job; the card-update and gauge flags come as "0"/"1".
CREATE PROCEDURE stp_UpdateSchedulerPollLog(IN vSiteId VARCHAR(20), IN bIsSuccess BOOLEAN, IN vProcess VARCHAR(30),
    IN vPollId VARCHAR(20), IN bIsPollCardUpdate VARCHAR(5), IN bIsPollGauge VARCHAR(5))
BEGIN
    INSERT INTO SchedulerPollLog (SiteId, PollId, Process, IsSuccess, IsPollCardUpdate, IsPollGauge)
    VALUES (vSiteId, NULLIF(vPollId, ''), vProcess, bIsSuccess, IFNULL(bIsPollCardUpdate, '0') = '1', IFNULL(bIsPollGauge, '0') = '1');
    UPDATE SchedulerRequest SET Status = IF(bIsSuccess, 'Done', 'Failed')
    WHERE PollId = NULLIF(vPollId, '') AND SiteId = vSiteId AND Status = 'Started';
END //

-- CommonClass (UpdateSchedulerPollLog, UpdateFSCSchedulerPollLog, UpdateATGSchedulerPollLog, ...):
-- the result of a scheduled event once all its sites are through; vType is FSC or ATG.
CREATE PROCEDURE stp_UpdateSchedulerLastResult(IN vSiteId VARCHAR(20), IN bIsSuccess BOOLEAN, IN vProcess VARCHAR(30),
    IN vPollId VARCHAR(20), IN vType VARCHAR(3))
BEGIN
    INSERT INTO SchedulerLastResult (Type, PollId, SiteId, Process, IsSuccess)
    VALUES (vType, NULLIF(vPollId, ''), vSiteId, vProcess, bIsSuccess);
END //

-- The request's status follows the engine's text: 'Started' while it connects and works ("Connecting
-- To the Site", "Connected...Doing ..."), 'Done' at its success text, 'Failed' at any other text (an
-- error, or the FSC refusing the job).

-- DatabaseMessage.CardUpdateMessageStatus (CardUpdate). "No Cards or Accounts available to update"
-- comes before the update's end.
CREATE PROCEDURE stp_CardUpdateMessageStatus(IN iCardUpdateSiteId INT, IN vMessage VARCHAR(500))
BEGIN
    UPDATE CardUpdateSiteRequest SET Message = vMessage,
        Status = CASE WHEN vMessage IN ('Connecting To the Site', 'No Cards or Accounts available to update') OR vMessage LIKE 'Connected...Doing %' THEN 'Started'
                      WHEN vMessage LIKE '%done successfully%' THEN 'Done' ELSE 'Failed' END
    WHERE CardUpdateSiteId = iCardUpdateSiteId;
END //

-- DatabaseMessage.CardBackupRestoreMessageStatus (CardBackupRestore).
CREATE PROCEDURE stp_CardBackupRestoreStatusMessage(IN iRequestId INT, IN vMessage VARCHAR(500))
BEGIN
    UPDATE CardBackupRestoreRequest SET Message = vMessage,
        Status = CASE WHEN vMessage = 'Connecting To the Site' OR vMessage LIKE 'Connected...Doing %' THEN 'Started'
                      WHEN vMessage LIKE '%done successfully%' THEN 'Done' ELSE 'Failed' END
    WHERE RequestId = iRequestId;
END //

-- DatabaseMessage.ResendCardMessageStatus (CardUpdate.ResendCards); "No Cards available to Resend"
-- ends it with nothing to send.
CREATE PROCEDURE stp_ResendCardMessageStatus(IN iRequestId INT, IN vMessage VARCHAR(500))
BEGIN
    UPDATE ResendCardRequest SET Message = vMessage,
        Status = CASE WHEN vMessage = 'Connecting To the Site' OR vMessage LIKE 'Connected...Doing %' THEN 'Started'
                      WHEN vMessage LIKE '%done successfully%' OR vMessage = 'No Cards available to Resend' THEN 'Done' ELSE 'Failed' END
    WHERE RequestId = iRequestId;
END //

-- DatabaseMessage site backup, restore and log-mail texts (SiteBackupRestore, Log); a log mail ends
-- with "Requested log file has sent".
CREATE PROCEDURE stp_SiteBackupRestoreStatusMessage(IN iRequestId INT, IN vMessage VARCHAR(500))
BEGIN
    UPDATE SiteBackupRestoreRequest SET Message = vMessage,
        Status = CASE WHEN vMessage = 'Connecting To the Site' OR vMessage LIKE 'Connected...Doing %' THEN 'Started'
                      WHEN vMessage LIKE '%done successfully%' OR vMessage = 'Requested log file has sent' THEN 'Done' ELSE 'Failed' END
    WHERE RequestId = iRequestId;
END //

DELIMITER ;
