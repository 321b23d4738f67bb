/*
 * Holds a block of settings values as bindable properties. Each property reads and writes one
 * private field of the class, and every write calls OnPropertyChanged with the property's own name
 * so that INotifyPropertyChanged listeners can refresh. The values fall into groups that share a
 * name stem and a numeric suffix: product entries 149 and 150, sixteen code and description pairs
 * for product restrictions, sixteen for quantity restrictions, fifteen each for chip key low and
 * upper limits, and the first daily limit entries. No setter validates, compares or converts its
 * input, so whatever a caller or binding writes is kept as is.
 */
using System.ComponentModel;

namespace PhoenixSQL.Model
{
    partial class SysSettingsModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Short name text for product entry 149. The getter returns the field as stored. The
        /// setter writes it and raises a change notice without comparing to the old value, so
        /// assigning the same text twice notifies twice.
        /// </summary>
        public string SysProdSName149
        {
            get { return sysProd_Sname149; }
            set
            {
                // The field is written before the notice is raised. A handler that reads
                // SysProdSName149 from inside its PropertyChanged callback therefore already sees
                // the new text; swapping these two lines would hand it the old value.
                sysProd_Sname149 = value;
                // The name is a string literal, not nameof, so renaming the property does not
                // update it. Listeners match on this exact text, and a mismatch would leave bound
                // views showing stale data.
                OnPropertyChanged("SysProdSName149");
            }
        }

        /// <summary>
        /// MPG flag for product entry 149. As a bool it cannot hold null, and every assignment,
        /// true or false, is stored and announced even when unchanged.
        /// </summary>
        public bool IsSysProdMPG149
        {
            get { return isSysProd_MPG149; }
            set
            {
                isSysProd_MPG149 = value;
                OnPropertyChanged("IsSysProdMPG149");
            }
        }

        /// <summary>
        /// Entry 150 repeats the four-member shape of entry 149: code, description, short name and
        /// MPG flag. Each has its own field and notice, so a full update of the entry raises four
        /// separate PropertyChanged events.
        /// </summary>
        public string SysProdCode150
        {
            get { return sysProd_Code150; }
            set
            {
                sysProd_Code150 = value;
                OnPropertyChanged("SysProdCode150");
            }
        }

        /// <summary>
        /// Description for entry 150. Null or an empty string is stored unchanged and the notice
        /// still fires, so listeners must cope with either.
        /// </summary>
        public string SysProdDescription150
        {
            get { return sysProd_Description150; }
            set
            {
                sysProd_Description150 = value;
                OnPropertyChanged("SysProdDescription150");
            }
        }

        /// <summary>
        /// Short name for entry 150. It has its own field, so changing SysProdCode150 leaves this
        /// text as it was.
        /// </summary>
        public string SysProdSName150
        {
            get { return sysProd_Sname150; }
            set
            {
                sysProd_Sname150 = value;
                OnPropertyChanged("SysProdSName150");
            }
        }

        /// <summary>
        /// MPG flag for entry 150, separate from the one for 149. Setting either raises a notice
        /// only for its own name.
        /// </summary>
        public bool IsSysProdMPG150
        {
            get { return isSysProd_MPG150; }
            set
            {
                isSysProd_MPG150 = value;
                OnPropertyChanged("IsSysProdMPG150");
            }
        }

        /// <summary>
        /// Product restriction table, stored as sixteen code and description pairs numbered 0 to
        /// 15, giving thirty-two properties with one field each. The index appears in the field
        /// name, the property name and the notice text, and all three must stay in step when a slot
        /// is added or renamed.
        /// </summary>
        public string SysPrdRestCode0
        {
            get { return sysPrdRest_Code0; }
            set
            {
                // Any string is accepted as a code, including one equal to another slot's code. No
                // setter here looks across slots, so duplicates are never detected.
                sysPrdRest_Code0 = value;
                OnPropertyChanged("SysPrdRestCode0");
            }
        }

        /// <summary>
        /// Description for restriction slot 0. Writing it does not touch SysPrdRestCode0, so a
        /// caller that clears a slot must set both properties, which raises two notices.
        /// </summary>
        public string SysPrdRestDescription0
        {
            get { return sysPrdRest_Description0; }
            set
            {
                sysPrdRest_Description0 = value;
                OnPropertyChanged("SysPrdRestDescription0");
            }
        }

        /// <summary>
        /// Code for slot 1. For example, setting it to "X" and then "X" again calls
        /// OnPropertyChanged("SysPrdRestCode1") twice, because the setter has no equality guard.
        /// </summary>
        public string SysPrdRestCode1
        {
            get { return sysPrdRest_Code1; }
            set
            {
                sysPrdRest_Code1 = value;
                OnPropertyChanged("SysPrdRestCode1");
            }
        }

        /// <summary>
        /// Description for slot 1, read straight from its field. There is no fallback to the code
        /// when it is empty or null.
        /// </summary>
        public string SysPrdRestDescription1
        {
            get { return sysPrdRest_Description1; }
            set
            {
                sysPrdRest_Description1 = value;
                OnPropertyChanged("SysPrdRestDescription1");
            }
        }

        /// <summary>
        /// Slot 2 code. The getter only returns the field, so a binding can read it any number of
        /// times without side effects.
        /// </summary>
        public string SysPrdRestCode2
        {
            get { return sysPrdRest_Code2; }
            set
            {
                sysPrdRest_Code2 = value;
                OnPropertyChanged("SysPrdRestCode2");
            }
        }

        /// <summary>
        /// Description for slot 2. The notice name matches the property name, not the field name
        /// sysPrdRest_Description2 with its underscore.
        /// </summary>
        public string SysPrdRestDescription2
        {
            get { return sysPrdRest_Description2; }
            set
            {
                sysPrdRest_Description2 = value;
                OnPropertyChanged("SysPrdRestDescription2");
            }
        }

        /// <summary>
        /// Code for slot 3. The text is held as given, without trimming or case changes, so " a"
        /// and "a" are stored as different values.
        /// </summary>
        public string SysPrdRestCode3
        {
            get { return sysPrdRest_Code3; }
            set
            {
                sysPrdRest_Code3 = value;
                OnPropertyChanged("SysPrdRestCode3");
            }
        }

        public string SysPrdRestDescription3
        {
            get { return sysPrdRest_Description3; }
            set
            {
                sysPrdRest_Description3 = value;
                OnPropertyChanged("SysPrdRestDescription3");
            }
        }

        /// <summary>
        /// Slot 4 code. A null assignment is stored, and later reads return null rather than an
        /// empty string.
        /// </summary>
        public string SysPrdRestCode4
        {
            get { return sysPrdRest_Code4; }
            set
            {
                sysPrdRest_Code4 = value;
                OnPropertyChanged("SysPrdRestCode4");
            }
        }

        public string SysPrdRestDescription4
        {
            get { return sysPrdRest_Description4; }
            set
            {
                sysPrdRest_Description4 = value;
                OnPropertyChanged("SysPrdRestDescription4");
            }
        }

        /// <summary>
        /// Slot 5 code. Slot numbers are fixed in the member names, so code that walks the table by
        /// index must map each number to its property by name, for example 5 to SysPrdRestCode5.
        /// </summary>
        public string SysPrdRestCode5
        {
            get { return sysPrdRest_Code5; }
            set
            {
                sysPrdRest_Code5 = value;
                OnPropertyChanged("SysPrdRestCode5");
            }
        }

        public string SysPrdRestDescription5
        {
            get { return sysPrdRest_Description5; }
            set
            {
                sysPrdRest_Description5 = value;
                OnPropertyChanged("SysPrdRestDescription5");
            }
        }

        /// <summary>
        /// Slot 6. Changing one slot raises a notice only for that slot's property name, so views
        /// bound to other slots are not told to refresh.
        /// </summary>
        public string SysPrdRestCode6
        {
            get { return sysPrdRest_Code6; }
            set
            {
                sysPrdRest_Code6 = value;
                OnPropertyChanged("SysPrdRestCode6");
            }
        }

        public string SysPrdRestDescription6
        {
            get { return sysPrdRest_Description6; }
            set
            {
                sysPrdRest_Description6 = value;
                OnPropertyChanged("SysPrdRestDescription6");
            }
        }

        /// <summary>
        /// Slot 7 code. It behaves exactly like every other slot; no index in the 0 to 15 range
        /// gets special handling.
        /// </summary>
        public string SysPrdRestCode7
        {
            get { return sysPrdRest_Code7; }
            set
            {
                sysPrdRest_Code7 = value;
                OnPropertyChanged("SysPrdRestCode7");
            }
        }

        public string SysPrdRestDescription7
        {
            get { return sysPrdRest_Description7; }
            set
            {
                sysPrdRest_Description7 = value;
                OnPropertyChanged("SysPrdRestDescription7");
            }
        }

        /// <summary>
        /// Slot 8 code. Its setter and the setter of SysPrdRestDescription8 are independent, so
        /// each notice fires as soon as its own value changes, not after both do.
        /// </summary>
        public string SysPrdRestCode8
        {
            get { return sysPrdRest_Code8; }
            set
            {
                sysPrdRest_Code8 = value;
                OnPropertyChanged("SysPrdRestCode8");
            }
        }

        public string SysPrdRestDescription8
        {
            get { return sysPrdRest_Description8; }
            set
            {
                sysPrdRest_Description8 = value;
                OnPropertyChanged("SysPrdRestDescription8");
            }
        }

        /// <summary>
        /// Slot 9 code, the last single-digit index of the product restriction table.
        /// </summary>
        public string SysPrdRestCode9
        {
            get { return sysPrdRest_Code9; }
            set
            {
                sysPrdRest_Code9 = value;
                OnPropertyChanged("SysPrdRestCode9");
            }
        }

        public string SysPrdRestDescription9
        {
            get { return sysPrdRest_Description9; }
            set
            {
                sysPrdRest_Description9 = value;
                OnPropertyChanged("SysPrdRestDescription9");
            }
        }

        /// <summary>
        /// Slot 10 starts the two-digit indices. Notice names are compared as whole strings, so
        /// SysPrdRestCode1 and SysPrdRestCode10 are distinct notices.
        /// </summary>
        public string SysPrdRestCode10
        {
            get { return sysPrdRest_Code10; }
            set
            {
                sysPrdRest_Code10 = value;
                OnPropertyChanged("SysPrdRestCode10");
            }
        }

        public string SysPrdRestDescription10
        {
            get { return sysPrdRest_Description10; }
            set
            {
                sysPrdRest_Description10 = value;
                OnPropertyChanged("SysPrdRestDescription10");
            }
        }

        public string SysPrdRestCode11
        {
            get { return sysPrdRest_Code11; }
            set
            {
                sysPrdRest_Code11 = value;
                OnPropertyChanged("SysPrdRestCode11");
            }
        }

        public string SysPrdRestDescription11
        {
            get { return sysPrdRest_Description11; }
            set
            {
                sysPrdRest_Description11 = value;
                OnPropertyChanged("SysPrdRestDescription11");
            }
        }

        /// <summary>
        /// Slot 12 code. Overwriting replaces the previous text outright; no earlier value is kept.
        /// </summary>
        public string SysPrdRestCode12
        {
            get { return sysPrdRest_Code12; }
            set
            {
                sysPrdRest_Code12 = value;
                OnPropertyChanged("SysPrdRestCode12");
            }
        }

        public string SysPrdRestDescription12
        {
            get { return sysPrdRest_Description12; }
            set
            {
                sysPrdRest_Description12 = value;
                OnPropertyChanged("SysPrdRestDescription12");
            }
        }

        public string SysPrdRestCode13
        {
            get { return sysPrdRest_Code13; }
            set
            {
                sysPrdRest_Code13 = value;
                OnPropertyChanged("SysPrdRestCode13");
            }
        }

        public string SysPrdRestDescription13
        {
            get { return sysPrdRest_Description13; }
            set
            {
                sysPrdRest_Description13 = value;
                OnPropertyChanged("SysPrdRestDescription13");
            }
        }

        /// <summary>
        /// Slot 14 code. Together with slot 15 below, it closes the sixteen-slot product
        /// restriction table.
        /// </summary>
        public string SysPrdRestCode14
        {
            get { return sysPrdRest_Code14; }
            set
            {
                sysPrdRest_Code14 = value;
                OnPropertyChanged("SysPrdRestCode14");
            }
        }

        public string SysPrdRestDescription14
        {
            get { return sysPrdRest_Description14; }
            set
            {
                sysPrdRest_Description14 = value;
                OnPropertyChanged("SysPrdRestDescription14");
            }
        }

        /// <summary>
        /// Slot 15 is the last product restriction slot. The quantity restriction table below
        /// restarts at 0 with its own fields, so equal indices in the two tables share no storage.
        /// </summary>
        public string SysPrdRestCode15
        {
            get { return sysPrdRest_Code15; }
            set
            {
                sysPrdRest_Code15 = value;
                OnPropertyChanged("SysPrdRestCode15");
            }
        }

        public string SysPrdRestDescription15
        {
            get { return sysPrdRest_Description15; }
            set
            {
                sysPrdRest_Description15 = value;
                OnPropertyChanged("SysPrdRestDescription15");
            }
        }

        /// <summary>
        /// Quantity restriction table, laid out like the product one: sixteen code and description
        /// pairs numbered 0 to 15, each member backed by its own sysQtyRest field and notice name.
        /// </summary>
        public string SysQtyRestCode0
        {
            get { return sysQtyRest_Code0; }
            set
            {
                // Stored as text like every other member here, so a code such as "5" is neither
                // parsed nor checked as a number.
                sysQtyRest_Code0 = value;
                OnPropertyChanged("SysQtyRestCode0");
            }
        }

        /// <summary>
        /// Description for quantity slot 0. Setting it raises SysQtyRestDescription0 only, never
        /// the product table's SysPrdRestDescription0.
        /// </summary>
        public string SysQtyRestDescription0
        {
            get { return sysQtyRest_Description0; }
            set
            {
                sysQtyRest_Description0 = value;
                OnPropertyChanged("SysQtyRestDescription0");
            }
        }

        public string SysQtyRestCode1
        {
            get { return sysQtyRest_Code1; }
            set
            {
                sysQtyRest_Code1 = value;
                OnPropertyChanged("SysQtyRestCode1");
            }
        }

        public string SysQtyRestDescription1
        {
            get { return sysQtyRest_Description1; }
            set
            {
                sysQtyRest_Description1 = value;
                OnPropertyChanged("SysQtyRestDescription1");
            }
        }

        public string SysQtyRestCode2
        {
            get { return sysQtyRest_Code2; }
            set
            {
                sysQtyRest_Code2 = value;
                OnPropertyChanged("SysQtyRestCode2");
            }
        }

        public string SysQtyRestDescription2
        {
            get { return sysQtyRest_Description2; }
            set
            {
                sysQtyRest_Description2 = value;
                OnPropertyChanged("SysQtyRestDescription2");
            }
        }

        /// <summary>
        /// Quantity slot 3 code. Two writes in a row yield two notices and leave the second value,
        /// since the setter simply overwrites.
        /// </summary>
        public string SysQtyRestCode3
        {
            get { return sysQtyRest_Code3; }
            set
            {
                sysQtyRest_Code3 = value;
                OnPropertyChanged("SysQtyRestCode3");
            }
        }

        public string SysQtyRestDescription3
        {
            get { return sysQtyRest_Description3; }
            set
            {
                sysQtyRest_Description3 = value;
                OnPropertyChanged("SysQtyRestDescription3");
            }
        }

        public string SysQtyRestCode4
        {
            get { return sysQtyRest_Code4; }
            set
            {
                sysQtyRest_Code4 = value;
                OnPropertyChanged("SysQtyRestCode4");
            }
        }

        public string SysQtyRestDescription4
        {
            get { return sysQtyRest_Description4; }
            set
            {
                sysQtyRest_Description4 = value;
                OnPropertyChanged("SysQtyRestDescription4");
            }
        }

        /// <summary>
        /// Quantity slot 5 code. An empty string is a valid stored value here; nothing treats it as
        /// clearing the slot.
        /// </summary>
        public string SysQtyRestCode5
        {
            get { return sysQtyRest_Code5; }
            set
            {
                sysQtyRest_Code5 = value;
                OnPropertyChanged("SysQtyRestCode5");
            }
        }

        public string SysQtyRestDescription5
        {
            get { return sysQtyRest_Description5; }
            set
            {
                sysQtyRest_Description5 = value;
                OnPropertyChanged("SysQtyRestDescription5");
            }
        }

        public string SysQtyRestCode6
        {
            get { return sysQtyRest_Code6; }
            set
            {
                sysQtyRest_Code6 = value;
                OnPropertyChanged("SysQtyRestCode6");
            }
        }

        public string SysQtyRestDescription6
        {
            get { return sysQtyRest_Description6; }
            set
            {
                sysQtyRest_Description6 = value;
                OnPropertyChanged("SysQtyRestDescription6");
            }
        }

        /// <summary>
        /// Quantity slot 7. Each setter notifies at once, so a caller updating code and description
        /// should set them in the order its listeners expect.
        /// </summary>
        public string SysQtyRestCode7
        {
            get { return sysQtyRest_Code7; }
            set
            {
                sysQtyRest_Code7 = value;
                OnPropertyChanged("SysQtyRestCode7");
            }
        }

        public string SysQtyRestDescription7
        {
            get { return sysQtyRest_Description7; }
            set
            {
                sysQtyRest_Description7 = value;
                OnPropertyChanged("SysQtyRestDescription7");
            }
        }

        /// <summary>
        /// Quantity slot 8. Reading returns the field's current value with no conversion.
        /// </summary>
        public string SysQtyRestCode8
        {
            get { return sysQtyRest_Code8; }
            set
            {
                sysQtyRest_Code8 = value;
                OnPropertyChanged("SysQtyRestCode8");
            }
        }

        public string SysQtyRestDescription8
        {
            get { return sysQtyRest_Description8; }
            set
            {
                sysQtyRest_Description8 = value;
                OnPropertyChanged("SysQtyRestDescription8");
            }
        }

        public string SysQtyRestCode9
        {
            get { return sysQtyRest_Code9; }
            set
            {
                sysQtyRest_Code9 = value;
                OnPropertyChanged("SysQtyRestCode9");
            }
        }

        public string SysQtyRestDescription9
        {
            get { return sysQtyRest_Description9; }
            set
            {
                sysQtyRest_Description9 = value;
                OnPropertyChanged("SysQtyRestDescription9");
            }
        }

        /// <summary>
        /// Quantity slot 10. As in the product table, each two-digit index has its own literal
        /// notice name, spelled out in full.
        /// </summary>
        public string SysQtyRestCode10
        {
            get { return sysQtyRest_Code10; }
            set
            {
                sysQtyRest_Code10 = value;
                OnPropertyChanged("SysQtyRestCode10");
            }
        }

        public string SysQtyRestDescription10
        {
            get { return sysQtyRest_Description10; }
            set
            {
                sysQtyRest_Description10 = value;
                OnPropertyChanged("SysQtyRestDescription10");
            }
        }

        public string SysQtyRestCode11
        {
            get { return sysQtyRest_Code11; }
            set
            {
                sysQtyRest_Code11 = value;
                OnPropertyChanged("SysQtyRestCode11");
            }
        }

        public string SysQtyRestDescription11
        {
            get { return sysQtyRest_Description11; }
            set
            {
                sysQtyRest_Description11 = value;
                OnPropertyChanged("SysQtyRestDescription11");
            }
        }

        public string SysQtyRestCode12
        {
            get { return sysQtyRest_Code12; }
            set
            {
                sysQtyRest_Code12 = value;
                OnPropertyChanged("SysQtyRestCode12");
            }
        }

        public string SysQtyRestDescription12
        {
            get { return sysQtyRest_Description12; }
            set
            {
                sysQtyRest_Description12 = value;
                OnPropertyChanged("SysQtyRestDescription12");
            }
        }

        /// <summary>
        /// Quantity slot 13 code. Its notice text must stay equal to the property name for bindings
        /// on it to update.
        /// </summary>
        public string SysQtyRestCode13
        {
            get { return sysQtyRest_Code13; }
            set
            {
                sysQtyRest_Code13 = value;
                OnPropertyChanged("SysQtyRestCode13");
            }
        }

        public string SysQtyRestDescription13
        {
            get { return sysQtyRest_Description13; }
            set
            {
                sysQtyRest_Description13 = value;
                OnPropertyChanged("SysQtyRestDescription13");
            }
        }

        public string SysQtyRestCode14
        {
            get { return sysQtyRest_Code14; }
            set
            {
                sysQtyRest_Code14 = value;
                OnPropertyChanged("SysQtyRestCode14");
            }
        }

        public string SysQtyRestDescription14
        {
            get { return sysQtyRest_Description14; }
            set
            {
                sysQtyRest_Description14 = value;
                OnPropertyChanged("SysQtyRestDescription14");
            }
        }

        public string SysQtyRestCode15
        {
            get { return sysQtyRest_Code15; }
            set
            {
                sysQtyRest_Code15 = value;
                OnPropertyChanged("SysQtyRestCode15");
            }
        }

        /// <summary>
        /// Last quantity restriction description, slot 15. The chip key tables follow.
        /// </summary>
        public string SysQtyRestDescription15
        {
            get { return sysQtyRest_Description15; }
            set
            {
                sysQtyRest_Description15 = value;
                OnPropertyChanged("SysQtyRestDescription15");
            }
        }

        /// <summary>
        /// Chip key low limit table: fifteen code and description pairs numbered 0 to 14, one fewer
        /// than the restriction tables, so no index 15 exists for it.
        /// </summary>
        public string SysChipKeyLowLimitCode0
        {
            get { return sysChipKeyLowLimit_Code0; }
            set
            {
                // The limit code is kept as a string. No parsing, range check or comparison with
                // any upper limit entry happens on assignment, so any text is accepted.
                sysChipKeyLowLimit_Code0 = value;
                OnPropertyChanged("SysChipKeyLowLimitCode0");
            }
        }

        /// <summary>
        /// Description for low limit slot 0, independent of its code.
        /// </summary>
        public string SysChipKeyLowLimitDescription0
        {
            get { return sysChipKeyLowLimit_Description0; }
            set
            {
                sysChipKeyLowLimit_Description0 = value;
                OnPropertyChanged("SysChipKeyLowLimitDescription0");
            }
        }

        public string SysChipKeyLowLimitCode1
        {
            get { return sysChipKeyLowLimit_Code1; }
            set
            {
                sysChipKeyLowLimit_Code1 = value;
                OnPropertyChanged("SysChipKeyLowLimitCode1");
            }
        }

        public string SysChipKeyLowLimitDescription1
        {
            get { return sysChipKeyLowLimit_Description1; }
            set
            {
                sysChipKeyLowLimit_Description1 = value;
                OnPropertyChanged("SysChipKeyLowLimitDescription1");
            }
        }

        public string SysChipKeyLowLimitCode2
        {
            get { return sysChipKeyLowLimit_Code2; }
            set
            {
                sysChipKeyLowLimit_Code2 = value;
                OnPropertyChanged("SysChipKeyLowLimitCode2");
            }
        }

        public string SysChipKeyLowLimitDescription2
        {
            get { return sysChipKeyLowLimit_Description2; }
            set
            {
                sysChipKeyLowLimit_Description2 = value;
                OnPropertyChanged("SysChipKeyLowLimitDescription2");
            }
        }

        /// <summary>
        /// Low limit slot 3. Reading has no side effects and returns the field's current value.
        /// </summary>
        public string SysChipKeyLowLimitCode3
        {
            get { return sysChipKeyLowLimit_Code3; }
            set
            {
                sysChipKeyLowLimit_Code3 = value;
                OnPropertyChanged("SysChipKeyLowLimitCode3");
            }
        }

        public string SysChipKeyLowLimitDescription3
        {
            get { return sysChipKeyLowLimit_Description3; }
            set
            {
                sysChipKeyLowLimit_Description3 = value;
                OnPropertyChanged("SysChipKeyLowLimitDescription3");
            }
        }

        public string SysChipKeyLowLimitCode4
        {
            get { return sysChipKeyLowLimit_Code4; }
            set
            {
                sysChipKeyLowLimit_Code4 = value;
                OnPropertyChanged("SysChipKeyLowLimitCode4");
            }
        }

        public string SysChipKeyLowLimitDescription4
        {
            get { return sysChipKeyLowLimit_Description4; }
            set
            {
                sysChipKeyLowLimit_Description4 = value;
                OnPropertyChanged("SysChipKeyLowLimitDescription4");
            }
        }

        /// <summary>
        /// Low limit slot 5. A null written here is passed to listeners only as a change notice;
        /// the value itself stays null until the next write.
        /// </summary>
        public string SysChipKeyLowLimitCode5
        {
            get { return sysChipKeyLowLimit_Code5; }
            set
            {
                sysChipKeyLowLimit_Code5 = value;
                OnPropertyChanged("SysChipKeyLowLimitCode5");
            }
        }

        public string SysChipKeyLowLimitDescription5
        {
            get { return sysChipKeyLowLimit_Description5; }
            set
            {
                sysChipKeyLowLimit_Description5 = value;
                OnPropertyChanged("SysChipKeyLowLimitDescription5");
            }
        }

        public string SysChipKeyLowLimitCode6
        {
            get { return sysChipKeyLowLimit_Code6; }
            set
            {
                sysChipKeyLowLimit_Code6 = value;
                OnPropertyChanged("SysChipKeyLowLimitCode6");
            }
        }

        public string SysChipKeyLowLimitDescription6
        {
            get { return sysChipKeyLowLimit_Description6; }
            set
            {
                sysChipKeyLowLimit_Description6 = value;
                OnPropertyChanged("SysChipKeyLowLimitDescription6");
            }
        }

        public string SysChipKeyLowLimitCode7
        {
            get { return sysChipKeyLowLimit_Code7; }
            set
            {
                sysChipKeyLowLimit_Code7 = value;
                OnPropertyChanged("SysChipKeyLowLimitCode7");
            }
        }

        public string SysChipKeyLowLimitDescription7
        {
            get { return sysChipKeyLowLimit_Description7; }
            set
            {
                sysChipKeyLowLimit_Description7 = value;
                OnPropertyChanged("SysChipKeyLowLimitDescription7");
            }
        }

        /// <summary>
        /// Low limit slot 8. The index runs from 0, so this is the ninth entry of the table.
        /// </summary>
        public string SysChipKeyLowLimitCode8
        {
            get { return sysChipKeyLowLimit_Code8; }
            set
            {
                sysChipKeyLowLimit_Code8 = value;
                OnPropertyChanged("SysChipKeyLowLimitCode8");
            }
        }

        public string SysChipKeyLowLimitDescription8
        {
            get { return sysChipKeyLowLimit_Description8; }
            set
            {
                sysChipKeyLowLimit_Description8 = value;
                OnPropertyChanged("SysChipKeyLowLimitDescription8");
            }
        }

        public string SysChipKeyLowLimitCode9
        {
            get { return sysChipKeyLowLimit_Code9; }
            set
            {
                sysChipKeyLowLimit_Code9 = value;
                OnPropertyChanged("SysChipKeyLowLimitCode9");
            }
        }

        public string SysChipKeyLowLimitDescription9
        {
            get { return sysChipKeyLowLimit_Description9; }
            set
            {
                sysChipKeyLowLimit_Description9 = value;
                OnPropertyChanged("SysChipKeyLowLimitDescription9");
            }
        }

        /// <summary>
        /// Low limit slot 10, the first two-digit index of this table, with its own full notice
        /// name.
        /// </summary>
        public string SysChipKeyLowLimitCode10
        {
            get { return sysChipKeyLowLimit_Code10; }
            set
            {
                sysChipKeyLowLimit_Code10 = value;
                OnPropertyChanged("SysChipKeyLowLimitCode10");
            }
        }

        public string SysChipKeyLowLimitDescription10
        {
            get { return sysChipKeyLowLimit_Description10; }
            set
            {
                sysChipKeyLowLimit_Description10 = value;
                OnPropertyChanged("SysChipKeyLowLimitDescription10");
            }
        }

        public string SysChipKeyLowLimitCode11
        {
            get { return sysChipKeyLowLimit_Code11; }
            set
            {
                sysChipKeyLowLimit_Code11 = value;
                OnPropertyChanged("SysChipKeyLowLimitCode11");
            }
        }

        public string SysChipKeyLowLimitDescription11
        {
            get { return sysChipKeyLowLimit_Description11; }
            set
            {
                sysChipKeyLowLimit_Description11 = value;
                OnPropertyChanged("SysChipKeyLowLimitDescription11");
            }
        }

        public string SysChipKeyLowLimitCode12
        {
            get { return sysChipKeyLowLimit_Code12; }
            set
            {
                sysChipKeyLowLimit_Code12 = value;
                OnPropertyChanged("SysChipKeyLowLimitCode12");
            }
        }

        public string SysChipKeyLowLimitDescription12
        {
            get { return sysChipKeyLowLimit_Description12; }
            set
            {
                sysChipKeyLowLimit_Description12 = value;
                OnPropertyChanged("SysChipKeyLowLimitDescription12");
            }
        }

        public string SysChipKeyLowLimitCode13
        {
            get { return sysChipKeyLowLimit_Code13; }
            set
            {
                sysChipKeyLowLimit_Code13 = value;
                OnPropertyChanged("SysChipKeyLowLimitCode13");
            }
        }

        public string SysChipKeyLowLimitDescription13
        {
            get { return sysChipKeyLowLimit_Description13; }
            set
            {
                sysChipKeyLowLimit_Description13 = value;
                OnPropertyChanged("SysChipKeyLowLimitDescription13");
            }
        }

        /// <summary>
        /// Low limit slot 14, the last of its table. Its description follows, and then the upper
        /// limit table begins again at 0.
        /// </summary>
        public string SysChipKeyLowLimitCode14
        {
            get { return sysChipKeyLowLimit_Code14; }
            set
            {
                sysChipKeyLowLimit_Code14 = value;
                OnPropertyChanged("SysChipKeyLowLimitCode14");
            }
        }

        public string SysChipKeyLowLimitDescription14
        {
            get { return sysChipKeyLowLimit_Description14; }
            set
            {
                sysChipKeyLowLimit_Description14 = value;
                OnPropertyChanged("SysChipKeyLowLimitDescription14");
            }
        }

        /// <summary>
        /// Chip key upper limit table, the same shape as the low limit one: fifteen pairs numbered
        /// 0 to 14, each with a sysChipKeyUpperLimit field and its own notice name.
        /// </summary>
        public string SysChipKeyUpperLimitCode0
        {
            get { return sysChipKeyUpperLimit_Code0; }
            set
            {
                // Stored as given. A null or empty code reaches listeners through the notice just
                // as any other text would.
                sysChipKeyUpperLimit_Code0 = value;
                OnPropertyChanged("SysChipKeyUpperLimitCode0");
            }
        }

        /// <summary>
        /// Description for upper limit slot 0. It shares only its number with
        /// SysChipKeyLowLimitDescription0; no code here links the two.
        /// </summary>
        public string SysChipKeyUpperLimitDescription0
        {
            get { return sysChipKeyUpperLimit_Description0; }
            set
            {
                sysChipKeyUpperLimit_Description0 = value;
                OnPropertyChanged("SysChipKeyUpperLimitDescription0");
            }
        }

        public string SysChipKeyUpperLimitCode1
        {
            get { return sysChipKeyUpperLimit_Code1; }
            set
            {
                sysChipKeyUpperLimit_Code1 = value;
                OnPropertyChanged("SysChipKeyUpperLimitCode1");
            }
        }

        public string SysChipKeyUpperLimitDescription1
        {
            get { return sysChipKeyUpperLimit_Description1; }
            set
            {
                sysChipKeyUpperLimit_Description1 = value;
                OnPropertyChanged("SysChipKeyUpperLimitDescription1");
            }
        }

        public string SysChipKeyUpperLimitCode2
        {
            get { return sysChipKeyUpperLimit_Code2; }
            set
            {
                sysChipKeyUpperLimit_Code2 = value;
                OnPropertyChanged("SysChipKeyUpperLimitCode2");
            }
        }

        public string SysChipKeyUpperLimitDescription2
        {
            get { return sysChipKeyUpperLimit_Description2; }
            set
            {
                sysChipKeyUpperLimit_Description2 = value;
                OnPropertyChanged("SysChipKeyUpperLimitDescription2");
            }
        }

        /// <summary>
        /// Upper limit slot 3. Setting it does not raise any low limit notice, so views showing
        /// both must observe each property.
        /// </summary>
        public string SysChipKeyUpperLimitCode3
        {
            get { return sysChipKeyUpperLimit_Code3; }
            set
            {
                sysChipKeyUpperLimit_Code3 = value;
                OnPropertyChanged("SysChipKeyUpperLimitCode3");
            }
        }

        public string SysChipKeyUpperLimitDescription3
        {
            get { return sysChipKeyUpperLimit_Description3; }
            set
            {
                sysChipKeyUpperLimit_Description3 = value;
                OnPropertyChanged("SysChipKeyUpperLimitDescription3");
            }
        }

        public string SysChipKeyUpperLimitCode4
        {
            get { return sysChipKeyUpperLimit_Code4; }
            set
            {
                sysChipKeyUpperLimit_Code4 = value;
                OnPropertyChanged("SysChipKeyUpperLimitCode4");
            }
        }

        public string SysChipKeyUpperLimitDescription4
        {
            get { return sysChipKeyUpperLimit_Description4; }
            set
            {
                sysChipKeyUpperLimit_Description4 = value;
                OnPropertyChanged("SysChipKeyUpperLimitDescription4");
            }
        }

        /// <summary>
        /// Upper limit slot 5. Like every member here, it has no equality guard, so unchanged
        /// writes still notify.
        /// </summary>
        public string SysChipKeyUpperLimitCode5
        {
            get { return sysChipKeyUpperLimit_Code5; }
            set
            {
                sysChipKeyUpperLimit_Code5 = value;
                OnPropertyChanged("SysChipKeyUpperLimitCode5");
            }
        }

        public string SysChipKeyUpperLimitDescription5
        {
            get { return sysChipKeyUpperLimit_Description5; }
            set
            {
                sysChipKeyUpperLimit_Description5 = value;
                OnPropertyChanged("SysChipKeyUpperLimitDescription5");
            }
        }

        public string SysChipKeyUpperLimitCode6
        {
            get { return sysChipKeyUpperLimit_Code6; }
            set
            {
                sysChipKeyUpperLimit_Code6 = value;
                OnPropertyChanged("SysChipKeyUpperLimitCode6");
            }
        }

        public string SysChipKeyUpperLimitDescription6
        {
            get { return sysChipKeyUpperLimit_Description6; }
            set
            {
                sysChipKeyUpperLimit_Description6 = value;
                OnPropertyChanged("SysChipKeyUpperLimitDescription6");
            }
        }

        public string SysChipKeyUpperLimitCode7
        {
            get { return sysChipKeyUpperLimit_Code7; }
            set
            {
                sysChipKeyUpperLimit_Code7 = value;
                OnPropertyChanged("SysChipKeyUpperLimitCode7");
            }
        }

        public string SysChipKeyUpperLimitDescription7
        {
            get { return sysChipKeyUpperLimit_Description7; }
            set
            {
                sysChipKeyUpperLimit_Description7 = value;
                OnPropertyChanged("SysChipKeyUpperLimitDescription7");
            }
        }

        /// <summary>
        /// Upper limit slot 8 code, stored verbatim with no trimming.
        /// </summary>
        public string SysChipKeyUpperLimitCode8
        {
            get { return sysChipKeyUpperLimit_Code8; }
            set
            {
                sysChipKeyUpperLimit_Code8 = value;
                OnPropertyChanged("SysChipKeyUpperLimitCode8");
            }
        }

        public string SysChipKeyUpperLimitDescription8
        {
            get { return sysChipKeyUpperLimit_Description8; }
            set
            {
                sysChipKeyUpperLimit_Description8 = value;
                OnPropertyChanged("SysChipKeyUpperLimitDescription8");
            }
        }

        public string SysChipKeyUpperLimitCode9
        {
            get { return sysChipKeyUpperLimit_Code9; }
            set
            {
                sysChipKeyUpperLimit_Code9 = value;
                OnPropertyChanged("SysChipKeyUpperLimitCode9");
            }
        }

        public string SysChipKeyUpperLimitDescription9
        {
            get { return sysChipKeyUpperLimit_Description9; }
            set
            {
                sysChipKeyUpperLimit_Description9 = value;
                OnPropertyChanged("SysChipKeyUpperLimitDescription9");
            }
        }

        /// <summary>
        /// Upper limit slot 10. Its notice text is SysChipKeyUpperLimitCode10 in full, distinct
        /// from SysChipKeyUpperLimitCode1.
        /// </summary>
        public string SysChipKeyUpperLimitCode10
        {
            get { return sysChipKeyUpperLimit_Code10; }
            set
            {
                sysChipKeyUpperLimit_Code10 = value;
                OnPropertyChanged("SysChipKeyUpperLimitCode10");
            }
        }

        public string SysChipKeyUpperLimitDescription10
        {
            get { return sysChipKeyUpperLimit_Description10; }
            set
            {
                sysChipKeyUpperLimit_Description10 = value;
                OnPropertyChanged("SysChipKeyUpperLimitDescription10");
            }
        }

        public string SysChipKeyUpperLimitCode11
        {
            get { return sysChipKeyUpperLimit_Code11; }
            set
            {
                sysChipKeyUpperLimit_Code11 = value;
                OnPropertyChanged("SysChipKeyUpperLimitCode11");
            }
        }

        public string SysChipKeyUpperLimitDescription11
        {
            get { return sysChipKeyUpperLimit_Description11; }
            set
            {
                sysChipKeyUpperLimit_Description11 = value;
                OnPropertyChanged("SysChipKeyUpperLimitDescription11");
            }
        }

        public string SysChipKeyUpperLimitCode12
        {
            get { return sysChipKeyUpperLimit_Code12; }
            set
            {
                sysChipKeyUpperLimit_Code12 = value;
                OnPropertyChanged("SysChipKeyUpperLimitCode12");
            }
        }

        public string SysChipKeyUpperLimitDescription12
        {
            get { return sysChipKeyUpperLimit_Description12; }
            set
            {
                sysChipKeyUpperLimit_Description12 = value;
                OnPropertyChanged("SysChipKeyUpperLimitDescription12");
            }
        }

        public string SysChipKeyUpperLimitCode13
        {
            get { return sysChipKeyUpperLimit_Code13; }
            set
            {
                sysChipKeyUpperLimit_Code13 = value;
                OnPropertyChanged("SysChipKeyUpperLimitCode13");
            }
        }

        public string SysChipKeyUpperLimitDescription13
        {
            get { return sysChipKeyUpperLimit_Description13; }
            set
            {
                sysChipKeyUpperLimit_Description13 = value;
                OnPropertyChanged("SysChipKeyUpperLimitDescription13");
            }
        }

        /// <summary>
        /// Upper limit slot 14, the last of this table, paired with the description after it.
        /// </summary>
        public string SysChipKeyUpperLimitCode14
        {
            get { return sysChipKeyUpperLimit_Code14; }
            set
            {
                sysChipKeyUpperLimit_Code14 = value;
                OnPropertyChanged("SysChipKeyUpperLimitCode14");
            }
        }

        public string SysChipKeyUpperLimitDescription14
        {
            get { return sysChipKeyUpperLimit_Description14; }
            set
            {
                sysChipKeyUpperLimit_Description14 = value;
                OnPropertyChanged("SysChipKeyUpperLimitDescription14");
            }
        }

        /// <summary>
        /// Chip key daily limit entries start here with the same code and description shape and
        /// index 0, stored in sysChipKeyDailyLimit fields.
        /// </summary>
        public string SysChipKeyDailyLimitCode0
        {
            get { return sysChipKeyDailyLimit_Code0; }
            set
            {
                // No check ties a daily limit to the low or upper limits. Each value is stored
                // separately and announced on its own.
                sysChipKeyDailyLimit_Code0 = value;
                OnPropertyChanged("SysChipKeyDailyLimitCode0");
            }
        }

        /// <summary>
        /// Description for daily limit slot 0. Writing it raises only its own notice.
        /// </summary>
        public string SysChipKeyDailyLimitDescription0
        {
            get { return sysChipKeyDailyLimit_Description0; }
            set
            {
                sysChipKeyDailyLimit_Description0 = value;
                OnPropertyChanged("SysChipKeyDailyLimitDescription0");
            }
        }

        /// <summary>
        /// Daily limit slot 1 code, the last member here. Like the rest, it overwrites its field
        /// and then notifies.
        /// </summary>
        public string SysChipKeyDailyLimitCode1
        {
            get { return sysChipKeyDailyLimit_Code1; }
            set
            {
                sysChipKeyDailyLimit_Code1 = value;
                OnPropertyChanged("SysChipKeyDailyLimitCode1");
            }
        }
    }
}
