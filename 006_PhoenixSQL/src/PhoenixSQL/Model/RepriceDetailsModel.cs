/*
 * Holds the fields of a repricing form as bindable properties that a WPF view can observe through
 * INotifyPropertyChanged. The fields are two selection flags, an account ID and name, a third
 * flag, a from/to pair kept as raw strings, and numbered pairs RepriceProdCodeN and
 * RepriceProductN for N from 1 to 150. Code setters store text unchanged. Product setters first
 * remove every character that is neither numeric nor a dot. Every setter ends in
 * OnPropertyChanged, which updates two static flags on repriceDetailsViewModel before raising the
 * event, so each edit also updates that view model's record of whether the details count as saved.
 */
using System.Windows.Controls;
using System;
using System.Windows;
using System.ComponentModel;
using PhoenixSQL.ViewModel;

namespace PhoenixSQL.Model
{
  /// <summary>
  /// Each property is a private field plus a getter and a setter, and no setter compares the new
  /// value with the old. Re-assigning the same value therefore still raises PropertyChanged and
  /// still changes the saved flags. Nothing in the class enforces a link between IsAllAcctSelected
  /// and IsAccountSelected, or between a code and its product of the same number.
  /// </summary>
  internal class RepriceDetailsModel : INotifyPropertyChanged
    {


        /// <summary>
        /// Backing field for IsAllAcctSelected. It starts as false, the default for bool, until
        /// something assigns it.
        /// </summary>
        private bool isAllAcctSelected;
        /// <summary>
        /// Setting this flag does not change IsAccountSelected or any other property, so any rule
        /// that ties the two flags together lives outside this class.
        /// </summary>
        public bool IsAllAcctSelected
        {
            get
            {
                return isAllAcctSelected;
            }
            set
            {
                // The field is written before the notice is raised, so a handler that reads
                // IsAllAcctSelected during the event sees the new value.
                isAllAcctSelected = value;
                this.OnPropertyChanged("IsAllAcctSelected");
            }
        }

        /// <summary>
        /// Backing field for IsAccountSelected. It starts as false.
        /// </summary>
        private bool isAccountSelected;
        /// <summary>
        /// This flag is independent of IsAllAcctSelected here, so both flags can be true at the
        /// same time.
        /// </summary>
        public bool IsAccountSelected
        {
            get
            {
                return isAccountSelected;
            }
            set
            {
                // The field is stored before notifying, and the notice goes out even when the flag
                // already had this value, which also clears isRepriceDetailsSaved unless the
                // initialise flag is set.
                isAccountSelected = value;
                this.OnPropertyChanged("IsAccountSelected");
            }
        }

        /// <summary>
        /// Backing field for RepriceAcctID. It stays null until first set.
        /// </summary>
        private string repriceAcctID;
        /// <summary>
        /// The account ID is kept as given, with no trimming or digit filtering, unlike the
        /// RepriceProductN setters. Null is accepted and stored.
        /// </summary>
        public string RepriceAcctID
        {
            get
            {
                return repriceAcctID;
            }
            set
            {
                repriceAcctID = value;
                this.OnPropertyChanged("RepriceAcctID");
            }
        }
        /// <summary>
        /// Backing field for RepriceAcctName. It stays null until first set.
        /// </summary>
        private string repriceAcctName;
        /// <summary>
        /// The name is stored verbatim, so leading or trailing spaces survive and appear to any
        /// consumer of the property.
        /// </summary>
        public string RepriceAcctName
        {
            get
            {
                return repriceAcctName;
            }
            set
            {
                repriceAcctName = value;
                this.OnPropertyChanged("RepriceAcctName");
            }
        }

        /// <summary>
        /// Backing field for IsReprice150Products. It starts as false.
        /// </summary>
        private bool isReprice150Products;
        /// <summary>
        /// A plain flag that raises the change notice. Nothing in this class reads it or changes
        /// its behaviour based on it.
        /// </summary>
        public bool IsReprice150Products
        {
            get
            {
                return isReprice150Products;
            }
            set
            {
                isReprice150Products = value;
                this.OnPropertyChanged("IsReprice150Products");
            }
        }


        /// <summary>
        /// Backing field for RepriceFromDate. It holds text, not a DateTime.
        /// </summary>
        private string repriceFromDate;
        /// <summary>
        /// The from date is a raw string with no parsing or format check, so "31/02/2020" or an
        /// empty string is stored as typed. Validating it and comparing it with RepriceToDate is
        /// left to callers.
        /// </summary>
        public string RepriceFromDate
        {
            get
            {
                return repriceFromDate;
            }
            set
            {
                repriceFromDate = value;
                this.OnPropertyChanged("RepriceFromDate");
            }
        }
        /// <summary>
        /// Backing field for RepriceToDate. It holds text, not a DateTime.
        /// </summary>
        private string repriceToDate;
        /// <summary>
        /// The to date is stored as raw text, and nothing here checks that it falls on or after
        /// RepriceFromDate.
        /// </summary>
        public string RepriceToDate
        {
            get
            {
                return repriceToDate;
            }
            set
            {
                repriceToDate = value;
                this.OnPropertyChanged("RepriceToDate");
            }
        }

        /// <summary>
        /// Backing field for RepriceProdCode1. It stays null until assigned.
        /// </summary>
        private string repriceProd_Code1;
        /// <summary>
        /// The code for slot 1 is stored as given. Unlike RepriceProduct1, it keeps letters, dashes
        /// and spaces, so "AB-12 x" stays "AB-12 x".
        /// </summary>
        public string RepriceProdCode1
        {
            get
            {
                return repriceProd_Code1;
            }
            set
            {
                repriceProd_Code1 = value;
                this.OnPropertyChanged("RepriceProdCode1");
            }
        }

        /// <summary>
        /// Backing field for RepriceProduct1. It holds only the text left after filtering.
        /// </summary>
        private string reprice_Prod1;
        /// <summary>
        /// Product text for slot 1. The getter returns the filtered text, never the raw input, so
        /// reading back "12.50 USD" gives "12.50".
        /// </summary>
        public string RepriceProduct1
        {
            get
            {
                return reprice_Prod1;
            }
            set
            {
                // Walks the characters of the incoming text. Because foreach captured the original
                // string, reassigning value inside the loop does not disturb the walk. A null
                // value throws NullReferenceException here, before the field or the event are
                // touched, so callers must pass a string.
                foreach (char charVar in value)
                {
                    // A character survives only if char.IsNumber is true or it is a dot. IsNumber
                    // covers all Unicode numeric characters, so "²" or "٣" are kept, while "-",
                    // "+", "," and spaces are removed.
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        // Replace removes every copy of the character at its first sighting. With
                        // "aa9a", the first 'a' turns the text into "9", and later 'a' steps find
                        // nothing more to remove.
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                // The filtered text is stored before the notice, so handlers read the cleaned
                // value. An input made only of letters leaves "" and still raises the event.
                reprice_Prod1 = value;
                this.OnPropertyChanged("RepriceProduct1");
            }
        }

        /// <summary>
        /// Backing field for RepriceProdCode2.
        /// </summary>
        private string repriceProd_Code2;
        /// <summary>
        /// The slot 2 code is not filtered. Null is accepted and stored, and the notice still goes
        /// out.
        /// </summary>
        public string RepriceProdCode2
        {
            get
            {
                return repriceProd_Code2;
            }
            set
            {
                repriceProd_Code2 = value;
                this.OnPropertyChanged("RepriceProdCode2");
            }
        }

        private string reprice_Prod2;
        /// <summary>
        /// Product text for slot 2. A leading minus sign is removed, so "-3.5" is stored as "3.5"
        /// and the sign is lost.
        /// </summary>
        public string RepriceProduct2
        {
            get
            {
                return reprice_Prod2;
            }
            set
            {
                // The enumeration runs over the string as it was passed in, so removing characters
                // from value mid-loop does not cause skipped or repeated positions.
                foreach (char charVar in value)
                {
                    // Dots pass the test whatever their count, so "1.2.3" is stored unchanged. The
                    // setter removes characters but does not check that the result is a valid
                    // number.
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod2 = value;
                this.OnPropertyChanged("RepriceProduct2");
            }
        }
        private string repriceProd_Code3;
        /// <summary>
        /// The slot 3 code is stored verbatim, and it raises the notice even when the text is
        /// unchanged.
        /// </summary>
        public string RepriceProdCode3
        {
            get
            {
                return repriceProd_Code3;
            }
            set
            {
                repriceProd_Code3 = value;
                this.OnPropertyChanged("RepriceProdCode3");
            }
        }

        private string reprice_Prod3;
        /// <summary>
        /// Product text for slot 3. "$1,299.99" is stored as "1299.99", because both the dollar
        /// sign and the thousands comma are removed.
        /// </summary>
        public string RepriceProduct3
        {
            get
            {
                return reprice_Prod3;
            }
            set
            {
                // Each non-numeric, non-dot character triggers one Replace over the whole current
                // text, so a long input with many different symbols costs one pass per distinct
                // symbol encountered.
                foreach (char charVar in value)
                {
                    // For "$1,299.99", the '$' and ',' fail both tests and are removed, while the
                    // digits and '.' pass.
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod3 = value;
                this.OnPropertyChanged("RepriceProduct3");
            }
        }
        private string repriceProd_Code4;
        /// <summary>
        /// Slot 4 code, stored as typed. Only the matching number links it to RepriceProduct4.
        /// </summary>
        public string RepriceProdCode4
        {
            get
            {
                return repriceProd_Code4;
            }
            set
            {
                repriceProd_Code4 = value;
                this.OnPropertyChanged("RepriceProdCode4");
            }
        }

        private string reprice_Prod4;
        /// <summary>
        /// Product text for slot 4. A comma used as a decimal separator is removed, so "10,5"
        /// becomes "105", ten times the value as written with a dot.
        /// </summary>
        public string RepriceProduct4
        {
            get
            {
                return reprice_Prod4;
            }
            set
            {
                // Empty input skips the loop, stores "", and still raises the notice.
                foreach (char charVar in value)
                {
                    // The test looks at one character at a time, so "10,5" loses only the ',' and
                    // keeps '1', '0' and '5'.
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod4 = value;
                this.OnPropertyChanged("RepriceProduct4");
            }
        }

        private string repriceProd_Code5;
        /// <summary>
        /// Slot 5 code, stored unchanged. Null stays null here, while the RepriceProduct5 setter
        /// would throw on null.
        /// </summary>
        public string RepriceProdCode5
        {
            get
            {
                return repriceProd_Code5;
            }
            set
            {
                repriceProd_Code5 = value;
                this.OnPropertyChanged("RepriceProdCode5");
            }
        }

        private string reprice_Prod5;
        /// <summary>
        /// Product text for slot 5. Spaces count as non-numeric, so " 42 " is stored as "42" and "4
        /// 5 6" as "456".
        /// </summary>
        public string RepriceProduct5
        {
            get
            {
                return reprice_Prod5;
            }
            set
            {
                // The space is removed by a single Replace the first time it is met, which clears
                // all the spaces at once.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod5 = value;
                this.OnPropertyChanged("RepriceProduct5");
            }
        }
        private string repriceProd_Code6;
        /// <summary>
        /// Slot 6 code, stored as given, including any surrounding whitespace.
        /// </summary>
        public string RepriceProdCode6
        {
            get
            {
                return repriceProd_Code6;
            }
            set
            {
                repriceProd_Code6 = value;
                this.OnPropertyChanged("RepriceProdCode6");
            }
        }

        private string reprice_Prod6;
        /// <summary>
        /// Product text for slot 6. A percent sign is removed, so "7%" is stored as "7".
        /// </summary>
        public string RepriceProduct6
        {
            get
            {
                return reprice_Prod6;
            }
            set
            {
                // Going through the characters of "7%", '7' passes the IsNumber test and '%' is
                // removed by Replace, leaving "7".
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod6 = value;
                this.OnPropertyChanged("RepriceProduct6");
            }
        }
        private string repriceProd_Code7;
        /// <summary>
        /// Slot 7 code. The notice from this setter also passes through OnPropertyChanged, so a
        /// code edit alone can clear isRepriceDetailsSaved.
        /// </summary>
        public string RepriceProdCode7
        {
            get
            {
                return repriceProd_Code7;
            }
            set
            {
                repriceProd_Code7 = value;
                this.OnPropertyChanged("RepriceProdCode7");
            }
        }

        private string reprice_Prod7;
        /// <summary>
        /// Product text for slot 7. Exponent notation is broken apart: "1e3" becomes "13" because
        /// the 'e' is removed.
        /// </summary>
        public string RepriceProduct7
        {
            get
            {
                return reprice_Prod7;
            }
            set
            {
                // The loop reads the original "1e3" throughout and calls Replace once, for 'e'.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod7 = value;
                this.OnPropertyChanged("RepriceProduct7");
            }
        }

        private string repriceProd_Code8;
        /// <summary>
        /// Slot 8 code, kept without change. Letters are allowed here, though they would be removed
        /// from RepriceProduct8.
        /// </summary>
        public string RepriceProdCode8
        {
            get
            {
                return repriceProd_Code8;
            }
            set
            {
                repriceProd_Code8 = value;
                this.OnPropertyChanged("RepriceProdCode8");
            }
        }
        private string reprice_Prod8;
        /// <summary>
        /// Product text for slot 8. A trailing unit is removed, so "0.75x" is stored as "0.75".
        /// </summary>
        public string RepriceProduct8
        {
            get
            {
                return reprice_Prod8;
            }
            set
            {
                // The dot passes the second condition, so decimal fractions survive. Only the 'x'
                // reaches Replace.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod8 = value;
                this.OnPropertyChanged("RepriceProduct8");
            }
        }

        private string repriceProd_Code9;
        /// <summary>
        /// Slot 9 code, stored as given. Re-setting the same value still raises the notice.
        /// </summary>
        public string RepriceProdCode9
        {
            get
            {
                return repriceProd_Code9;
            }
            set
            {
                repriceProd_Code9 = value;
                this.OnPropertyChanged("RepriceProdCode9");
            }
        }

        private string reprice_Prod9;
        /// <summary>
        /// Product text for slot 9. A plus sign is removed, so "+8" becomes "8".
        /// </summary>
        public string RepriceProduct9
        {
            get
            {
                return reprice_Prod9;
            }
            set
            {
                // The character test uses char.IsNumber, not char.IsDigit, so Unicode numerals
                // such as "Ⅻ" also pass and are kept.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod9 = value;
                this.OnPropertyChanged("RepriceProduct9");
            }
        }
        private string repriceProd_Code10;
        /// <summary>
        /// Slot 10 code, stored verbatim.
        /// </summary>
        public string RepriceProdCode10
        {
            get
            {
                return repriceProd_Code10;
            }
            set
            {
                repriceProd_Code10 = value;
                this.OnPropertyChanged("RepriceProdCode10");
            }
        }

        private string reprice_Prod10;
        /// <summary>
        /// Product text for slot 10. Parentheses are removed, so "(25.00)" is stored as "25.00".
        /// </summary>
        public string RepriceProduct10
        {
            get
            {
                return reprice_Prod10;
            }
            set
            {
                // '(' and ')' each get one Replace, and afterwards the digits and the dot remain
                // in their original order.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod10 = value;
                this.OnPropertyChanged("RepriceProduct10");
            }
        }
        private string repriceProd_Code11;
        /// <summary>
        /// Slot 11 code, unfiltered, and null is accepted.
        /// </summary>
        public string RepriceProdCode11
        {
            get
            {
                return repriceProd_Code11;
            }
            set
            {
                repriceProd_Code11 = value;
                this.OnPropertyChanged("RepriceProdCode11");
            }
        }

        private string reprice_Prod11;
        /// <summary>
        /// Product text for slot 11. A slash is removed, so "5/8" becomes "58".
        /// </summary>
        public string RepriceProduct11
        {
            get
            {
                return reprice_Prod11;
            }
            set
            {
                // The loop does not stop early, so every character of the input is tested even
                // after earlier removals.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod11 = value;
                this.OnPropertyChanged("RepriceProduct11");
            }
        }
        private string repriceProd_Code12;
        /// <summary>
        /// Slot 12 code, stored as typed, including any letters.
        /// </summary>
        public string RepriceProdCode12
        {
            get
            {
                return repriceProd_Code12;
            }
            set
            {
                repriceProd_Code12 = value;
                this.OnPropertyChanged("RepriceProdCode12");
            }
        }

        private string reprice_Prod12;
        /// <summary>
        /// Product text for slot 12. Input with no numerals or dots, such as "abc", stores "" and
        /// still raises the notice.
        /// </summary>
        public string RepriceProduct12
        {
            get
            {
                return reprice_Prod12;
            }
            set
            {
                // For "abc" there are three Replace calls, and the value ends empty.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod12 = value;
                this.OnPropertyChanged("RepriceProduct12");
            }
        }
        private string repriceProd_Code13;
        /// <summary>
        /// Slot 13 code, stored unchanged.
        /// </summary>
        public string RepriceProdCode13
        {
            get
            {
                return repriceProd_Code13;
            }
            set
            {
                repriceProd_Code13 = value;
                this.OnPropertyChanged("RepriceProdCode13");
            }
        }

        private string reprice_Prod13;
        /// <summary>
        /// Product text for slot 13. A leading dot is allowed, so ".5" stays ".5".
        /// </summary>
        public string RepriceProduct13
        {
            get
            {
                return reprice_Prod13;
            }
            set
            {
                // Only characters that fail both conditions are removed, so in ".5" nothing is
                // removed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod13 = value;
                this.OnPropertyChanged("RepriceProduct13");
            }
        }
        private string repriceProd_Code14;
        /// <summary>
        /// Slot 14 code, stored verbatim. The notice fires on every set.
        /// </summary>
        public string RepriceProdCode14
        {
            get
            {
                return repriceProd_Code14;
            }
            set
            {
                repriceProd_Code14 = value;
                this.OnPropertyChanged("RepriceProdCode14");
            }
        }

        private string reprice_Prod14;
        /// <summary>
        /// Product text for slot 14. A trailing dot survives, so "12." is stored as "12.".
        /// </summary>
        public string RepriceProduct14
        {
            get
            {
                return reprice_Prod14;
            }
            set
            {
                // Trailing and doubled dots are kept because the dot test does not count them.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod14 = value;
                this.OnPropertyChanged("RepriceProduct14");
            }
        }
        private string repriceProd_Code15;
        /// <summary>
        /// Slot 15 code, stored as given.
        /// </summary>
        public string RepriceProdCode15
        {
            get
            {
                return repriceProd_Code15;
            }
            set
            {
                repriceProd_Code15 = value;
                this.OnPropertyChanged("RepriceProdCode15");
            }
        }

        private string reprice_Prod15;
        /// <summary>
        /// Product text for slot 15. A currency code is removed, so "EUR 9.99" becomes "9.99" after
        /// the letters and the space go.
        /// </summary>
        public string RepriceProduct15
        {
            get
            {
                return reprice_Prod15;
            }
            set
            {
                // 'E', 'U', 'R' and the space each cause one Replace. The digits keep their order.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod15 = value;
                this.OnPropertyChanged("RepriceProduct15");
            }
        }
        private string repriceProd_Code16;
        /// <summary>
        /// Slot 16 code, stored without filtering.
        /// </summary>
        public string RepriceProdCode16
        {
            get
            {
                return repriceProd_Code16;
            }
            set
            {
                repriceProd_Code16 = value;
                this.OnPropertyChanged("RepriceProdCode16");
            }
        }

        private string reprice_Prod16;
        /// <summary>
        /// Product text for slot 16. Tabs and newlines are non-numeric, so "3\t4" becomes "34".
        /// </summary>
        public string RepriceProduct16
        {
            get
            {
                return reprice_Prod16;
            }
            set
            {
                // The setter throws on null at this loop, so RepriceProduct16 can hold null only
                // if it was never assigned.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod16 = value;
                this.OnPropertyChanged("RepriceProduct16");
            }
        }
        private string repriceProd_Code17;
        /// <summary>
        /// Slot 17 code, stored as typed.
        /// </summary>
        public string RepriceProdCode17
        {
            get
            {
                return repriceProd_Code17;
            }
            set
            {
                repriceProd_Code17 = value;
                this.OnPropertyChanged("RepriceProdCode17");
            }
        }

        private string reprice_Prod17;
        /// <summary>
        /// Product text for slot 17. Superscript digits pass IsNumber, so "5²" is stored as "5²"
        /// and not as "5".
        /// </summary>
        public string RepriceProduct17
        {
            get
            {
                return reprice_Prod17;
            }
            set
            {
                // Each character passes or fails on its own, with no look-ahead, so the order of
                // the digits is never changed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod17 = value;
                this.OnPropertyChanged("RepriceProduct17");
            }
        }
        private string repriceProd_Code18;
        /// <summary>
        /// Slot 18 code, stored unchanged.
        /// </summary>
        public string RepriceProdCode18
        {
            get
            {
                return repriceProd_Code18;
            }
            set
            {
                repriceProd_Code18 = value;
                this.OnPropertyChanged("RepriceProdCode18");
            }
        }

        private string reprice_Prod18;
        /// <summary>
        /// Product text for slot 18. An underscore is removed, so "1_000" becomes "1000".
        /// </summary>
        public string RepriceProduct18
        {
            get
            {
                return reprice_Prod18;
            }
            set
            {
                // The one underscore Replace removes every underscore at once, because
                // string.Replace replaces all occurrences.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod18 = value;
                this.OnPropertyChanged("RepriceProduct18");
            }
        }

        private string repriceProd_Code19;
        /// <summary>
        /// Slot 19 code, stored verbatim.
        /// </summary>
        public string RepriceProdCode19
        {
            get
            {
                return repriceProd_Code19;
            }
            set
            {
                repriceProd_Code19 = value;
                this.OnPropertyChanged("RepriceProdCode19");
            }
        }

        private string reprice_Prod19;
        /// <summary>
        /// Product text for slot 19. A hash sign is removed, so "#14" is stored as "14".
        /// </summary>
        public string RepriceProduct19
        {
            get
            {
                return reprice_Prod19;
            }
            set
            {
                // Only the '#' triggers a Replace. The digits pass the IsNumber test.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod19 = value;
                this.OnPropertyChanged("RepriceProduct19");
            }
        }
        private string repriceProd_Code20;
        /// <summary>
        /// Slot 20 code, stored as given. Null is allowed.
        /// </summary>
        public string RepriceProdCode20
        {
            get
            {
                return repriceProd_Code20;
            }
            set
            {
                repriceProd_Code20 = value;
                this.OnPropertyChanged("RepriceProdCode20");
            }
        }

        private string reprice_Prod20;
        /// <summary>
        /// Product text for slot 20. An asterisk is removed, so "2*3" becomes "23".
        /// </summary>
        public string RepriceProduct20
        {
            get
            {
                return reprice_Prod20;
            }
            set
            {
                // Removing characters never adds any, so the stored text is at most as long as the
                // input.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod20 = value;
                this.OnPropertyChanged("RepriceProduct20");
            }
        }
        private string repriceProd_Code21;
        /// <summary>
        /// Slot 21 code, stored without change.
        /// </summary>
        public string RepriceProdCode21
        {
            get
            {
                return repriceProd_Code21;
            }
            set
            {
                repriceProd_Code21 = value;
                this.OnPropertyChanged("RepriceProdCode21");
            }
        }

        private string reprice_Prod21;
        /// <summary>
        /// Product text for slot 21. The digits of a date are run together, so "01-02" becomes
        /// "0102".
        /// </summary>
        public string RepriceProduct21
        {
            get
            {
                return reprice_Prod21;
            }
            set
            {
                // The dash is handled once, by the Replace at its first position.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod21 = value;
                this.OnPropertyChanged("RepriceProduct21");
            }
        }
        private string repriceProd_Code22;
        /// <summary>
        /// Slot 22 code, stored verbatim.
        /// </summary>
        public string RepriceProdCode22
        {
            get
            {
                return repriceProd_Code22;
            }
            set
            {
                repriceProd_Code22 = value;
                this.OnPropertyChanged("RepriceProdCode22");
            }
        }

        private string reprice_Prod22;
        /// <summary>
        /// Product text for slot 22. Arabic-Indic digits pass IsNumber, so "٣.٥" is kept as typed.
        /// </summary>
        public string RepriceProduct22
        {
            get
            {
                return reprice_Prod22;
            }
            set
            {
                // Because non-ASCII numerals are kept, a later numeric parse of this value may
                // depend on culture. This setter does not convert them.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod22 = value;
                this.OnPropertyChanged("RepriceProduct22");
            }
        }
        private string repriceProd_Code23;
        /// <summary>
        /// Slot 23 code, stored as typed.
        /// </summary>
        public string RepriceProdCode23
        {
            get
            {
                return repriceProd_Code23;
            }
            set
            {
                repriceProd_Code23 = value;
                this.OnPropertyChanged("RepriceProdCode23");
            }
        }

        private string reprice_Prod23;
        /// <summary>
        /// Product text for slot 23. Repeated letters are removed together, so "x9x9" becomes "99".
        /// </summary>
        public string RepriceProduct23
        {
            get
            {
                return reprice_Prod23;
            }
            set
            {
                // The first 'x' removes both x's, and the second 'x' step finds none left.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod23 = value;
                this.OnPropertyChanged("RepriceProduct23");
            }
        }

        private string repriceProd_Code24;
        /// <summary>
        /// Slot 24 code, stored unchanged.
        /// </summary>
        public string RepriceProdCode24
        {
            get
            {
                return repriceProd_Code24;
            }
            set
            {
                repriceProd_Code24 = value;
                this.OnPropertyChanged("RepriceProdCode24");
            }
        }
        private string reprice_Prod24;
        /// <summary>
        /// Product text for slot 24. "0.00" is stored as is. Zero passes unchanged.
        /// </summary>
        public string RepriceProduct24
        {
            get
            {
                return reprice_Prod24;
            }
            set
            {
                // Leading zeros are kept because '0' passes IsNumber, so "007" stays "007".
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod24 = value;
                this.OnPropertyChanged("RepriceProduct24");
            }
        }

        private string repriceProd_Code25;
        /// <summary>
        /// Slot 25 code, stored verbatim.
        /// </summary>
        public string RepriceProdCode25
        {
            get
            {
                return repriceProd_Code25;
            }
            set
            {
                repriceProd_Code25 = value;
                this.OnPropertyChanged("RepriceProdCode25");
            }
        }

        private string reprice_Prod25;
        /// <summary>
        /// Product text for slot 25. Quotes are removed, so "'15'" becomes "15".
        /// </summary>
        public string RepriceProduct25
        {
            get
            {
                return reprice_Prod25;
            }
            set
            {
                // The quote character gets a single Replace that removes both quotes.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod25 = value;
                this.OnPropertyChanged("RepriceProduct25");
            }
        }
        private string repriceProd_Code26;
        /// <summary>
        /// Slot 26 code, stored as given.
        /// </summary>
        public string RepriceProdCode26
        {
            get
            {
                return repriceProd_Code26;
            }
            set
            {
                repriceProd_Code26 = value;
                this.OnPropertyChanged("RepriceProdCode26");
            }
        }

        private string reprice_Prod26;
        /// <summary>
        /// Product text for slot 26. Brackets are removed, so "[4.2]" is stored as "4.2".
        /// </summary>
        public string RepriceProduct26
        {
            get
            {
                return reprice_Prod26;
            }
            set
            {
                // '[' and ']' fail the test and are removed. The dot survives.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod26 = value;
                this.OnPropertyChanged("RepriceProduct26");
            }
        }
        private string repriceProd_Code27;
        /// <summary>
        /// Slot 27 code, stored without filtering.
        /// </summary>
        public string RepriceProdCode27
        {
            get
            {
                return repriceProd_Code27;
            }
            set
            {
                repriceProd_Code27 = value;
                this.OnPropertyChanged("RepriceProdCode27");
            }
        }

        private string reprice_Prod27;
        /// <summary>
        /// Product text for slot 27. A letter 'O' typed for zero is removed, so "1O0" becomes "10".
        /// </summary>
        public string RepriceProduct27
        {
            get
            {
                return reprice_Prod27;
            }
            set
            {
                // The letter 'O' is not numeric, so it is removed, while the digit '0' passes.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod27 = value;
                this.OnPropertyChanged("RepriceProduct27");
            }
        }
        private string repriceProd_Code28;
        /// <summary>
        /// Slot 28 code, stored unchanged.
        /// </summary>
        public string RepriceProdCode28
        {
            get
            {
                return repriceProd_Code28;
            }
            set
            {
                repriceProd_Code28 = value;
                this.OnPropertyChanged("RepriceProdCode28");
            }
        }

        private string reprice_Prod28;
        /// <summary>
        /// Product text for slot 28. A trailing minus is also removed, so "6-" becomes "6".
        /// </summary>
        public string RepriceProduct28
        {
            get
            {
                return reprice_Prod28;
            }
            set
            {
                // Any sign is removed wherever it appears, so the stored text never carries a sign
                // character.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod28 = value;
                this.OnPropertyChanged("RepriceProduct28");
            }
        }
        private string repriceProd_Code29;
        /// <summary>
        /// Slot 29 code, stored verbatim.
        /// </summary>
        public string RepriceProdCode29
        {
            get
            {
                return repriceProd_Code29;
            }
            set
            {
                repriceProd_Code29 = value;
                this.OnPropertyChanged("RepriceProdCode29");
            }
        }

        private string reprice_Prod29;
        /// <summary>
        /// Product text for slot 29. "1 1/2" becomes "112", because both the space and the slash
        /// are removed.
        /// </summary>
        public string RepriceProduct29
        {
            get
            {
                return reprice_Prod29;
            }
            set
            {
                // Two distinct removals happen here, one for the space and one for '/'.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod29 = value;
                this.OnPropertyChanged("RepriceProduct29");
            }
        }
        private string repriceProd_Code30;
        /// <summary>
        /// Slot 30 code, stored as typed.
        /// </summary>
        public string RepriceProdCode30
        {
            get
            {
                return repriceProd_Code30;
            }
            set
            {
                repriceProd_Code30 = value;
                this.OnPropertyChanged("RepriceProdCode30");
            }
        }

        private string reprice_Prod30;
        /// <summary>
        /// Product text for slot 30. A colon is removed, so "12:30" becomes "1230".
        /// </summary>
        public string RepriceProduct30
        {
            get
            {
                return reprice_Prod30;
            }
            set
            {
                // The loop's final value is the same whatever order the removable characters
                // appear in, because each removal takes out all copies of that character.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod30 = value;
                this.OnPropertyChanged("RepriceProduct30");
            }
        }
        private string repriceProd_Code31;
        /// <summary>
        /// Slot 31 code, stored unchanged.
        /// </summary>
        public string RepriceProdCode31
        {
            get
            {
                return repriceProd_Code31;
            }
            set
            {
                repriceProd_Code31 = value;
                this.OnPropertyChanged("RepriceProdCode31");
            }
        }

        private string reprice_Prod31;
        /// <summary>
        /// Product text for slot 31. "9.9.9" is kept as "9.9.9", since the dots are not limited to
        /// one.
        /// </summary>
        public string RepriceProduct31
        {
            get
            {
                return reprice_Prod31;
            }
            set
            {
                // A multi-dot result like this is stored, so any code that parses it must handle
                // the failure.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod31 = value;
                this.OnPropertyChanged("RepriceProduct31");
            }
        }
        private string repriceProd_Code32;
        /// <summary>
        /// Slot 32 code, stored verbatim.
        /// </summary>
        public string RepriceProdCode32
        {
            get
            {
                return repriceProd_Code32;
            }
            set
            {
                repriceProd_Code32 = value;
                this.OnPropertyChanged("RepriceProdCode32");
            }
        }

        private string reprice_Prod32;
        /// <summary>
        /// Product text for slot 32. An apostrophe used as a thousands separator is removed, so
        /// "1'000" becomes "1000".
        /// </summary>
        public string RepriceProduct32
        {
            get
            {
                return reprice_Prod32;
            }
            set
            {
                // The apostrophe fails both tests, and its one Replace removes every copy.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod32 = value;
                this.OnPropertyChanged("RepriceProduct32");
            }
        }
        private string repriceProd_Code33;
        /// <summary>
        /// Slot 33 code, stored as given.
        /// </summary>
        public string RepriceProdCode33
        {
            get
            {
                return repriceProd_Code33;
            }
            set
            {
                repriceProd_Code33 = value;
                this.OnPropertyChanged("RepriceProdCode33");
            }
        }

        private string reprice_Prod33;
        public string RepriceProduct33
        {
            get
            {
                return reprice_Prod33;
            }
            set
            {
                // Only '@' reaches Replace. '5' passes IsNumber.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod33 = value;
                this.OnPropertyChanged("RepriceProduct33");
            }
        }
        private string repriceProd_Code34;
        /// <summary>
        /// Slot 34 code, stored without filtering.
        /// </summary>
        public string RepriceProdCode34
        {
            get
            {
                return repriceProd_Code34;
            }
            set
            {
                repriceProd_Code34 = value;
                this.OnPropertyChanged("RepriceProdCode34");
            }
        }

        private string reprice_Prod34;
        /// <summary>
        /// Product text for slot 34. "  " (spaces only) becomes "", which is stored and notified.
        /// </summary>
        public string RepriceProduct34
        {
            get
            {
                return reprice_Prod34;
            }
            set
            {
                // A string of spaces triggers one Replace, which removes every space.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod34 = value;
                this.OnPropertyChanged("RepriceProduct34");
            }
        }

        private string repriceProd_Code35;
        /// <summary>
        /// Slot 35 code, stored unchanged.
        /// </summary>
        public string RepriceProdCode35
        {
            get
            {
                return repriceProd_Code35;
            }
            set
            {
                repriceProd_Code35 = value;
                this.OnPropertyChanged("RepriceProdCode35");
            }
        }
        private string reprice_Prod35;
        /// <summary>
        /// Product text for slot 35. The backing field keeps only the filtered text, and the raw
        /// input is not stored anywhere.
        /// </summary>
        public string RepriceProduct35
        {
            get
            {
                return reprice_Prod35;
            }
            set
            {
                // For "3.14abc", each of 'a', 'b' and 'c' causes one Replace, leaving "3.14".
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod35 = value;
                this.OnPropertyChanged("RepriceProduct35");
            }
        }
        private string repriceProd_Code36;
        /// <summary>
        /// Slot 36 code, stored verbatim.
        /// </summary>
        public string RepriceProdCode36
        {
            get
            {
                return repriceProd_Code36;
            }
            set
            {
                repriceProd_Code36 = value;
                this.OnPropertyChanged("RepriceProdCode36");
            }
        }

        private string reprice_Prod36;
        /// <summary>
        /// Product text for slot 36. An equals sign is removed, so "=20" becomes "20".
        /// </summary>
        public string RepriceProduct36
        {
            get
            {
                return reprice_Prod36;
            }
            set
            {
                // '=' fails both tests, and one Replace clears it.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod36 = value;
                this.OnPropertyChanged("RepriceProduct36");
            }
        }
        private string repriceProd_Code37;
        /// <summary>
        /// Slot 37 code, stored as typed.
        /// </summary>
        public string RepriceProdCode37
        {
            get
            {
                return repriceProd_Code37;
            }
            set
            {
                repriceProd_Code37 = value;
                this.OnPropertyChanged("RepriceProdCode37");
            }
        }

        private string reprice_Prod37;
        /// <summary>
        /// Product text for slot 37. A semicolon list loses its separators, so "1;2" becomes "12".
        /// </summary>
        public string RepriceProduct37
        {
            get
            {
                return reprice_Prod37;
            }
            set
            {
                // The characters are tested one at a time, and the separator is removed by one
                // Replace call.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod37 = value;
                this.OnPropertyChanged("RepriceProduct37");
            }
        }
        private string repriceProd_Code38;
        /// <summary>
        /// Slot 38 code, stored unchanged.
        /// </summary>
        public string RepriceProdCode38
        {
            get
            {
                return repriceProd_Code38;
            }
            set
            {
                repriceProd_Code38 = value;
                this.OnPropertyChanged("RepriceProdCode38");
            }
        }

        private string reprice_Prod38;
        /// <summary>
        /// Product text for slot 38. A tilde is removed, so "~8.5" becomes "8.5".
        /// </summary>
        public string RepriceProduct38
        {
            get
            {
                return reprice_Prod38;
            }
            set
            {
                // After '~' is removed, the remaining characters are all numeric or dots.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod38 = value;
                this.OnPropertyChanged("RepriceProduct38");
            }
        }

        private string repriceProd_Code39;
        /// <summary>
        /// Slot 39 code, stored verbatim. Null is accepted.
        /// </summary>
        public string RepriceProdCode39
        {
            get
            {
                return repriceProd_Code39;
            }
            set
            {
                repriceProd_Code39 = value;
                this.OnPropertyChanged("RepriceProdCode39");
            }
        }

        private string reprice_Prod39;
        /// <summary>
        /// Product text for slot 39. A pound sign is removed, so "£4.99" becomes "4.99".
        /// </summary>
        public string RepriceProduct39
        {
            get
            {
                return reprice_Prod39;
            }
            set
            {
                // The currency symbol is not numeric, so its Replace removes it.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod39 = value;
                this.OnPropertyChanged("RepriceProduct39");
            }
        }

        private string repriceProd_Code40;
        /// <summary>
        /// Slot 40 code, stored as given.
        /// </summary>
        public string RepriceProdCode40
        {
            get
            {
                return repriceProd_Code40;
            }
            set
            {
                repriceProd_Code40 = value;
                this.OnPropertyChanged("RepriceProdCode40");
            }
        }
        private string reprice_Prod40;
        /// <summary>
        /// Product text for slot 40. A trailing letter 'k' is removed, so "5k" becomes "5", not
        /// 5000.
        /// </summary>
        public string RepriceProduct40
        {
            get
            {
                return reprice_Prod40;
            }
            set
            {
                // The setter only removes characters and never expands a suffix into a number.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod40 = value;
                this.OnPropertyChanged("RepriceProduct40");
            }
        }
        private string repriceProd_Code41;
        /// <summary>
        /// Slot 41 code, stored without filtering.
        /// </summary>
        public string RepriceProdCode41
        {
            get
            {
                return repriceProd_Code41;
            }
            set
            {
                repriceProd_Code41 = value;
                this.OnPropertyChanged("RepriceProdCode41");
            }
        }

        private string reprice_Prod41;
        /// <summary>
        /// Product text for slot 41. "1.5.": every character is a digit or a dot, so it is stored
        /// unchanged.
        /// </summary>
        public string RepriceProduct41
        {
            get
            {
                return reprice_Prod41;
            }
            set
            {
                // No Replace is called when every character passes, and the input is stored as
                // given.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod41 = value;
                this.OnPropertyChanged("RepriceProduct41");
            }
        }
        private string repriceProd_Code42;
        /// <summary>
        /// Slot 42 code, stored unchanged.
        /// </summary>
        public string RepriceProdCode42
        {
            get
            {
                return repriceProd_Code42;
            }
            set
            {
                repriceProd_Code42 = value;
                this.OnPropertyChanged("RepriceProdCode42");
            }
        }

        private string reprice_Prod42;
        /// <summary>
        /// Product text for slot 42. A backslash is removed, so "3\4" becomes "34".
        /// </summary>
        public string RepriceProduct42
        {
            get
            {
                return reprice_Prod42;
            }
            set
            {
                // The backslash fails both tests, and its Replace removes every copy.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod42 = value;
                this.OnPropertyChanged("RepriceProduct42");
            }
        }
        private string repriceProd_Code43;
        /// <summary>
        /// Slot 43 code, stored verbatim.
        /// </summary>
        public string RepriceProdCode43
        {
            get
            {
                return repriceProd_Code43;
            }
            set
            {
                repriceProd_Code43 = value;
                this.OnPropertyChanged("RepriceProdCode43");
            }
        }

        private string reprice_Prod43;
        /// <summary>
        /// Product text for slot 43. An exclamation mark is removed, so "20!" becomes "20".
        /// </summary>
        public string RepriceProduct43
        {
            get
            {
                return reprice_Prod43;
            }
            set
            {
                // One Replace handles the single '!'.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod43 = value;
                this.OnPropertyChanged("RepriceProduct43");
            }
        }
        private string repriceProd_Code44;
        /// <summary>
        /// Slot 44 code, stored as typed.
        /// </summary>
        public string RepriceProdCode44
        {
            get
            {
                return repriceProd_Code44;
            }
            set
            {
                repriceProd_Code44 = value;
                this.OnPropertyChanged("RepriceProdCode44");
            }
        }

        private string reprice_Prod44;
        /// <summary>
        /// Product text for slot 44. A question mark is removed, so "?7" becomes "7".
        /// </summary>
        public string RepriceProduct44
        {
            get
            {
                return reprice_Prod44;
            }
            set
            {
                // '?' is removed and '7' is kept.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod44 = value;
                this.OnPropertyChanged("RepriceProduct44");
            }
        }
        private string repriceProd_Code45;
        /// <summary>
        /// Slot 45 code, stored unchanged.
        /// </summary>
        public string RepriceProdCode45
        {
            get
            {
                return repriceProd_Code45;
            }
            set
            {
                repriceProd_Code45 = value;
                this.OnPropertyChanged("RepriceProdCode45");
            }
        }

        private string reprice_Prod45;
        /// <summary>
        /// Product text for slot 45. Angle brackets are removed, so "&lt;10&gt;" becomes "10".
        /// </summary>
        public string RepriceProduct45
        {
            get
            {
                return reprice_Prod45;
            }
            set
            {
                // '<' and '>' cause two separate Replace calls.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod45 = value;
                this.OnPropertyChanged("RepriceProduct45");
            }
        }
        private string repriceProd_Code46;
        /// <summary>
        /// Slot 46 code, stored verbatim.
        /// </summary>
        public string RepriceProdCode46
        {
            get
            {
                return repriceProd_Code46;
            }
            set
            {
                repriceProd_Code46 = value;
                this.OnPropertyChanged("RepriceProdCode46");
            }
        }

        private string reprice_Prod46;
        /// <summary>
        /// Product text for slot 46. A caret is removed, so "2^3" becomes "23".
        /// </summary>
        public string RepriceProduct46
        {
            get
            {
                return reprice_Prod46;
            }
            set
            {
                // The caret is not a dot or numeral, so it is removed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod46 = value;
                this.OnPropertyChanged("RepriceProduct46");
            }
        }
        private string repriceProd_Code47;
        /// <summary>
        /// Slot 47 code, stored as given.
        /// </summary>
        public string RepriceProdCode47
        {
            get
            {
                return repriceProd_Code47;
            }
            set
            {
                repriceProd_Code47 = value;
                this.OnPropertyChanged("RepriceProdCode47");
            }
        }

        private string reprice_Prod47;
        /// <summary>
        /// Product text for slot 47. An ampersand is removed, so "1&amp;2" becomes "12".
        /// </summary>
        public string RepriceProduct47
        {
            get
            {
                return reprice_Prod47;
            }
            set
            {
                // '&' triggers one Replace that clears all ampersands.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod47 = value;
                this.OnPropertyChanged("RepriceProduct47");
            }
        }
        private string repriceProd_Code48;
        /// <summary>
        /// Slot 48 code, stored without filtering.
        /// </summary>
        public string RepriceProdCode48
        {
            get
            {
                return repriceProd_Code48;
            }
            set
            {
                repriceProd_Code48 = value;
                this.OnPropertyChanged("RepriceProdCode48");
            }
        }

        private string reprice_Prod48;
        /// <summary>
        /// Product text for slot 48. A pipe is removed, so "4|5" becomes "45".
        /// </summary>
        public string RepriceProduct48
        {
            get
            {
                return reprice_Prod48;
            }
            set
            {
                // Removing the pipe leaves "45". No separator is put in its place.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod48 = value;
                this.OnPropertyChanged("RepriceProduct48");
            }
        }

        private string repriceProd_Code49;
        /// <summary>
        /// Slot 49 code, stored unchanged.
        /// </summary>
        public string RepriceProdCode49
        {
            get
            {
                return repriceProd_Code49;
            }
            set
            {
                repriceProd_Code49 = value;
                this.OnPropertyChanged("RepriceProdCode49");
            }
        }

        private string reprice_Prod49;
        /// <summary>
        /// Product text for slot 49. Curly braces are removed, so "{6}" becomes "6".
        /// </summary>
        public string RepriceProduct49
        {
            get
            {
                return reprice_Prod49;
            }
            set
            {
                // '{' and '}' each cause one Replace.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod49 = value;
                this.OnPropertyChanged("RepriceProduct49");
            }
        }

        private string repriceProd_Code50;
        /// <summary>
        /// Slot 50 code, stored verbatim.
        /// </summary>
        public string RepriceProdCode50
        {
            get
            {
                return repriceProd_Code50;
            }
            set
            {
                repriceProd_Code50 = value;
                this.OnPropertyChanged("RepriceProdCode50");
            }
        }
        private string reprice_Prod50;
        /// <summary>
        /// Product text for slot 50. Mixed text such as "Qty: 3 @ 2.50" becomes "32.50", joining
        /// the numbers into one.
        /// </summary>
        public string RepriceProduct50
        {
            get
            {
                return reprice_Prod50;
            }
            set
            {
                // Several distinct symbols are removed one by one, and the remaining digits and
                // dot run together.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod50 = value;
                this.OnPropertyChanged("RepriceProduct50");
            }
        }
        private string repriceProd_Code51;
        /// <summary>
        /// Slot 51 code, stored as typed.
        /// </summary>
        public string RepriceProdCode51
        {
            get
            {
                return repriceProd_Code51;
            }
            set
            {
                repriceProd_Code51 = value;
                this.OnPropertyChanged("RepriceProdCode51");
            }
        }

        private string reprice_Prod51;
        /// <summary>
        /// Product text for slot 51. Upper and lower case letters are both removed, so "Ab1"
        /// becomes "1".
        /// </summary>
        public string RepriceProduct51
        {
            get
            {
                return reprice_Prod51;
            }
            set
            {
                // 'A' and 'b' are separate characters, so each gets its own Replace.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod51 = value;
                this.OnPropertyChanged("RepriceProduct51");
            }
        }
        private string repriceProd_Code52;
        /// <summary>
        /// Slot 52 code, stored unchanged.
        /// </summary>
        public string RepriceProdCode52
        {
            get
            {
                return repriceProd_Code52;
            }
            set
            {
                repriceProd_Code52 = value;
                this.OnPropertyChanged("RepriceProdCode52");
            }
        }

        private string reprice_Prod52;
        /// <summary>
        /// Product text for slot 52. "00.10" is kept as typed, with its leading zeros.
        /// </summary>
        public string RepriceProduct52
        {
            get
            {
                return reprice_Prod52;
            }
            set
            {
                // Every character of "00.10" passes, so no Replace runs.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod52 = value;
                this.OnPropertyChanged("RepriceProduct52");
            }
        }
        private string repriceProd_Code53;
        /// <summary>
        /// Slot 53 code, stored verbatim.
        /// </summary>
        public string RepriceProdCode53
        {
            get
            {
                return repriceProd_Code53;
            }
            set
            {
                repriceProd_Code53 = value;
                this.OnPropertyChanged("RepriceProdCode53");
            }
        }

        private string reprice_Prod53;
        /// <summary>
        /// Product text for slot 53. A trailing "%" and space are removed, so "15 %" becomes "15".
        /// </summary>
        public string RepriceProduct53
        {
            get
            {
                return reprice_Prod53;
            }
            set
            {
                // The space and '%' are removed by two Replace calls.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod53 = value;
                this.OnPropertyChanged("RepriceProduct53");
            }
        }
        private string repriceProd_Code54;
        /// <summary>
        /// Slot 54 code, stored as given.
        /// </summary>
        public string RepriceProdCode54
        {
            get
            {
                return repriceProd_Code54;
            }
            set
            {
                repriceProd_Code54 = value;
                this.OnPropertyChanged("RepriceProdCode54");
            }
        }

        private string reprice_Prod54;
        /// <summary>
        /// Product text for slot 54. Digits separated by dots stay joined by dots, so "1.000.000"
        /// is stored unchanged.
        /// </summary>
        public string RepriceProduct54
        {
            get
            {
                return reprice_Prod54;
            }
            set
            {
                // The dot rule does not look at where a dot sits, so it cannot tell a thousands
                // dot from a decimal point.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod54 = value;
                this.OnPropertyChanged("RepriceProduct54");
            }
        }
        private string repriceProd_Code55;
        /// <summary>
        /// Slot 55 code, stored without filtering.
        /// </summary>
        public string RepriceProdCode55
        {
            get
            {
                return repriceProd_Code55;
            }
            set
            {
                repriceProd_Code55 = value;
                this.OnPropertyChanged("RepriceProdCode55");
            }
        }

        private string reprice_Prod55;
        /// <summary>
        /// Product text for slot 55. A dollar sign at either end is removed, so "5$" becomes "5".
        /// </summary>
        public string RepriceProduct55
        {
            get
            {
                return reprice_Prod55;
            }
            set
            {
                // The position of the symbol makes no difference to the removal.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod55 = value;
                this.OnPropertyChanged("RepriceProduct55");
            }
        }
        private string repriceProd_Code56;
        /// <summary>
        /// Slot 56 code, stored unchanged.
        /// </summary>
        public string RepriceProdCode56
        {
            get
            {
                return repriceProd_Code56;
            }
            set
            {
                repriceProd_Code56 = value;
                this.OnPropertyChanged("RepriceProdCode56");
            }
        }

        private string reprice_Prod56;
        /// <summary>
        /// Product text for slot 56. "x" alone becomes "", and the empty value is then stored.
        /// </summary>
        public string RepriceProduct56
        {
            get
            {
                return reprice_Prod56;
            }
            set
            {
                // Single-character input triggers at most one Replace.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod56 = value;
                this.OnPropertyChanged("RepriceProduct56");
            }
        }
        private string repriceProd_Code57;
        /// <summary>
        /// Slot 57 code, stored verbatim.
        /// </summary>
        public string RepriceProdCode57
        {
            get
            {
                return repriceProd_Code57;
            }
            set
            {
                repriceProd_Code57 = value;
                this.OnPropertyChanged("RepriceProdCode57");
            }
        }

        private string reprice_Prod57;
        /// <summary>
        /// Product text for slot 57. A bullet or middle dot is not the '.' character, so "3·5"
        /// becomes "35".
        /// </summary>
        public string RepriceProduct57
        {
            get
            {
                return reprice_Prod57;
            }
            set
            {
                // Only the ASCII full stop is matched by the dot check. Other dot-like characters
                // are removed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod57 = value;
                this.OnPropertyChanged("RepriceProduct57");
            }
        }
        private string repriceProd_Code58;
        /// <summary>
        /// Slot 58 code, stored as typed.
        /// </summary>
        public string RepriceProdCode58
        {
            get
            {
                return repriceProd_Code58;
            }
            set
            {
                repriceProd_Code58 = value;
                this.OnPropertyChanged("RepriceProdCode58");
            }
        }

        private string reprice_Prod58;
        /// <summary>
        /// Product text for slot 58. A non-breaking space is removed like an ordinary space, so "1
        /// 000" becomes "1000".
        /// </summary>
        public string RepriceProduct58
        {
            get
            {
                return reprice_Prod58;
            }
            set
            {
                // The non-breaking space fails IsNumber and is not '.', so it is removed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod58 = value;
                this.OnPropertyChanged("RepriceProduct58");
            }
        }
        private string repriceProd_Code59;
        /// <summary>
        /// Slot 59 code, stored unchanged.
        /// </summary>
        public string RepriceProdCode59
        {
            get
            {
                return repriceProd_Code59;
            }
            set
            {
                repriceProd_Code59 = value;
                this.OnPropertyChanged("RepriceProdCode59");
            }
        }

        private string reprice_Prod59;
        /// <summary>
        /// Product text for slot 59. "2.5kg" becomes "2.5".
        /// </summary>
        public string RepriceProduct59
        {
            get
            {
                return reprice_Prod59;
            }
            set
            {
                // 'k' and 'g' are removed, each by its own Replace.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod59 = value;
                this.OnPropertyChanged("RepriceProduct59");
            }
        }
        private string repriceProd_Code60;
        /// <summary>
        /// Slot 60 code, stored verbatim.
        /// </summary>
        public string RepriceProdCode60
        {
            get
            {
                return repriceProd_Code60;
            }
            set
            {
                repriceProd_Code60 = value;
                this.OnPropertyChanged("RepriceProdCode60");
            }
        }

        private string reprice_Prod60;
        /// <summary>
        /// Product text for slot 60. A fraction character "½" passes IsNumber, so "1½" is kept as
        /// typed.
        /// </summary>
        public string RepriceProduct60
        {
            get
            {
                return reprice_Prod60;
            }
            set
            {
                // Vulgar fraction characters are numeric in Unicode, so the filter keeps them.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod60 = value;
                this.OnPropertyChanged("RepriceProduct60");
            }
        }
        private string repriceProd_Code61;
        /// <summary>
        /// Slot 61 code, stored as given.
        /// </summary>
        public string RepriceProdCode61
        {
            get
            {
                return repriceProd_Code61;
            }
            set
            {
                repriceProd_Code61 = value;
                this.OnPropertyChanged("RepriceProdCode61");
            }
        }

        private string reprice_Prod61;
        /// <summary>
        /// Product text for slot 61. The text "NaN" is removed entirely and stored as "".
        /// </summary>
        public string RepriceProduct61
        {
            get
            {
                return reprice_Prod61;
            }
            set
            {
                // 'N' is removed on its first sighting, both copies at once, and 'a' follows.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod61 = value;
                this.OnPropertyChanged("RepriceProduct61");
            }
        }
        private string repriceProd_Code62;
        /// <summary>
        /// Slot 62 code, stored without filtering.
        /// </summary>
        public string RepriceProdCode62
        {
            get
            {
                return repriceProd_Code62;
            }
            set
            {
                repriceProd_Code62 = value;
                this.OnPropertyChanged("RepriceProdCode62");
            }
        }

        private string reprice_Prod62;
        /// <summary>
        /// Product text for slot 62. "1..2" is kept as typed, since consecutive dots pass.
        /// </summary>
        public string RepriceProduct62
        {
            get
            {
                return reprice_Prod62;
            }
            set
            {
                // Adjacent dots are not collapsed, because removal only targets characters that
                // fail the test.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod62 = value;
                this.OnPropertyChanged("RepriceProduct62");
            }
        }
        private string repriceProd_Code63;
        /// <summary>
        /// Slot 63 code, stored unchanged.
        /// </summary>
        public string RepriceProdCode63
        {
            get
            {
                return repriceProd_Code63;
            }
            set
            {
                repriceProd_Code63 = value;
                this.OnPropertyChanged("RepriceProdCode63");
            }
        }

        private string reprice_Prod63;
        /// <summary>
        /// Product text for slot 63. Text ending in a newline, "8\n", is stored as "8".
        /// </summary>
        public string RepriceProduct63
        {
            get
            {
                return reprice_Prod63;
            }
            set
            {
                // Newline and carriage return characters fail the test and are removed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod63 = value;
                this.OnPropertyChanged("RepriceProduct63");
            }
        }
        private string repriceProd_Code64;
        /// <summary>
        /// Slot 64 code, stored verbatim.
        /// </summary>
        public string RepriceProdCode64
        {
            get
            {
                return repriceProd_Code64;
            }
            set
            {
                repriceProd_Code64 = value;
                this.OnPropertyChanged("RepriceProdCode64");
            }
        }

        private string reprice_Prod64;
        /// <summary>
        /// Product text for slot 64. A yen sign is removed, so "¥300" becomes "300".
        /// </summary>
        public string RepriceProduct64
        {
            get
            {
                return reprice_Prod64;
            }
            set
            {
                // The currency symbol is removed, and the three digits stay in order.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod64 = value;
                this.OnPropertyChanged("RepriceProduct64");
            }
        }
        private string repriceProd_Code65;
        /// <summary>
        /// Slot 65 code, stored as typed.
        /// </summary>
        public string RepriceProdCode65
        {
            get
            {
                return repriceProd_Code65;
            }
            set
            {
                repriceProd_Code65 = value;
                this.OnPropertyChanged("RepriceProdCode65");
            }
        }

        private string reprice_Prod65;
        /// <summary>
        /// Product text for slot 65. A minus in the middle is removed, so "10-2" becomes "102", not
        /// 8.
        /// </summary>
        public string RepriceProduct65
        {
            get
            {
                return reprice_Prod65;
            }
            set
            {
                // The setter never evaluates arithmetic. It only removes characters.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod65 = value;
                this.OnPropertyChanged("RepriceProduct65");
            }
        }
        private string repriceProd_Code66;
        /// <summary>
        /// Slot 66 code, stored unchanged.
        /// </summary>
        public string RepriceProdCode66
        {
            get
            {
                return repriceProd_Code66;
            }
            set
            {
                repriceProd_Code66 = value;
                this.OnPropertyChanged("RepriceProdCode66");
            }
        }

        private string reprice_Prod66;
        /// <summary>
        /// Product text for slot 66. "USD" on its own becomes "".
        /// </summary>
        public string RepriceProduct66
        {
            get
            {
                return reprice_Prod66;
            }
            set
            {
                // Three distinct letters cause three Replace calls, and the value ends empty.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod66 = value;
                this.OnPropertyChanged("RepriceProduct66");
            }
        }
        private string repriceProd_Code67;
        /// <summary>
        /// Slot 67 code, stored verbatim.
        /// </summary>
        public string RepriceProdCode67
        {
            get
            {
                return repriceProd_Code67;
            }
            set
            {
                repriceProd_Code67 = value;
                this.OnPropertyChanged("RepriceProdCode67");
            }
        }

        private string reprice_Prod67;
        /// <summary>
        /// Product text for slot 67. A dot followed by letters keeps the dot, so "5.abc" becomes
        /// "5.".
        /// </summary>
        public string RepriceProduct67
        {
            get
            {
                return reprice_Prod67;
            }
            set
            {
                // The dot survives even when no digit follows it.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod67 = value;
                this.OnPropertyChanged("RepriceProduct67");
            }
        }
        private string repriceProd_Code68;
        /// <summary>
        /// Slot 68 code, stored as given.
        /// </summary>
        public string RepriceProdCode68
        {
            get
            {
                return repriceProd_Code68;
            }
            set
            {
                repriceProd_Code68 = value;
                this.OnPropertyChanged("RepriceProdCode68");
            }
        }

        private string reprice_Prod68;
        /// <summary>
        /// Product text for slot 68. "1,2,3" becomes "123".
        /// </summary>
        public string RepriceProduct68
        {
            get
            {
                return reprice_Prod68;
            }
            set
            {
                // Only the first ',' triggers a Replace that changes anything. It removes all
                // commas, so the later ',' steps leave the text as it is.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod68 = value;
                this.OnPropertyChanged("RepriceProduct68");
            }
        }

        private string repriceProd_Code69;
        /// <summary>
        /// Slot 69 code, stored without filtering.
        /// </summary>
        public string RepriceProdCode69
        {
            get
            {
                return repriceProd_Code69;
            }
            set
            {
                repriceProd_Code69 = value;
                this.OnPropertyChanged("RepriceProdCode69");
            }
        }

        private string reprice_Prod69;
        /// <summary>
        /// Product text for slot 69. The euro sign is removed, so "€12" becomes "12".
        /// </summary>
        public string RepriceProduct69
        {
            get
            {
                return reprice_Prod69;
            }
            set
            {
                // The euro sign fails both tests and is removed once.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod69 = value;
                this.OnPropertyChanged("RepriceProduct69");
            }
        }
        private string repriceProd_Code70;
        /// <summary>
        /// Slot 70 code, stored unchanged.
        /// </summary>
        public string RepriceProdCode70
        {
            get
            {
                return repriceProd_Code70;
            }
            set
            {
                repriceProd_Code70 = value;
                this.OnPropertyChanged("RepriceProdCode70");
            }
        }

        private string reprice_Prod70;
        /// <summary>
        /// Product text for slot 70. "70" is stored as "70", since input with only numerals passes
        /// through.
        /// </summary>
        public string RepriceProduct70
        {
            get
            {
                return reprice_Prod70;
            }
            set
            {
                // With no failing characters, value reaches the field exactly as passed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod70 = value;
                this.OnPropertyChanged("RepriceProduct70");
            }
        }
        private string repriceProd_Code71;
        /// <summary>
        /// Slot 71 code, stored verbatim.
        /// </summary>
        public string RepriceProdCode71
        {
            get
            {
                return repriceProd_Code71;
            }
            set
            {
                repriceProd_Code71 = value;
                this.OnPropertyChanged("RepriceProdCode71");
            }
        }

        private string reprice_Prod71;
        /// <summary>
        /// Product text for slot 71. "#1.5#" becomes "1.5".
        /// </summary>
        public string RepriceProduct71
        {
            get
            {
                return reprice_Prod71;
            }
            set
            {
                // The second '#' is already gone when the loop reaches it, and Replace finds
                // nothing more.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod71 = value;
                this.OnPropertyChanged("RepriceProduct71");
            }
        }
        private string repriceProd_Code72;
        /// <summary>
        /// Slot 72 code, stored as typed.
        /// </summary>
        public string RepriceProdCode72
        {
            get
            {
                return repriceProd_Code72;
            }
            set
            {
                repriceProd_Code72 = value;
                this.OnPropertyChanged("RepriceProdCode72");
            }
        }

        private string reprice_Prod72;
        /// <summary>
        /// Product text for slot 72. "3 x 4" becomes "34", with the space and 'x' both removed.
        /// </summary>
        public string RepriceProduct72
        {
            get
            {
                return reprice_Prod72;
            }
            set
            {
                // Two Replace calls, one for the space and one for 'x'.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod72 = value;
                this.OnPropertyChanged("RepriceProduct72");
            }
        }
        private string repriceProd_Code73;
        /// <summary>
        /// Slot 73 code, stored unchanged.
        /// </summary>
        public string RepriceProdCode73
        {
            get
            {
                return repriceProd_Code73;
            }
            set
            {
                repriceProd_Code73 = value;
                this.OnPropertyChanged("RepriceProdCode73");
            }
        }

        private string reprice_Prod73;
        /// <summary>
        /// Product text for slot 73. Degree signs are removed, so "90°" becomes "90".
        /// </summary>
        public string RepriceProduct73
        {
            get
            {
                return reprice_Prod73;
            }
            set
            {
                // The degree sign fails IsNumber and is removed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod73 = value;
                this.OnPropertyChanged("RepriceProduct73");
            }
        }
        private string repriceProd_Code74;
        /// <summary>
        /// Slot 74 code, stored verbatim.
        /// </summary>
        public string RepriceProdCode74
        {
            get
            {
                return repriceProd_Code74;
            }
            set
            {
                repriceProd_Code74 = value;
                this.OnPropertyChanged("RepriceProdCode74");
            }
        }

        private string reprice_Prod74;
        /// <summary>
        /// Product text for slot 74. "0.0.0" is kept as typed.
        /// </summary>
        public string RepriceProduct74
        {
            get
            {
                return reprice_Prod74;
            }
            set
            {
                // Dots and zeros both pass, so the loop leaves the text intact.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod74 = value;
                this.OnPropertyChanged("RepriceProduct74");
            }
        }
        private string repriceProd_Code75;
        /// <summary>
        /// Slot 75 code, stored as given.
        /// </summary>
        public string RepriceProdCode75
        {
            get
            {
                return repriceProd_Code75;
            }
            set
            {
                repriceProd_Code75 = value;
                this.OnPropertyChanged("RepriceProdCode75");
            }
        }

        private string reprice_Prod75;
        /// <summary>
        /// Product text for slot 75. "75.5 units" becomes "75.5".
        /// </summary>
        public string RepriceProduct75
        {
            get
            {
                return reprice_Prod75;
            }
            set
            {
                // The space and the letters of "units" each lead to a Replace, with 'u' removed in
                // one call.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod75 = value;
                this.OnPropertyChanged("RepriceProduct75");
            }
        }
        private string repriceProd_Code76;
        /// <summary>
        /// Slot 76 code, stored without filtering.
        /// </summary>
        public string RepriceProdCode76
        {
            get
            {
                return repriceProd_Code76;
            }
            set
            {
                repriceProd_Code76 = value;
                this.OnPropertyChanged("RepriceProdCode76");
            }
        }

        private string reprice_Prod76;
        /// <summary>
        /// Product text for slot 76. A double quote is removed, so "\"6\"" becomes "6".
        /// </summary>
        public string RepriceProduct76
        {
            get
            {
                return reprice_Prod76;
            }
            set
            {
                // Both quote characters are cleared by one Replace.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod76 = value;
                this.OnPropertyChanged("RepriceProduct76");
            }
        }
        private string repriceProd_Code77;
        /// <summary>
        /// Slot 77 code, stored unchanged.
        /// </summary>
        public string RepriceProdCode77
        {
            get
            {
                return repriceProd_Code77;
            }
            set
            {
                repriceProd_Code77 = value;
                this.OnPropertyChanged("RepriceProdCode77");
            }
        }

        private string reprice_Prod77;
        /// <summary>
        /// Product text for slot 77. "1+1" becomes "11".
        /// </summary>
        public string RepriceProduct77
        {
            get
            {
                return reprice_Prod77;
            }
            set
            {
                // The plus sign is removed and the digits are joined.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod77 = value;
                this.OnPropertyChanged("RepriceProduct77");
            }
        }
        private string repriceProd_Code78;
        /// <summary>
        /// Slot 78 code, stored verbatim.
        /// </summary>
        public string RepriceProdCode78
        {
            get
            {
                return repriceProd_Code78;
            }
            set
            {
                repriceProd_Code78 = value;
                this.OnPropertyChanged("RepriceProdCode78");
            }
        }

        private string reprice_Prod78;
        /// <summary>
        /// Product text for slot 78. Emoji are removed. Each surrogate half fails IsNumber, so
        /// their Replace calls remove them.
        /// </summary>
        public string RepriceProduct78
        {
            get
            {
                return reprice_Prod78;
            }
            set
            {
                // foreach walks UTF-16 code units, and each half of a surrogate pair fails the
                // numeric test, so the whole emoji is removed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod78 = value;
                this.OnPropertyChanged("RepriceProduct78");
            }
        }

        private string repriceProd_Code79;
        /// <summary>
        /// Slot 79 code, stored as typed.
        /// </summary>
        public string RepriceProdCode79
        {
            get
            {
                return repriceProd_Code79;
            }
            set
            {
                repriceProd_Code79 = value;
                this.OnPropertyChanged("RepriceProdCode79");
            }
        }

        private string reprice_Prod79;
        /// <summary>
        /// Product text for slot 79. "9.99-" becomes "9.99".
        /// </summary>
        public string RepriceProduct79
        {
            get
            {
                return reprice_Prod79;
            }
            set
            {
                // The trailing minus is removed, and the dot is kept.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod79 = value;
                this.OnPropertyChanged("RepriceProduct79");
            }
        }
        private string repriceProd_Code80;
        /// <summary>
        /// Slot 80 code, stored unchanged.
        /// </summary>
        public string RepriceProdCode80
        {
            get
            {
                return repriceProd_Code80;
            }
            set
            {
                repriceProd_Code80 = value;
                this.OnPropertyChanged("RepriceProdCode80");
            }
        }

        private string reprice_Prod80;
        /// <summary>
        /// Product text for slot 80. "80%off" becomes "80".
        /// </summary>
        public string RepriceProduct80
        {
            get
            {
                return reprice_Prod80;
            }
            set
            {
                // '%', 'o' and 'f' each cause one Replace. The second 'f' step removes nothing.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod80 = value;
                this.OnPropertyChanged("RepriceProduct80");
            }
        }
        private string repriceProd_Code81;
        /// <summary>
        /// Slot 81 code, stored verbatim.
        /// </summary>
        public string RepriceProdCode81
        {
            get
            {
                return repriceProd_Code81;
            }
            set
            {
                repriceProd_Code81 = value;
                this.OnPropertyChanged("RepriceProdCode81");
            }
        }

        private string reprice_Prod81;
        /// <summary>
        /// Product text for slot 81. "81." stays "81.".
        /// </summary>
        public string RepriceProduct81
        {
            get
            {
                return reprice_Prod81;
            }
            set
            {
                // No character fails, so no Replace runs.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod81 = value;
                this.OnPropertyChanged("RepriceProduct81");
            }
        }
        private string repriceProd_Code82;
        /// <summary>
        /// Slot 82 code, stored as given.
        /// </summary>
        public string RepriceProdCode82
        {
            get
            {
                return repriceProd_Code82;
            }
            set
            {
                repriceProd_Code82 = value;
                this.OnPropertyChanged("RepriceProdCode82");
            }
        }

        private string reprice_Prod82;
        /// <summary>
        /// Product text for slot 82. "(82)" becomes "82".
        /// </summary>
        public string RepriceProduct82
        {
            get
            {
                return reprice_Prod82;
            }
            set
            {
                // Both parentheses are removed, each by its own Replace.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod82 = value;
                this.OnPropertyChanged("RepriceProduct82");
            }
        }
        private string repriceProd_Code83;
        /// <summary>
        /// Slot 83 code, stored without filtering.
        /// </summary>
        public string RepriceProdCode83
        {
            get
            {
                return repriceProd_Code83;
            }
            set
            {
                repriceProd_Code83 = value;
                this.OnPropertyChanged("RepriceProdCode83");
            }
        }

        private string reprice_Prod83;
        /// <summary>
        /// Product text for slot 83. "8 3" becomes "83".
        /// </summary>
        public string RepriceProduct83
        {
            get
            {
                return reprice_Prod83;
            }
            set
            {
                // One Replace for the space joins the digits.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod83 = value;
                this.OnPropertyChanged("RepriceProduct83");
            }
        }
        private string repriceProd_Code84;
        /// <summary>
        /// Slot 84 code, stored unchanged.
        /// </summary>
        public string RepriceProdCode84
        {
            get
            {
                return repriceProd_Code84;
            }
            set
            {
                repriceProd_Code84 = value;
                this.OnPropertyChanged("RepriceProdCode84");
            }
        }

        private string reprice_Prod84;
        /// <summary>
        /// Product text for slot 84. "$84.00" becomes "84.00".
        /// </summary>
        public string RepriceProduct84
        {
            get
            {
                return reprice_Prod84;
            }
            set
            {
                // The '$' is removed, and the trailing zeros are kept.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod84 = value;
                this.OnPropertyChanged("RepriceProduct84");
            }
        }
        private string repriceProd_Code85;
        /// <summary>
        /// Slot 85 code, stored verbatim.
        /// </summary>
        public string RepriceProdCode85
        {
            get
            {
                return repriceProd_Code85;
            }
            set
            {
                repriceProd_Code85 = value;
                this.OnPropertyChanged("RepriceProdCode85");
            }
        }

        private string reprice_Prod85;
        /// <summary>
        /// Product text for slot 85. "85,50" becomes "8550".
        /// </summary>
        public string RepriceProduct85
        {
            get
            {
                return reprice_Prod85;
            }
            set
            {
                // The comma is removed, not turned into a dot.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod85 = value;
                this.OnPropertyChanged("RepriceProduct85");
            }
        }

        private string repriceProd_Code86;
        /// <summary>
        /// Slot 86 code, stored as typed.
        /// </summary>
        public string RepriceProdCode86
        {
            get
            {
                return repriceProd_Code86;
            }
            set
            {
                repriceProd_Code86 = value;
                this.OnPropertyChanged("RepriceProdCode86");
            }
        }
        private string reprice_Prod86;
        /// <summary>
        /// Product text for slot 86. "-0.86" becomes "0.86".
        /// </summary>
        public string RepriceProduct86
        {
            get
            {
                return reprice_Prod86;
            }
            set
            {
                // The leading '-' is removed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod86 = value;
                this.OnPropertyChanged("RepriceProduct86");
            }
        }
        private string repriceProd_Code87;
        /// <summary>
        /// Slot 87 code, stored unchanged.
        /// </summary>
        public string RepriceProdCode87
        {
            get
            {
                return repriceProd_Code87;
            }
            set
            {
                repriceProd_Code87 = value;
                this.OnPropertyChanged("RepriceProdCode87");
            }
        }

        private string reprice_Prod87;
        /// <summary>
        /// Product text for slot 87. "8 7 ." becomes "87.".
        /// </summary>
        public string RepriceProduct87
        {
            get
            {
                return reprice_Prod87;
            }
            set
            {
                // The spaces are removed together in one Replace.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod87 = value;
                this.OnPropertyChanged("RepriceProduct87");
            }
        }
        private string repriceProd_Code88;
        /// <summary>
        /// Slot 88 code, stored verbatim.
        /// </summary>
        public string RepriceProdCode88
        {
            get
            {
                return repriceProd_Code88;
            }
            set
            {
                repriceProd_Code88 = value;
                this.OnPropertyChanged("RepriceProdCode88");
            }
        }

        private string reprice_Prod88;
        /// <summary>
        /// Product text for slot 88. "88a" becomes "88".
        /// </summary>
        public string RepriceProduct88
        {
            get
            {
                return reprice_Prod88;
            }
            set
            {
                // The 'a' fails and is removed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod88 = value;
                this.OnPropertyChanged("RepriceProduct88");
            }
        }
        private string repriceProd_Code89;
        /// <summary>
        /// Slot 89 code, stored as given.
        /// </summary>
        public string RepriceProdCode89
        {
            get
            {
                return repriceProd_Code89;
            }
            set
            {
                repriceProd_Code89 = value;
                this.OnPropertyChanged("RepriceProdCode89");
            }
        }

        private string reprice_Prod89;
        /// <summary>
        /// Product text for slot 89. "#89#" becomes "89".
        /// </summary>
        public string RepriceProduct89
        {
            get
            {
                return reprice_Prod89;
            }
            set
            {
                // The first '#' removes both copies.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod89 = value;
                this.OnPropertyChanged("RepriceProduct89");
            }
        }

        private string repriceProd_Code90;
        /// <summary>
        /// Slot 90 code, stored without filtering.
        /// </summary>
        public string RepriceProdCode90
        {
            get
            {
                return repriceProd_Code90;
            }
            set
            {
                repriceProd_Code90 = value;
                this.OnPropertyChanged("RepriceProdCode90");
            }
        }
        private string reprice_Prod90;
        /// <summary>
        /// Product text for slot 90. "90/100" becomes "90100".
        /// </summary>
        public string RepriceProduct90
        {
            get
            {
                return reprice_Prod90;
            }
            set
            {
                // The slash is removed, and the two numbers are joined.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod90 = value;
                this.OnPropertyChanged("RepriceProduct90");
            }
        }
        private string repriceProd_Code91;
        /// <summary>
        /// Slot 91 code, stored unchanged.
        /// </summary>
        public string RepriceProdCode91
        {
            get
            {
                return repriceProd_Code91;
            }
            set
            {
                repriceProd_Code91 = value;
                this.OnPropertyChanged("RepriceProdCode91");
            }
        }

        private string reprice_Prod91;
        /// <summary>
        /// Product text for slot 91. "9.1%" becomes "9.1".
        /// </summary>
        public string RepriceProduct91
        {
            get
            {
                return reprice_Prod91;
            }
            set
            {
                // '%' is removed, and the dot is kept.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod91 = value;
                this.OnPropertyChanged("RepriceProduct91");
            }
        }
        private string repriceProd_Code92;
        /// <summary>
        /// Slot 92 code, stored verbatim.
        /// </summary>
        public string RepriceProdCode92
        {
            get
            {
                return repriceProd_Code92;
            }
            set
            {
                repriceProd_Code92 = value;
                this.OnPropertyChanged("RepriceProdCode92");
            }
        }

        private string reprice_Prod92;
        /// <summary>
        /// Product text for slot 92. "a.b" becomes ".".
        /// </summary>
        public string RepriceProduct92
        {
            get
            {
                return reprice_Prod92;
            }
            set
            {
                // Both letters are removed, and the dot alone remains.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod92 = value;
                this.OnPropertyChanged("RepriceProduct92");
            }
        }
        private string repriceProd_Code93;
        /// <summary>
        /// Slot 93 code, stored as typed.
        /// </summary>
        public string RepriceProdCode93
        {
            get
            {
                return repriceProd_Code93;
            }
            set
            {
                repriceProd_Code93 = value;
                this.OnPropertyChanged("RepriceProdCode93");
            }
        }

        private string reprice_Prod93;
        /// <summary>
        /// Product text for slot 93. "93 " becomes "93".
        /// </summary>
        public string RepriceProduct93
        {
            get
            {
                return reprice_Prod93;
            }
            set
            {
                // A trailing space is removed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod93 = value;
                this.OnPropertyChanged("RepriceProduct93");
            }
        }
        private string repriceProd_Code94;
        /// <summary>
        /// Slot 94 code, stored unchanged.
        /// </summary>
        public string RepriceProdCode94
        {
            get
            {
                return repriceProd_Code94;
            }
            set
            {
                repriceProd_Code94 = value;
                this.OnPropertyChanged("RepriceProdCode94");
            }
        }

        private string reprice_Prod94;
        /// <summary>
        /// Product text for slot 94. "+9.4" becomes "9.4".
        /// </summary>
        public string RepriceProduct94
        {
            get
            {
                return reprice_Prod94;
            }
            set
            {
                // The plus sign is removed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod94 = value;
                this.OnPropertyChanged("RepriceProduct94");
            }
        }
        private string repriceProd_Code95;
        /// <summary>
        /// Slot 95 code, stored verbatim.
        /// </summary>
        public string RepriceProdCode95
        {
            get
            {
                return repriceProd_Code95;
            }
            set
            {
                repriceProd_Code95 = value;
                this.OnPropertyChanged("RepriceProdCode95");
            }
        }

        private string reprice_Prod95;
        /// <summary>
        /// Product text for slot 95. "9_5" becomes "95".
        /// </summary>
        public string RepriceProduct95
        {
            get
            {
                return reprice_Prod95;
            }
            set
            {
                // The underscore is removed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod95 = value;
                this.OnPropertyChanged("RepriceProduct95");
            }
        }
        private string repriceProd_Code96;
        /// <summary>
        /// Slot 96 code, stored as given.
        /// </summary>
        public string RepriceProdCode96
        {
            get
            {
                return repriceProd_Code96;
            }
            set
            {
                repriceProd_Code96 = value;
                this.OnPropertyChanged("RepriceProdCode96");
            }
        }

        private string reprice_Prod96;
        /// <summary>
        /// Product text for slot 96. "96!!" becomes "96".
        /// </summary>
        public string RepriceProduct96
        {
            get
            {
                return reprice_Prod96;
            }
            set
            {
                // The first '!' removes both, and the second step finds none.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod96 = value;
                this.OnPropertyChanged("RepriceProduct96");
            }
        }
        private string repriceProd_Code97;
        /// <summary>
        /// Slot 97 code, stored without filtering.
        /// </summary>
        public string RepriceProdCode97
        {
            get
            {
                return repriceProd_Code97;
            }
            set
            {
                repriceProd_Code97 = value;
                this.OnPropertyChanged("RepriceProdCode97");
            }
        }

        private string reprice_Prod97;
        /// <summary>
        /// Product text for slot 97. "9,7" becomes "97".
        /// </summary>
        public string RepriceProduct97
        {
            get
            {
                return reprice_Prod97;
            }
            set
            {
                // The comma is removed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod97 = value;
                this.OnPropertyChanged("RepriceProduct97");
            }
        }
        private string repriceProd_Code98;
        /// <summary>
        /// Slot 98 code, stored unchanged.
        /// </summary>
        public string RepriceProdCode98
        {
            get
            {
                return repriceProd_Code98;
            }
            set
            {
                repriceProd_Code98 = value;
                this.OnPropertyChanged("RepriceProdCode98");
            }
        }

        private string reprice_Prod98;
        /// <summary>
        /// Product text for slot 98. "(9.8)" becomes "9.8".
        /// </summary>
        public string RepriceProduct98
        {
            get
            {
                return reprice_Prod98;
            }
            set
            {
                // The parentheses are removed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod98 = value;
                this.OnPropertyChanged("RepriceProduct98");
            }
        }

        private string repriceProd_Code99;
        /// <summary>
        /// Slot 99 code, stored verbatim.
        /// </summary>
        public string RepriceProdCode99
        {
            get
            {
                return repriceProd_Code99;
            }
            set
            {
                repriceProd_Code99 = value;
                this.OnPropertyChanged("RepriceProdCode99");
            }
        }

        private string reprice_Prod99;
        /// <summary>
        /// Product text for slot 99. "99x" becomes "99".
        /// </summary>
        public string RepriceProduct99
        {
            get
            {
                return reprice_Prod99;
            }
            set
            {
                // 'x' is removed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod99 = value;
                this.OnPropertyChanged("RepriceProduct99");
            }
        }
        private string repriceProd_Code100;
        /// <summary>
        /// Slot 100 code, stored as typed.
        /// </summary>
        public string RepriceProdCode100
        {
            get
            {
                return repriceProd_Code100;
            }
            set
            {
                repriceProd_Code100 = value;
                this.OnPropertyChanged("RepriceProdCode100");
            }
        }

        private string reprice_Prod100;
        /// <summary>
        /// Product text for slot 100. "1 0 0" becomes "100".
        /// </summary>
        public string RepriceProduct100
        {
            get
            {
                return reprice_Prod100;
            }
            set
            {
                // The spaces are cleared in one Replace.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod100 = value;
                this.OnPropertyChanged("RepriceProduct100");
            }
        }

        private string repriceProd_Code101;
        /// <summary>
        /// Slot 101 code, stored unchanged.
        /// </summary>
        public string RepriceProdCode101
        {
            get
            {
                return repriceProd_Code101;
            }
            set
            {
                repriceProd_Code101 = value;
                this.OnPropertyChanged("RepriceProdCode101");
            }
        }

        private string reprice_Prod101;
        /// <summary>
        /// Product text for slot 101. "10.1 m" becomes "10.1".
        /// </summary>
        public string RepriceProduct101
        {
            get
            {
                return reprice_Prod101;
            }
            set
            {
                // The space and 'm' are removed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod101 = value;
                this.OnPropertyChanged("RepriceProduct101");
            }
        }
        private string repriceProd_Code102;
        /// <summary>
        /// Slot 102 code, stored verbatim.
        /// </summary>
        public string RepriceProdCode102
        {
            get
            {
                return repriceProd_Code102;
            }
            set
            {
                repriceProd_Code102 = value;
                this.OnPropertyChanged("RepriceProdCode102");
            }
        }

        private string reprice_Prod102;
        /// <summary>
        /// Product text for slot 102. "$10.2" becomes "10.2".
        /// </summary>
        public string RepriceProduct102
        {
            get
            {
                return reprice_Prod102;
            }
            set
            {
                // '$' is removed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod102 = value;
                this.OnPropertyChanged("RepriceProduct102");
            }
        }
        private string repriceProd_Code103;
        /// <summary>
        /// Slot 103 code, stored as given.
        /// </summary>
        public string RepriceProdCode103
        {
            get
            {
                return repriceProd_Code103;
            }
            set
            {
                repriceProd_Code103 = value;
                this.OnPropertyChanged("RepriceProdCode103");
            }
        }

        private string reprice_Prod103;
        /// <summary>
        /// Product text for slot 103. "-103" becomes "103".
        /// </summary>
        public string RepriceProduct103
        {
            get
            {
                return reprice_Prod103;
            }
            set
            {
                // The minus is removed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod103 = value;
                this.OnPropertyChanged("RepriceProduct103");
            }
        }
        private string repriceProd_Code104;
        /// <summary>
        /// Slot 104 code, stored without filtering.
        /// </summary>
        public string RepriceProdCode104
        {
            get
            {
                return repriceProd_Code104;
            }
            set
            {
                repriceProd_Code104 = value;
                this.OnPropertyChanged("RepriceProdCode104");
            }
        }

        private string reprice_Prod104;
        /// <summary>
        /// Product text for slot 104. "1,04" becomes "104".
        /// </summary>
        public string RepriceProduct104
        {
            get
            {
                return reprice_Prod104;
            }
            set
            {
                // The comma is removed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod104 = value;
                this.OnPropertyChanged("RepriceProduct104");
            }
        }
        private string repriceProd_Code105;
        /// <summary>
        /// Slot 105 code, stored unchanged.
        /// </summary>
        public string RepriceProdCode105
        {
            get
            {
                return repriceProd_Code105;
            }
            set
            {
                repriceProd_Code105 = value;
                this.OnPropertyChanged("RepriceProdCode105");
            }
        }

        private string reprice_Prod105;
        /// <summary>
        /// Product text for slot 105. "105%" becomes "105".
        /// </summary>
        public string RepriceProduct105
        {
            get
            {
                return reprice_Prod105;
            }
            set
            {
                // '%' is removed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod105 = value;
                this.OnPropertyChanged("RepriceProduct105");
            }
        }

        private string repriceProd_Code106;
        /// <summary>
        /// Slot 106 code, stored verbatim.
        /// </summary>
        public string RepriceProdCode106
        {
            get
            {
                return repriceProd_Code106;
            }
            set
            {
                repriceProd_Code106 = value;
                this.OnPropertyChanged("RepriceProdCode106");
            }
        }
        private string reprice_Prod106;
        /// <summary>
        /// Product text for slot 106. "#106" becomes "106".
        /// </summary>
        public string RepriceProduct106
        {
            get
            {
                return reprice_Prod106;
            }
            set
            {
                // '#' is removed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod106 = value;
                this.OnPropertyChanged("RepriceProduct106");
            }
        }
        private string repriceProd_Code107;
        /// <summary>
        /// Slot 107 code, stored as typed.
        /// </summary>
        public string RepriceProdCode107
        {
            get
            {
                return repriceProd_Code107;
            }
            set
            {
                repriceProd_Code107 = value;
                this.OnPropertyChanged("RepriceProdCode107");
            }
        }

        private string reprice_Prod107;
        /// <summary>
        /// Product text for slot 107. "10.7." stays unchanged.
        /// </summary>
        public string RepriceProduct107
        {
            get
            {
                return reprice_Prod107;
            }
            set
            {
                // Every character passes.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod107 = value;
                this.OnPropertyChanged("RepriceProduct107");
            }
        }
        private string repriceProd_Code108;
        /// <summary>
        /// Slot 108 code, stored unchanged.
        /// </summary>
        public string RepriceProdCode108
        {
            get
            {
                return repriceProd_Code108;
            }
            set
            {
                repriceProd_Code108 = value;
                this.OnPropertyChanged("RepriceProdCode108");
            }
        }

        private string reprice_Prod108;
        /// <summary>
        /// Product text for slot 108. "1O8" becomes "18".
        /// </summary>
        public string RepriceProduct108
        {
            get
            {
                return reprice_Prod108;
            }
            set
            {
                // The letter 'O' is removed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod108 = value;
                this.OnPropertyChanged("RepriceProduct108");
            }
        }
        private string repriceProd_Code109;
        /// <summary>
        /// Slot 109 code, stored verbatim.
        /// </summary>
        public string RepriceProdCode109
        {
            get
            {
                return repriceProd_Code109;
            }
            set
            {
                repriceProd_Code109 = value;
                this.OnPropertyChanged("RepriceProdCode109");
            }
        }

        private string reprice_Prod109;
        /// <summary>
        /// Product text for slot 109. "(109)" becomes "109".
        /// </summary>
        public string RepriceProduct109
        {
            get
            {
                return reprice_Prod109;
            }
            set
            {
                // The parentheses are removed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod109 = value;
                this.OnPropertyChanged("RepriceProduct109");
            }
        }
        private string repriceProd_Code110;
        /// <summary>
        /// Slot 110 code, stored as given.
        /// </summary>
        public string RepriceProdCode110
        {
            get
            {
                return repriceProd_Code110;
            }
            set
            {
                repriceProd_Code110 = value;
                this.OnPropertyChanged("RepriceProdCode110");
            }
        }

        private string reprice_Prod110;
        /// <summary>
        /// Product text for slot 110. "11 0" becomes "110".
        /// </summary>
        public string RepriceProduct110
        {
            get
            {
                return reprice_Prod110;
            }
            set
            {
                // The space is removed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod110 = value;
                this.OnPropertyChanged("RepriceProduct110");
            }
        }
        private string repriceProd_Code111;
        /// <summary>
        /// Slot 111 code, stored without filtering.
        /// </summary>
        public string RepriceProdCode111
        {
            get
            {
                return repriceProd_Code111;
            }
            set
            {
                repriceProd_Code111 = value;
                this.OnPropertyChanged("RepriceProdCode111");
            }
        }

        private string reprice_Prod111;
        /// <summary>
        /// Product text for slot 111. "111abc" becomes "111".
        /// </summary>
        public string RepriceProduct111
        {
            get
            {
                return reprice_Prod111;
            }
            set
            {
                // The letters are removed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod111 = value;
                this.OnPropertyChanged("RepriceProduct111");
            }
        }
        private string repriceProd_Code112;
        /// <summary>
        /// Slot 112 code, stored unchanged.
        /// </summary>
        public string RepriceProdCode112
        {
            get
            {
                return repriceProd_Code112;
            }
            set
            {
                repriceProd_Code112 = value;
                this.OnPropertyChanged("RepriceProdCode112");
            }
        }

        private string reprice_Prod112;
        /// <summary>
        /// Product text for slot 112. "1.12€" becomes "1.12".
        /// </summary>
        public string RepriceProduct112
        {
            get
            {
                return reprice_Prod112;
            }
            set
            {
                // The euro sign is removed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod112 = value;
                this.OnPropertyChanged("RepriceProduct112");
            }
        }
        private string repriceProd_Code113;
        /// <summary>
        /// Slot 113 code, stored verbatim.
        /// </summary>
        public string RepriceProdCode113
        {
            get
            {
                return repriceProd_Code113;
            }
            set
            {
                repriceProd_Code113 = value;
                this.OnPropertyChanged("RepriceProdCode113");
            }
        }

        private string reprice_Prod113;
        /// <summary>
        /// Product text for slot 113. "+113" becomes "113".
        /// </summary>
        public string RepriceProduct113
        {
            get
            {
                return reprice_Prod113;
            }
            set
            {
                // The plus sign is removed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod113 = value;
                this.OnPropertyChanged("RepriceProduct113");
            }
        }
        private string repriceProd_Code114;
        /// <summary>
        /// Slot 114 code, stored as typed.
        /// </summary>
        public string RepriceProdCode114
        {
            get
            {
                return repriceProd_Code114;
            }
            set
            {
                repriceProd_Code114 = value;
                this.OnPropertyChanged("RepriceProdCode114");
            }
        }

        private string reprice_Prod114;
        /// <summary>
        /// Product text for slot 114. "11-4" becomes "114".
        /// </summary>
        public string RepriceProduct114
        {
            get
            {
                return reprice_Prod114;
            }
            set
            {
                // The dash is removed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod114 = value;
                this.OnPropertyChanged("RepriceProduct114");
            }
        }
        private string repriceProd_Code115;
        /// <summary>
        /// Slot 115 code, stored unchanged.
        /// </summary>
        public string RepriceProdCode115
        {
            get
            {
                return repriceProd_Code115;
            }
            set
            {
                repriceProd_Code115 = value;
                this.OnPropertyChanged("RepriceProdCode115");
            }
        }

        private string reprice_Prod115;
        /// <summary>
        /// Product text for slot 115. "11.5%" becomes "11.5".
        /// </summary>
        public string RepriceProduct115
        {
            get
            {
                return reprice_Prod115;
            }
            set
            {
                // '%' is removed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod115 = value;
                this.OnPropertyChanged("RepriceProduct115");
            }
        }
        private string repriceProd_Code116;
        /// <summary>
        /// Slot 116 code, stored verbatim.
        /// </summary>
        public string RepriceProdCode116
        {
            get
            {
                return repriceProd_Code116;
            }
            set
            {
                repriceProd_Code116 = value;
                this.OnPropertyChanged("RepriceProdCode116");
            }
        }

        private string reprice_Prod116;
        /// <summary>
        /// Product text for slot 116. "1 16" becomes "116".
        /// </summary>
        public string RepriceProduct116
        {
            get
            {
                return reprice_Prod116;
            }
            set
            {
                // The space is removed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod116 = value;
                this.OnPropertyChanged("RepriceProduct116");
            }
        }
        private string repriceProd_Code117;
        /// <summary>
        /// Slot 117 code, stored as given.
        /// </summary>
        public string RepriceProdCode117
        {
            get
            {
                return repriceProd_Code117;
            }
            set
            {
                repriceProd_Code117 = value;
                this.OnPropertyChanged("RepriceProdCode117");
            }
        }

        private string reprice_Prod117;
        /// <summary>
        /// Product text for slot 117. "117!" becomes "117".
        /// </summary>
        public string RepriceProduct117
        {
            get
            {
                return reprice_Prod117;
            }
            set
            {
                // '!' is removed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod117 = value;
                this.OnPropertyChanged("RepriceProduct117");
            }
        }
        private string repriceProd_Code118;
        /// <summary>
        /// Slot 118 code, stored without filtering.
        /// </summary>
        public string RepriceProdCode118
        {
            get
            {
                return repriceProd_Code118;
            }
            set
            {
                repriceProd_Code118 = value;
                this.OnPropertyChanged("RepriceProdCode118");
            }
        }

        private string reprice_Prod118;
        /// <summary>
        /// Product text for slot 118. "$1.18" becomes "1.18".
        /// </summary>
        public string RepriceProduct118
        {
            get
            {
                return reprice_Prod118;
            }
            set
            {
                // '$' is removed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod118 = value;
                this.OnPropertyChanged("RepriceProduct118");
            }
        }

        private string repriceProd_Code119;
        /// <summary>
        /// Slot 119 code, stored unchanged.
        /// </summary>
        public string RepriceProdCode119
        {
            get
            {
                return repriceProd_Code119;
            }
            set
            {
                repriceProd_Code119 = value;
                this.OnPropertyChanged("RepriceProdCode119");
            }
        }

        private string reprice_Prod119;
        /// <summary>
        /// Product text for slot 119. "119x" becomes "119".
        /// </summary>
        public string RepriceProduct119
        {
            get
            {
                return reprice_Prod119;
            }
            set
            {
                // 'x' is removed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod119 = value;
                this.OnPropertyChanged("RepriceProduct119");
            }
        }
        private string repriceProd_Code120;
        /// <summary>
        /// Slot 120 code, stored verbatim.
        /// </summary>
        public string RepriceProdCode120
        {
            get
            {
                return repriceProd_Code120;
            }
            set
            {
                repriceProd_Code120 = value;
                this.OnPropertyChanged("RepriceProdCode120");
            }
        }

        private string reprice_Prod120;
        /// <summary>
        /// Product text for slot 120. "1,20" becomes "120".
        /// </summary>
        public string RepriceProduct120
        {
            get
            {
                return reprice_Prod120;
            }
            set
            {
                // The comma is removed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod120 = value;
                this.OnPropertyChanged("RepriceProduct120");
            }
        }
        private string repriceProd_Code121;
        /// <summary>
        /// Slot 121 code, stored as typed.
        /// </summary>
        public string RepriceProdCode121
        {
            get
            {
                return repriceProd_Code121;
            }
            set
            {
                repriceProd_Code121 = value;
                this.OnPropertyChanged("RepriceProdCode121");
            }
        }

        private string reprice_Prod121;
        /// <summary>
        /// Product text for slot 121. "(121)" becomes "121".
        /// </summary>
        public string RepriceProduct121
        {
            get
            {
                return reprice_Prod121;
            }
            set
            {
                // The parentheses are removed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod121 = value;
                this.OnPropertyChanged("RepriceProduct121");
            }
        }
        private string repriceProd_Code122;
        /// <summary>
        /// Slot 122 code, stored unchanged.
        /// </summary>
        public string RepriceProdCode122
        {
            get
            {
                return repriceProd_Code122;
            }
            set
            {
                repriceProd_Code122 = value;
                this.OnPropertyChanged("RepriceProdCode122");
            }
        }

        private string reprice_Prod122;
        /// <summary>
        /// Product text for slot 122. "12.2 kg" becomes "12.2".
        /// </summary>
        public string RepriceProduct122
        {
            get
            {
                return reprice_Prod122;
            }
            set
            {
                // The space and the letters are removed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod122 = value;
                this.OnPropertyChanged("RepriceProduct122");
            }
        }
        private string repriceProd_Code123;
        /// <summary>
        /// Slot 123 code, stored verbatim.
        /// </summary>
        public string RepriceProdCode123
        {
            get
            {
                return repriceProd_Code123;
            }
            set
            {
                repriceProd_Code123 = value;
                this.OnPropertyChanged("RepriceProdCode123");
            }
        }

        private string reprice_Prod123;
        /// <summary>
        /// Product text for slot 123. "-1.23" becomes "1.23".
        /// </summary>
        public string RepriceProduct123
        {
            get
            {
                return reprice_Prod123;
            }
            set
            {
                // The minus is removed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod123 = value;
                this.OnPropertyChanged("RepriceProduct123");
            }
        }
        private string repriceProd_Code124;
        /// <summary>
        /// Slot 124 code, stored as given.
        /// </summary>
        public string RepriceProdCode124
        {
            get
            {
                return repriceProd_Code124;
            }
            set
            {
                repriceProd_Code124 = value;
                this.OnPropertyChanged("RepriceProdCode124");
            }
        }

        private string reprice_Prod124;
        /// <summary>
        /// Product text for slot 124. "124#" becomes "124".
        /// </summary>
        public string RepriceProduct124
        {
            get
            {
                return reprice_Prod124;
            }
            set
            {
                // '#' is removed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod124 = value;
                this.OnPropertyChanged("RepriceProduct124");
            }
        }
        private string repriceProd_Code125;
        /// <summary>
        /// Slot 125 code, stored without filtering.
        /// </summary>
        public string RepriceProdCode125
        {
            get
            {
                return repriceProd_Code125;
            }
            set
            {
                repriceProd_Code125 = value;
                this.OnPropertyChanged("RepriceProdCode125");
            }
        }

        private string reprice_Prod125;
        /// <summary>
        /// Product text for slot 125. "12 5" becomes "125".
        /// </summary>
        public string RepriceProduct125
        {
            get
            {
                return reprice_Prod125;
            }
            set
            {
                // The space is removed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod125 = value;
                this.OnPropertyChanged("RepriceProduct125");
            }
        }
        private string repriceProd_Code126;
        /// <summary>
        /// Slot 126 code, stored unchanged.
        /// </summary>
        public string RepriceProdCode126
        {
            get
            {
                return repriceProd_Code126;
            }
            set
            {
                repriceProd_Code126 = value;
                this.OnPropertyChanged("RepriceProdCode126");
            }
        }

        private string reprice_Prod126;
        /// <summary>
        /// Product text for slot 126. "1.26%" becomes "1.26".
        /// </summary>
        public string RepriceProduct126
        {
            get
            {
                return reprice_Prod126;
            }
            set
            {
                // '%' is removed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod126 = value;
                this.OnPropertyChanged("RepriceProduct126");
            }
        }
        private string repriceProd_Code127;
        /// <summary>
        /// Slot 127 code, stored verbatim.
        /// </summary>
        public string RepriceProdCode127
        {
            get
            {
                return repriceProd_Code127;
            }
            set
            {
                repriceProd_Code127 = value;
                this.OnPropertyChanged("RepriceProdCode127");
            }
        }

        private string reprice_Prod127;
        /// <summary>
        /// Product text for slot 127. "127a" becomes "127".
        /// </summary>
        public string RepriceProduct127
        {
            get
            {
                return reprice_Prod127;
            }
            set
            {
                // 'a' is removed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod127 = value;
                this.OnPropertyChanged("RepriceProduct127");
            }
        }
        private string repriceProd_Code128;
        /// <summary>
        /// Slot 128 code, stored as typed.
        /// </summary>
        public string RepriceProdCode128
        {
            get
            {
                return repriceProd_Code128;
            }
            set
            {
                repriceProd_Code128 = value;
                this.OnPropertyChanged("RepriceProdCode128");
            }
        }

        private string reprice_Prod128;
        /// <summary>
        /// Product text for slot 128. "+128" becomes "128".
        /// </summary>
        public string RepriceProduct128
        {
            get
            {
                return reprice_Prod128;
            }
            set
            {
                // The plus sign is removed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod128 = value;
                this.OnPropertyChanged("RepriceProduct128");
            }
        }

        private string repriceProd_Code129;
        /// <summary>
        /// Slot 129 code, stored unchanged.
        /// </summary>
        public string RepriceProdCode129
        {
            get
            {
                return repriceProd_Code129;
            }
            set
            {
                repriceProd_Code129 = value;
                this.OnPropertyChanged("RepriceProdCode129");
            }
        }

        private string reprice_Prod129;
        /// <summary>
        /// Product text for slot 129. "1,29" becomes "129".
        /// </summary>
        public string RepriceProduct129
        {
            get
            {
                return reprice_Prod129;
            }
            set
            {
                // The comma is removed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod129 = value;
                this.OnPropertyChanged("RepriceProduct129");
            }
        }
        private string repriceProd_Code130;
        /// <summary>
        /// Slot 130 code, stored verbatim.
        /// </summary>
        public string RepriceProdCode130
        {
            get
            {
                return repriceProd_Code130;
            }
            set
            {
                repriceProd_Code130 = value;
                this.OnPropertyChanged("RepriceProdCode130");
            }
        }

        private string reprice_Prod130;
        /// <summary>
        /// Product text for slot 130. "$130" becomes "130".
        /// </summary>
        public string RepriceProduct130
        {
            get
            {
                return reprice_Prod130;
            }
            set
            {
                // '$' is removed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod130 = value;
                this.OnPropertyChanged("RepriceProduct130");
            }
        }
        private string repriceProd_Code131;
        /// <summary>
        /// Slot 131 code, stored as given.
        /// </summary>
        public string RepriceProdCode131
        {
            get
            {
                return repriceProd_Code131;
            }
            set
            {
                repriceProd_Code131 = value;
                this.OnPropertyChanged("RepriceProdCode131");
            }
        }

        private string reprice_Prod131;
        /// <summary>
        /// Product text for slot 131. "13.1." stays unchanged.
        /// </summary>
        public string RepriceProduct131
        {
            get
            {
                return reprice_Prod131;
            }
            set
            {
                // Every character passes.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod131 = value;
                this.OnPropertyChanged("RepriceProduct131");
            }
        }
        private string repriceProd_Code132;
        /// <summary>
        /// Slot 132 code, stored without filtering.
        /// </summary>
        public string RepriceProdCode132
        {
            get
            {
                return repriceProd_Code132;
            }
            set
            {
                repriceProd_Code132 = value;
                this.OnPropertyChanged("RepriceProdCode132");
            }
        }

        private string reprice_Prod132;
        /// <summary>
        /// Product text for slot 132. "13 2" becomes "132".
        /// </summary>
        public string RepriceProduct132
        {
            get
            {
                return reprice_Prod132;
            }
            set
            {
                // The space is removed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod132 = value;
                this.OnPropertyChanged("RepriceProduct132");
            }
        }
        private string repriceProd_Code133;
        /// <summary>
        /// Slot 133 code, stored unchanged.
        /// </summary>
        public string RepriceProdCode133
        {
            get
            {
                return repriceProd_Code133;
            }
            set
            {
                repriceProd_Code133 = value;
                this.OnPropertyChanged("RepriceProdCode133");
            }
        }

        private string reprice_Prod133;
        /// <summary>
        /// Product text for slot 133. "(133)" becomes "133".
        /// </summary>
        public string RepriceProduct133
        {
            get
            {
                return reprice_Prod133;
            }
            set
            {
                // The parentheses are removed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod133 = value;
                this.OnPropertyChanged("RepriceProduct133");
            }
        }
        private string repriceProd_Code134;
        /// <summary>
        /// Slot 134 code, stored verbatim.
        /// </summary>
        public string RepriceProdCode134
        {
            get
            {
                return repriceProd_Code134;
            }
            set
            {
                repriceProd_Code134 = value;
                this.OnPropertyChanged("RepriceProdCode134");
            }
        }

        private string reprice_Prod134;
        /// <summary>
        /// Product text for slot 134. "-134" becomes "134".
        /// </summary>
        public string RepriceProduct134
        {
            get
            {
                return reprice_Prod134;
            }
            set
            {
                // The minus is removed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod134 = value;
                this.OnPropertyChanged("RepriceProduct134");
            }
        }
        private string repriceProd_Code135;
        /// <summary>
        /// Slot 135 code, stored as typed.
        /// </summary>
        public string RepriceProdCode135
        {
            get
            {
                return repriceProd_Code135;
            }
            set
            {
                repriceProd_Code135 = value;
                this.OnPropertyChanged("RepriceProdCode135");
            }
        }

        private string reprice_Prod135;
        /// <summary>
        /// Product text for slot 135. "13.5%" becomes "13.5".
        /// </summary>
        public string RepriceProduct135
        {
            get
            {
                return reprice_Prod135;
            }
            set
            {
                // '%' is removed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod135 = value;
                this.OnPropertyChanged("RepriceProduct135");
            }
        }

        private string repriceProd_Code136;
        /// <summary>
        /// Slot 136 code, stored unchanged.
        /// </summary>
        public string RepriceProdCode136
        {
            get
            {
                return repriceProd_Code136;
            }
            set
            {
                repriceProd_Code136 = value;
                this.OnPropertyChanged("RepriceProdCode136");
            }
        }
        private string reprice_Prod136;
        /// <summary>
        /// Product text for slot 136. "136x" becomes "136".
        /// </summary>
        public string RepriceProduct136
        {
            get
            {
                return reprice_Prod136;
            }
            set
            {
                // 'x' is removed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod136 = value;
                this.OnPropertyChanged("RepriceProduct136");
            }
        }
        private string repriceProd_Code137;
        /// <summary>
        /// Slot 137 code, stored verbatim.
        /// </summary>
        public string RepriceProdCode137
        {
            get
            {
                return repriceProd_Code137;
            }
            set
            {
                repriceProd_Code137 = value;
                this.OnPropertyChanged("RepriceProdCode137");
            }
        }

        private string reprice_Prod137;
        /// <summary>
        /// Product text for slot 137. "1,37" becomes "137".
        /// </summary>
        public string RepriceProduct137
        {
            get
            {
                return reprice_Prod137;
            }
            set
            {
                // The comma is removed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod137 = value;
                this.OnPropertyChanged("RepriceProduct137");
            }
        }
        private string repriceProd_Code138;
        /// <summary>
        /// Slot 138 code, stored as given.
        /// </summary>
        public string RepriceProdCode138
        {
            get
            {
                return repriceProd_Code138;
            }
            set
            {
                repriceProd_Code138 = value;
                this.OnPropertyChanged("RepriceProdCode138");
            }
        }

        private string reprice_Prod138;
        /// <summary>
        /// Product text for slot 138. "#138" becomes "138".
        /// </summary>
        public string RepriceProduct138
        {
            get
            {
                return reprice_Prod138;
            }
            set
            {
                // '#' is removed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod138 = value;
                this.OnPropertyChanged("RepriceProduct138");
            }
        }

        private string repriceProd_Code139;
        /// <summary>
        /// Slot 139 code, stored without filtering.
        /// </summary>
        public string RepriceProdCode139
        {
            get
            {
                return repriceProd_Code139;
            }
            set
            {
                repriceProd_Code139 = value;
                this.OnPropertyChanged("RepriceProdCode139");
            }
        }

        private string reprice_Prod139;
        /// <summary>
        /// Product text for slot 139. "13 9" becomes "139".
        /// </summary>
        public string RepriceProduct139
        {
            get
            {
                return reprice_Prod139;
            }
            set
            {
                // The space is removed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod139 = value;
                this.OnPropertyChanged("RepriceProduct139");
            }
        }
        private string repriceProd_Code140;
        /// <summary>
        /// Slot 140 code, stored unchanged.
        /// </summary>
        public string RepriceProdCode140
        {
            get
            {
                return repriceProd_Code140;
            }
            set
            {
                repriceProd_Code140 = value;
                this.OnPropertyChanged("RepriceProdCode140");
            }
        }

        private string reprice_Prod140;
        /// <summary>
        /// Product text for slot 140. "$14.0" becomes "14.0".
        /// </summary>
        public string RepriceProduct140
        {
            get
            {
                return reprice_Prod140;
            }
            set
            {
                // '$' is removed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod140 = value;
                this.OnPropertyChanged("RepriceProduct140");
            }
        }
        private string repriceProd_Code141;
        /// <summary>
        /// Slot 141 code, stored verbatim.
        /// </summary>
        public string RepriceProdCode141
        {
            get
            {
                return repriceProd_Code141;
            }
            set
            {
                repriceProd_Code141 = value;
                this.OnPropertyChanged("RepriceProdCode141");
            }
        }

        private string reprice_Prod141;
        /// <summary>
        /// Product text for slot 141. "+141" becomes "141".
        /// </summary>
        public string RepriceProduct141
        {
            get
            {
                return reprice_Prod141;
            }
            set
            {
                // The plus sign is removed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod141 = value;
                this.OnPropertyChanged("RepriceProduct141");
            }
        }
        private string repriceProd_Code142;
        /// <summary>
        /// Slot 142 code, stored as typed.
        /// </summary>
        public string RepriceProdCode142
        {
            get
            {
                return repriceProd_Code142;
            }
            set
            {
                repriceProd_Code142 = value;
                this.OnPropertyChanged("RepriceProdCode142");
            }
        }

        private string reprice_Prod142;
        /// <summary>
        /// Product text for slot 142. "142!" becomes "142".
        /// </summary>
        public string RepriceProduct142
        {
            get
            {
                return reprice_Prod142;
            }
            set
            {
                // '!' is removed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod142 = value;
                this.OnPropertyChanged("RepriceProduct142");
            }
        }
        private string repriceProd_Code143;
        /// <summary>
        /// Slot 143 code, stored unchanged.
        /// </summary>
        public string RepriceProdCode143
        {
            get
            {
                return repriceProd_Code143;
            }
            set
            {
                repriceProd_Code143 = value;
                this.OnPropertyChanged("RepriceProdCode143");
            }
        }

        private string reprice_Prod143;
        /// <summary>
        /// Product text for slot 143. "(1.43)" becomes "1.43".
        /// </summary>
        public string RepriceProduct143
        {
            get
            {
                return reprice_Prod143;
            }
            set
            {
                // The parentheses are removed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod143 = value;
                this.OnPropertyChanged("RepriceProduct143");
            }
        }
        private string repriceProd_Code144;
        /// <summary>
        /// Slot 144 code, stored verbatim.
        /// </summary>
        public string RepriceProdCode144
        {
            get
            {
                return repriceProd_Code144;
            }
            set
            {
                repriceProd_Code144 = value;
                this.OnPropertyChanged("RepriceProdCode144");
            }
        }

        private string reprice_Prod144;
        /// <summary>
        /// Product text for slot 144. "14-4" becomes "144".
        /// </summary>
        public string RepriceProduct144
        {
            get
            {
                return reprice_Prod144;
            }
            set
            {
                // The dash is removed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod144 = value;
                this.OnPropertyChanged("RepriceProduct144");
            }
        }
        private string repriceProd_Code145;
        /// <summary>
        /// Slot 145 code, stored as given.
        /// </summary>
        public string RepriceProdCode145
        {
            get
            {
                return repriceProd_Code145;
            }
            set
            {
                repriceProd_Code145 = value;
                this.OnPropertyChanged("RepriceProdCode145");
            }
        }

        private string reprice_Prod145;
        /// <summary>
        /// Product text for slot 145. "14.5 %" becomes "14.5".
        /// </summary>
        public string RepriceProduct145
        {
            get
            {
                return reprice_Prod145;
            }
            set
            {
                // The space and '%' are removed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod145 = value;
                this.OnPropertyChanged("RepriceProduct145");
            }
        }

        private string repriceProd_Code146;
        /// <summary>
        /// Slot 146 code, stored without filtering.
        /// </summary>
        public string RepriceProdCode146
        {
            get
            {
                return repriceProd_Code146;
            }
            set
            {
                repriceProd_Code146 = value;
                this.OnPropertyChanged("RepriceProdCode146");
            }
        }
        private string reprice_Prod146;
        /// <summary>
        /// Product text for slot 146. "146a" becomes "146".
        /// </summary>
        public string RepriceProduct146
        {
            get
            {
                return reprice_Prod146;
            }
            set
            {
                // 'a' is removed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod146 = value;
                this.OnPropertyChanged("RepriceProduct146");
            }
        }
        private string repriceProd_Code147;
        /// <summary>
        /// Slot 147 code, stored unchanged.
        /// </summary>
        public string RepriceProdCode147
        {
            get
            {
                return repriceProd_Code147;
            }
            set
            {
                repriceProd_Code147 = value;
                this.OnPropertyChanged("RepriceProdCode147");
            }
        }

        private string reprice_Prod147;
        /// <summary>
        /// Product text for slot 147. "1,47" becomes "147".
        /// </summary>
        public string RepriceProduct147
        {
            get
            {
                return reprice_Prod147;
            }
            set
            {
                // The comma is removed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod147 = value;
                this.OnPropertyChanged("RepriceProduct147");
            }
        }
        private string repriceProd_Code148;
        /// <summary>
        /// Slot 148 code, stored verbatim.
        /// </summary>
        public string RepriceProdCode148
        {
            get
            {
                return repriceProd_Code148;
            }
            set
            {
                repriceProd_Code148 = value;
                this.OnPropertyChanged("RepriceProdCode148");
            }
        }

        private string reprice_Prod148;
        /// <summary>
        /// Product text for slot 148. "$148" becomes "148".
        /// </summary>
        public string RepriceProduct148
        {
            get
            {
                return reprice_Prod148;
            }
            set
            {
                // '$' is removed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod148 = value;
                this.OnPropertyChanged("RepriceProduct148");
            }
        }
        private string repriceProd_Code149;
        /// <summary>
        /// Slot 149 code, stored as typed.
        /// </summary>
        public string RepriceProdCode149
        {
            get
            {
                return repriceProd_Code149;
            }
            set
            {
                repriceProd_Code149 = value;
                this.OnPropertyChanged("RepriceProdCode149");
            }
        }

        private string reprice_Prod149;
        /// <summary>
        /// Product text for slot 149. "-14.9" becomes "14.9".
        /// </summary>
        public string RepriceProduct149
        {
            get
            {
                return reprice_Prod149;
            }
            set
            {
                // The minus is removed.
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                reprice_Prod149 = value;
                this.OnPropertyChanged("RepriceProduct149");
            }
        }
        private string repriceProd_Code150;
        /// <summary>
        /// Slot 150 code, the last numbered code, stored unchanged like the other 149.
        /// </summary>
        public string RepriceProdCode150
        {
            get
            {
                return repriceProd_Code150;
            }
            set
            {
                repriceProd_Code150 = value;
                this.OnPropertyChanged("RepriceProdCode150");
            }
        }

        private string reprice_Prod150;
        /// <summary>
        /// Product text for slot 150, the last numbered product, filtered the same way as the
        /// others: "1 50x" becomes "150".
        /// </summary>
        public string RepriceProduct150
        {
            get
            {
                return reprice_Prod150;
            }
            set
            {
                // The space and 'x' are removed, leaving "150".
                foreach (char charVar in value)
                {
                    if (!char.IsNumber(charVar) && charVar.ToString() != ".")
                    {
                        value = value.Replace(charVar.ToString(), "");
                    }
                }
                // The filtered text is stored before OnPropertyChanged, as in every other product
                // setter.
                reprice_Prod150 = value;
                this.OnPropertyChanged("RepriceProduct150");
            }
        }

        /// <summary>
        /// Raised by OnPropertyChanged after each setter has stored its value. Its argument carries
        /// the property's name as a literal string, so a renamed property must also have its string
        /// updated, or bound views will not refresh.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Shared by every setter in the class. It updates the static saved flags on
        /// repriceDetailsViewModel and then raises PropertyChanged, in that order, so handlers see
        /// the updated flags.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            // With no subscriber, the method returns at once and the flags are not touched, so
            // assignments made before the view binds leave isRepriceDetailsSaved and
            // isInitilizeRepriceViewModel unchanged.
            if (this.PropertyChanged != null)
            {
                // While isInitilizeRepriceViewModel is true, the next notice sets
                // isRepriceDetailsSaved to true and clears the initialise flag. This happens once
                // per time the flag is raised elsewhere.
                if (repriceDetailsViewModel.isInitilizeRepriceViewModel)
                {
                    // Example: with the initialise flag true, setting RepriceAcctID marks the
                    // details saved and clears the flag. A second edit then takes the else branch.
                    repriceDetailsViewModel.isRepriceDetailsSaved = true;
                    repriceDetailsViewModel.isInitilizeRepriceViewModel = false;
                }
                else
                {
                    // Every later notice, from any of these properties, sets isRepriceDetailsSaved
                    // to false, including a re-assignment of an unchanged value.
                    repriceDetailsViewModel.isRepriceDetailsSaved = false;
                }
                // The event carries this model as the sender and the name passed in by the setter,
                // so one handler can tell which property changed.
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
