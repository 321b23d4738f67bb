using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Xml;

namespace PhoenixNextGen.PhoenixCore
{
    /// <summary>
    /// Sites: the sites with their connection settings, polls and utilities filed for the service
    /// engine, the engine's communication status, tank configuration, fuel providers, fuel and
    /// price zones and the price checks of the Pricing tab.
    /// </summary>
    public partial class Site
    {
        #region Sites

        /// <summary>
        /// The sites: table 0 with SiteId, Name, ShortName, ManagerName, FSCType and Address, by
        /// site.
        /// </summary>
        public DataSet GetSiteInfo()
        {
            return SitesDb.Dataset("stp_GetSiteInfo");
        }

        /// <summary>
        /// The lists of the site form: table 0 the FSC types (SysCode, Description), 1 the gauge
        /// types (GaugeType, Description), 2 the contacts that may manage a site (UserId, Name,
        /// Address1, Address2, CityState, ZipCode, Phone, CellPhone, Fax, Email), 3 the fuel
        /// providers (FuelProvId, Name).
        /// </summary>
        public DataSet GetSiteLookups()
        {
            return SitesDb.Dataset("stp_GetSiteLookups");
        }

        /// <summary>
        /// One site with its FSC connection (SiteConnectInfo) and gauge (SiteGauge, as Gauge*
        /// columns) in one row of table 0; TimeStamp is the row version to send back.
        /// </summary>
        public DataSet GetSiteDetails(string sSiteId)
        {
            return SitesDb.Dataset("stp_GetSiteDetails", SitesDb.In("@vSiteId", sSiteId));
        }

        /// <summary>
        /// The names of SaveSiteInfo's values, in order: the site, its FSC connection, its gauge,
        /// then the mode ("Insert"/"Update"), the user and the row version read.
        /// </summary>
        private static readonly string[] SiteInfoParameters =
        {
            "@vSiteId", "@vName", "@vAddress1", "@vAddress2", "@vCity", "@vState", "@vZipCode", "@vPhone", "@vFax", "@vEmail",
            "@vManagerId", "@vNote", "@vShortName", "@vSystem", "@vUpdateCardAfterPoll", "@vClearTransAfterPoll", "@vFuelProvId",
            "@vGaugeRecon",
            "@vDefaultConn", "@vPreDialStr", "@vSitePhone", "@vPostDialStr", "@vIpAddress", "@vPort", "@vBaud", "@vStopBits",
            "@vLength", "@vParity", "@vInactiveTimeout", "@vLoginName", "@vPassword1", "@vPassword2", "@vModemInitString",
            "@vGaugeType", "@vConnectMethod", "@vGaugePreDial", "@vGaugeSitePhone", "@vGaugePostDial", "@vGaugePassword",
            "@vGaugeIPAddress", "@vGaugePort", "@vGaugeBaud", "@vGaugeStopBits", "@vGaugeLength", "@vGaugeParity",
            "@vGaugeModemInit",
            "@vMode", "@vUserName", "@vTimeStamp"
        };

        /// <summary>
        /// Adds or updates a site with its connection settings (values in the order of
        /// SiteInfoParameters). Returns "-1" when a new site's ID is taken, "-2" when its short
        /// name is, "909" when the site was changed since it was read, "908" when it was deleted,
        /// else the site's new row version.
        /// </summary>
        public string SaveSiteInfo(string[] siteValues)
        {
            SqlParameter pResult = SitesDb.Out("@vResult", SqlDbType.VarChar, 40);
            List<SqlParameter> parameters = SiteInfoParameters.Select((sName, i) => SitesDb.In(sName, siteValues[i])).ToList();
            parameters.Add(pResult);
            SitesDb.NonQuery("stp_SaveSiteInfo", parameters.ToArray());
            return SitesDb.TextOf(pResult);
        }

        /// <summary>
        /// Deletes a site with its connection, gauge, tanks, pumps and zone memberships. Returns
        /// "-101" when the site still has transactions (it is kept), "908" when there is no such
        /// site, "1" when it is deleted.
        /// </summary>
        public string DeleteSite(string sSiteId, string sUserName)
        {
            SqlParameter pResult = SitesDb.Out("@vResult", SqlDbType.VarChar, 10);
            SitesDb.NonQuery("stp_DeleteSite", SitesDb.In("@vSiteId", sSiteId), SitesDb.In("@vUserName", sUserName), pResult);
            return SitesDb.TextOf(pResult);
        }

        /// <summary>
        /// Files a poll of the site for the service engine (PollingRequest). Returns 444 when the
        /// site has no connection set up, 752 when a poll of the site is pending already, 751 when
        /// the poll is filed.
        /// </summary>
        public int SaveSitePollRequest(string sSiteId, string sUserName)
        {
            SqlParameter pResult = SitesDb.Out("@iResult", SqlDbType.Int, 4);
            SitesDb.NonQuery("stp_SaveSitePollRequest", SitesDb.In("@vSiteId", sSiteId), SitesDb.In("@vUserName", sUserName), pResult);
            return SitesDb.IntOf(pResult);
        }

        /// <summary>
        /// The poll history of a site, newest first: table 0 with Date, NumRecords, Successful,
        /// UnSuccessful, Duplicates, Discarded, ImportType, InventoryRecs, DeliveryRecs and
        /// DeliveryDups.
        /// </summary>
        public DataSet GetSitePollHistory(string sSiteId)
        {
            return SitesDb.Dataset("stp_GetSitePollHistory", SitesDb.In("@vSiteId", sSiteId));
        }

        /// <summary>
        /// Clears the poll history of a site. Returns "-755" when there was none, else "1".
        /// </summary>
        public string ClearSitePollHistory(string sSiteId, string sUserName)
        {
            SqlParameter pResult = SitesDb.Out("@vResult", SqlDbType.VarChar, 10);
            SitesDb.NonQuery("stp_ClearSitePollHistory", SitesDb.In("@vSiteId", sSiteId), SitesDb.In("@vUserName", sUserName), pResult);
            return SitesDb.TextOf(pResult);
        }

        #endregion

        #region Site utilities and the engine's status

        /// <summary>
        /// Files a backup ("B"), restore ("R") or log mail ("L", with the log's date and the
        /// address to mail it to) of a site for the service engine (SiteBackupRestoreRequest).
        /// Returns 444 when the site has no connection set up, 752 when a request of the site is
        /// pending already, 751 when the request is filed.
        /// </summary>
        public int SaveSiteUtilityRequest(string sSiteId, string sUserName, string sType, string sLogDate, string sEmail)
        {
            SqlParameter pResult = SitesDb.Out("@iResult", SqlDbType.Int, 4);
            SitesDb.NonQuery("stp_SaveSiteUtilityRequest",
                SitesDb.In("@vSiteId", sSiteId),
                SitesDb.In("@vUserName", sUserName),
                SitesDb.In("@cBackupOrRestore", sType),
                SitesDb.In("@vLogDate", sLogDate),
                SitesDb.In("@vEmailLog", sEmail),
                pResult);
            return SitesDb.IntOf(pResult);
        }

        /// <summary>
        /// The utility requests of a site, newest first: table 0 with SiteId, UtilityOption
        /// (Backup, Restore, Log Mail), Status, Message and RequestTime.
        /// </summary>
        public DataSet GetSiteUtilityStatus(string sSiteId)
        {
            return SitesDb.Dataset("stp_GetSiteUtilityStatus", SitesDb.In("@vSiteId", sSiteId));
        }

        /// <summary>
        /// Removes the finished utility requests of a site. Returns "-755" when there were none,
        /// else "1".
        /// </summary>
        public string ClearSiteUtilityStatus(string sSiteId, string sUserName)
        {
            SqlParameter pResult = SitesDb.Out("@vResult", SqlDbType.VarChar, 10);
            SitesDb.NonQuery("stp_ClearSiteUtilityStatus", SitesDb.In("@vSiteId", sSiteId), SitesDb.In("@vUserName", sUserName), pResult);
            return SitesDb.TextOf(pResult);
        }

        /// <summary>
        /// Stores the transactions of a transaction file (.trn) as a poll stores them, for the
        /// site: the file as the engine writes it during a poll (the site ID, the header of the
        /// transaction list, one line per transaction, then ***END***) is turned into the poll's
        /// XML for stp_InsertPollTransData. Returns the row the import added to the site's poll
        /// history (NumRecords, Successful, UnSuccessful, Duplicates, Discarded), or null.
        /// </summary>
        public DataRow ImportTrnFile(string sSiteId, string[] trnLines)
        {
            List<string> lines = trnLines.Select(sLine => sLine.Trim()).Where(sLine => sLine != string.Empty).ToList();
            if (lines.Count > 0 && lines[0] == sSiteId)
            {
                lines.RemoveAt(0);
            }
            StringBuilder sbXml = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(sbXml, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                writer.WriteStartElement("TransData");
                writer.WriteElementString("TransSite", sSiteId);
                writer.WriteElementString("TransHeader", lines.Count > 0 ? lines[0] : string.Empty);
                writer.WriteStartElement("TransBody");
                foreach (string sLine in lines.Skip(1).TakeWhile(sLine => sLine != "***END***"))
                {
                    writer.WriteElementString("Trans", sLine);
                }
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            DateTime dtImport = DateTime.Now;
            SitesDb.NonQuery("stp_InsertPollTransData", SitesDb.In("@TransXML", sbXml.ToString()), SitesDb.In("@SiteID", sSiteId), SitesDb.In("@DateTime", dtImport));
            DataTable dtHistory = GetSitePollHistory(sSiteId).Tables[0];
            return dtHistory.Rows.Count > 0 ? dtHistory.Rows[0] : null;
        }

        /// <summary>
        /// What the service engine is doing with the sites: table 0 with EngineStatus (whether it
        /// runs), table 1 the requests it holds, newest first, with SiteId, Process, UserId,
        /// RequestTime, Status and Message.
        /// </summary>
        public DataSet GetFSCCommunicationStatus()
        {
            return SitesDb.Dataset("stp_GetFSCCommunicationStatus");
        }

        #endregion

        #region Tanks and fuel providers

        /// <summary>
        /// One page of the tanks (pages counted from 0) of site sSiteId ("0" all sites): table 0
        /// with sno, SiteId, TankId, Description (the product) and Ttype (the tank type's name).
        /// </summary>
        public DataSet GetTankConfiguration(int iPageIndex, int iPageSize, out int totalResults, string sSortColumn, string sSortOrder, string sSiteId, string sGroupId)
        {
            SqlParameter pTotal = SitesDb.Out("@iTotalRecords", SqlDbType.Int, 4);
            DataSet ds = SitesDb.Dataset("stp_GetTankConfiguration",
                SitesDb.In("@iPageIndex", iPageIndex),
                SitesDb.In("@iPageSize", iPageSize),
                SitesDb.In("@vSortColumn", sSortColumn),
                SitesDb.In("@vSortOrder", sSortOrder),
                SitesDb.In("@vSiteId", sSiteId),
                pTotal);
            totalResults = SitesDb.IntOf(pTotal);
            return ds;
        }

        /// <summary>
        /// One page of the fuel providers: table 0 with FuelProvId, Name, Address1, Address2,
        /// City, State and ZipCode.
        /// </summary>
        public DataSet GetFuelProvider(int iPageIndex, int iPageSize, out int totalResults, string sSortOrder, string sSortColumn)
        {
            SqlParameter pTotal = SitesDb.Out("@iTotalRecords", SqlDbType.Int, 4);
            DataSet ds = SitesDb.Dataset("stp_GetFuelProvider",
                SitesDb.In("@iPageIndex", iPageIndex),
                SitesDb.In("@iPageSize", iPageSize),
                SitesDb.In("@vSortOrder", sSortOrder),
                SitesDb.In("@vSortColumn", sSortColumn),
                pTotal);
            totalResults = SitesDb.IntOf(pTotal);
            return ds;
        }

        /// <summary>
        /// One fuel provider: table 0 with all its columns.
        /// </summary>
        public DataSet GetFuelProviderData(string sFuelProvId)
        {
            return SitesDb.Dataset("stp_GetFuelProviderData", SitesDb.In("@vFuelProvId", sFuelProvId));
        }

        private static readonly string[] FuelProviderParameters =
        {
            "@vName", "@vAddress1", "@vAddress2", "@vCity", "@vState", "@vZipCode", "@vCountry", "@vContactName", "@vPhone1",
            "@vPhone2", "@vFax", "@vEmail", "@vProd1", "@vProd2", "@vProd3", "@vProd4", "@vProd5", "@vMemo", "@vMode",
            "@vUserName", "@vFuelProvId"
        };

        /// <summary>
        /// Adds ("Add") or updates ("Edit") a fuel provider from Name, Address1, Address2, City,
        /// State, ZipCode, Country, ContactName, Phone1, Phone2, Fax, Email, Prod1-5, Memo, the
        /// mode, the user name and the provider's ID ("0" when added). Returns -1 when another
        /// provider has the name, else the provider's ID.
        /// </summary>
        public int InsertFuelProviders(string[] fuelProviderValues)
        {
            SqlParameter pResult = SitesDb.Out("@iResult", SqlDbType.Int, 4);
            List<SqlParameter> parameters = FuelProviderParameters.Select((sName, i) => SitesDb.In(sName, fuelProviderValues[i])).ToList();
            parameters.Add(pResult);
            SitesDb.NonQuery("stp_InsertFuelProviders", parameters.ToArray());
            return SitesDb.IntOf(pResult);
        }

        #endregion

        #region Fuel and price zones

        /// <summary>
        /// One page of the fuel zones: table 0 with Id and ZoneName.
        /// </summary>
        public DataSet GetSiteZones(int iPageIndex, int iPageSize, out int totalResults, string sSortColumn, string sSortOrder)
        {
            return GetZones("stp_GetSiteZones", iPageIndex, iPageSize, out totalResults, sSortColumn, sSortOrder);
        }

        /// <summary>
        /// One page of the price zones: table 0 with Id and ZoneName.
        /// </summary>
        public DataSet GetPriceZones(int iPageIndex, int iPageSize, out int totalResults, string sSortColumn, string sSortOrder)
        {
            return GetZones("stp_GetPriceZones", iPageIndex, iPageSize, out totalResults, sSortColumn, sSortOrder);
        }

        private static DataSet GetZones(string sProcedure, int iPageIndex, int iPageSize, out int totalResults, string sSortColumn, string sSortOrder)
        {
            SqlParameter pTotal = SitesDb.Out("@iTotalRecords", SqlDbType.Int, 4);
            DataSet ds = SitesDb.Dataset(sProcedure,
                SitesDb.In("@iPageIndex", iPageIndex),
                SitesDb.In("@iPageSize", iPageSize),
                SitesDb.In("@vSortColumn", sSortColumn),
                SitesDb.In("@vSortOrder", sSortOrder),
                pTotal);
            totalResults = SitesDb.IntOf(pTotal);
            return ds;
        }

        /// <summary>
        /// Deletes a fuel zone with its site list.
        /// </summary>
        public void DeleteSiteZones(string sZoneId, string sUserName)
        {
            SitesDb.NonQuery("stp_DeleteSiteZones", SitesDb.In("@vZoneId", sZoneId), SitesDb.In("@vUserName", sUserName));
        }

        /// <summary>
        /// Deletes a price zone with its site list and prices.
        /// </summary>
        public void DeletePriceZones(string sZoneId, string sUserName)
        {
            SitesDb.NonQuery("stp_DeletePriceZones", SitesDb.In("@vZoneId", sZoneId), SitesDb.In("@vUserName", sUserName));
        }

        /// <summary>
        /// How many cards are limited to the zone: table 0, first cell.
        /// </summary>
        public DataSet CheckforFuelZonesCardAssociation(string sZoneId)
        {
            return SitesDb.Dataset("stp_CheckforFuelZonesCardAssociation", SitesDb.In("@vZoneId", sZoneId));
        }

        /// <summary>
        /// Whether the prices of a price zone (150 "value"+"T"/"F" items, comma-separated, as
        /// Admin.UpdatePriceZone takes them) are the ones stored already: table 0, first cell 1
        /// when nothing would change, else 0.
        /// </summary>
        public DataSet CheckforNewPrice(string sZoneId, string sNewPrice)
        {
            return SitesDb.Dataset("stp_CheckforNewPrice", SitesDb.In("@vZoneId", sZoneId), SitesDb.In("@vNewPrice", sNewPrice));
        }

        /// <summary>
        /// Whether the prices of a price zone can be sent, as "code~text": "-202~" when changed
        /// prices wait to be sent, "-201~" when there are none, "-204~text" when the zone has no
        /// site to send them to.
        /// </summary>
        public string GetSiteStatusforPriceZone(string sZoneId)
        {
            SqlParameter pResult = SitesDb.Out("@vResult", SqlDbType.VarChar, 500);
            SitesDb.NonQuery("stp_GetSiteStatusforPriceZone", SitesDb.In("@vZoneId", sZoneId), pResult);
            return SitesDb.TextOf(pResult);
        }

        #endregion
    }
}
