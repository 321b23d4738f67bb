/*
 * Exposes product slots 108 to 149 of SysSettingsModel as read-write properties, each a thin
 * wrapper over one backing field with the same slot number. Every setter first stores the value
 * and then passes the property's own name, as a string literal, to OnPropertyChanged. Slots 108
 * through 148 each have four properties: Code, Description, SName and the IsMPG flag. Slot 149 has
 * Code and Description. No property reads or writes another slot's field, and nothing here
 * validates, trims or compares a value before storing it.
 */
using System.ComponentModel;

namespace PhoenixSQL.Model
{
    partial class SysSettingsModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Slot 108 sets the pattern that every later slot repeats. The property name, the backing
        /// field and the notification string all carry the same number. A new slot copied from this
        /// block needs the number changed in all three places, or it will read another slot's field
        /// or announce another property's name.
        /// </summary>
        public string SysProdCode108 
        {
            get 
            { 
                // Reading has no side effects and never notifies, so a getter can be called any
                // number of times without triggering anything.
                return sysProd_Code108; 
            } 
            set 
            { 
                // The value is stored before the notification call, so anything reacting to that
                // call already sees the new code through the getter. If OnPropertyChanged throws,
                // the field still keeps the new value.
                sysProd_Code108 = value; 
                // No equality check comes before this call, so assigning "A" and then "A" again
                // gives two calls with "SysProdCode108". The string must match the property name
                // exactly, because INotifyPropertyChanged consumers match on the name they
                // receive.
                OnPropertyChanged("SysProdCode108"); 
            } 
        }

        /// <summary>
        /// Description is stored apart from Code. Changing one never touches or announces the
        /// other, so a caller that updates both must set both.
        /// </summary>
        public string SysProdDescription108
        {
            get
            {
                return sysProd_Description108;
            }
            set
            {
                sysProd_Description108 = value;
                // The literal here is "SysProdDescription108", the full property name. A shortened
                // form would reach OnPropertyChanged unchanged and would not name any property of
                // this class.
                OnPropertyChanged("SysProdDescription108");
            }
        }

        /// <summary>
        /// The backing field is spelled sysProd_Sname108 with a lower-case n, while the property
        /// and its notification string use SName. The string passed to OnPropertyChanged has to
        /// follow the property's casing, not the field's.
        /// </summary>
        public string SysProdSName108 
        {
            get
            {
                return sysProd_Sname108;
            }
            set
            {
                // Any string is stored unchanged, including null or an empty string. No trimming
                // or length check happens here.
                sysProd_Sname108 = value;
                OnPropertyChanged("SysProdSName108");
            }
        }

        /// <summary>
        /// The flag's notification name keeps the Is prefix, so it is "IsSysProdMPG108" and not
        /// "SysProdMPG108". A listener filtering on the shorter form would never match.
        /// </summary>
        public bool IsSysProdMPG108
        {
            get
            {
                return isSysProd_MPG108;
            }
            set
            {
                // The bool is stored exactly as given, and the call below follows even when the
                // flag already held that value.
                isSysProd_MPG108 = value;
                OnPropertyChanged("IsSysProdMPG108");
            }
        }

        /// <summary>
        /// Slot 109 repeats the slot 108 layout. Its four properties wrap sysProd_Code109,
        /// sysProd_Description109, sysProd_Sname109 and isSysProd_MPG109, and each notifies under
        /// its own name.
        /// </summary>
        public string SysProdCode109
        {
            get
            {
                return sysProd_Code109;
            }
            set
            {
                sysProd_Code109 = value;
                OnPropertyChanged("SysProdCode109");
            }
        }

        public string SysProdDescription109
        {
            get
            {
                return sysProd_Description109;
            }
            set
            {
                sysProd_Description109 = value;
                OnPropertyChanged("SysProdDescription109");
            }
        }

        public string SysProdSName109
        {
            get
            {
                return sysProd_Sname109;
            }
            set
            {
                sysProd_Sname109 = value;
                OnPropertyChanged("SysProdSName109");
            }
        }

        public bool IsSysProdMPG109
        {
            get
            {
                return isSysProd_MPG109;
            }
            set
            {
                isSysProd_MPG109 = value;
                OnPropertyChanged("IsSysProdMPG109");
            }
        }

        /// <summary>
        /// Worked trace for slot 110: setting SysProdCode110 to "P1" writes "P1" into
        /// sysProd_Code110 and then calls OnPropertyChanged("SysProdCode110"). The other three slot
        /// 110 properties are neither changed nor announced.
        /// </summary>
        public string SysProdCode110
        {
            get
            {
                return sysProd_Code110;
            }
            set
            {
                sysProd_Code110 = value;
                OnPropertyChanged("SysProdCode110");
            }
        }

        public string SysProdDescription110
        {
            get
            {
                return sysProd_Description110;
            }
            set
            {
                sysProd_Description110 = value;
                OnPropertyChanged("SysProdDescription110");
            }
        }

        public string SysProdSName110 
        {
            get
            {
                return sysProd_Sname110;
            }
            set
            {
                sysProd_Sname110 = value;
                OnPropertyChanged("SysProdSName110");
            }
        }

        public bool IsSysProdMPG110
        {
            get
            {
                return isSysProd_MPG110;
            }
            set
            {
                isSysProd_MPG110 = value;
                OnPropertyChanged("IsSysProdMPG110");
            }
        }


        /// <summary>
        /// The setters run synchronously with no lock. OnPropertyChanged for slot 111 therefore
        /// runs on whichever thread made the assignment, before the setter returns.
        /// </summary>
        public string SysProdCode111
        {
            get
            {
                return sysProd_Code111;
            }
            set
            {
                sysProd_Code111 = value;
                OnPropertyChanged("SysProdCode111");
            }
        }

        public string SysProdDescription111
        {
            get
            {
                return sysProd_Description111;
            }
            set
            {
                sysProd_Description111 = value;
                OnPropertyChanged("SysProdDescription111");
            }
        }

        public string SysProdSName111 
        {
            get
            {
                return sysProd_Sname111;
            }
            set
            {
                sysProd_Sname111 = value;
                OnPropertyChanged("SysProdSName111");
            }
        }

        public bool IsSysProdMPG111
        {
            get
            {
                return isSysProd_MPG111;
            }
            set
            {
                isSysProd_MPG111 = value;
                OnPropertyChanged("IsSysProdMPG111");
            }
        }

        /// <summary>
        /// A loader that fills every slot from 108 to 149 through these setters makes one
        /// OnPropertyChanged call per assignment. This happens whether or not the stored value
        /// changed, because no setter compares old and new values.
        /// </summary>
        public string SysProdCode112
        {
            get
            {
                return sysProd_Code112;
            }
            set
            {
                sysProd_Code112 = value;
                OnPropertyChanged("SysProdCode112");
            }
        }

        public string SysProdDescription112
        {
            get
            {
                return sysProd_Description112;
            }
            set
            {
                sysProd_Description112 = value;
                OnPropertyChanged("SysProdDescription112");
            }
        }

        public string SysProdSName112 
        {
            get
            {
                return sysProd_Sname112;
            }
            set
            {
                sysProd_Sname112 = value;
                OnPropertyChanged("SysProdSName112");
            }
        }

        public bool IsSysProdMPG112
        {
            get
            {
                return isSysProd_MPG112;
            }
            set
            {
                isSysProd_MPG112 = value;
                OnPropertyChanged("IsSysProdMPG112");
            }
        }

        /// <summary>
        /// Slot 113's three string setters accept null, as do those of every other slot. A getter
        /// then returns null to whoever reads it; nothing here stops null from being stored.
        /// </summary>
        public string SysProdCode113
        {
            get
            {
                return sysProd_Code113;
            }
            set
            {
                sysProd_Code113 = value;
                OnPropertyChanged("SysProdCode113");
            }
        }

        public string SysProdDescription113
        {
            get
            {
                return sysProd_Description113;
            }
            set
            {
                sysProd_Description113 = value;
                OnPropertyChanged("SysProdDescription113");
            }
        }

        public string SysProdSName113 
        {
            get
            {
                return sysProd_Sname113;
            }
            set
            {
                sysProd_Sname113 = value;
                OnPropertyChanged("SysProdSName113");
            }
        }

        public bool IsSysProdMPG113
        {
            get
            {
                return isSysProd_MPG113;
            }
            set
            {
                isSysProd_MPG113 = value;
                OnPropertyChanged("IsSysProdMPG113");
            }
        }

        /// <summary>
        /// The notification name is a literal, not derived from the member. Renaming SysProdCode114
        /// leaves "SysProdCode114" in the call unless the literal is edited too, and listeners
        /// would then receive a name that no longer exists.
        /// </summary>
        public string SysProdCode114
        {
            get
            {
                return sysProd_Code114;
            }
            set
            {
                sysProd_Code114 = value;
                OnPropertyChanged("SysProdCode114");
            }
        }

        public string SysProdDescription114
        {
            get
            {
                return sysProd_Description114;
            }
            set
            {
                sysProd_Description114 = value;
                OnPropertyChanged("SysProdDescription114");
            }
        }

        public string SysProdSName114 
        {
            get
            {
                return sysProd_Sname114;
            }
            set
            {
                sysProd_Sname114 = value;
                OnPropertyChanged("SysProdSName114");
            }
        }

        public bool IsSysProdMPG114
        {
            get
            {
                return isSysProd_MPG114;
            }
            set
            {
                isSysProd_MPG114 = value;
                OnPropertyChanged("IsSysProdMPG114");
            }
        }

        /// <summary>
        /// Each property in slot 115 owns exactly one backing field, and its getter returns that
        /// field directly. The value read back is the last one stored in that field, through the
        /// setter or otherwise.
        /// </summary>
        public string SysProdCode115
        {
            get
            {
                return sysProd_Code115;
            }
            set
            {
                sysProd_Code115 = value;
                OnPropertyChanged("SysProdCode115");
            }
        }

        public string SysProdDescription115
        {
            get
            {
                return sysProd_Description115;
            }
            set
            {
                sysProd_Description115 = value;
                OnPropertyChanged("SysProdDescription115");
            }
        }

        public string SysProdSName115 
        {
            get
            {
                return sysProd_Sname115;
            }
            set
            {
                sysProd_Sname115 = value;
                OnPropertyChanged("SysProdSName115");
            }
        }

        public bool IsSysProdMPG115
        {
            get
            {
                return isSysProd_MPG115;
            }
            set
            {
                isSysProd_MPG115 = value;
                OnPropertyChanged("IsSysProdMPG115");
            }
        }

        /// <summary>
        /// For slot 116, setting IsSysProdMPG116 to true and then to false gives two calls with
        /// "IsSysProdMPG116", and the getter then returns false. The flag has no link to the three
        /// string properties of the same slot.
        /// </summary>
        public string SysProdCode116
        {
            get
            {
                return sysProd_Code116;
            }
            set
            {
                sysProd_Code116 = value;
                OnPropertyChanged("SysProdCode116");
            }
        }

        public string SysProdDescription116
        {
            get
            {
                return sysProd_Description116;
            }
            set
            {
                sysProd_Description116 = value;
                OnPropertyChanged("SysProdDescription116");
            }
        }

        public string SysProdSName116 
        {
            get
            {
                return sysProd_Sname116;
            }
            set
            {
                sysProd_Sname116 = value;
                OnPropertyChanged("SysProdSName116");
            }
        }

        public bool IsSysProdMPG116
        {
            get
            {
                return isSysProd_MPG116;
            }
            set
            {
                isSysProd_MPG116 = value;
                OnPropertyChanged("IsSysProdMPG116");
            }
        }

        /// <summary>
        /// Slot 117 follows the store-then-notify order. A listener that reads SysProdCode117
        /// during the call gets the value just assigned, because the assignment finishes first.
        /// </summary>
        public string SysProdCode117
        {
            get
            {
                return sysProd_Code117;
            }
            set
            {
                sysProd_Code117 = value;
                OnPropertyChanged("SysProdCode117");
            }
        }

        public string SysProdDescription117
        {
            get
            {
                return sysProd_Description117;
            }
            set
            {
                sysProd_Description117 = value;
                OnPropertyChanged("SysProdDescription117");
            }
        }

        public string SysProdSName117 
        {
            get
            {
                return sysProd_Sname117;
            }
            set
            {
                sysProd_Sname117 = value;
                OnPropertyChanged("SysProdSName117");
            }
        }

        public bool IsSysProdMPG117
        {
            get
            {
                return isSysProd_MPG117;
            }
            set
            {
                isSysProd_MPG117 = value;
                OnPropertyChanged("IsSysProdMPG117");
            }
        }

        /// <summary>
        /// The four slot 118 properties each notify on their own. Setting all four in a row gives
        /// four separate calls, in the order the caller makes the assignments, not one combined
        /// change.
        /// </summary>
        public string SysProdCode118
        {
            get
            {
                return sysProd_Code118;
            }
            set
            {
                sysProd_Code118 = value;
                OnPropertyChanged("SysProdCode118");
            }
        }

        public string SysProdDescription118
        {
            get
            {
                return sysProd_Description118;
            }
            set
            {
                sysProd_Description118 = value;
                OnPropertyChanged("SysProdDescription118");
            }
        }

        public string SysProdSName118 
        {
            get
            {
                return sysProd_Sname118;
            }
            set
            {
                sysProd_Sname118 = value;
                OnPropertyChanged("SysProdSName118");
            }
        }

        public bool IsSysProdMPG118
        {
            get
            {
                return isSysProd_MPG118;
            }
            set
            {
                isSysProd_MPG118 = value;
                OnPropertyChanged("IsSysProdMPG118");
            }
        }

        /// <summary>
        /// When slot 119 is copied to make another slot, sysProd_Code119 and "SysProdCode119" must
        /// change together. If only the field is renumbered, the new property reads its own field
        /// but still tells listeners that SysProdCode119 changed.
        /// </summary>
        public string SysProdCode119
        {
            get
            {
                return sysProd_Code119;
            }
            set
            {
                sysProd_Code119 = value;
                OnPropertyChanged("SysProdCode119");
            }
        }

        public string SysProdDescription119
        {
            get
            {
                return sysProd_Description119;
            }
            set
            {
                sysProd_Description119 = value;
                OnPropertyChanged("SysProdDescription119");
            }
        }

        public string SysProdSName119 
        {
            get
            {
                return sysProd_Sname119;
            }
            set
            {
                sysProd_Sname119 = value;
                OnPropertyChanged("SysProdSName119");
            }
        }

        public bool IsSysProdMPG119
        {
            get
            {
                return isSysProd_MPG119;
            }
            set
            {
                isSysProd_MPG119 = value;
                OnPropertyChanged("IsSysProdMPG119");
            }
        }

        /// <summary>
        /// Slot 120's members differ from slot 108's only in the number. Any code that builds a
        /// name such as "SysProdCode" followed by 120 to reach a property relies on that uniform
        /// spelling.
        /// </summary>
        public string SysProdCode120
        {
            get
            {
                return sysProd_Code120;
            }
            set
            {
                sysProd_Code120 = value;
                OnPropertyChanged("SysProdCode120");
            }
        }

        public string SysProdDescription120
        {
            get
            {
                return sysProd_Description120;
            }
            set
            {
                sysProd_Description120 = value;
                OnPropertyChanged("SysProdDescription120");
            }
        }

        public string SysProdSName120 
        {
            get
            {
                return sysProd_Sname120;
            }
            set
            {
                sysProd_Sname120 = value;
                OnPropertyChanged("SysProdSName120");
            }
        }

        public bool IsSysProdMPG120
        {
            get
            {
                return isSysProd_MPG120;
            }
            set
            {
                isSysProd_MPG120 = value;
                OnPropertyChanged("IsSysProdMPG120");
            }
        }

        /// <summary>
        /// An empty string stored in SysProdCode121 stays an empty string and still triggers
        /// notification. Nothing here turns it into null or rejects it.
        /// </summary>
        public string SysProdCode121
        {
            get
            {
                return sysProd_Code121;
            }
            set
            {
                sysProd_Code121 = value;
                OnPropertyChanged("SysProdCode121");
            }
        }

        public string SysProdDescription121
        {
            get
            {
                return sysProd_Description121;
            }
            set
            {
                sysProd_Description121 = value;
                OnPropertyChanged("SysProdDescription121");
            }
        }

        public string SysProdSName121 
        {
            get
            {
                return sysProd_Sname121;
            }
            set
            {
                sysProd_Sname121 = value;
                OnPropertyChanged("SysProdSName121");
            }
        }

        public bool IsSysProdMPG121
        {
            get
            {
                return isSysProd_MPG121;
            }
            set
            {
                isSysProd_MPG121 = value;
                OnPropertyChanged("IsSysProdMPG121");
            }
        }

        /// <summary>
        /// If a caller assigns "B" to SysProdCode122, a handler reached through that call reads "B"
        /// from the getter, not the earlier value, because the field store on the preceding line
        /// has already completed.
        /// </summary>
        public string SysProdCode122
        {
            get
            {
                return sysProd_Code122;
            }
            set
            {
                sysProd_Code122 = value;
                OnPropertyChanged("SysProdCode122");
            }
        }

        public string SysProdDescription122
        {
            get
            {
                return sysProd_Description122;
            }
            set
            {
                sysProd_Description122 = value;
                OnPropertyChanged("SysProdDescription122");
            }
        }

        public string SysProdSName122 
        {
            get
            {
                return sysProd_Sname122;
            }
            set
            {
                sysProd_Sname122 = value;
                OnPropertyChanged("SysProdSName122");
            }
        }

        public bool IsSysProdMPG122
        {
            get
            {
                return isSysProd_MPG122;
            }
            set
            {
                isSysProd_MPG122 = value;
                OnPropertyChanged("IsSysProdMPG122");
            }
        }

        /// <summary>
        /// Slot 123's Description and SName are separate strings with separate fields, and neither
        /// setter derives one from the other. Setting SysProdDescription123 leaves SysProdSName123
        /// as it was.
        /// </summary>
        public string SysProdCode123
        {
            get
            {
                return sysProd_Code123;
            }
            set
            {
                sysProd_Code123 = value;
                OnPropertyChanged("SysProdCode123");
            }
        }

        public string SysProdDescription123
        {
            get
            {
                return sysProd_Description123;
            }
            set
            {
                sysProd_Description123 = value;
                OnPropertyChanged("SysProdDescription123");
            }
        }

        public string SysProdSName123 
        {
            get
            {
                return sysProd_Sname123;
            }
            set
            {
                sysProd_Sname123 = value;
                OnPropertyChanged("SysProdSName123");
            }
        }

        public bool IsSysProdMPG123
        {
            get
            {
                return isSysProd_MPG123;
            }
            set
            {
                isSysProd_MPG123 = value;
                OnPropertyChanged("IsSysProdMPG123");
            }
        }

        /// <summary>
        /// The assignment itself is a plain field store, so the only call in the SysProdCode124
        /// setter that can raise an exception is OnPropertyChanged. If it does, the exception
        /// reaches the caller after the new value is already kept.
        /// </summary>
        public string SysProdCode124
        {
            get
            {
                return sysProd_Code124;
            }
            set
            {
                sysProd_Code124 = value;
                OnPropertyChanged("SysProdCode124");
            }
        }

        public string SysProdDescription124
        {
            get
            {
                return sysProd_Description124;
            }
            set
            {
                sysProd_Description124 = value;
                OnPropertyChanged("SysProdDescription124");
            }
        }

        public string SysProdSName124 
        {
            get
            {
                return sysProd_Sname124;
            }
            set
            {
                sysProd_Sname124 = value;
                OnPropertyChanged("SysProdSName124");
            }
        }

        public bool IsSysProdMPG124
        {
            get
            {
                return isSysProd_MPG124;
            }
            set
            {
                isSysProd_MPG124 = value;
                OnPropertyChanged("IsSysProdMPG124");
            }
        }

        /// <summary>
        /// Slot 125's flag stores exactly the bool given, and true and false each notify once per
        /// assignment. Because the property type is bool, not bool?, it has no third state.
        /// </summary>
        public string SysProdCode125
        {
            get
            {
                return sysProd_Code125;
            }
            set
            {
                sysProd_Code125 = value;
                OnPropertyChanged("SysProdCode125");
            }
        }

        public string SysProdDescription125
        {
            get
            {
                return sysProd_Description125;
            }
            set
            {
                sysProd_Description125 = value;
                OnPropertyChanged("SysProdDescription125");
            }
        }

        public string SysProdSName125 
        {
            get
            {
                return sysProd_Sname125;
            }
            set
            {
                sysProd_Sname125 = value;
                OnPropertyChanged("SysProdSName125");
            }
        }

        public bool IsSysProdMPG125
        {
            get
            {
                return isSysProd_MPG125;
            }
            set
            {
                isSysProd_MPG125 = value;
                OnPropertyChanged("IsSysProdMPG125");
            }
        }

        /// <summary>
        /// Slot 126 sets no required order among its properties. They may be set in any order, and
        /// each one notifies independently of the others.
        /// </summary>
        public string SysProdCode126
        {
            get
            {
                return sysProd_Code126;
            }
            set
            {
                sysProd_Code126 = value;
                OnPropertyChanged("SysProdCode126");
            }
        }

        public string SysProdDescription126
        {
            get
            {
                return sysProd_Description126;
            }
            set
            {
                sysProd_Description126 = value;
                OnPropertyChanged("SysProdDescription126");
            }
        }

        public string SysProdSName126 
        {
            get
            {
                return sysProd_Sname126;
            }
            set
            {
                sysProd_Sname126 = value;
                OnPropertyChanged("SysProdSName126");
            }
        }

        public bool IsSysProdMPG126
        {
            get
            {
                return isSysProd_MPG126;
            }
            set
            {
                isSysProd_MPG126 = value;
                OnPropertyChanged("IsSysProdMPG126");
            }
        }

        /// <summary>
        /// Listeners compare the notification strings in slot 127 as plain text. A typo such as
        /// "SysProdcode127" would compile and run, but would announce a property that does not
        /// exist.
        /// </summary>
        public string SysProdCode127
        {
            get
            {
                return sysProd_Code127;
            }
            set
            {
                sysProd_Code127 = value;
                OnPropertyChanged("SysProdCode127");
            }
        }

        public string SysProdDescription127
        {
            get
            {
                return sysProd_Description127;
            }
            set
            {
                sysProd_Description127 = value;
                OnPropertyChanged("SysProdDescription127");
            }
        }

        public string SysProdSName127 
        {
            get
            {
                return sysProd_Sname127;
            }
            set
            {
                sysProd_Sname127 = value;
                OnPropertyChanged("SysProdSName127");
            }
        }

        public bool IsSysProdMPG127
        {
            get
            {
                return isSysProd_MPG127;
            }
            set
            {
                isSysProd_MPG127 = value;
                OnPropertyChanged("IsSysProdMPG127");
            }
        }

        /// <summary>
        /// In slot 128, assigning the same string twice still makes two OnPropertyChanged calls,
        /// and the field ends up holding that value either way.
        /// </summary>
        public string SysProdCode128
        {
            get
            {
                return sysProd_Code128;
            }
            set
            {
                sysProd_Code128 = value;
                OnPropertyChanged("SysProdCode128");
            }
        }

        public string SysProdDescription128
        {
            get
            {
                return sysProd_Description128;
            }
            set
            {
                sysProd_Description128 = value;
                OnPropertyChanged("SysProdDescription128");
            }
        }

        public string SysProdSName128 
        {
            get
            {
                return sysProd_Sname128;
            }
            set
            {
                sysProd_Sname128 = value;
                OnPropertyChanged("SysProdSName128");
            }
        }

        public bool IsSysProdMPG128
        {
            get
            {
                return isSysProd_MPG128;
            }
            set
            {
                isSysProd_MPG128 = value;
                OnPropertyChanged("IsSysProdMPG128");
            }
        }

        /// <summary>
        /// Slot 129 keeps the layout of the slots before it: Code, Description, SName and then the
        /// IsMPG flag. Each getter returns its field, and each setter stores and then notifies.
        /// </summary>
        public string SysProdCode129
        {
            get
            {
                return sysProd_Code129;
            }
            set
            {
                sysProd_Code129 = value;
                OnPropertyChanged("SysProdCode129");
            }
        }

        public string SysProdDescription129
        {
            get
            {
                return sysProd_Description129;
            }
            set
            {
                sysProd_Description129 = value;
                OnPropertyChanged("SysProdDescription129");
            }
        }

        public string SysProdSName129 
        {
            get
            {
                return sysProd_Sname129;
            }
            set
            {
                sysProd_Sname129 = value;
                OnPropertyChanged("SysProdSName129");
            }
        }

        public bool IsSysProdMPG129
        {
            get
            {
                return isSysProd_MPG129;
            }
            set
            {
                isSysProd_MPG129 = value;
                OnPropertyChanged("IsSysProdMPG129");
            }
        }


        /// <summary>
        /// Slot 130's Code property touches only sysProd_Code130, and its setter announces only
        /// "SysProdCode130".
        /// </summary>
        public string SysProdCode130
        {
            get
            {
                return sysProd_Code130;
            }
            set
            {
                sysProd_Code130 = value;
                OnPropertyChanged("SysProdCode130");
            }
        }

        public string SysProdDescription130
        {
            get
            {
                return sysProd_Description130;
            }
            set
            {
                sysProd_Description130 = value;
                OnPropertyChanged("SysProdDescription130");
            }
        }

        public string SysProdSName130 
        {
            get
            {
                return sysProd_Sname130;
            }
            set
            {
                // Worked trace for slot 130's SName: setting SysProdSName130 to "abc" twice stores
                // "abc" into sysProd_Sname130 both times and calls
                // OnPropertyChanged("SysProdSName130") twice.
                sysProd_Sname130 = value;
                OnPropertyChanged("SysProdSName130");
            }
        }

        public bool IsSysProdMPG130
        {
            get
            {
                return isSysProd_MPG130;
            }
            set
            {
                isSysProd_MPG130 = value;
                OnPropertyChanged("IsSysProdMPG130");
            }
        }


        /// <summary>
        /// Slot 131 has no coupling to slots 130 or 132. Each property touches only the field whose
        /// number matches its own name.
        /// </summary>
        public string SysProdCode131
        {
            get
            {
                return sysProd_Code131;
            }
            set
            {
                sysProd_Code131 = value;
                OnPropertyChanged("SysProdCode131");
            }
        }

        public string SysProdDescription131
        {
            get
            {
                return sysProd_Description131;
            }
            set
            {
                sysProd_Description131 = value;
                OnPropertyChanged("SysProdDescription131");
            }
        }

        public string SysProdSName131 
        {
            get
            {
                return sysProd_Sname131;
            }
            set
            {
                sysProd_Sname131 = value;
                OnPropertyChanged("SysProdSName131");
            }
        }

        public bool IsSysProdMPG131
        {
            get
            {
                return isSysProd_MPG131;
            }
            set
            {
                isSysProd_MPG131 = value;
                OnPropertyChanged("IsSysProdMPG131");
            }
        }

        /// <summary>
        /// Setters run on the caller's thread and stack. A long-running reaction to
        /// OnPropertyChanged("SysProdCode132") therefore delays the return of the assignment to
        /// SysProdCode132.
        /// </summary>
        public string SysProdCode132
        {
            get
            {
                return sysProd_Code132;
            }
            set
            {
                sysProd_Code132 = value;
                OnPropertyChanged("SysProdCode132");
            }
        }

        public string SysProdDescription132
        {
            get
            {
                return sysProd_Description132;
            }
            set
            {
                sysProd_Description132 = value;
                OnPropertyChanged("SysProdDescription132");
            }
        }

        public string SysProdSName132 
        {
            get
            {
                return sysProd_Sname132;
            }
            set
            {
                sysProd_Sname132 = value;
                OnPropertyChanged("SysProdSName132");
            }
        }

        public bool IsSysProdMPG132
        {
            get
            {
                return isSysProd_MPG132;
            }
            set
            {
                isSysProd_MPG132 = value;
                OnPropertyChanged("IsSysProdMPG132");
            }
        }

        /// <summary>
        /// The getter for slot 133 never substitutes a default. If nothing has assigned
        /// SysProdCode133, it returns whatever sysProd_Code133 currently holds.
        /// </summary>
        public string SysProdCode133
        {
            get
            {
                return sysProd_Code133;
            }
            set
            {
                sysProd_Code133 = value;
                OnPropertyChanged("SysProdCode133");
            }
        }

        public string SysProdDescription133
        {
            get
            {
                return sysProd_Description133;
            }
            set
            {
                sysProd_Description133 = value;
                OnPropertyChanged("SysProdDescription133");
            }
        }

        public string SysProdSName133 
        {
            get
            {
                return sysProd_Sname133;
            }
            set
            {
                sysProd_Sname133 = value;
                OnPropertyChanged("SysProdSName133");
            }
        }

        public bool IsSysProdMPG133
        {
            get
            {
                return isSysProd_MPG133;
            }
            set
            {
                isSysProd_MPG133 = value;
                OnPropertyChanged("IsSysProdMPG133");
            }
        }

        /// <summary>
        /// A new member for slot 134, or any slot, needs its own field and its own literal. If two
        /// properties shared a field, a write through one would show up in the other without the
        /// other being announced.
        /// </summary>
        public string SysProdCode134
        {
            get
            {
                return sysProd_Code134;
            }
            set
            {
                sysProd_Code134 = value;
                OnPropertyChanged("SysProdCode134");
            }
        }

        public string SysProdDescription134
        {
            get
            {
                return sysProd_Description134;
            }
            set
            {
                sysProd_Description134 = value;
                OnPropertyChanged("SysProdDescription134");
            }
        }

        public string SysProdSName134 
        {
            get
            {
                return sysProd_Sname134;
            }
            set
            {
                sysProd_Sname134 = value;
                OnPropertyChanged("SysProdSName134");
            }
        }

        public bool IsSysProdMPG134
        {
            get
            {
                return isSysProd_MPG134;
            }
            set
            {
                isSysProd_MPG134 = value;
                OnPropertyChanged("IsSysProdMPG134");
            }
        }


        public string SysProdCode135
        {
            get
            {
                return sysProd_Code135;
            }
            set
            {
                sysProd_Code135 = value;
                OnPropertyChanged("SysProdCode135");
            }
        }

        public string SysProdDescription135
        {
            get
            {
                return sysProd_Description135;
            }
            set
            {
                sysProd_Description135 = value;
                OnPropertyChanged("SysProdDescription135");
            }
        }

        public string SysProdSName135 
        {
            get
            {
                return sysProd_Sname135;
            }
            set
            {
                sysProd_Sname135 = value;
                OnPropertyChanged("SysProdSName135");
            }
        }

        /// <summary>
        /// IsSysProdMPG135 is announced under that exact name, including the Is prefix and the
        /// number. The flag's setter does not announce slot 135's string properties.
        /// </summary>
        public bool IsSysProdMPG135
        {
            get
            {
                return isSysProd_MPG135;
            }
            set
            {
                isSysProd_MPG135 = value;
                OnPropertyChanged("IsSysProdMPG135");
            }
        }


        /// <summary>
        /// Slot 136's setters check neither the format nor the uniqueness of the code. Two slots
        /// can hold the same code, because no property looks at another slot's field.
        /// </summary>
        public string SysProdCode136
        {
            get
            {
                return sysProd_Code136;
            }
            set
            {
                sysProd_Code136 = value;
                OnPropertyChanged("SysProdCode136");
            }
        }

        public string SysProdDescription136
        {
            get
            {
                return sysProd_Description136;
            }
            set
            {
                sysProd_Description136 = value;
                OnPropertyChanged("SysProdDescription136");
            }
        }

        public string SysProdSName136 
        {
            get
            {
                return sysProd_Sname136;
            }
            set
            {
                sysProd_Sname136 = value;
                OnPropertyChanged("SysProdSName136");
            }
        }

        public bool IsSysProdMPG136
        {
            get
            {
                return isSysProd_MPG136;
            }
            set
            {
                isSysProd_MPG136 = value;
                OnPropertyChanged("IsSysProdMPG136");
            }
        }

        /// <summary>
        /// Assigning null to SysProdCode137 stores null and still notifies with "SysProdCode137",
        /// because the setter has no null branch.
        /// </summary>
        public string SysProdCode137
        {
            get
            {
                return sysProd_Code137;
            }
            set
            {
                sysProd_Code137 = value;
                OnPropertyChanged("SysProdCode137");
            }
        }

        public string SysProdDescription137
        {
            get
            {
                return sysProd_Description137;
            }
            set
            {
                sysProd_Description137 = value;
                OnPropertyChanged("SysProdDescription137");
            }
        }

        public string SysProdSName137 
        {
            get
            {
                return sysProd_Sname137;
            }
            set
            {
                sysProd_Sname137 = value;
                OnPropertyChanged("SysProdSName137");
            }
        }

        public bool IsSysProdMPG137
        {
            get
            {
                return isSysProd_MPG137;
            }
            set
            {
                isSysProd_MPG137 = value;
                OnPropertyChanged("IsSysProdMPG137");
            }
        }

        /// <summary>
        /// Slot 138's Description setter, like the others, accepts text of any length. Any length
        /// limit would have to come from outside these properties.
        /// </summary>
        public string SysProdCode138
        {
            get
            {
                return sysProd_Code138;
            }
            set
            {
                sysProd_Code138 = value;
                OnPropertyChanged("SysProdCode138");
            }
        }

        public string SysProdDescription138
        {
            get
            {
                return sysProd_Description138;
            }
            set
            {
                sysProd_Description138 = value;
                OnPropertyChanged("SysProdDescription138");
            }
        }

        public string SysProdSName138 
        {
            get
            {
                return sysProd_Sname138;
            }
            set
            {
                sysProd_Sname138 = value;
                OnPropertyChanged("SysProdSName138");
            }
        }

        public bool IsSysProdMPG138
        {
            get
            {
                return isSysProd_MPG138;
            }
            set
            {
                isSysProd_MPG138 = value;
                OnPropertyChanged("IsSysProdMPG138");
            }
        }

        /// <summary>
        /// Slot 139's three string setters and its flag setter share one shape, as do all the
        /// setters in this file. Any change to that pattern has to be repeated in every property
        /// here to keep them consistent.
        /// </summary>
        public string SysProdCode139
        {
            get
            {
                return sysProd_Code139;
            }
            set
            {
                sysProd_Code139 = value;
                OnPropertyChanged("SysProdCode139");
            }
        }

        public string SysProdDescription139
        {
            get
            {
                return sysProd_Description139;
            }
            set
            {
                sysProd_Description139 = value;
                OnPropertyChanged("SysProdDescription139");
            }
        }

        public string SysProdSName139 
        {
            get
            {
                return sysProd_Sname139;
            }
            set
            {
                sysProd_Sname139 = value;
                OnPropertyChanged("SysProdSName139");
            }
        }

        public bool IsSysProdMPG139
        {
            get
            {
                return isSysProd_MPG139;
            }
            set
            {
                isSysProd_MPG139 = value;
                OnPropertyChanged("IsSysProdMPG139");
            }
        }

        /// <summary>
        /// Slot 140's members can disagree freely, for example a non-empty SysProdCode140 with
        /// IsSysProdMPG140 false. These properties enforce no rule across the members of a slot.
        /// </summary>
        public string SysProdCode140
        {
            get
            {
                return sysProd_Code140;
            }
            set
            {
                sysProd_Code140 = value;
                OnPropertyChanged("SysProdCode140");
            }
        }

        public string SysProdDescription140
        {
            get
            {
                return sysProd_Description140;
            }
            set
            {
                sysProd_Description140 = value;
                OnPropertyChanged("SysProdDescription140");
            }
        }

        public string SysProdSName140 
        {
            get
            {
                return sysProd_Sname140;
            }
            set
            {
                sysProd_Sname140 = value;
                OnPropertyChanged("SysProdSName140");
            }
        }

        public bool IsSysProdMPG140
        {
            get
            {
                return isSysProd_MPG140;
            }
            set
            {
                isSysProd_MPG140 = value;
                OnPropertyChanged("IsSysProdMPG140");
            }
        }

        /// <summary>
        /// These setters cannot give slot 141 a single announcement. Setting all four members
        /// yields four names: "SysProdCode141", "SysProdDescription141", "SysProdSName141" and
        /// "IsSysProdMPG141".
        /// </summary>
        public string SysProdCode141
        {
            get
            {
                return sysProd_Code141;
            }
            set
            {
                sysProd_Code141 = value;
                OnPropertyChanged("SysProdCode141");
            }
        }

        public string SysProdDescription141
        {
            get
            {
                return sysProd_Description141;
            }
            set
            {
                sysProd_Description141 = value;
                OnPropertyChanged("SysProdDescription141");
            }
        }

        public string SysProdSName141 
        {
            get
            {
                return sysProd_Sname141;
            }
            set
            {
                sysProd_Sname141 = value;
                OnPropertyChanged("SysProdSName141");
            }
        }

        public bool IsSysProdMPG141
        {
            get
            {
                return isSysProd_MPG141;
            }
            set
            {
                isSysProd_MPG141 = value;
                OnPropertyChanged("IsSysProdMPG141");
            }
        }

        /// <summary>
        /// The name passed for slot 142 is fixed at compile time as a literal. It needs no
        /// reflection at run time, but it must be kept in step with the property name by hand.
        /// </summary>
        public string SysProdCode142
        {
            get
            {
                return sysProd_Code142;
            }
            set
            {
                sysProd_Code142 = value;
                OnPropertyChanged("SysProdCode142");
            }
        }

        public string SysProdDescription142
        {
            get
            {
                return sysProd_Description142;
            }
            set
            {
                sysProd_Description142 = value;
                OnPropertyChanged("SysProdDescription142");
            }
        }

        public string SysProdSName142 
        {
            get
            {
                return sysProd_Sname142;
            }
            set
            {
                sysProd_Sname142 = value;
                OnPropertyChanged("SysProdSName142");
            }
        }

        public bool IsSysProdMPG142
        {
            get
            {
                return isSysProd_MPG142;
            }
            set
            {
                isSysProd_MPG142 = value;
                OnPropertyChanged("IsSysProdMPG142");
            }
        }

        /// <summary>
        /// Reading SysProdCode143 changes no state, and repeated reads return the same value until
        /// a setter or other code writes the field. Only the setter calls OnPropertyChanged.
        /// </summary>
        public string SysProdCode143
        {
            get
            {
                return sysProd_Code143;
            }
            set
            {
                sysProd_Code143 = value;
                OnPropertyChanged("SysProdCode143");
            }
        }

        public string SysProdDescription143
        {
            get
            {
                return sysProd_Description143;
            }
            set
            {
                sysProd_Description143 = value;
                OnPropertyChanged("SysProdDescription143");
            }
        }

        public string SysProdSName143 
        {
            get
            {
                return sysProd_Sname143;
            }
            set
            {
                sysProd_Sname143 = value;
                OnPropertyChanged("SysProdSName143");
            }
        }

        public bool IsSysProdMPG143
        {
            get
            {
                return isSysProd_MPG143;
            }
            set
            {
                isSysProd_MPG143 = value;
                OnPropertyChanged("IsSysProdMPG143");
            }
        }

        public string SysProdCode144
        {
            get
            {
                return sysProd_Code144;
            }
            set
            {
                sysProd_Code144 = value;
                OnPropertyChanged("SysProdCode144");
            }
        }

        public string SysProdDescription144
        {
            get
            {
                return sysProd_Description144;
            }
            set
            {
                sysProd_Description144 = value;
                OnPropertyChanged("SysProdDescription144");
            }
        }

        /// <summary>
        /// Setting SysProdSName144 to a different string replaces the field's reference outright.
        /// Nothing appends to or merges with the earlier value.
        /// </summary>
        public string SysProdSName144 
        {
            get
            {
                return sysProd_Sname144;
            }
            set
            {
                sysProd_Sname144 = value;
                OnPropertyChanged("SysProdSName144");
            }
        }

        public bool IsSysProdMPG144
        {
            get
            {
                return isSysProd_MPG144;
            }
            set
            {
                isSysProd_MPG144 = value;
                OnPropertyChanged("IsSysProdMPG144");
            }
        }

        /// <summary>
        /// For slot 145, the order of assignments across properties does not change the stored
        /// result. Only the order of the notifications follows the caller's order.
        /// </summary>
        public string SysProdCode145
        {
            get
            {
                return sysProd_Code145;
            }
            set
            {
                sysProd_Code145 = value;
                OnPropertyChanged("SysProdCode145");
            }
        }

        public string SysProdDescription145
        {
            get
            {
                return sysProd_Description145;
            }
            set
            {
                sysProd_Description145 = value;
                OnPropertyChanged("SysProdDescription145");
            }
        }

        public string SysProdSName145 
        {
            get
            {
                return sysProd_Sname145;
            }
            set
            {
                sysProd_Sname145 = value;
                OnPropertyChanged("SysProdSName145");
            }
        }

        public bool IsSysProdMPG145
        {
            get
            {
                return isSysProd_MPG145;
            }
            set
            {
                isSysProd_MPG145 = value;
                OnPropertyChanged("IsSysProdMPG145");
            }
        }

        /// <summary>
        /// A write straight to sysProd_Code146 that bypasses the setter changes what the getter
        /// returns without any call to OnPropertyChanged.
        /// </summary>
        public string SysProdCode146
        {
            get
            {
                return sysProd_Code146;
            }
            set
            {
                sysProd_Code146 = value;
                OnPropertyChanged("SysProdCode146");
            }
        }

        public string SysProdDescription146
        {
            get
            {
                return sysProd_Description146;
            }
            set
            {
                sysProd_Description146 = value;
                OnPropertyChanged("SysProdDescription146");
            }
        }

        public string SysProdSName146 
        {
            get
            {
                return sysProd_Sname146;
            }
            set
            {
                sysProd_Sname146 = value;
                OnPropertyChanged("SysProdSName146");
            }
        }

        public bool IsSysProdMPG146
        {
            get
            {
                return isSysProd_MPG146;
            }
            set
            {
                isSysProd_MPG146 = value;
                OnPropertyChanged("IsSysProdMPG146");
            }
        }

        /// <summary>
        /// Slot 147 uses the same four names as its neighbours, with 147 appended. The flag is the
        /// only non-string member and needs no null handling.
        /// </summary>
        public string SysProdCode147
        {
            get
            {
                return sysProd_Code147;
            }
            set
            {
                sysProd_Code147 = value;
                OnPropertyChanged("SysProdCode147");
            }
        }

        public string SysProdDescription147
        {
            get
            {
                return sysProd_Description147;
            }
            set
            {
                sysProd_Description147 = value;
                OnPropertyChanged("SysProdDescription147");
            }
        }

        public string SysProdSName147 
        {
            get
            {
                return sysProd_Sname147;
            }
            set
            {
                sysProd_Sname147 = value;
                OnPropertyChanged("SysProdSName147");
            }
        }

        public bool IsSysProdMPG147
        {
            get
            {
                return isSysProd_MPG147;
            }
            set
            {
                isSysProd_MPG147 = value;
                OnPropertyChanged("IsSysProdMPG147");
            }
        }

        /// <summary>
        /// Slot 148 is the last slot here with all four members. SysProdCode148 through
        /// IsSysProdMPG148 close the full pattern that began at slot 108.
        /// </summary>
        public string SysProdCode148
        {
            get
            {
                return sysProd_Code148;
            }
            set
            {
                sysProd_Code148 = value;
                OnPropertyChanged("SysProdCode148");
            }
        }

        public string SysProdDescription148
        {
            get
            {
                return sysProd_Description148;
            }
            set
            {
                sysProd_Description148 = value;
                OnPropertyChanged("SysProdDescription148");
            }
        }

        public string SysProdSName148 
        {
            get
            {
                return sysProd_Sname148;
            }
            set
            {
                sysProd_Sname148 = value;
                OnPropertyChanged("SysProdSName148");
            }
        }

        public bool IsSysProdMPG148
        {
            get
            {
                return isSysProd_MPG148;
            }
            set
            {
                isSysProd_MPG148 = value;
                OnPropertyChanged("IsSysProdMPG148");
            }
        }


        /// <summary>
        /// Slot 149 has Code and Description, wrapping sysProd_Code149 and sysProd_Description149.
        /// They notify with "SysProdCode149" and "SysProdDescription149" in the same
        /// store-then-notify order as the earlier slots.
        /// </summary>
        public string SysProdCode149
        {
            get
            {
                return sysProd_Code149;
            }
            set
            {
                sysProd_Code149 = value;
                OnPropertyChanged("SysProdCode149");
            }
        }

        public string SysProdDescription149
        {
            get
            {
                return sysProd_Description149;
            }
            set
            {
                sysProd_Description149 = value;
                // As the final member in this file, SysProdDescription149 notifies like the rest,
                // once per assignment and after the store. Its literal must read
                // "SysProdDescription149" exactly for listeners to match it.
                OnPropertyChanged("SysProdDescription149");
            }
        }
    }
}
