/*
 * Stores the editable values of one pricing screen for WPF data binding: zone identifiers and
 * name, a member list, a search type, 150 numbered product-name strings, 150 numbered price
 * strings, a reprice flag and three UI flags for save, status and edit-price visibility. Every
 * setter stores its value and then calls OnPropertyChanged. Besides raising PropertyChanged, that
 * method marks the screen as unsaved and turns ISSaveEnable on when a data property changes
 * outside the initializing phase. The price setters first strip every character that is neither a
 * Unicode number nor a dot, so listeners only ever see filtered text. The dirty state lives in two
 * static fields of PricingDetailsViewModel, so every instance of this model shares it, and none of
 * it happens until something subscribes to PropertyChanged.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System;
using System.Data.SqlClient;
using System.Windows;
using System.Windows.Media;
using PhoenixSQL.ViewModel;
using Point = System.Drawing.Point;


namespace PhoenixSQL.Model
{
    /// <summary>
    /// Change notification here also does dirty tracking. Any assignment to a data property, even
    /// one that stores the same value again, can clear the static saved flag in
    /// PricingDetailsViewModel and set ISSaveEnable to true, as laid out in OnPropertyChanged.
    /// </summary>
    class PricingDetailsModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing field for ListPriceZoneID. It starts as null and is written only through the
        /// property, so each change is announced.
        /// </summary>
        private string listPriceZoneID;
        /// <summary>
        /// This is one of the three names OnPropertyChanged leaves out of dirty tracking. The
        /// exclusion matters: OnPropertyChanged itself assigns ISSaveEnable = true, and that
        /// assignment calls OnPropertyChanged("ISSaveEnable") again. If this name were not
        /// excluded, the cycle would repeat until the stack overflowed.
        /// </summary>
        public bool ISSaveEnable
        {
            get { return isSaveEnable; }
            set
            {
                // There is no comparison with the old value, so assigning true while it is already
                // true still raises a notification. This happens on every data edit.
                isSaveEnable = value;
                this.OnPropertyChanged("ISSaveEnable");
            }
        }

        /// <summary>
        /// Excluded from dirty tracking, so toggling it never marks the screen unsaved. Its
        /// notification still passes through the else branch of OnPropertyChanged, though. If the
        /// initializing flag is set at that moment, this change is the one that clears it.
        /// </summary>
        public bool ISStatus
        {
            get { return isStatus; }
            set
            {
                isStatus = value;
                // Because the name is excluded, a change raised while the initializing flag is
                // false leaves isPriceZoneConfigDetailsSaved and ISSaveEnable untouched.
                this.OnPropertyChanged("ISStatus");
            }
        }
        /// <summary>
        /// The third excluded name. Showing or hiding the edit-price control counts as UI state,
        /// not as an edit, so it never turns ISSaveEnable on.
        /// </summary>
        public bool ISEditPriceVisibile
        {
            get { return iSEditPriceVisibile; }
            set
            {
                iSEditPriceVisibile = value;
                this.OnPropertyChanged("ISEditPriceVisibile");
            }
        }
        /// <summary>
        /// A data property: once PropertyChanged has a subscriber and the initializing flag is
        /// clear, setting it marks the screen unsaved and enables saving.
        /// </summary>
        public string ListPriceZoneID
        {
            get
            {
                return listPriceZoneID;
            }
            set
            {
                // Any string is stored as given, including null or empty; no trimming or
                // validation happens here.
                listPriceZoneID = value;
                this.OnPropertyChanged("ListPriceZoneID");
            }
        }

        /// <summary>
        /// Backing field for ListPriceZoneName. It is null until first assigned.
        /// </summary>
        private string listPriceZoneName;

        /// <summary>
        /// Stored unfiltered. Each assignment counts as an edit for dirty tracking, even if the
        /// name is unchanged.
        /// </summary>
        public string ListPriceZoneName
        {
            get
            {
                return listPriceZoneName;
            }
            set
            {
                listPriceZoneName = value;
                this.OnPropertyChanged("ListPriceZoneName");
            }
        }

        /// <summary>
        /// Backing field for ListMembers. It holds a single string, and nothing in this class
        /// splits or parses it.
        /// </summary>
        private string listMembers;

        /// <summary>
        /// Treated like every other data property: an assignment, including one that repeats the
        /// current text, can clear the saved flag.
        /// </summary>
        public string ListMembers
        {
            get
            {
                return listMembers;
            }
            set
            {
                listMembers = value;
                this.OnPropertyChanged("ListMembers");
            }
        }

        /// <summary>
        /// Backing field for ZoneID. It is kept separately from listPriceZoneID, and nothing in
        /// this class keeps the two in step.
        /// </summary>
        private string zoneID;

        /// <summary>
        /// Setting ZoneID marks the screen unsaved exactly as ListPriceZoneID does;
        /// OnPropertyChanged draws no distinction between identifier and display properties.
        /// </summary>
        public string ZoneID
        {
            get
            {
                return zoneID;
            }
            set
            {
                zoneID = value;
                this.OnPropertyChanged("ZoneID");
            }
        }

        /// <summary>
        /// Backing field for SearchType. Its content is opaque to this class.
        /// </summary>
        private string searchType;

        /// <summary>
        /// SearchType is not among the three excluded names, so changing it also clears
        /// isPriceZoneConfigDetailsSaved and enables saving, just like editing a price.
        /// </summary>
        public string SearchType
        {
            get
            {
                return searchType;
            }
            set
            {
                searchType = value;
                this.OnPropertyChanged("SearchType");
            }
        }

        #region ProductName

        /// <summary>
        /// Backing field for ProductName1. Like every product-name field, it holds raw text with no
        /// filtering.
        /// </summary>
        private string productName1;

        /// <summary>
        /// First of 150 numbered product-name slots (ProductName1 to ProductName150). Unlike the
        /// Price setters, these store text unfiltered, so null, blank or any character is accepted.
        /// </summary>
        public string ProductName1
        {
            get
            {
                return productName1;

            }
            set
            {
                // Storing comes before notifying, so a handler reading ProductName1 during
                // PropertyChanged already sees the new text.
                productName1 = value;
                // Goes through OnPropertyChanged with "ProductName1"; a mistyped name string would
                // still mark the screen unsaved but would leave the binding stale.
                this.OnPropertyChanged("ProductName1");

            }
        }


        private string productName2;

        /// <summary>
        /// A null value is allowed here because no loop runs over it; only the Price setters need a
        /// non-null string.
        /// </summary>
        public string ProductName2
        {
            get
            {
                return productName2;

            }
            set
            {
                // Assigning the same name twice raises PropertyChanged twice and clears the saved
                // flag both times, because nothing compares old and new values.
                productName2 = value;
                this.OnPropertyChanged("ProductName2");

            }
        }


        private string productName3;

        public string ProductName3
        {
            get
            {
                return productName3;

            }
            set
            {
                productName3 = value;
                // The product-name setters do no length checks, so a very long name is kept in
                // full.
                this.OnPropertyChanged("ProductName3");

            }
        }


        private string productName4;

        public string ProductName4
        {
            get
            {
                return productName4;

            }
            set
            {
                productName4 = value;
                this.OnPropertyChanged("ProductName4");

            }
        }


        private string productName5;

        public string ProductName5
        {
            get
            {
                return productName5;

            }
            set
            {
                productName5 = value;
                this.OnPropertyChanged("ProductName5");

            }
        }

        private string productName6;

        public string ProductName6
        {
            get
            {
                return productName6;

            }
            set
            {
                productName6 = value;
                this.OnPropertyChanged("ProductName6");

            }
        }


        private string productName7;

        public string ProductName7
        {
            get
            {
                return productName7;

            }
            set
            {
                productName7 = value;
                this.OnPropertyChanged("ProductName7");

            }
        }


        private string productName8;

        public string ProductName8
        {
            get
            {
                return productName8;

            }
            set
            {
                productName8 = value;
                this.OnPropertyChanged("ProductName8");

            }
        }

        private string productName9;

        public string ProductName9
        {
            get
            {
                return productName9;

            }
            set
            {
                productName9 = value;
                this.OnPropertyChanged("ProductName9");

            }
        }


        private string productName10;

        public string ProductName10
        {
            get
            {
                return productName10;

            }
            set
            {
                productName10 = value;
                this.OnPropertyChanged("ProductName10");

            }
        }


        private string productName11;

        public string ProductName11
        {
            get
            {
                return productName11;

            }
            set
            {
                productName11 = value;
                this.OnPropertyChanged("ProductName11");

            }
        }

        private string productName12;

        public string ProductName12
        {
            get
            {
                return productName12;

            }
            set
            {
                productName12 = value;
                this.OnPropertyChanged("ProductName12");

            }
        }


        private string productName13;

        public string ProductName13
        {
            get
            {
                return productName13;

            }
            set
            {
                productName13 = value;
                this.OnPropertyChanged("ProductName13");

            }
        }


        private string productName14;

        public string ProductName14
        {
            get
            {
                return productName14;

            }
            set
            {
                productName14 = value;
                this.OnPropertyChanged("ProductName14");

            }
        }


        private string productName15;

        public string ProductName15
        {
            get
            {
                return productName15;

            }
            set
            {
                productName15 = value;
                this.OnPropertyChanged("ProductName15");

            }
        }


        private string productName16;

        public string ProductName16
        {
            get
            {
                return productName16;

            }
            set
            {
                productName16 = value;
                this.OnPropertyChanged("ProductName16");

            }
        }


        private string productName17;

        public string ProductName17
        {
            get
            {
                return productName17;

            }
            set
            {
                productName17 = value;
                this.OnPropertyChanged("ProductName17");

            }
        }


        private string productName18;

        public string ProductName18
        {
            get
            {
                return productName18;

            }
            set
            {
                productName18 = value;
                this.OnPropertyChanged("ProductName18");

            }
        }


        private string productName19;

        public string ProductName19
        {
            get
            {
                return productName19;

            }
            set
            {
                productName19 = value;
                this.OnPropertyChanged("ProductName19");

            }
        }


        private string productName20;

        public string ProductName20
        {
            get
            {
                return productName20;

            }
            set
            {
                productName20 = value;
                this.OnPropertyChanged("ProductName20");

            }
        }


        private string productName21;

        public string ProductName21
        {
            get
            {
                return productName21;

            }
            set
            {
                productName21 = value;
                this.OnPropertyChanged("ProductName21");

            }
        }


        private string productName22;

        public string ProductName22
        {
            get
            {
                return productName22;

            }
            set
            {
                productName22 = value;
                this.OnPropertyChanged("ProductName22");

            }
        }


        private string productName23;

        public string ProductName23
        {
            get
            {
                return productName23;

            }
            set
            {
                productName23 = value;
                this.OnPropertyChanged("ProductName23");

            }
        }


        private string productName24;

        public string ProductName24
        {
            get
            {
                return productName24;

            }
            set
            {
                productName24 = value;
                this.OnPropertyChanged("ProductName24");

            }
        }


        private string productName25;

        public string ProductName25
        {
            get
            {
                return productName25;

            }
            set
            {
                productName25 = value;
                this.OnPropertyChanged("ProductName25");

            }
        }


        private string productName26;

        public string ProductName26
        {
            get
            {
                return productName26;

            }
            set
            {
                productName26 = value;
                this.OnPropertyChanged("ProductName26");

            }
        }


        private string productName27;

        public string ProductName27
        {
            get
            {
                return productName27;

            }
            set
            {
                productName27 = value;
                this.OnPropertyChanged("ProductName27");

            }
        }


        private string productName28;

        public string ProductName28
        {
            get
            {
                return productName28;

            }
            set
            {
                productName28 = value;
                this.OnPropertyChanged("ProductName28");

            }
        }


        private string productName29;

        public string ProductName29
        {
            get
            {
                return productName29;

            }
            set
            {
                productName29 = value;
                this.OnPropertyChanged("ProductName29");

            }
        }


        private string productName30;

        public string ProductName30
        {
            get
            {
                return productName30;

            }
            set
            {
                productName30 = value;
                this.OnPropertyChanged("ProductName30");

            }
        }

        private string productName31;

        public string ProductName31
        {
            get
            {
                return productName31;

            }
            set
            {
                productName31 = value;
                this.OnPropertyChanged("ProductName31");

            }
        }


        private string productName32;

        public string ProductName32
        {
            get
            {
                return productName32;

            }
            set
            {
                productName32 = value;
                this.OnPropertyChanged("ProductName32");

            }
        }


        private string productName33;

        public string ProductName33
        {
            get
            {
                return productName33;

            }
            set
            {
                productName33 = value;
                this.OnPropertyChanged("ProductName33");

            }
        }


        private string productName34;

        public string ProductName34
        {
            get
            {
                return productName34;

            }
            set
            {
                productName34 = value;
                this.OnPropertyChanged("ProductName34");

            }
        }


        private string productName35;

        public string ProductName35
        {
            get
            {
                return productName35;

            }
            set
            {
                productName35 = value;
                this.OnPropertyChanged("ProductName35");

            }
        }


        private string productName36;

        public string ProductName36
        {
            get
            {
                return productName36;

            }
            set
            {
                productName36 = value;
                this.OnPropertyChanged("ProductName36");

            }
        }


        private string productName37;

        public string ProductName37
        {
            get
            {
                return productName37;

            }
            set
            {
                productName37 = value;
                this.OnPropertyChanged("ProductName37");

            }
        }


        private string productName38;

        public string ProductName38
        {
            get
            {
                return productName38;

            }
            set
            {
                productName38 = value;
                this.OnPropertyChanged("ProductName38");

            }
        }


        private string productName39;

        public string ProductName39
        {
            get
            {
                return productName39;

            }
            set
            {
                productName39 = value;
                this.OnPropertyChanged("ProductName39");

            }
        }


        private string productName40;

        public string ProductName40
        {
            get
            {
                return productName40;

            }
            set
            {
                productName40 = value;
                this.OnPropertyChanged("ProductName40");

            }
        }


        private string productName41;

        public string ProductName41
        {
            get
            {
                return productName41;

            }
            set
            {
                productName41 = value;
                this.OnPropertyChanged("ProductName41");

            }
        }


        private string productName42;

        public string ProductName42
        {
            get
            {
                return productName42;

            }
            set
            {
                productName42 = value;
                this.OnPropertyChanged("ProductName42");

            }
        }

        private string productName43;

        public string ProductName43
        {
            get
            {
                return productName43;

            }
            set
            {
                productName43 = value;
                this.OnPropertyChanged("ProductName43");

            }
        }


        private string productName44;

        public string ProductName44
        {
            get
            {
                return productName44;

            }
            set
            {
                productName44 = value;
                this.OnPropertyChanged("ProductName44");

            }
        }


        private string productName45;

        public string ProductName45
        {
            get
            {
                return productName45;

            }
            set
            {
                productName45 = value;
                this.OnPropertyChanged("ProductName45");

            }
        }

        private string productName46;

        public string ProductName46
        {
            get
            {
                return productName46;

            }
            set
            {
                productName46 = value;
                this.OnPropertyChanged("ProductName46");

            }
        }


        private string productName47;

        public string ProductName47
        {
            get
            {
                return productName47;

            }
            set
            {
                productName47 = value;
                this.OnPropertyChanged("ProductName47");

            }
        }


        private string productName48;

        public string ProductName48
        {
            get
            {
                return productName48;

            }
            set
            {
                productName48 = value;
                this.OnPropertyChanged("ProductName48");

            }
        }


        private string productName49;

        public string ProductName49
        {
            get
            {
                return productName49;

            }
            set
            {
                productName49 = value;
                this.OnPropertyChanged("ProductName49");

            }
        }


        private string productName50;

        public string ProductName50
        {
            get
            {
                return productName50;

            }
            set
            {
                productName50 = value;
                // The literal passed here must match the property name exactly for WPF to refresh
                // the bound control.
                this.OnPropertyChanged("ProductName50");

            }
        }

        private string productName51;

        public string ProductName51
        {
            get
            {
                return productName51;

            }
            set
            {
                productName51 = value;
                this.OnPropertyChanged("ProductName51");

            }
        }


        private string productName52;

        public string ProductName52
        {
            get
            {
                return productName52;

            }
            set
            {
                productName52 = value;
                this.OnPropertyChanged("ProductName52");

            }
        }


        private string productName53;

        public string ProductName53
        {
            get
            {
                return productName53;

            }
            set
            {
                productName53 = value;
                this.OnPropertyChanged("ProductName53");

            }
        }


        private string productName54;

        public string ProductName54
        {
            get
            {
                return productName54;

            }
            set
            {
                productName54 = value;
                this.OnPropertyChanged("ProductName54");

            }
        }


        private string productName55;

        public string ProductName55
        {
            get
            {
                return productName55;

            }
            set
            {
                productName55 = value;
                this.OnPropertyChanged("ProductName55");

            }
        }


        private string productName56;

        public string ProductName56
        {
            get
            {
                return productName56;

            }
            set
            {
                productName56 = value;
                this.OnPropertyChanged("ProductName56");

            }
        }


        private string productName57;

        public string ProductName57
        {
            get
            {
                return productName57;

            }
            set
            {
                productName57 = value;
                this.OnPropertyChanged("ProductName57");

            }
        }


        private string productName58;

        public string ProductName58
        {
            get
            {
                return productName58;

            }
            set
            {
                productName58 = value;
                this.OnPropertyChanged("ProductName58");

            }
        }


        private string productName59;

        public string ProductName59
        {
            get
            {
                return productName59;

            }
            set
            {
                productName59 = value;
                this.OnPropertyChanged("ProductName59");

            }
        }


        private string productName60;

        public string ProductName60
        {
            get
            {
                return productName60;

            }
            set
            {
                productName60 = value;
                this.OnPropertyChanged("ProductName60");

            }
        }

        private string productName61;

        public string ProductName61
        {
            get
            {
                return productName61;

            }
            set
            {
                productName61 = value;
                this.OnPropertyChanged("ProductName61");

            }
        }


        private string productName62;

        public string ProductName62
        {
            get
            {
                return productName62;

            }
            set
            {
                productName62 = value;
                this.OnPropertyChanged("ProductName62");

            }
        }


        private string productName63;

        public string ProductName63
        {
            get
            {
                return productName63;

            }
            set
            {
                productName63 = value;
                this.OnPropertyChanged("ProductName63");

            }
        }


        private string productName64;

        public string ProductName64
        {
            get
            {
                return productName64;

            }
            set
            {
                productName64 = value;
                this.OnPropertyChanged("ProductName64");

            }
        }


        private string productName65;

        public string ProductName65
        {
            get
            {
                return productName65;

            }
            set
            {
                productName65 = value;
                this.OnPropertyChanged("ProductName65");

            }
        }

        private string productName66;

        public string ProductName66
        {
            get
            {
                return productName66;

            }
            set
            {
                productName66 = value;
                this.OnPropertyChanged("ProductName66");

            }
        }


        private string productName67;

        public string ProductName67
        {
            get
            {
                return productName67;

            }
            set
            {
                productName67 = value;
                this.OnPropertyChanged("ProductName67");

            }
        }


        private string productName68;

        public string ProductName68
        {
            get
            {
                return productName68;

            }
            set
            {
                productName68 = value;
                this.OnPropertyChanged("ProductName68");

            }
        }


        private string productName69;

        public string ProductName69
        {
            get
            {
                return productName69;

            }
            set
            {
                productName69 = value;
                this.OnPropertyChanged("ProductName69");

            }
        }


        private string productName70;

        public string ProductName70
        {
            get
            {
                return productName70;

            }
            set
            {
                productName70 = value;
                this.OnPropertyChanged("ProductName70");

            }
        }


        private string productName71;

        public string ProductName71
        {
            get
            {
                return productName71;

            }
            set
            {
                productName71 = value;
                this.OnPropertyChanged("ProductName71");

            }
        }


        private string productName72;

        public string ProductName72
        {
            get
            {
                return productName72;

            }
            set
            {
                productName72 = value;
                this.OnPropertyChanged("ProductName72");

            }
        }


        private string productName73;

        public string ProductName73
        {
            get
            {
                return productName73;

            }
            set
            {
                productName73 = value;
                this.OnPropertyChanged("ProductName73");

            }
        }


        private string productName74;

        public string ProductName74
        {
            get
            {
                return productName74;

            }
            set
            {
                productName74 = value;
                this.OnPropertyChanged("ProductName74");

            }
        }


        private string productName75;

        public string ProductName75
        {
            get
            {
                return productName75;

            }
            set
            {
                productName75 = value;
                this.OnPropertyChanged("ProductName75");

            }
        }


        private string productName76;

        public string ProductName76
        {
            get
            {
                return productName76;

            }
            set
            {
                productName76 = value;
                this.OnPropertyChanged("ProductName76");

            }
        }


        private string productName77;

        public string ProductName77
        {
            get
            {
                return productName77;

            }
            set
            {
                productName77 = value;
                this.OnPropertyChanged("ProductName77");

            }
        }


        private string productName78;

        public string ProductName78
        {
            get
            {
                return productName78;

            }
            set
            {
                productName78 = value;
                this.OnPropertyChanged("ProductName78");

            }
        }


        private string productName79;

        public string ProductName79
        {
            get
            {
                return productName79;

            }
            set
            {
                productName79 = value;
                this.OnPropertyChanged("ProductName79");

            }
        }

        private string productName80;

        public string ProductName80
        {
            get
            {
                return productName80;

            }
            set
            {
                productName80 = value;
                this.OnPropertyChanged("ProductName80");

            }
        }


        private string productName81;

        public string ProductName81
        {
            get
            {
                return productName81;

            }
            set
            {
                productName81 = value;
                this.OnPropertyChanged("ProductName81");

            }
        }


        private string productName82;

        public string ProductName82
        {
            get
            {
                return productName82;

            }
            set
            {
                productName82 = value;
                this.OnPropertyChanged("ProductName82");

            }
        }


        private string productName83;

        public string ProductName83
        {
            get
            {
                return productName83;

            }
            set
            {
                productName83 = value;
                this.OnPropertyChanged("ProductName83");

            }
        }


        private string productName84;

        public string ProductName84
        {
            get
            {
                return productName84;

            }
            set
            {
                productName84 = value;
                this.OnPropertyChanged("ProductName84");

            }
        }


        private string productName85;

        public string ProductName85
        {
            get
            {
                return productName85;

            }
            set
            {
                productName85 = value;
                this.OnPropertyChanged("ProductName85");

            }
        }


        private string productName86;

        public string ProductName86
        {
            get
            {
                return productName86;

            }
            set
            {
                productName86 = value;
                this.OnPropertyChanged("ProductName86");

            }
        }


        private string productName87;

        public string ProductName87
        {
            get
            {
                return productName87;

            }
            set
            {
                productName87 = value;
                this.OnPropertyChanged("ProductName87");

            }
        }


        private string productName88;

        public string ProductName88
        {
            get
            {
                return productName88;

            }
            set
            {
                productName88 = value;
                this.OnPropertyChanged("ProductName88");

            }
        }


        private string productName89;

        public string ProductName89
        {
            get
            {
                return productName89;

            }
            set
            {
                productName89 = value;
                this.OnPropertyChanged("ProductName89");

            }
        }


        private string productName90;

        public string ProductName90
        {
            get
            {
                return productName90;

            }
            set
            {
                productName90 = value;
                this.OnPropertyChanged("ProductName90");

            }
        }


        private string productName91;

        public string ProductName91
        {
            get
            {
                return productName91;

            }
            set
            {
                productName91 = value;
                this.OnPropertyChanged("ProductName91");

            }
        }

        private string productName92;

        public string ProductName92
        {
            get
            {
                return productName92;

            }
            set
            {
                productName92 = value;
                this.OnPropertyChanged("ProductName92");

            }
        }


        private string productName93;

        public string ProductName93
        {
            get
            {
                return productName93;

            }
            set
            {
                productName93 = value;
                this.OnPropertyChanged("ProductName93");

            }
        }


        private string productName94;

        public string ProductName94
        {
            get
            {
                return productName94;

            }
            set
            {
                productName94 = value;
                this.OnPropertyChanged("ProductName94");

            }
        }


        private string productName95;

        public string ProductName95
        {
            get
            {
                return productName95;

            }
            set
            {
                productName95 = value;
                this.OnPropertyChanged("ProductName95");

            }
        }


        private string productName96;

        public string ProductName96
        {
            get
            {
                return productName96;

            }
            set
            {
                productName96 = value;
                this.OnPropertyChanged("ProductName96");

            }
        }


        private string productName97;

        public string ProductName97
        {
            get
            {
                return productName97;

            }
            set
            {
                productName97 = value;
                this.OnPropertyChanged("ProductName97");

            }
        }


        private string productName98;

        public string ProductName98
        {
            get
            {
                return productName98;

            }
            set
            {
                productName98 = value;
                this.OnPropertyChanged("ProductName98");

            }
        }


        private string productName99;

        public string ProductName99
        {
            get
            {
                return productName99;

            }
            set
            {
                productName99 = value;
                this.OnPropertyChanged("ProductName99");

            }
        }


        private string productName100;

        public string ProductName100
        {
            get
            {
                return productName100;

            }
            set
            {
                productName100 = value;
                // During initialization, the first notification from any slot, including this one,
                // is swallowed by the initializing flag; edits after that count as unsaved
                // changes.
                this.OnPropertyChanged("ProductName100");

            }
        }


        private string productName101;

        public string ProductName101
        {
            get
            {
                return productName101;

            }
            set
            {
                productName101 = value;
                this.OnPropertyChanged("ProductName101");

            }
        }

        private string productName102;

        public string ProductName102
        {
            get
            {
                return productName102;

            }
            set
            {
                productName102 = value;
                this.OnPropertyChanged("ProductName102");

            }
        }


        private string productName103;

        public string ProductName103
        {
            get
            {
                return productName103;

            }
            set
            {
                productName103 = value;
                this.OnPropertyChanged("ProductName103");

            }
        }


        private string productName104;

        public string ProductName104
        {
            get
            {
                return productName104;

            }
            set
            {
                productName104 = value;
                this.OnPropertyChanged("ProductName104");

            }
        }


        private string productName105;

        public string ProductName105
        {
            get
            {
                return productName105;

            }
            set
            {
                productName105 = value;
                this.OnPropertyChanged("ProductName105");

            }
        }


        private string productName106;

        public string ProductName106
        {
            get
            {
                return productName106;

            }
            set
            {
                productName106 = value;
                this.OnPropertyChanged("ProductName106");

            }
        }


        private string productName107;

        public string ProductName107
        {
            get
            {
                return productName107;

            }
            set
            {
                productName107 = value;
                this.OnPropertyChanged("ProductName107");

            }
        }


        private string productName108;

        public string ProductName108
        {
            get
            {
                return productName108;

            }
            set
            {
                productName108 = value;
                this.OnPropertyChanged("ProductName108");

            }
        }


        private string productName109;

        public string ProductName109
        {
            get
            {
                return productName109;

            }
            set
            {
                productName109 = value;
                this.OnPropertyChanged("ProductName109");

            }
        }


        private string productName110;

        public string ProductName110
        {
            get
            {
                return productName110;

            }
            set
            {
                productName110 = value;
                this.OnPropertyChanged("ProductName110");

            }
        }


        private string productName111;

        public string ProductName111
        {
            get
            {
                return productName111;

            }
            set
            {
                productName111 = value;
                this.OnPropertyChanged("ProductName111");

            }
        }


        private string productName112;

        public string ProductName112
        {
            get
            {
                return productName112;

            }
            set
            {
                productName112 = value;
                this.OnPropertyChanged("ProductName112");

            }
        }


        private string productName113;

        public string ProductName113
        {
            get
            {
                return productName113;

            }
            set
            {
                productName113 = value;
                this.OnPropertyChanged("ProductName113");

            }
        }


        private string productName114;

        public string ProductName114
        {
            get
            {
                return productName114;

            }
            set
            {
                productName114 = value;
                this.OnPropertyChanged("ProductName114");

            }
        }


        private string productName115;

        public string ProductName115
        {
            get
            {
                return productName115;

            }
            set
            {
                productName115 = value;
                this.OnPropertyChanged("ProductName115");

            }
        }


        private string productName116;

        public string ProductName116
        {
            get
            {
                return productName116;

            }
            set
            {
                productName116 = value;
                this.OnPropertyChanged("ProductName116");

            }
        }


        private string productName117;

        public string ProductName117
        {
            get
            {
                return productName117;

            }
            set
            {
                productName117 = value;
                this.OnPropertyChanged("ProductName117");

            }
        }


        private string productName118;

        public string ProductName118
        {
            get
            {
                return productName118;

            }
            set
            {
                productName118 = value;
                this.OnPropertyChanged("ProductName118");

            }
        }


        private string productName119;

        public string ProductName119
        {
            get
            {
                return productName119;

            }
            set
            {
                productName119 = value;
                this.OnPropertyChanged("ProductName119");

            }
        }


        private string productName120;

        public string ProductName120
        {
            get
            {
                return productName120;

            }
            set
            {
                productName120 = value;
                this.OnPropertyChanged("ProductName120");

            }
        }


        private string productName121;

        public string ProductName121
        {
            get
            {
                return productName121;

            }
            set
            {
                productName121 = value;
                this.OnPropertyChanged("ProductName121");

            }
        }


        private string productName122;

        public string ProductName122
        {
            get
            {
                return productName122;

            }
            set
            {
                productName122 = value;
                this.OnPropertyChanged("ProductName122");

            }
        }


        private string productName123;

        public string ProductName123
        {
            get
            {
                return productName123;

            }
            set
            {
                productName123 = value;
                this.OnPropertyChanged("ProductName123");

            }
        }


        private string productName124;

        public string ProductName124
        {
            get
            {
                return productName124;

            }
            set
            {
                productName124 = value;
                this.OnPropertyChanged("ProductName124");

            }
        }


        private string productName125;

        public string ProductName125
        {
            get
            {
                return productName125;

            }
            set
            {
                productName125 = value;
                this.OnPropertyChanged("ProductName125");

            }
        }


        private string productName126;

        public string ProductName126
        {
            get
            {
                return productName126;

            }
            set
            {
                productName126 = value;
                this.OnPropertyChanged("ProductName126");

            }
        }


        private string productName127;

        public string ProductName127
        {
            get
            {
                return productName127;

            }
            set
            {
                productName127 = value;
                this.OnPropertyChanged("ProductName127");

            }
        }


        private string productName128;

        public string ProductName128
        {
            get
            {
                return productName128;

            }
            set
            {
                productName128 = value;
                this.OnPropertyChanged("ProductName128");

            }
        }


        private string productName129;

        public string ProductName129
        {
            get
            {
                return productName129;

            }
            set
            {
                productName129 = value;
                this.OnPropertyChanged("ProductName129");

            }
        }

        private string productName130;

        public string ProductName130
        {
            get
            {
                return productName130;

            }
            set
            {
                productName130 = value;
                this.OnPropertyChanged("ProductName130");

            }
        }


        private string productName131;

        public string ProductName131
        {
            get
            {
                return productName131;

            }
            set
            {
                productName131 = value;
                this.OnPropertyChanged("ProductName131");

            }
        }


        private string productName132;

        public string ProductName132
        {
            get
            {
                return productName132;

            }
            set
            {
                productName132 = value;
                this.OnPropertyChanged("ProductName132");

            }
        }


        private string productName133;

        public string ProductName133
        {
            get
            {
                return productName133;

            }
            set
            {
                productName133 = value;
                this.OnPropertyChanged("ProductName133");

            }
        }


        private string productName134;

        public string ProductName134
        {
            get
            {
                return productName134;

            }
            set
            {
                productName134 = value;
                this.OnPropertyChanged("ProductName134");

            }
        }


        private string productName135;

        public string ProductName135
        {
            get
            {
                return productName135;

            }
            set
            {
                productName135 = value;
                this.OnPropertyChanged("ProductName135");

            }
        }


        private string productName136;

        public string ProductName136
        {
            get
            {
                return productName136;

            }
            set
            {
                productName136 = value;
                this.OnPropertyChanged("ProductName136");

            }
        }


        private string productName137;

        public string ProductName137
        {
            get
            {
                return productName137;

            }
            set
            {
                productName137 = value;
                this.OnPropertyChanged("ProductName137");

            }
        }


        private string productName138;

        public string ProductName138
        {
            get
            {
                return productName138;

            }
            set
            {
                productName138 = value;
                this.OnPropertyChanged("ProductName138");

            }
        }


        private string productName139;

        public string ProductName139
        {
            get
            {
                return productName139;

            }
            set
            {
                productName139 = value;
                this.OnPropertyChanged("ProductName139");

            }
        }

        private string productName140;

        public string ProductName140
        {
            get
            {
                return productName140;

            }
            set
            {
                productName140 = value;
                this.OnPropertyChanged("ProductName140");

            }
        }


        private string productName141;

        public string ProductName141
        {
            get
            {
                return productName141;

            }
            set
            {
                productName141 = value;
                this.OnPropertyChanged("ProductName141");

            }
        }


        private string productName142;

        public string ProductName142
        {
            get
            {
                return productName142;

            }
            set
            {
                productName142 = value;
                this.OnPropertyChanged("ProductName142");

            }
        }


        private string productName143;

        public string ProductName143
        {
            get
            {
                return productName143;

            }
            set
            {
                productName143 = value;
                this.OnPropertyChanged("ProductName143");

            }
        }


        private string productName144;

        public string ProductName144
        {
            get
            {
                return productName144;

            }
            set
            {
                productName144 = value;
                this.OnPropertyChanged("ProductName144");

            }
        }


        private string productName145;

        public string ProductName145
        {
            get
            {
                return productName145;

            }
            set
            {
                productName145 = value;
                this.OnPropertyChanged("ProductName145");

            }
        }


        private string productName146;

        public string ProductName146
        {
            get
            {
                return productName146;

            }
            set
            {
                productName146 = value;
                this.OnPropertyChanged("ProductName146");

            }
        }


        private string productName147;

        public string ProductName147
        {
            get
            {
                return productName147;

            }
            set
            {
                productName147 = value;
                this.OnPropertyChanged("ProductName147");

            }
        }


        private string productName148;

        public string ProductName148
        {
            get
            {
                return productName148;

            }
            set
            {
                productName148 = value;
                this.OnPropertyChanged("ProductName148");

            }
        }


        private string productName149;

        public string ProductName149
        {
            get
            {
                return productName149;

            }
            set
            {
                productName149 = value;
                this.OnPropertyChanged("ProductName149");

            }
        }


        private string productName150;

        /// <summary>
        /// Last of the 150 product-name slots. Price150 is the matching last price slot, and
        /// IsReprice150Products follows both regions.
        /// </summary>
        public string ProductName150
        {
            get
            {
                return productName150;

            }
            set
            {
                productName150 = value;
                this.OnPropertyChanged("ProductName150");

            }
        }

        #endregion
        #region Price

        private string price1;

        /// <summary>
        /// First of 150 numbered price slots. The price is stored as a string, not a number, so no
        /// rounding, range limit or parse failure can occur here. The setter only removes
        /// characters.
        /// </summary>
        public string Price1
        {
            get
            {

                return price1;

            }
            // The value must not be null. foreach over a null string throws a
            // NullReferenceException before price1 is changed or any notification is raised.
            set
            {
                // foreach reads its source string once, so the loop walks the caller's original
                // text even though value is reassigned inside it. For example, "$12.50" visits
                // '$', '1', '2', '.', '5', '0', and only '$' is removed, leaving "12.50".
                foreach (Char c in value)
                {
                    // Char.IsNumber is true for the Unicode categories of decimal digits, letter
                    // numbers and other numbers, not only 0 to 9. The dot is the only non-number
                    // character kept; commas, signs and spaces are all dropped.
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        // Replace removes every copy of the character at once. For example, "a1a"
                        // becomes "1" on the first 'a', and the second 'a' later calls Replace on
                        // "1" and finds nothing.
                        value = value.Replace(c.ToString(), "");
                    }
                }
                // The filtered text is stored even when it is empty, so a value with no numbers
                // and no dots leaves price1 as "".
                price1 = value;
                // Notification follows the store, so bindings and dirty tracking see the cleaned
                // text. Entering "12.50" over an existing "12.50" still marks the screen unsaved.
                this.OnPropertyChanged("Price1");

            }
        }

        private string price2;

        public string Price2
        {
            get
            {
                return price2;

            }
            set
            {
                // Example: "1,299.99" loses its comma and is stored as "1299.99"; grouping
                // separators are removed rather than understood.
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price2 = value;
                this.OnPropertyChanged("Price2");

            }
        }

        private string price3;

        public string Price3
        {
            get
            {
                return price3;

            }
            set
            {
                // The minus sign is not a number, so "-4.75" is stored as "4.75". A negative entry
                // silently becomes positive.
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price3 = value;
                this.OnPropertyChanged("Price3");

            }
        }

        private string price4;

        public string Price4
        {
            get
            {
                return price4;

            }
            set
            {
                // Example: "12 .5" has its space removed and becomes "12.5"; whitespace anywhere
                // in the text is dropped, not just at the ends.
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price4 = value;
                this.OnPropertyChanged("Price4");

            }
        }

        private string price5;

        public string Price5
        {
            get
            {
                return price5;

            }
            set
            {
                // Example: "abc" is stripped letter by letter down to "". The empty string is
                // stored and still counts as an edit for dirty tracking.
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price5 = value;
                this.OnPropertyChanged("Price5");

            }
        }

        private string price6;

        public string Price6
        {
            get
            {
                return price6;

            }
            set
            {
                // An empty string gives the loop nothing to visit, so "" is stored as is.
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price6 = value;
                this.OnPropertyChanged("Price6");

            }
        }

        private string price7;

        public string Price7
        {
            get
            {
                return price7;

            }
            set
            {
                // Dots are never counted or checked, so "1.2.3" passes through unchanged even
                // though it is not a valid number.
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price7 = value;
                this.OnPropertyChanged("Price7");

            }
        }

        private string price8;

        public string Price8
        {
            get
            {
                return price8;

            }
            set
            {
                // Example: "9.99 USD" has the space, 'U', 'S' and 'D' removed in turn and becomes
                // "9.99".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price8 = value;
                this.OnPropertyChanged("Price8");

            }
        }

        private string price9;

        public string Price9
        {
            get
            {
                return price9;

            }
            set
            {
                // A comma used as the decimal separator is lost: "3,5" becomes "35", not "3.5".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price9 = value;
                this.OnPropertyChanged("Price9");

            }
        }

        private string price10;

        public string Price10
        {
            get
            {
                return price10;

            }
            set
            {
                // The plus sign is stripped like any other symbol, so "+7" is stored as "7".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price10 = value;
                this.OnPropertyChanged("Price10");

            }
        }

        private string price11;

        public string Price11
        {
            get
            {
                return price11;

            }
            set
            {

                // Exponent notation falls apart: "1e3" drops the 'e' and becomes "13", not a
                // thousand.
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price11 = value;
                this.OnPropertyChanged("Price11");

            }
        }




        private string price12;

        public string Price12
        {
            get
            {
                return price12;

            }
            set
            {
                // Example: "0.5%" loses the percent sign and is stored as "0.5".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price12 = value;
                this.OnPropertyChanged("Price12");

            }
        }

        private string price13;

        public string Price13
        {
            get
            {
                return price13;

            }
            set
            {

                // A leading currency symbol is removed: "£20" becomes "20".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price13 = value;
                this.OnPropertyChanged("Price13");

            }
        }

        private string price14;

        public string Price14
        {
            get
            {
                return price14;

            }
            set
            {
                // Both parentheses are removed, so the accounting-style "(15.00)" becomes "15.00"
                // with no sign.
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price14 = value;
                this.OnPropertyChanged("Price14");

            }
        }

        private string price15;

        public string Price15
        {
            get
            {
                return price15;

            }
            set
            {

                // Char.IsNumber is true for the vulgar fraction '½', so "½" survives the filter
                // and is stored unchanged.
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price15 = value;
                this.OnPropertyChanged("Price15");

            }
        }

        private string price16;

        public string Price16
        {
            get
            {
                return price16;

            }
            set
            {

                // Superscript digits count as numbers, so "x²" keeps the '²' and is stored as "²".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price16 = value;
                this.OnPropertyChanged("Price16");

            }
        }

        private string price17;

        public string Price17
        {
            get
            {
                return price17;

            }
            set
            {

                // Control characters are removed: "12" followed by a tab becomes "12".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price17 = value;
                this.OnPropertyChanged("Price17");

            }
        }

        private string price18;

        public string Price18
        {
            get
            {
                return price18;

            }
            set
            {
                // Example: "  8.00  " has all four spaces removed by one Replace call and becomes
                // "8.00".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price18 = value;
                this.OnPropertyChanged("Price18");

            }
        }

        private string price19;

        public string Price19
        {
            get
            {
                return price19;

            }
            set
            {

                // A space used as a thousands separator disappears, so "1 000" becomes "1000".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price19 = value;
                this.OnPropertyChanged("Price19");

            }
        }

        private string price20;

        public string Price20
        {
            get
            {
                return price20;

            }
            set
            {

                // Example: "NaN" is visited as 'N', 'a', 'N'. The first 'N' removes both N
                // characters, 'a' empties the string, and the last 'N' finds nothing, so "" is
                // stored.
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price20 = value;
                this.OnPropertyChanged("Price20");

            }
        }

        private string price21;

        public string Price21
        {
            get
            {
                return price21;

            }
            set
            {

                // A leading dot is kept, so ".5" is stored as ".5" with no zero added in front.
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price21 = value;
                this.OnPropertyChanged("Price21");

            }
        }

        private string price22;

        public string Price22
        {
            get
            {
                return price22;

            }
            set
            {
                // A trailing dot is kept as well, so "5." passes through unchanged.
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price22 = value;
                this.OnPropertyChanged("Price22");

            }
        }

        private string price23;

        public string Price23
        {
            get
            {
                return price23;

            }
            set
            {

                // A lone "." passes the filter, because the dot is the one non-number character
                // allowed.
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price23 = value;
                this.OnPropertyChanged("Price23");

            }
        }

        private string price24;

        public string Price24
        {
            get
            {
                return price24;

            }
            set
            {

                // Leading zeros are kept: "0012" is stored as "0012", since nothing converts the
                // text to a number.
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price24 = value;
                this.OnPropertyChanged("Price24");

            }
        }

        private string price25;

        public string Price25
        {
            get
            {
                return price25;

            }
            set
            {

                // Example: "12,34,56" loses both commas and becomes "123456".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price25 = value;
                this.OnPropertyChanged("Price25");

            }
        }

        private string price26;

        public string Price26
        {
            get
            {
                return price26;

            }
            set
            {

                // An apostrophe used as a digit separator is removed, so "1'000" becomes "1000".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price26 = value;
                this.OnPropertyChanged("Price26");

            }
        }

        private string price27;

        public string Price27
        {
            get
            {
                return price27;

            }
            set
            {

                // The slash is not kept: "4/5" becomes "45". Only precomposed fraction characters
                // such as '½' survive.
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price27 = value;
                this.OnPropertyChanged("Price27");

            }
        }

        private string price28;

        public string Price28
        {
            get
            {
                return price28;

            }
            set
            {

                // A range such as "10-20" collapses to "1020" because the hyphen is removed.
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price28 = value;
                this.OnPropertyChanged("Price28");

            }
        }

        private string price29;

        public string Price29
        {
            get
            {
                return price29;

            }
            set
            {

                // A leading letter is removed: "x2" becomes "2".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price29 = value;
                this.OnPropertyChanged("Price29");

            }
        }

        private string price30;

        public string Price30
        {
            get
            {
                return price30;

            }
            set
            {

                // Example: "€ 3,49" loses the euro sign, the space and the comma, giving "349".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price30 = value;
                this.OnPropertyChanged("Price30");

            }
        }

        private string price31;

        public string Price31
        {
            get
            {
                return price31;

            }
            set
            {


                // The cent sign is a symbol, so "99¢" becomes "99". The stored text does not
                // record that the amount was in cents.
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price31 = value;
                this.OnPropertyChanged("Price31");

            }
        }

        private string price32;

        public string Price32
        {
            get
            {
                return price32;

            }
            set
            {
                // Example: "1.0E-2" loses 'E' and '-' and becomes "1.02".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price32 = value;
                this.OnPropertyChanged("Price32");

            }
        }

        private string price33;

        public string Price33
        {
            get
            {
                return price33;

            }
            set
            {

                // Hex input is mangled: "0x1F" drops 'x' and 'F', leaving "01".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price33 = value;
                this.OnPropertyChanged("Price33");

            }
        }

        private string price34;

        public string Price34
        {
            get
            {
                return price34;

            }
            set
            {
                // Example: "#5" becomes "5" once the hash is removed.
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price34 = value;
                this.OnPropertyChanged("Price34");

            }
        }

        private string price35;

        public string Price35
        {
            get
            {
                return price35;

            }
            set
            {

                // A trailing asterisk is removed, so "5.00*" is stored as "5.00".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price35 = value;
                this.OnPropertyChanged("Price35");

            }
        }

        private string price36;

        public string Price36
        {
            get
            {
                return price36;

            }
            set
            {
                // An underscore separator is removed, so "7_5" becomes "75".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price36 = value;
                this.OnPropertyChanged("Price36");

            }
        }

        private string price37;

        public string Price37
        {
            get
            {
                return price37;

            }
            set
            {

                // A trailing newline is dropped, so "1.5" followed by a line feed is stored as
                // "1.5".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price37 = value;
                this.OnPropertyChanged("Price37");

            }
        }

        private string price38;

        public string Price38
        {
            get
            {
                return price38;

            }
            set
            {

                // Example: "aaa1" visits 'a' three times. The first visit removes all three, and
                // the next two calls to Replace change nothing, so "1" is stored.
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price38 = value;
                this.OnPropertyChanged("Price38");

            }
        }

        private string price39;

        public string Price39
        {
            get
            {
                return price39;

            }
            set
            {

                // A mixed separator like "1,5.0" keeps only the dot, giving "15.0".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price39 = value;
                this.OnPropertyChanged("Price39");

            }
        }

        private string price40;

        public string Price40
        {
            get
            {
                return price40;

            }
            set
            {

                // Example: "12.5.0" keeps both dots; the setter does not enforce a single decimal
                // point.
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price40 = value;
                this.OnPropertyChanged("Price40");

            }
        }

        private string price41;

        public string Price41
        {
            get
            {
                return price41;

            }
            set
            {

                // A dot from an abbreviation survives: "Rs.100" loses 'R' and 's' and becomes
                // ".100".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price41 = value;
                this.OnPropertyChanged("Price41");

            }
        }

        private string price42;

        public string Price42
        {
            get
            {
                return price42;

            }
            set
            {

                // Example: "No. 3" loses 'N', 'o' and the space but keeps the dot, leaving ".3".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price42 = value;
                this.OnPropertyChanged("Price42");

            }
        }

        private string price43;

        public string Price43
        {
            get
            {
                return price43;

            }
            set
            {

                // Surrounding words are removed and the digits are joined: "3 pcs @ 2.00" becomes
                // "32.00".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price43 = value;
                this.OnPropertyChanged("Price43");

            }
        }

        private string price44;

        public string Price44
        {
            get
            {
                return price44;

            }
            set
            {

                // Decimal digits from other scripts pass Char.IsNumber, so Arabic-Indic digits
                // such as '٣' are stored unchanged.
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price44 = value;
                this.OnPropertyChanged("Price44");

            }
        }

        private string price45;

        public string Price45
        {
            get
            {
                return price45;

            }
            set
            {
                // A trailing space is removed, so "12.5 " becomes "12.5".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price45 = value;
                this.OnPropertyChanged("Price45");

            }
        }

        private string price46;

        public string Price46
        {
            get
            {
                return price46;

            }
            set
            {

                // Example: "1_000.00" becomes "1000.00" once the underscore is removed.
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price46 = value;
                this.OnPropertyChanged("Price46");

            }
        }

        private string price47;

        public string Price47
        {
            get
            {
                return price47;

            }
            set
            {

                // A currency code in front is stripped letter by letter, so "USD12" becomes "12".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price47 = value;
                this.OnPropertyChanged("Price47");

            }
        }

        private string price48;

        public string Price48
        {
            get
            {
                return price48;

            }
            set
            {

                // A currency code after the amount goes the same way: "12USD" becomes "12".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price48 = value;
                this.OnPropertyChanged("Price48");

            }
        }

        private string price49;

        public string Price49
        {
            get
            {
                return price49;

            }
            set
            {

                // The tilde is not a number, so "~10" becomes "10"; an approximate value is stored
                // as exact text.
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price49 = value;
                this.OnPropertyChanged("Price49");

            }
        }

        private string price50;

        public string Price50
        {
            get
            {
                return price50;

            }
            set
            {

                // Punctuation after the amount is removed: "10.00!" becomes "10.00".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price50 = value;
                this.OnPropertyChanged("Price50");

            }
        }

        private string price51;

        public string Price51
        {
            get
            {
                return price51;

            }
            set
            {

                // Only the ASCII full stop is kept. A middle dot in "1·5" is removed, so the
                // result is "15".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price51 = value;
                this.OnPropertyChanged("Price51");

            }
        }

        private string price52;

        public string Price52
        {
            get
            {
                return price52;

            }
            set
            {

                // Example: "1,000,000" loses both commas in one Replace call and becomes
                // "1000000".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price52 = value;
                this.OnPropertyChanged("Price52");

            }
        }

        private string price53;

        public string Price53
        {
            get
            {
                return price53;

            }
            set
            {

                // A single "0" passes unchanged; zero prices are not rejected.
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price53 = value;
                this.OnPropertyChanged("Price53");

            }
        }

        private string price54;

        public string Price54
        {
            get
            {
                return price54;

            }
            set
            {

                // Example: "00.00" is stored exactly as typed, zeros and all.
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price54 = value;
                this.OnPropertyChanged("Price54");

            }
        }

        private string price55;

        public string Price55
        {
            get
            {
                return price55;

            }
            set
            {

                // An inner space is removed: "5 5" becomes "55".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price55 = value;
                this.OnPropertyChanged("Price55");

            }
        }

        private string price56;

        public string Price56
        {
            get
            {
                return price56;

            }
            set
            {
                // Whole and fraction characters stay together: "2½" passes unchanged, because '2'
                // and '½' both count as numbers.
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price56 = value;
                this.OnPropertyChanged("Price56");

            }
        }

        private string price57;

        public string Price57
        {
            get
            {
                return price57;

            }
            set
            {

                // Example: "$-3" loses '$' and '-' and becomes "3".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price57 = value;
                this.OnPropertyChanged("Price57");

            }
        }

        private string price58;

        public string Price58
        {
            get
            {
                return price58;

            }
            set
            {

                // A trailing minus is removed too, so "3-" becomes "3".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price58 = value;
                this.OnPropertyChanged("Price58");

            }
        }

        private string price59;

        public string Price59
        {
            get
            {
                return price59;

            }
            set
            {

                // A double dot is kept: "1..5" passes unchanged.
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price59 = value;
                this.OnPropertyChanged("Price59");

            }
        }

        private string price60;

        public string Price60
        {
            get
            {
                return price60;

            }
            set
            {

                // Letters between digits are removed: "A1B2C3" becomes "123".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price60 = value;
                this.OnPropertyChanged("Price60");

            }
        }

        private string price61;

        public string Price61
        {
            get
            {
                return price61;

            }
            set
            {

                // A trailing semicolon is removed, so "12;" becomes "12".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price61 = value;
                this.OnPropertyChanged("Price61");

            }
        }

        private string price62;

        public string Price62
        {
            get
            {
                return price62;

            }
            set
            {

                // Single quotes around the value are removed, so "'9.5'" becomes "9.5".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price62 = value;
                this.OnPropertyChanged("Price62");

            }
        }

        private string price63;

        public string Price63
        {
            get
            {
                return price63;

            }
            set
            {

                // Double quotes are removed in one Replace call, so a value typed as "4" in
                // quotation marks is stored as 4.
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price63 = value;
                this.OnPropertyChanged("Price63");

            }
        }

        private string price64;

        public string Price64
        {
            get
            {
                return price64;

            }
            set
            {

                // Example: "[8]" loses both brackets and becomes "8".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price64 = value;
                this.OnPropertyChanged("Price64");

            }
        }

        private string price65;

        public string Price65
        {
            get
            {
                return price65;

            }
            set
            {

                // Braces are removed, so "{2.2}" becomes "2.2".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price65 = value;
                this.OnPropertyChanged("Price65");

            }
        }

        private string price66;

        public string Price66
        {
            get
            {
                return price66;

            }
            set
            {

                // Angle brackets are removed, so "<1>" becomes "1".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price66 = value;
                this.OnPropertyChanged("Price66");

            }
        }

        private string price67;

        public string Price67
        {
            get
            {
                return price67;

            }
            set
            {

                // Both characters of a CR LF line ending are removed, so "1" followed by a
                // carriage return and line feed becomes "1".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price67 = value;
                this.OnPropertyChanged("Price67");

            }
        }

        private string price68;

        public string Price68
        {
            get
            {
                return price68;

            }
            set
            {

                // A colon is removed, so a time-like "6:30" becomes "630".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price68 = value;
                this.OnPropertyChanged("Price68");

            }
        }

        private string price69;

        public string Price69
        {
            get
            {
                return price69;

            }
            set
            {

                // Example: "7=7" loses the equals sign and becomes "77".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price69 = value;
                this.OnPropertyChanged("Price69");

            }
        }

        private string price70;

        public string Price70
        {
            get
            {
                return price70;

            }
            set
            {

                // An ampersand is removed, so "3&4" becomes "34".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price70 = value;
                this.OnPropertyChanged("Price70");

            }
        }

        private string price71;

        public string Price71
        {
            get
            {
                return price71;

            }
            set
            {

                // A pipe is removed, so "1|2" becomes "12".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price71 = value;
                this.OnPropertyChanged("Price71");

            }
        }

        private string price72;

        public string Price72
        {
            get
            {
                return price72;

            }
            set
            {
                // A backslash is removed like any other symbol, so "9\9" becomes "99".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price72 = value;
                this.OnPropertyChanged("Price72");

            }
        }

        private string price73;

        public string Price73
        {
            get
            {
                return price73;

            }
            set
            {

                // A caret is removed, so "5^2" becomes "52" rather than a power.
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price73 = value;
                this.OnPropertyChanged("Price73");

            }
        }

        private string price74;

        public string Price74
        {
            get
            {
                return price74;

            }
            set
            {

                // Example: "4!" becomes "4".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price74 = value;
                this.OnPropertyChanged("Price74");

            }
        }

        private string price75;

        public string Price75
        {
            get
            {
                return price75;

            }
            set
            {

                // A lone "?" is removed entirely, leaving "" stored.
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price75 = value;
                this.OnPropertyChanged("Price75");

            }
        }

        private string price76;

        public string Price76
        {
            get
            {
                return price76;

            }
            set
            {

                // Example: "8 8 8" loses both spaces in the first Replace call; the second space
                // visit finds nothing, and "888" is stored.
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price76 = value;
                this.OnPropertyChanged("Price76");

            }
        }

        private string price77;

        public string Price77
        {
            get
            {
                return price77;

            }
            set
            {

                // Trailing letters are removed, so "3.14abc" becomes "3.14".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price77 = value;
                this.OnPropertyChanged("Price77");

            }
        }

        private string price78;

        public string Price78
        {
            get
            {
                return price78;

            }
            set
            {

                // Leading letters are removed, so "abc3.14" becomes "3.14".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price78 = value;
                this.OnPropertyChanged("Price78");

            }
        }

        private string price79;

        public string Price79
        {
            get
            {
                return price79;

            }
            set
            {

                // A trailing word and its space go, so "12.00 each" becomes "12.00".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price79 = value;
                this.OnPropertyChanged("Price79");

            }
        }

        private string price80;

        public string Price80
        {
            get
            {
                return price80;

            }
            set
            {
                // Example: "Price: 6" loses every letter, the colon and the space, giving "6".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price80 = value;
                this.OnPropertyChanged("Price80");

            }
        }

        private string price81;

        public string Price81
        {
            get
            {
                return price81;

            }
            set
            {

                // A non-breaking space is not a number, so "1 000" written with one is stored as
                // "1000".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price81 = value;
                this.OnPropertyChanged("Price81");

            }
        }

        private string price82;

        public string Price82
        {
            get
            {
                return price82;

            }
            set
            {

                // Example: "10 x 2" becomes "102"; the text is not evaluated as a product.
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price82 = value;
                this.OnPropertyChanged("Price82");

            }
        }

        private string price83;

        public string Price83
        {
            get
            {
                return price83;

            }
            set
            {

                // A typed slash fraction loses its slash, so "1/2" becomes "12". Only the single
                // character '½' survives.
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price83 = value;
                this.OnPropertyChanged("Price83");

            }
        }

        private string price84;

        public string Price84
        {
            get
            {
                return price84;

            }
            set
            {

                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price84 = value;
                this.OnPropertyChanged("Price84");

            }
        }

        private string price85;

        public string Price85
        {
            get
            {
                return price85;

            }
            set
            {

                // European notation with a trailing symbol, "9,99 €", loses the comma, space and
                // euro sign and becomes "999".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price85 = value;
                this.OnPropertyChanged("Price85");

            }
        }

        private string price86;

        public string Price86
        {
            get
            {
                return price86;

            }
            set
            {

                // No digit limit applies: "12.3456789" is stored unchanged, with no rounding to
                // cents.
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price86 = value;
                this.OnPropertyChanged("Price86");

            }
        }

        private string price87;

        public string Price87
        {
            get
            {
                return price87;

            }
            set
            {

                // Because the value stays text, "99999999999999999999" is kept in full with no
                // overflow, however large it would be as a number.
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price87 = value;
                this.OnPropertyChanged("Price87");

            }
        }

        private string price88;

        public string Price88
        {
            get
            {
                return price88;

            }
            set
            {

                // Example: "0001.1000" keeps its zeros on both sides of the dot.
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price88 = value;
                this.OnPropertyChanged("Price88");

            }
        }

        private string price89;

        public string Price89
        {
            get
            {
                return price89;

            }
            set
            {

                // A price written as a word, such as "ten", is reduced to "".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price89 = value;
                this.OnPropertyChanged("Price89");

            }
        }

        private string price90;

        public string Price90
        {
            get
            {
                return price90;

            }
            set
            {

                // A single space " " is removed, leaving "" stored.
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price90 = value;
                this.OnPropertyChanged("Price90");

            }
        }

        private string price91;

        public string Price91
        {
            get
            {
                return price91;

            }
            set
            {

                // Example: "1.2e+5" loses 'e' and '+' and becomes "1.25".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price91 = value;
                this.OnPropertyChanged("Price91");

            }
        }

        private string price92;

        public string Price92
        {
            get
            {
                return price92;

            }
            set
            {

                // Signs at either end are removed, so "+1.5-" becomes "1.5".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price92 = value;
                this.OnPropertyChanged("Price92");

            }
        }

        private string price93;

        public string Price93
        {
            get
            {
                return price93;

            }
            set
            {

                // A space before the percent sign is removed along with the sign, so "5 %" becomes
                // "5".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price93 = value;
                this.OnPropertyChanged("Price93");

            }
        }

        private string price94;

        public string Price94
        {
            get
            {
                return price94;

            }
            set
            {
                // Example: "3½" is kept unchanged, because both characters pass Char.IsNumber.
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price94 = value;
                this.OnPropertyChanged("Price94");

            }
        }

        private string price95;

        public string Price95
        {
            get
            {
                return price95;

            }
            set
            {

                // A superscript followed by a digit, "²3", is kept as "²3"; nothing rejects the
                // superscript.
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price95 = value;
                this.OnPropertyChanged("Price95");

            }
        }

        private string price96;

        public string Price96
        {
            get
            {
                return price96;

            }
            set
            {

                // Other vulgar fractions also pass: "⅓" is stored unchanged.
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price96 = value;
                this.OnPropertyChanged("Price96");

            }
        }

        private string price97;

        public string Price97
        {
            get
            {
                return price97;

            }
            set
            {

                // Example: "3 ⅓" loses only the space and becomes "3⅓".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price97 = value;
                this.OnPropertyChanged("Price97");

            }
        }

        private string price98;

        public string Price98
        {
            get
            {
                return price98;

            }
            set
            {

                // Roman numeral characters are letter numbers, so 'Ⅳ' passes Char.IsNumber and is
                // stored as typed.
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price98 = value;
                this.OnPropertyChanged("Price98");

            }
        }

        private string price99;

        public string Price99
        {
            get
            {
                return price99;

            }
            set
            {

                // Letters around a dot are removed but the dot stays, so "x.y" becomes ".".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price99 = value;
                this.OnPropertyChanged("Price99");

            }
        }

        private string price100;

        public string Price100
        {
            get
            {
                return price100;

            }
            set
            {

                // Example: "a.b.c" keeps both dots and becomes "..".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price100 = value;
                this.OnPropertyChanged("Price100");

            }
        }

        private string price101;

        public string Price101
        {
            get
            {
                return price101;

            }
            set
            {

                // Spaces around a dot are removed, so "1 . 2" becomes "1.2".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price101 = value;
                this.OnPropertyChanged("Price101");

            }
        }

        private string price102;

        public string Price102
        {
            get
            {
                return price102;

            }
            set
            {

                // An ellipsis typed as "..." is stored unchanged.
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price102 = value;
                this.OnPropertyChanged("Price102");

            }
        }

        private string price103;

        public string Price103
        {
            get
            {
                return price103;

            }
            set
            {

                // Example: "-0" becomes "0".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price103 = value;
                this.OnPropertyChanged("Price103");

            }
        }

        private string price104;

        public string Price104
        {
            get
            {
                return price104;

            }
            set
            {

                // A negative fraction loses its sign but keeps the leading dot: "-.5" becomes
                // ".5".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price104 = value;
                this.OnPropertyChanged("Price104");

            }
        }

        private string price105;

        public string Price105
        {
            get
            {
                return price105;

            }
            set
            {

                // Both signs are removed, so "+-7" becomes "7".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price105 = value;
                this.OnPropertyChanged("Price105");

            }
        }

        private string price106;

        public string Price106
        {
            get
            {
                return price106;

            }
            set
            {

                // Example: "50/50" becomes "5050".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price106 = value;
                this.OnPropertyChanged("Price106");

            }
        }

        private string price107;

        public string Price107
        {
            get
            {
                return price107;

            }
            set
            {

                // An asterisk between digits is removed, so "7*3" becomes "73".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price107 = value;
                this.OnPropertyChanged("Price107");

            }
        }

        private string price108;

        public string Price108
        {
            get
            {
                return price108;

            }
            set
            {

                // A plus between digits is removed, so "2+2" becomes "22".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price108 = value;
                this.OnPropertyChanged("Price108");

            }
        }

        private string price109;

        public string Price109
        {
            get
            {
                return price109;

            }
            set
            {

                // Example: "12#" becomes "12".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price109 = value;
                this.OnPropertyChanged("Price109");

            }
        }

        private string price110;

        public string Price110
        {
            get
            {
                return price110;

            }
            set
            {

                // An at sign is removed, so "@100" becomes "100".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price110 = value;
                this.OnPropertyChanged("Price110");

            }
        }

        private string price111;

        public string Price111
        {
            get
            {
                return price111;

            }
            set
            {

                // A trailing word is removed with its space, so "100 dollars" becomes "100".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price111 = value;
                this.OnPropertyChanged("Price111");

            }
        }

        private string price112;

        public string Price112
        {
            get
            {
                return price112;

            }
            set
            {

                // Unit letters are removed, so "4.5kg" becomes "4.5".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price112 = value;
                this.OnPropertyChanged("Price112");

            }
        }

        private string price113;

        public string Price113
        {
            get
            {
                return price113;

            }
            set
            {

                // Example: "$$5" visits '$' twice. The first visit removes both, so "5" is stored.
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price113 = value;
                this.OnPropertyChanged("Price113");

            }
        }

        private string price114;

        public string Price114
        {
            get
            {
                return price114;

            }
            set
            {

                // Extra dots at both ends are kept: "..5.." passes unchanged.
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price114 = value;
                this.OnPropertyChanged("Price114");

            }
        }

        private string price115;

        public string Price115
        {
            get
            {
                return price115;

            }
            set
            {

                // Spaces between single digits are removed, so "1 2 3" becomes "123".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price115 = value;
                this.OnPropertyChanged("Price115");

            }
        }

        private string price116;

        public string Price116
        {
            get
            {
                return price116;

            }
            set
            {

                // The rupee sign is a currency symbol, so "₹250" becomes "250".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price116 = value;
                this.OnPropertyChanged("Price116");

            }
        }

        private string price117;

        public string Price117
        {
            get
            {
                return price117;

            }
            set
            {

                // Example: "¥1000" becomes "1000".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price117 = value;
                this.OnPropertyChanged("Price117");

            }
        }

        private string price118;

        public string Price118
        {
            get
            {
                return price118;

            }
            set
            {

                // European thousands notation changes meaning: "1.000,50" loses only the comma and
                // becomes "1.00050".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price118 = value;
                this.OnPropertyChanged("Price118");

            }
        }

        private string price119;

        public string Price119
        {
            get
            {
                return price119;

            }
            set
            {

                // Example: "2,50" becomes "250", a hundred times the intended amount as text.
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price119 = value;
                this.OnPropertyChanged("Price119");

            }
        }

        private string price120;

        public string Price120
        {
            get
            {
                return price120;

            }
            set
            {

                // A leading zero survives the lost comma: "0,99" becomes "099".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price120 = value;
                this.OnPropertyChanged("Price120");

            }
        }

        private string price121;

        public string Price121
        {
            get
            {
                return price121;

            }
            set
            {

                // A trailing 'e' is removed, so "5e" becomes "5".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price121 = value;
                this.OnPropertyChanged("Price121");

            }
        }

        private string price122;

        public string Price122
        {
            get
            {
                return price122;

            }
            set
            {

                // A leading 'e' is removed, so "e5" becomes "5".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price122 = value;
                this.OnPropertyChanged("Price122");

            }
        }

        private string price123;

        public string Price123
        {
            get
            {
                return price123;

            }
            set
            {

                // Example: "--2" removes both minus signs with one Replace call and becomes "2".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price123 = value;
                this.OnPropertyChanged("Price123");

            }
        }

        private string price124;

        public string Price124
        {
            get
            {
                return price124;

            }
            set
            {

                // A value with no digits and no dots, such as "(-)", is reduced to "".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price124 = value;
                this.OnPropertyChanged("Price124");

            }
        }

        private string price125;

        public string Price125
        {
            get
            {
                return price125;

            }
            set
            {

                // Example: "3.0 " becomes "3.0".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price125 = value;
                this.OnPropertyChanged("Price125");

            }
        }

        private string price126;

        public string Price126
        {
            get
            {
                return price126;

            }
            set
            {

                // A leading tab is removed, so a tab followed by "7.7" becomes "7.7".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price126 = value;
                this.OnPropertyChanged("Price126");

            }
        }

        private string price127;

        public string Price127
        {
            get
            {
                return price127;

            }
            set
            {

                // Commas are removed and the dot is kept, so "1,2,3.4" becomes "123.4".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price127 = value;
                this.OnPropertyChanged("Price127");

            }
        }

        private string price128;

        public string Price128
        {
            get
            {
                return price128;

            }
            set
            {

                // Example: "9:99" becomes "999".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price128 = value;
                this.OnPropertyChanged("Price128");

            }
        }

        private string price129;

        public string Price129
        {
            get
            {
                return price129;

            }
            set
            {

                // Numbers and dots of any kind are all kept, so "1½.5" passes unchanged.
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price129 = value;
                this.OnPropertyChanged("Price129");

            }
        }

        private string price130;

        public string Price130
        {
            get
            {
                return price130;

            }
            set
            {

                // A number written as a word, such as "zero", becomes "".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price130 = value;
                this.OnPropertyChanged("Price130");

            }
        }

        private string price131;

        public string Price131
        {
            get
            {
                return price131;

            }
            set
            {

                // Example: "10.10.10" is stored unchanged.
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price131 = value;
                this.OnPropertyChanged("Price131");

            }
        }

        private string price132;

        public string Price132
        {
            get
            {
                return price132;

            }
            set
            {

                // A small percentage such as "0.1%" becomes "0.1".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price132 = value;
                this.OnPropertyChanged("Price132");

            }
        }

        private string price133;

        public string Price133
        {
            get
            {
                return price133;

            }
            set
            {

                // A mixed fraction typed with a slash, "1 1/2", becomes "112".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price133 = value;
                this.OnPropertyChanged("Price133");

            }
        }

        private string price134;

        public string Price134
        {
            get
            {
                return price134;

            }
            set
            {

                // A lone "~" becomes "".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price134 = value;
                this.OnPropertyChanged("Price134");

            }
        }

        private string price135;

        public string Price135
        {
            get
            {
                return price135;

            }
            set
            {

                // Example: "$0.00" becomes "0.00".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price135 = value;
                this.OnPropertyChanged("Price135");

            }
        }

        private string price136;

        public string Price136
        {
            get
            {
                return price136;

            }
            set
            {

                // An expression like "5 - 3" is not evaluated; its spaces and minus are removed
                // and "53" is stored.
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price136 = value;
                this.OnPropertyChanged("Price136");

            }
        }

        private string price137;

        public string Price137
        {
            get
            {
                return price137;

            }
            set
            {

                // Example: "100.0.0" keeps all its dots.
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price137 = value;
                this.OnPropertyChanged("Price137");

            }
        }

        private string price138;

        public string Price138
        {
            get
            {
                return price138;

            }
            set
            {

                // A leading currency code and space are removed, so "CAD 4.20" becomes "4.20".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price138 = value;
                this.OnPropertyChanged("Price138");

            }
        }

        private string price139;

        public string Price139
        {
            get
            {
                return price139;

            }
            set
            {

                // A trailing currency code and space are removed, so "4.20 CAD" becomes "4.20".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price139 = value;
                this.OnPropertyChanged("Price139");

            }
        }

        private string price140;

        public string Price140
        {
            get
            {
                return price140;

            }
            set
            {

                // Example: "1x" becomes "1".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price140 = value;
                this.OnPropertyChanged("Price140");

            }
        }

        private string price141;

        public string Price141
        {
            get
            {
                return price141;

            }
            set
            {

                // Example: "x1x" visits 'x' twice. The first visit removes both copies, leaving
                // "1".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price141 = value;
                this.OnPropertyChanged("Price141");

            }
        }

        private string price142;

        public string Price142
        {
            get
            {
                return price142;

            }
            set
            {

                // A per-unit suffix is removed, so "12.99/ea" loses '/', 'e' and 'a' and becomes
                // "12.99".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price142 = value;
                this.OnPropertyChanged("Price142");

            }
        }

        private string price143;

        public string Price143
        {
            get
            {
                return price143;

            }
            set
            {

                // Example: "2.5lbs" loses 'l', 'b' and 's' and becomes "2.5".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price143 = value;
                this.OnPropertyChanged("Price143");

            }
        }

        private string price144;

        public string Price144
        {
            get
            {
                return price144;

            }
            set
            {

                // Letters mixed with a dot are removed, so "a1.b2" becomes "1.2".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price144 = value;
                this.OnPropertyChanged("Price144");

            }
        }

        private string price145;

        public string Price145
        {
            get
            {
                return price145;

            }
            set
            {

                // Example: "3,000.50" becomes "3000.50".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price145 = value;
                this.OnPropertyChanged("Price145");

            }
        }

        private string price146;

        public string Price146
        {
            get
            {
                return price146;

            }
            set
            {

                // Decimal digits from other scripts, such as the Arabic-Indic '٣', are stored as
                // typed, not converted to ASCII.
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price146 = value;
                this.OnPropertyChanged("Price146");

            }
        }

        private string price147;

        public string Price147
        {
            get
            {
                return price147;

            }
            set
            {

                // A capital letter O typed for zero is removed, so "1O0" becomes "10".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price147 = value;
                this.OnPropertyChanged("Price147");

            }
        }

        private string price148;

        public string Price148
        {
            get
            {
                return price148;

            }
            set
            {

                // A lowercase L typed for one is removed, so "l00" becomes "00".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price148 = value;
                this.OnPropertyChanged("Price148");

            }
        }

        private string price149;

        public string Price149
        {
            get
            {
                return price149;

            }
            set
            {

                // Example: "S5" becomes "5".
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price149 = value;
                this.OnPropertyChanged("Price149");

            }
        }

        private string price150;

        public string Price150
        {
            get
            {
                return price150;

            }
            set
            {

                // Last price slot. Example: "150.00" contains only digits and a dot, so the loop
                // removes nothing and the text is stored unchanged.
                foreach (Char c in value)
                {
                    if (!Char.IsNumber(c) && c.ToString() != ".")
                    {
                        value = value.Replace(c.ToString(), "");
                    }
                }
                price150 = value;
                this.OnPropertyChanged("Price150");

            }
        }

        #endregion
        /// <summary>
        /// Backing field for IsReprice150Products; it starts as false.
        /// </summary>
        private bool isReprice150Products;

        /// <summary>
        /// This flag is not among the three excluded names, so toggling it counts as an edit: it
        /// clears the saved flag and enables saving like any price or name change.
        /// </summary>
        public bool IsReprice150Products
        {
            get { return isReprice150Products; }
            set
            {
                isReprice150Products = value;
                this.OnPropertyChanged("IsReprice150Products");

            }
        }

        /// <summary>
        /// Raised by OnPropertyChanged after the dirty-tracking step. While it has no subscribers,
        /// no dirty tracking happens at all.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Backing fields for the three UI flags, declared after their properties. They start as
        /// false until assigned.
        /// </summary>
        private bool isStatus;
        private bool iSEditPriceVisibile;
        private bool isSaveEnable;

        /// <summary>
        /// Raises PropertyChanged for every setter and does the dirty tracking on the way. When
        /// PricingDetailsViewModel.isInitilizePriceZoneConfigViewModel is false and the name is not
        /// one of ISSaveEnable, ISStatus or ISEditPriceVisibile, it clears
        /// isPriceZoneConfigDetailsSaved and sets ISSaveEnable. Otherwise it clears the
        /// initializing flag. Both flags are static on PricingDetailsViewModel, so they are shared
        /// by every instance.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            // With no subscriber the whole method does nothing: nothing is marked unsaved and the
            // initializing flag stays set. An instance that is not yet bound can be filled without
            // counting as edited.
            if (PropertyChanged != null)
            {
                // Example with the initializing flag false: assigning "12.50" to Price1 takes this
                // branch, because "Price1" is not one of the three UI names.
                if (!PricingDetailsViewModel.isInitilizePriceZoneConfigViewModel && propertyName != "ISSaveEnable" && propertyName != "ISStatus" && propertyName != "ISEditPriceVisibile")
                {
                    // The saved flag is cleared before ISSaveEnable is set. The ISSaveEnable
                    // setter re-enters this method with an excluded name, so the ISSaveEnable
                    // notification goes out before the one for the property that started the edit.
                    PricingDetailsViewModel.isPriceZoneConfigDetailsSaved = false;
                    // The re-entrant call for "ISSaveEnable" falls into the else branch. Its only
                    // side effect there is to set the initializing flag to false, which it already
                    // is.
                    ISSaveEnable = true;
                }
                else
                {
                    if (!PricingDetailsViewModel.isInitilizePriceZoneConfigViewModel && propertyName != "ISSaveEnable" && propertyName != "ISStatus" && propertyName != "ISEditPriceVisibile")
                    {
                        ISSaveEnable = true;
                        PricingDetailsViewModel.isPriceZoneConfigDetailsSaved = false;
                    }
                    // Example: with the initializing flag true, assigning ProductName1 takes this
                    // branch. The flag is cleared, nothing is marked unsaved, and the next data
                    // assignment, such as Price1, is the first to count as an edit. Only one
                    // notification is absorbed per time the flag is set, and a change to ISStatus
                    // or ISEditPriceVisibile can use it up just as well.
                    PricingDetailsViewModel.isInitilizePriceZoneConfigViewModel = false;
                }
                // Raised for every name, excluded or not, and only after the dirty-tracking step,
                // so handlers already see the updated saved flag and ISSaveEnable.
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
