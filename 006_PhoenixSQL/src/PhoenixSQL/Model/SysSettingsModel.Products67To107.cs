/*
 * Exposes product-slot settings as bindable properties. Slots 67 to 107 each have four values: a
 * code, a description, an SName string and an IsSysProdMPG flag. Slot 66 contributes its SName and
 * flag. Each getter returns its own backing field. Each setter writes that field and then calls
 * OnPropertyChanged with the property's own name. No property reads or writes another slot's
 * field. Setters do no validation, trimming or equality check, so every assignment produces a
 * notification, including null, empty or unchanged values.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace PhoenixSQL.Model
{
    partial class SysSettingsModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Slot 66's SName, kept in sysProd_Sname66. Assignment stores the string exactly as given,
        /// null and empty included, and then reports "SysProdSName66".
        /// </summary>
        public string SysProdSName66
        {
            get { return sysProd_Sname66; }
            // The field is written before OnPropertyChanged runs. A handler that reads
            // SysProdSName66 while handling the notification therefore sees the new string.
            // Swapping the two statements would show it the old one.
            set { sysProd_Sname66 = value; OnPropertyChanged("SysProdSName66"); }
        }
        /// <summary>
        /// Slot 66's flag. Its block-bodied setter does the same two steps as the one-line string
        /// setters: store, then notify with "IsSysProdMPG66".
        /// </summary>
        public bool IsSysProdMPG66
        {
            get { return isSysProd_MPG66; }
            set
            {
                isSysProd_MPG66 = value;
                // The literal must match the property name exactly. A mismatch such as
                // "IsSysProdMpg66" still compiles, but consumers that identify the changed
                // property by this string would not connect it to IsSysProdMPG66 and would not
                // refresh.
                OnPropertyChanged("IsSysProdMPG66");
            }
        }


        /// <summary>
        /// Slot 67 starts the four-value pattern that repeats through slot 107: Code, Description,
        /// SName and IsSysProdMPG. Each value is tied to a field whose name ends in the same slot
        /// number.
        /// </summary>
        public string SysProdCode67
        {
            get { return sysProd_Code67; }
            // Example: setting SysProdCode67 to "P67" stores "P67" in sysProd_Code67, then calls
            // OnPropertyChanged("SysProdCode67"). Setting "P67" a second time repeats both steps,
            // because the old and new values are never compared.
            set { sysProd_Code67 = value; OnPropertyChanged("SysProdCode67"); }
        }

        /// <summary>
        /// Description for slot 67. The text is kept verbatim, so leading or trailing spaces typed
        /// by a user stay in sysProd_Description67 and come back from the getter.
        /// </summary>
        public string SysProdDescription67
        {
            get { return sysProd_Description67; }
            set { sysProd_Description67 = value; OnPropertyChanged("SysProdDescription67"); }
        }

        /// <summary>
        /// The getter returns sysProd_Sname67 (lowercase n) while the property is SysProdSName67. A
        /// rename of either side must keep this pairing and the notified string "SysProdSName67" in
        /// step.
        /// </summary>
        public string SysProdSName67
        {
            get { return sysProd_Sname67; }
            set { sysProd_Sname67 = value; OnPropertyChanged("SysProdSName67"); }
        }
        /// <summary>
        /// Flag for slot 67. Toggling it from false to true and back to false raises two
        /// notifications named "IsSysProdMPG67", one per assignment.
        /// </summary>
        public bool IsSysProdMPG67
        {
            get { return isSysProd_MPG67; }
            set
            {
                isSysProd_MPG67 = value;
                OnPropertyChanged("IsSysProdMPG67");
            }
        }

        /// <summary>
        /// Slot 68 group. Each property names its slot number in three places: the field in the
        /// getter, the field in the setter, and the notified name. When editing or copying a group,
        /// all three must change together.
        /// </summary>
        public string SysProdCode68
        {
            get { return sysProd_Code68; }
            // If this setter wrote sysProd_Code67, SysProdCode68 would update slot 67's code while
            // reporting a change to "SysProdCode68", and its getter would keep returning the old
            // slot 68 value.
            set { sysProd_Code68 = value; OnPropertyChanged("SysProdCode68"); }
        }

        public string SysProdDescription68
        {
            get { return sysProd_Description68; }
            set { sysProd_Description68 = value; OnPropertyChanged("SysProdDescription68"); }
        }

        public string SysProdSName68
        {
            get { return sysProd_Sname68; }
            set { sysProd_Sname68 = value; OnPropertyChanged("SysProdSName68"); }
        }
        /// <summary>
        /// Slot 68 flag. A bool cannot hold null, so every read yields true or false, unlike the
        /// string properties, which may return null.
        /// </summary>
        public bool IsSysProdMPG68
        {
            get { return isSysProd_MPG68; }
            set
            {
                isSysProd_MPG68 = value;
                OnPropertyChanged("IsSysProdMPG68");
            }
        }


        /// <summary>
        /// Slot 69 code. A null assignment is stored as null and handed straight back by the
        /// getter, so code that reads SysProdCode69 must handle null itself.
        /// </summary>
        public string SysProdCode69 
        {
            get { return sysProd_Code69; }
            set { sysProd_Code69 = value; OnPropertyChanged("SysProdCode69"); }
        }

        public string SysProdDescription69
        {
            get { return sysProd_Description69; }
            set { sysProd_Description69 = value; OnPropertyChanged("SysProdDescription69"); }
        }

        /// <summary>
        /// SName for slot 69. It is independent of SysProdDescription69 and SysProdCode69; setting
        /// one never alters the others.
        /// </summary>
        public string SysProdSName69
        {
            get { return sysProd_Sname69; }
            set { sysProd_Sname69 = value; OnPropertyChanged("SysProdSName69"); }
        }
        /// <summary>
        /// Slot 69 flag. Assigning true when the flag is already true still reaches
        /// OnPropertyChanged("IsSysProdMPG69").
        /// </summary>
        public bool IsSysProdMPG69
        {
            get { return isSysProd_MPG69; }
            set
            {
                isSysProd_MPG69 = value;
                OnPropertyChanged("IsSysProdMPG69");
            }
        }


        /// <summary>
        /// Slot 70. Example: assigning SysProdCode70 = "A1" and then SysProdDescription70 = "Alpha"
        /// yields two separate notifications, "SysProdCode70" then "SysProdDescription70", in
        /// assignment order. There is no grouped update for a whole slot.
        /// </summary>
        public string SysProdCode70
        {
            get { return sysProd_Code70; }
            set { sysProd_Code70 = value; OnPropertyChanged("SysProdCode70"); }
        }

        public string SysProdDescription70
        {
            get { return sysProd_Description70; }
            set { sysProd_Description70 = value; OnPropertyChanged("SysProdDescription70"); }
        }

        /// <summary>
        /// Slot 70 SName. The one-line setter holds both statements, store first and notify second,
        /// the same order as the multi-line flag setters.
        /// </summary>
        public string SysProdSName70
        {
            get { return sysProd_Sname70; }
            set { sysProd_Sname70 = value; OnPropertyChanged("SysProdSName70"); }
        }
        /// <summary>
        /// Slot 70 flag. It is read from and written to isSysProd_MPG70 only, and reported as
        /// "IsSysProdMPG70".
        /// </summary>
        public bool IsSysProdMPG70
        {
            get { return isSysProd_MPG70; }
            set
            {
                isSysProd_MPG70 = value;
                OnPropertyChanged("IsSysProdMPG70");
            }
        }

        /// <summary>
        /// Slot 71 group. Setting SysProdCode71 leaves SysProdDescription71, SysProdSName71 and
        /// IsSysProdMPG71 untouched. Any rule linking a slot's values has to be applied by the
        /// caller.
        /// </summary>
        public string SysProdCode71
        {
            get { return sysProd_Code71; }
            set { sysProd_Code71 = value; OnPropertyChanged("SysProdCode71"); }
        }

        public string SysProdDescription71
        {
            get { return sysProd_Description71; }
            set { sysProd_Description71 = value; OnPropertyChanged("SysProdDescription71"); }
        }

        /// <summary>
        /// Slot 71 SName. An empty string is stored as empty, not converted to null, so callers can
        /// tell the two apart on read.
        /// </summary>
        public string SysProdSName71
        {
            get { return sysProd_Sname71; }
            set { sysProd_Sname71 = value; OnPropertyChanged("SysProdSName71"); }
        }
        /// <summary>
        /// Slot 71 flag. The getter returns the field directly with no computation, so reading it
        /// any number of times never triggers a notification.
        /// </summary>
        public bool IsSysProdMPG71
        {
            get { return isSysProd_MPG71; }
            set
            {
                isSysProd_MPG71 = value;
                OnPropertyChanged("IsSysProdMPG71");
            }
        }

        /// <summary>
        /// Slot 72 code. Example: a UI setting this to "X" and then to "" gives two notifications
        /// and leaves sysProd_Code72 holding "".
        /// </summary>
        public string SysProdCode72
        {
            get { return sysProd_Code72; }
            set { sysProd_Code72 = value; OnPropertyChanged("SysProdCode72"); }
        }

        public string SysProdDescription72
        {
            get { return sysProd_Description72; }
            set { sysProd_Description72 = value; OnPropertyChanged("SysProdDescription72"); }
        }

        /// <summary>
        /// Slot 72 SName, backed by sysProd_Sname72.
        /// </summary>
        public string SysProdSName72
        {
            get { return sysProd_Sname72; }
            set { sysProd_Sname72 = value; OnPropertyChanged("SysProdSName72"); }
        }
        /// <summary>
        /// Slot 72 flag. A handler for "IsSysProdMPG72" that assigns the flag again would enter
        /// this setter again and notify again, because the setter has no change check to stop the
        /// repeat.
        /// </summary>
        public bool IsSysProdMPG72
        {
            get { return isSysProd_MPG72; }
            set
            {
                isSysProd_MPG72 = value;
                OnPropertyChanged("IsSysProdMPG72");
            }
        }


        /// <summary>
        /// Slot 73 code. The notified name "SysProdCode73" is the only link between this setter and
        /// whatever refreshes on a change.
        /// </summary>
        public string SysProdCode73
        {
            get { return sysProd_Code73; }
            set { sysProd_Code73 = value; OnPropertyChanged("SysProdCode73"); }
        }

        public string SysProdDescription73
        {
            get { return sysProd_Description73; }
            set { sysProd_Description73 = value; OnPropertyChanged("SysProdDescription73"); }
        }

        /// <summary>
        /// Slot 73 SName.
        /// </summary>
        public string SysProdSName73
        {
            get { return sysProd_Sname73; }
            set { sysProd_Sname73 = value; OnPropertyChanged("SysProdSName73"); }
        }
        /// <summary>
        /// Slot 73 flag. Its setter body ends before a blank line inside the property; the
        /// behaviour is the same as the other flags: store, then notify "IsSysProdMPG73".
        /// </summary>
        public bool IsSysProdMPG73
        {
            get { return isSysProd_MPG73; }
            set
            {
                isSysProd_MPG73 = value;
                OnPropertyChanged("IsSysProdMPG73");
            }

        }


        /// <summary>
        /// Slot 74 group. Code, Description and SName are plain strings with no length or format
        /// checks, so any text a caller supplies reaches the fields unchanged.
        /// </summary>
        public string SysProdCode74
        {
            get { return sysProd_Code74; }
            set { sysProd_Code74 = value; OnPropertyChanged("SysProdCode74"); }
        }

        public string SysProdDescription74
        {
            get { return sysProd_Description74; }
            set { sysProd_Description74 = value; OnPropertyChanged("SysProdDescription74"); }
        }

        public string SysProdSName74
        {
            get { return sysProd_Sname74; }
            set { sysProd_Sname74 = value; OnPropertyChanged("SysProdSName74"); }
        }
        /// <summary>
        /// Slot 74 flag. It is reported as "IsSysProdMPG74" after isSysProd_MPG74 has taken the new
        /// value.
        /// </summary>
        public bool IsSysProdMPG74
        {
            get { return isSysProd_MPG74; }
            set
            {
                isSysProd_MPG74 = value;
                OnPropertyChanged("IsSysProdMPG74");
            }
        }

        /// <summary>
        /// Slot 75 code. Example: SysProdCode75 = "C-75" leaves sysProd_Code75 equal to "C-75", and
        /// a following read of SysProdCode75 returns the same reference.
        /// </summary>
        public string SysProdCode75
        {
            get { return sysProd_Code75; }
            set { sysProd_Code75 = value; OnPropertyChanged("SysProdCode75"); }
        }

        public string SysProdDescription75
        {
            get { return sysProd_Description75; }
            set { sysProd_Description75 = value; OnPropertyChanged("SysProdDescription75"); }
        }

        public string SysProdSName75
        {
            get { return sysProd_Sname75; }
            set { sysProd_Sname75 = value; OnPropertyChanged("SysProdSName75"); }
        }
        /// <summary>
        /// Slot 75 flag. Example: IsSysProdMPG75 = true stores true, then notifies
        /// "IsSysProdMPG75"; a read right after returns true.
        /// </summary>
        public bool IsSysProdMPG75
        {
            get { return isSysProd_MPG75; }
            set
            {
                isSysProd_MPG75 = value;
                OnPropertyChanged("IsSysProdMPG75");
            }
        }

        /// <summary>
        /// Slot 76 group. As everywhere in this block, each property maps one-to-one onto a field
        /// ending in the slot number, here 76.
        /// </summary>
        public string SysProdCode76
        {
            get { return sysProd_Code76; }
            set { sysProd_Code76 = value; OnPropertyChanged("SysProdCode76"); }
        }

        public string SysProdDescription76
        {
            get { return sysProd_Description76; }
            set { sysProd_Description76 = value; OnPropertyChanged("SysProdDescription76"); }
        }

        public string SysProdSName76
        {
            get { return sysProd_Sname76; }
            set { sysProd_Sname76 = value; OnPropertyChanged("SysProdSName76"); }
        }
        /// <summary>
        /// Slot 76 flag.
        /// </summary>
        public bool IsSysProdMPG76
        {
            get { return isSysProd_MPG76; }
            set
            {
                isSysProd_MPG76 = value;
                OnPropertyChanged("IsSysProdMPG76");
            }
        }

        /// <summary>
        /// Slot 77 code. The string literal and the property name differ only if edited apart.
        /// Keeping them identical keeps listeners for "SysProdCode77" working.
        /// </summary>
        public string SysProdCode77
        {
            get { return sysProd_Code77; }
            set { sysProd_Code77 = value; OnPropertyChanged("SysProdCode77"); }
        }

        public string SysProdDescription77
        {
            get { return sysProd_Description77; }
            set { sysProd_Description77 = value; OnPropertyChanged("SysProdDescription77"); }
        }

        public string SysProdSName77
        {
            get { return sysProd_Sname77; }
            set { sysProd_Sname77 = value; OnPropertyChanged("SysProdSName77"); }
        }
        /// <summary>
        /// Slot 77 flag. Its notify call comes after the field write, as in every other setter
        /// shown.
        /// </summary>
        public bool IsSysProdMPG77
        {
            get { return isSysProd_MPG77; }
            set
            {
                isSysProd_MPG77 = value;
                OnPropertyChanged("IsSysProdMPG77");
            }
        }


        /// <summary>
        /// Slot 78 group. Description and SName for this slot are separate fields,
        /// sysProd_Description78 and sysProd_Sname78, so setting one cannot overwrite the other.
        /// </summary>
        public string SysProdCode78
        {
            get { return sysProd_Code78; }
            set { sysProd_Code78 = value; OnPropertyChanged("SysProdCode78"); }
        }

        public string SysProdDescription78
        {
            get { return sysProd_Description78; }
            set { sysProd_Description78 = value; OnPropertyChanged("SysProdDescription78"); }
        }

        public string SysProdSName78
        {
            get { return sysProd_Sname78; }
            set { sysProd_Sname78 = value; OnPropertyChanged("SysProdSName78"); }
        }
        /// <summary>
        /// Slot 78 flag.
        /// </summary>
        public bool IsSysProdMPG78
        {
            get { return isSysProd_MPG78; }
            set
            {
                isSysProd_MPG78 = value;
                OnPropertyChanged("IsSysProdMPG78");
            }
        }


        /// <summary>
        /// Slot 79 code. Each assignment costs one OnPropertyChanged call, so bulk loading all four
        /// values of a slot produces four notifications.
        /// </summary>
        public string SysProdCode79
        {
            get { return sysProd_Code79; }
            set { sysProd_Code79 = value; OnPropertyChanged("SysProdCode79"); }
        }

        public string SysProdDescription79
        {
            get { return sysProd_Description79; }
            set { sysProd_Description79 = value; OnPropertyChanged("SysProdDescription79"); }
        }

        public string SysProdSName79
        {
            get { return sysProd_Sname79; }
            set { sysProd_Sname79 = value; OnPropertyChanged("SysProdSName79"); }
        }
        /// <summary>
        /// Slot 79 flag.
        /// </summary>
        public bool IsSysProdMPG79
        {
            get { return isSysProd_MPG79; }
            set
            {
                isSysProd_MPG79 = value;
                OnPropertyChanged("IsSysProdMPG79");
            }
        }


        /// <summary>
        /// Slot 80 group. Worked count: loading every value of slots 67 to 107 through these
        /// setters makes 41 × 4 = 164 notifications, plus 2 more if slot 66's SName and flag are
        /// also set.
        /// </summary>
        public string SysProdCode80
        {
            get { return sysProd_Code80; }
            set { sysProd_Code80 = value; OnPropertyChanged("SysProdCode80"); }
        }

        public string SysProdDescription80
        {
            get { return sysProd_Description80; }
            set { sysProd_Description80 = value; OnPropertyChanged("SysProdDescription80"); }
        }

        public string SysProdSName80
        {
            get { return sysProd_Sname80; }
            set { sysProd_Sname80 = value; OnPropertyChanged("SysProdSName80"); }
        }
        /// <summary>
        /// Slot 80 flag.
        /// </summary>
        public bool IsSysProdMPG80
        {
            get { return isSysProd_MPG80; }
            set
            {
                isSysProd_MPG80 = value;
                OnPropertyChanged("IsSysProdMPG80");
            }
        }

        /// <summary>
        /// Slot 81 code, stored in sysProd_Code81 and reported as "SysProdCode81".
        /// </summary>
        public string SysProdCode81
        {
            get { return sysProd_Code81; }
            set { sysProd_Code81 = value; OnPropertyChanged("SysProdCode81"); }
        }

        public string SysProdDescription81
        {
            get { return sysProd_Description81; }
            set { sysProd_Description81 = value; OnPropertyChanged("SysProdDescription81"); }
        }

        public string SysProdSName81
        {
            get { return sysProd_Sname81; }
            set { sysProd_Sname81 = value; OnPropertyChanged("SysProdSName81"); }
        }
        /// <summary>
        /// Slot 81 flag.
        /// </summary>
        public bool IsSysProdMPG81
        {
            get { return isSysProd_MPG81; }
            set
            {
                isSysProd_MPG81 = value;
                OnPropertyChanged("IsSysProdMPG81");
            }
        }

        /// <summary>
        /// Slot 82 group. Reading any of its four properties is side-effect free; only the setters
        /// touch notification.
        /// </summary>
        public string SysProdCode82
        {
            get { return sysProd_Code82; }
            set { sysProd_Code82 = value; OnPropertyChanged("SysProdCode82"); }
        }

        public string SysProdDescription82
        {
            get { return sysProd_Description82; }
            set { sysProd_Description82 = value; OnPropertyChanged("SysProdDescription82"); }
        }

        public string SysProdSName82
        {
            get { return sysProd_Sname82; }
            set { sysProd_Sname82 = value; OnPropertyChanged("SysProdSName82"); }
        }
        /// <summary>
        /// Slot 82 flag.
        /// </summary>
        public bool IsSysProdMPG82
        {
            get { return isSysProd_MPG82; }
            set
            {
                isSysProd_MPG82 = value;
                OnPropertyChanged("IsSysProdMPG82");
            }
        }


        /// <summary>
        /// Slot 83 code. Null, empty and whitespace-only strings are all stored as given.
        /// </summary>
        public string SysProdCode83
        {
            get { return sysProd_Code83; }
            set { sysProd_Code83 = value; OnPropertyChanged("SysProdCode83"); }
        }

        public string SysProdDescription83
        {
            get { return sysProd_Description83; }
            set { sysProd_Description83 = value; OnPropertyChanged("SysProdDescription83"); }
        }

        public string SysProdSName83
        {
            get { return sysProd_Sname83; }
            set { sysProd_Sname83 = value; OnPropertyChanged("SysProdSName83"); }
        }
        /// <summary>
        /// Slot 83 flag.
        /// </summary>
        public bool IsSysProdMPG83
        {
            get { return isSysProd_MPG83; }
            set
            {
                isSysProd_MPG83 = value;
                OnPropertyChanged("IsSysProdMPG83");
            }
        }


        /// <summary>
        /// Slot 84 group. Its four fields carry the suffix 84, and the notified names
        /// "SysProdCode84", "SysProdDescription84", "SysProdSName84" and "IsSysProdMPG84" match
        /// their properties.
        /// </summary>
        public string SysProdCode84
        {
            get { return sysProd_Code84; }
            set { sysProd_Code84 = value; OnPropertyChanged("SysProdCode84"); }
        }

        public string SysProdDescription84
        {
            get { return sysProd_Description84; }
            set { sysProd_Description84 = value; OnPropertyChanged("SysProdDescription84"); }
        }

        public string SysProdSName84
        {
            get { return sysProd_Sname84; }
            set { sysProd_Sname84 = value; OnPropertyChanged("SysProdSName84"); }
        }
        public bool IsSysProdMPG84
        {
            get { return isSysProd_MPG84; }
            set
            {
                isSysProd_MPG84 = value;
                OnPropertyChanged("IsSysProdMPG84");
            }
        }


        /// <summary>
        /// Slot 85 code. Example: assigning "85" stores the text "85", not a number; any numeric
        /// meaning must be parsed by the reader.
        /// </summary>
        public string SysProdCode85
        {
            get { return sysProd_Code85; }
            set { sysProd_Code85 = value; OnPropertyChanged("SysProdCode85"); }
        }

        public string SysProdDescription85
        {
            get { return sysProd_Description85; }
            set { sysProd_Description85 = value; OnPropertyChanged("SysProdDescription85"); }
        }

        public string SysProdSName85
        {
            get { return sysProd_Sname85; }
            set { sysProd_Sname85 = value; OnPropertyChanged("SysProdSName85"); }
        }
        /// <summary>
        /// Slot 85 flag.
        /// </summary>
        public bool IsSysProdMPG85
        {
            get { return isSysProd_MPG85; }
            set
            {
                isSysProd_MPG85 = value;
                OnPropertyChanged("IsSysProdMPG85");
            }
        }

        /// <summary>
        /// Slot 86 group, following the same store-then-notify order so listeners observe the new
        /// value.
        /// </summary>
        public string SysProdCode86
        {
            get { return sysProd_Code86; }
            set { sysProd_Code86 = value; OnPropertyChanged("SysProdCode86"); }
        }

        public string SysProdDescription86
        {
            get { return sysProd_Description86; }
            set { sysProd_Description86 = value; OnPropertyChanged("SysProdDescription86"); }
        }

        public string SysProdSName86
        {
            get { return sysProd_Sname86; }
            set { sysProd_Sname86 = value; OnPropertyChanged("SysProdSName86"); }
        }
        public bool IsSysProdMPG86
        {
            get { return isSysProd_MPG86; }
            set
            {
                isSysProd_MPG86 = value;
                OnPropertyChanged("IsSysProdMPG86");
            }
        }


        /// <summary>
        /// Slot 87 code.
        /// </summary>
        public string SysProdCode87
        {
            get { return sysProd_Code87; }
            set { sysProd_Code87 = value; OnPropertyChanged("SysProdCode87"); }
        }

        public string SysProdDescription87
        {
            get { return sysProd_Description87; }
            set { sysProd_Description87 = value; OnPropertyChanged("SysProdDescription87"); }
        }

        public string SysProdSName87
        {
            get { return sysProd_Sname87; }
            set { sysProd_Sname87 = value; OnPropertyChanged("SysProdSName87"); }
        }
        public bool IsSysProdMPG87
        {
            get { return isSysProd_MPG87; }
            set
            {
                isSysProd_MPG87 = value;
                OnPropertyChanged("IsSysProdMPG87");
            }
        }


        /// <summary>
        /// Slot 88 group. Editing one slot's values does not affect neighbouring slots 87 or 89.
        /// </summary>
        public string SysProdCode88
        {
            get { return sysProd_Code88; }
            set { sysProd_Code88 = value; OnPropertyChanged("SysProdCode88"); }
        }

        public string SysProdDescription88
        {
            get { return sysProd_Description88; }
            set { sysProd_Description88 = value; OnPropertyChanged("SysProdDescription88"); }
        }

        public string SysProdSName88
        {
            get { return sysProd_Sname88; }
            set { sysProd_Sname88 = value; OnPropertyChanged("SysProdSName88"); }
        }
        public bool IsSysProdMPG88
        {
            get { return isSysProd_MPG88; }
            set
            {
                isSysProd_MPG88 = value;
                OnPropertyChanged("IsSysProdMPG88");
            }
        }

        /// <summary>
        /// Slot 89 code. The getter returns sysProd_Code89 exactly, including null.
        /// </summary>
        public string SysProdCode89
        {
            get { return sysProd_Code89; }
            set { sysProd_Code89 = value; OnPropertyChanged("SysProdCode89"); }
        }

        public string SysProdDescription89
        {
            get { return sysProd_Description89; }
            set { sysProd_Description89 = value; OnPropertyChanged("SysProdDescription89"); }
        }

        public string SysProdSName89
        {
            get { return sysProd_Sname89; }
            set { sysProd_Sname89 = value; OnPropertyChanged("SysProdSName89"); }
        }
        public bool IsSysProdMPG89
        {
            get { return isSysProd_MPG89; }
            set
            {
                isSysProd_MPG89 = value;
                OnPropertyChanged("IsSysProdMPG89");
            }
        }


        /// <summary>
        /// Slot 90 group. Example: IsSysProdMPG90 = false on a flag already false still notifies
        /// "IsSysProdMPG90" once.
        /// </summary>
        public string SysProdCode90
        {
            get { return sysProd_Code90; }
            set { sysProd_Code90 = value; OnPropertyChanged("SysProdCode90"); }
        }

        public string SysProdDescription90
        {
            get { return sysProd_Description90; }
            set { sysProd_Description90 = value; OnPropertyChanged("SysProdDescription90"); }
        }

        public string SysProdSName90
        {
            get { return sysProd_Sname90; }
            set { sysProd_Sname90 = value; OnPropertyChanged("SysProdSName90"); }
        }
        public bool IsSysProdMPG90
        {
            get { return isSysProd_MPG90; }
            set
            {
                isSysProd_MPG90 = value;
                OnPropertyChanged("IsSysProdMPG90");
            }
        }

        /// <summary>
        /// Slot 91 code.
        /// </summary>
        public string SysProdCode91
        {
            get { return sysProd_Code91; }
            set { sysProd_Code91 = value; OnPropertyChanged("SysProdCode91"); }
        }

        public string SysProdDescription91
        {
            get { return sysProd_Description91; }
            set { sysProd_Description91 = value; OnPropertyChanged("SysProdDescription91"); }
        }

        public string SysProdSName91
        {
            get { return sysProd_Sname91; }
            set { sysProd_Sname91 = value; OnPropertyChanged("SysProdSName91"); }
        }
        public bool IsSysProdMPG91
        {
            get { return isSysProd_MPG91; }
            set
            {
                isSysProd_MPG91 = value;
                OnPropertyChanged("IsSysProdMPG91");
            }
        }

        /// <summary>
        /// Slot 92 group.
        /// </summary>
        public string SysProdCode92
        {
            get { return sysProd_Code92; }
            set { sysProd_Code92 = value; OnPropertyChanged("SysProdCode92"); }
        }

        public string SysProdDescription92
        {
            get { return sysProd_Description92; }
            set { sysProd_Description92 = value; OnPropertyChanged("SysProdDescription92"); }
        }

        public string SysProdSName92
        {
            get { return sysProd_Sname92; }
            set { sysProd_Sname92 = value; OnPropertyChanged("SysProdSName92"); }
        }
        public bool IsSysProdMPG92
        {
            get { return isSysProd_MPG92; }
            set
            {
                isSysProd_MPG92 = value;
                OnPropertyChanged("IsSysProdMPG92");
            }
        }

        /// <summary>
        /// Slot 93 code, paired with field sysProd_Code93.
        /// </summary>
        public string SysProdCode93
        {
            get { return sysProd_Code93; }
            set { sysProd_Code93 = value; OnPropertyChanged("SysProdCode93"); }
        }

        public string SysProdDescription93
        {
            get { return sysProd_Description93; }
            set { sysProd_Description93 = value; OnPropertyChanged("SysProdDescription93"); }
        }

        public string SysProdSName93
        {
            get { return sysProd_Sname93; }
            set { sysProd_Sname93 = value; OnPropertyChanged("SysProdSName93"); }
        }
        public bool IsSysProdMPG93
        {
            get { return isSysProd_MPG93; }
            set
            {
                isSysProd_MPG93 = value;
                OnPropertyChanged("IsSysProdMPG93");
            }
        }


        /// <summary>
        /// Slot 94 group.
        /// </summary>
        public string SysProdCode94
        {
            get { return sysProd_Code94; }
            set { sysProd_Code94 = value; OnPropertyChanged("SysProdCode94"); }
        }

        public string SysProdDescription94
        {
            get { return sysProd_Description94; }
            set { sysProd_Description94 = value; OnPropertyChanged("SysProdDescription94"); }
        }

        public string SysProdSName94
        {
            get { return sysProd_Sname94; }
            set { sysProd_Sname94 = value; OnPropertyChanged("SysProdSName94"); }
        }
        public bool IsSysProdMPG94
        {
            get { return isSysProd_MPG94; }
            set
            {
                isSysProd_MPG94 = value;
                OnPropertyChanged("IsSysProdMPG94");
            }
        }


        /// <summary>
        /// Slot 95 code.
        /// </summary>
        public string SysProdCode95
        {
            get { return sysProd_Code95; }
            set { sysProd_Code95 = value; OnPropertyChanged("SysProdCode95"); }
        }

        public string SysProdDescription95
        {
            get { return sysProd_Description95; }
            set { sysProd_Description95 = value; OnPropertyChanged("SysProdDescription95"); }
        }

        public string SysProdSName95
        {
            get { return sysProd_Sname95; }
            set { sysProd_Sname95 = value; OnPropertyChanged("SysProdSName95"); }
        }
        public bool IsSysProdMPG95
        {
            get { return isSysProd_MPG95; }
            set
            {
                isSysProd_MPG95 = value;
                OnPropertyChanged("IsSysProdMPG95");
            }
        }


        /// <summary>
        /// Slot 96 group. The SName property here reads sysProd_Sname96 with the lowercase n, as in
        /// every other slot.
        /// </summary>
        public string SysProdCode96
        {
            get { return sysProd_Code96; }
            set { sysProd_Code96 = value; OnPropertyChanged("SysProdCode96"); }
        }

        public string SysProdDescription96
        {
            get { return sysProd_Description96; }
            set { sysProd_Description96 = value; OnPropertyChanged("SysProdDescription96"); }
        }

        public string SysProdSName96
        {
            get { return sysProd_Sname96; }
            set { sysProd_Sname96 = value; OnPropertyChanged("SysProdSName96"); }
        }
        public bool IsSysProdMPG96
        {
            get { return isSysProd_MPG96; }
            set
            {
                isSysProd_MPG96 = value;
                OnPropertyChanged("IsSysProdMPG96");
            }
        }

        /// <summary>
        /// Slot 97 code.
        /// </summary>
        public string SysProdCode97
        {
            get { return sysProd_Code97; }
            set { sysProd_Code97 = value; OnPropertyChanged("SysProdCode97"); }
        }

        public string SysProdDescription97
        {
            get { return sysProd_Description97; }
            set { sysProd_Description97 = value; OnPropertyChanged("SysProdDescription97"); }
        }

        public string SysProdSName97
        {
            get { return sysProd_Sname97; }
            set { sysProd_Sname97 = value; OnPropertyChanged("SysProdSName97"); }
        }
        public bool IsSysProdMPG97
        {
            get { return isSysProd_MPG97; }
            set
            {
                isSysProd_MPG97 = value;
                OnPropertyChanged("IsSysProdMPG97");
            }
        }

        /// <summary>
        /// Slot 98 group.
        /// </summary>
        public string SysProdCode98
        {
            get { return sysProd_Code98; }
            set { sysProd_Code98 = value; OnPropertyChanged("SysProdCode98"); }
        }

        public string SysProdDescription98
        {
            get { return sysProd_Description98; }
            set { sysProd_Description98 = value; OnPropertyChanged("SysProdDescription98"); }
        }

        public string SysProdSName98
        {
            get { return sysProd_Sname98; }
            set { sysProd_Sname98 = value; OnPropertyChanged("SysProdSName98"); }
        }
        public bool IsSysProdMPG98
        {
            get { return isSysProd_MPG98; }
            set
            {
                isSysProd_MPG98 = value;
                OnPropertyChanged("IsSysProdMPG98");
            }
        }


        /// <summary>
        /// Slot 99 code. The slot number grows to three digits at the next group, and names and
        /// literals simply carry the longer suffix.
        /// </summary>
        public string SysProdCode99
        {
            get { return sysProd_Code99; }
            set { sysProd_Code99 = value; OnPropertyChanged("SysProdCode99"); }
        }

        public string SysProdDescription99
        {
            get { return sysProd_Description99; }
            set { sysProd_Description99 = value; OnPropertyChanged("SysProdDescription99"); }
        }

        public string SysProdSName99
        {
            get { return sysProd_Sname99; }
            set { sysProd_Sname99 = value; OnPropertyChanged("SysProdSName99"); }
        }
        public bool IsSysProdMPG99
        {
            get { return isSysProd_MPG99; }
            set
            {
                isSysProd_MPG99 = value;
                OnPropertyChanged("IsSysProdMPG99");
            }
        }


        /// <summary>
        /// Slot 100 group. Fields such as sysProd_Code100 and literals such as "SysProdCode100"
        /// follow the same naming pattern as the two-digit slots.
        /// </summary>
        public string SysProdCode100
        {
            get { return sysProd_Code100; }
            set { sysProd_Code100 = value; OnPropertyChanged("SysProdCode100"); }
        }

        public string SysProdDescription100
        {
            get { return sysProd_Description100; }
            set { sysProd_Description100 = value; OnPropertyChanged("SysProdDescription100"); }
        }

        public string SysProdSName100
        {
            get { return sysProd_Sname100; }
            set { sysProd_Sname100 = value; OnPropertyChanged("SysProdSName100"); }
        }
        public bool IsSysProdMPG100
        {
            get { return isSysProd_MPG100; }
            set
            {
                isSysProd_MPG100 = value;
                OnPropertyChanged("IsSysProdMPG100");
            }
        }

        /// <summary>
        /// Slot 101 code.
        /// </summary>
        public string SysProdCode101
        {
            get { return sysProd_Code101; }
            set { sysProd_Code101 = value; OnPropertyChanged("SysProdCode101"); }
        }

        public string SysProdDescription101
        {
            get { return sysProd_Description101; }
            set { sysProd_Description101 = value; OnPropertyChanged("SysProdDescription101"); }
        }

        public string SysProdSName101
        {
            get { return sysProd_Sname101; }
            set { sysProd_Sname101 = value; OnPropertyChanged("SysProdSName101"); }
        }
        public bool IsSysProdMPG101
        {
            get { return isSysProd_MPG101; }
            set
            {
                isSysProd_MPG101 = value;
                OnPropertyChanged("IsSysProdMPG101");
            }
        }

        /// <summary>
        /// Slot 102 group.
        /// </summary>
        public string SysProdCode102
        {
            get { return sysProd_Code102; }
            set { sysProd_Code102 = value; OnPropertyChanged("SysProdCode102"); }
        }

        public string SysProdDescription102
        {
            get { return sysProd_Description102; }
            set { sysProd_Description102 = value; OnPropertyChanged("SysProdDescription102"); }
        }

        public string SysProdSName102
        {
            get { return sysProd_Sname102; }
            set { sysProd_Sname102 = value; OnPropertyChanged("SysProdSName102"); }
        }
        public bool IsSysProdMPG102
        {
            get { return isSysProd_MPG102; }
            set
            {
                isSysProd_MPG102 = value;
                OnPropertyChanged("IsSysProdMPG102");
            }
        }


        /// <summary>
        /// Slot 103 code.
        /// </summary>
        public string SysProdCode103
        {
            get { return sysProd_Code103; }
            set { sysProd_Code103 = value; OnPropertyChanged("SysProdCode103"); }
        }

        public string SysProdDescription103
        {
            get { return sysProd_Description103; }
            set { sysProd_Description103 = value; OnPropertyChanged("SysProdDescription103"); }
        }

        public string SysProdSName103
        {
            get { return sysProd_Sname103; }
            set { sysProd_Sname103 = value; OnPropertyChanged("SysProdSName103"); }
        }
        public bool IsSysProdMPG103
        {
            get { return isSysProd_MPG103; }
            set
            {
                isSysProd_MPG103 = value;
                OnPropertyChanged("IsSysProdMPG103");
            }
        }


        /// <summary>
        /// Slot 104 group.
        /// </summary>
        public string SysProdCode104
        {
            get { return sysProd_Code104; }
            set { sysProd_Code104 = value; OnPropertyChanged("SysProdCode104"); }
        }

        public string SysProdDescription104
        {
            get { return sysProd_Description104; }
            set { sysProd_Description104 = value; OnPropertyChanged("SysProdDescription104"); }
        }

        public string SysProdSName104
        {
            get { return sysProd_Sname104; }
            set { sysProd_Sname104 = value; OnPropertyChanged("SysProdSName104"); }
        }
        public bool IsSysProdMPG104
        {
            get { return isSysProd_MPG104; }
            set
            {
                isSysProd_MPG104 = value;
                OnPropertyChanged("IsSysProdMPG104");
            }
        }

        /// <summary>
        /// Slot 105 code.
        /// </summary>
        public string SysProdCode105
        {
            get { return sysProd_Code105; }
            set { sysProd_Code105 = value; OnPropertyChanged("SysProdCode105"); }
        }

        public string SysProdDescription105
        {
            get { return sysProd_Description105; }
            set { sysProd_Description105 = value; OnPropertyChanged("SysProdDescription105"); }
        }

        public string SysProdSName105
        {
            get { return sysProd_Sname105; }
            set { sysProd_Sname105 = value; OnPropertyChanged("SysProdSName105"); }
        }
        public bool IsSysProdMPG105
        {
            get { return isSysProd_MPG105; }
            set
            {
                isSysProd_MPG105 = value;
                OnPropertyChanged("IsSysProdMPG105");
            }
        }

        /// <summary>
        /// Slot 106 group.
        /// </summary>
        public string SysProdCode106
        {
            get { return sysProd_Code106; }
            set { sysProd_Code106 = value; OnPropertyChanged("SysProdCode106"); }
        }

        public string SysProdDescription106
        {
            get { return sysProd_Description106; }
            set { sysProd_Description106 = value; OnPropertyChanged("SysProdDescription106"); }
        }

        public string SysProdSName106
        {
            get { return sysProd_Sname106; }
            set { sysProd_Sname106 = value; OnPropertyChanged("SysProdSName106"); }
        }
        public bool IsSysProdMPG106
        {
            get { return isSysProd_MPG106; }
            set
            {
                isSysProd_MPG106 = value;
                OnPropertyChanged("IsSysProdMPG106");
            }
        }


        /// <summary>
        /// Slot 107, the highest slot number in this block. Its four properties follow the same
        /// store-then-notify pattern as slot 67.
        /// </summary>
        public string SysProdCode107
        {
            get { return sysProd_Code107; }
            set { sysProd_Code107 = value; OnPropertyChanged("SysProdCode107"); }
        }

        public string SysProdDescription107
        {
            get { return sysProd_Description107; }
            set { sysProd_Description107 = value; OnPropertyChanged("SysProdDescription107"); }
        }

        public string SysProdSName107
        {
            get { return sysProd_Sname107; }
            set { sysProd_Sname107 = value; OnPropertyChanged("SysProdSName107"); }
        }
        /// <summary>
        /// Slot 107 flag. Like every flag here, it stores the bool first and then calls
        /// OnPropertyChanged("IsSysProdMPG107").
        /// </summary>
        public bool IsSysProdMPG107
        {
            get { return isSysProd_MPG107; }
            set
            {
                isSysProd_MPG107 = value;
                OnPropertyChanged("IsSysProdMPG107");
            }
        }



    }
}
