using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using DataBaseLayer;

namespace PhoenixSQL
{
    public partial class SystemSettingsPage : UserControl
    {
        /// <summary>
        /// One field per named element. The load and save code builds these names as strings, such
        /// as "txtSysProdCode" plus a row number, and finds them with FindName. Each numbered name
        /// must therefore exist exactly as written. A missing number makes FindName return null,
        /// and the next Text access throws.
        /// </summary>
        internal Button btnSave;
        internal Button btnCancel;
        internal TabItem TabFuelSiteController;
        internal RadioButton rtbFSCAcctCards;
        internal RadioButton rtbFSCNotAcctCards;
        internal CheckBox ckbCardUpdate;
        internal TabItem TabGeneralSetup;
        internal CheckBox ckbGallons;
        internal CheckBox ckbMiles;
        internal CheckBox ckbAutoPin;
        internal CheckBox ckbRWChipkey;
        internal CheckBox ckbMoreProducts;
        internal TabItem TabBadOdomTracking;
        internal CheckBox ckbSingleDigits;
        internal CheckBox ckbSameDigit;
        internal CheckBox ckbSequentialVals;
        internal CheckBox ckbNoDateRange;
        internal TabItem TabUserStrings;
        internal TextBox txtMiscEntryTitle;
        internal TextBox txtCompanyName;
        internal TextBox txtAcctUser1;
        internal TextBox txtAcctUser2;
        internal TextBox txtAcctUser3;
        internal TextBox txtAcctUser4;
        internal TextBox txtCardUser1;
        internal TextBox txtCardUser2;
        internal TextBox txtCardTitle1;
        internal TextBox txtCardShortName1;
        internal TextBox txtCardTitle2;
        internal TextBox txtCardShortName2;
        /// <summary>
        /// Reasonability rows run 0 to 15. Group 01 loads at row 0 and group 02 from row 1.
        /// </summary>
        internal TabItem TabReasonability;
        internal TextBox txtSyscode0;
        internal TextBox txtSysDescrip0;
        internal TextBox txtSyscode1;
        internal TextBox txtSysDescrip1;
        internal TextBox txtSyscode2;
        internal TextBox txtSysDescrip2;
        internal TextBox txtSyscode3;
        internal TextBox txtSysDescrip3;
        internal TextBox txtSyscode4;
        internal TextBox txtSysDescrip4;
        internal TextBox txtSyscode5;
        internal TextBox txtSysDescrip5;
        internal TextBox txtSyscode6;
        internal TextBox txtSysDescrip6;
        internal TextBox txtSyscode7;
        internal TextBox txtSysDescrip7;
        internal TextBox txtSyscode8;
        internal TextBox txtSysDescrip8;
        internal TextBox txtSyscode9;
        internal TextBox txtSysDescrip9;
        internal TextBox txtSyscode10;
        internal TextBox txtSysDescrip10;
        internal TextBox txtSyscode11;
        internal TextBox txtSysDescrip11;
        internal TextBox txtSyscode12;
        internal TextBox txtSysDescrip12;
        internal TextBox txtSyscode13;
        internal TextBox txtSysDescrip13;
        internal TextBox txtSyscode14;
        internal TextBox txtSysDescrip14;
        internal TextBox txtSyscode15;
        internal TextBox txtSysDescrip15;
        /// <summary>
        /// Product rows run 1 to 150; there is no row 0.
        /// </summary>
        internal TabItem TABProducts;
        internal TextBox txtSysProdCode1;
        internal TextBox txtSysProdDescrip1;
        internal TextBox txtSysProdSName1;
        internal CheckBox txtSysProdMPG1;
        internal TextBox txtSysProdCode2;
        internal TextBox txtSysProdDescrip2;
        internal TextBox txtSysProdSName2;
        internal CheckBox txtSysProdMPG2;
        internal TextBox txtSysProdCode3;
        internal TextBox txtSysProdDescrip3;
        internal TextBox txtSysProdSName3;
        internal CheckBox txtSysProdMPG3;
        internal TextBox txtSysProdCode4;
        internal TextBox txtSysProdDescrip4;
        internal TextBox txtSysProdSName4;
        internal CheckBox txtSysProdMPG4;
        internal TextBox txtSysProdCode5;
        internal TextBox txtSysProdDescrip5;
        internal TextBox txtSysProdSName5;
        internal CheckBox txtSysProdMPG5;
        internal TextBox txtSysProdCode6;
        internal TextBox txtSysProdDescrip6;
        internal TextBox txtSysProdSName6;
        internal CheckBox txtSysProdMPG6;
        internal TextBox txtSysProdCode7;
        internal TextBox txtSysProdDescrip7;
        internal TextBox txtSysProdSName7;
        internal CheckBox txtSysProdMPG7;
        internal TextBox txtSysProdCode8;
        internal TextBox txtSysProdDescrip8;
        internal TextBox txtSysProdSName8;
        internal CheckBox txtSysProdMPG8;
        internal TextBox txtSysProdCode9;
        internal TextBox txtSysProdDescrip9;
        internal TextBox txtSysProdSName9;
        internal CheckBox txtSysProdMPG9;
        internal TextBox txtSysProdCode10;
        internal TextBox txtSysProdDescrip10;
        internal TextBox txtSysProdSName10;
        internal CheckBox txtSysProdMPG10;
        internal TextBox txtSysProdCode11;
        internal TextBox txtSysProdDescrip11;
        internal TextBox txtSysProdSName11;
        internal CheckBox txtSysProdMPG11;
        internal TextBox txtSysProdCode12;
        internal TextBox txtSysProdDescrip12;
        internal TextBox txtSysProdSName12;
        internal CheckBox txtSysProdMPG12;
        internal TextBox txtSysProdCode13;
        internal TextBox txtSysProdDescrip13;
        internal TextBox txtSysProdSName13;
        internal CheckBox txtSysProdMPG13;
        internal TextBox txtSysProdCode14;
        internal TextBox txtSysProdDescrip14;
        internal TextBox txtSysProdSName14;
        internal CheckBox txtSysProdMPG14;
        internal TextBox txtSysProdCode15;
        internal TextBox txtSysProdDescrip15;
        internal TextBox txtSysProdSName15;
        internal CheckBox txtSysProdMPG15;
        internal TextBox txtSysProdCode16;
        internal TextBox txtSysProdDescrip16;
        internal TextBox txtSysProdSName16;
        internal CheckBox txtSysProdMPG16;
        internal TextBox txtSysProdCode17;
        internal TextBox txtSysProdDescrip17;
        internal TextBox txtSysProdSName17;
        internal CheckBox txtSysProdMPG17;
        internal TextBox txtSysProdCode18;
        internal TextBox txtSysProdDescrip18;
        internal TextBox txtSysProdSName18;
        internal CheckBox txtSysProdMPG18;
        internal TextBox txtSysProdCode19;
        internal TextBox txtSysProdDescrip19;
        internal TextBox txtSysProdSName19;
        internal CheckBox txtSysProdMPG19;
        internal TextBox txtSysProdCode20;
        internal TextBox txtSysProdDescrip20;
        internal TextBox txtSysProdSName20;
        internal CheckBox txtSysProdMPG20;
        internal TextBox txtSysProdCode21;
        internal TextBox txtSysProdDescrip21;
        internal TextBox txtSysProdSName21;
        internal CheckBox txtSysProdMPG21;
        internal TextBox txtSysProdCode22;
        internal TextBox txtSysProdDescrip22;
        internal TextBox txtSysProdSName22;
        internal CheckBox txtSysProdMPG22;
        internal TextBox txtSysProdCode23;
        internal TextBox txtSysProdDescrip23;
        internal TextBox txtSysProdSName23;
        internal CheckBox txtSysProdMPG23;
        internal TextBox txtSysProdCode24;
        internal TextBox txtSysProdDescrip24;
        internal TextBox txtSysProdSName24;
        internal CheckBox txtSysProdMPG24;
        internal TextBox txtSysProdCode25;
        internal TextBox txtSysProdDescrip25;
        internal TextBox txtSysProdSName25;
        internal CheckBox txtSysProdMPG25;
        internal TextBox txtSysProdCode26;
        internal TextBox txtSysProdDescrip26;
        internal TextBox txtSysProdSName26;
        internal CheckBox txtSysProdMPG26;
        internal TextBox txtSysProdCode27;
        internal TextBox txtSysProdDescrip27;
        internal TextBox txtSysProdSName27;
        internal CheckBox txtSysProdMPG27;
        internal TextBox txtSysProdCode28;
        internal TextBox txtSysProdDescrip28;
        internal TextBox txtSysProdSName28;
        internal CheckBox txtSysProdMPG28;
        internal TextBox txtSysProdCode29;
        internal TextBox txtSysProdDescrip29;
        internal TextBox txtSysProdSName29;
        internal CheckBox txtSysProdMPG29;
        internal TextBox txtSysProdCode30;
        internal TextBox txtSysProdDescrip30;
        internal TextBox txtSysProdSName30;
        internal CheckBox txtSysProdMPG30;
        internal TextBox txtSysProdCode31;
        internal TextBox txtSysProdDescrip31;
        internal TextBox txtSysProdSName31;
        internal CheckBox txtSysProdMPG31;
        internal TextBox txtSysProdCode32;
        internal TextBox txtSysProdDescrip32;
        internal TextBox txtSysProdSName32;
        internal CheckBox txtSysProdMPG32;
        internal TextBox txtSysProdCode33;
        internal TextBox txtSysProdDescrip33;
        internal TextBox txtSysProdSName33;
        internal CheckBox txtSysProdMPG33;
        internal TextBox txtSysProdCode34;
        internal TextBox txtSysProdDescrip34;
        internal TextBox txtSysProdSName34;
        internal CheckBox txtSysProdMPG34;
        internal TextBox txtSysProdCode35;
        internal TextBox txtSysProdDescrip35;
        internal TextBox txtSysProdSName35;
        internal CheckBox txtSysProdMPG35;
        internal TextBox txtSysProdCode36;
        internal TextBox txtSysProdDescrip36;
        internal TextBox txtSysProdSName36;
        internal CheckBox txtSysProdMPG36;
        internal TextBox txtSysProdCode37;
        internal TextBox txtSysProdDescrip37;
        internal TextBox txtSysProdSName37;
        internal CheckBox txtSysProdMPG37;
        internal TextBox txtSysProdCode38;
        internal TextBox txtSysProdDescrip38;
        internal TextBox txtSysProdSName38;
        internal CheckBox txtSysProdMPG38;
        internal TextBox txtSysProdCode39;
        internal TextBox txtSysProdDescrip39;
        internal TextBox txtSysProdSName39;
        internal CheckBox txtSysProdMPG39;
        internal TextBox txtSysProdCode40;
        internal TextBox txtSysProdDescrip40;
        internal TextBox txtSysProdSName40;
        internal CheckBox txtSysProdMPG40;
        internal TextBox txtSysProdCode41;
        internal TextBox txtSysProdDescrip41;
        internal TextBox txtSysProdSName41;
        internal CheckBox txtSysProdMPG41;
        internal TextBox txtSysProdCode42;
        internal TextBox txtSysProdDescrip42;
        internal TextBox txtSysProdSName42;
        internal CheckBox txtSysProdMPG42;
        internal TextBox txtSysProdCode43;
        internal TextBox txtSysProdDescrip43;
        internal TextBox txtSysProdSName43;
        internal CheckBox txtSysProdMPG43;
        internal TextBox txtSysProdCode44;
        internal TextBox txtSysProdDescrip44;
        internal TextBox txtSysProdSName44;
        internal CheckBox txtSysProdMPG44;
        internal TextBox txtSysProdCode45;
        internal TextBox txtSysProdDescrip45;
        internal TextBox txtSysProdSName45;
        internal CheckBox txtSysProdMPG45;
        internal TextBox txtSysProdCode46;
        internal TextBox txtSysProdDescrip46;
        internal TextBox txtSysProdSName46;
        internal CheckBox txtSysProdMPG46;
        internal TextBox txtSysProdCode47;
        internal TextBox txtSysProdDescrip47;
        internal TextBox txtSysProdSName47;
        internal CheckBox txtSysProdMPG47;
        internal TextBox txtSysProdCode48;
        internal TextBox txtSysProdDescrip48;
        internal TextBox txtSysProdSName48;
        internal CheckBox txtSysProdMPG48;
        internal TextBox txtSysProdCode49;
        internal TextBox txtSysProdDescrip49;
        internal TextBox txtSysProdSName49;
        internal CheckBox txtSysProdMPG49;
        internal TextBox txtSysProdCode50;
        internal TextBox txtSysProdDescrip50;
        internal TextBox txtSysProdSName50;
        internal CheckBox txtSysProdMPG50;
        internal TextBox txtSysProdCode51;
        internal TextBox txtSysProdDescrip51;
        internal TextBox txtSysProdSName51;
        internal CheckBox txtSysProdMPG51;
        internal TextBox txtSysProdCode52;
        internal TextBox txtSysProdDescrip52;
        internal TextBox txtSysProdSName52;
        internal CheckBox txtSysProdMPG52;
        internal TextBox txtSysProdCode53;
        internal TextBox txtSysProdDescrip53;
        internal TextBox txtSysProdSName53;
        internal CheckBox txtSysProdMPG53;
        internal TextBox txtSysProdCode54;
        internal TextBox txtSysProdDescrip54;
        internal TextBox txtSysProdSName54;
        internal CheckBox txtSysProdMPG54;
        internal TextBox txtSysProdCode55;
        internal TextBox txtSysProdDescrip55;
        internal TextBox txtSysProdSName55;
        internal CheckBox txtSysProdMPG55;
        internal TextBox txtSysProdCode56;
        internal TextBox txtSysProdDescrip56;
        internal TextBox txtSysProdSName56;
        internal CheckBox txtSysProdMPG56;
        internal TextBox txtSysProdCode57;
        internal TextBox txtSysProdDescrip57;
        internal TextBox txtSysProdSName57;
        internal CheckBox txtSysProdMPG57;
        internal TextBox txtSysProdCode58;
        internal TextBox txtSysProdDescrip58;
        internal TextBox txtSysProdSName58;
        internal CheckBox txtSysProdMPG58;
        internal TextBox txtSysProdCode59;
        internal TextBox txtSysProdDescrip59;
        internal TextBox txtSysProdSName59;
        internal CheckBox txtSysProdMPG59;
        internal TextBox txtSysProdCode60;
        internal TextBox txtSysProdDescrip60;
        internal TextBox txtSysProdSName60;
        internal CheckBox txtSysProdMPG60;
        internal TextBox txtSysProdCode61;
        internal TextBox txtSysProdDescrip61;
        internal TextBox txtSysProdSName61;
        internal CheckBox txtSysProdMPG61;
        internal TextBox txtSysProdCode62;
        internal TextBox txtSysProdDescrip62;
        internal TextBox txtSysProdSName62;
        internal CheckBox txtSysProdMPG62;
        internal TextBox txtSysProdCode63;
        internal TextBox txtSysProdDescrip63;
        internal TextBox txtSysProdSName63;
        internal CheckBox txtSysProdMPG63;
        internal TextBox txtSysProdCode64;
        internal TextBox txtSysProdDescrip64;
        internal TextBox txtSysProdSName64;
        internal CheckBox txtSysProdMPG64;
        internal TextBox txtSysProdCode65;
        internal TextBox txtSysProdDescrip65;
        internal TextBox txtSysProdSName65;
        internal CheckBox txtSysProdMPG65;
        internal TextBox txtSysProdCode66;
        internal TextBox txtSysProdDescrip66;
        internal TextBox txtSysProdSName66;
        internal CheckBox txtSysProdMPG66;
        internal TextBox txtSysProdCode67;
        internal TextBox txtSysProdDescrip67;
        internal TextBox txtSysProdSName67;
        internal CheckBox txtSysProdMPG67;
        internal TextBox txtSysProdCode68;
        internal TextBox txtSysProdDescrip68;
        internal TextBox txtSysProdSName68;
        internal CheckBox txtSysProdMPG68;
        internal TextBox txtSysProdCode69;
        internal TextBox txtSysProdDescrip69;
        internal TextBox txtSysProdSName69;
        internal CheckBox txtSysProdMPG69;
        internal TextBox txtSysProdCode70;
        internal TextBox txtSysProdDescrip70;
        internal TextBox txtSysProdSName70;
        internal CheckBox txtSysProdMPG70;
        internal TextBox txtSysProdCode71;
        internal TextBox txtSysProdDescrip71;
        internal TextBox txtSysProdSName71;
        internal CheckBox txtSysProdMPG71;
        internal TextBox txtSysProdCode72;
        internal TextBox txtSysProdDescrip72;
        internal TextBox txtSysProdSName72;
        internal CheckBox txtSysProdMPG72;
        internal TextBox txtSysProdCode73;
        internal TextBox txtSysProdDescrip73;
        internal TextBox txtSysProdSName73;
        internal CheckBox txtSysProdMPG73;
        internal TextBox txtSysProdCode74;
        internal TextBox txtSysProdDescrip74;
        internal TextBox txtSysProdSName74;
        internal CheckBox txtSysProdMPG74;
        internal TextBox txtSysProdCode75;
        internal TextBox txtSysProdDescrip75;
        internal TextBox txtSysProdSName75;
        internal CheckBox txtSysProdMPG75;
        internal TextBox txtSysProdCode76;
        internal TextBox txtSysProdDescrip76;
        internal TextBox txtSysProdSName76;
        internal CheckBox txtSysProdMPG76;
        internal TextBox txtSysProdCode77;
        internal TextBox txtSysProdDescrip77;
        internal TextBox txtSysProdSName77;
        internal CheckBox txtSysProdMPG77;
        internal TextBox txtSysProdCode78;
        internal TextBox txtSysProdDescrip78;
        internal TextBox txtSysProdSName78;
        internal CheckBox txtSysProdMPG78;
        internal TextBox txtSysProdCode79;
        internal TextBox txtSysProdDescrip79;
        internal TextBox txtSysProdSName79;
        internal CheckBox txtSysProdMPG79;
        internal TextBox txtSysProdCode80;
        internal TextBox txtSysProdDescrip80;
        internal TextBox txtSysProdSName80;
        internal CheckBox txtSysProdMPG80;
        internal TextBox txtSysProdCode81;
        internal TextBox txtSysProdDescrip81;
        internal TextBox txtSysProdSName81;
        internal CheckBox txtSysProdMPG81;
        internal TextBox txtSysProdCode82;
        internal TextBox txtSysProdDescrip82;
        internal TextBox txtSysProdSName82;
        internal CheckBox txtSysProdMPG82;
        internal TextBox txtSysProdCode83;
        internal TextBox txtSysProdDescrip83;
        internal TextBox txtSysProdSName83;
        internal CheckBox txtSysProdMPG83;
        internal TextBox txtSysProdCode84;
        internal TextBox txtSysProdDescrip84;
        internal TextBox txtSysProdSName84;
        internal CheckBox txtSysProdMPG84;
        internal TextBox txtSysProdCode85;
        internal TextBox txtSysProdDescrip85;
        internal TextBox txtSysProdSName85;
        internal CheckBox txtSysProdMPG85;
        internal TextBox txtSysProdCode86;
        internal TextBox txtSysProdDescrip86;
        internal TextBox txtSysProdSName86;
        internal CheckBox txtSysProdMPG86;
        internal TextBox txtSysProdCode87;
        internal TextBox txtSysProdDescrip87;
        internal TextBox txtSysProdSName87;
        internal CheckBox txtSysProdMPG87;
        internal TextBox txtSysProdCode88;
        internal TextBox txtSysProdDescrip88;
        internal TextBox txtSysProdSName88;
        internal CheckBox txtSysProdMPG88;
        internal TextBox txtSysProdCode89;
        internal TextBox txtSysProdDescrip89;
        internal TextBox txtSysProdSName89;
        internal CheckBox txtSysProdMPG89;
        internal TextBox txtSysProdCode90;
        internal TextBox txtSysProdDescrip90;
        internal TextBox txtSysProdSName90;
        internal CheckBox txtSysProdMPG90;
        internal TextBox txtSysProdCode91;
        internal TextBox txtSysProdDescrip91;
        internal TextBox txtSysProdSName91;
        internal CheckBox txtSysProdMPG91;
        internal TextBox txtSysProdCode92;
        internal TextBox txtSysProdDescrip92;
        internal TextBox txtSysProdSName92;
        internal CheckBox txtSysProdMPG92;
        internal TextBox txtSysProdCode93;
        internal TextBox txtSysProdDescrip93;
        internal TextBox txtSysProdSName93;
        internal CheckBox txtSysProdMPG93;
        internal TextBox txtSysProdCode94;
        internal TextBox txtSysProdDescrip94;
        internal TextBox txtSysProdSName94;
        internal CheckBox txtSysProdMPG94;
        internal TextBox txtSysProdCode95;
        internal TextBox txtSysProdDescrip95;
        internal TextBox txtSysProdSName95;
        internal CheckBox txtSysProdMPG95;
        internal TextBox txtSysProdCode96;
        internal TextBox txtSysProdDescrip96;
        internal TextBox txtSysProdSName96;
        internal CheckBox txtSysProdMPG96;
        internal TextBox txtSysProdCode97;
        internal TextBox txtSysProdDescrip97;
        internal TextBox txtSysProdSName97;
        internal CheckBox txtSysProdMPG97;
        internal TextBox txtSysProdCode98;
        internal TextBox txtSysProdDescrip98;
        internal TextBox txtSysProdSName98;
        internal CheckBox txtSysProdMPG98;
        internal TextBox txtSysProdCode99;
        internal TextBox txtSysProdDescrip99;
        internal TextBox txtSysProdSName99;
        internal CheckBox txtSysProdMPG99;
        internal TextBox txtSysProdCode100;
        internal TextBox txtSysProdDescrip100;
        internal TextBox txtSysProdSName100;
        internal CheckBox txtSysProdMPG100;
        internal TextBox txtSysProdCode101;
        internal TextBox txtSysProdDescrip101;
        internal TextBox txtSysProdSName101;
        internal CheckBox txtSysProdMPG101;
        internal TextBox txtSysProdCode102;
        internal TextBox txtSysProdDescrip102;
        internal TextBox txtSysProdSName102;
        internal CheckBox txtSysProdMPG102;
        internal TextBox txtSysProdCode103;
        internal TextBox txtSysProdDescrip103;
        internal TextBox txtSysProdSName103;
        internal CheckBox txtSysProdMPG103;
        internal TextBox txtSysProdCode104;
        internal TextBox txtSysProdDescrip104;
        internal TextBox txtSysProdSName104;
        internal CheckBox txtSysProdMPG104;
        internal TextBox txtSysProdCode105;
        internal TextBox txtSysProdDescrip105;
        internal TextBox txtSysProdSName105;
        internal CheckBox txtSysProdMPG105;
        internal TextBox txtSysProdCode106;
        internal TextBox txtSysProdDescrip106;
        internal TextBox txtSysProdSName106;
        internal CheckBox txtSysProdMPG106;
        internal TextBox txtSysProdCode107;
        internal TextBox txtSysProdDescrip107;
        internal TextBox txtSysProdSName107;
        internal CheckBox txtSysProdMPG107;
        internal TextBox txtSysProdCode108;
        internal TextBox txtSysProdDescrip108;
        internal TextBox txtSysProdSName108;
        internal CheckBox txtSysProdMPG108;
        internal TextBox txtSysProdCode109;
        internal TextBox txtSysProdDescrip109;
        internal TextBox txtSysProdSName109;
        internal CheckBox txtSysProdMPG109;
        internal TextBox txtSysProdCode110;
        internal TextBox txtSysProdDescrip110;
        internal TextBox txtSysProdSName110;
        internal CheckBox txtSysProdMPG110;
        internal TextBox txtSysProdCode111;
        internal TextBox txtSysProdDescrip111;
        internal TextBox txtSysProdSName111;
        internal CheckBox txtSysProdMPG111;
        internal TextBox txtSysProdCode112;
        internal TextBox txtSysProdDescrip112;
        internal TextBox txtSysProdSName112;
        internal CheckBox txtSysProdMPG112;
        internal TextBox txtSysProdCode113;
        internal TextBox txtSysProdDescrip113;
        internal TextBox txtSysProdSName113;
        internal CheckBox txtSysProdMPG113;
        internal TextBox txtSysProdCode114;
        internal TextBox txtSysProdDescrip114;
        internal TextBox txtSysProdSName114;
        internal CheckBox txtSysProdMPG114;
        internal TextBox txtSysProdCode115;
        internal TextBox txtSysProdDescrip115;
        internal TextBox txtSysProdSName115;
        internal CheckBox txtSysProdMPG115;
        internal TextBox txtSysProdCode116;
        internal TextBox txtSysProdDescrip116;
        internal TextBox txtSysProdSName116;
        internal CheckBox txtSysProdMPG116;
        internal TextBox txtSysProdCode117;
        internal TextBox txtSysProdDescrip117;
        internal TextBox txtSysProdSName117;
        internal CheckBox txtSysProdMPG117;
        internal TextBox txtSysProdCode118;
        internal TextBox txtSysProdDescrip118;
        internal TextBox txtSysProdSName118;
        internal CheckBox txtSysProdMPG118;
        internal TextBox txtSysProdCode119;
        internal TextBox txtSysProdDescrip119;
        internal TextBox txtSysProdSName119;
        internal CheckBox txtSysProdMPG119;
        internal TextBox txtSysProdCode120;
        internal TextBox txtSysProdDescrip120;
        internal TextBox txtSysProdSName120;
        internal CheckBox txtSysProdMPG120;
        internal TextBox txtSysProdCode121;
        internal TextBox txtSysProdDescrip121;
        internal TextBox txtSysProdSName121;
        internal CheckBox txtSysProdMPG121;
        internal TextBox txtSysProdCode122;
        internal TextBox txtSysProdDescrip122;
        internal TextBox txtSysProdSName122;
        internal CheckBox txtSysProdMPG122;
        internal TextBox txtSysProdCode123;
        internal TextBox txtSysProdDescrip123;
        internal TextBox txtSysProdSName123;
        internal CheckBox txtSysProdMPG123;
        internal TextBox txtSysProdCode124;
        internal TextBox txtSysProdDescrip124;
        internal TextBox txtSysProdSName124;
        internal CheckBox txtSysProdMPG124;
        internal TextBox txtSysProdCode125;
        internal TextBox txtSysProdDescrip125;
        internal TextBox txtSysProdSName125;
        internal CheckBox txtSysProdMPG125;
        internal TextBox txtSysProdCode126;
        internal TextBox txtSysProdDescrip126;
        internal TextBox txtSysProdSName126;
        internal CheckBox txtSysProdMPG126;
        internal TextBox txtSysProdCode127;
        internal TextBox txtSysProdDescrip127;
        internal TextBox txtSysProdSName127;
        internal CheckBox txtSysProdMPG127;
        internal TextBox txtSysProdCode128;
        internal TextBox txtSysProdDescrip128;
        internal TextBox txtSysProdSName128;
        internal CheckBox txtSysProdMPG128;
        internal TextBox txtSysProdCode129;
        internal TextBox txtSysProdDescrip129;
        internal TextBox txtSysProdSName129;
        internal CheckBox txtSysProdMPG129;
        internal TextBox txtSysProdCode130;
        internal TextBox txtSysProdDescrip130;
        internal TextBox txtSysProdSName130;
        internal CheckBox txtSysProdMPG130;
        internal TextBox txtSysProdCode131;
        internal TextBox txtSysProdDescrip131;
        internal TextBox txtSysProdSName131;
        internal CheckBox txtSysProdMPG131;
        internal TextBox txtSysProdCode132;
        internal TextBox txtSysProdDescrip132;
        internal TextBox txtSysProdSName132;
        internal CheckBox txtSysProdMPG132;
        internal TextBox txtSysProdCode133;
        internal TextBox txtSysProdDescrip133;
        internal TextBox txtSysProdSName133;
        internal CheckBox txtSysProdMPG133;
        internal TextBox txtSysProdCode134;
        internal TextBox txtSysProdDescrip134;
        internal TextBox txtSysProdSName134;
        internal CheckBox txtSysProdMPG134;
        internal TextBox txtSysProdCode135;
        internal TextBox txtSysProdDescrip135;
        internal TextBox txtSysProdSName135;
        internal CheckBox txtSysProdMPG135;
        internal TextBox txtSysProdCode136;
        internal TextBox txtSysProdDescrip136;
        internal TextBox txtSysProdSName136;
        internal CheckBox txtSysProdMPG136;
        internal TextBox txtSysProdCode137;
        internal TextBox txtSysProdDescrip137;
        internal TextBox txtSysProdSName137;
        internal CheckBox txtSysProdMPG137;
        internal TextBox txtSysProdCode138;
        internal TextBox txtSysProdDescrip138;
        internal TextBox txtSysProdSName138;
        internal CheckBox txtSysProdMPG138;
        internal TextBox txtSysProdCode139;
        internal TextBox txtSysProdDescrip139;
        internal TextBox txtSysProdSName139;
        internal CheckBox txtSysProdMPG139;
        internal TextBox txtSysProdCode140;
        internal TextBox txtSysProdDescrip140;
        internal TextBox txtSysProdSName140;
        internal CheckBox txtSysProdMPG140;
        internal TextBox txtSysProdCode141;
        internal TextBox txtSysProdDescrip141;
        internal TextBox txtSysProdSName141;
        internal CheckBox txtSysProdMPG141;
        internal TextBox txtSysProdCode142;
        internal TextBox txtSysProdDescrip142;
        internal TextBox txtSysProdSName142;
        internal CheckBox txtSysProdMPG142;
        internal TextBox txtSysProdCode143;
        internal TextBox txtSysProdDescrip143;
        internal TextBox txtSysProdSName143;
        internal CheckBox txtSysProdMPG143;
        internal TextBox txtSysProdCode144;
        internal TextBox txtSysProdDescrip144;
        internal TextBox txtSysProdSName144;
        internal CheckBox txtSysProdMPG144;
        internal TextBox txtSysProdCode145;
        internal TextBox txtSysProdDescrip145;
        internal TextBox txtSysProdSName145;
        internal CheckBox txtSysProdMPG145;
        internal TextBox txtSysProdCode146;
        internal TextBox txtSysProdDescrip146;
        internal TextBox txtSysProdSName146;
        internal CheckBox txtSysProdMPG146;
        internal TextBox txtSysProdCode147;
        internal TextBox txtSysProdDescrip147;
        internal TextBox txtSysProdSName147;
        internal CheckBox txtSysProdMPG147;
        internal TextBox txtSysProdCode148;
        internal TextBox txtSysProdDescrip148;
        internal TextBox txtSysProdSName148;
        internal CheckBox txtSysProdMPG148;
        internal TextBox txtSysProdCode149;
        internal TextBox txtSysProdDescrip149;
        internal TextBox txtSysProdSName149;
        internal CheckBox txtSysProdMPG149;
        internal TextBox txtSysProdCode150;
        internal TextBox txtSysProdDescrip150;
        internal TextBox txtSysProdSName150;
        internal CheckBox txtSysProdMPG150;
        internal TabItem TABProductRestriction;
        internal TextBox txtSysPrdRestcode0;
        internal TextBox txtSysPrdRestDescrip0;
        internal TextBox txtSysPrdRestcode1;
        internal TextBox txtSysPrdRestDescrip1;
        internal TextBox txtSysPrdRestcode2;
        internal TextBox txtSysPrdRestDescrip2;
        internal TextBox txtSysPrdRestcode3;
        internal TextBox txtSysPrdRestDescrip3;
        internal TextBox txtSysPrdRestcode4;
        internal TextBox txtSysPrdRestDescrip4;
        internal TextBox txtSysPrdRestcode5;
        internal TextBox txtSysPrdRestDescrip5;
        internal TextBox txtSysPrdRestcode6;
        internal TextBox txtSysPrdRestDescrip6;
        internal TextBox txtSysPrdRestcode7;
        internal TextBox txtSysPrdRestDescrip7;
        internal TextBox txtSysPrdRestcode8;
        internal TextBox txtSysPrdRestDescrip8;
        internal TextBox txtSysPrdRestcode9;
        internal TextBox txtSysPrdRestDescrip9;
        internal TextBox txtSysPrdRestcode10;
        internal TextBox txtSysPrdRestDescrip10;
        internal TextBox txtSysPrdRestcode11;
        internal TextBox txtSysPrdRestDescrip11;
        internal TextBox txtSysPrdRestcode12;
        internal TextBox txtSysPrdRestDescrip12;
        internal TextBox txtSysPrdRestcode13;
        internal TextBox txtSysPrdRestDescrip13;
        internal TextBox txtSysPrdRestcode14;
        internal TextBox txtSysPrdRestDescrip14;
        internal TextBox txtSysPrdRestcode15;
        internal TextBox txtSysPrdRestDescrip15;
        internal TabItem TABQuantityRestriction;
        internal TextBox txtSysQtyRestCode0;
        internal TextBox txtSysQtyRestDescrip0;
        internal TextBox txtSysQtyRestCode1;
        internal TextBox txtSysQtyRestDescrip1;
        internal TextBox txtSysQtyRestCode2;
        internal TextBox txtSysQtyRestDescrip2;
        internal TextBox txtSysQtyRestCode3;
        internal TextBox txtSysQtyRestDescrip3;
        internal TextBox txtSysQtyRestCode4;
        internal TextBox txtSysQtyRestDescrip4;
        internal TextBox txtSysQtyRestCode5;
        internal TextBox txtSysQtyRestDescrip5;
        internal TextBox txtSysQtyRestCode6;
        internal TextBox txtSysQtyRestDescrip6;
        internal TextBox txtSysQtyRestCode7;
        internal TextBox txtSysQtyRestDescrip7;
        internal TextBox txtSysQtyRestCode8;
        internal TextBox txtSysQtyRestDescrip8;
        internal TextBox txtSysQtyRestCode9;
        internal TextBox txtSysQtyRestDescrip9;
        internal TextBox txtSysQtyRestCode10;
        internal TextBox txtSysQtyRestDescrip10;
        internal TextBox txtSysQtyRestCode11;
        internal TextBox txtSysQtyRestDescrip11;
        internal TextBox txtSysQtyRestCode12;
        internal TextBox txtSysQtyRestDescrip12;
        internal TextBox txtSysQtyRestCode13;
        internal TextBox txtSysQtyRestDescrip13;
        internal TextBox txtSysQtyRestCode14;
        internal TextBox txtSysQtyRestDescrip14;
        internal TextBox txtSysQtyRestCode15;
        internal TextBox txtSysQtyRestDescrip15;
        internal TabItem TABMessagePrompts;
        internal TextBox txtSysMsgPromptID0;
        internal TextBox txtSysMsgPromptDescrip0;
        internal TextBox txtSysMsgPromptType0;
        internal TextBox txtSysMsgPromptLength0;
        internal TextBox txtSysMsgPromptID1;
        internal TextBox txtSysMsgPromptDescrip1;
        internal TextBox txtSysMsgPromptType1;
        internal TextBox txtSysMsgPromptLength1;
        internal TextBox txtSysMsgPromptID2;
        internal TextBox txtSysMsgPromptDescrip2;
        internal TextBox txtSysMsgPromptType2;
        internal TextBox txtSysMsgPromptLength2;
        internal TextBox txtSysMsgPromptID3;
        internal TextBox txtSysMsgPromptDescrip3;
        internal TextBox txtSysMsgPromptType3;
        internal TextBox txtSysMsgPromptLength3;
        internal TextBox txtSysMsgPromptID4;
        internal TextBox txtSysMsgPromptDescrip4;
        internal TextBox txtSysMsgPromptType4;
        internal TextBox txtSysMsgPromptLength4;
        internal TextBox txtSysMsgPromptID5;
        internal TextBox txtSysMsgPromptDescrip5;
        internal TextBox txtSysMsgPromptType5;
        internal TextBox txtSysMsgPromptLength5;
        internal TextBox txtSysMsgPromptID6;
        internal TextBox txtSysMsgPromptDescrip6;
        internal TextBox txtSysMsgPromptType6;
        internal TextBox txtSysMsgPromptLength6;
        internal TextBox txtSysMsgPromptID7;
        internal TextBox txtSysMsgPromptDescrip7;
        internal TextBox txtSysMsgPromptType7;
        internal TextBox txtSysMsgPromptLength7;
        internal TextBox txtSysMsgPromptID8;
        internal TextBox txtSysMsgPromptDescrip8;
        internal TextBox txtSysMsgPromptType8;
        internal TextBox txtSysMsgPromptLength8;
        internal TextBox txtSysMsgPromptID9;
        internal TextBox txtSysMsgPromptDescrip9;
        internal TextBox txtSysMsgPromptType9;
        internal TextBox txtSysMsgPromptLength9;
        internal TextBox txtSysMsgPromptID10;
        internal TextBox txtSysMsgPromptDescrip10;
        internal TextBox txtSysMsgPromptType10;
        internal TextBox txtSysMsgPromptLength10;
        internal TextBox txtSysMsgPromptID11;
        internal TextBox txtSysMsgPromptDescrip11;
        internal TextBox txtSysMsgPromptType11;
        internal TextBox txtSysMsgPromptLength11;
        internal TextBox txtSysMsgPromptID12;
        internal TextBox txtSysMsgPromptDescrip12;
        internal TextBox txtSysMsgPromptType12;
        internal TextBox txtSysMsgPromptLength12;
        internal TextBox txtSysMsgPromptID13;
        internal TextBox txtSysMsgPromptDescrip13;
        internal TextBox txtSysMsgPromptType13;
        internal TextBox txtSysMsgPromptLength13;
        internal TextBox txtSysMsgPromptID14;
        internal TextBox txtSysMsgPromptDescrip14;
        internal TextBox txtSysMsgPromptType14;
        internal TextBox txtSysMsgPromptLength14;
        internal TextBox txtSysMsgPromptID15;
        internal TextBox txtSysMsgPromptDescrip15;
        internal TextBox txtSysMsgPromptType15;
        internal TextBox txtSysMsgPromptLength15;
        /// <summary>
        /// There is no prompt row 16; the box after 15 is numbered 36. It is reached only through
        /// the jump in loadMsgPrmtLine.
        /// </summary>
        internal TextBox txtSysMsgPromptID36;
        internal TextBox txtSysMsgPromptDescrip36;
        internal TextBox txtSysMsgPromptType36;
        internal TextBox txtSysMsgPromptLength36;
        internal TextBox txtSysMsgPromptID17;
        internal TextBox txtSysMsgPromptDescrip17;
        internal TextBox txtSysMsgPromptType17;
        internal TextBox txtSysMsgPromptLength17;
        internal TextBox txtSysMsgPromptID18;
        internal TextBox txtSysMsgPromptDescrip18;
        internal TextBox txtSysMsgPromptType18;
        internal TextBox txtSysMsgPromptLength18;
        internal TextBox txtSysMsgPromptID19;
        internal TextBox txtSysMsgPromptDescrip19;
        internal TextBox txtSysMsgPromptType19;
        internal TextBox txtSysMsgPromptLength19;
        internal TextBox txtSysMsgPromptID20;
        internal TextBox txtSysMsgPromptDescrip20;
        internal TextBox txtSysMsgPromptType20;
        internal TextBox txtSysMsgPromptLength20;
        internal TabItem TABChipKeyLower;
        internal TextBox txtSysChipKeyLowLimitCode0;
        internal TextBox txtSysChipKeyLowLimitDescrip0;
        internal TextBox txtSysChipKeyLowLimitCode1;
        internal TextBox txtSysChipKeyLowLimitDescrip1;
        internal TextBox txtSysChipKeyLowLimitCode2;
        internal TextBox txtSysChipKeyLowLimitDescrip2;
        internal TextBox txtSysChipKeyLowLimitCode3;
        internal TextBox txtSysChipKeyLowLimitDescrip3;
        internal TextBox txtSysChipKeyLowLimitCode4;
        internal TextBox txtSysChipKeyLowLimitDescrip4;
        internal TextBox txtSysChipKeyLowLimitCode5;
        internal TextBox txtSysChipKeyLowLimitDescrip5;
        internal TextBox txtSysChipKeyLowLimitCode6;
        internal TextBox txtSysChipKeyLowLimitDescrip6;
        internal TextBox txtSysChipKeyLowLimitCode7;
        internal TextBox txtSysChipKeyLowLimitDescrip7;
        internal TextBox txtSysChipKeyLowLimitCode8;
        internal TextBox txtSysChipKeyLowLimitDescrip8;
        internal TextBox txtSysChipKeyLowLimitCode9;
        internal TextBox txtSysChipKeyLowLimitDescrip9;
        internal TextBox txtSysChipKeyLowLimitCode10;
        internal TextBox txtSysChipKeyLowLimitDescrip10;
        internal TextBox txtSysChipKeyLowLimitCode11;
        internal TextBox txtSysChipKeyLowLimitDescrip11;
        internal TextBox txtSysChipKeyLowLimitCode12;
        internal TextBox txtSysChipKeyLowLimitDescrip12;
        internal TextBox txtSysChipKeyLowLimitCode13;
        internal TextBox txtSysChipKeyLowLimitDescrip13;
        internal TextBox txtSysChipKeyLowLimitCode14;
        internal TextBox txtSysChipKeyLowLimitDescrip14;
        internal TabItem TABChipKeyUpper;
        internal TextBox txtSysChipKeyUpperLimitCode0;
        internal TextBox txtSysChipKeyUpperLimitDescrip0;
        internal TextBox txtSysChipKeyUpperLimitCode1;
        internal TextBox txtSysChipKeyUpperLimitDescrip1;
        internal TextBox txtSysChipKeyUpperLimitCode2;
        internal TextBox txtSysChipKeyUpperLimitDescrip2;
        internal TextBox txtSysChipKeyUpperLimitCode3;
        internal TextBox txtSysChipKeyUpperLimitDescrip3;
        internal TextBox txtSysChipKeyUpperLimitCode4;
        internal TextBox txtSysChipKeyUpperLimitDescrip4;
        internal TextBox txtSysChipKeyUpperLimitCode5;
        internal TextBox txtSysChipKeyUpperLimitDescrip5;
        internal TextBox txtSysChipKeyUpperLimitCode6;
        internal TextBox txtSysChipKeyUpperLimitDescrip6;
        internal TextBox txtSysChipKeyUpperLimitCode7;
        internal TextBox txtSysChipKeyUpperLimitDescrip7;
        internal TextBox txtSysChipKeyUpperLimitCode8;
        internal TextBox txtSysChipKeyUpperLimitDescrip8;
        internal TextBox txtSysChipKeyUpperLimitCode9;
        internal TextBox txtSysChipKeyUpperLimitDescrip9;
        internal TextBox txtSysChipKeyUpperLimitCode10;
        internal TextBox txtSysChipKeyUpperLimitDescrip10;
        internal TextBox txtSysChipKeyUpperLimitCode11;
        internal TextBox txtSysChipKeyUpperLimitDescrip11;
        internal TextBox txtSysChipKeyUpperLimitCode12;
        internal TextBox txtSysChipKeyUpperLimitDescrip12;
        internal TextBox txtSysChipKeyUpperLimitCode13;
        internal TextBox txtSysChipKeyUpperLimitDescrip13;
        internal TextBox txtSysChipKeyUpperLimitCode14;
        internal TextBox txtSysChipKeyUpperLimitDescrip14;
        internal TabItem TABChipDailyLimits;
        internal TextBox txtSysChipKeyDailyLimitCode0;
        internal TextBox txtSysChipKeyDailyLimitDescrip0;
        internal TextBox txtSysChipKeyDailyLimitCode1;
        internal TextBox txtSysChipKeyDailyLimitDescrip1;
        internal TextBox txtSysChipKeyDailyLimitCode2;
        internal TextBox txtSysChipKeyDailyLimitDescrip2;
        internal TextBox txtSysChipKeyDailyLimitCode3;
        internal TextBox txtSysChipKeyDailyLimitDescrip3;
        internal TextBox txtSysChipKeyDailyLimitCode4;
        internal TextBox txtSysChipKeyDailyLimitDescrip4;
        internal TextBox txtSysChipKeyDailyLimitCode5;
        internal TextBox txtSysChipKeyDailyLimitDescrip5;
        internal TextBox txtSysChipKeyDailyLimitCode6;
        internal TextBox txtSysChipKeyDailyLimitDescrip6;
        internal TextBox txtSysChipKeyDailyLimitCode7;
        internal TextBox txtSysChipKeyDailyLimitDescrip7;
        internal TextBox txtSysChipKeyDailyLimitCode8;
        internal TextBox txtSysChipKeyDailyLimitDescrip8;
        internal TextBox txtSysChipKeyDailyLimitCode9;
        internal TextBox txtSysChipKeyDailyLimitDescrip9;
        internal TabItem TABChipKeyMethods;
        internal TextBox txtSysChipKeyMethodCode0;
        internal TextBox txtSysChipKeyMethodDescrip0;
        internal TextBox txtSysChipKeyMethodCode1;
        internal TextBox txtSysChipKeyMethodDescrip1;
        internal TextBox txtSysChipKeyMethodCode2;
        internal TextBox txtSysChipKeyMethodDescrip2;
        internal TextBox txtSysChipKeyMethodCode3;
        internal TextBox txtSysChipKeyMethodDescrip3;
        internal TextBox txtSysChipKeyMethodCode4;
        internal TextBox txtSysChipKeyMethodDescrip4;
        internal TabItem TABCardStatus;
        internal TextBox txtSysCardStatuscode0;
        internal TextBox txtSysCardStatusDescrip0;
        internal TextBox txtSysCardStatuscode1;
        internal TextBox txtSysCardStatusDescrip1;
        internal TextBox txtSysCardStatuscode2;
        internal TextBox txtSysCardStatusDescrip2;
        internal TextBox txtSysCardStatuscode3;
        internal TextBox txtSysCardStatusDescrip3;
        internal TextBox txtSysCardStatuscode4;
        internal TextBox txtSysCardStatusDescrip4;
        internal TextBox txtSysCardStatuscode5;
        internal TextBox txtSysCardStatusDescrip5;
        internal TextBox txtSysCardStatuscode6;
        internal TextBox txtSysCardStatusDescrip6;
        internal TextBox txtSysCardStatuscode7;
        internal TextBox txtSysCardStatusDescrip7;
        internal TextBox txtSysCardStatuscode8;
        internal TextBox txtSysCardStatusDescrip8;
        internal TextBox txtSysCardStatuscode9;
        internal TextBox txtSysCardStatusDescrip9;
        internal TextBox txtSysCardStatuscode10;
        internal TextBox txtSysCardStatusDescrip10;
        internal TextBox txtSysCardStatuscode11;
        internal TextBox txtSysCardStatusDescrip11;
        internal TextBox txtSysCardStatuscode12;
        internal TextBox txtSysCardStatusDescrip12;
        internal TextBox txtSysCardStatuscode13;
        internal TextBox txtSysCardStatusDescrip13;
        internal TextBox txtSysCardStatuscode14;
        internal TextBox txtSysCardStatusDescrip14;
        internal TextBox txtSysCardStatuscode15;
        internal TextBox txtSysCardStatusDescrip15;
        internal TabItem TABCardTypes;
        internal TextBox txtSysCardTypeCode0;
        internal TextBox txtSysCardTypeDescrip0;
        internal TextBox txtSysCardTypeCode1;
        internal TextBox txtSysCardTypeDescrip1;
        internal TextBox txtSysCardTypeCode2;
        internal TextBox txtSysCardTypeDescrip2;
        internal TextBox txtSysCardTypeCode3;
        internal TextBox txtSysCardTypeDescrip3;
        internal TextBox txtSysCardTypeCode4;
        internal TextBox txtSysCardTypeDescrip4;
        internal TextBox txtSysCardTypeCode5;
        internal TextBox txtSysCardTypeDescrip5;
        internal TextBox txtSysCardTypeCode6;
        internal TextBox txtSysCardTypeDescrip6;
        internal TextBox txtSysCardTypeCode7;
        internal TextBox txtSysCardTypeDescrip7;
        internal TextBox txtSysCardTypeCode8;
        internal TextBox txtSysCardTypeDescrip8;
        internal TextBox txtSysCardTypeCode9;
        internal TextBox txtSysCardTypeDescrip9;
        internal TextBox txtSysCardTypeCode10;
        internal TextBox txtSysCardTypeDescrip10;
        internal TextBox txtSysCardTypeCode11;
        internal TextBox txtSysCardTypeDescrip11;
        internal TextBox txtSysCardTypeCode12;
        internal TextBox txtSysCardTypeDescrip12;
        internal TextBox txtSysCardTypeCode13;
        internal TextBox txtSysCardTypeDescrip13;
        internal TextBox txtSysCardTypeCode14;
        internal TextBox txtSysCardTypeDescrip14;
        internal TextBox txtSysCardTypeCode15;
        internal TextBox txtSysCardTypeDescrip15;
        internal TextBox txtSysCardTypeCode16;
        internal TextBox txtSysCardTypeDescrip16;
        internal TextBox txtSysCardTypeCode17;
        internal TextBox txtSysCardTypeDescrip17;
        internal TextBox txtSysCardTypeCode18;
        internal TextBox txtSysCardTypeDescrip18;
        internal TextBox txtSysCardTypeCode19;
        internal TextBox txtSysCardTypeDescrip19;
        internal TextBox txtSysCardTypeCode20;
        internal TextBox txtSysCardTypeDescrip20;
        internal TextBox txtSysCardTypeCode21;
        internal TextBox txtSysCardTypeDescrip21;
        internal TextBox txtSysCardTypeCode22;
        internal TextBox txtSysCardTypeDescrip22;
        internal TextBox txtSysCardTypeCode23;
        internal TextBox txtSysCardTypeDescrip23;
        internal TextBox txtSysCardTypeCode24;
        internal TextBox txtSysCardTypeDescrip24;
        internal TextBox txtSysCardTypeCode25;
        internal TextBox txtSysCardTypeDescrip25;
        internal TextBox txtSysCardTypeCode26;
        internal TextBox txtSysCardTypeDescrip26;
        internal TextBox txtSysCardTypeCode27;
        internal TextBox txtSysCardTypeDescrip27;
        internal TextBox txtSysCardTypeCode28;
        internal TextBox txtSysCardTypeDescrip28;
        internal TextBox txtSysCardTypeCode29;
        internal TextBox txtSysCardTypeDescrip29;
        internal TextBox txtSysCardTypeCode30;
        internal TextBox txtSysCardTypeDescrip30;
        internal TextBox txtSysCardTypeCode31;
        internal TextBox txtSysCardTypeDescrip31;
        internal TextBox txtSysCardTypeCode32;
        internal TextBox txtSysCardTypeDescrip32;
        internal TextBox txtSysCardTypeCode33;
        internal TextBox txtSysCardTypeDescrip33;
        internal TextBox txtSysCardTypeCode34;
        internal TextBox txtSysCardTypeDescrip34;
        internal TextBox txtSysCardTypeCode35;
        internal TextBox txtSysCardTypeDescrip35;
        internal TextBox txtSysCardTypeCode36;
        internal TextBox txtSysCardTypeDescrip36;
        internal TextBox txtSysCardTypeCode37;
        internal TextBox txtSysCardTypeDescrip37;
        internal TextBox txtSysCardTypeCode38;
        internal TextBox txtSysCardTypeDescrip38;
        internal TextBox txtSysCardTypeCode39;
        internal TextBox txtSysCardTypeDescrip39;
        internal TextBox txtSysCardTypeCode40;
        internal TextBox txtSysCardTypeDescrip40;
        internal TextBox txtSysCardTypeCode41;
        internal TextBox txtSysCardTypeDescrip41;
        internal TextBox txtSysCardTypeCode42;
        internal TextBox txtSysCardTypeDescrip42;
        internal TextBox txtSysCardTypeCode43;
        internal TextBox txtSysCardTypeDescrip43;
        internal TextBox txtSysCardTypeCode44;
        internal TextBox txtSysCardTypeDescrip44;
        internal TextBox txtSysCardTypeCode45;
        internal TextBox txtSysCardTypeDescrip45;
        internal TextBox txtSysCardTypeCode46;
        internal TextBox txtSysCardTypeDescrip46;
        internal TextBox txtSysCardTypeCode47;
        internal TextBox txtSysCardTypeDescrip47;
        internal TextBox txtSysCardTypeCode48;
        internal TextBox txtSysCardTypeDescrip48;
        internal TextBox txtSysCardTypeCode49;
        internal TextBox txtSysCardTypeDescrip49;
        internal TextBox txtSysCardTypeCode50;
        internal TextBox txtSysCardTypeDescrip50;
        internal TextBox txtSysCardTypeCode51;
        internal TextBox txtSysCardTypeDescrip51;
        internal TextBox txtSysCardTypeCode52;
        internal TextBox txtSysCardTypeDescrip52;
        internal TextBox txtSysCardTypeCode53;
        internal TextBox txtSysCardTypeDescrip53;
        internal TextBox txtSysCardTypeCode54;
        internal TextBox txtSysCardTypeDescrip54;
        internal TextBox txtSysCardTypeCode55;
        internal TextBox txtSysCardTypeDescrip55;
        internal TextBox txtSysCardTypeCode56;
        internal TextBox txtSysCardTypeDescrip56;
        internal TextBox txtSysCardTypeCode57;
        internal TextBox txtSysCardTypeDescrip57;
        internal TextBox txtSysCardTypeCode58;
        internal TextBox txtSysCardTypeDescrip58;
        internal TextBox txtSysCardTypeCode59;
        internal TextBox txtSysCardTypeDescrip59;
        internal TextBox txtSysCardTypeCode60;
        internal TextBox txtSysCardTypeDescrip60;
        internal TextBox txtSysCardTypeCode61;
        internal TextBox txtSysCardTypeDescrip61;
        internal TextBox txtSysCardTypeCode62;
        internal TextBox txtSysCardTypeDescrip62;
        internal TextBox txtSysCardTypeCode63;
        internal TextBox txtSysCardTypeDescrip63;
        internal TextBox txtSysCardTypeCode64;
        internal TextBox txtSysCardTypeDescrip64;

        /// <summary>
        /// Scratch string holding the control name being looked up, shared by every load and save
        /// method. loadResLine also leaves caught exception text here.
        /// </summary>
        volatile string objects;

        /// <summary>
        /// Fills the general tabs from the single SYSTEM row, then the code tabs. Each flag field
        /// must come back as a boxed bool and the rate as a boxed decimal. Anything else makes its
        /// cast throw and stops the load before the text fields are filled.
        /// </summary>
        public void GetSystemSettings()
        {
            DataAccess.Query = "SELECT * FROM SYSTEM";
            DataAccess.LoadRecord();

            // Exactly one of the two radio buttons is checked from this single flag.
            if ((bool)DataAccess.GetFieldData("SYFSCACCTCARDS"))
            {
                this.rtbFSCAcctCards.IsChecked = true;
            }
            else
            {
                this.rtbFSCNotAcctCards.IsChecked = true;
            }

            // Any stored rate above 1 checks the box, and saving writes a checked box back as 12.
            // A stored 6 therefore becomes 12 after the next save if the box is left checked. The
            // cast needs the field to come back as a boxed decimal.
            if ((decimal)DataAccess.GetFieldData("SYCARDUPDATERATE") > 1) { ckbCardUpdate.IsChecked = true; }

            // These only ever check a box. A false field leaves the box as it was, so the result
            // depends on its state before the call.
            if ((bool)DataAccess.GetFieldData("SYGALLONS")) { this.ckbGallons.IsChecked = true; }
            if ((bool)DataAccess.GetFieldData("SYMPG")) { this.ckbMiles.IsChecked = true; }
            if ((bool)DataAccess.GetFieldData("SYAUTOPIN")) { this.ckbAutoPin.IsChecked = true; }
            if ((bool)DataAccess.GetFieldData("SYRWCHIPKEY")) { this.ckbRWChipkey.IsChecked = true; }
            if ((bool)DataAccess.GetFieldData("SYMOREPRODS")) { this.ckbMoreProducts.IsChecked = true; }

            if ((bool)DataAccess.GetFieldData("SYFSCBADIGCHK")) { this.ckbSingleDigits.IsChecked = true; }
            if ((bool)DataAccess.GetFieldData("SYFSCBADODOMSAMEDIG"))  { this.ckbSameDigit.IsChecked = true; }
            if ((bool)DataAccess.GetFieldData("SYFSCBADODOMSEQ"))  { this.ckbSequentialVals.IsChecked = true; }
            if ((bool)DataAccess.GetFieldData("SYFSCBADODOMTRACK")) { this.ckbNoDateRange.IsChecked = true; }

            // ToString is called on the returned object, so a null return throws
            // NullReferenceException here and in the lines below.
            this.txtCompanyName.Text = DataAccess.GetFieldData("SYCOMPANYNAME").ToString();

            this.txtAcctUser1.Text = DataAccess.GetFieldData("SYFSCACCTUSER1").ToString();
            this.txtAcctUser2.Text = DataAccess.GetFieldData("SYFSCACCTUSER2").ToString();
            this.txtAcctUser3.Text = DataAccess.GetFieldData("SYFSCACCTUSER3").ToString();
            this.txtAcctUser4.Text = DataAccess.GetFieldData("SYFSCACCTUSER4").ToString();

            this.txtCardUser1.Text = DataAccess.GetFieldData("SYFSCCARDUSER1").ToString();
            this.txtCardUser2.Text = DataAccess.GetFieldData("SYFSCCARDUSER2").ToString();

            this.txtCardTitle1.Text = DataAccess.GetFieldData("SYCARDUSERFIELD1TITLE").ToString();
            this.txtCardShortName1.Text = DataAccess.GetFieldData("SYCARDUSERFIELD1SHORTNAME").ToString();
            this.txtCardTitle2.Text = DataAccess.GetFieldData("SYCARDUSERFIELD2TITLE").ToString();
            this.txtCardShortName2.Text = DataAccess.GetFieldData("SYCARDUSERFIELD2SHORTNAME").ToString();
            this.txtMiscEntryTitle.Text = DataAccess.GetFieldData("SYMISCENTRYTITLE").ToString();
            
            // The code tabs load after the flags and titles. Their first boxes must still be empty
            // for LoadArray to fill them.
            this.LoadOtherSystemSettings();

        }



        public void LoadOtherSystemSettings()
        {
            // codeSoFar holds the prefix of the group being collected. Empty means no group has
            // started yet.
            string sysCodeKey = "", codeSoFar = "";

            // The ORDER BY keeps each prefix group in one unbroken run. Without it a group could
            // arrive in pieces. LoadArray fills a tab only while the tab's first box is empty, so
            // every piece after the first would be dropped.
            DataAccess.Query = "SELECT * FROM SYSTEMCODES " +
                                "ORDER BY SYSTEMCODEKEYID";

            DataAccess.LoadRecord();

            // The loop ends only once DataAccess.ConnectionBroken is true. The LoadRecord at the
            // bottom of each pass is what moves it forward, so a pass that skips that call never
            // lets the loop finish.
            while (!DataAccess.ConnectionBroken)
            {
                sysCodeKey = DataAccess.GetFieldData("SYSTEMCODEKEYID").ToString();

                // Rows arrive sorted, so all codes with the same two-character prefix come
                // together. A change of prefix means the previous group is complete, and that
                // group goes to LoadArray before the list is reused. A key shorter than two
                // characters makes Substring throw ArgumentOutOfRangeException.
                if (sysCodeKey.Substring(0, 2) != codeSoFar)
                {
                    if (codeSoFar != "") { LoadArray(ref sysArray); }
                    // Clear also runs for the first group, so rows left in the shared list by an
                    // earlier call never mix into the new group. The load methods copy each string
                    // into a text box before returning, so clearing after LoadArray loses nothing.
                    sysArray.Clear();
                    codeSoFar = sysCodeKey.Substring(0, 2);
                }

                // Every row needs SYSTEMCODEMPG to come back as a boxed bool, even in groups that
                // never show an MPG flag. Anything else makes the cast throw and ends the whole
                // load part way through.
                sysArray.Add(new systemCode
                {
                    syscode = sysCodeKey,
                    sysdescrip = DataAccess.GetFieldData("SYSTEMCODEDESCRIP").ToString(),
                    syssname = DataAccess.GetFieldData("SYSTEMCODESNAME").ToString(),
                    sysmpg = (bool)DataAccess.GetFieldData("SYSTEMCODEMPG")
                });

                DataAccess.LoadRecord();
            }

            // The last group has no later prefix change to flush it, so it is loaded here. The
            // codeSoFar check skips the call when no row was read. That matters because LoadArray
            // reads sysArray[0] and would throw on an empty list.
            if (codeSoFar != "") { LoadArray(ref sysArray); }
        }



        /// <summary>
        /// Sends a finished group to its tab by the prefix of its first key. A tab is filled only
        /// while its first box is still empty. A second load on the same page therefore keeps what
        /// is on screen, and a group whose tab already holds data is skipped whole. Prefixes not
        /// listed here are read and discarded. The list must hold at least one row.
        /// </summary>
        public void LoadArray(ref List<systemCode> sysArray)
        {
            switch (sysArray[0].syscode.Substring(0, 2))
            {
                // Groups 01 and 02 share the reasonability tab: 01 starts at row 0 and 02 at row
                // 1. With a single 01 code each group keeps its own row. A second 01 code fills
                // row 1, and group 02 then finds txtSyscode1 taken and is not shown.
                case "01":
                    if (string.IsNullOrEmpty(txtSyscode0.Text)) { loadResLine("0", sysArray); }
                    break;

                case "02":
                    if (string.IsNullOrEmpty(txtSyscode1.Text)) { loadResLine("1", sysArray); }
                    break;

                case "10":
                    if (string.IsNullOrEmpty(txtSysProdCode1.Text)) { loadProdLine("1", sysArray); }
                    break;

                case "11":
                    if (string.IsNullOrEmpty(txtSysPrdRestcode0.Text)) { loadPrdResLine("0", sysArray); }
                    break;

                case "12":                            
                    if (string.IsNullOrEmpty(txtSysQtyRestCode0.Text)) { loadQtyResLine("0", sysArray); }
                    break;

                case "13":
                    if (string.IsNullOrEmpty(txtSysMsgPromptID0.Text)) { loadMsgPrmtLine("0", sysArray); }
                    break;

                case "20":
                    if (string.IsNullOrEmpty(txtSysChipKeyLowLimitCode0.Text)) { loadChipKeyLowerLine("0", sysArray); }
                    break;

                case "21":
                    if (string.IsNullOrEmpty(txtSysChipKeyUpperLimitCode0.Text)) { loadChipKeyUpperLine("0", sysArray); }
                    break;

                case "22":
                    if (string.IsNullOrEmpty(txtSysChipKeyDailyLimitCode0.Text)) { loadChipKeyDailyLimitLine("0", sysArray); }
                    break;

                case "23":
                    if (string.IsNullOrEmpty(txtSysChipKeyMethodCode0.Text)) { loadChipKeyMethodLine("0", sysArray); }
                    break;

                case "40":
                    if (string.IsNullOrEmpty(txtSysCardStatuscode0.Text)) { loadCardStatusLine("0", sysArray); }
                    break;

                case "41":
                    if (string.IsNullOrEmpty(txtSysCardTypeCode0.Text)) { loadCardTypeLine("0", sysArray); }
                    break;
            }
        }

        //   *****  load arrays with values *****
        private void loadResLine(string row, List<systemCode> res)
        {
            // Each row looks up its two boxes by name. Past the last box (txtSyscode15), FindName
            // returns null and setting Text throws NullReferenceException, a SystemException,
            // which is caught here. The rows loaded so far stay, the rest are dropped, and the
            // exception text is left in objects. Example: 18 codes starting at row 0 fill rows 0
            // to 15 and lose two.
            try
            {
                for (int lineIndex = 0; lineIndex < res.Count; lineIndex++)
                {
                    objects = "txtSyscode" + row.ToString();
                    // If a name belongs to an element that is not a TextBox, the cast throws
                    // InvalidCastException, which this method also catches.
                    TextBox object1 = (TextBox)this.FindName(objects);
                    object1.Text = res[lineIndex].syscode;

                    objects = "txtSysDescrip" + row.ToString();
                    TextBox object2 = (TextBox)this.FindName(objects);
                    object2.Text = res[lineIndex].sysdescrip;
                    // row is kept as a string because it is appended to control names. Each pass
                    // parses it, adds one and turns it back into text, so "9" becomes "10" and
                    // finds txtSyscode10.
                    row = Convert.ToString(Convert.ToInt32(row) + 1);
                }
            }
            catch (SystemException e)
            {
                objects = e.ToString();
            }

        }

        //   *****  load arrays with values *****
        private void loadProdLine(string row, List<systemCode> prod)
        {

            // Nothing catches here. More product codes than the 150 boxes from row 1 makes
            // FindName return null at txtSysProdCode151, and the NullReferenceException leaves
            // GetSystemSettings. The same holds for every load method below; only loadResLine
            // catches.
            for (int lineIndex = 0; lineIndex < prod.Count; lineIndex++)
            {
                objects = "txtSysProdCode" + row.ToString();
                TextBox object1 = (TextBox)this.FindName(objects);
                object1.Text = prod[lineIndex].syscode;

                objects = "txtSysProdDescrip" + row.ToString();
                TextBox object2 = (TextBox)this.FindName(objects);
                object2.Text = prod[lineIndex].sysdescrip;

                objects = "txtSysProdSName" + row.ToString();
                TextBox object3 = (TextBox)this.FindName(objects);
                object3.Text = prod[lineIndex].syssname;

                objects = "txtSysProdMPG" + row.ToString();
                // The MPG controls are CheckBoxes despite their txt prefix, so the cast is to
                // CheckBox. Both this method and SaveSelected depend on that type.
                CheckBox object4 = (CheckBox)this.FindName(objects);
                object4.IsChecked = prod[lineIndex].sysmpg;
                row = Convert.ToString(Convert.ToInt32(row) + 1);
            }
        }

        //   *****  load arrays with values *****
        private void loadPrdResLine(string row, List<systemCode> prodrest)
        {
            int lineIndex;
            for (lineIndex = 0; lineIndex < prodrest.Count; lineIndex++)
            {
                objects = "txtSysPrdRestcode" + row.ToString();
                TextBox object1 = (TextBox)this.FindName(objects);
                object1.Text = prodrest[lineIndex].syscode;

                objects = "txtSysPrdRestDescrip" + row.ToString();
                TextBox object2 = (TextBox)this.FindName(objects);
                object2.Text = prodrest[lineIndex].sysdescrip;
                row = Convert.ToString(Convert.ToInt32(row) + 1);
            }
        }

        //   *****  load arrays with values *****
        private void loadQtyResLine(string row, List<systemCode> qtyrest)
        {
            for (int lineIndex = 0; lineIndex < qtyrest.Count; lineIndex++)
            {
                objects = "txtSysQtyRestCode" + row.ToString();
                TextBox object1 = (TextBox)this.FindName(objects);
                object1.Text = qtyrest[lineIndex].syscode;

                objects = "txtSysQtyRestDescrip" + row.ToString();
                TextBox object2 = (TextBox)this.FindName(objects);
                object2.Text = qtyrest[lineIndex].sysdescrip;
                row = Convert.ToString(Convert.ToInt32(row) + 1);
            }
        }

        //   *****  load arrays with values *****
        private void loadCardTypeLine(string row, List<systemCode> cardtype)
        {
            // Card types have 65 rows, 0 to 64.
            for (int lineIndex = 0; lineIndex < cardtype.Count; lineIndex++)
            {
                objects = "txtSysCardTypeCode" + row.ToString();
                TextBox object1 = (TextBox)this.FindName(objects);
                object1.Text = cardtype[lineIndex].syscode;

                objects = "txtSysCardTypeDescrip" + row.ToString();
                TextBox object2 = (TextBox)this.FindName(objects);
                object2.Text = cardtype[lineIndex].sysdescrip;
                row = Convert.ToString(Convert.ToInt32(row) + 1);
            }
        }

        //   *****  load arrays with values *****
        private void loadMsgPrmtLine(string row, List<systemCode> msgprompt)
        {
            for (int lineIndex = 0; lineIndex < msgprompt.Count; lineIndex++)
            {
                // Keys in this group need at least five characters, with digits at positions 3 and
                // 4, or Substring or Int32.Parse throws. When those two digits exceed 30, the row
                // jumps to that number and counting carries on from there. Example: key "13436"
                // gives 36, so it lands on row 36. Its ID box shows "34" (characters 1 and 2) and
                // its length box shows "4" (character 2). A jump to a number with no boxes, or a
                // further row after 36, finds no control and throws.
                if (Int32.Parse(msgprompt[lineIndex].syscode.Substring(3, 2)) > 30)
                {
                    row = msgprompt[lineIndex].syscode.Substring(3, 2);
                }

                // Rows whose two digits are 30 or less are placed by counting from the start row,
                // not by their key. Rows 0 to 15 and 17 to 20 exist but row 16 does not. A 17th
                // prompt counted from row 0 therefore finds no box and throws.
                objects = "txtSysMsgPromptID" + row.ToString();
                TextBox object1 = (TextBox)this.FindName(objects);
                object1.Text = msgprompt[lineIndex].syscode.Substring(1, 2);

                objects = "txtSysMsgPromptDescrip" + row.ToString();
                TextBox object2 = (TextBox)this.FindName(objects);
                object2.Text = msgprompt[lineIndex].sysdescrip;

                objects = "txtSysMsgPromptType" + row.ToString();
                TextBox object3 = (TextBox)this.FindName(objects);
                object3.Text = msgprompt[lineIndex].syssname;

                objects = "txtSysMsgPromptLength" + row.ToString();
                TextBox object4 = (TextBox)this.FindName(objects);
                object4.Text = msgprompt[lineIndex].syscode.Substring(2, 1);
                row = Convert.ToString(Convert.ToInt32(row) + 1);
            }
        }
        //   *****  load arrays with values *****
        private void loadChipKeyLowerLine(string row, List<systemCode> chipkey)
        {
            // The lower and upper limit tabs hold 15 rows (0 to 14), one fewer than the other tabs
            // numbered from 0. A 16th code throws here.
            for (int lineIndex = 0; lineIndex < chipkey.Count; lineIndex++)
            {
                objects = "txtSysChipKeyLowLimitCode" + row.ToString();
                TextBox object1 = (TextBox)this.FindName(objects);
                object1.Text = chipkey[lineIndex].syscode;

                objects = "txtSysChipKeyLowLimitDescrip" + row.ToString();
                TextBox object2 = (TextBox)this.FindName(objects);
                object2.Text = chipkey[lineIndex].sysdescrip;
                row = Convert.ToString(Convert.ToInt32(row) + 1);
            }
        }

        //   *****  load arrays with values *****
        private void loadChipKeyUpperLine(string row, List<systemCode> chipkey)
        {
            for (int lineIndex = 0; lineIndex < chipkey.Count; lineIndex++)
            {
                objects = "txtSysChipKeyUpperLimitCode" + row.ToString();
                TextBox object1 = (TextBox)this.FindName(objects);
                object1.Text = chipkey[lineIndex].syscode;

                objects = "txtSysChipKeyUpperLimitDescrip" + row.ToString();
                TextBox object2 = (TextBox)this.FindName(objects);
                object2.Text = chipkey[lineIndex].sysdescrip;
                row = Convert.ToString(Convert.ToInt32(row) + 1);
            }
        }

        //   *****  load arrays with values *****
        private void loadChipKeyDailyLimitLine(string row, List<systemCode> chipkey)
        { 
            // Daily limits have 10 rows (0 to 9), so an eleventh code throws here.
            for (int lineIndex = 0; lineIndex < chipkey.Count; lineIndex++)
            {
                objects = "txtSysChipKeyDailyLimitCode" + row.ToString();
                TextBox object1 = (TextBox)this.FindName(objects);
                object1.Text = chipkey[lineIndex].syscode;

                objects = "txtSysChipKeyDailyLimitDescrip" + row.ToString();
                TextBox object2 = (TextBox)this.FindName(objects);
                object2.Text = chipkey[lineIndex].sysdescrip;
                row = Convert.ToString(Convert.ToInt32(row) + 1);
            }
        }

        //   *****  load arrays with values *****
        private void loadChipKeyMethodLine(string row, List<systemCode> chipkey)
        {
            // Methods have only 5 rows (0 to 4), so a sixth code throws here.
            for (int lineIndex = 0; lineIndex < chipkey.Count; lineIndex++)
            {
                objects = "txtSysChipKeyMethodCode" + row.ToString();
                TextBox object1 = (TextBox)this.FindName(objects);
                object1.Text = chipkey[lineIndex].syscode;

                objects = "txtSysChipKeyMethodDescrip" + row.ToString();
                TextBox object2 = (TextBox)this.FindName(objects);
                object2.Text = chipkey[lineIndex].sysdescrip;
                row = Convert.ToString(Convert.ToInt32(row) + 1);
            }
        }

        //   *****  load arrays with values *****
        private void loadCardStatusLine(string row, List<systemCode> cardstatus)
        {
            for (int lineIndex = 0; lineIndex < cardstatus.Count; lineIndex++)
            {
                objects = "txtSysCardStatuscode" + row.ToString();
                TextBox object1 = (TextBox)this.FindName(objects);
                object1.Text = cardstatus[lineIndex].syscode;

                objects = "txtSysCardStatusDescrip" + row.ToString();
                TextBox object2 = (TextBox)this.FindName(objects);
                object2.Text = cardstatus[lineIndex].sysdescrip;
                row = Convert.ToString(Convert.ToInt32(row) + 1);
            }
        }

        /// <summary>
        /// Builds one call to UPDATESYSTEMSETTINGS from the whole page. Flags and user fields go as
        /// parameters, then code rows and titles go as system data. RunProcedure comes last, so
        /// every value above has been added before it runs.
        /// </summary>
        public void btnSave_Click(object sender, RoutedEventArgs e)
        {
            DataAccess.Procedure = "UPDATESYSTEMSETTINGS";

            // The radio pair is saved through rtbFSCAcctCards alone. When it is not checked, 0 is
            // sent whatever the other button shows. The == true form also maps a null IsChecked to
            // 0.
            DataAccess.AddParameter("Yfscacctcards", rtbFSCAcctCards.IsChecked == true ? 1 : 0);
            DataAccess.AddParameter("Yfscbadigchk", ckbSingleDigits.IsChecked == true ? 1 : 0);
            DataAccess.AddParameter("Yfscbadodomsamedig", ckbSameDigit.IsChecked == true ? 1 : 0);
            DataAccess.AddParameter("Yfscbadodomseq", ckbSequentialVals.IsChecked == true ? 1 : 0);
            DataAccess.AddParameter("Yfscbadodomtrack", ckbNoDateRange.IsChecked == true ? 1 : 0);
            DataAccess.AddParameter("Yfscacctuser1", txtAcctUser1.Text);
            DataAccess.AddParameter("Yfscacctuser2", txtAcctUser2.Text);
            DataAccess.AddParameter("Yfscacctuser3", txtAcctUser3.Text);
            DataAccess.AddParameter("Yfscacctuser4", txtAcctUser4.Text);
            DataAccess.AddParameter("Yfsccarduser1", txtCardUser1.Text);
            DataAccess.AddParameter("Yfsccarduser2", txtCardUser2.Text);
            // These use a (bool) cast on IsChecked, which throws InvalidOperationException if a
            // box is ever null. The == true form above sends 0 in that case instead.
            DataAccess.AddParameter("Yghgee", (bool)ckbGallons.IsChecked ? 1 : 0);
            DataAccess.AddParameter("Yhhmpg", (bool)ckbMiles.IsChecked ? 1 : 0);
            DataAccess.AddParameter("Yautopine", (bool)ckbAutoPin.IsChecked ? 1 : 0);
            DataAccess.AddParameter("Yrwchipkeye", (bool)ckbRWChipkey.IsChecked ? 1 : 0);
            DataAccess.AddParameter("Ymoreprodse", (bool)ckbMoreProducts.IsChecked ? 1 : 0);
            // The card update rate is stored as 12 when checked and 0 when not. GetSystemSettings
            // checks the box for any stored value above 1. So 12 reloads as checked, while 0 or 1
            // reloads as unchecked.
            DataAccess.AddParameter("Ycardupdaterate", (bool)ckbCardUpdate.IsChecked ? 12 : 0);

            // SaveSystemCodes runs between the flag parameters and the title fields, so the code
            // rows are added before the titles.
            SaveSystemCodes();
            // The titles and company name go as system data under a name key, not as procedure
            // parameters.
            DataAccess.AddSystemData("Ycardusertitle1", txtCardTitle1.Text);
            DataAccess.AddSystemData("Ycarduserfield1", txtCardShortName1.Text);
            DataAccess.AddSystemData("Ycardusertitle2", txtCardTitle2.Text);
            DataAccess.AddSystemData("Ycarduserfield2", txtCardShortName2.Text);
            DataAccess.AddSystemData("Ymiscentrytitle", txtMiscEntryTitle.Text);
            DataAccess.AddSystemData("Ycompanyname", txtCompanyName.Text);

            DataAccess.RunProcedure();
        }

        //  ********************  Setup Output Arrays to save ********************
        public void SaveSystemCodes()
        {
              // Each call passes a group's two-character prefix and the row its tab starts at.
              // SaveSelected parses the prefix as an integer, so "01" and "1" pick the same
              // branch, and a prefix with no branch sends nothing. The calls run in ascending
              // prefix order.
              SaveSelected("01", System01Load);
              SaveSelected("02", System02Load);
              SaveSelected("10", System10Load);
              SaveSelected("11", System11Load);
              SaveSelected("12", System12Load);
              SaveSelected("13", System13Load);
              SaveSelected("20", System20Load);
              SaveSelected("21", System21Load);
              SaveSelected("22", System22Load);
              SaveSelected("23", System23Load);
              SaveSelected("40", System40Load);
              SaveSelected("41", System41Load);
        }
        
        //  ********************  SAVE SELECTED SYSTEM CODES  ********************
        public void SaveSelected(string code, int firstrow)
        {
            // At most ten rows per group go out in one save, from firstrow to firstrow + 9.
            // Example: with a firstrow of 1, products send rows 1 to 10, and nothing on row 11 or
            // later reaches the procedure.
            for (int rownum = 0; rownum < 10; rownum++)
            {
                // Group 01 sends only row 0 and ignores firstrow. An empty code box there sends
                // nothing for the group.
                if ((Int32.Parse(code) == 1) && (rownum ==  0))
                {
                    objects = "txtSyscode" + rownum.ToString();
                    TextBox object1 = (TextBox)this.FindName(objects);
                    if (object1.Text == "") { break; }
                    // Group 01 goes out as its key with true, then its description under the same
                    // key.
                    DataAccess.AddSystemData(object1.Text, true);
                    
                    objects = "txtSysDescrip" + rownum.ToString();
                    TextBox object2 = (TextBox)this.FindName(objects);
                    DataAccess.AddSystemData(object1.Text, object2.Text);
                    break;
                }
                else if ((Int32.Parse(code) == 2) && (rownum == 0))
                {
                    // Group 02 always uses row 1 and has no empty check, so that row is sent even
                    // when its code box is blank.
                    objects = "txtSyscode" + Convert.ToString(1 + rownum);
                    TextBox object1 = (TextBox)this.FindName(objects);
                    DataAccess.AddSystemData(object1.Text, true);

                    objects = "txtSysDescrip" + Convert.ToString(1 + rownum);
                    TextBox object2 = (TextBox)this.FindName(objects);
                    DataAccess.AddSystemData(object1.Text, object2.Text);
                    break;
                }
                else if (Int32.Parse(code) == 10)
                {
                    objects = "txtSysProdCode" + Convert.ToString(firstrow + rownum);
                    TextBox object1 = (TextBox)this.FindName(objects);
                    // Products skip a blank code and keep scanning, so gaps between product rows
                    // are allowed within the ten rows. Every other group stops at its first blank
                    // code, so rows after a gap are not sent.
                    if (object1.Text == "") { continue; }

                    // Each row goes out as its key paired with true. Its fields follow under the
                    // same key in a fixed order: description, short name, then the MPG flag as 1
                    // or 0.
                    DataAccess.AddSystemData(object1.Text, true);

                    objects = "txtSysProdDescrip" + Convert.ToString(firstrow + rownum);
                    TextBox object2 = (TextBox)this.FindName(objects);
                    DataAccess.AddSystemData(object1.Text, object2.Text);

                    objects = "txtSysProdSName" + Convert.ToString(firstrow + rownum);
                    TextBox object3 = (TextBox)this.FindName(objects);
                    DataAccess.AddSystemData(object1.Text, object3.Text);

                    objects = "txtSysProdMPG" + Convert.ToString(firstrow + rownum);
                    CheckBox object4 = (CheckBox)this.FindName(objects);
                    // The (bool) cast on IsChecked throws InvalidOperationException if the box is
                    // ever in the null state.
                    DataAccess.AddSystemData(object1.Text, (bool)object4.IsChecked ? 1 : 0);
                }
                else if (Int32.Parse(code) == 11)
                {
                    objects = "txtSysPrdRestcode" + Convert.ToString(firstrow + rownum);
                    TextBox object1 = (TextBox)this.FindName(objects);
                    if (object1.Text == "") { break; }

                    DataAccess.AddSystemData(object1.Text, true);

                    objects = "txtSysPrdRestDescrip" + Convert.ToString(firstrow + rownum);
                    TextBox object2 = (TextBox)this.FindName(objects);
                    DataAccess.AddSystemData(object1.Text, object2.Text);
                }
                else if (Int32.Parse(code) == 12)
                {
                    objects = "txtSysQtyRestCode" + Convert.ToString(firstrow + rownum);
                    TextBox object1 = (TextBox)this.FindName(objects);
                    if (object1.Text == "") { break; }

                    DataAccess.AddSystemData(object1.Text, true);

                    objects = "txtSysQtyRestDescrip" + Convert.ToString(firstrow + rownum);
                    TextBox object2 = (TextBox)this.FindName(objects);
                    DataAccess.AddSystemData(object1.Text, object2.Text);
                }
                else if (Int32.Parse(code) == 13)
                {
                    objects = "txtSysMsgPromptID" + Convert.ToString(firstrow + rownum);
                    TextBox object1 = (TextBox)this.FindName(objects);
                    if (object1.Text == "") { break; }

                    // The stored key is rebuilt as "13" plus whatever the ID box holds; it is not
                    // taken from the key that was loaded. An ID of "05" saves under "1305".
                    // Description, type and length follow under that same key.
                    computekey = "13" + object1.Text;
                    DataAccess.AddSystemData(computekey, true);

                    objects = "txtSysMsgPromptDescrip" + Convert.ToString(firstrow + rownum);
                    TextBox object2 = (TextBox)this.FindName(objects);
                    DataAccess.AddSystemData(computekey, object2.Text);

                    objects = "txtSysMsgPromptType" + Convert.ToString(firstrow + rownum);
                    TextBox object3 = (TextBox)this.FindName(objects);
                    DataAccess.AddSystemData(computekey, object3.Text);

                    objects = "txtSysMsgPromptLength" + Convert.ToString(firstrow + rownum);
                    TextBox object4 = (TextBox)this.FindName(objects);
                    DataAccess.AddSystemData(computekey, object4.Text);
                }

                else if (Int32.Parse(code) == 20)
                {
                    objects = "txtSysChipKeyLowLimitCode" + Convert.ToString(firstrow + rownum);
                    TextBox object1 = (TextBox)this.FindName(objects);
                    if (object1.Text == "") { break; }

                    DataAccess.AddSystemData(object1.Text, true);

                    objects = "txtSysChipKeyLowLimitDescrip" + Convert.ToString(firstrow + rownum);
                    TextBox object2 = (TextBox)this.FindName(objects);
                    DataAccess.AddSystemData(object1.Text, object2.Text);
                }
                else if (Int32.Parse(code) == 21)
                {
                    objects = "txtSysChipKeyUpperLimitCode" + Convert.ToString(firstrow + rownum);
                    TextBox object1 = (TextBox)this.FindName(objects);
                    if (object1.Text == "") { break; }

                    DataAccess.AddSystemData(object1.Text, true);

                    objects = "txtSysChipKeyUpperLimitDescrip" + Convert.ToString(firstrow + rownum);
                    TextBox object2 = (TextBox)this.FindName(objects);
                    DataAccess.AddSystemData(object1.Text, object2.Text);
                }
                else if (Int32.Parse(code) == 22)
                {
                    objects = "txtSysChipKeyDailyLimitCode" + Convert.ToString(firstrow + rownum);
                    TextBox object1 = (TextBox)this.FindName(objects);
                    if (object1.Text == "") { break; }

                    DataAccess.AddSystemData(object1.Text, true);

                    objects = "txtSysChipKeyDailyLimitDescrip" + Convert.ToString(firstrow + rownum);
                    TextBox object2 = (TextBox)this.FindName(objects);
                    DataAccess.AddSystemData(object1.Text, object2.Text);
                }
                else if (Int32.Parse(code) == 23)
                {
                    objects = "txtSysChipKeyMethodCode" + Convert.ToString(firstrow + rownum);
                    TextBox object1 = (TextBox)this.FindName(objects);
                    if (object1.Text == "") { break; }

                    DataAccess.AddSystemData(object1.Text, true);

                    objects = "txtSysChipKeyMethodDescrip" + Convert.ToString(firstrow + rownum);
                    TextBox object2 = (TextBox)this.FindName(objects);
                    DataAccess.AddSystemData(object1.Text, object2.Text);
                }
                else if (Int32.Parse(code) == 40)
                {

                    objects = "txtSysCardStatuscode" + Convert.ToString(firstrow + rownum);
                    TextBox object1 = (TextBox)this.FindName(objects);
                    if (object1.Text == "") { break; }
                    DataAccess.AddSystemData(object1.Text, true);

                    objects = "txtSysCardStatusDescrip" + Convert.ToString(firstrow + rownum);
                    TextBox object2 = (TextBox)this.FindName(objects);
                    DataAccess.AddSystemData(object1.Text, object2.Text);
                }
                else if (Int32.Parse(code) == 41)
                {
                    objects = "txtSysCardTypeCode" + Convert.ToString(firstrow + rownum);
                    TextBox object1 = (TextBox)this.FindName(objects);
                    if (object1.Text == "") { break; }
                    DataAccess.AddSystemData(object1.Text, true);

                    objects = "txtSysCardTypeDescrip" + Convert.ToString(firstrow + rownum);
                    TextBox object2 = (TextBox)this.FindName(objects);
                    DataAccess.AddSystemData(object1.Text, object2.Text);
                }
            }
        }
    }
}
