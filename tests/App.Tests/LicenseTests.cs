/*
 * Checks DemoTime.IsOver against a fixed clock, reading the unit and amount of time left from the
 * shared Publicvalues fields it sets. It also checks that Admin serves the activation form's
 * security questions from the suite database.
 */
using System;
using PhoenixNextGen.PhoenixCore;
using PhoenixSQL.Data;
using PhoenixSQL.Model;
using Xunit;

namespace App.Tests
{
    /// <summary>The licence gate at start-up and the licence activation form's rules and lists.</summary>
    public class LicenseTests
    {
        /// <summary>
        /// A fixed clock keeps the trial arithmetic repeatable. The start strings are
        /// month/day/year, which the expected results fit.
        /// </summary>
        static readonly DateTime Now = new DateTime(2024, 3, 10, 12, 0, 0);

        [Fact]
        public void DemoIsOverOnceItsTrialDaysHavePassed()
        {
            // A start 38 days before Now with 30 trial days is over by 8 days and reports 0 mins.
            Assert.True(DemoTime.IsOver("02/01/2024 12:00:00", "30", Now));
            Assert.Equal("mins", Publicvalues.Demotime);
            Assert.Equal("0", Publicvalues.TimeRemaining);
        }

        [Theory]
        [InlineData("03/01/2024 08:00:00", "30", "days", "20")]
        [InlineData("02/09/2024 15:00:00", "30", "hours", "3")]
        public void RunningDemoReportsTheTimeLeft(string start, string trailDays, string unit, string left)
        {
            // In the first case 9 days 4 hours of 30 are used, which leaves 20 days 20 hours,
            // reported as 20 days. In the second, 29 days 21 hours are used (February has 29 days
            // that year), which leaves 3 hours.
            Assert.False(DemoTime.IsOver(start, trailDays, Now));
            Assert.Equal(unit, Publicvalues.Demotime);
            Assert.Equal(left, Publicvalues.TimeRemaining);
        }

        [Theory]
        [InlineData("", "30")]
        [InlineData("03/01/2024 08:00:00", "")]
        [InlineData("12/31/2030 00:00:00", "30")]
        public void UnreadableOrFutureTrialStartLeavesNoDemoTime(string start, string trailDays)
        {
            // An empty start, an empty trial length and a start later than Now each count as over.
            Assert.True(DemoTime.IsOver(start, trailDays, Now));
        }

        [Fact]
        public void SecurityQuestionsComeFromTheDatabase()
        {
            // Writes the suite connection setting before Admin reads from the database.
            AppConfig.UseSuiteDatabase();
            System.Data.DataTable questions = new Admin().GetSecurityQuestions().Tables[0];
            Assert.NotEmpty(questions.Rows);
            Assert.Equal(1, Convert.ToInt32(questions.Rows[0]["ID"]));
            Assert.False(string.IsNullOrEmpty(questions.Rows[0]["Question"].ToString()));
        }
    }
}
