/*
 * These tests drive the account methods of Cards against the suite database and judge each step by
 * its string return code and by rereading the row. Each test makes accounts with fresh numbers, so
 * runs do not collide. "1" means an insert or delete succeeded and "2" an update. "-1" refuses an
 * insert whose number belongs to a deleted account, and "-777" refuses a stale edit or delete, or
 * a second restore. Every test reads conn.Value first so the configuration switch runs before
 * Cards is used.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using PhoenixNextGen.CommonServices;
using PhoenixNextGen.PhoenixCore;
using Xunit;

namespace App.Tests
{
    /// <summary>
    /// The Accounts pages: Account Info (add, edit, delete, search) and Deleted Accounts (restore),
    /// through PhoenixCore as accountDetailsViewModel calls it.
    /// </summary>
    public class AccountsTests
    {
        /// <summary>
        /// Lazy, so the suite database is selected once, on first read of Value. The tests discard
        /// the decrypted string and read Value only to force this setup.
        /// </summary>
        static readonly Lazy<string> conn = new Lazy<string>(() =>
        {
            AppConfig.UseSuiteDatabase();
            return CommonBL.Decrypt(ConfigurationManager.AppSettings["ConnectionString"]);
        });

        /// <summary>The fields accountDetailsViewModel.SaveAccountExecuted sends, in its order.</summary>
        internal static string[] Account(string mode, string acctNum, string name, string timeStamp)
        {
            // The array is positional: entry 0 picks Insert or Update, entry 1 is the account
            // number, entry 3 the name, and entry 20 ("1500") is read back as MonthAlloc. The last
            // entry is the TimeStamp the edit is based on; "0" is passed for inserts.
            return new[] { mode, acctNum, "", name, "SHORT", "V", "Pat Doe", "1 Main St", "", "", "", "12345", "555-0100", "", "", "",
                "2024-03-01 00:00:00", "", "", "50", "1500", "", "", "", "", "", "note", "", "", "", "", "", "", "", "sysadmin", timeStamp };
        }

        static DataRow Details(string acctNum)
        {
            // SingleOrDefault returns null once the account is gone, which the delete checks rely
            // on, and throws if the number matches more than one row.
            return new Cards().GetAccountDetails(acctNum).Tables[0].Rows.Cast<DataRow>().SingleOrDefault();
        }

        [Fact]
        public void AccountIsAddedFoundEditedAndDeleted()
        {
            conn.Value.ToString();
            Cards cards = new Cards();
            // One letter plus 8 hex digits from a new GUID gives a number unlikely to match rows
            // left by earlier runs.
            string acct = "A" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Assert.Equal("1", cards.SaveAccount(Account("Insert", acct, "Acme Haulage", "0")));

            int total;
            DataTable found = cards.GetAccountInfo(0, 50, out total, "Account ID", acct, "AcctNum", "Asc", "1").Tables[0];
            Assert.Equal(1, total);
            Assert.Equal("Acme Haulage", found.Rows[0]["AcctName"].ToString());
            // A name search matches on part of the name, so other accounts may come back; Select
            // narrows the result to this one.
            Assert.Single(cards.GetAccountInfo(0, 50, out total, "Name", "Acme Haul", "AcctNum", "Asc", "1").Tables[0].Select("AcctNum = '" + acct + "'"));

            // An update must carry the TimeStamp read just before it; without it the save is
            // refused.
            string[] edit = Account("Update", acct, "Acme Freight", Details(acct)["TimeStamp"].ToString());
            Assert.Equal("2", cards.SaveAccount(edit));
            Assert.Equal("Acme Freight", Details(acct)["AcctName"].ToString());
            Assert.Equal(1500m, Convert.ToDecimal(Details(acct)["MonthAlloc"]));

            Assert.Equal("1", cards.DeleteAccount(acct, "sysadmin", "", Details(acct)["TimeStamp"].ToString()));
            Assert.Null(Details(acct));
            Assert.Equal(0, cards.GetAccountInfo(0, 50, out total, "Account ID", acct, "AcctNum", "Asc", "1").Tables[0].Rows.Count);
        }

        [Fact]
        public void DeletedAccountIsRestored()
        {
            conn.Value.ToString();
            Cards cards = new Cards();
            string acct = "R" + Guid.NewGuid().ToString("N").Substring(0, 8);
            cards.SaveAccount(Account("Insert", acct, "Restore Me", "0"));
            cards.DeleteAccount(acct, "sysadmin", "", Details(acct)["TimeStamp"].ToString());

            int total;
            // The page size of 500 leaves room for other deleted accounts, and Select picks this
            // one out.
            DataRow deleted = cards.GetDeletedAccounts(0, 500, out total, "DeletedOn", "Desc").Tables[0].Select("AcctNum = '" + acct + "'").Single();
            Assert.Equal("Cards deleted", deleted["DelType"].ToString());
            // A deleted account still holds its number, so a new insert with it returns "-1".
            Assert.Equal("-1", cards.SaveAccount(Account("Insert", acct, "Same Number", "0")));

            Assert.Equal("1", cards.RestoreAccount(acct, "sysadmin"));
            Assert.Equal("Restore Me", Details(acct)["AcctName"].ToString());
            Assert.Empty(cards.GetDeletedAccounts(0, 500, out total, "DeletedOn", "Desc").Tables[0].Select("AcctNum = '" + acct + "'"));
            // The account is no longer deleted, so a second restore returns "-777".
            Assert.Equal("-777", cards.RestoreAccount(acct, "sysadmin"));
        }

        [Fact]
        public void EditFromAStaleReadIsRefused()
        {
            conn.Value.ToString();
            Cards cards = new Cards();
            string acct = "S" + Guid.NewGuid().ToString("N").Substring(0, 8);
            cards.SaveAccount(Account("Insert", acct, "First", "0"));
            string read = Details(acct)["TimeStamp"].ToString();
            Assert.Equal("2", cards.SaveAccount(Account("Update", acct, "Second", read)));

            // The update above changed TimeStamp, so read is now stale: both the update and the
            // delete return "-777" and the name stays "Second".
            Assert.Equal("-777", cards.SaveAccount(Account("Update", acct, "Third", read)));
            Assert.Equal("-777", cards.DeleteAccount(acct, "sysadmin", "", read));
            Assert.Equal("Second", Details(acct)["AcctName"].ToString());
        }

        [Fact]
        public void DeletingAnAccountMovesItsCardsWhenAskedElseDeletesThem()
        {
            conn.Value.ToString();
            Cards cards = new Cards();
            string from = "F" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string to = "T" + Guid.NewGuid().ToString("N").Substring(0, 8);
            cards.SaveAccount(Account("Insert", from, "From", "0"));
            cards.SaveAccount(Account("Insert", to, "To", "0"));
            string moved = CardsTests.NewCardNumber();
            Assert.Equal("1", cards.SaveCard(CardsTests.Card("Insert", moved, from, "D", "0")));

            // A third argument that names another account moves the cards there before the delete.
            Assert.Equal("1", cards.DeleteAccount(from, "sysadmin", to, Details(from)["TimeStamp"].ToString()));
            Assert.Equal(to, cards.GetCardDetails(moved).Tables[0].Rows[0]["AcctNum"].ToString());

            // With an empty target the account's cards are deleted along with it, so the card
            // lookup returns no rows.
            Assert.Equal("1", cards.DeleteAccount(to, "sysadmin", "", Details(to)["TimeStamp"].ToString()));
            Assert.Empty(cards.GetCardDetails(moved).Tables[0].Rows);
        }
    }
}
