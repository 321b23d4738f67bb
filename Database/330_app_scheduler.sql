-- PhoenixSQL database (MariaDB): the desktop application's Scheduler screen (FSC and ATG
-- schedulers), as PhoenixNextGen.PhoenixCore calls it (Admin.Scheduler.cs, PollTrans.Scheduler.cs,
-- Pumps.Scheduler.cs, Reports.Scheduler.cs; schedulerDetailsViewModelcs). A scheduled event is a
-- row of the engine's Event_master (FSC) or TGEvent_Master (ATG): the engine's stp_Scheduler files
-- its requests when NextRunTime has come. Written from their callers. Re-runnable.

-- What the scheduler form stores of an event besides the engine's columns: the event type as the
-- form names it (PollSite, UpdateCard, BackupCard, BackupSystem, PrintReport, ExportData,
-- SendPrices; Inventory, Delivery), how often it runs (ScheduleType Once, Hours, Days, Weeks or
-- Months; ExecuteValue the "every n" value, the day of the month or the week of the month;
-- ScheduleParams the week days 1 = Sunday .. 7 or the months 1 .. 12 and a week day "MON".."SUN";
-- StartDate, UntilDate), the price zones of a Send Prices event, and when the form last saved it.
ALTER TABLE Event_master
    ADD COLUMN IF NOT EXISTS EventType VARCHAR(20) NULL,
    ADD COLUMN IF NOT EXISTS ScheduleType VARCHAR(10) NULL,
    ADD COLUMN IF NOT EXISTS ExecuteValue VARCHAR(10) NULL,
    ADD COLUMN IF NOT EXISTS ScheduleParams VARCHAR(100) NULL,
    ADD COLUMN IF NOT EXISTS StartDate DATETIME(3) NULL,
    ADD COLUMN IF NOT EXISTS UntilDate DATETIME(3) NULL,
    ADD COLUMN IF NOT EXISTS ZoneIds VARCHAR(500) NULL,
    ADD COLUMN IF NOT EXISTS TimeStamp DATETIME(6) NULL;
ALTER TABLE TGEvent_Master
    ADD COLUMN IF NOT EXISTS EventType VARCHAR(20) NULL,
    ADD COLUMN IF NOT EXISTS ScheduleType VARCHAR(10) NULL,
    ADD COLUMN IF NOT EXISTS ExecuteValue VARCHAR(10) NULL,
    ADD COLUMN IF NOT EXISTS ScheduleParams VARCHAR(100) NULL,
    ADD COLUMN IF NOT EXISTS StartDate DATETIME(3) NULL,
    ADD COLUMN IF NOT EXISTS UntilDate DATETIME(3) NULL,
    ADD COLUMN IF NOT EXISTS TimeStamp DATETIME(6) NULL;

DELIMITER //

-- Date and time texts as the application's forms give them: "MM/dd/yyyy h:mm:ss tt",
-- "MM/dd/yyyy h:mm tt", "MM/dd/yyyy HH:mm[:ss]", "MM/dd/yyyy" or "yyyy-MM-dd ...". NULL when empty.
DROP FUNCTION IF EXISTS fn_AppDateTime //
CREATE FUNCTION fn_AppDateTime(vText VARCHAR(50)) RETURNS DATETIME(3) DETERMINISTIC
BEGIN
    DECLARE s VARCHAR(50) DEFAULT UPPER(TRIM(IFNULL(vText, '')));
    IF s = '' THEN RETURN NULL; END IF;
    IF s REGEXP '^[0-9]{4}-' THEN RETURN CAST(s AS DATETIME(3)); END IF;
    -- A 24-hour time with AM/PM after it ("14:30 PM", "00:01 AM") is read as a 24-hour time.
    IF s REGEXP ' (0?0|1[3-9]|2[0-3]):[0-9]{2}' THEN SET s = TRIM(REPLACE(REPLACE(s, 'AM', ''), 'PM', '')); END IF;
    IF s REGEXP '[0-9]:[0-9]{2}:[0-9]{2} ?[AP]M$' THEN RETURN STR_TO_DATE(s, '%c/%e/%Y %l:%i:%s %p'); END IF;
    IF s REGEXP '[0-9]:[0-9]{2} ?[AP]M$' THEN RETURN STR_TO_DATE(s, '%c/%e/%Y %l:%i %p'); END IF;
    IF s REGEXP '[0-9]:[0-9]{2}:[0-9]{2}' THEN RETURN STR_TO_DATE(s, '%c/%e/%Y %H:%i:%s'); END IF;
    IF s REGEXP '[0-9]:[0-9]{2}' THEN RETURN STR_TO_DATE(s, '%c/%e/%Y %H:%i'); END IF;
    RETURN STR_TO_DATE(s, '%c/%e/%Y');
END //

-- The first run of a schedule after dAfter (at the start's time of day), or NULL when there is
-- none (a run once that has passed, or the until date is reached). Weeks: the listed week days of
-- every n-th week counted from the start's week; Months: the listed months, on the day
-- ExecuteValue or, with a week day in the list, on its ExecuteValue-th occurrence (5: the last).
DROP FUNCTION IF EXISTS fn_SchedulerNextRun //
CREATE FUNCTION fn_SchedulerNextRun(vScheduleType VARCHAR(10), vExecuteValue VARCHAR(10), vScheduleParams VARCHAR(100),
    dStart DATETIME(3), dUntil DATETIME(3), dAfter DATETIME(3)) RETURNS DATETIME(3) NOT DETERMINISTIC
BEGIN
    DECLARE dNext DATETIME(3) DEFAULT NULL;
    DECLARE dDay DATE;
    DECLARE iEvery INT DEFAULT GREATEST(IFNULL(CAST(NULLIF(vExecuteValue, '') AS UNSIGNED), 1), 1);
    DECLARE iSteps INT DEFAULT 0;
    DECLARE sParams VARCHAR(100) DEFAULT REPLACE(IFNULL(vScheduleParams, ''), ' ', '');
    DECLARE sWeekDay VARCHAR(3) DEFAULT NULL;
    IF dStart IS NULL THEN RETURN NULL; END IF;
    IF vScheduleType = 'Once' THEN
        SET dNext = IF(dStart > dAfter, dStart, NULL);
    ELSEIF vScheduleType IN ('Hours', 'Days') THEN
        SET iSteps = IF(vScheduleType = 'Hours', 60, 1440) * iEvery;
        SET dNext = IF(dStart > dAfter, dStart,
            DATE_ADD(dStart, INTERVAL (FLOOR(TIMESTAMPDIFF(SECOND, dStart, dAfter) / (iSteps * 60)) + 1) * iSteps MINUTE));
    ELSEIF vScheduleType IN ('Weeks', 'Months') THEN
        IF sParams REGEXP '[A-Z]{3}$' THEN
            SET sWeekDay = RIGHT(sParams, 3);
        END IF;
        SET dDay = DATE(GREATEST(dStart, dAfter));
        WHILE dNext IS NULL AND iSteps < 800 DO
            IF TIMESTAMP(dDay, TIME(dStart)) > dAfter AND TIMESTAMP(dDay, TIME(dStart)) >= dStart AND (
                (vScheduleType = 'Weeks' AND FIND_IN_SET(DAYOFWEEK(dDay), sParams) > 0
                    AND MOD(FLOOR(DATEDIFF(dDay, DATE_SUB(DATE(dStart), INTERVAL DAYOFWEEK(dStart) - 1 DAY)) / 7), iEvery) = 0)
                OR (vScheduleType = 'Months' AND FIND_IN_SET(MONTH(dDay), sParams) > 0 AND (
                    (sWeekDay IS NULL AND DAY(dDay) = iEvery)
                    OR (sWeekDay IS NOT NULL AND UPPER(LEFT(DAYNAME(dDay), 3)) = sWeekDay
                        AND IF(iEvery >= 5, MONTH(DATE_ADD(dDay, INTERVAL 7 DAY)) <> MONTH(dDay), FLOOR((DAY(dDay) - 1) / 7) + 1 = iEvery))))) THEN
                SET dNext = TIMESTAMP(dDay, TIME(dStart));
            END IF;
            SET dDay = DATE_ADD(dDay, INTERVAL 1 DAY);
            SET iSteps = iSteps + 1;
        END WHILE;
    END IF;
    IF dUntil IS NOT NULL AND dNext > dUntil THEN
        SET dNext = NULL;
    END IF;
    RETURN dNext;
END //

-- When the engine's stp_Scheduler has filed an event's requests it moves NextRunTime on by
-- RepeatMinutes; the event's own schedule (week days, months, until date) decides the next run.
DROP TRIGGER IF EXISTS trg_Event_master_NextRun //
CREATE TRIGGER trg_Event_master_NextRun BEFORE UPDATE ON Event_master FOR EACH ROW
BEGIN
    IF OLD.NextRunTime IS NOT NULL AND OLD.NextRunTime <= NOW(3) AND NOT (NEW.NextRunTime <=> OLD.NextRunTime)
        AND NEW.ScheduleType IS NOT NULL THEN
        SET NEW.NextRunTime = fn_SchedulerNextRun(NEW.ScheduleType, NEW.ExecuteValue, NEW.ScheduleParams, NEW.StartDate, NEW.UntilDate, NOW(3));
    END IF;
END //

DROP TRIGGER IF EXISTS trg_TGEvent_Master_NextRun //
CREATE TRIGGER trg_TGEvent_Master_NextRun BEFORE UPDATE ON TGEvent_Master FOR EACH ROW
BEGIN
    IF OLD.NextRunTime IS NOT NULL AND OLD.NextRunTime <= NOW(3) AND NOT (NEW.NextRunTime <=> OLD.NextRunTime)
        AND NEW.ScheduleType IS NOT NULL THEN
        SET NEW.NextRunTime = fn_SchedulerNextRun(NEW.ScheduleType, NEW.ExecuteValue, NEW.ScheduleParams, NEW.StartDate, NEW.UntilDate, NOW(3));
    END IF;
END //

-- Admin.GetScheduledEvents: the events of the FSC or ATG scheduler, with what the form shows.
DROP PROCEDURE IF EXISTS stp_GetScheduledEvents //
CREATE PROCEDURE stp_GetScheduledEvents(IN vSchedulerType VARCHAR(3))
BEGIN
    DROP TEMPORARY TABLE IF EXISTS tmpScheduledEvents;
    CREATE TEMPORARY TABLE tmpScheduledEvents AS
    SELECT Poll_Id, EventName, Enabled, NextRunTime, EventType, Retries, SiteIds, ZoneIds, ScheduleType, ExecuteValue,
           StartDate, UntilDate, ScheduleParams, LinkToAnother, LinkNext, AfterSuccess, ReportParameters, CalculateMPG,
           UpdateCardAfterPoll, PollTankGauge, TimeStamp
    FROM Event_master WHERE vSchedulerType <> 'ATG'
    UNION ALL
    SELECT Poll_Id, EventName, Enabled, NextRunTime, EventType, Retries, SiteIds, NULL, ScheduleType, ExecuteValue,
           StartDate, UntilDate, ScheduleParams, LinkToAnother, LinkNext, AfterSuccess, ReportParameters, CalculateMPG,
           0, 0, TimeStamp
    FROM TGEvent_Master WHERE vSchedulerType = 'ATG';

    SELECT e.Poll_Id AS Poll_ID, e.EventName, e.Enabled,
           IFNULL(DATE_FORMAT(e.NextRunTime, '%m/%d/%Y %h:%i %p'), '') AS NextDue,
           IFNULL((SELECT IF(r.IsSuccess, 'Success', 'Failed') FROM SchedulerLastResult r
                   WHERE r.Type = vSchedulerType AND r.PollId = e.Poll_Id ORDER BY r.Id DESC LIMIT 1), '') AS LastResult,
           CASE WHEN l.Poll_Id IS NOT NULL THEN CONCAT('After ', l.EventName)
                WHEN e.ScheduleType = 'Once' THEN 'Once'
                WHEN e.ScheduleType = 'Months' THEN 'Monthly'
                WHEN e.ScheduleType IS NOT NULL THEN CONCAT('Every ', e.ExecuteValue, ' ', e.ScheduleType)
                ELSE '' END AS Execute,
           IFNULL(e.EventType, '') AS EventType, e.Retries, e.SiteIds, IFNULL(e.ZoneIds, '') AS ZoneIds,
           IFNULL(e.ScheduleType, '') AS ScheduleType, IFNULL(e.ExecuteValue, '') AS ExecuteValue, e.StartDate, e.UntilDate,
           IFNULL(e.ScheduleParams, '') AS ScheduleParams, l.Poll_Id AS LinkedTo, e.AfterSuccess,
           IFNULL(e.ReportParameters, '') AS ReportParameters, e.CalculateMPG, e.UpdateCardAfterPoll, e.PollTankGauge,
           IFNULL(DATE_FORMAT(e.TimeStamp, '%Y-%m-%d %H:%i:%s.%f'), '0') AS TimeStamp
    FROM tmpScheduledEvents e
    LEFT JOIN (SELECT Poll_Id, EventName, LinkNext FROM Event_master WHERE LinkToAnother = '1' AND vSchedulerType <> 'ATG'
               UNION ALL
               SELECT Poll_Id, EventName, LinkNext FROM TGEvent_Master WHERE LinkToAnother = '1' AND vSchedulerType = 'ATG') l
        ON l.LinkNext = e.Poll_Id
    ORDER BY e.Poll_Id;
    DROP TEMPORARY TABLE tmpScheduledEvents;
END //

-- Admin.SaveScheduledEvents: the scheduler form's 33 values (schedulerDetailsViewModelcs
-- .InsertSchedulerInfo): 0 name, 2 enabled, 3 retries, 4 the event a report is linked to (it runs
-- after it), 6 after success only, 7 every n / day / week of the month, 8 Once|Hours|Days|Weeks|
-- Months, 9 start, 10 until, 11 until set, 12 calculate MPG, 13 week days or months, 14 the event
-- type and ";" the price zones of Send Prices, 19 the sites, 21 FSC|ATG, 23 time stamp read, 24 poll
-- ID, 26 update cards after poll, 27 poll the gauge after it, 28 Insert|Update, 29 the report or
-- export parameters. Result: '-1' the name is taken, '-777' the event is gone, '-1000' it was saved
-- by someone else since it was read, otherwise the new time stamp.
DROP PROCEDURE IF EXISTS stp_SaveScheduledEvents //
CREATE PROCEDURE stp_SaveScheduledEvents(IN vValue0 VARCHAR(100), IN vValue1 VARCHAR(100), IN vValue2 VARCHAR(10),
    IN vValue3 VARCHAR(10), IN vValue4 VARCHAR(20), IN vValue5 VARCHAR(100), IN vValue6 VARCHAR(10), IN vValue7 VARCHAR(10),
    IN vValue8 VARCHAR(10), IN vValue9 VARCHAR(50), IN vValue10 VARCHAR(50), IN vValue11 VARCHAR(10), IN vValue12 VARCHAR(10),
    IN vValue13 VARCHAR(100), IN vValue14 VARCHAR(600), IN vValue15 VARCHAR(100), IN vValue16 VARCHAR(260), IN vValue17 VARCHAR(10),
    IN vValue18 VARCHAR(50), IN vValue19 VARCHAR(500), IN vValue20 VARCHAR(30), IN vValue21 VARCHAR(3), IN vValue22 VARCHAR(10),
    IN vValue23 VARCHAR(50), IN vValue24 VARCHAR(20), IN vValue25 VARCHAR(10), IN vValue26 VARCHAR(10), IN vValue27 VARCHAR(10),
    IN vValue28 VARCHAR(10), IN vValue29 VARCHAR(1000), IN vValue30 VARCHAR(500), IN vValue31 VARCHAR(10), IN vValue32 VARCHAR(10),
    OUT iPollId INT, OUT vResult VARCHAR(50))
proc: BEGIN
    DECLARE vType VARCHAR(3) DEFAULT IF(vValue21 = 'ATG', 'ATG', 'FSC');
    DECLARE vEventType VARCHAR(20) DEFAULT SUBSTRING_INDEX(IFNULL(vValue14, ''), ';', 1);
    DECLARE vZoneIds VARCHAR(500) DEFAULT IF(LOCATE(';', IFNULL(vValue14, '')) > 0, SUBSTRING(vValue14, LOCATE(';', vValue14) + 1), '');
    DECLARE vProcess VARCHAR(30);
    DECLARE vSiteIds VARCHAR(500) DEFAULT REPLACE(IFNULL(vValue19, ''), ' ', '');
    DECLARE vZoneNames VARCHAR(100) DEFAULT NULL;
    DECLARE dStart DATETIME(3) DEFAULT NULL;
    DECLARE dUntil DATETIME(3) DEFAULT NULL;
    DECLARE dNext DATETIME(3) DEFAULT NULL;
    DECLARE iRepeat INT DEFAULT 0;
    DECLARE iLinkTo INT DEFAULT NULLIF(CAST(NULLIF(IFNULL(vValue4, ''), '') AS UNSIGNED), 0);
    DECLARE dSaved DATETIME(6) DEFAULT NOW(6);
    DECLARE vScheduleType VARCHAR(10) DEFAULT NULLIF(IFNULL(vValue8, ''), '');

    SET iPollId = CAST(IFNULL(NULLIF(vValue24, ''), '0') AS UNSIGNED);
    SET vProcess = CASE vEventType WHEN 'PollSite' THEN 'Polling' WHEN 'SendPrices' THEN 'Reprice'
                       WHEN 'ExportData' THEN 'PrintReport' ELSE vEventType END;
    SET dStart = fn_AppDateTime(vValue9);
    SET dUntil = IF(vValue11 = 'True', fn_AppDateTime(vValue10), NULL);
    IF iLinkTo IS NOT NULL THEN
        SET vScheduleType = NULL;
        SET dStart = NULL;
    END IF;
    SET iRepeat = CASE vScheduleType WHEN 'Hours' THEN 60 WHEN 'Days' THEN 1440 WHEN 'Weeks' THEN 10080 ELSE 0 END
                  * GREATEST(IFNULL(CAST(NULLIF(vValue7, '') AS UNSIGNED), 1), 1);
    SET dNext = fn_SchedulerNextRun(vScheduleType, vValue7, vValue13, dStart, dUntil, GREATEST(DATE_SUB(dStart, INTERVAL 1 SECOND), NOW(3)));

    -- A Send Prices event runs on the sites of its price zones; a report or an export event is
    -- filed under the first site, since the engine's scheduler files a request per site.
    IF vEventType = 'SendPrices' THEN
        SELECT GROUP_CONCAT(z.Members ORDER BY z.Id), GROUP_CONCAT(z.ZoneName ORDER BY z.Id) INTO vSiteIds, vZoneNames
        FROM PriceZone z WHERE FIND_IN_SET(z.Id, REPLACE(vZoneIds, ' ', '')) > 0;
        SET vSiteIds = REPLACE(IFNULL(vSiteIds, ''), ' ', '');
    ELSEIF vSiteIds IN ('', '0') THEN
        SELECT IFNULL(MIN(SiteId), '') INTO vSiteIds FROM Site;
    END IF;

    IF vType = 'FSC' THEN
        IF EXISTS (SELECT 1 FROM Event_master WHERE EventName = vValue0 AND Poll_Id <> iPollId) THEN
            SET vResult = '-1'; LEAVE proc;
        END IF;
        IF vValue28 = 'Update' THEN
            IF NOT EXISTS (SELECT 1 FROM Event_master WHERE Poll_Id = iPollId) THEN
                SET vResult = '-777'; LEAVE proc;
            END IF;
            IF EXISTS (SELECT 1 FROM Event_master WHERE Poll_Id = iPollId
                       AND IFNULL(DATE_FORMAT(TimeStamp, '%Y-%m-%d %H:%i:%s.%f'), '0') <> IFNULL(vValue23, '0')) THEN
                SET vResult = '-1000'; LEAVE proc;
            END IF;
            UPDATE Event_master SET EventName = vValue0, Process = vProcess, SiteIds = vSiteIds, Enabled = (vValue2 = 'True'),
                NextRunTime = dNext, RepeatMinutes = iRepeat, Retries = IFNULL(CAST(NULLIF(vValue3, '') AS UNSIGNED), 0),
                UserName = IFNULL(vValue20, 'sysadmin'), ReportParameters = NULLIF(vValue29, ''), AfterSuccess = (vValue6 = 'True'),
                CalculateMPG = (vValue12 = 'True'), UpdateCardAfterPoll = (vValue26 = 'True'), PollTankGauge = (vValue27 = 'True'),
                ZoneName = vZoneNames, EventType = vEventType, ScheduleType = vScheduleType, ExecuteValue = NULLIF(vValue7, ''),
                ScheduleParams = NULLIF(vValue13, ''), StartDate = dStart, UntilDate = dUntil, ZoneIds = NULLIF(vZoneIds, ''),
                TimeStamp = dSaved
            WHERE Poll_Id = iPollId;
        ELSE
            INSERT INTO Event_master (EventName, Process, SiteIds, Enabled, NextRunTime, RepeatMinutes, Retries, UserName,
                ReportParameters, AfterSuccess, CalculateMPG, UpdateCardAfterPoll, PollTankGauge, ZoneName, EventType,
                ScheduleType, ExecuteValue, ScheduleParams, StartDate, UntilDate, ZoneIds, TimeStamp)
            VALUES (vValue0, vProcess, vSiteIds, (vValue2 = 'True'), dNext, iRepeat, IFNULL(CAST(NULLIF(vValue3, '') AS UNSIGNED), 0),
                IFNULL(vValue20, 'sysadmin'), NULLIF(vValue29, ''), (vValue6 = 'True'), (vValue12 = 'True'), (vValue26 = 'True'),
                (vValue27 = 'True'), vZoneNames, vEventType, vScheduleType, NULLIF(vValue7, ''), NULLIF(vValue13, ''), dStart, dUntil,
                NULLIF(vZoneIds, ''), dSaved);
            SET iPollId = LAST_INSERT_ID();
        END IF;
        -- A linked event runs after the event it is linked to: that event names it in LinkNext.
        UPDATE Event_master SET LinkToAnother = '0', LinkNext = NULL WHERE LinkNext = iPollId AND NOT (Poll_Id <=> iLinkTo);
        UPDATE Event_master SET LinkToAnother = '1', LinkNext = iPollId WHERE Poll_Id = iLinkTo;
    ELSE
        IF EXISTS (SELECT 1 FROM TGEvent_Master WHERE EventName = vValue0 AND Poll_Id <> iPollId) THEN
            SET vResult = '-1'; LEAVE proc;
        END IF;
        IF vValue28 = 'Update' THEN
            IF NOT EXISTS (SELECT 1 FROM TGEvent_Master WHERE Poll_Id = iPollId) THEN
                SET vResult = '-777'; LEAVE proc;
            END IF;
            IF EXISTS (SELECT 1 FROM TGEvent_Master WHERE Poll_Id = iPollId
                       AND IFNULL(DATE_FORMAT(TimeStamp, '%Y-%m-%d %H:%i:%s.%f'), '0') <> IFNULL(vValue23, '0')) THEN
                SET vResult = '-1000'; LEAVE proc;
            END IF;
            UPDATE TGEvent_Master SET EventName = vValue0, Process = vProcess, SiteIds = vSiteIds, Enabled = (vValue2 = 'True'),
                NextRunTime = dNext, RepeatMinutes = iRepeat, Retries = IFNULL(CAST(NULLIF(vValue3, '') AS UNSIGNED), 0),
                UserName = IFNULL(vValue20, 'sysadmin'), ReportParameters = NULLIF(vValue29, ''), AfterSuccess = (vValue6 = 'True'),
                CalculateMPG = (vValue12 = 'True'), EventType = vEventType, ScheduleType = vScheduleType,
                ExecuteValue = NULLIF(vValue7, ''), ScheduleParams = NULLIF(vValue13, ''), StartDate = dStart, UntilDate = dUntil,
                TimeStamp = dSaved
            WHERE Poll_Id = iPollId;
        ELSE
            INSERT INTO TGEvent_Master (EventName, Process, SiteIds, Enabled, NextRunTime, RepeatMinutes, Retries, UserName,
                ReportParameters, AfterSuccess, CalculateMPG, EventType, ScheduleType, ExecuteValue, ScheduleParams, StartDate,
                UntilDate, TimeStamp)
            VALUES (vValue0, vProcess, vSiteIds, (vValue2 = 'True'), dNext, iRepeat, IFNULL(CAST(NULLIF(vValue3, '') AS UNSIGNED), 0),
                IFNULL(vValue20, 'sysadmin'), NULLIF(vValue29, ''), (vValue6 = 'True'), (vValue12 = 'True'), vEventType,
                vScheduleType, NULLIF(vValue7, ''), NULLIF(vValue13, ''), dStart, dUntil, dSaved);
            SET iPollId = LAST_INSERT_ID();
        END IF;
        UPDATE TGEvent_Master SET LinkToAnother = '0', LinkNext = NULL WHERE LinkNext = iPollId AND NOT (Poll_Id <=> iLinkTo);
        UPDATE TGEvent_Master SET LinkToAnother = '1', LinkNext = iPollId WHERE Poll_Id = iLinkTo;
    END IF;
    SET vResult = DATE_FORMAT(dSaved, '%Y-%m-%d %H:%i:%s.%f');
END //

-- Admin.DeleteScheduledEvent: the event, its pending requests and the links to it.
DROP PROCEDURE IF EXISTS stp_DeleteScheduledEvent //
CREATE PROCEDURE stp_DeleteScheduledEvent(IN vSchedulerType VARCHAR(3), IN iPollId INT, IN vUserName VARCHAR(30))
BEGIN
    IF vSchedulerType = 'ATG' THEN
        DELETE FROM TGEvent_Master WHERE Poll_Id = iPollId;
        UPDATE TGEvent_Master SET LinkToAnother = '0', LinkNext = NULL WHERE LinkNext = iPollId;
    ELSE
        DELETE FROM Event_master WHERE Poll_Id = iPollId;
        UPDATE Event_master SET LinkToAnother = '0', LinkNext = NULL WHERE LinkNext = iPollId;
    END IF;
    DELETE FROM SchedulerRequest WHERE Type = IF(vSchedulerType = 'ATG', 'ATG', 'FSC') AND PollId = iPollId AND Status = 'Pending';
END //

-- PollTrans.SaveManualPollRequest ("run now"): a request of the scheduler for each of the event's
-- sites, which the engine takes on its next pass. 751 filed, 752 the event still has requests
-- waiting, 444 the event has no site to run on.
DROP PROCEDURE IF EXISTS stp_SaveManualPollRequest //
CREATE PROCEDURE stp_SaveManualPollRequest(IN iPollId INT, IN vSchedulerType VARCHAR(3), IN vUserName VARCHAR(30), OUT iResult INT)
BEGIN
    DECLARE vType VARCHAR(3) DEFAULT IF(vSchedulerType = 'ATG', 'ATG', 'FSC');
    DECLARE vSiteIds VARCHAR(500) DEFAULT NULL;
    IF vType = 'ATG' THEN
        SELECT REPLACE(SiteIds, ' ', '') INTO vSiteIds FROM TGEvent_Master WHERE Poll_Id = iPollId;
    ELSE
        SELECT REPLACE(SiteIds, ' ', '') INTO vSiteIds FROM Event_master WHERE Poll_Id = iPollId;
    END IF;
    IF EXISTS (SELECT 1 FROM SchedulerRequest WHERE Type = vType AND PollId = iPollId AND Status = 'Pending') THEN
        SET iResult = 752;
    ELSEIF NOT EXISTS (SELECT 1 FROM Site WHERE FIND_IN_SET(SiteId, IFNULL(vSiteIds, '')) > 0) THEN
        SET iResult = 444;
    ELSE
        INSERT INTO SchedulerRequest (Type, PollId, SiteId)
        SELECT vType, iPollId, SiteId FROM Site WHERE FIND_IN_SET(SiteId, vSiteIds) > 0;
        SET iResult = 751;
    END IF;
END //

-- Admin.GetSchedulerStatus: a site's scheduler history (the engine's SchedulerPollLog), newest
-- first, each process's result in its column ("Success"/"Failed", empty for the others).
DROP PROCEDURE IF EXISTS stp_GetSchedulerStatus //
CREATE PROCEDURE stp_GetSchedulerStatus(IN iPageIndex INT, IN iPageSize INT, IN vSiteId VARCHAR(20), IN vSchedulerType VARCHAR(3),
    OUT iTotalRecords INT)
BEGIN
    DECLARE iOffset INT DEFAULT GREATEST(IFNULL(iPageIndex, 0), 0) * GREATEST(IFNULL(iPageSize, 50), 1);
    SELECT COUNT(*) INTO iTotalRecords FROM SchedulerPollLog
    WHERE SiteId = vSiteId AND (Process IN ('Inventory', 'Delivery', 'Alarms')) = (vSchedulerType = 'ATG');
    SELECT l.SiteId AS SiteID, DATE_FORMAT(l.LogTime, '%m/%d/%Y') AS Date, DATE_FORMAT(l.LogTime, '%h:%i %p') AS Time,
           IF(l.Process = 'Polling', IF(l.IsSuccess, 'Success', 'Failed'), '') AS TransPoll,
           IF(l.Process IN ('Inventory', 'Delivery', 'Alarms') OR l.IsPollGauge, IF(l.IsSuccess, 'Success', 'Failed'), '') AS GaugePoll,
           IF(l.Process = 'UpdateCard' OR l.IsPollCardUpdate, IF(l.IsSuccess, 'Success', 'Failed'), '') AS `Update`,
           IF(l.Process = 'BackupCard', IF(l.IsSuccess, 'Success', 'Failed'), '') AS Backup,
           IF(l.Process = 'RestoreCard', IF(l.IsSuccess, 'Success', 'Failed'), '') AS `Restore`,
           IF(l.Process = 'BackupSystem', IF(l.IsSuccess, 'Success', 'Failed'), '') AS SysBackup,
           IF(l.Process = 'RestoreSystem', IF(l.IsSuccess, 'Success', 'Failed'), '') AS SysRestore,
           IF(l.Process = 'Reprice', IF(l.IsSuccess, 'Success', 'Failed'), '') AS Reprice,
           DATE_FORMAT(l.LogTime, '%m/%d/%Y %h:%i:%s %p') AS Date1
    FROM SchedulerPollLog l
    WHERE l.SiteId = vSiteId AND (l.Process IN ('Inventory', 'Delivery', 'Alarms')) = (vSchedulerType = 'ATG')
    ORDER BY l.LogTime DESC, l.Id DESC
    LIMIT iOffset, iPageSize;
END //

-- Admin.ClearSchedulerStatus: 'Scheduler' clears a site's scheduler history, 'PollStatus' the poll
-- status log (site '0': every site). '-755' when there was nothing to clear, else the count.
DROP PROCEDURE IF EXISTS stp_ClearSchedulerStatus //
CREATE PROCEDURE stp_ClearSchedulerStatus(IN vSiteId VARCHAR(20), IN vLogType VARCHAR(20), IN vUserName VARCHAR(30), OUT vResult VARCHAR(20))
BEGIN
    DECLARE iCleared INT DEFAULT 0;
    IF vLogType = 'PollStatus' THEN
        DELETE FROM SitePollLog WHERE vSiteId = '0' OR SiteID = vSiteId;
        SET iCleared = ROW_COUNT();
    ELSE
        DELETE FROM SchedulerPollLog WHERE SiteId = vSiteId;
        SET iCleared = ROW_COUNT();
    END IF;
    SET vResult = IF(iCleared > 0, CAST(iCleared AS CHAR), '-755');
END //

-- Pumps.GetSiteIdForPumps1: the sites an event of the scheduler can run on (ATG: those with a
-- tank gauge).
DROP PROCEDURE IF EXISTS stp_GetSchedulerSites //
CREATE PROCEDURE stp_GetSchedulerSites(IN vGroupId VARCHAR(10), IN vSchedulerType VARCHAR(3))
BEGIN
    SELECT s.SiteId, IFNULL(s.ShortName, '') AS ShortName, IFNULL(s.Name, '') AS Name, IFNULL(t.Description, '') AS FSCType
    FROM Site s LEFT JOIN SystemTypes t ON t.SysCode = s.System
    WHERE vSchedulerType <> 'ATG' OR EXISTS (SELECT 1 FROM SiteGauge g WHERE g.SiteId = s.SiteId)
    ORDER BY s.SiteId;
END //

-- Reports.GetReports: the reports a Print Report event can print.
DROP PROCEDURE IF EXISTS stp_GetReports //
CREATE PROCEDURE stp_GetReports(IN vSortColumn VARCHAR(30), IN vSortDirection VARCHAR(4))
BEGIN
    SELECT ReportName, ReportFile, ModuleName, Type, Sno AS sno, CardFilter FROM ReportList
    ORDER BY CASE WHEN vSortDirection = 'Desc' THEN NULL WHEN vSortColumn = 'ModuleName' THEN ModuleName ELSE ReportName END,
             CASE WHEN vSortDirection = 'Desc' THEN (CASE WHEN vSortColumn = 'ModuleName' THEN ModuleName ELSE ReportName END) END DESC;
END //

DELIMITER ;
