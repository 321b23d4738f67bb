-- PhoenixSQL database (MariaDB): stored procedures the service engine (005_ServiceEngine) calls,
-- each written from its callers. Parameter names are the callers' names without '@'; a trailing
-- OUT parameter named ReturnValue is the procedure's return value (see Database/README.md).
DELIMITER //

-- 005 PollEngine/ATGConnection/RePrice (through SqlHelper's object[] overload): the site's
-- connection row; read by name (DefaultConn, ipaddress) and by position 0-8 and 12-14.
CREATE PROCEDURE stp_GetSiteConnectInfo(IN vSiteId VARCHAR(20))
BEGIN
    SELECT Baud, Parity, Length, StopBits, Port, SitePhone, LoginName, Password1, Password2,
           comport, defaultConn AS DefaultConn, ipaddress, ModemInitString, PreDialStr, PostDialStr
    FROM SiteConnectInfo WHERE SiteId = vSiteId;
END //

-- 005 PollEngine.CheckUpdateCardAfterPoll: whether a card update follows the poll of the site
-- (@bUpdate) and whether its transactions are cleared after the poll (@bClear).
CREATE PROCEDURE stp_CheckUpdateCardAfterPoll(IN vSiteId VARCHAR(20), OUT bUpdate BOOLEAN, OUT bClear BOOLEAN)
BEGIN
    SELECT UpdateCardAfterPoll, ClearTransAfterPoll INTO bUpdate, bClear FROM Site WHERE SiteId = vSiteId;
END //

-- 005 ATGDelivery: stores one tank delivery; returns 101 when the site already holds that
-- delivery (same tank and delivery date), which the caller counts as a duplicate.
CREATE PROCEDURE stp_SaveATGDeliveryTransForServiceEngine(IN vSiteId VARCHAR(20), IN vTankId VARCHAR(10),
    IN dStartTime DATETIME(3), IN dDeliveryDate DATETIME(3), IN fDelivered DOUBLE, IN fDeliveredNet DOUBLE,
    IN fDeliveredWater DOUBLE, IN vUserName VARCHAR(50), IN dDeliveryTime DATETIME(3), OUT ReturnValue INT)
BEGIN
    IF EXISTS (SELECT 1 FROM SiteTankDeliveries WHERE SiteId = vSiteId AND TankId = vTankId AND DeliveryDate = dDeliveryDate) THEN
        SET ReturnValue = 101;
    ELSE
        INSERT INTO SiteTankDeliveries (SiteId, TankId, StartTime, DeliveryDate, DeliveryTime, Delivered, DeliveredNet, DeliveredWater, UserName)
        VALUES (vSiteId, vTankId, dStartTime, dDeliveryDate, dDeliveryTime, fDelivered, fDeliveredNet, fDeliveredWater, vUserName);
        SET ReturnValue = 0;
    END IF;
END //

DELIMITER ;
