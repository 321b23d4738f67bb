-- PhoenixSQL database (MariaDB): the service engine's scheduler. stp_Scheduler (run by the
-- dispatcher once a minute) files the requests of the scheduled events that are due; the FSC and
-- gauge scheduler threads fetch them, split by the way the site is reached.
DELIMITER //

-- MyServer.start, once a minute.
CREATE PROCEDURE stp_Scheduler()
BEGIN
    INSERT INTO SchedulerRequest (Type, PollId, SiteId)
    SELECT 'FSC', e.Poll_Id, s.SiteId
    FROM Event_master e JOIN Site s ON FIND_IN_SET(s.SiteId, REPLACE(e.SiteIds, ' ', '')) > 0
    WHERE e.Enabled = 1 AND e.NextRunTime <= NOW(3);

    INSERT INTO SchedulerRequest (Type, PollId, SiteId)
    SELECT 'ATG', e.Poll_Id, s.SiteId
    FROM TGEvent_Master e JOIN Site s ON FIND_IN_SET(s.SiteId, REPLACE(e.SiteIds, ' ', '')) > 0
    WHERE e.Enabled = 1 AND e.NextRunTime <= NOW(3);

    -- The next run is the first one after now; an event without RepeatMinutes runs once.
    UPDATE Event_master
    SET NextRunTime = IF(RepeatMinutes > 0,
        DATE_ADD(NextRunTime, INTERVAL (FLOOR(TIMESTAMPDIFF(SECOND, NextRunTime, NOW(3)) / (RepeatMinutes * 60)) + 1) * RepeatMinutes MINUTE),
        NULL)
    WHERE Enabled = 1 AND NextRunTime <= NOW(3);

    UPDATE TGEvent_Master
    SET NextRunTime = IF(RepeatMinutes > 0,
        DATE_ADD(NextRunTime, INTERVAL (FLOOR(TIMESTAMPDIFF(SECOND, NextRunTime, NOW(3)) / (RepeatMinutes * 60)) + 1) * RepeatMinutes MINUTE),
        NULL)
    WHERE Enabled = 1 AND NextRunTime <= NOW(3);
END //

-- SchedulerRequests.StartRequest: the pending FSC requests, marked 'Started', in five tables:
-- 0 TCP/IP sites, 1 serial and modem sites, 2 print reports, 3 the events (settings of linked
-- events, by Poll_ID), 4 reprices of TCP/IP sites. The rows are read by name
-- (CommonClass.InitializeSchedulerConnectionProperty, InitializePrintReportProperty) and, in
-- tables 1 and 4, by position: 4 = UserName, 34 = ZoneName.
CREATE PROCEDURE stp_GetSchedulerRequests()
BEGIN
    DROP TEMPORARY TABLE IF EXISTS tmpSchedulerRequest;
    CREATE TEMPORARY TABLE tmpSchedulerRequest AS
    SELECT r.PollId AS PollID, r.SiteId AS SiteID, e.Process, e.Retries, e.UserName,
           e.LinkToAnother, e.LinkNext, e.ReportParameters, e.AfterSuccess, e.CalculateMPG,
           e.SupportsRec, e.DisableCardUpdate, e.ImportPollData, e.PollTankGauge,
           e.UpdateCardAfterPoll, e.ClearTransAfterPoll,
           c.LoginName, c.Password1, c.Password2, c.Baud, c.Parity, c.StopBits AS Stopbits, c.Length,
           c.Port, c.SitePhone, c.PreDialStr, c.PostDialStr, c.ModemInitString,
           TRIM(c.defaultConn) AS DefaultConn, c.ipaddress AS IPAddress,
           IFNULL(g.GaugeType, 0) AS GaugeType, g.Password, e.EmailId AS EmailIds, r.Type,
           e.ZoneName, r.RequestId
    FROM SchedulerRequest r
    JOIN Event_master e ON e.Poll_Id = r.PollId
    LEFT JOIN SiteConnectInfo c ON c.SiteId = r.SiteId
    LEFT JOIN SiteGauge g ON g.SiteId = r.SiteId
    WHERE r.Type = 'FSC' AND r.Status = 'Pending';

    UPDATE SchedulerRequest SET Status = 'Started'
    WHERE RequestId IN (SELECT RequestId FROM tmpSchedulerRequest);

    SELECT * FROM tmpSchedulerRequest
    WHERE Process NOT IN ('PrintReport', 'Reprice') AND UPPER(DefaultConn) = 'TCPIP' ORDER BY RequestId;
    SELECT * FROM tmpSchedulerRequest
    WHERE Process <> 'PrintReport' AND UPPER(IFNULL(DefaultConn, '')) <> 'TCPIP' ORDER BY RequestId;
    SELECT * FROM tmpSchedulerRequest WHERE Process = 'PrintReport' ORDER BY RequestId;
    SELECT Poll_Id AS Poll_ID, ReportParameters, AfterSuccess, CalculateMPG, LinkNext FROM Event_master;
    SELECT * FROM tmpSchedulerRequest
    WHERE Process = 'Reprice' AND UPPER(DefaultConn) = 'TCPIP' ORDER BY RequestId;

    DROP TEMPORARY TABLE tmpSchedulerRequest;
END //

-- ATGSchedulerRequests.StartRequest: the pending gauge requests, marked 'Started', in seven
-- tables: 0 gauges on the network (SiteGauge.ConnectMethod 4), 1 gauges on a COM port or modem
-- (1, 2), 2 print reports, 3 the events (settings of linked events), 4 gauges reached through a
-- TCP/IP site controller (3), 5 gauges reached through a serial or modem site controller (3),
-- 6 the gauge commands of the processes asked for (CmdCode, CmdName). Rows 0-1 carry the gauge's
-- connection (CommonClass.InitializeATGSchedulerConnectionProperty), rows 4-5 the site
-- controller's (InitializeSchedulerConnectionProperty).
CREATE PROCEDURE stp_GetATGSchedulerRequests()
BEGIN
    DROP TEMPORARY TABLE IF EXISTS tmpATGSchedulerRequest;
    CREATE TEMPORARY TABLE tmpATGSchedulerRequest AS
    SELECT r.PollId AS PollID, r.SiteId AS SiteID, e.Process, e.Retries, e.UserName,
           e.LinkToAnother, e.LinkNext, e.ReportParameters, e.AfterSuccess, e.CalculateMPG,
           e.SupportsRec, e.EmailId AS EmailIds, r.RequestId,
           g.ConnectMethod, IFNULL(g.GaugeType, 0) AS GaugeType, g.Password,
           g.Baud AS GaugeBaud, g.Parity AS GaugeParity, g.StopBits AS GaugeStopbits, g.Length AS GaugeLength,
           g.Port AS GaugePort, g.SitePhone AS GaugeSitePhone, g.PreDialString, g.PostDialString,
           g.ATGModemInit, g.IPAddress AS GaugeIPAddress,
           c.LoginName, c.Password1, c.Password2, c.Baud, c.Parity, c.StopBits AS Stopbits, c.Length,
           c.Port, c.SitePhone, c.PreDialStr, c.PostDialStr, c.ModemInitString,
           TRIM(c.defaultConn) AS FSCConn, c.ipaddress AS FSCIPAddress
    FROM SchedulerRequest r
    JOIN TGEvent_Master e ON e.Poll_Id = r.PollId
    LEFT JOIN SiteGauge g ON g.SiteId = r.SiteId
    LEFT JOIN SiteConnectInfo c ON c.SiteId = r.SiteId
    WHERE r.Type = 'ATG' AND r.Status = 'Pending';

    UPDATE SchedulerRequest SET Status = 'Started'
    WHERE RequestId IN (SELECT RequestId FROM tmpATGSchedulerRequest);

    -- Gauge reached directly (tables 0 and 1).
    DROP TEMPORARY TABLE IF EXISTS tmpATGDirect;
    CREATE TEMPORARY TABLE tmpATGDirect AS
    SELECT PollID, SiteID, Process, Retries, UserName, LinkToAnother, LinkNext, ReportParameters,
           AfterSuccess, CalculateMPG, SupportsRec, GaugeBaud AS Baud, GaugeParity AS Parity,
           GaugeStopbits AS Stopbits, GaugeLength AS Length, GaugePort AS Port, GaugeSitePhone AS SitePhone,
           PreDialString, PostDialString, ATGModemInit, CAST(ConnectMethod AS CHAR) AS DefaultConn,
           GaugeType, Password, GaugeIPAddress AS IPAddress, RequestId
    FROM tmpATGSchedulerRequest WHERE Process <> 'PrintReport' AND ConnectMethod IN (1, 2, 4);

    -- Gauge reached through the site controller's pass-through port (tables 4 and 5). The flags
    -- the caller reads with Convert.ToBoolean are typed BOOLEAN (a bare 0 would come as "0").
    DROP TEMPORARY TABLE IF EXISTS tmpATGPassThrough;
    CREATE TEMPORARY TABLE tmpATGPassThrough (DisableCardUpdate BOOLEAN NOT NULL, ImportPollData BOOLEAN NOT NULL,
        PollTankGauge BOOLEAN NOT NULL, UpdateCardAfterPoll BOOLEAN NOT NULL, ClearTransAfterPoll BOOLEAN NOT NULL) AS
    SELECT PollID, SiteID, Process, Retries, UserName, LinkToAnother, LinkNext, ReportParameters,
           AfterSuccess, CalculateMPG, SupportsRec, 0 AS DisableCardUpdate, 0 AS ImportPollData,
           0 AS PollTankGauge, 0 AS UpdateCardAfterPoll, 0 AS ClearTransAfterPoll,
           LoginName, Password1, Password2, Baud, Parity, Stopbits, Length, Port, SitePhone,
           PreDialStr, PostDialStr, ModemInitString, PreDialString, PostDialString, ATGModemInit,
           FSCConn AS DefaultConn, GaugeType, Password, FSCIPAddress AS IPAddress, RequestId
    FROM tmpATGSchedulerRequest WHERE Process <> 'PrintReport' AND ConnectMethod = 3;

    SELECT * FROM tmpATGDirect WHERE DefaultConn = '4' ORDER BY RequestId;
    SELECT * FROM tmpATGDirect WHERE DefaultConn <> '4' ORDER BY RequestId;
    SELECT PollID, SiteID, Process, Retries, UserName, LinkToAnother, LinkNext, ReportParameters,
           AfterSuccess, CalculateMPG, EmailIds
    FROM tmpATGSchedulerRequest WHERE Process = 'PrintReport' ORDER BY RequestId;
    SELECT Poll_Id AS Poll_ID, ReportParameters, AfterSuccess, CalculateMPG, LinkNext FROM TGEvent_Master;
    SELECT * FROM tmpATGPassThrough WHERE UPPER(DefaultConn) = 'TCPIP' ORDER BY RequestId;
    SELECT * FROM tmpATGPassThrough WHERE UPPER(IFNULL(DefaultConn, '')) <> 'TCPIP' ORDER BY RequestId;
    SELECT DISTINCT a.CmdCode, a.CmdName
    FROM ATGCommands a JOIN tmpATGSchedulerRequest t ON t.Process = a.Process;

    DROP TEMPORARY TABLE tmpATGDirect;
    DROP TEMPORARY TABLE tmpATGPassThrough;
    DROP TEMPORARY TABLE tmpATGSchedulerRequest;
END //

DELIMITER ;
