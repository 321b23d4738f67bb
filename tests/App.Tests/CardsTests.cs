/*
 * Runs the Cards business calls end to end against the suite database. Each test creates its own
 * accounts and cards with random numbers, saves them through Cards, then reads them back through
 * the same class's list, detail and lookup calls and checks the return codes. The connection
 * string is built once, lazily, after AppConfig has written the encrypted setting. Tests that use
 * only Cards touch conn first, so that setting is written before Cards runs. Card builds the save
 * form's values, and TimeStamp fetches the row stamp that updates and deletes carry.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using DataBaseLayer;
using PhoenixNextGen.CommonServices;
using PhoenixNextGen.PhoenixCore;
using Xunit;

namespace App.Tests
{
    /// <summary>
    /// The Cards pages: Card Info (paged list, details, add, edit, delete), Card Defaults, the card
    /// re-assign window, Card Utility (the service engine's request rows) and the card import
    /// template's lists, through PhoenixCore as their view models and windows call it.
    /// </summary>
    public class CardsTests
    {
        /// <summary>
        /// Built on first use: writes the suite's encrypted connection setting into the app config,
        /// then reads it back and decrypts it, so every test in the class shares one value.
        /// </summary>
        static readonly Lazy<string> conn = new Lazy<string>(() =>
        {
            AppConfig.UseSuiteDatabase();
            return CommonBL.Decrypt(ConfigurationManager.AppSettings["ConnectionString"]);
        });

        static readonly Random random = new Random();

        internal static string NewCardNumber()
        {
            // Random is not thread-safe, and test classes may run side by side, including other
            // classes that call NewCardNumber, so every draw takes this lock.
            lock (random)
            {
                // Gives a 13-digit number: "9", then eight digits from 10000000 to 99999999, then
                // four from 1000 to 9998. The last block never reaches 9999, so adding 1 keeps 13
                // digits; for example, 9123456781234 becomes 9123456781235.
                return "9" + random.Next(10000000, 99999999).ToString() + random.Next(1000, 9999).ToString();
            }
        }

        /// <summary>The fields CardDetailsViewModel.SaveCardExecuted sends, in its order.</summary>
        internal static string[] Card(string mode, string cardNumber, string acctNum, string cardType, string timeStamp)
        {
            // Index 5 is the driver name and index 17 the monthly allocation (400), as the edit
            // and the MonthAlloc check read them. The stamp comes last and is "0" on insert.
            return new[] { mode, cardNumber, acctNum, cardType, "", "Driver " + cardNumber, "DRV", "", "", "", "1200", "True",
                "2030-12-31 00:00:00", "1234", "", "", "20", "400", "", "", "False", "True", "False", "False", "False", "True", "",
                "note", "", "", "", "", "", "", "", "", "", "", "", "", "", "sysadmin", timeStamp };
        }

        static string TimeStamp(string cardNumber)
        {
            // Reads the stamp the row holds now, which the update and delete below pass back.
            return new Cards().GetCardDetails(cardNumber).Tables[0].Rows[0]["TimeStamp"].ToString();
        }

        [Fact]
        public void CardIsAddedListedEditedAndDeleted()
        {
            conn.Value.ToString();
            Cards cards = new Cards();
            // Gives a fresh account per run, "C" plus eight hex digits, so the cards listed under
            // it are only this test's.
            string acct = "C" + Guid.NewGuid().ToString("N").Substring(0, 8);
            cards.SaveAccount(AccountsTests.Account("Insert", acct, "Card Owner", "0"));
            string first = NewCardNumber();
            string second = (long.Parse(first) + 1).ToString();
            Assert.Equal("1", cards.SaveCard(Card("Insert", first, acct, "D", "0")));
            Assert.Equal("1", cards.SaveCard(Card("Insert", second, acct, "V", "0")));
            // Inserting the same card number a second time returns -1 instead of 1.
            Assert.Equal("-1", cards.SaveCard(Card("Insert", first, acct, "D", "0")));

            int total;
            // Page index 1 with page size 1, sorted by ascending CardNumber, gives the second of
            // the two cards, so pages count from 0, while total still counts both. Filter "A"
            // takes every card type, and the stored "V" is shown as "Vehicle".
            DataTable page = cards.GetCardInfo(1, 1, out total, "1", acct, "A", "CardNumber", "Asc").Tables[0];
            Assert.Equal(2, total);
            Assert.Equal(second, page.Rows.Cast<DataRow>().Single()["CardNumber"].ToString());
            Assert.Equal("Vehicle", page.Rows[0]["CardType"].ToString());
            // Filter "D" leaves only the driver card.
            Assert.Equal(first, cards.GetCardInfo(0, 150, out total, "1", acct, "D", "CardNumber", "Asc").Tables[0].Rows.Cast<DataRow>().Single()["CardNumber"].ToString());

            DataRow details = cards.GetCardDetails(first).Tables[0].Rows[0];
            Assert.Equal(acct, details["AcctNum"].ToString());
            Assert.True(Convert.ToBoolean(details["IsExpDate"]));
            Assert.Equal(400m, Convert.ToDecimal(details["MonthAlloc"]));

            // An update carrying the stamp just read returns 2. The same update with "0" as its
            // stamp returns -777.
            string[] edit = Card("Update", first, acct, "D", TimeStamp(first));
            edit[5] = "Renamed";
            Assert.Equal("2", cards.SaveCard(edit));
            Assert.Equal("Renamed", cards.GetCardDetails(first).Tables[0].Rows[0]["Name"].ToString());
            Assert.Equal("-777", cards.SaveCard(Card("Update", first, acct, "D", "0")));

            // After the delete, the card's details are empty and the account's list keeps the
            // other card.
            Assert.Equal("1", cards.DeleteCard(first, "sysadmin", TimeStamp(first)));
            Assert.Empty(cards.GetCardDetails(first).Tables[0].Rows);
            Assert.Equal(1, cards.GetCardInfo(0, 150, out total, "1", acct, "A", "CardNumber", "Asc").Tables[0].Rows.Count);
        }

        [Fact]
        public void CardDefaultsAreSavedAndOfferedForNewCards()
        {
            conn.Value.ToString();
            Cards cards = new Cards();
            // Slot 0 names the defaults "Global Card", slot 1 holds the card type and slot 11 the
            // daily allocation, as the checks below read them back.
            string[] defaults = { "Global Card", "V", "", "", "", "", "", "False", "", "", "", "75", "900", "", "", "False", "True",
                "False", "True", "False", "True", "", "default note", "", "", "", "", "", "", "", "", "", "", "sysadmin" };
            Assert.Equal("1", cards.SaveCardDefaults(defaults));

            DataRow saved = cards.GetCardDefaults("1").Tables[0].Rows[0];
            Assert.Equal("V", saved["CardType"].ToString());
            Assert.Equal(75m, Convert.ToDecimal(saved["DailyAlloc"]));
            Assert.True(Convert.ToBoolean(saved["OdomEntry"]));
            // Table 5 of the new-card lookup offers the saved default note.
            Assert.Equal("default note", cards.LoadCardInfo("1").Tables[5].Rows[0]["Note"].ToString());
        }

        [Fact]
        public void CardsMoveToAnotherAccountAndChangeType()
        {
            conn.Value.ToString();
            Cards cards = new Cards();
            string from = "M" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string to = "N" + Guid.NewGuid().ToString("N").Substring(0, 8);
            cards.SaveAccount(AccountsTests.Account("Insert", from, "From", "0"));
            cards.SaveAccount(AccountsTests.Account("Insert", to, "To", "0"));
            string a = NewCardNumber();
            string b = NewCardNumber();
            cards.SaveCard(Card("Insert", a, from, "D", "0"));
            cards.SaveCard(Card("Insert", b, from, "D", "0"));

            // Moves card a from the first account to the second.
            cards.ReassignAccountNum(to, "sysadmin", a, from);
            // The first argument filters by card type, with "A" for all. The source account keeps
            // only b, and the target lists a as a driver card.
            Assert.Equal(new[] { b }, cards.GetChangeCardTypeData("A", from, "1").Tables[0].Rows.Cast<DataRow>().Select(r => r["CardNumber"].ToString()));
            Assert.Equal(new[] { a }, cards.GetChangeCardTypeData("D", to, "1").Tables[0].Rows.Cast<DataRow>().Select(r => r["CardNumber"].ToString()));

            // Passes both card numbers as one comma-joined string.
            cards.ChangeCardType("V", "sysadmin", a + "," + b);
            Assert.Equal("V", cards.GetChangeCardTypeData("A", to, "1").Tables[0].Rows[0]["CardType"].ToString());
            // After the change, neither card appears under filter "D".
            Assert.Empty(cards.GetChangeCardTypeData("D", "0", "1").Tables[0].Select("CardNumber IN ('" + a + "', '" + b + "')"));
        }

        [Fact]
        public void CardUtilityFilesRequestsForTheServiceEngine()
        {
            string site = "C32";
            // INSERT IGNORE keeps an existing site row. The deletes clear requests left by earlier
            // runs, so the duplicate check starts clean.
            SqlHelper.ExecuteNonQuery(conn.Value, CommandType.Text, "INSERT IGNORE INTO Site (SiteId, Name, ShortName) VALUES (@SiteId, 'Card Test Site', 'CARDS')",
                new SqlParameter("@SiteId", site));
            SqlHelper.ExecuteNonQuery(conn.Value, CommandType.Text, "DELETE FROM CardUpdateSiteRequest WHERE SiteId = @SiteId; DELETE FROM ResendCardRequest WHERE SiteId = @SiteId; DELETE FROM CardBackupRestoreRequest WHERE SiteId = @SiteId",
                new SqlParameter("@SiteId", site));
            Cards cards = new Cards();
            try
            {
                Assert.Equal("1", cards.SaveCardUtilityRequest(site, "Update", "sysadmin"));
                // A second Update request for the same site returns -1. A Restore request goes to
                // its own table and is accepted. A site that does not exist returns -2.
                Assert.Equal("-1", cards.SaveCardUtilityRequest(site, "Update", "sysadmin"));
                Assert.Equal("1", cards.SaveCardUtilityRequest(site, "Restore", "sysadmin"));
                Assert.Equal("-2", cards.SaveCardUtilityRequest("ZZ9", "Resend", "sysadmin"));

                DataTable queued = SqlHelper.ExecuteDataset(conn.Value, CommandType.Text,
                    "SELECT SiteId, UserName, Status FROM CardUpdateSiteRequest WHERE SiteId = @SiteId", new SqlParameter("@SiteId", site)).Tables[0];
                Assert.Equal("sysadmin", queued.Rows.Cast<DataRow>().Single()["UserName"].ToString());
                // A Restore request is stored as "R".
                Assert.Equal("R", SqlHelper.ExecuteScalar(conn.Value, CommandType.Text,
                    "SELECT BackupOrRestore FROM CardBackupRestoreRequest WHERE SiteId = @SiteId", new SqlParameter("@SiteId", site)).ToString());

                DataTable history = cards.GetCardUtilityHistory(site, "All").Tables[0];
                Assert.Equal(new[] { "Restore", "Update" }, history.Rows.Cast<DataRow>().Select(r => r["Activity"].ToString()).OrderBy(x => x));
                // Clearing All while the Update request's status is not Done returns -755.
                Assert.Equal("-755", cards.ClearCardUtilityHistory(site, "All", "sysadmin"));

                // Once the Update request is marked Done, it can be cleared, which leaves only the
                // Restore request.
                SqlHelper.ExecuteNonQuery(conn.Value, CommandType.Text, "UPDATE CardUpdateSiteRequest SET Status = 'Done' WHERE SiteId = @SiteId", new SqlParameter("@SiteId", site));
                Assert.Equal("1", cards.ClearCardUtilityHistory(site, "Update", "sysadmin"));
                Assert.Equal(new[] { "Restore" }, cards.GetCardUtilityHistory(site, "All").Tables[0].Rows.Cast<DataRow>().Select(r => r["Activity"].ToString()));
            }
            finally
            {
                // No request of this test's site is left for a running service engine to take.
                SqlHelper.ExecuteNonQuery(conn.Value, CommandType.Text, "DELETE FROM CardUpdateSiteRequest WHERE SiteId = @SiteId; DELETE FROM CardBackupRestoreRequest WHERE SiteId = @SiteId; DELETE FROM Site WHERE SiteId = @SiteId",
                    new SqlParameter("@SiteId", site));
            }
        }

        [Fact]
        public void CardImportTemplateListsComeFromTheDatabase()
        {
            conn.Value.ToString();
            DataSet lists = new Cards().LoadCardInfo("1");
            // The import template reads ten lists. The first begins with the card type codes S, D
            // and V, and table 4 starts with the Global Card account.
            Assert.Equal(10, lists.Tables.Count);
            Assert.Equal(new[] { "S", "D", "V" }, lists.Tables[0].Rows.Cast<DataRow>().Select(r => r["Code"].ToString()).Take(3));
            Assert.Equal("Global Card", lists.Tables[4].Rows[0]["AcctNum"].ToString());
            Assert.True(lists.Tables[1].Columns.Contains("ProdRestrictCode"));
            Assert.True(lists.Tables[6].Columns.Contains("PromptName"));
            Assert.True(lists.Tables[9].Columns.Contains("ZoneName"));
        }
    }
}
