/*
 * Saves sections of the system settings screen by reading values from SysSettingsModel and handing
 * them to objClsAdmin, always with the fixed user name "sysadmin". The odometer, general setup and
 * FSC saves send the current SysSettingsTimeStamp and then replace it with the string the call
 * returns, so each later save sends the value left by the one before it. The message prompt save
 * sends no timestamp and leaves it unchanged, and the polling save does nothing. The class also
 * raises PropertyChanged and keeps a set of static status flags.
 */
using PhoenixNextGen.PhoenixCore;
using PhoenixSQL.Model;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace PhoenixSQL.ViewModel
{
    partial class sysSettingsDetailsViewModelcs : INotifyPropertyChanged
    {
        #region Properties
        /// <summary>
        /// These flags are static, so one set of values is shared by every instance of this view
        /// model. They start as: options not initialized, details counted as saved, no validation
        /// failure and not canceled.
        /// </summary>
        public static bool isInitilizeOptions = false, isOptionDetailsSaved = true, isOptionValidationFailed = false, isCanceled = false;
        public event PropertyChangedEventHandler PropertyChanged;
        protected void InvokePropertyChanged(String propertyName)
        {
            // With no subscribers the event field is null, so the check makes raising a change a
            // no-op instead of a NullReferenceException.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
        #region Crud
        //Save Message Setup
        private void SaveMessagePrompts()
        {

            string sysMsgPromptID = "";
            string sysMsgPromptDescription = "";
            string sysMsgPromptType = "";
            string sysMsgPromptLength = "";

            // Joins the 21 ID slots, 0 through 20, into one comma-separated string with 20 commas.
            // A null or empty slot adds nothing between its commas, so "A", null and "C" give
            // "A,,C", and each slot keeps its position.
            sysMsgPromptID = SysSettingsModel.SysMsgPromptID0 + "," + SysSettingsModel.SysMsgPromptID1 + "," + SysSettingsModel.SysMsgPromptID2 + "," + SysSettingsModel.SysMsgPromptID3 + "," + SysSettingsModel.SysMsgPromptID4 + "," + SysSettingsModel.SysMsgPromptID5 + "," + SysSettingsModel.SysMsgPromptID6 + "," + SysSettingsModel.SysMsgPromptID7 + "," + SysSettingsModel.SysMsgPromptID8 + "," + SysSettingsModel.SysMsgPromptID9 + "," + SysSettingsModel.SysMsgPromptID10 + "," + SysSettingsModel.SysMsgPromptID11 + "," + SysSettingsModel.SysMsgPromptID12 + "," + SysSettingsModel.SysMsgPromptID13 + "," + SysSettingsModel.SysMsgPromptID14 + "," + SysSettingsModel.SysMsgPromptID15 + "," + SysSettingsModel.SysMsgPromptID16 + "," + SysSettingsModel.SysMsgPromptID17 + "," + SysSettingsModel.SysMsgPromptID18 + "," + SysSettingsModel.SysMsgPromptID19 + "," + SysSettingsModel.SysMsgPromptID20;
            sysMsgPromptDescription = SysSettingsModel.SysMsgPromptDescription0 + "," + SysSettingsModel.SysMsgPromptDescription1 + "," + SysSettingsModel.SysMsgPromptDescription2 + "," + SysSettingsModel.SysMsgPromptDescription3 + "," + SysSettingsModel.SysMsgPromptDescription4 + "," + SysSettingsModel.SysMsgPromptDescription5 + "," + SysSettingsModel.SysMsgPromptDescription6 + "," + SysSettingsModel.SysMsgPromptDescription7 + "," + SysSettingsModel.SysMsgPromptDescription8 + "," + SysSettingsModel.SysMsgPromptDescription9 + "," + SysSettingsModel.SysMsgPromptDescription10 + "," + SysSettingsModel.SysMsgPromptDescription11 + "," + SysSettingsModel.SysMsgPromptDescription12 + "," + SysSettingsModel.SysMsgPromptDescription13 + "," + SysSettingsModel.SysMsgPromptDescription14 + "," + SysSettingsModel.SysMsgPromptDescription15 + "," + SysSettingsModel.SysMsgPromptDescription16 + "," + SysSettingsModel.SysMsgPromptDescription17 + "," + SysSettingsModel.SysMsgPromptDescription18 + "," + SysSettingsModel.SysMsgPromptDescription19 + "," + SysSettingsModel.SysMsgPromptDescription20;
            // Types and lengths are joined in the same slot order as IDs and descriptions, so the
            // nth entry of each of the four lists describes the same prompt.
            sysMsgPromptType = SysSettingsModel.SysMsgPromptType0 + "," + SysSettingsModel.SysMsgPromptType1 + "," + SysSettingsModel.SysMsgPromptType2 + "," + SysSettingsModel.SysMsgPromptType3 + "," + SysSettingsModel.SysMsgPromptType4 + "," + SysSettingsModel.SysMsgPromptType5 + "," + SysSettingsModel.SysMsgPromptType6 + "," + SysSettingsModel.SysMsgPromptType7 + "," + SysSettingsModel.SysMsgPromptType8 + "," + SysSettingsModel.SysMsgPromptType9 + "," + SysSettingsModel.SysMsgPromptType10 + "," + SysSettingsModel.SysMsgPromptType11 + "," + SysSettingsModel.SysMsgPromptType12 + "," + SysSettingsModel.SysMsgPromptType13 + "," + SysSettingsModel.SysMsgPromptType14 + "," + SysSettingsModel.SysMsgPromptType15 + "," + SysSettingsModel.SysMsgPromptType16 + "," + SysSettingsModel.SysMsgPromptType17 + "," + SysSettingsModel.SysMsgPromptType18 + "," + SysSettingsModel.SysMsgPromptType19 + "," + SysSettingsModel.SysMsgPromptType20;
            sysMsgPromptLength = SysSettingsModel.SysMsgPromptLength0 + "," + SysSettingsModel.SysMsgPromptLength1 + "," + SysSettingsModel.SysMsgPromptLength2 + "," + SysSettingsModel.SysMsgPromptLength3 + "," + SysSettingsModel.SysMsgPromptLength4 + "," + SysSettingsModel.SysMsgPromptLength5 + "," + SysSettingsModel.SysMsgPromptLength6 + "," + SysSettingsModel.SysMsgPromptLength7 + "," + SysSettingsModel.SysMsgPromptLength8 + "," + SysSettingsModel.SysMsgPromptLength9 + "," + SysSettingsModel.SysMsgPromptLength10 + "," + SysSettingsModel.SysMsgPromptLength11 + "," + SysSettingsModel.SysMsgPromptLength12 + "," + SysSettingsModel.SysMsgPromptLength13 + "," + SysSettingsModel.SysMsgPromptLength14 + "," + SysSettingsModel.SysMsgPromptLength15 + "," + SysSettingsModel.SysMsgPromptLength16 + "," + SysSettingsModel.SysMsgPromptLength17 + "," + SysSettingsModel.SysMsgPromptLength18 + "," + SysSettingsModel.SysMsgPromptLength19 + "," + SysSettingsModel.SysMsgPromptLength20;
            // The four aligned lists go in one call. Its return value is ignored, and
            // SysSettingsTimeStamp is neither sent nor updated here.
            objClsAdmin.SaveMessage(sysMsgPromptID, sysMsgPromptDescription, sysMsgPromptType, sysMsgPromptLength, "sysadmin");
        }

        //Save Odometer Tracking
        private void SaveOdometerTracking()
        {
            // Sends the four odometer flags with the timestamp the model holds now.
            string odom = objClsAdmin.SaveOdometerTracking(SysSettingsModel.IsSysOdomSglEntries, SysSettingsModel.IsSysOdomSameDigits, SysSettingsModel.IsSysOdomSeqEntries, SysSettingsModel.IsSysOdomNotDefndRange, "sysadmin", SysSettingsModel.SysSettingsTimeStamp.ToString());
            // The returned string becomes the new timestamp, which the next save sends.
            SysSettingsModel.SysSettingsTimeStamp = odom;
        }

        //Save Polling Setup
        private void SavePollingSetup()
        {

        }

        //Save General Setup
        private void SaveGeneralSetup()
        {
            // Same pattern as the odometer save, with IsRWChipkey passed after the user name and
            // timestamp.
            string setup = objClsAdmin.SaveGeneralSetup(SysSettingsModel.IsSysGnrlstpGallons, SysSettingsModel.IsSysGnrlstpMiles, SysSettingsModel.IsSysGnrlstpAutoPin, SysSettingsModel.IsSysGnrlstpMoreProducts, "sysadmin", SysSettingsModel.SysSettingsTimeStamp.ToString(), SysSettingsModel.IsRWChipkey);
            // Stores the returned string as the timestamp for the next save.
            SysSettingsModel.SysSettingsTimeStamp = setup;
        }

        //Save FSC Account Cards
        private void SaveFSCUsesAccountCards()
        {
            string iIsSysFSCActCards = string.Empty;
            // Anything other than exactly true, including false, becomes "0".
            if (SysSettingsModel.IsSysFSCActCards == true)
            {
                iIsSysFSCActCards = "1";
            }
            else
            {
                iIsSysFSCActCards = "0";
            }
            // Only the account card flag is turned into "1"/"0"; IsSysFSCAutoCrdUpdate is passed
            // as it is.
            string Fsc = objClsAdmin.SaveFSCUsesAccountCards(iIsSysFSCActCards, "sysadmin", SysSettingsModel.SysSettingsTimeStamp.ToString(), SysSettingsModel.IsSysFSCAutoCrdUpdate);
            // Stores the returned string as the new timestamp, as the other saves do.
            SysSettingsModel.SysSettingsTimeStamp = Fsc;
        }
        #endregion
    }
}
