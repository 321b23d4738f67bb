/*
 * Runs the Administration pages' business layer and view models against the suite database and
 * checks what they store and read back. Address book contacts are added through UserBL, found
 * through Site.FilterAddressBook, read through Admin.GetUserData and removed again. System setup,
 * message prompts, the audit trail and the error log are written, reloaded and compared. Error
 * mails go to an SMTP sink, and the config tool edits copies of two App.config files. Each test
 * makes its own uniquely named rows or undoes its changes in a finally block, so tests can share
 * one database.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using DataBaseLayer;
using PhoenixNextGen.CommonServices;
using PhoenixNextGen.PhoenixCore;
using PhoenixSQL;
using PhoenixSQL.ViewModel;
using Xunit;

namespace App.Tests
{
    /// <summary>
    /// The Administration pages: address book, system settings (both pages), user audit trail,
    /// system error log and the configuration tool.
    /// </summary>
    public class AdministrationTests
    {
        /// <summary>
        /// The first use switches the configuration to the suite database, then decrypts the
        /// ConnectionString setting from it; tests touch conn.Value first so the switch happens
        /// before any business-layer call they make.
        /// </summary>
        static readonly Lazy<string> conn = new Lazy<string>(() =>
        {
            AppConfig.UseSuiteDatabase();
            return CommonBL.Decrypt(ConfigurationManager.AppSettings["ConnectionString"]);
        });

        /// <summary>
        /// Runs raw SQL for rows the pages cannot insert or remove themselves, mostly setup and
        /// cleanup.
        /// </summary>
        static void Sql(string sql, params SqlParameter[] parameters)
        {
            SqlHelper.ExecuteNonQuery(conn.Value, CommandType.Text, sql, parameters);
        }

        /// <summary>
        /// Only the first name, last name and e-mail vary; the other fields are fixed, and a new
        /// Guid is passed on each call. Returns the add's status code as text: "555" on success, a
        /// negative code on refusal.
        /// </summary>
        static string Add(string first, string last, string email)
        {
            return new UserBL().AddUserToAddressBook("1 Main St", "", "555-0101", "Springfield", "Acme", "Canada", email, "E1", "", first,
                "", last, "555-0100", "", "ON", "K1A", Guid.NewGuid(), "sysadmin", "Manager", last + " " + first + "-Manager");
        }

        /// <summary>
        /// Takes the first 500 address book rows from FilterAddressBook and selects the one whose
        /// Name is "Last, First". Returns null when there is none, and SingleOrDefault throws if
        /// there are two.
        /// </summary>
        static DataRow Find(string last, string first)
        {
            int total;
            return new Site().FilterAddressBook(0, 500, out total, new[] { "LastName", "", "", "", "" }).Tables[0]
                .Select("Name = '" + last + ", " + first + "'").SingleOrDefault();
        }

        [Fact]
        public void AddressBookContactIsAddedFoundEditedAndDeleted()
        {
            conn.Value.ToString();
            // "Ab" plus 8 hex characters of a new Guid makes a last name no other run shares, so
            // Find matches only this contact.
            string last = "Ab" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Assert.Equal("555", Add("Ann", last, last + "@example.com"));

            DataRow row = Find(last, "Ann");
            Assert.Equal("Acme", row["Company"].ToString());
            // The listing joins city and province into CityState as "City, ST".
            Assert.Equal("Springfield, ON", row["CityState"].ToString());
            // The userid column, parsed as a Guid, is the key that GetUserData, UpdateAddressBook
            // and DeleteAddressBook take.
            Guid id = new Guid(row["userid"].ToString());

            DataRow contact = new Admin().GetUserData(id.ToString()).Tables[0].Rows[0];
            Assert.Equal("Canada", contact["Country"].ToString());
            // The page's form shows a loaded contact with its button reading New; an edit turns it back to Save.
            PhoenixSQL.Model.AddressBookDetailsModel form = new PhoenixSQL.Model.AddressBookDetailsModel { NewContent = PhoenixSQL.Properties.Resources.New };
            // Changing any field of a loaded contact switches NewContent from New to Save.
            form.City = "Shelbyville";
            Assert.Equal(PhoenixSQL.Properties.Resources.Save, form.NewContent);
            // The update passes the TimeStamp just read from GetUserData; the next test shows that
            // an old stamp gets -777 instead of "555".
            Assert.Equal("555", new UserBL().UpdateAddressBook("Ann", last, "1 Main St", "", "Shelbyville", "ON", "K1A", "Canada", "Acme", "E1", "",
                last + "@example.com", "555-0100", "555-0101", "", "", id, "sysadmin", contact["TimeStamp"].ToString(), "Manager"));
            Assert.Equal("Shelbyville", new Admin().GetUserData(id.ToString()).Tables[0].Rows[0]["City"].ToString());

            // "-333" is the delete's success code; afterwards Find returns null.
            Assert.Equal("-333", new Site().DeleteAddressBook(id, "sysadmin", "sysadmin", "1"));
            Assert.Null(Find(last, "Ann"));
        }

        [Fact]
        public void AddressBookRefusesDuplicatesStaleEditsAndTheSupportContact()
        {
            conn.Value.ToString();
            string last = "Ab" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Add("Bob", last, last + "@example.com");
            Guid id = new Guid(Find(last, "Bob")["userid"].ToString());
            try
            {
                // A second contact with the same last name and e-mail but another first name is
                // refused with -101.
                Assert.Equal("-101", Add("Other", last, last + "@example.com"));
                // Repeating the first and last name with no e-mail is refused with -201.
                Assert.Equal("-201", Add("Bob", last, ""));
                // The stamp "20000101000000000000" does not match the stored row's, so the update
                // is refused with -777.
                Assert.Equal("-777", new UserBL().UpdateAddressBook("Bob", last, "", "", "", "", "", "", "", "", "", last + "@example.com", "", "", "", "",
                    id, "sysadmin", "20000101000000000000", ""));
                // Deleting the fixed id ending in 1 is refused with -888.
                Assert.Equal("-888", new Site().DeleteAddressBook(new Guid("00000000-0000-0000-0000-000000000001"), "sysadmin", "sysadmin", "1"));
            }
            finally
            {
                // Removes Bob even when an assertion above fails.
                new Site().DeleteAddressBook(id, "sysadmin", "sysadmin", "1");
            }
            // Deleting an id that is already gone returns "0", not the "-333" of a real delete.
            Assert.Equal("0", new Site().DeleteAddressBook(id, "sysadmin", "sysadmin", "1"));
        }

        [Fact]
        public void SystemSetupPagesSaveAndLoadBack()
        {
            Admin admin = new Admin();
            // Table 0 row 0 holds the flags that the finally block restores. Table 7 holds the
            // stamp that SaveGeneralSetup and SaveOdometerTracking take and return.
            DataSet before = admin.LoadSystemSetup();
            DataRow flags = before.Tables[0].Rows[0];
            string stamp = before.Tables[7].Rows[0][0].ToString();
            try
            {
                // Argument order differs between these savers: some take the description first and
                // others the code. Each test value is checked below against the row it lands in.
                admin.SaveReasonability("Test reason", "15", "sysadmin");
                admin.SaveProducts("150", "Test product", "TP", "True", "sysadmin");
                admin.SaveProductsRestCode("15", "Test restriction", "sysadmin");
                admin.SaveQuantityRestrictions("Test quantity", "15", "sysadmin");
                admin.SaveChipKeyLowerOdom("15", "Test lower", "sysadmin");
                admin.SaveChipKeyUpperOdom("Test upper", "15", "sysadmin");
                admin.SaveCardStatus("Test status", "15", "sysadmin");
                admin.SaveCardType("Test card type", "65", "sysadmin");
                // Each save takes the current stamp and returns the next one, so the odometer save
                // is given the stamp the general save returned.
                stamp = admin.SaveGeneralSetup(true, false, true, false, "sysadmin", stamp, true);
                stamp = admin.SaveOdometerTracking(true, false, true, false, "sysadmin", stamp);

                DataSet ds = admin.LoadSystemSetup();
                Assert.Equal(stamp, ds.Tables[7].Rows[0][0].ToString());
                // Reasonability, quantity, restriction and status code 15 are read at row 15,
                // while chip-key code 15 is at row 14, product 150 at row 149 and card type 65 at
                // row 64.
                Assert.Equal("Test reason", ds.Tables[2].Rows[15]["Description"]);
                Assert.Equal(150, ds.Tables[3].Rows.Count);
                Assert.Equal("TP", ds.Tables[3].Rows[149]["Short"]);
                Assert.True(Convert.ToBoolean(ds.Tables[3].Rows[149]["AffectsMPG"]));
                Assert.Equal("Test quantity", ds.Tables[4].Rows[15]["Description"]);
                Assert.Equal("Test restriction", ds.Tables[5].Rows[15]["Description"]);
                // Tables 6, 11 and 12 are checked only by their fixed row counts: 21, 10 and 5.
                Assert.Equal(21, ds.Tables[6].Rows.Count);
                Assert.Equal("Test lower", ds.Tables[8].Rows[14]["Description"]);
                Assert.Equal("Test upper", ds.Tables[9].Rows[14]["Description"]);
                Assert.Equal("Test status", ds.Tables[10].Rows[15]["Description"]);
                Assert.Equal(10, ds.Tables[11].Rows.Count);
                Assert.Equal(5, ds.Tables[12].Rows.Count);
                Assert.Equal("Test card type", ds.Tables[13].Rows[64]["cardtype"]);
                DataRow saved = ds.Tables[0].Rows[0];
                Assert.True(Convert.ToBoolean(saved["UOM"]));
                Assert.False(Convert.ToBoolean(saved["Distance"]));
                Assert.True(Convert.ToBoolean(saved["RWChipKey"]));
                Assert.True(Convert.ToBoolean(saved["BadOd_SingleDigit"]));
            }
            finally
            {
                // The saved test entries are blanked with empty descriptions. The card type row is
                // deleted by SQL, and the flags go back to their snapshot values under the latest
                // stamp.
                admin.SaveReasonability("", "15", "sysadmin");
                admin.SaveProducts("150", "", "", "", "sysadmin");
                admin.SaveProductsRestCode("15", "", "sysadmin");
                admin.SaveQuantityRestrictions("", "15", "sysadmin");
                admin.SaveChipKeyLowerOdom("15", "", "sysadmin");
                admin.SaveChipKeyUpperOdom("", "15", "sysadmin");
                admin.SaveCardStatus("", "15", "sysadmin");
                Sql("DELETE FROM CardType WHERE Priority = 65 AND Description = 'Test card type'");
                admin.SaveGeneralSetup(Convert.ToBoolean(flags["UOM"]), Convert.ToBoolean(flags["Distance"]), Convert.ToBoolean(flags["AutoPin"]),
                    Convert.ToBoolean(flags["Prod150"]), "sysadmin", stamp, Convert.ToBoolean(flags["RWChipKey"]));
                admin.SaveOdometerTracking(Convert.ToBoolean(flags["BadOd_SingleDigit"]), Convert.ToBoolean(flags["BadOd_SameSeq"]),
                    Convert.ToBoolean(flags["BadOd_Incremental"]), Convert.ToBoolean(flags["BadOd_EstMPG"]), "sysadmin", stamp);
            }
        }

        [Fact]
        public void ReasonabilityDescriptionWithACommaIsSavedWhole()
        {
            conn.Value.ToString();
            // Keeps rows 14 and 15 so the finally block can write them back.
            DataTable before = new Admin().LoadSystemSetup().Tables[2];
            sysSettingsDetailsViewModelcs page = new sysSettingsDetailsViewModelcs();
            // Opens the reasonability option on the page. The save then reads the option from the
            // static Publicvalues.OptionType, so that is set before SaveSysSettingsCommand runs.
            page.SysReasonabilityCommand.Execute(null);
            PhoenixSQL.Data.Publicvalues.OptionType = "Reasonability";
            // The comma in this description must not split it, since multi-row saves separate
            // codes with commas.
            page.SysSettingsModel.SysResonDescription14 = "Slow, low";
            page.SysSettingsModel.SysResonDescription15 = "Test after";
            try
            {
                page.SaveSysSettingsCommand.Execute(null);
                DataTable reasons = new Admin().LoadSystemSetup().Tables[2];
                Assert.Equal("Slow, low", reasons.Rows[14]["Description"]);
                Assert.Equal("Test after", reasons.Rows[15]["Description"]);
            }
            finally
            {
                // Restores both rows in one call: the descriptions are joined with "|" and the
                // codes with ",".
                new Admin().SaveReasonability(before.Rows[14]["Description"] + "|" + before.Rows[15]["Description"], "14,15", "sysadmin");
            }
        }

        [Fact]
        public void SavedMessagePromptIsKeptWhereTheSettingsPageLoadsIt()
        {
            conn.Value.ToString();
            // A message prompt as the page sends it: "13" + its ID, then description, type, length.
            string key = "1305";
            try
            {
                // Saved, then saved again with the ID the page reloads from characters 3-4 of the key.
                for (int save = 0; save < 2; save++)
                {
                    // Each AddSystemData call adds one value for the key: a flag, the description,
                    // the type and the length. RunProcedure sends them together.
                    DataAccess.Procedure = "UPDATESYSTEMSETTINGS";
                    DataAccess.AddSystemData(key, true);
                    DataAccess.AddSystemData(key, "Trailer");
                    DataAccess.AddSystemData(key, "N");
                    DataAccess.AddSystemData(key, "6");
                    DataAccess.RunProcedure();
                    // The page's load reads a prompt's length from character 2 and its row from 3-4.
                    DataAccess.Query = "SELECT * FROM SYSTEMCODES WHERE SYSTEMCODEKEYID LIKE '13%'";
                    DataAccess.LoadRecord();
                    // The length is stored inside the key: "13" + "6" + "05" gives "13605".
                    Assert.Equal("13605", DataAccess.GetFieldData("SYSTEMCODEKEYID").ToString());
                    Assert.Equal("Trailer", DataAccess.GetFieldData("SYSTEMCODEDESCRIP").ToString());
                    Assert.Equal("N", DataAccess.GetFieldData("SYSTEMCODESNAME").ToString());
                    // Characters 3-4 of "13605" are "05", so the reload rebuilds "1305" and the
                    // second pass saves under the same key.
                    key = "13" + DataAccess.GetFieldData("SYSTEMCODEKEYID").ToString().Substring(3, 2);
                    DataAccess.LoadRecord();
                    // A second read is expected to find no further row and report
                    // ConnectionBroken, which shows the query matched one row.
                    Assert.True(DataAccess.ConnectionBroken);
                }
            }
            finally
            {
                // Removes every message prompt row, including any this test left.
                Sql("DELETE FROM SYSTEMCODES WHERE SYSTEMCODEKEYID LIKE '13%'");
            }
        }

        [Fact]
        public void AuditTrailIsReadAndClearedForTheDatesPicked()
        {
            conn.Value.ToString();
            // The row is dated 3 February 2001 at 10:00, and its record contains a comma, matched
            // by the Select below.
            Sql("INSERT INTO AuditTrail (data, Action, loginname, date_time, record) VALUES (@data, 'Admin - Address Book - Edit', 'sysadmin', @when, 'Test, Audit')",
                new SqlParameter("@data", "<AddressBook><FirstName>Audit</FirstName></AddressBook>"), new SqlParameter("@when", new DateTime(2001, 2, 3, 10, 0, 0)));
            int total;
            // Reads up to 100000 rows newest first; Single requires exactly one test row.
            DataRow row = new Site().GetAuditrail(0, 100000, out total, "Desc", "Date_Time").Tables[0].Select("record = 'Test, Audit'").Single();
            Assert.Equal("Admin - Address Book - Edit", row["Action"]);
            Assert.Equal("<AddressBook><FirstName>Audit</FirstName></AddressBook>", row["data"]);

            // The screen sends the pickers' short dates with the day's first and last second.
            new Admin().ClearAudiTrailEvents("2/3/2001 00:00:00", "2/3/2001 23:59:59");
            // The day's range 00:00:00 to 23:59:59 covers the 10:00 entry, so clearing that day
            // removes it.
            Assert.Empty(new Site().GetAuditrail(0, 100000, out total, "Desc", "Date_Time").Tables[0].Select("record = 'Test, Audit'"));
        }

        [Fact]
        public void SystemErrorLogIsBrowsedWithItsErrorNames()
        {
            conn.Value.ToString();
            Sql("INSERT INTO ErrorLog (UserName, Module, Exception, ID, Name, Description) VALUES ('sysadmin', 'Test Module', 'Test exception', 109, 'SEerr109', 'Timeout expired')");
            try
            {
                int total;
                // All rows fit within 100000, so the total reported must equal the rows returned.
                DataTable log = new Admin().GetDataSource(0, 100000, out total, "UserName", "Asc").Tables[0];
                DataRow error = log.Select("Module = 'Test Module'").Single();
                Assert.Equal("Test exception", error["Exception"]);
                Assert.Equal("SEerr109", error["Name"]);
                Assert.Equal(log.Rows.Count, total);
            }
            finally
            {
                Sql("DELETE FROM ErrorLog WHERE Module = 'Test Module'");
            }
        }

        /// <summary>The text of the mail's attachment (base64 encoded).</summary>
        static string Attachment(string sMail)
        {
            // Normalises CRLF, splits the mail into blank-line-separated blocks, and finds the
            // block whose headers mark an attachment. The block after it is read up to the next
            // MIME boundary line and base64-decoded as UTF-8.
            string[] parts = sMail.Replace("\r\n", "\n").Split(new[] { "\n\n" }, StringSplitOptions.None);
            int i = Array.FindIndex(parts, p => p.ToLowerInvariant().Contains("content-disposition: attachment"));
            return System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(parts[i + 1].Split(new[] { "\n--" }, StringSplitOptions.None)[0]));
        }

        [Fact]
        public void SystemErrorLogMailsTheSelectedErrorsToEachAddress()
        {
            conn.Value.ToString();
            // The mail goes out over port 25, the port the application sets.
            using (Engine.Tests.Simulator sink = Engine.Tests.Simulator.Smtp(25))
            {
                // Two errors in different modules, so the tests can tick one and leave the other
                // out.
                Sql("INSERT INTO ErrorLog (UserName, Module, Exception, ID, Name, Description) VALUES ('sysadmin', 'Mail Module', 'Mail exception', 109, 'SEerr109', 'Timeout expired'), " +
                    "('sysadmin', 'Other Module', 'Other exception', 109, 'SEerr109', 'Timeout expired')");
                try
                {
                    // Ticks the errors of the named modules, in turn, on a newly opened screen, and mails them.
                    Func<string, string[], systemErrorDetailViewModel> send = (to, modules) =>
                    {
                        // Each send uses a new screen, so ticks from an earlier send do not carry
                        // over.
                        systemErrorDetailViewModel page = new systemErrorDetailViewModel();
                        // The view check is replaced so the send runs without a window.
                        page.ValidateView = () => true;
                        foreach (string module in modules)
                            page.SelectedSysErrorDataCollection = page.SysErrorDataCollection.Single(e => e.ErrorModule == module);
                        page.SystemErrorDetailModel.To = to;
                        page.SystemErrorDetailModel.Subject = "Errors";
                        page.SystemErrorDetailModel.Content = "The selected errors.";
                        // Under Mono without a display the message box that ends a send cannot open and throws.
                        Exception shown = Record.Exception(() => page.SendMailCommand.Execute(null));
                        // Either no exception or the message box's TypeInitializationException
                        // counts as a completed send.
                        Assert.True(shown == null || shown is TypeInitializationException);
                        return page;
                    };
                    // An error ticked and unticked again is left out.
                    send("ops@example.com; audit@example.com", new[] { "Mail Module", "Other Module", "Other Module" });
                    // Each address gets its own mail, so the second address's arrival is awaited
                    // before the first is read.
                    Assert.True(sink.WaitForState(m => m.Contains("To: audit@example.com"), 10));
                    // Exactly one mail went to ops, sent from serviceengine@localhost.
                    string sMail = sink.State.Single(m => m.Contains("To: ops@example.com") && m.Contains("From: serviceengine@localhost"));
                    Assert.Contains("Mail exception", Attachment(sMail));
                    Assert.DoesNotContain("Other exception", Attachment(sMail));

                    // The screen opened again mails only what is ticked on it.
                    send("again@example.com", new[] { "Other Module" });
                    Assert.True(sink.WaitForState(m => m.Contains("To: again@example.com"), 10));
                    Assert.DoesNotContain("Mail exception", Attachment(sink.State.Single(m => m.Contains("To: again@example.com"))));

                    // With the mail server gone the send fails, and the button is enabled again for another try.
                    sink.Dispose();
                    // The failed send must leave ISMailEnabled true.
                    Assert.True(send("later@example.com", new[] { "Mail Module" }).SystemErrorDetailModel.ISMailEnabled);
                }
                finally
                {
                    // Removes both test errors whatever the outcome.
                    Sql("DELETE FROM ErrorLog WHERE Module IN ('Mail Module', 'Other Module')");
                }
            }
        }

        [Fact]
        public void ConfigToolWritesTheEnginesTimeoutsMailAndDatabase()
        {
            // A folder of its own per run, so the copies below do not collide.
            string dir = Path.Combine(Path.GetTempPath(), "cfgtool" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // The tool edits copies of the two shipped App.config files in the temporary folder.
            string root = Database.Tests.Db.RepoRoot();
            string app = Path.Combine(dir, "PhoenixSQL.exe.config");
            string engine = Path.Combine(dir, "TimerService.exe.config");
            File.Copy(Path.Combine(root, "006_PhoenixSQL", "src", "PhoenixSQL", "App.config"), app);
            File.Copy(Path.Combine(root, "005_ServiceEngine", "src", "TimerService", "App.config"), engine);
            try
            {
                // The application finds the engine's config by its ServiceEngineConfig setting, from its own folder.
                ConfigFileSettings shipped = new ConfigFileSettings(app);
                shipped.Load();
                string appDir = Path.Combine(root, "006_PhoenixSQL", "src", "PhoenixSQL", "bin", "Debug", "net48");
                // ServiceEngineConfig is resolved from the application's build folder
                // bin/Debug/net48, and the engine config it reaches carries HOST 127.0.0.1.
                Assert.Equal("127.0.0.1", new ConfigToolDetailsViewModel(app, Path.Combine(appDir, shipped["ServiceEngineConfig"])).EngineSettings["HOST"]);

                ConfigToolDetailsViewModel tool = new ConfigToolDetailsViewModel(app, engine);
                Assert.Equal("1000", tool.EngineSettings["T1000"]);
                tool.EngineSettings["T1000"] = "1500";
                tool.EngineSettings["UpdateCard"] = "250";
                tool.EngineSettings["TO"] = "ops@example.com";
                tool.AppSettings["HOST"] = "127.0.0.1";
                tool.Login = "operator";
                // SaveData writes both dictionaries and the login back to the two files; the
                // rereading tool below checks each value.
                tool.SaveData();

                ConfigToolDetailsViewModel reread = new ConfigToolDetailsViewModel(app, engine);
                Assert.Equal("1500", reread.EngineSettings["T1000"]);
                Assert.Equal("250", reread.EngineSettings["UpdateCard"]);
                Assert.Equal("ops@example.com", reread.EngineSettings["TO"]);
                Assert.Equal("127.0.0.1", reread.AppSettings["HOST"]);
                Assert.Equal("operator", reread.Login);
                // The login is also written as the user ID inside the encrypted ConnectionString.
                Assert.Equal("operator", new SqlConnectionStringBuilder(TimeService.Security.Decrypt(reread.AppSettings["ConnectionString"])).UserID);
            }
            finally
            {
                // Deletes the folder and both copies.
                Directory.Delete(dir, true);
            }
        }
    }
}
