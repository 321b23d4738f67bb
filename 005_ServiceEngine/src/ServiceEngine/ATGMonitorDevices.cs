using PhoenixSQLLiteServiceEngine;

namespace ServiceEngine
{
    /// <summary>
    /// Gauge types as stored in GaugeType. 1 is the TLS-250 routine, 2, 3, 4, 7, 8 and 9 the
    /// TLS-350 routine and 5, 6 the PV routine (the 006 copy switches on these numbers); 2 and 3
    /// are the two that get "EB0N" first.
    /// </summary>
    public enum ATGMonitorDevices
    {
        TLS250 = 1,
        TLS350 = 2,
        TLS350R = 3,
        TLS350LITE = 4,
        TLS300 = 5,
        TLS300C = 6,
        TLS450PLUS = 7,
        TLS350PLUS = 8,
        UNKNOWN = 9
    }

    /// <summary>
    /// Gauge command names (CmdName) that the poll switches on.
    /// </summary>
    public static class Ops
    {
        public static class TASKTYPE
        {
            public const string INVENTORY = ATGGeneral.INVENTORY;
            public const string DELIVERY = ATGGeneral.DELIVERY;
            public const string ALARMS = ATGGeneral.ALARMS;
            public const string ALARMSHISTORY = ATGGeneral.ALARMHISTORY;
            public const string RECONCILED = ATGGeneral.RECONCILED;
        }
    }

    /// <summary>
    /// Gauge reply errors, from the engine's error texts.
    /// </summary>
    public static class Common
    {
        public const string GAUGE_NOT_SUPPORTED = SEExceptions.SEerr135;
        public const string UNKNOWN_RESPONSE = SEExceptions.SEerr136;
    }
}
