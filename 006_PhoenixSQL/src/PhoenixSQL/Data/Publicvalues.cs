namespace PhoenixSQL.Data
{
    /// <summary>
    /// Values the screens hand to each other: the status-bar text of each page, which page, tab or
    /// report is current, the report parameters for the report viewer and the licence state set at
    /// start-up.
    /// </summary>
    public static class Publicvalues
    {
        #region Status-bar texts kept per page
        public static string AddressBookRecordCount;
        public static string ATGSchedulerHistoryRecordCount;
        public static string DeletedTransRecordCount;
        public static string FscSchedulerRecordCount;
        public static string FuelProviderRecordCount;
        public static string PriceZoneRecordCount;
        public static string PricingRecordCount;
        public static string PumpRecordCount;
        public static string SiteRecordCount;
        public static string SiteutilitiesRecordCount;
        public static string TankRecordCount;
        public static string TransInfoRecordCount;
        public static string ZoneRecordCount;
        #endregion

        #region Current page, tab and module
        public static string OptionType;
        public static string AccessoriesModuleTabSelected;
        public static string CD;
        public static string SchedulerType;
        public static string ZoneType;
        public static string TypeModule;
        public static string ReportModule;
        #endregion

        #region Licence
        /// <summary>
        /// False until a licence is activated: the copy runs as a demo for the time left in
        /// TimeRemaining, counted in Demotime units ("mins", "hours" or "days").
        /// </summary>
        public static bool IsLicenseActivated;
        public static string Demotime;
        public static string TimeRemaining;
        #endregion

        #region Report parameters
        public static string RportFile;
        public static string RportSno;
        public static string RptCardFilter;
        public static string GetSelectedRow;
        public static string StartingAccountNumber;
        public static string EndingAccountNumber;
        public static string StartDate;
        public static string EndDate;
        public static string YearSearch;
        public static string MonthSearch;
        public static string Year;
        public static string SwitchCase;
        public static string Rrelativechecked;
        public static string Rptvar;
        public static string Rptvaruser;
        public static string RptFirstName;
        public static string RptLastName;
        public static string RptOrganisation;
        public static string RptTitle;
        public static string RptCity;
        public static bool RptUser;
        public static string RptGross;
        public static string Gallonsvalue;
        public static string VarianceType;
        public static string VariancePercent;
        #endregion
    }
}
