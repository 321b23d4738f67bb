/*
 * Exposes the settings held by SysSettingsModel as bindable properties, grouped into password,
 * fleet services change, general tap, odometer, user select, reason and product sections. Every
 * setter stores the incoming value in its backing field and then raises a change notification
 * carrying the property's own name, with no comparison against the old value, so even an unchanged
 * assignment notifies. The three password strength flags act as a radio group: setting one to true
 * writes its level into PwdStrenghtIndex and clears the other two, while setting one to false
 * changes nothing else. Setting IsSysFSCNotActCards to true shows a modal information message
 * unless the isCanceled flag on sysSettingsDetailsViewModelcs is set, and that flag is reset after
 * every assignment. Reason slots 0 to 15 and product slots 1 to 24 repeat one fixed pattern per
 * slot, each reached only through its own numbered property.
 */
using PhoenixSQL.Properties;
using PhoenixSQL.ViewModel;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace PhoenixSQL.Model
{
    partial class SysSettingsModel : INotifyPropertyChanged
    {
        #region Password Settings

        /// <summary>
        /// SysPasswordLength keeps the length as text rather than a number; the setter stores any
        /// string, including null or an empty string, with no parsing or range check, so a value
        /// such as "abc" is kept and announced exactly like "8".
        /// </summary>
        public string SysPasswordLength
        {
            get
            {
                return sys_PasswordLength;
            }
            set
            {
                // The backing field is written before the notification so that a handler reacting
                // to the change reads the new value back through the getter; the same order holds
                // in every setter below.
                sys_PasswordLength = value;
                OnPropertyChanged("SysPasswordLength");
            }
        }

        /// <summary>
        /// IsSysPwdStrong, IsSysPwdModerate and IsSysPwdWeak behave as a radio group: selecting any
        /// one clears the other two and records its level in PwdStrenghtIndex, Strong as "3",
        /// Moderate as "2" and Weak as "1".
        /// </summary>
        public bool IsSysPwdStrong
        {
            get
            {
                return isSys_PwdStrong;
            }
            set
            {
                // The field is assigned before the cascade, so until the siblings below are
                // cleared a handler can briefly observe this flag and the previously selected one
                // both reading true.
                isSys_PwdStrong = value;

                // Only a true value triggers the cascade; assigning false just stores and
                // notifies, leaving PwdStrenghtIndex and the other flags alone, so after clearing
                // the selected flag all three can read false while PwdStrenghtIndex still holds
                // "3".
                if (isSys_PwdStrong)
                {
                    // Setting Password Strength Level as Strong
                    PwdStrenghtIndex = "3";

                    // Reseting other options
                    IsSysPwdModerate = false;
                    // The siblings are cleared through their properties, not their fields, so each
                    // raises its own notification; because they receive false their setters skip
                    // their own cascade, which keeps these mutual assignments from recursing.
                    IsSysPwdWeak = false;
                }

                // For one true assignment the notifications arrive as PwdStrenghtIndex,
                // IsSysPwdModerate, IsSysPwdWeak and lastly IsSysPwdStrong, because this call runs
                // only after the cascade has returned.
                OnPropertyChanged("IsSysPwdStrong");
            }
        }

        /// <summary>
        /// Middle entry of the strength group; a true value writes "2" into PwdStrenghtIndex and
        /// clears the Strong and Weak flags.
        /// </summary>
        public bool IsSysPwdModerate
        {
            get
            {
                return isSys_PwdModerate;
            }
            set
            {
                // Tracing a switch from Strong to Moderate: the field becomes true, the index goes
                // from "3" to "2", IsSysPwdStrong is set false and its setter stops there,
                // IsSysPwdWeak is set false, and only then is IsSysPwdModerate announced, leaving
                // exactly one flag true.
                isSys_PwdModerate = value;

                if (isSys_PwdModerate)
                {
                    // Setting Password Strength Level as Moderate
                    PwdStrenghtIndex = "2";

                    // Reseting other options
                    IsSysPwdStrong = false;
                    IsSysPwdWeak = false;
                }

                // No equality check precedes this call, so reassigning true to an already selected
                // Moderate rewrites "2", re-clears both siblings and raises all four notifications
                // again.
                OnPropertyChanged("IsSysPwdModerate");
            }
        }

        /// <summary>
        /// Lowest entry of the strength group; a true value writes "1" into PwdStrenghtIndex and
        /// clears the Strong and Moderate flags.
        /// </summary>
        public bool IsSysPwdWeak
        {
            get
            {
                return isSys_PwdWeak;
            }
            set
            {
                isSys_PwdWeak = value;

                // Both siblings receive false, so the order of the two resets below does not
                // change the outcome: only IsSysPwdWeak stays true and the index reads "1".
                if (isSys_PwdWeak)
                {
                    // Setting Password Strength Level as Weak
                    PwdStrenghtIndex = "1";

                    // Reseting other options
                    IsSysPwdStrong = false;
                    IsSysPwdModerate = false;
                }

                OnPropertyChanged("IsSysPwdWeak");
            }
        }

        // Property to store Selected Password Policy
        public string PwdStrenghtIndex
        {
            get
            {
                return pwdStrenghtIndex;
            }
            // The setter accepts any string and never touches the three flags, so assigning
            // PwdStrenghtIndex directly, for example "2", leaves IsSysPwdStrong, IsSysPwdModerate
            // and IsSysPwdWeak as they were; the flags drive the index, never the reverse.
            set
            {
                pwdStrenghtIndex = value;

                // The literal must match the property name exactly; a listener that filters
                // PropertyChanged by name would otherwise miss the index changes made by the
                // strength flags as well as direct assignments.
                OnPropertyChanged("PwdStrenghtIndex");
            }
        }

        #endregion

        #region Fleet Services Change

        // Property to Store the Select of Active Cards Option
        public bool IsSysFSCActCards
        {
            get
            {
                return isSys_FSCActCards;
            }
            // Plain store and notify: unlike IsSysFSCNotActCards this setter shows no message,
            // leaves the isCanceled flag alone and does not change the non-active cards option, so
            // both card options can be true together.
            set
            {
                isSys_FSCActCards = value;

                OnPropertyChanged("IsSysFSCActCards");
            }
        }

        // Property to Store the Select of Non Active Cards Option
        public bool IsSysFSCNotActCards
        {
            get
            {
                return isSys_FSCNotActCards;
            }
            // This setter has a side effect: depending on the new value and a one-shot cancel flag
            // on sysSettingsDetailsViewModelcs, it may open a modal message before the change is
            // announced.
            set
            {
                // The field is updated before the message box opens, so while the dialog is
                // showing the getter already returns the new value even though no notification has
                // been raised yet.
                isSys_FSCNotActCards = value;

                // Checking Box is Selected
                if (value && !sysSettingsDetailsViewModelcs.isCanceled)
                {
                    // Diplay Confirmation Alert Message
                    MessageBox.Show(PhoenixSQL.Properties.Resources.OptClearing,
                   PhoenixSQL.Properties.Resources.ConfPhoenixSQLLite, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                // The flag is reset on every assignment, true or false, so a cancel marker
                // suppresses the message for one assignment only; with isCanceled true, setting
                // true shows nothing and clears the flag, and the next true assignment shows the
                // message again.
                sysSettingsDetailsViewModelcs.isCanceled = false;
                // Raised only after MessageBox.Show returns, since that call blocks until the user
                // presses the single OK button; the dialog cannot veto the change, which is
                // already stored.
                OnPropertyChanged("IsSysFSCNotActCards");
            }
        }

        /// <summary>
        /// Independent option of the Fleet Services Change group with no message and no cross-flag
        /// logic; it is stored and announced like any plain setting.
        /// </summary>
        public bool IsSysFSCAutoCrdUpdate
        {
            get
            {
                return isSys_FSCAutoCrdUpdate;
            }
            set
            {
                isSys_FSCAutoCrdUpdate = value;

                // As in every setter here, this notification fires even when the assigned value
                // equals the stored one, so listeners must tolerate repeated identical events.
                OnPropertyChanged("IsSysFSCAutoCrdUpdate");
            }
        }


        #endregion

        #region General Tap Settings

        /// <summary>
        /// The four General Tap Settings flags are independent: none of their setters touches
        /// another flag, so any combination, all true or all false included, can be stored.
        /// </summary>
        public bool IsSysGnrlstpGallons
        {
            get
            {
                return isSys_GnrlstpGallons;
            }
            set
            {
                isSys_GnrlstpGallons = value;

                OnPropertyChanged("IsSysGnrlstpGallons");
            }
        }

        /// <summary>
        /// Like IsSysGnrlstpGallons this is a plain boolean; setting one of the two does not clear
        /// the other, unlike the password strength flags.
        /// </summary>
        public bool IsSysGnrlstpMiles
        {
            get
            {
                return isSys_GnrlstpMiles;
            }
            set
            {
                isSys_GnrlstpMiles = value;

                OnPropertyChanged("IsSysGnrlstpMiles");
            }
        }

        /// <summary>
        /// Store-and-notify flag with no side effects; assigning it has no bearing on the other
        /// General Tap Settings values.
        /// </summary>
        public bool IsSysGnrlstpAutoPin
        {
            get
            {
                return isSys_GnrlstpAutoPin;
            }
            set
            {
                isSys_GnrlstpAutoPin = value;

                OnPropertyChanged("IsSysGnrlstpAutoPin");
            }
        }


        /// <summary>
        /// Last flag of the General Tap Settings group, following the same plain pattern; if the
        /// property is renamed, the string passed to OnPropertyChanged must be renamed with it.
        /// </summary>
        public bool IsSysGnrlstpMoreProducts
        {
            get
            {
                return isSys_GnrlstpMoreProducts;
            }
            set
            {
                isSys_GnrlstpMoreProducts = value;

                OnPropertyChanged("IsSysGnrlstpMoreProducts");
            }
        }


        #endregion

        #region Odometer Settings

        /// <summary>
        /// The Odometer Settings flags are separate switches: IsSysOdomSglEntries,
        /// IsSysOdomSameDigits, IsSysOdomSeqEntries and IsSysOdomNotDefndRange can all be true at
        /// once, and no setter enforces a rule on the others.
        /// </summary>
        public bool IsSysOdomSglEntries
        {
            get
            {
                return isSys_OdomSglEntries;
            }
            set
            {
                isSys_OdomSglEntries = value;

                OnPropertyChanged("IsSysOdomSglEntries");
            }
        }

        /// <summary>
        /// Plain boolean of the odometer group; its value is stored as given and announced under
        /// its own name.
        /// </summary>
        public bool IsSysOdomSameDigits
        {
            get
            {
                return isSys_OdomSameDigits;
            }
            set
            {
                isSys_OdomSameDigits = value;

                OnPropertyChanged("IsSysOdomSameDigits");
            }
        }

        /// <summary>
        /// Independent of IsSysOdomSglEntries despite the related wording; setting both true is
        /// accepted without any adjustment.
        /// </summary>
        public bool IsSysOdomSeqEntries
        {
            get
            {
                return isSys_OdomSeqEntries;
            }
            set
            {
                isSys_OdomSeqEntries = value;

                OnPropertyChanged("IsSysOdomSeqEntries");
            }
        }

        /// <summary>
        /// Final odometer flag, same store-then-notify order as its neighbours.
        /// </summary>
        public bool IsSysOdomNotDefndRange
        {
            get
            {
                return isSys_OdomNotDefndRange;
            }
            set
            {
                isSys_OdomNotDefndRange = value;

                OnPropertyChanged("IsSysOdomNotDefndRange");
            }
        }


        #endregion

        #region User Select Settings

        /// <summary>
        /// Free text with no trimming, length limit or null check in the setter; an empty string or
        /// null is stored and announced just like a real value.
        /// </summary>
        public string SysUsrCompanyName
        {
            get
            {
                return sysUsr_CompanyName;
            }
            set
            {
                sysUsr_CompanyName = value;

                OnPropertyChanged("SysUsrCompanyName");
            }
        }

        /// <summary>
        /// Same unchecked text pattern as SysUsrCompanyName; whatever string arrives is kept
        /// verbatim.
        /// </summary>
        public string SysUsrMiscEntryTitle
        {
            get
            {
                return sysUsr_MiscEntryTitle;
            }
            set
            {
                sysUsr_MiscEntryTitle = value;

                OnPropertyChanged("SysUsrMiscEntryTitle");
            }
        }

        /// <summary>
        /// SysUsrAcctUsr1 to SysUsrAcctUsr4 are four numbered slots with separate backing fields;
        /// each slot is reached only by its own property, so code handling all of them must name
        /// all four.
        /// </summary>
        public string SysUsrAcctUsr1
        {
            get
            {
                return sysUsr_AcctUsr1;
            }
            set
            {
                sysUsr_AcctUsr1 = value;

                OnPropertyChanged("SysUsrAcctUsr1");
            }
        }

        /// <summary>
        /// Second account slot, independent of the first; writing it leaves SysUsrAcctUsr1
        /// unchanged.
        /// </summary>
        public string SysUsrAcctUsr2
        {
            get
            {
                return sysUsr_AcctUsr2;
            }
            set
            {
                sysUsr_AcctUsr2 = value;

                OnPropertyChanged("SysUsrAcctUsr2");
            }
        }

        /// <summary>
        /// Third account slot, same plain text behaviour as the others in the set.
        /// </summary>
        public string SysUsrAcctUsr3
        {
            get
            {
                return sysUsr_AcctUsr3;
            }
            set
            {
                sysUsr_AcctUsr3 = value;

                OnPropertyChanged("SysUsrAcctUsr3");
            }
        }

        /// <summary>
        /// Fourth and last account slot; there is no fifth, so the numbering stops here.
        /// </summary>
        public string SysUsrAcctUsr4
        {
            get
            {
                return sysUsr_AcctUsr4;
            }
            set
            {
                sysUsr_AcctUsr4 = value;

                OnPropertyChanged("SysUsrAcctUsr4");
            }
        }

        /// <summary>
        /// SysUsrCardUser1 and SysUsrCardUser2 are two independent text slots; writing one leaves
        /// the other unchanged.
        /// </summary>
        public string SysUsrCardUser1
        {
            get
            {
                return sysUsr_CardUser1;
            }
            set
            {
                sysUsr_CardUser1 = value;

                OnPropertyChanged("SysUsrCardUser1");
            }
        }

        public string SysUsrCardUser2
        {
            get
            {
                return sysUsr_CardUser2;
            }
            set
            {
                sysUsr_CardUser2 = value;

                OnPropertyChanged("SysUsrCardUser2");
            }
        }

        /// <summary>
        /// SysUsrCardTitle1 and SysUsrCardShrtName1 share a number but no logic: setting the title
        /// does not derive or update the short name, so both must be assigned separately.
        /// </summary>
        public string SysUsrCardTitle1
        {
            get
            {
                return sysUsr_CardTitle1;
            }
            set
            {
                sysUsr_CardTitle1 = value;

                OnPropertyChanged("SysUsrCardTitle1");
            }
        }

        public string SysUsrCardShrtName1
        {
            get
            {
                return sysUsr_CardShrtName1;
            }
            set
            {
                sysUsr_CardShrtName1 = value;

                OnPropertyChanged("SysUsrCardShrtName1");
            }
        }

        /// <summary>
        /// Second title and short name pair, handled exactly like the first; a value written here
        /// has no effect on SysUsrCardTitle1.
        /// </summary>
        public string SysUsrCardTitle2
        {
            get
            {
                return sysUsr_CardTitle2;
            }
            set
            {
                sysUsr_CardTitle2 = value;

                OnPropertyChanged("SysUsrCardTitle2");
            }
        }

        public string SysUsrCardShrtName2
        {
            get
            {
                return sysUsr_CardShrtName2;
            }
            set
            {
                sysUsr_CardShrtName2 = value;

                OnPropertyChanged("SysUsrCardShrtName2");
            }
        }
        #endregion

        #region Reson Setting

        //reasoncode0
        public string SysResonCode0
        {
            get
            {
                return sysReson_Code0;
            }
            // Reason slots run from 0 to 15, sixteen pairs in all, each a code and a description
            // tied together only by the digit in their names; the setters do not check that codes
            // are unique, so two slots may hold the same code.
            set
            {
                sysReson_Code0 = value;

                OnPropertyChanged("SysResonCode0");
            }
        }

        /// <summary>
        /// The description for slot 0 is stored separately from its code; clearing SysResonCode0
        /// leaves this text in place, so an empty code can sit beside a leftover description.
        /// </summary>
        public string SysResonDescription0
        {
            get
            {
                return sysReson_Description0;
            }
            set
            {
                sysReson_Description0 = value;

                OnPropertyChanged("SysResonDescription0");
            }
        }

        //reasoncode1

        public string SysResonCode1
        {
            get
            {
                return sysReson_Code1;
            }
            // Slot 1 follows the slot 0 pattern; the notification string carries the slot number,
            // so a block copied to make a new slot needs its field, property and string all
            // renumbered.
            set
            {
                sysReson_Code1 = value;

                OnPropertyChanged("SysResonCode1");
            }
        }

        /// <summary>
        /// Description for slot 1; null or empty text is accepted and announced without complaint.
        /// </summary>
        public string SysResonDescription1
        {
            get
            {
                return sysReson_Description1;
            }
            set
            {
                sysReson_Description1 = value;

                OnPropertyChanged("SysResonDescription1");
            }
        }

        //reasoncode2

        public string SysResonCode2
        {
            get
            {
                return sysReson_Code2;
            }
            // Slot 2 code, stored as text; no format or length is imposed by this setter.
            set
            {
                sysReson_Code2 = value;

                OnPropertyChanged("SysResonCode2");
            }
        }

        public string SysResonDescription2
        {
            get
            {
                return sysReson_Description2;
            }
            set
            {
                sysReson_Description2 = value;

                OnPropertyChanged("SysResonDescription2");
            }
        }

        //reasoncode3

        public string SysResonCode3
        {
            get
            {
                return sysReson_Code3;
            }
            // Slot 3 code; setting it does not touch its description or any other slot.
            set
            {
                sysReson_Code3 = value;

                OnPropertyChanged("SysResonCode3");
            }
        }

        public string SysResonDescription3
        {
            get
            {
                return sysReson_Description3;
            }
            set
            {
                sysReson_Description3 = value;

                OnPropertyChanged("SysResonDescription3");
            }
        }

        //reasoncode4

        public string SysResonCode4
        {
            get
            {
                return sysReson_Code4;
            }
            set
            {
                sysReson_Code4 = value;

                OnPropertyChanged("SysResonCode4");
            }
        }

        /// <summary>
        /// Slot 4 description, independent of SysResonCode4; either may be set first.
        /// </summary>
        public string SysResonDescription4
        {
            get
            {
                return sysReson_Description4;
            }
            set
            {
                sysReson_Description4 = value;

                OnPropertyChanged("SysResonDescription4");
            }
        }

        //reasoncode5

        public string SysResonCode5
        {
            get
            {
                return sysReson_Code5;
            }
            // Slot 5 code, the sixth slot counting from 0.
            set
            {
                sysReson_Code5 = value;

                OnPropertyChanged("SysResonCode5");
            }
        }


        public string SysResonDescription5
        {
            get
            {
                return sysReson_Description5;
            }
            set
            {
                sysReson_Description5 = value;

                OnPropertyChanged("SysResonDescription5");
            }
        }

        //reasoncode6

        public string SysResonCode6
        {
            get
            {
                return sysReson_Code6;
            }
            set
            {
                sysReson_Code6 = value;

                OnPropertyChanged("SysResonCode6");
            }
        }


        /// <summary>
        /// Slot 6 description, stored verbatim.
        /// </summary>
        public string SysResonDescription6
        {
            get
            {
                return sysReson_Description6;
            }
            set
            {
                sysReson_Description6 = value;

                OnPropertyChanged("SysResonDescription6");
            }
        }

        //reasoncode7


        public string SysResonCode7
        {
            get
            {
                return sysReson_Code7;
            }
            set
            {
                sysReson_Code7 = value;

                OnPropertyChanged("SysResonCode7");
            }
        }

        /// <summary>
        /// Slot 7 description; like every reason property it notifies even when the value is
        /// unchanged.
        /// </summary>
        public string SysResonDescription7
        {
            get
            {
                return sysReson_Description7;
            }
            set
            {
                sysReson_Description7 = value;

                OnPropertyChanged("SysResonDescription7");
            }
        }

        //reasoncode8

        public string SysResonCode8
        {
            get
            {
                return sysReson_Code8;
            }
            // Slot 8 code, stored and announced with no cross-slot logic.
            set
            {
                sysReson_Code8 = value;

                OnPropertyChanged("SysResonCode8");
            }
        }

        public string SysResonDescription8
        {
            get
            {
                return sysReson_Description8;
            }
            set
            {
                sysReson_Description8 = value;

                OnPropertyChanged("SysResonDescription8");
            }
        }

        //reasoncode9

        public string SysResonCode9
        {
            get
            {
                return sysReson_Code9;
            }
            set
            {
                sysReson_Code9 = value;

                OnPropertyChanged("SysResonCode9");
            }
        }

        /// <summary>
        /// Slot 9 description, paired with SysResonCode9 by number only.
        /// </summary>
        public string SysResonDescription9
        {
            get
            {
                return sysReson_Description9;
            }
            set
            {
                sysReson_Description9 = value;

                OnPropertyChanged("SysResonDescription9");
            }
        }

        //reasoncode10

        public string SysResonCode10
        {
            get
            {
                return sysReson_Code10;
            }
            // Slot 10 code; numbering continues past 9 with two-digit names, and the notification
            // literal includes both digits.
            set
            {
                sysReson_Code10 = value;

                OnPropertyChanged("SysResonCode10");
            }
        }

        public string SysResonDescription10
        {
            get
            {
                return sysReson_Description10;
            }
            set
            {
                sysReson_Description10 = value;

                OnPropertyChanged("SysResonDescription10");
            }
        }

        //reasoncode11

        public string SysResonCode11
        {
            get
            {
                return sysReson_Code11;
            }
            set
            {
                sysReson_Code11 = value;

                OnPropertyChanged("SysResonCode11");
            }
        }

        /// <summary>
        /// Slot 11 description, same unchecked text handling.
        /// </summary>
        public string SysResonDescription11
        {
            get
            {
                return sysReson_Description11;
            }
            set
            {
                sysReson_Description11 = value;

                OnPropertyChanged("SysResonDescription11");
            }
        }

        //reasoncode12


        public string SysResonCode12
        {
            get
            {
                return sysReson_Code12;
            }
            // Slot 12 code, independent of the surrounding slots.
            set
            {
                sysReson_Code12 = value;

                OnPropertyChanged("SysResonCode12");
            }
        }


        public string SysResonDescription12
        {
            get
            {
                return sysReson_Description12;
            }
            set
            {
                sysReson_Description12 = value;

                OnPropertyChanged("SysResonDescription12");
            }
        }

        //reasoncode13

        public string SysResonCode13
        {
            get
            {
                return sysReson_Code13;
            }
            set
            {
                sysReson_Code13 = value;

                OnPropertyChanged("SysResonCode13");
            }
        }

        /// <summary>
        /// Slot 13 description; an empty string is stored as is.
        /// </summary>
        public string SysResonDescription13
        {
            get
            {
                return sysReson_Description13;
            }
            set
            {
                sysReson_Description13 = value;

                OnPropertyChanged("SysResonDescription13");
            }
        }

        //reasoncode14

        public string SysResonCode14
        {
            get
            {
                return sysReson_Code14;
            }
            // Slot 14 code, the fifteenth slot counting from 0.
            set
            {
                sysReson_Code14 = value;

                OnPropertyChanged("SysResonCode14");
            }
        }


        public string SysResonDescription14
        {
            get
            {
                return sysReson_Description14;
            }
            set
            {
                sysReson_Description14 = value;

                OnPropertyChanged("SysResonDescription14");
            }
        }

        //reasoncode15

        public string SysResonCode15
        {
            get
            {
                return sysReson_Code15;
            }
            set
            {
                sysReson_Code15 = value;

                OnPropertyChanged("SysResonCode15");
            }
        }

        /// <summary>
        /// Slot 15 description; this pair is the last reason slot, so index 15 is the upper bound
        /// of the series.
        /// </summary>
        public string SysResonDescription15
        {
            get
            {
                return sysReson_Description15;
            }
            set
            {
                sysReson_Description15 = value;

                OnPropertyChanged("SysResonDescription15");
            }
        }

        #endregion

        #region Products Settings

        //product code1

        public string SysProdCode1
        {
            get
            {
                return sysProd_Code1;
            }
            // Product slots run from 1 to 24, unlike reason slots which start at 0; each slot
            // holds a code, a description, a short name and an IsSysProdMPG flag, with nothing
            // linking them but the shared number.
            set
            {
                sysProd_Code1 = value;

                OnPropertyChanged("SysProdCode1");
            }
        }

        /// <summary>
        /// Description for product 1; setting it does not fill in or alter the short name.
        /// </summary>
        public string SysProdDescription1
        {
            get
            {
                return sysProd_Description1;
            }
            set
            {
                sysProd_Description1 = value;

                OnPropertyChanged("SysProdDescription1");
            }
        }

        /// <summary>
        /// The property is spelled SName while its field is sysProd_Sname; the notification string
        /// follows the property spelling, not the field's.
        /// </summary>
        public string SysProdSName1
        {
            get
            {
                return sysProd_Sname1;
            }
            set
            {
                sysProd_Sname1 = value;

                OnPropertyChanged("SysProdSName1");
            }
        }

        /// <summary>
        /// Per-slot boolean; setting it for product 1 leaves the flags of the other 23 slots
        /// unchanged.
        /// </summary>
        public bool IsSysProdMPG1
        {
            get
            {
                return isSysProd_MPG1;
            }
            set
            {
                isSysProd_MPG1 = value;

                OnPropertyChanged("IsSysProdMPG1");
            }
        }

        //product code2

        public string SysProdCode2
        {
            get
            {
                return sysProd_Code2;
            }
            // Product 2 code, stored as text with no uniqueness check against other product codes.
            set
            {
                sysProd_Code2 = value;

                OnPropertyChanged("SysProdCode2");
            }
        }

        public string SysProdDescription2
        {
            get
            {
                return sysProd_Description2;
            }
            set
            {
                sysProd_Description2 = value;

                OnPropertyChanged("SysProdDescription2");
            }
        }

        public string SysProdSName2
        {
            get
            {
                return sysProd_Sname2;
            }
            set
            {
                sysProd_Sname2 = value;

                OnPropertyChanged("SysProdSName2");
            }
        }

        /// <summary>
        /// Flag for product 2, independent of the flag for product 1.
        /// </summary>
        public bool IsSysProdMPG2
        {
            get
            {
                return isSysProd_MPG2;
            }
            set
            {
                isSysProd_MPG2 = value;

                OnPropertyChanged("IsSysProdMPG2");
            }
        }

        //product code3

        public string SysProdCode3
        {
            get
            {
                return sysProd_Code3;
            }
            // Product 3 code; a duplicate of another slot's code is accepted.
            set
            {
                sysProd_Code3 = value;

                OnPropertyChanged("SysProdCode3");
            }
        }

        public string SysProdDescription3
        {
            get
            {
                return sysProd_Description3;
            }
            set
            {
                sysProd_Description3 = value;

                OnPropertyChanged("SysProdDescription3");
            }
        }

        /// <summary>
        /// Short name for product 3, stored separately from its description.
        /// </summary>
        public string SysProdSName3
        {
            get
            {
                return sysProd_Sname3;
            }
            set
            {
                sysProd_Sname3 = value;

                OnPropertyChanged("SysProdSName3");
            }
        }

        public bool IsSysProdMPG3
        {
            get
            {
                return isSysProd_MPG3;
            }
            set
            {
                isSysProd_MPG3 = value;

                OnPropertyChanged("IsSysProdMPG3");
            }
        }

        //product code4

        public string SysProdCode4
        {
            get
            {
                return sysProd_Code4;
            }
            // Product 4 code, same plain pattern.
            set
            {
                sysProd_Code4 = value;

                OnPropertyChanged("SysProdCode4");
            }
        }

        public string SysProdDescription4
        {
            get
            {
                return sysProd_Description4;
            }
            set
            {
                sysProd_Description4 = value;

                OnPropertyChanged("SysProdDescription4");
            }
        }

        /// <summary>
        /// Short name for product 4; no length limit is applied here.
        /// </summary>
        public string SysProdSName4
        {
            get
            {
                return sysProd_Sname4;
            }
            set
            {
                sysProd_Sname4 = value;

                OnPropertyChanged("SysProdSName4");
            }
        }

        public bool IsSysProdMPG4
        {
            get
            {
                return isSysProd_MPG4;
            }
            set
            {
                isSysProd_MPG4 = value;

                OnPropertyChanged("IsSysProdMPG4");
            }
        }

        //product code5

        public string SysProdCode5
        {
            get
            {
                return sysProd_Code5;
            }
            // Product 5 code, reached only through this numbered property.
            set
            {
                sysProd_Code5 = value;

                OnPropertyChanged("SysProdCode5");
            }
        }

        public string SysProdDescription5
        {
            get
            {
                return sysProd_Description5;
            }
            set
            {
                sysProd_Description5 = value;

                OnPropertyChanged("SysProdDescription5");
            }
        }

        public string SysProdSName5
        {
            get
            {
                return sysProd_Sname5;
            }
            set
            {
                sysProd_Sname5 = value;

                OnPropertyChanged("SysProdSName5");
            }
        }

        /// <summary>
        /// Flag for product 5; true and false are both stored and announced.
        /// </summary>
        public bool IsSysProdMPG5
        {
            get
            {
                return isSysProd_MPG5;
            }
            set
            {
                isSysProd_MPG5 = value;

                OnPropertyChanged("IsSysProdMPG5");
            }
        }

        //product code6

        public string SysProdCode6
        {
            get
            {
                return sysProd_Code6;
            }
            // Product 6 code; clearing it leaves the description, short name and flag of slot 6 in
            // place.
            set
            {
                sysProd_Code6 = value;

                OnPropertyChanged("SysProdCode6");
            }
        }

        public string SysProdDescription6
        {
            get
            {
                return sysProd_Description6;
            }
            set
            {
                sysProd_Description6 = value;

                OnPropertyChanged("SysProdDescription6");
            }
        }

        public string SysProdSName6
        {
            get
            {
                return sysProd_Sname6;
            }
            set
            {
                sysProd_Sname6 = value;

                OnPropertyChanged("SysProdSName6");
            }
        }

        public bool IsSysProdMPG6
        {
            get
            {
                return isSysProd_MPG6;
            }
            set
            {
                isSysProd_MPG6 = value;

                OnPropertyChanged("IsSysProdMPG6");
            }
        }

        //product code7

        public string SysProdCode7
        {
            get
            {
                return sysProd_Code7;
            }
            // Product 7 code, independent of neighbouring slots.
            set
            {
                sysProd_Code7 = value;

                OnPropertyChanged("SysProdCode7");
            }
        }

        public string SysProdDescription7
        {
            get
            {
                return sysProd_Description7;
            }
            set
            {
                sysProd_Description7 = value;

                OnPropertyChanged("SysProdDescription7");
            }
        }

        public string SysProdSName7
        {
            get
            {
                return sysProd_Sname7;
            }
            set
            {
                sysProd_Sname7 = value;

                OnPropertyChanged("SysProdSName7");
            }
        }

        /// <summary>
        /// Flag for product 7, announced even when unchanged.
        /// </summary>
        public bool IsSysProdMPG7
        {
            get
            {
                return isSysProd_MPG7;
            }
            set
            {
                isSysProd_MPG7 = value;

                OnPropertyChanged("IsSysProdMPG7");
            }
        }

        //product code8

        public string SysProdCode8
        {
            get
            {
                return sysProd_Code8;
            }
            // Product 8 code, stored verbatim.
            set
            {
                sysProd_Code8 = value;

                OnPropertyChanged("SysProdCode8");
            }
        }

        public string SysProdDescription8
        {
            get
            {
                return sysProd_Description8;
            }
            set
            {
                sysProd_Description8 = value;

                OnPropertyChanged("SysProdDescription8");
            }
        }

        public string SysProdSName8
        {
            get
            {
                return sysProd_Sname8;
            }
            set
            {
                sysProd_Sname8 = value;

                OnPropertyChanged("SysProdSName8");
            }
        }

        public bool IsSysProdMPG8
        {
            get
            {
                return isSysProd_MPG8;
            }
            set
            {
                isSysProd_MPG8 = value;

                OnPropertyChanged("IsSysProdMPG8");
            }
        }

        //product code9

        public string SysProdCode9
        {
            get
            {
                return sysProd_Code9;
            }
            // Product 9 code; single-digit slots end here and two-digit names begin with slot 10.
            set
            {
                sysProd_Code9 = value;

                OnPropertyChanged("SysProdCode9");
            }
        }

        public string SysProdDescription9
        {
            get
            {
                return sysProd_Description9;
            }
            set
            {
                sysProd_Description9 = value;

                OnPropertyChanged("SysProdDescription9");
            }
        }

        public string SysProdSName9
        {
            get
            {
                return sysProd_Sname9;
            }
            set
            {
                sysProd_Sname9 = value;

                OnPropertyChanged("SysProdSName9");
            }
        }

        public bool IsSysProdMPG9
        {
            get
            {
                return isSysProd_MPG9;
            }
            set
            {
                isSysProd_MPG9 = value;

                OnPropertyChanged("IsSysProdMPG9");
            }
        }

        //product code10

        public string SysProdCode10
        {
            get
            {
                return sysProd_Code10;
            }
            // Product 10 code; the notification literal includes both digits of the slot number.
            set
            {
                sysProd_Code10 = value;

                OnPropertyChanged("SysProdCode10");
            }
        }

        public string SysProdDescription10
        {
            get
            {
                return sysProd_Description10;
            }
            set
            {
                sysProd_Description10 = value;

                OnPropertyChanged("SysProdDescription10");
            }
        }

        public string SysProdSName10
        {
            get
            {
                return sysProd_Sname10;
            }
            set
            {
                sysProd_Sname10 = value;

                OnPropertyChanged("SysProdSName10");
            }
        }

        /// <summary>
        /// Flag for product 10, plain store and notify.
        /// </summary>
        public bool IsSysProdMPG10
        {
            get
            {
                return isSysProd_MPG10;
            }
            set
            {
                isSysProd_MPG10 = value;

                OnPropertyChanged("IsSysProdMPG10");
            }
        }

        //product code11

        public string SysProdCode11
        {
            get
            {
                return sysProd_Code11;
            }
            // Product 11 code, same pattern as earlier slots.
            set
            {
                sysProd_Code11 = value;

                OnPropertyChanged("SysProdCode11");
            }
        }

        public string SysProdDescription11
        {
            get
            {
                return sysProd_Description11;
            }
            set
            {
                sysProd_Description11 = value;

                OnPropertyChanged("SysProdDescription11");
            }
        }

        public string SysProdSName11
        {
            get
            {
                return sysProd_Sname11;
            }
            set
            {
                sysProd_Sname11 = value;

                OnPropertyChanged("SysProdSName11");
            }
        }

        public bool IsSysProdMPG11
        {
            get
            {
                return isSysProd_MPG11;
            }
            set
            {
                isSysProd_MPG11 = value;

                OnPropertyChanged("IsSysProdMPG11");
            }
        }

        //product code12

        public string SysProdCode12
        {
            get
            {
                return sysProd_Code12;
            }
            // Product 12 code; null is accepted by the setter.
            set
            {
                sysProd_Code12 = value;

                OnPropertyChanged("SysProdCode12");
            }
        }

        public string SysProdDescription12
        {
            get
            {
                return sysProd_Description12;
            }
            set
            {
                sysProd_Description12 = value;

                OnPropertyChanged("SysProdDescription12");
            }
        }

        public string SysProdSName12
        {
            get
            {
                return sysProd_Sname12;
            }
            set
            {
                sysProd_Sname12 = value;

                OnPropertyChanged("SysProdSName12");
            }
        }

        public bool IsSysProdMPG12
        {
            get
            {
                return isSysProd_MPG12;
            }
            set
            {
                isSysProd_MPG12 = value;

                OnPropertyChanged("IsSysProdMPG12");
            }
        }

        //product code13

        public string SysProdCode13
        {
            get
            {
                return sysProd_Code13;
            }
            // Product 13 code, stored without validation.
            set
            {
                sysProd_Code13 = value;

                OnPropertyChanged("SysProdCode13");
            }
        }

        public string SysProdDescription13
        {
            get
            {
                return sysProd_Description13;
            }
            set
            {
                sysProd_Description13 = value;

                OnPropertyChanged("SysProdDescription13");
            }
        }

        public string SysProdSName13
        {
            get
            {
                return sysProd_Sname13;
            }
            set
            {
                sysProd_Sname13 = value;

                OnPropertyChanged("SysProdSName13");
            }
        }

        public bool IsSysProdMPG13
        {
            get
            {
                return isSysProd_MPG13;
            }
            set
            {
                isSysProd_MPG13 = value;

                OnPropertyChanged("IsSysProdMPG13");
            }
        }

        //product code14

        public string SysProdCode14
        {
            get
            {
                return sysProd_Code14;
            }
            // Product 14 code, no link to slot 13 or 15.
            set
            {
                sysProd_Code14 = value;

                OnPropertyChanged("SysProdCode14");
            }
        }

        public string SysProdDescription14
        {
            get
            {
                return sysProd_Description14;
            }
            set
            {
                sysProd_Description14 = value;

                OnPropertyChanged("SysProdDescription14");
            }
        }

        public string SysProdSName14
        {
            get
            {
                return sysProd_Sname14;
            }
            set
            {
                sysProd_Sname14 = value;

                OnPropertyChanged("SysProdSName14");
            }
        }

        public bool IsSysProdMPG14
        {
            get
            {
                return isSysProd_MPG14;
            }
            set
            {
                isSysProd_MPG14 = value;

                OnPropertyChanged("IsSysProdMPG14");
            }
        }

        //product code15

        public string SysProdCode15
        {
            get
            {
                return sysProd_Code15;
            }
            // Product 15 code, stored verbatim.
            set
            {
                sysProd_Code15 = value;

                OnPropertyChanged("SysProdCode15");
            }
        }

        public string SysProdDescription15
        {
            get
            {
                return sysProd_Description15;
            }
            set
            {
                sysProd_Description15 = value;

                OnPropertyChanged("SysProdDescription15");
            }
        }

        public string SysProdSName15
        {
            get
            {
                return sysProd_Sname15;
            }
            set
            {
                sysProd_Sname15 = value;

                OnPropertyChanged("SysProdSName15");
            }
        }

        public bool IsSysProdMPG15
        {
            get
            {
                return isSysProd_MPG15;
            }
            set
            {
                isSysProd_MPG15 = value;

                OnPropertyChanged("IsSysProdMPG15");
            }
        }

        //product code16

        public string SysProdCode16
        {
            get
            {
                return sysProd_Code16;
            }
            // Product 16 code, independent of the other slots.
            set
            {
                sysProd_Code16 = value;

                OnPropertyChanged("SysProdCode16");
            }
        }

        public string SysProdDescription16
        {
            get
            {
                return sysProd_Description16;
            }
            set
            {
                sysProd_Description16 = value;

                OnPropertyChanged("SysProdDescription16");
            }
        }

        public string SysProdSName16
        {
            get
            {
                return sysProd_Sname16;
            }
            set
            {
                sysProd_Sname16 = value;

                OnPropertyChanged("SysProdSName16");
            }
        }

        public bool IsSysProdMPG16
        {
            get
            {
                return isSysProd_MPG16;
            }
            set
            {
                isSysProd_MPG16 = value;

                OnPropertyChanged("IsSysProdMPG16");
            }
        }

        //product code17

        public string SysProdCode17
        {
            get
            {
                return sysProd_Code17;
            }
            // Product 17 code; duplicates across slots are not detected here.
            set
            {
                sysProd_Code17 = value;

                OnPropertyChanged("SysProdCode17");
            }
        }

        public string SysProdDescription17
        {
            get
            {
                return sysProd_Description17;
            }
            set
            {
                sysProd_Description17 = value;

                OnPropertyChanged("SysProdDescription17");
            }
        }

        public string SysProdSName17
        {
            get
            {
                return sysProd_Sname17;
            }
            set
            {
                sysProd_Sname17 = value;

                OnPropertyChanged("SysProdSName17");
            }
        }

        public bool IsSysProdMPG17
        {
            get
            {
                return isSysProd_MPG17;
            }
            set
            {
                isSysProd_MPG17 = value;

                OnPropertyChanged("IsSysProdMPG17");
            }
        }

        //product code18

        public string SysProdCode18
        {
            get
            {
                return sysProd_Code18;
            }
            // Product 18 code, plain store and notify.
            set
            {
                sysProd_Code18 = value;

                OnPropertyChanged("SysProdCode18");
            }
        }

        public string SysProdDescription18
        {
            get
            {
                return sysProd_Description18;
            }
            set
            {
                sysProd_Description18 = value;

                OnPropertyChanged("SysProdDescription18");
            }
        }

        public string SysProdSName18
        {
            get
            {
                return sysProd_Sname18;
            }
            set
            {
                sysProd_Sname18 = value;

                OnPropertyChanged("SysProdSName18");
            }
        }

        public bool IsSysProdMPG18
        {
            get
            {
                return isSysProd_MPG18;
            }
            set
            {
                isSysProd_MPG18 = value;

                OnPropertyChanged("IsSysProdMPG18");
            }
        }

        //product code19

        public string SysProdCode19
        {
            get
            {
                return sysProd_Code19;
            }
            // Product 19 code, same unchecked handling.
            set
            {
                sysProd_Code19 = value;

                OnPropertyChanged("SysProdCode19");
            }
        }

        public string SysProdDescription19
        {
            get
            {
                return sysProd_Description19;
            }
            set
            {
                sysProd_Description19 = value;

                OnPropertyChanged("SysProdDescription19");
            }
        }

        public string SysProdSName19
        {
            get
            {
                return sysProd_Sname19;
            }
            set
            {
                sysProd_Sname19 = value;

                OnPropertyChanged("SysProdSName19");
            }
        }

        public bool IsSysProdMPG19
        {
            get
            {
                return isSysProd_MPG19;
            }
            set
            {
                isSysProd_MPG19 = value;

                OnPropertyChanged("IsSysProdMPG19");
            }
        }

        //product code20

        public string SysProdCode20
        {
            get
            {
                return sysProd_Code20;
            }
            // Product 20 code, independent slot.
            set
            {
                sysProd_Code20 = value;

                OnPropertyChanged("SysProdCode20");
            }
        }

        public string SysProdDescription20
        {
            get
            {
                return sysProd_Description20;
            }
            set
            {
                sysProd_Description20 = value;

                OnPropertyChanged("SysProdDescription20");
            }
        }

        public string SysProdSName20
        {
            get
            {
                return sysProd_Sname20;
            }
            set
            {
                sysProd_Sname20 = value;

                OnPropertyChanged("SysProdSName20");
            }
        }

        public bool IsSysProdMPG20
        {
            get
            {
                return isSysProd_MPG20;
            }
            set
            {
                isSysProd_MPG20 = value;

                OnPropertyChanged("IsSysProdMPG20");
            }
        }

        //product code21

        public string SysProdCode21
        {
            get
            {
                return sysProd_Code21;
            }
            // Product 21 code; its three companion properties must be set separately.
            set
            {
                sysProd_Code21 = value;

                OnPropertyChanged("SysProdCode21");
            }
        }

        public string SysProdDescription21
        {
            get
            {
                return sysProd_Description21;
            }
            set
            {
                sysProd_Description21 = value;

                OnPropertyChanged("SysProdDescription21");
            }
        }

        public string SysProdSName21
        {
            get
            {
                return sysProd_Sname21;
            }
            set
            {
                sysProd_Sname21 = value;

                OnPropertyChanged("SysProdSName21");
            }
        }

        public bool IsSysProdMPG21
        {
            get
            {
                return isSysProd_MPG21;
            }
            set
            {
                isSysProd_MPG21 = value;

                OnPropertyChanged("IsSysProdMPG21");
            }
        }

        //product code22

        public string SysProdCode22
        {
            get
            {
                return sysProd_Code22;
            }
            // Product 22 code, stored as given.
            set
            {
                sysProd_Code22 = value;

                OnPropertyChanged("SysProdCode22");
            }
        }

        public string SysProdDescription22
        {
            get
            {
                return sysProd_Description22;
            }
            set
            {
                sysProd_Description22 = value;

                OnPropertyChanged("SysProdDescription22");
            }
        }

        public string SysProdSName22
        {
            get
            {
                return sysProd_Sname22;
            }
            set
            {
                sysProd_Sname22 = value;

                OnPropertyChanged("SysProdSName22");
            }
        }

        public bool IsSysProdMPG22
        {
            get
            {
                return isSysProd_MPG22;
            }
            set
            {
                isSysProd_MPG22 = value;

                OnPropertyChanged("IsSysProdMPG22");
            }
        }

        //product code23

        public string SysProdCode23
        {
            get
            {
                return sysProd_Code23;
            }
            // Product 23 code, second to last slot.
            set
            {
                sysProd_Code23 = value;

                OnPropertyChanged("SysProdCode23");
            }
        }

        public string SysProdDescription23
        {
            get
            {
                return sysProd_Description23;
            }
            set
            {
                sysProd_Description23 = value;

                OnPropertyChanged("SysProdDescription23");
            }
        }

        public string SysProdSName23
        {
            get
            {
                return sysProd_Sname23;
            }
            set
            {
                sysProd_Sname23 = value;

                OnPropertyChanged("SysProdSName23");
            }
        }

        public bool IsSysProdMPG23
        {
            get
            {
                return isSysProd_MPG23;
            }
            set
            {
                isSysProd_MPG23 = value;

                OnPropertyChanged("IsSysProdMPG23");
            }
        }

        //product code24

        public string SysProdCode24
        {
            get
            {
                return sysProd_Code24;
            }
            // Product 24 code; this slot is the last, so 24 is the upper bound of the product
            // series.
            set
            {
                sysProd_Code24 = value;

                OnPropertyChanged("SysProdCode24");
            }
        }

        public string SysProdDescription24
        {
            get
            {
                return sysProd_Description24;
            }
            set
            {
                sysProd_Description24 = value;

                OnPropertyChanged("SysProdDescription24");
            }
        }

        public string SysProdSName24
        {
            get
            {
                return sysProd_Sname24;
            }
            set
            {
                sysProd_Sname24 = value;

                OnPropertyChanged("SysProdSName24");
            }
        }

        /// <summary>
        /// Flag for product 24, the final property of the product series.
        /// </summary>
        public bool IsSysProdMPG24
        {
            get
            {
                return isSysProd_MPG24;
            }
            set
            {
                isSysProd_MPG24 = value;

                OnPropertyChanged("IsSysProdMPG24");
            }
        }
        #endregion
    }
}
