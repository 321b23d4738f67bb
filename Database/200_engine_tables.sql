-- PhoenixSQL database (MariaDB): the service engine's own tables (TimerService / ServiceEngine):
-- its status, the request queues behind the dispatcher's slots (MyServer.start,
-- stp_GetUpdatedRecordsForServiceEngine), the scheduled events and their requests (stp_Scheduler,
-- stp_GetSchedulerRequests, stp_GetATGSchedulerRequests) and the poll logs the jobs write.
-- A request row is 'Pending' when filed, 'Started' once the dispatcher has handed it to a job, and
-- 'Done' or 'Failed' when the job has written its result (Message holds the job's last text).

-- One row: 1 while the service runs (stp_ServiceEngineStatus); IsTrnFileCreation '1' makes polls
-- also write their transactions to the TrnFile folder (dispatcher slot @vIsTrnFileCreation).
CREATE TABLE ServiceEngineStatus (
    Id INT NOT NULL PRIMARY KEY,
    EngineStatus BOOLEAN NOT NULL DEFAULT 0,
    StatusTime DATETIME(3) NULL,
    IsTrnFileCreation VARCHAR(50) NOT NULL DEFAULT '0'
);
INSERT INTO ServiceEngineStatus (Id, EngineStatus, IsTrnFileCreation) VALUES (1, 0, '0');

-- Slots 0-2, 26: card update of a site (CardUpdate.CardUpdateIntoFsc).
CREATE TABLE CardUpdateSiteRequest (
    CardUpdateSiteId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    SiteId VARCHAR(3) NOT NULL,
    UserName VARCHAR(30) NOT NULL,
    PollId INT NULL,
    RequestTime DATETIME(3) NOT NULL DEFAULT NOW(3),
    Status VARCHAR(10) NOT NULL DEFAULT 'Pending',
    Message VARCHAR(500) NULL
);

-- Slots 3-5: resend of a site's cards (CardUpdate.ResendCards).
CREATE TABLE ResendCardRequest (
    RequestId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    SiteId VARCHAR(3) NOT NULL,
    UserId VARCHAR(30) NOT NULL,
    RequestTime DATETIME(3) NOT NULL DEFAULT NOW(3),
    Status VARCHAR(10) NOT NULL DEFAULT 'Pending',
    Message VARCHAR(500) NULL
);

-- Slots 6-9, 27, 33, 34: site backup 'B', restore 'R' or log mail 'L' (SiteBackupRestore).
CREATE TABLE SiteBackupRestoreRequest (
    RequestId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    SiteId VARCHAR(3) NOT NULL,
    UserId VARCHAR(30) NOT NULL,
    BackupOrRestore CHAR(1) NOT NULL,
    PollId INT NULL,
    LogDate VARCHAR(30) NULL,
    EmailLog VARCHAR(200) NULL,
    RequestTime DATETIME(3) NOT NULL DEFAULT NOW(3),
    Status VARCHAR(10) NOT NULL DEFAULT 'Pending',
    Message VARCHAR(500) NULL
);

-- Slots 10-13, 25: card backup 'B' or restore 'R' (CardBackupRestore).
CREATE TABLE CardBackupRestoreRequest (
    RequestId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    SiteId VARCHAR(3) NOT NULL,
    UserId VARCHAR(30) NOT NULL,
    BackupOrRestore CHAR(1) NOT NULL,
    PollId INT NULL,
    RequestTime DATETIME(3) NOT NULL DEFAULT NOW(3),
    Status VARCHAR(10) NOT NULL DEFAULT 'Pending',
    Message VARCHAR(500) NULL
);

-- Slots 14-16: poll of a site on demand (PollEngine.PollThread).
CREATE TABLE PollingRequest (
    PollId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    SiteId VARCHAR(3) NOT NULL,
    UserId VARCHAR(30) NOT NULL,
    RequestTime DATETIME(3) NOT NULL DEFAULT NOW(3),
    Status VARCHAR(10) NOT NULL DEFAULT 'Pending',
    Message VARCHAR(500) NULL
);

-- Slots 17-20: a terminal session with a site (TerminalEngine).
CREATE TABLE TerminalRequest (
    RequestId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    SiteId VARCHAR(3) NOT NULL,
    SendCommand VARCHAR(100) NULL,
    ConnectionType VARCHAR(30) NOT NULL,
    UserId VARCHAR(50) NOT NULL,
    RequestTime DATETIME(3) NOT NULL DEFAULT NOW(3),
    Status VARCHAR(10) NOT NULL DEFAULT 'Pending'
);

-- Slots 30-32: a user's cancelling of a site's action, written to the cancel log.
CREATE TABLE CancelRequest (
    RequestId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    SiteId VARCHAR(50) NOT NULL,
    UserId VARCHAR(50) NOT NULL,
    Action VARCHAR(50) NULL,
    RequestTime DATETIME(3) NOT NULL DEFAULT NOW(3),
    Status VARCHAR(10) NOT NULL DEFAULT 'Pending'
);

-- Slots 36-40: new prices sent to a comma-separated list of sites (RePrice.RepriceThread).
CREATE TABLE ProductRepriceRequest (
    ProductReqId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    SiteIds VARCHAR(500) NOT NULL,
    UserId VARCHAR(30) NOT NULL,
    RePriceValues VARCHAR(4000) NULL,
    ZoneName VARCHAR(4000) NULL,
    RequestTime DATETIME(3) NOT NULL DEFAULT NOW(3),
    Status VARCHAR(10) NOT NULL DEFAULT 'Pending'
);

-- Scheduled FSC events (Event_master) and tank-gauge events (TGEvent_Master). stp_Scheduler
-- files a request for each of the event's sites (comma-separated SiteIds) when NextRunTime has
-- come, then moves NextRunTime on by RepeatMinutes (0 = run once). Process is one of Polling,
-- UpdateCard, BackupCard, BackupSystem, Reprice, PrintReport (FSC) or Inventory, Delivery,
-- Alarms, PrintReport (ATG). EmailId receives the failure mail.
CREATE TABLE Event_master (
    Poll_Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    EventName VARCHAR(50) NOT NULL,
    Process VARCHAR(30) NOT NULL,
    SiteIds VARCHAR(500) NOT NULL,
    Enabled BOOLEAN NOT NULL DEFAULT 1,
    NextRunTime DATETIME(3) NULL,
    RepeatMinutes INT NOT NULL DEFAULT 0,
    Retries INT NOT NULL DEFAULT 1,
    UserName VARCHAR(30) NOT NULL DEFAULT 'sysadmin',
    LinkToAnother VARCHAR(1) NOT NULL DEFAULT '0',
    LinkNext INT NULL,
    ReportParameters VARCHAR(1000) NULL,
    AfterSuccess BOOLEAN NOT NULL DEFAULT 0,
    CalculateMPG BOOLEAN NOT NULL DEFAULT 0,
    SupportsRec BOOLEAN NOT NULL DEFAULT 0,
    DisableCardUpdate BOOLEAN NOT NULL DEFAULT 0,
    ImportPollData BOOLEAN NOT NULL DEFAULT 0,
    PollTankGauge BOOLEAN NOT NULL DEFAULT 0,
    UpdateCardAfterPoll BOOLEAN NOT NULL DEFAULT 0,
    ClearTransAfterPoll BOOLEAN NOT NULL DEFAULT 0,
    ZoneName VARCHAR(100) NULL,
    EmailId VARCHAR(500) NULL
);

CREATE TABLE TGEvent_Master (
    Poll_Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    EventName VARCHAR(50) NOT NULL,
    Process VARCHAR(30) NOT NULL,
    SiteIds VARCHAR(500) NOT NULL,
    Enabled BOOLEAN NOT NULL DEFAULT 1,
    NextRunTime DATETIME(3) NULL,
    RepeatMinutes INT NOT NULL DEFAULT 0,
    Retries INT NOT NULL DEFAULT 1,
    UserName VARCHAR(30) NOT NULL DEFAULT 'sysadmin',
    LinkToAnother VARCHAR(1) NOT NULL DEFAULT '0',
    LinkNext INT NULL,
    ReportParameters VARCHAR(1000) NULL,
    AfterSuccess BOOLEAN NOT NULL DEFAULT 0,
    CalculateMPG BOOLEAN NOT NULL DEFAULT 0,
    SupportsRec BOOLEAN NOT NULL DEFAULT 0,
    EmailId VARCHAR(500) NULL
);

-- The requests stp_Scheduler files (Type 'FSC' or 'ATG'); the scheduler threads fetch the pending
-- ones (stp_GetSchedulerRequests / stp_GetATGSchedulerRequests).
CREATE TABLE SchedulerRequest (
    RequestId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Type VARCHAR(3) NOT NULL,
    PollId INT NOT NULL,
    SiteId VARCHAR(3) NOT NULL,
    RequestTime DATETIME(3) NOT NULL DEFAULT NOW(3),
    Status VARCHAR(10) NOT NULL DEFAULT 'Pending'
);

-- Commands sent to a tank gauge for each scheduled gauge process (the request fetch's table 6).
CREATE TABLE ATGCommands (
    Process VARCHAR(30) NOT NULL,
    CmdCode VARCHAR(10) NOT NULL,
    CmdName VARCHAR(20) NOT NULL,
    PRIMARY KEY (Process, CmdCode)
);
INSERT INTO ATGCommands (Process, CmdCode, CmdName) VALUES
    ('Inventory', 'i201', 'INVENTORY'),
    ('Delivery', 'i202', 'DELIVERY');

-- Results of on-demand jobs per site (stp_UpdatePollLogStatus).
CREATE TABLE PollLogStatus (
    Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    SiteId VARCHAR(3) NOT NULL,
    Process VARCHAR(30) NOT NULL,
    IsSuccess BOOLEAN NOT NULL,
    LogTime DATETIME(3) NOT NULL DEFAULT NOW(3)
);

-- Results of scheduled jobs per site (stp_UpdateSchedulerPollLog).
CREATE TABLE SchedulerPollLog (
    Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    SiteId VARCHAR(3) NOT NULL,
    PollId INT NULL,
    Process VARCHAR(30) NOT NULL,
    IsSuccess BOOLEAN NOT NULL,
    IsPollCardUpdate BOOLEAN NOT NULL DEFAULT 0,
    IsPollGauge BOOLEAN NOT NULL DEFAULT 0,
    LogTime DATETIME(3) NOT NULL DEFAULT NOW(3)
);

-- Result of a scheduled event once all its sites are through (stp_UpdateSchedulerLastResult).
CREATE TABLE SchedulerLastResult (
    Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Type VARCHAR(3) NOT NULL,
    PollId INT NULL,
    SiteId VARCHAR(3) NULL,
    Process VARCHAR(30) NOT NULL,
    IsSuccess BOOLEAN NOT NULL,
    ResultTime DATETIME(3) NOT NULL DEFAULT NOW(3)
);
