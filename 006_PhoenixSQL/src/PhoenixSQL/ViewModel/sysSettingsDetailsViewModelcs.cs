/*
 * Backs a settings screen whose sections are picked and saved through WPF commands. Each section
 * command sets one visibility flag on the shared SysSettingsModel and records a label in
 * currentActiveFeature. The save command does not read that label: it switches on
 * Publicvalues.OptionType, runs the matching Save routine and shows a confirmation box, checking
 * the message-prompt fields before saving that section. The delete command and the constructor
 * both reload the model through BindData while isCanceled is held true. Every entry point catches
 * its own exceptions and logs them through ExceptionLogging rather than passing them to the
 * caller.
 */
using PhoenixSQL.Commands;
using PhoenixSQL.Data;
using PhoenixSQL.Model;
using System;
using System.Windows;
using System.Windows.Input;

namespace PhoenixSQL.ViewModel
{
    partial class sysSettingsDetailsViewModelcs : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Created once for each view model instance, as part of construction and before the
        /// constructor body runs.
        /// </summary>
        PhoenixNextGen.PhoenixCore.Admin objClsAdmin = new PhoenixNextGen.PhoenixCore.Admin();
        /// <summary>
        /// Backing field for SysSettingsModel; it stays null until the constructor assigns a new
        /// model, so anything that reads the model before then gets null.
        /// </summary>
        private SysSettingsModel sysSettings_Data;
        /// <summary>
        /// Each command field stays null until its property is first read, then holds the single
        /// instance that every later read returns.
        /// </summary>
        private DelegateCommand saveSysSettingsCommand;
        private DelegateCommand deleteSysSettingsCommand;
        private DelegateCommand sysPwdRequirementsCommand, sysFSControlerCommand, sysGnrlSetupCommand, sysBadOdomtrackCommand, sysUsrStringsCommand,
            sysReasonabilityCommand, sysProductsCommand, sysProdtRestrictionCommand, sysQtyRestrictionCommand,
            sysMsgPromptsCommand, sysCpkyOdoLwrLimitCommand, sysCpkyOdoUpperLimitCommand, sysCpkyDailyLimitCommand,
            sysCpkyMethodCommand, sysCardStatusCommand, sysCardTypesCommand;
        /// <summary>
        /// Holds the text of the most recent save confirmation; it is overwritten just before each
        /// confirmation box is shown.
        /// </summary>
        string AlertMessage = string.Empty;
        int MPGCalculationType;
        bool is150Products = false;
        /// <summary>
        /// Set by each section command to a fixed label, and most labels match a case string in the
        /// save switch. Save still dispatches on Publicvalues.OptionType, so setting this field
        /// alone does not choose what gets saved.
        /// </summary>
        public string currentActiveFeature = string.Empty;

        /// <summary>
        /// The order matters: the model must exist before BindData runs, and IsRWChipkey is set
        /// after BindData so the load cannot override it.
        /// </summary>
        public sysSettingsDetailsViewModelcs()
        {
            try
            {
                // Raised before any loading so the whole construction sequence runs with this flag
                // already true.
                isInitilizeOptions = true;
                SysSettingsModel = new SysSettingsModel();
                // isCanceled is true only for the duration of BindData; if BindData throws, the
                // reset on the next line is skipped and the flag stays true.
                isCanceled = true;
                BindData();
                isCanceled = false;
                // Forced on after loading, whatever BindData left in the model.
                SysSettingsModel.IsRWChipkey = true;
                // A freshly loaded screen starts in the saved state, the same state a successful
                // save leaves behind.
                isOptionDetailsSaved = true;
            }
            catch (Exception ex)
            {
                // A failure here is logged and swallowed, so the instance can still be returned
                // half set up, for example with SysSettingsModel still null if the model
                // constructor threw.
                ExceptionLogging.SaveExceptionToLogXML(ex, "sysSettingsDetailsViewModelcs", "sysSettingsDetailsViewModelcs()", ExceptionType.ViewModel);
            }
        }

        /// <summary>
        /// Replacing the whole model raises PropertyChanged for "SysSettingsModel", which makes
        /// bindings re-read every path that runs through it.
        /// </summary>
        public SysSettingsModel SysSettingsModel
        {
            get { return sysSettings_Data; }
            // The setter does not compare the old and new values, so assigning the same instance
            // still raises the notification.
            set { sysSettings_Data = value; InvokePropertyChanged("SysSettingsModel"); }
        }

        /// <summary>
        /// Built lazily on first read and cached, so every binding to this property shares one
        /// DelegateCommand instance.
        /// </summary>
        public ICommand SaveSysSettingsCommand
        {
            get
            {
                if (saveSysSettingsCommand == null)
                {
                    // Only an execute action is passed, so nothing in this class decides whether
                    // the command can run.
                    saveSysSettingsCommand = new DelegateCommand(SaveSysSettingsExecuted);
                }
                return saveSysSettingsCommand;
            }
        }

        /// <summary>
        /// Bound to the same reload as the constructor: the edits on screen are replaced by freshly
        /// bound data, not deleted from storage.
        /// </summary>
        public ICommand DeleteSysSettingsCommand
        {
            get
            {
                if (deleteSysSettingsCommand == null)
                {
                    deleteSysSettingsCommand = new DelegateCommand(DeleteSysSettingsExecuted);
                }
                return deleteSysSettingsCommand;
            }
        }

        /// <summary>
        /// The section commands below follow the same lazy pattern, and each one wraps a private
        /// method that turns on a single section flag.
        /// </summary>
        public ICommand SysPwdRequirementsCommand
        {
            get
            {
                if (sysPwdRequirementsCommand == null)
                {
                    sysPwdRequirementsCommand = new DelegateCommand(SysPwdRequirementsExecuted);
                }
                return sysPwdRequirementsCommand;
            }
        }

        public ICommand SysFSControlerCommand
        {
            get
            {
                if (sysFSControlerCommand == null)
                {
                    sysFSControlerCommand = new DelegateCommand(SysFSControlerExecuted);
                }
                return sysFSControlerCommand;
            }
        }

        public ICommand SysGnrlSetupCommand
        {
            get
            {
                if (sysGnrlSetupCommand == null)
                {
                    sysGnrlSetupCommand = new DelegateCommand(SysGnrlSetupExecuted);
                }
                return sysGnrlSetupCommand;
            }
        }

        public ICommand SysBadOdomtrackCommand
        {
            get
            {
                if (sysBadOdomtrackCommand == null)
                {
                    sysBadOdomtrackCommand = new DelegateCommand(SysBadOdomtrackExecuted);
                }
                return sysBadOdomtrackCommand;
            }
        }

        public ICommand SysUsrStringsCommand
        {
            get
            {
                if (sysUsrStringsCommand == null)
                {
                    sysUsrStringsCommand = new DelegateCommand(SysUsrStringsExecuted);
                }
                return sysUsrStringsCommand;
            }
        }

        public ICommand SysReasonabilityCommand
        {
            get
            {
                if (sysReasonabilityCommand == null)
                {
                    sysReasonabilityCommand = new DelegateCommand(SysReasonabilityExecuted);
                }
                return sysReasonabilityCommand;
            }
        }

        public ICommand SysProductsCommand
        {
            get
            {
                if (sysProductsCommand == null)
                {
                    sysProductsCommand = new DelegateCommand(SysProductsExecuted);
                }
                return sysProductsCommand;
            }
        }

        public ICommand SysProdtRestrictionCommand
        {
            get
            {
                if (sysProdtRestrictionCommand == null)
                {
                    sysProdtRestrictionCommand = new DelegateCommand(SysProdtRestrictionExecuted);
                }
                return sysProdtRestrictionCommand;
            }
        }

        public ICommand SysQtyRestrictionCommand
        {
            get
            {
                if (sysQtyRestrictionCommand == null)
                {
                    sysQtyRestrictionCommand = new DelegateCommand(SysQtyRestrictionExecuted);
                }
                return sysQtyRestrictionCommand;
            }
        }

        public ICommand SysMsgPromptsCommand
        {
            get
            {
                if (sysMsgPromptsCommand == null)
                {
                    sysMsgPromptsCommand = new DelegateCommand(SysMsgPromptsExecuted);
                }
                return sysMsgPromptsCommand;
            }
        }

        public ICommand SysCpkyOdoLwrLimitCommand
        {
            get
            {
                if (sysCpkyOdoLwrLimitCommand == null)
                {
                    sysCpkyOdoLwrLimitCommand = new DelegateCommand(SysCpkyOdoLwrLimitExecuted);
                }
                return sysCpkyOdoLwrLimitCommand;
            }
        }

        public ICommand SysCpkyOdoUpperLimitCommand
        {
            get
            {
                if (sysCpkyOdoUpperLimitCommand == null)
                {
                    sysCpkyOdoUpperLimitCommand = new DelegateCommand(SysCpkyOdoUpperLimitExecuted);
                }
                return sysCpkyOdoUpperLimitCommand;
            }
        }

        public ICommand SysCpkyDailyLimitCommand
        {
            get
            {
                if (sysCpkyDailyLimitCommand == null)
                {
                    sysCpkyDailyLimitCommand = new DelegateCommand(SysCpkyDailyLimitExecuted);
                }
                return sysCpkyDailyLimitCommand;
            }
        }

        public ICommand SysCpkyMethodCommand
        {
            get
            {
                if (sysCpkyMethodCommand == null)
                {
                    sysCpkyMethodCommand = new DelegateCommand(SysCpkyMethodExecuted);
                }
                return sysCpkyMethodCommand;
            }
        }

        public ICommand SysCardStatusCommand
        {
            get
            {
                if (sysCardStatusCommand == null)
                {
                    sysCardStatusCommand = new DelegateCommand(SysCardStatusExecuted);
                }
                return sysCardStatusCommand;
            }
        }

        public ICommand SysCardTypesCommand
        {
            get
            {
                if (sysCardTypesCommand == null)
                {
                    sysCardTypesCommand = new DelegateCommand(SysCardTypesExecuted);
                }
                return sysCardTypesCommand;
            }
        }

        /// <summary>
        /// Dispatches on the exact, case-sensitive Publicvalues.OptionType string. A recognised
        /// section is saved and confirmed with a modal box. Only after the switch completes
        /// normally are the saved flags set and the save button disabled.
        /// </summary>
        public void SaveSysSettingsExecuted()
        {
            try
            {
                // The match is ordinal, so a value that differs only in case or spacing falls
                // through to the default branch.
                switch (Publicvalues.OptionType)
                {
                    case "Password Requirements":
                        // In every section case the save runs first, and the confirmation is shown
                        // only if it returns without throwing. An exception jumps straight to the
                        // catch block, so there is no message and no flag change.
                        SavePasswordRequirements();
                        AlertMessage = Properties.Resources.SavedRecord;
                        // The Windows Forms box is modal, so the state changes after the switch
                        // happen only after the user dismisses it.
                        System.Windows.Forms.MessageBox.Show(AlertMessage, Properties.Resources.ConfPhoenixSQLLite,
                           System.Windows.Forms.MessageBoxButtons.OK,
                           System.Windows.Forms.MessageBoxIcon.Information);
                        break;
                    case "Fuel Site Controller":
                        SaveFSCUsesAccountCards();
                        AlertMessage = Properties.Resources.SavedRecord;
                        System.Windows.Forms.MessageBox.Show(AlertMessage, Properties.Resources.ConfPhoenixSQLLite,
                           System.Windows.Forms.MessageBoxButtons.OK,
                           System.Windows.Forms.MessageBoxIcon.Information);
                        break;
                    case "General Setup":
                        SaveGeneralSetup();
                        AlertMessage = Properties.Resources.SavedRecord;
                        System.Windows.Forms.MessageBox.Show(AlertMessage, Properties.Resources.ConfPhoenixSQLLite,
                           System.Windows.Forms.MessageBoxButtons.OK,
                           System.Windows.Forms.MessageBoxIcon.Information);
                        break;
                    case "Bad Odometer Tracking":
                        SaveOdometerTracking();
                        AlertMessage = Properties.Resources.SavedRecord;
                        System.Windows.Forms.MessageBox.Show(AlertMessage, Properties.Resources.ConfPhoenixSQLLite,
                           System.Windows.Forms.MessageBoxButtons.OK,
                           System.Windows.Forms.MessageBoxIcon.Information);
                        break;
                    case "User Strings":
                        SaveUserStrings();
                        AlertMessage = Properties.Resources.SavedRecord;
                        System.Windows.Forms.MessageBox.Show(AlertMessage, Properties.Resources.ConfPhoenixSQLLite,
                           System.Windows.Forms.MessageBoxButtons.OK,
                           System.Windows.Forms.MessageBoxIcon.Information);
                        break;
                    case "Reasonability":
                        SaveReasonability();
                        AlertMessage = Properties.Resources.SavedRecord;
                        System.Windows.Forms.MessageBox.Show(AlertMessage, Properties.Resources.ConfPhoenixSQLLite,
                           System.Windows.Forms.MessageBoxButtons.OK,
                           System.Windows.Forms.MessageBoxIcon.Information);
                        break;
                    case "Products":
                        SaveProducts();
                        AlertMessage = Properties.Resources.SavedRecord;
                        System.Windows.Forms.MessageBox.Show(AlertMessage, Properties.Resources.ConfPhoenixSQLLite,
                           System.Windows.Forms.MessageBoxButtons.OK,
                           System.Windows.Forms.MessageBoxIcon.Information);
                        break;
                    case "Product Restriction":
                        SaveProductsRestrictionCodes();
                        AlertMessage = Properties.Resources.SavedRecord;
                        System.Windows.Forms.MessageBox.Show(AlertMessage, Properties.Resources.ConfPhoenixSQLLite,
                           System.Windows.Forms.MessageBoxButtons.OK,
                           System.Windows.Forms.MessageBoxIcon.Information);
                        break;
                    case "Quantity Restriction":
                        SaveQuantityRestrictions();
                        AlertMessage = Properties.Resources.SavedRecord;
                        System.Windows.Forms.MessageBox.Show(AlertMessage, Properties.Resources.ConfPhoenixSQLLite,
                           System.Windows.Forms.MessageBoxButtons.OK,
                           System.Windows.Forms.MessageBoxIcon.Information);
                        break;
                    case "Message Prompts":
                        // All 21 descriptions, numbered 0 to 20, must be non-empty. The test
                        // compares against "" only, so a null description passes this check.
                        if (SysSettingsModel.SysMsgPromptDescription0 == "" || SysSettingsModel.SysMsgPromptDescription1 == "" ||
                          SysSettingsModel.SysMsgPromptDescription2 == "" || SysSettingsModel.SysMsgPromptDescription3 == "" ||
                          SysSettingsModel.SysMsgPromptDescription4 == "" || SysSettingsModel.SysMsgPromptDescription5 == "" ||
                          SysSettingsModel.SysMsgPromptDescription6 == "" || SysSettingsModel.SysMsgPromptDescription7 == "" ||
                          SysSettingsModel.SysMsgPromptDescription8 == "" || SysSettingsModel.SysMsgPromptDescription9 == "" ||
                          SysSettingsModel.SysMsgPromptDescription10 == "" || SysSettingsModel.SysMsgPromptDescription11 == "" ||
                          SysSettingsModel.SysMsgPromptDescription12 == "" || SysSettingsModel.SysMsgPromptDescription13 == "" ||
                          SysSettingsModel.SysMsgPromptDescription14 == "" || SysSettingsModel.SysMsgPromptDescription15 == "" ||
                          SysSettingsModel.SysMsgPromptDescription16 == "" || SysSettingsModel.SysMsgPromptDescription17 == "" ||
                          SysSettingsModel.SysMsgPromptDescription18 == "" || SysSettingsModel.SysMsgPromptDescription19 == "" ||
                          SysSettingsModel.SysMsgPromptDescription20 == "")
                        {
                            // Marks the section as unsaved and failed. The return below skips the
                            // flag resets after the switch, so both values stay this way until a
                            // later save succeeds.
                            isOptionDetailsSaved = false;
                            isOptionValidationFailed = true;
                            System.Windows.Forms.MessageBox.Show(Properties.Resources.OptPromptMessageEmpty, Properties.Resources.ConfPhoenixSQLLite,
                                           System.Windows.Forms.MessageBoxButtons.OK,
                                           System.Windows.Forms.MessageBoxIcon.Warning);
                            // Returning here also leaves ISSaveEnable untouched, so the user can
                            // correct the field and save again.
                            return;
                        }
                        // Checked only after every description passes, so the user sees one
                        // warning at a time, in the order description, type, length.
                        if (SysSettingsModel.SysMsgPromptType0 == "" || SysSettingsModel.SysMsgPromptType1 == "" ||
                          SysSettingsModel.SysMsgPromptType2 == "" || SysSettingsModel.SysMsgPromptType3 == "" ||
                          SysSettingsModel.SysMsgPromptType4 == "" || SysSettingsModel.SysMsgPromptType5 == "" ||
                          SysSettingsModel.SysMsgPromptType6 == "" || SysSettingsModel.SysMsgPromptType7 == "" ||
                          SysSettingsModel.SysMsgPromptType8 == "" || SysSettingsModel.SysMsgPromptType9 == "" ||
                          SysSettingsModel.SysMsgPromptType10 == "" || SysSettingsModel.SysMsgPromptType11 == "" ||
                          SysSettingsModel.SysMsgPromptType12 == "" || SysSettingsModel.SysMsgPromptType13 == "" ||
                          SysSettingsModel.SysMsgPromptType14 == "" || SysSettingsModel.SysMsgPromptType15 == "" ||
                          SysSettingsModel.SysMsgPromptType16 == "" || SysSettingsModel.SysMsgPromptType17 == "" ||
                          SysSettingsModel.SysMsgPromptType18 == "" || SysSettingsModel.SysMsgPromptType19 == "" ||
                          SysSettingsModel.SysMsgPromptType20 == "")
                        {
                            isOptionDetailsSaved = false;
                            isOptionValidationFailed = true;
                            System.Windows.Forms.MessageBox.Show(Properties.Resources.OptPromptNotEmpty, Properties.Resources.ConfPhoenixSQLLite,
                                           System.Windows.Forms.MessageBoxButtons.OK,
                                           System.Windows.Forms.MessageBoxIcon.Warning);
                            return;
                        }
                        // The lengths are held as strings and only checked for emptiness; no
                        // numeric parsing or range check happens here.
                        if (SysSettingsModel.SysMsgPromptLength0 == "" || SysSettingsModel.SysMsgPromptLength1 == "" ||
                          SysSettingsModel.SysMsgPromptLength2 == "" || SysSettingsModel.SysMsgPromptLength3 == "" ||
                          SysSettingsModel.SysMsgPromptLength4 == "" || SysSettingsModel.SysMsgPromptLength5 == "" ||
                          SysSettingsModel.SysMsgPromptLength6 == "" || SysSettingsModel.SysMsgPromptLength7 == "" ||
                          SysSettingsModel.SysMsgPromptLength8 == "" || SysSettingsModel.SysMsgPromptLength9 == "" ||
                          SysSettingsModel.SysMsgPromptLength10 == "" || SysSettingsModel.SysMsgPromptLength11 == "" ||
                          SysSettingsModel.SysMsgPromptLength12 == "" || SysSettingsModel.SysMsgPromptLength13 == "" ||
                          SysSettingsModel.SysMsgPromptLength14 == "" || SysSettingsModel.SysMsgPromptLength15 == "" ||
                          SysSettingsModel.SysMsgPromptLength16 == "" || SysSettingsModel.SysMsgPromptLength17 == "" ||
                          SysSettingsModel.SysMsgPromptLength18 == "" || SysSettingsModel.SysMsgPromptLength19 == "" ||
                          SysSettingsModel.SysMsgPromptLength20 == "")
                        {
                            isOptionDetailsSaved = false;
                            isOptionValidationFailed = true;
                            System.Windows.Forms.MessageBox.Show(Properties.Resources.OptPromptLengthNotEmpty, Properties.Resources.ConfPhoenixSQLLite,
                                           System.Windows.Forms.MessageBoxButtons.OK,
                                           System.Windows.Forms.MessageBoxIcon.Warning);
                            return;
                        }
                        // Reached only when all 63 prompt fields, 21 of each kind, are non-empty
                        // strings.
                        SaveMessagePrompts();
                        AlertMessage = Properties.Resources.SavedRecord;
                        System.Windows.Forms.MessageBox.Show(AlertMessage, Properties.Resources.ConfPhoenixSQLLite,
                           System.Windows.Forms.MessageBoxButtons.OK,
                           System.Windows.Forms.MessageBoxIcon.Information);
                        break;
                    case "ChipKey Odometer Lower Limits":
                        SaveChipKeyLowerOdom();
                        AlertMessage = Properties.Resources.SavedRecord;
                        System.Windows.Forms.MessageBox.Show(AlertMessage, Properties.Resources.ConfPhoenixSQLLite,
                           System.Windows.Forms.MessageBoxButtons.OK,
                           System.Windows.Forms.MessageBoxIcon.Information);
                        break;
                    case "ChipKey Odometer Upper Limits":
                        SaveChipKeyUpperOdom();
                        AlertMessage = Properties.Resources.SavedRecord;
                        System.Windows.Forms.MessageBox.Show(AlertMessage, Properties.Resources.ConfPhoenixSQLLite,
                           System.Windows.Forms.MessageBoxButtons.OK,
                           System.Windows.Forms.MessageBoxIcon.Information);
                        break;
                    case "Card Status":
                        SaveCardStatus();
                        AlertMessage = Properties.Resources.SavedRecord;
                        System.Windows.Forms.MessageBox.Show(AlertMessage, Properties.Resources.ConfPhoenixSQLLite,
                           System.Windows.Forms.MessageBoxButtons.OK,
                           System.Windows.Forms.MessageBoxIcon.Information);
                        break;
                    case "Card Types":
                        SaveCardTypes();
                        AlertMessage = Properties.Resources.SavedRecord;
                        System.Windows.Forms.MessageBox.Show(AlertMessage, Properties.Resources.ConfPhoenixSQLLite,
                           System.Windows.Forms.MessageBoxButtons.OK,
                           System.Windows.Forms.MessageBoxIcon.Information);
                        break;
                    // Any OptionType with no case, including the labels "ChipKey Daily Limits" and
                    // "ChipKey Methods", ends here. Nothing is saved and no box is shown, yet the
                    // code after the switch still marks the details saved.
                    default:
                        Console.WriteLine("Default case");
                        break;
                }
                // These three steps run after any case that breaks, including the default branch,
                // and are skipped by the validation returns and by exceptions.
                isOptionValidationFailed = false;
                isOptionDetailsSaved = true;
                // Disables saving until something sets ISSaveEnable again.
                SysSettingsModel.ISSaveEnable = false;
            }
            catch (Exception ex)
            {
                // Because the exception is swallowed, the caller cannot tell a failed save from a
                // successful one except through the flags, which keep their earlier values.
                ExceptionLogging.SaveExceptionToLogXML(ex, "sysSettingsDetailsViewModelcs", "SaveSysSettingsExecuted()", ExceptionType.ViewModel);
            }
        }

        /// <summary>
        /// Throws away unsaved edits by reloading the model the same way the constructor does, then
        /// disables saving.
        /// </summary>
        public void DeleteSysSettingsExecuted()
        {
            try
            {
                // isCanceled is raised only around BindData, as in the constructor. If BindData
                // throws, the flag is left true and save is not disabled.
                isCanceled = true;
                BindData();
                isCanceled = false;
                // Cleared after reloading so the save button does not stay enabled for data that
                // was just reloaded.
                SysSettingsModel.ISSaveEnable = false;
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "sysSettingsDetailsViewModelcs", "DeleteSysSettingsExecuted()", ExceptionType.ViewModel);
            }
        }

        /// <summary>
        /// Each section method sets one Is* flag to true and never clears the others, so several
        /// section flags can be true at once after the user switches sections.
        /// </summary>
        private void SysPwdRequirementsExecuted()
        {
            try
            {
                // If SysSettingsModel is null, this assignment throws a NullReferenceException,
                // which the catch block logs instead of letting it reach the command.
                SysSettingsModel.IsPwdRequirement = true;
                // The label matches the "Password Requirements" case string in the save switch.
                currentActiveFeature = "Password Requirements";
            }
            catch (Exception ex)
            {

                ExceptionLogging.SaveExceptionToLogXML(ex, "sysSettingsDetailsViewModelcs", "SysPwdRequirementsExecuted()", ExceptionType.ViewModel);
            }
        }

        private void SysFSControlerExecuted()
        {
            try
            {
                // Turns on the Fuel Site Controller section flag and leaves the other section
                // flags as they are.
                SysSettingsModel.IsFSController = true;
                currentActiveFeature = "Fuel Site Controller";
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "sysSettingsDetailsViewModelcs", "SysFSControlerExecuted()", ExceptionType.ViewModel);
            }
        }

        private void SysGnrlSetupExecuted()
        {
            try
            {
                // Turns on only the General Setup section flag.
                SysSettingsModel.IsGnrlSetup = true;
                currentActiveFeature = "General Setup";
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "sysSettingsDetailsViewModelcs", "SysGnrlSetupExecuted()", ExceptionType.ViewModel);
            }
        }

        private void SysBadOdomtrackExecuted()
        {
            try
            {
                // Turns on only the Bad Odometer Tracking section flag; the recorded label matches
                // its save case.
                SysSettingsModel.IsBadOdomTrack = true;
                currentActiveFeature = "Bad Odometer Tracking";
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "sysSettingsDetailsViewModelcs", "SysBadOdomtrackExecuted()", ExceptionType.ViewModel);
            }
        }

        private void SysUsrStringsExecuted()
        {
            try
            {
                // Turns on only the User Strings section flag.
                SysSettingsModel.IsUsrString = true;
                currentActiveFeature = "User Strings";
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "sysSettingsDetailsViewModelcs", "SysUsrStringsExecuted()", ExceptionType.ViewModel);
            }
        }

        private void SysReasonabilityExecuted()
        {
            try
            {
                // Turns on only the Reasonability section flag.
                SysSettingsModel.IsReasonability = true;
                currentActiveFeature = "Reasonability";
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "sysSettingsDetailsViewModelcs", "SysReasonabilityExecuted()", ExceptionType.ViewModel);
            }
        }

        private void SysProductsExecuted()
        {
            try
            {
                // Turns on only the Products section flag.
                SysSettingsModel.IsProducts = true;
                currentActiveFeature = "Products";
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "sysSettingsDetailsViewModelcs", "SysProductsExecuted()", ExceptionType.ViewModel);
            }
        }

        private void SysProdtRestrictionExecuted()
        {
            try
            {
                // Turns on only the Product Restriction section flag; its label matches the save
                // case of the same name.
                SysSettingsModel.IsPrdRestrict = true;
                currentActiveFeature = "Product Restriction";
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "sysSettingsDetailsViewModelcs", "SysProdtRestrictionExecuted()", ExceptionType.ViewModel);
            }
        }

        private void SysQtyRestrictionExecuted()
        {
            try
            {
                // Turns on only the Quantity Restriction section flag.
                SysSettingsModel.IsQtyRestrict = true;
                currentActiveFeature = "Quantity Restriction";
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "sysSettingsDetailsViewModelcs", "SysQtyRestrictionExecuted()", ExceptionType.ViewModel);
            }
        }

        private void SysMsgPromptsExecuted()
        {
            try
            {
                // Selecting this section does not run the prompt checks; they run only when save
                // is executed with OptionType "Message Prompts".
                SysSettingsModel.IsMsgPrompt = true;
                currentActiveFeature = "Message Prompts";
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "sysSettingsDetailsViewModelcs", "SysMsgPromptsExecuted()", ExceptionType.ViewModel);
            }
        }

        private void SysCpkyOdoLwrLimitExecuted()
        {
            try
            {
                // Turns on only the ChipKey lower-limit section flag; its label matches its save
                // case.
                SysSettingsModel.IsChipKeyOdomLowerLimits = true;
                currentActiveFeature = "ChipKey Odometer Lower Limits";
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "sysSettingsDetailsViewModelcs", "SysCpkyOdoLwrLimitExecuted()", ExceptionType.ViewModel);
            }
        }

        private void SysCpkyOdoUpperLimitExecuted()
        {
            try
            {
                // The model property is spelled IsChipKeyOdomUperLimits, while the recorded label
                // matches the "ChipKey Odometer Upper Limits" save case.
                SysSettingsModel.IsChipKeyOdomUperLimits = true;
                currentActiveFeature = "ChipKey Odometer Upper Limits";
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "sysSettingsDetailsViewModelcs", "SysCpkyOdoUpperLimitExecuted()", ExceptionType.ViewModel);
            }
        }

        private void SysCpkyDailyLimitExecuted()
        {
            try
            {
                // The save switch has no case for the "ChipKey Daily Limits" label, so an
                // OptionType with this value reaches the default branch.
                SysSettingsModel.IsChipkeyDailyLimits = true;
                currentActiveFeature = "ChipKey Daily Limits";
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "sysSettingsDetailsViewModelcs", "SysCpkyDailyLimitExecuted()", ExceptionType.ViewModel);
            }
        }

        private void SysCpkyMethodExecuted()
        {
            try
            {
                // The save switch has no case for the "ChipKey Methods" label either, so an
                // OptionType with this value also reaches the default branch.
                SysSettingsModel.IsChipKeyMethod = true;
                currentActiveFeature = "ChipKey Methods";
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "sysSettingsDetailsViewModelcs", "SysCpkyMethodExecuted()", ExceptionType.ViewModel);
            }
        }

        private void SysCardStatusExecuted()
        {
            try
            {
                // Turns on only the Card Status section flag; the label matches its save case.
                SysSettingsModel.IsCardStatus = true;
                currentActiveFeature = "Card Status";
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "sysSettingsDetailsViewModelcs", "SysCardStatusExecuted()", ExceptionType.ViewModel);
            }
        }

        private void SysCardTypesExecuted()
        {
            try
            {
                // Turns on only the Card Types section flag; the label matches its save case.
                SysSettingsModel.IsCardType = true;
                currentActiveFeature = "Card Types";
            }
            catch (Exception ex)
            {
                // Logged and swallowed like every other handler here, so a failure leaves
                // currentActiveFeature at its previous label.
                ExceptionLogging.SaveExceptionToLogXML(ex, "sysSettingsDetailsViewModelcs", "SysCardTypesExecuted()", ExceptionType.ViewModel);
            }
        }
    }
}
