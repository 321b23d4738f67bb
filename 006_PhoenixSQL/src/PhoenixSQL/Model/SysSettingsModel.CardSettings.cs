/*
 * Exposes numbered card settings as string properties for change notification on the
 * SysSettingsModel partial class: daily limit code and description rows, chip key method rows,
 * card status rows and custom message prompt groups. Every getter returns its backing field
 * unchanged, and every setter writes the field and then passes the property's own name to
 * OnPropertyChanged. Most setters store the incoming text exactly as given. The prompt Type
 * setters narrow their input to a fixed set of one-character codes, and the prompt Length setters
 * strip characters that are not numbers. Because that narrowing happens before the notification, a
 * listener that re-reads the property sees the stored, corrected text rather than the raw input.
 */
using System;
using System.ComponentModel;

namespace PhoenixSQL.Model
{
    partial class SysSettingsModel : INotifyPropertyChanged
    {
        #region TIME LIMITS

        /// <summary>
        /// Pure pass-through: the getter returns the backing field and the setter stores whatever
        /// it is given, including null, empty or padded text, with no trimming or validation.
        /// </summary>
        public string SysChipKeyDailyLimitDescription1
        {
            get { return sysChipKeyDailyLimit_Description1; }
            // No comparison with the old value is made, so assigning identical text still calls
            // OnPropertyChanged every time.
            set
            {
                sysChipKeyDailyLimit_Description1 = value;
                // The literal must match the property name exactly, because listeners match on the
                // name they receive; renaming the property without updating this string would
                // leave bound controls showing stale text.
                OnPropertyChanged("SysChipKeyDailyLimitDescription1");
            }
        }

        /// <summary>
        /// Code and Description with the same numeric suffix form one row only by naming; setting a
        /// code never updates or clears its description, so callers keep both halves consistent
        /// themselves.
        /// </summary>
        public string SysChipKeyDailyLimitCode2
        {
            get { return sysChipKeyDailyLimit_Code2; }
            set
            {
                sysChipKeyDailyLimit_Code2 = value;
                OnPropertyChanged("SysChipKeyDailyLimitCode2");
            }
        }

        public string SysChipKeyDailyLimitDescription2
        {
            get { return sysChipKeyDailyLimit_Description2; }
            set
            {
                sysChipKeyDailyLimit_Description2 = value;
                OnPropertyChanged("SysChipKeyDailyLimitDescription2");
            }
        }

        /// <summary>
        /// Like its neighbours, this setter keeps the caller's exact string, so letter case and
        /// surrounding spaces survive into the stored code.
        /// </summary>
        public string SysChipKeyDailyLimitCode3
        {
            get { return sysChipKeyDailyLimit_Code3; }
            set
            {
                sysChipKeyDailyLimit_Code3 = value;
                OnPropertyChanged("SysChipKeyDailyLimitCode3");
            }
        }

        public string SysChipKeyDailyLimitDescription3
        {
            get { return sysChipKeyDailyLimit_Description3; }
            set
            {
                sysChipKeyDailyLimit_Description3 = value;
                OnPropertyChanged("SysChipKeyDailyLimitDescription3");
            }
        }

        public string SysChipKeyDailyLimitCode4
        {
            get { return sysChipKeyDailyLimit_Code4; }
            set
            {
                sysChipKeyDailyLimit_Code4 = value;
                OnPropertyChanged("SysChipKeyDailyLimitCode4");
            }
        }

        public string SysChipKeyDailyLimitDescription4
        {
            get { return sysChipKeyDailyLimit_Description4; }
            set
            {
                sysChipKeyDailyLimit_Description4 = value;
                OnPropertyChanged("SysChipKeyDailyLimitDescription4");
            }
        }

        public string SysChipKeyDailyLimitCode5
        {
            get { return sysChipKeyDailyLimit_Code5; }
            set
            {
                sysChipKeyDailyLimit_Code5 = value;
                OnPropertyChanged("SysChipKeyDailyLimitCode5");
            }
        }

        public string SysChipKeyDailyLimitDescription5
        {
            get { return sysChipKeyDailyLimit_Description5; }
            set
            {
                sysChipKeyDailyLimit_Description5 = value;
                OnPropertyChanged("SysChipKeyDailyLimitDescription5");
            }
        }

        public string SysChipKeyDailyLimitCode6
        {
            get { return sysChipKeyDailyLimit_Code6; }
            set
            {
                sysChipKeyDailyLimit_Code6 = value;
                OnPropertyChanged("SysChipKeyDailyLimitCode6");
            }
        }

        public string SysChipKeyDailyLimitDescription6
        {
            get { return sysChipKeyDailyLimit_Description6; }
            set
            {
                sysChipKeyDailyLimit_Description6 = value;
                OnPropertyChanged("SysChipKeyDailyLimitDescription6");
            }
        }

        /// <summary>
        /// The field is written before the notification, so a listener reading
        /// SysChipKeyDailyLimitCode7 inside the callback already sees the new value.
        /// </summary>
        public string SysChipKeyDailyLimitCode7
        {
            get { return sysChipKeyDailyLimit_Code7; }
            set
            {
                sysChipKeyDailyLimit_Code7 = value;
                OnPropertyChanged("SysChipKeyDailyLimitCode7");
            }
        }

        public string SysChipKeyDailyLimitDescription7
        {
            get { return sysChipKeyDailyLimit_Description7; }
            set
            {
                sysChipKeyDailyLimit_Description7 = value;
                OnPropertyChanged("SysChipKeyDailyLimitDescription7");
            }
        }

        public string SysChipKeyDailyLimitCode8
        {
            get { return sysChipKeyDailyLimit_Code8; }
            set
            {
                sysChipKeyDailyLimit_Code8 = value;
                OnPropertyChanged("SysChipKeyDailyLimitCode8");
            }
        }

        public string SysChipKeyDailyLimitDescription8
        {
            get { return sysChipKeyDailyLimit_Description8; }
            set
            {
                sysChipKeyDailyLimit_Description8 = value;
                OnPropertyChanged("SysChipKeyDailyLimitDescription8");
            }
        }

        /// <summary>
        /// The suffixes in this region are fixed by the declared properties; nothing here checks or
        /// maps an index at run time.
        /// </summary>
        public string SysChipKeyDailyLimitCode9
        {
            get { return sysChipKeyDailyLimit_Code9; }
            set
            {
                sysChipKeyDailyLimit_Code9 = value;
                OnPropertyChanged("SysChipKeyDailyLimitCode9");
            }
        }

        public string SysChipKeyDailyLimitDescription9
        {
            get { return sysChipKeyDailyLimit_Description9; }
            set
            {
                sysChipKeyDailyLimit_Description9 = value;
                OnPropertyChanged("SysChipKeyDailyLimitDescription9");
            }
        }
        #endregion TIME LIMITS

        #region CHIPKEY AUTHORIZATION METHOD

        /// <summary>
        /// Authorization method rows in this region are numbered 0 to 4, and each is a
        /// Code/Description pair with no validation on either half.
        /// </summary>
        public string SysChipKeyMethodCode0
        {
            get { return sysChipKeyMethod_Code0; }
            set
            {
                sysChipKeyMethod_Code0 = value;
                OnPropertyChanged("SysChipKeyMethodCode0");
            }
        }

        /// <summary>
        /// The description is stored verbatim and notified under its own name, so changing display
        /// text leaves the paired SysChipKeyMethodCode0 untouched.
        /// </summary>
        public string SysChipKeyMethodDescription0
        {
            get { return sysChipKeyMethod_Description0; }
            set
            {
                sysChipKeyMethod_Description0 = value;
                OnPropertyChanged("SysChipKeyMethodDescription0");
            }
        }

        public string SysChipKeyMethodCode1
        {
            get { return sysChipKeyMethod_Code1; }
            set
            {
                sysChipKeyMethod_Code1 = value;
                OnPropertyChanged("SysChipKeyMethodCode1");
            }
        }

        public string SysChipKeyMethodDescription1
        {
            get { return sysChipKeyMethod_Description1; }
            set
            {
                sysChipKeyMethod_Description1 = value;
                OnPropertyChanged("SysChipKeyMethodDescription1");
            }
        }

        public string SysChipKeyMethodCode2
        {
            get { return sysChipKeyMethod_Code2; }
            set
            {
                sysChipKeyMethod_Code2 = value;
                OnPropertyChanged("SysChipKeyMethodCode2");
            }
        }

        public string SysChipKeyMethodDescription2
        {
            get { return sysChipKeyMethod_Description2; }
            set
            {
                sysChipKeyMethod_Description2 = value;
                OnPropertyChanged("SysChipKeyMethodDescription2");
            }
        }

        public string SysChipKeyMethodCode3
        {
            get { return sysChipKeyMethod_Code3; }
            set
            {
                sysChipKeyMethod_Code3 = value;
                OnPropertyChanged("SysChipKeyMethodCode3");
            }
        }

        public string SysChipKeyMethodDescription3
        {
            get { return sysChipKeyMethod_Description3; }
            set
            {
                sysChipKeyMethod_Description3 = value;
                OnPropertyChanged("SysChipKeyMethodDescription3");
            }
        }

        public string SysChipKeyMethodCode4
        {
            get { return sysChipKeyMethod_Code4; }
            set
            {
                sysChipKeyMethod_Code4 = value;
                OnPropertyChanged("SysChipKeyMethodCode4");
            }
        }

        public string SysChipKeyMethodDescription4
        {
            get { return sysChipKeyMethod_Description4; }
            set
            {
                sysChipKeyMethod_Description4 = value;
                OnPropertyChanged("SysChipKeyMethodDescription4");
            }
        }
        #endregion CHIPKEY AUTHORIZATION METHOD

        #region CARD STATUS SETTINGS

        /// <summary>
        /// Card status rows run from index 0 to 15, sixteen Code/Description pairs; all thirty-two
        /// of their setters are plain stores followed by a notification, unlike the prompt Type and
        /// Length setters further down.
        /// </summary>
        public string SysCardStatusCode0
        {
            get { return sysCardStatus_Code0; }
            set
            {
                sysCardStatus_Code0 = value;
                OnPropertyChanged("SysCardStatusCode0");
            }
        }

        public string SysCardStatusDescription0
        {
            get { return sysCardStatus_Description0; }
            set
            {
                sysCardStatus_Description0 = value;
                OnPropertyChanged("SysCardStatusDescription0");
            }
        }

        public string SysCardStatusCode1
        {
            get { return sysCardStatus_Code1; }
            set
            {
                sysCardStatus_Code1 = value;
                OnPropertyChanged("SysCardStatusCode1");
            }
        }

        public string SysCardStatusDescription1
        {
            get { return sysCardStatus_Description1; }
            set
            {
                sysCardStatus_Description1 = value;
                OnPropertyChanged("SysCardStatusDescription1");
            }
        }

        public string SysCardStatusCode2
        {
            get { return sysCardStatus_Code2; }
            set
            {
                sysCardStatus_Code2 = value;
                OnPropertyChanged("SysCardStatusCode2");
            }
        }

        public string SysCardStatusDescription2
        {
            get { return sysCardStatus_Description2; }
            set
            {
                sysCardStatus_Description2 = value;
                OnPropertyChanged("SysCardStatusDescription2");
            }
        }

        public string SysCardStatusCode3
        {
            get { return sysCardStatus_Code3; }
            set
            {
                sysCardStatus_Code3 = value;
                OnPropertyChanged("SysCardStatusCode3");
            }
        }

        public string SysCardStatusDescription3
        {
            get { return sysCardStatus_Description3; }
            set
            {
                sysCardStatus_Description3 = value;
                OnPropertyChanged("SysCardStatusDescription3");
            }
        }

        public string SysCardStatusCode4
        {
            get { return sysCardStatus_Code4; }
            set
            {
                sysCardStatus_Code4 = value;
                OnPropertyChanged("SysCardStatusCode4");
            }
        }

        public string SysCardStatusDescription4
        {
            get { return sysCardStatus_Description4; }
            set
            {
                sysCardStatus_Description4 = value;
                OnPropertyChanged("SysCardStatusDescription4");
            }
        }

        /// <summary>
        /// A code set to null or "" is stored and notified like any other value; consumers reading
        /// the status rows must cope with empty entries.
        /// </summary>
        public string SysCardStatusCode5
        {
            get { return sysCardStatus_Code5; }
            set
            {
                sysCardStatus_Code5 = value;
                OnPropertyChanged("SysCardStatusCode5");
            }
        }

        public string SysCardStatusDescription5
        {
            get { return sysCardStatus_Description5; }
            set
            {
                sysCardStatus_Description5 = value;
                OnPropertyChanged("SysCardStatusDescription5");
            }
        }

        public string SysCardStatusCode6
        {
            get { return sysCardStatus_Code6; }
            set
            {
                sysCardStatus_Code6 = value;
                OnPropertyChanged("SysCardStatusCode6");
            }
        }

        public string SysCardStatusDescription6
        {
            get { return sysCardStatus_Description6; }
            set
            {
                sysCardStatus_Description6 = value;
                OnPropertyChanged("SysCardStatusDescription6");
            }
        }

        public string SysCardStatusCode7
        {
            get { return sysCardStatus_Code7; }
            set
            {
                sysCardStatus_Code7 = value;
                OnPropertyChanged("SysCardStatusCode7");
            }
        }

        public string SysCardStatusDescription7
        {
            get { return sysCardStatus_Description7; }
            set
            {
                sysCardStatus_Description7 = value;
                OnPropertyChanged("SysCardStatusDescription7");
            }
        }

        public string SysCardStatusCode8
        {
            get { return sysCardStatus_Code8; }
            set
            {
                sysCardStatus_Code8 = value;
                OnPropertyChanged("SysCardStatusCode8");
            }
        }

        public string SysCardStatusDescription8
        {
            get { return sysCardStatus_Description8; }
            set
            {
                sysCardStatus_Description8 = value;
                OnPropertyChanged("SysCardStatusDescription8");
            }
        }

        public string SysCardStatusCode9
        {
            get { return sysCardStatus_Code9; }
            set
            {
                sysCardStatus_Code9 = value;
                OnPropertyChanged("SysCardStatusCode9");
            }
        }

        public string SysCardStatusDescription9
        {
            get { return sysCardStatus_Description9; }
            set
            {
                sysCardStatus_Description9 = value;
                OnPropertyChanged("SysCardStatusDescription9");
            }
        }

        public string SysCardStatusCode10
        {
            get { return sysCardStatus_Code10; }
            set
            {
                sysCardStatus_Code10 = value;
                OnPropertyChanged("SysCardStatusCode10");
            }
        }

        public string SysCardStatusDescription10
        {
            get { return sysCardStatus_Description10; }
            set
            {
                sysCardStatus_Description10 = value;
                OnPropertyChanged("SysCardStatusDescription10");
            }
        }

        public string SysCardStatusCode11
        {
            get { return sysCardStatus_Code11; }
            set
            {
                sysCardStatus_Code11 = value;
                OnPropertyChanged("SysCardStatusCode11");
            }
        }

        public string SysCardStatusDescription11
        {
            get { return sysCardStatus_Description11; }
            set
            {
                sysCardStatus_Description11 = value;
                OnPropertyChanged("SysCardStatusDescription11");
            }
        }

        public string SysCardStatusCode12
        {
            get { return sysCardStatus_Code12; }
            set
            {
                sysCardStatus_Code12 = value;
                OnPropertyChanged("SysCardStatusCode12");
            }
        }

        public string SysCardStatusDescription12
        {
            get { return sysCardStatus_Description12; }
            set
            {
                sysCardStatus_Description12 = value;
                OnPropertyChanged("SysCardStatusDescription12");
            }
        }

        public string SysCardStatusCode13
        {
            get { return sysCardStatus_Code13; }
            set
            {
                sysCardStatus_Code13 = value;
                OnPropertyChanged("SysCardStatusCode13");
            }
        }

        public string SysCardStatusDescription13
        {
            get { return sysCardStatus_Description13; }
            set
            {
                sysCardStatus_Description13 = value;
                OnPropertyChanged("SysCardStatusDescription13");
            }
        }

        public string SysCardStatusCode14
        {
            get { return sysCardStatus_Code14; }
            set
            {
                sysCardStatus_Code14 = value;
                OnPropertyChanged("SysCardStatusCode14");
            }
        }

        public string SysCardStatusDescription14
        {
            get { return sysCardStatus_Description14; }
            set
            {
                sysCardStatus_Description14 = value;
                OnPropertyChanged("SysCardStatusDescription14");
            }
        }

        /// <summary>
        /// Index 15 is the highest card status row; a further row needs both a field pair and a
        /// matching name literal in each OnPropertyChanged call.
        /// </summary>
        public string SysCardStatusCode15
        {
            get { return sysCardStatus_Code15; }
            set
            {
                sysCardStatus_Code15 = value;
                OnPropertyChanged("SysCardStatusCode15");
            }
        }

        public string SysCardStatusDescription15
        {
            get { return sysCardStatus_Description15; }
            set
            {
                sysCardStatus_Description15 = value;
                OnPropertyChanged("SysCardStatusDescription15");
            }
        }
        #endregion CARD STATUS SETTINGS

        #region CUSTOM MSG SETTINGS

        #region 0
        /// <summary>
        /// Groups 0 to 11 each bundle an ID, a Description, a Type and a Length that share one
        /// suffix; ID and Description are stored as given, while Type and Length are normalized by
        /// their setters.
        /// </summary>
        public string SysMsgPromptID0
        {
            get { return sysMsgPrompt_ID0; }
            set
            {
                sysMsgPrompt_ID0 = value;
                OnPropertyChanged("SysMsgPromptID0");
            }
        }

        public string SysMsgPromptDescription0
        {
            get { return sysMsgPrompt_Description0; }
            set
            {
                sysMsgPrompt_Description0 = value;
                OnPropertyChanged("SysMsgPromptDescription0");
            }
        }

        /// <summary>
        /// Keeps only the four one-character codes "A", "H", "N" and "?"; any other input is
        /// replaced by an empty string, so after any assignment through this setter the field holds
        /// one of those five values.
        /// </summary>
        public string SysMsgPromptType0
        {
            get { return sysMsgPrompt_Type0; }
            set
            {
                // The raw value goes into the field first because the four comparisons below read
                // the field, not value; testing before this write would judge the previous type
                // instead.
                sysMsgPrompt_Type0 = value;
                if (sysMsgPrompt_Type0 == "A" || sysMsgPrompt_Type0 == "H" || sysMsgPrompt_Type0 == "N" || sysMsgPrompt_Type0 == "?")
                {
                    sysMsgPrompt_Type0 = value;
                }
                else
                {
                    // Worked cases: "N" stays "N"; "n" becomes "" because == on strings is ordinal
                    // and case-sensitive; " A" with a leading space becomes ""; null fails all
                    // four tests and becomes "", so this property never keeps null.
                    sysMsgPrompt_Type0 = "";
                }
                // The notification is sent in both branches, so a bound editor re-reads the
                // property and a rejected entry reverts to empty text instead of keeping what was
                // typed.
                OnPropertyChanged("SysMsgPromptType0");
            }
        }

        /// <summary>
        /// Stores a numbers-only string: each character for which Char.IsNumber is false is removed
        /// before the field is written, and the result stays text rather than being parsed, so
        /// leading zeros such as "007" and an empty result both survive.
        /// </summary>
        public string SysMsgPromptLength0
        {
            get { return sysMsgPrompt_Length0; }
            // value must not be null: the foreach below would throw NullReferenceException before
            // the field or the notification is touched, leaving the previous length in place.
            set
            {
                // foreach keeps the string that value referenced when the loop began, and
                // reassigning value inside the loop does not change what is enumerated, so every
                // original character is visited. Example: "1a2b" visits 1, a, 2 and b and ends as
                // "12".
                foreach (var c in value)
                {
                    // Char.IsNumber is true for every Unicode number category, not only ASCII 0 to
                    // 9, so characters such as superscript two or the one-half fraction are kept
                    // in the stored text.
                    if (!Char.IsNumber(c))
                    {
                        // Replace removes every occurrence at once, so later visits to the same
                        // character are no-ops. Example: "x1x" becomes "1" on the first x, and the
                        // second x changes nothing.
                        value = value.Replace(c.ToString(), "");
                    }
                }
                // More results: "-5" becomes "5" because the sign is dropped, "2.5" becomes "25"
                // because the point is dropped, and "abc" becomes "".
                sysMsgPrompt_Length0 = value;
                // The notification follows the stripping, so a bound view shows the cleaned digits
                // rather than the characters that were entered.
                OnPropertyChanged("SysMsgPromptLength0");
            }
        }
        #endregion 0

        #region 1
        /// <summary>
        /// The ID is stored untouched; unlike the Length beside it, letters and symbols are kept.
        /// </summary>
        public string SysMsgPromptID1
        {
            get { return sysMsgPrompt_ID1; }
            set
            {
                sysMsgPrompt_ID1 = value;
                OnPropertyChanged("SysMsgPromptID1");
            }
        }

        public string SysMsgPromptDescription1
        {
            get { return sysMsgPrompt_Description1; }
            set
            {
                sysMsgPrompt_Description1 = value;
                OnPropertyChanged("SysMsgPromptDescription1");
            }
        }

        /// <summary>
        /// Same four-code filter as group 0: "H" is stored as "H", while "HH" fails every equality
        /// test and is stored as "".
        /// </summary>
        public string SysMsgPromptType1
        {
            get { return sysMsgPrompt_Type1; }
            set
            {
                sysMsgPrompt_Type1 = value;
                if (sysMsgPrompt_Type1 == "A" || sysMsgPrompt_Type1 == "H" || sysMsgPrompt_Type1 == "N" || sysMsgPrompt_Type1 == "?")
                {
                    sysMsgPrompt_Type1 = value;
                }
                else
                {
                    sysMsgPrompt_Type1 = "";
                }
                OnPropertyChanged("SysMsgPromptType1");
            }
        }

        /// <summary>
        /// Example: "10 chars" becomes "10", since the space and each letter are removed by their
        /// own Replace call.
        /// </summary>
        public string SysMsgPromptLength1
        {
            get { return sysMsgPrompt_Length1; }
            set
            {
                foreach (var c in value)
                {
                    if (!Char.IsNumber(c))
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                sysMsgPrompt_Length1 = value;
                OnPropertyChanged("SysMsgPromptLength1");
            }
        }
        #endregion 1

        #region 2
        public string SysMsgPromptID2
        {
            get { return sysMsgPrompt_ID2; }
            set
            {
                sysMsgPrompt_ID2 = value;
                OnPropertyChanged("SysMsgPromptID2");
            }
        }

        public string SysMsgPromptDescription2
        {
            get { return sysMsgPrompt_Description2; }
            set
            {
                sysMsgPrompt_Description2 = value;
                OnPropertyChanged("SysMsgPromptDescription2");
            }
        }

        /// <summary>
        /// "?" is one of the accepted codes and is kept literally; an empty string fails all four
        /// tests and is stored as "".
        /// </summary>
        public string SysMsgPromptType2
        {
            get { return sysMsgPrompt_Type2; }
            set
            {
                sysMsgPrompt_Type2 = value;
                if (sysMsgPrompt_Type2 == "A" || sysMsgPrompt_Type2 == "H" || sysMsgPrompt_Type2 == "N" || sysMsgPrompt_Type2 == "?")
                {
                    sysMsgPrompt_Type2 = value;
                }
                else
                {
                    sysMsgPrompt_Type2 = "";
                }
                OnPropertyChanged("SysMsgPromptType2");
            }
        }

        /// <summary>
        /// Full-width digits are Unicode decimal digits, so Char.IsNumber keeps them as they are;
        /// they are not converted to ASCII digits.
        /// </summary>
        public string SysMsgPromptLength2
        {
            get { return sysMsgPrompt_Length2; }
            set
            {
                foreach (var c in value)
                {
                    if (!Char.IsNumber(c))
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                sysMsgPrompt_Length2 = value;
                OnPropertyChanged("SysMsgPromptLength2");
            }
        }
        #endregion 2

        #region 3
        public string SysMsgPromptID3
        {
            get { return sysMsgPrompt_ID3; }
            set
            {
                sysMsgPrompt_ID3 = value;
                OnPropertyChanged("SysMsgPromptID3");
            }
        }

        public string SysMsgPromptDescription3
        {
            get { return sysMsgPrompt_Description3; }
            set
            {
                sysMsgPrompt_Description3 = value;
                OnPropertyChanged("SysMsgPromptDescription3");
            }
        }

        /// <summary>
        /// The comparisons read sysMsgPrompt_Type3, so the assignment must stay ahead of them, or a
        /// valid code would be judged against the old field value.
        /// </summary>
        public string SysMsgPromptType3
        {
            get { return sysMsgPrompt_Type3; }
            set
            {
                sysMsgPrompt_Type3 = value;
                if (sysMsgPrompt_Type3 == "A" || sysMsgPrompt_Type3 == "H" || sysMsgPrompt_Type3 == "N" || sysMsgPrompt_Type3 == "?")
                {
                    sysMsgPrompt_Type3 = value;
                }
                else
                {
                    sysMsgPrompt_Type3 = "";
                }
                OnPropertyChanged("SysMsgPromptType3");
            }
        }

        /// <summary>
        /// White space is not a number, so a tab or newline pasted with the number is dropped too;
        /// two spaces, "7" and a trailing newline store as "7".
        /// </summary>
        public string SysMsgPromptLength3
        {
            get { return sysMsgPrompt_Length3; }
            set
            {
                foreach (var c in value)
                {
                    if (!Char.IsNumber(c))
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                sysMsgPrompt_Length3 = value;
                OnPropertyChanged("SysMsgPromptLength3");
            }
        }
        #endregion 3

        #region 4
        public string SysMsgPromptID4
        {
            get { return sysMsgPrompt_ID4; }
            set
            {
                sysMsgPrompt_ID4 = value;
                OnPropertyChanged("SysMsgPromptID4");
            }
        }
        public string SysMsgPromptDescription4
        {
            get { return sysMsgPrompt_Description4; }
            set
            {
                sysMsgPrompt_Description4 = value;
                OnPropertyChanged("SysMsgPromptDescription4");
            }
        }

        /// <summary>
        /// No trimming happens before the comparison, so "A " with a trailing space is rejected and
        /// stored as "".
        /// </summary>
        public string SysMsgPromptType4
        {
            get { return sysMsgPrompt_Type4; }
            set
            {
                sysMsgPrompt_Type4 = value;
                if (sysMsgPrompt_Type4 == "A" || sysMsgPrompt_Type4 == "H" || sysMsgPrompt_Type4 == "N" || sysMsgPrompt_Type4 == "?")
                {
                    sysMsgPrompt_Type4 = value;
                }
                else
                {
                    sysMsgPrompt_Type4 = "";
                }
                OnPropertyChanged("SysMsgPromptType4");
            }
        }

        /// <summary>
        /// Separators get no special handling: "1,000" loses its comma and is stored as "1000".
        /// </summary>
        public string SysMsgPromptLength4
        {
            get { return sysMsgPrompt_Length4; }
            set
            {
                foreach (var c in value)
                {
                    if (!Char.IsNumber(c))
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                sysMsgPrompt_Length4 = value;
                OnPropertyChanged("SysMsgPromptLength4");
            }
        }
        #endregion 4

        #region 5
        public string SysMsgPromptID5
        {
            get { return sysMsgPrompt_ID5; }
            set
            {
                sysMsgPrompt_ID5 = value;
                OnPropertyChanged("SysMsgPromptID5");
            }
        }
        public string SysMsgPromptDescription5
        {
            get { return sysMsgPrompt_Description5; }
            set
            {
                sysMsgPrompt_Description5 = value;
                OnPropertyChanged("SysMsgPromptDescription5");
            }
        }

        /// <summary>
        /// A value equal to the stored code still runs the test and still notifies; setting "N"
        /// twice keeps "N" and calls OnPropertyChanged twice.
        /// </summary>
        public string SysMsgPromptType5
        {
            get { return sysMsgPrompt_Type5; }
            set
            {
                sysMsgPrompt_Type5 = value;
                if (sysMsgPrompt_Type5 == "A" || sysMsgPrompt_Type5 == "H" || sysMsgPrompt_Type5 == "N" || sysMsgPrompt_Type5 == "?")
                {
                    sysMsgPrompt_Type5 = value;
                }
                else
                {
                    sysMsgPrompt_Type5 = "";
                }
                OnPropertyChanged("SysMsgPromptType5");
            }
        }

        /// <summary>
        /// Input made only of non-number characters, such as "--", becomes "", and that empty
        /// result is stored and notified like any other.
        /// </summary>
        public string SysMsgPromptLength5
        {
            get { return sysMsgPrompt_Length5; }
            set
            {
                foreach (var c in value)
                {
                    if (!Char.IsNumber(c))
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                sysMsgPrompt_Length5 = value;
                OnPropertyChanged("SysMsgPromptLength5");
            }
        }
        #endregion 5

        #region 6
        public string SysMsgPromptID6
        {
            get { return sysMsgPrompt_ID6; }
            set
            {
                sysMsgPrompt_ID6 = value;
                OnPropertyChanged("SysMsgPromptID6");
            }
        }

        public string SysMsgPromptDescription6
        {
            get { return sysMsgPrompt_Description6; }
            set
            {
                sysMsgPrompt_Description6 = value;
                OnPropertyChanged("SysMsgPromptDescription6");
            }
        }

        /// <summary>
        /// The result depends only on the incoming text, not on the previous type, so a rejected
        /// value clears an earlier valid code: "A" followed by "X" leaves "".
        /// </summary>
        public string SysMsgPromptType6
        {
            get { return sysMsgPrompt_Type6; }
            set
            {
                sysMsgPrompt_Type6 = value;
                if (sysMsgPrompt_Type6 == "A" || sysMsgPrompt_Type6 == "H" || sysMsgPrompt_Type6 == "N" || sysMsgPrompt_Type6 == "?")
                {
                    sysMsgPrompt_Type6 = value;
                }
                else
                {
                    sysMsgPrompt_Type6 = "";
                }
                OnPropertyChanged("SysMsgPromptType6");
            }
        }

        /// <summary>
        /// Each non-number character visited triggers one Replace pass over the whole current
        /// string, so the cost grows with the number of characters removed.
        /// </summary>
        public string SysMsgPromptLength6
        {
            get { return sysMsgPrompt_Length6; }
            set
            {
                foreach (var c in value)
                {
                    if (!Char.IsNumber(c))
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                sysMsgPrompt_Length6 = value;
                OnPropertyChanged("SysMsgPromptLength6");
            }
        }
        #endregion 6

        #region 7
        public string SysMsgPromptID7
        {
            get { return sysMsgPrompt_ID7; }
            set
            {
                sysMsgPrompt_ID7 = value;
                OnPropertyChanged("SysMsgPromptID7");
            }
        }

        public string SysMsgPromptDescription7
        {
            get { return sysMsgPrompt_Description7; }
            set
            {
                sysMsgPrompt_Description7 = value;
                OnPropertyChanged("SysMsgPromptDescription7");
            }
        }

        /// <summary>
        /// "?" is matched as a literal one-character string, not as a wildcard, so "A?" is rejected
        /// and stored as "".
        /// </summary>
        public string SysMsgPromptType7
        {
            get { return sysMsgPrompt_Type7; }
            set
            {
                sysMsgPrompt_Type7 = value;
                if (sysMsgPrompt_Type7 == "A" || sysMsgPrompt_Type7 == "H" || sysMsgPrompt_Type7 == "N" || sysMsgPrompt_Type7 == "?")
                {
                    sysMsgPrompt_Type7 = value;
                }
                else
                {
                    sysMsgPrompt_Type7 = "";
                }
                OnPropertyChanged("SysMsgPromptType7");
            }
        }

        /// <summary>
        /// Letter-number characters such as the Roman numeral twelve sign pass Char.IsNumber and
        /// are kept, even though they are not decimal digits.
        /// </summary>
        public string SysMsgPromptLength7
        {
            get { return sysMsgPrompt_Length7; }
            set
            {
                foreach (var c in value)
                {
                    if (!Char.IsNumber(c))
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                sysMsgPrompt_Length7 = value;
                OnPropertyChanged("SysMsgPromptLength7");
            }
        }
        #endregion 7

        #region 8
        public string SysMsgPromptID8
        {
            get { return sysMsgPrompt_ID8; }
            set
            {
                sysMsgPrompt_ID8 = value;
                OnPropertyChanged("SysMsgPromptID8");
            }
        }

        public string SysMsgPromptDescription8
        {
            get { return sysMsgPrompt_Description8; }
            set
            {
                sysMsgPrompt_Description8 = value;
                OnPropertyChanged("SysMsgPromptDescription8");
            }
        }

        /// <summary>
        /// A two-letter input such as "NA" is rejected as a whole rather than cut to its first
        /// letter, so it is stored as "".
        /// </summary>
        public string SysMsgPromptType8
        {
            get { return sysMsgPrompt_Type8; }
            set
            {
                sysMsgPrompt_Type8 = value;
                if (sysMsgPrompt_Type8 == "A" || sysMsgPrompt_Type8 == "H" || sysMsgPrompt_Type8 == "N" || sysMsgPrompt_Type8 == "?")
                {
                    sysMsgPrompt_Type8 = value;
                }
                else
                {
                    sysMsgPrompt_Type8 = "";
                }
                OnPropertyChanged("SysMsgPromptType8");
            }
        }

        /// <summary>
        /// "0" is a valid result and is stored as "0"; only characters are filtered, and no minimum
        /// or maximum is enforced on the number.
        /// </summary>
        public string SysMsgPromptLength8
        {
            get { return sysMsgPrompt_Length8; }
            set
            {
                foreach (var c in value)
                {
                    if (!Char.IsNumber(c))
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                sysMsgPrompt_Length8 = value;
                OnPropertyChanged("SysMsgPromptLength8");
            }
        }
        #endregion 8

        #region 9
        public string SysMsgPromptID9
        {
            get { return sysMsgPrompt_ID9; }
            set
            {
                sysMsgPrompt_ID9 = value;
                OnPropertyChanged("SysMsgPromptID9");
            }
        }

        public string SysMsgPromptDescription9
        {
            get { return sysMsgPrompt_Description9; }
            set
            {
                sysMsgPrompt_Description9 = value;
                OnPropertyChanged("SysMsgPromptDescription9");
            }
        }

        /// <summary>
        /// Code reading this property must handle "" alongside the four codes, since every rejected
        /// input, including null, lands there.
        /// </summary>
        public string SysMsgPromptType9
        {
            get { return sysMsgPrompt_Type9; }
            set
            {
                sysMsgPrompt_Type9 = value;
                if (sysMsgPrompt_Type9 == "A" || sysMsgPrompt_Type9 == "H" || sysMsgPrompt_Type9 == "N" || sysMsgPrompt_Type9 == "?")
                {
                    sysMsgPrompt_Type9 = value;
                }
                else
                {
                    sysMsgPrompt_Type9 = "";
                }
                OnPropertyChanged("SysMsgPromptType9");
            }
        }

        /// <summary>
        /// No conversion to int happens here, so "99999999999" keeps all eleven digits; overflow
        /// can only arise when a caller later parses the text.
        /// </summary>
        public string SysMsgPromptLength9
        {
            get { return sysMsgPrompt_Length9; }
            set
            {
                foreach (var c in value)
                {
                    if (!Char.IsNumber(c))
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                sysMsgPrompt_Length9 = value;
                OnPropertyChanged("SysMsgPromptLength9");
            }
        }
        #endregion 9

        #region 10
        public string SysMsgPromptID10
        {
            get { return sysMsgPrompt_ID10; }
            set
            {
                sysMsgPrompt_ID10 = value;
                OnPropertyChanged("SysMsgPromptID10");
            }
        }

        public string SysMsgPromptDescription10
        {
            get { return sysMsgPrompt_Description10; }
            set
            {
                sysMsgPrompt_Description10 = value;
                OnPropertyChanged("SysMsgPromptDescription10");
            }
        }

        /// <summary>
        /// A lone "A" is kept, but appending any character makes the whole value fail, so the
        /// stored type becomes "".
        /// </summary>
        public string SysMsgPromptType10
        {
            get { return sysMsgPrompt_Type10; }
            set
            {
                sysMsgPrompt_Type10 = value;
                if (sysMsgPrompt_Type10 == "A" || sysMsgPrompt_Type10 == "H" || sysMsgPrompt_Type10 == "N" || sysMsgPrompt_Type10 == "?")
                {
                    sysMsgPrompt_Type10 = value;
                }
                else
                {
                    sysMsgPrompt_Type10 = "";
                }
                OnPropertyChanged("SysMsgPromptType10");
            }
        }

        /// <summary>
        /// Positions are not tracked, so separate digit runs are joined: "v2 x3" is stored as "23".
        /// </summary>
        public string SysMsgPromptLength10
        {
            get { return sysMsgPrompt_Length10; }
            set
            {
                foreach (var c in value)
                {
                    if (!Char.IsNumber(c))
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                sysMsgPrompt_Length10 = value;
                OnPropertyChanged("SysMsgPromptLength10");
            }
        }
        #endregion 10

        #region 11
        public string SysMsgPromptID11
        {
            get { return sysMsgPrompt_ID11; }
            set
            {
                sysMsgPrompt_ID11 = value;
                OnPropertyChanged("SysMsgPromptID11");
            }
        }

        public string SysMsgPromptDescription11
        {
            get { return sysMsgPrompt_Description11; }
            set
            {
                sysMsgPrompt_Description11 = value;
                OnPropertyChanged("SysMsgPromptDescription11");
            }
        }

        /// <summary>
        /// Each assignment is judged on its own: setting "h" and then "H" stores "" and then "H".
        /// </summary>
        public string SysMsgPromptType11
        {
            get { return sysMsgPrompt_Type11; }
            set
            {
                sysMsgPrompt_Type11 = value;
                if (sysMsgPrompt_Type11 == "A" || sysMsgPrompt_Type11 == "H" || sysMsgPrompt_Type11 == "N" || sysMsgPrompt_Type11 == "?")
                {
                    sysMsgPrompt_Type11 = value;
                }
                else
                {
                    sysMsgPrompt_Type11 = "";
                }
                OnPropertyChanged("SysMsgPromptType11");
            }
        }

        /// <summary>
        /// A string that is already all digits, such as "42", passes through the loop without any
        /// Replace call and is stored as given.
        /// </summary>
        public string SysMsgPromptLength11
        {
            get { return sysMsgPrompt_Length11; }
            set
            {
                foreach (var c in value)
                {
                    if (!Char.IsNumber(c))
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                sysMsgPrompt_Length11 = value;
                OnPropertyChanged("SysMsgPromptLength11");
            }
        }
        #endregion 11

        #region 12
        /// <summary>
        /// The ID is stored without filtering, like the other prompt IDs, so digits, letters and
        /// symbols are all kept.
        /// </summary>
        public string SysMsgPromptID12
        {
            get { return sysMsgPrompt_ID12; }
            set
            {
                sysMsgPrompt_ID12 = value;
                OnPropertyChanged("SysMsgPromptID12");
            }
        }

        /// <summary>
        /// The description keeps any text, including empty or null, and is notified under its own
        /// name.
        /// </summary>
        public string SysMsgPromptDescription12
        {
            get { return sysMsgPrompt_Description12; }
            set
            {
                sysMsgPrompt_Description12 = value;
                OnPropertyChanged("SysMsgPromptDescription12");
            }
        }
        #endregion 12

        #endregion CUSTOM MSG SETTINGS
    }
}
