/*
 * Holds a large flat set of system-settings values as private fields of one internal class that
 * implements INotifyPropertyChanged, the interface data binding uses to learn when a value
 * changes. Plain options are bools, and almost everything else is a string, including items that
 * look numeric such as lengths and limits. Each repeated table is flattened into numbered fields
 * rather than arrays or lists: reason codes, products, restrictions, chip-key limits and methods,
 * card statuses, message prompts and card types. Each slot is reached by its own field name. Every
 * instance carries all 1079 fields whether or not a table is full.
 */
using System.ComponentModel;

namespace PhoenixSQL.Model
{
    internal partial class SysSettingsModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Kept as text rather than a number, so nothing here bounds it. A value such as "8" must
        /// be parsed before use. No field has an initializer, so it starts null when the object is
        /// created. With null, int.Parse throws ArgumentNullException and int.TryParse returns
        /// false.
        /// </summary>
        private string sys_PasswordLength;
        /// <summary>
        /// The three strength options are separate bools, so nothing in the type keeps exactly one
        /// of them true. Setting isSys_PwdModerate does not clear isSys_PwdStrong. All three start
        /// false, and any one-of-three rule must be kept by whoever assigns them.
        /// </summary>
        private bool isSys_PwdStrong;
        private bool isSys_PwdModerate;
        private bool isSys_PwdWeak;
        /// <summary>
        /// A string stored beside the three strength bools. Nothing here derives it from them or
        /// keeps the two in step, so changing one leaves the other as it was.
        /// </summary>
        private string pwdStrenghtIndex;
        /// <summary>
        /// Three independent bools. isSys_FSCActCards and isSys_FSCNotActCards can be true together
        /// or false together, because no code in the class couples them.
        /// </summary>
        private bool isSys_FSCActCards;
        private bool isSys_FSCNotActCards;
        private bool isSys_FSCAutoCrdUpdate;
        /// <summary>
        /// Four independent on/off options, each false when the object is created and changed only
        /// by direct assignment.
        /// </summary>
        private bool isSys_GnrlstpGallons;
        private bool isSys_GnrlstpMiles;
        private bool isSys_GnrlstpAutoPin;
        private bool isSys_GnrlstpMoreProducts;
        /// <summary>
        /// Four more independent bools sharing the Odom prefix. They share no storage with
        /// isSys_BadOdomTrack declared further down, so each one has to be set on its own.
        /// </summary>
        private bool isSys_OdomSglEntries;
        private bool isSys_OdomSameDigits;
        private bool isSys_OdomSeqEntries;
        private bool isSys_OdomNotDefndRange;
        /// <summary>
        /// Twelve free-text strings with no length limit in the type. The numbered ones start at 1,
        /// not 0: AcctUsr1 to AcctUsr4 and CardUser1 to CardUser2.
        /// </summary>
        private string sysUsr_CompanyName;
        private string sysUsr_MiscEntryTitle;
        private string sysUsr_AcctUsr1;
        private string sysUsr_AcctUsr2;
        private string sysUsr_AcctUsr3;
        private string sysUsr_AcctUsr4;
        private string sysUsr_CardUser1;
        private string sysUsr_CardUser2;
        /// <summary>
        /// Title and short name alternate by slot: CardTitle1, CardShrtName1, CardTitle2,
        /// CardShrtName2. Slot 2's pair follows slot 1's pair instead of all titles coming first.
        /// </summary>
        private string sysUsr_CardTitle1;
        private string sysUsr_CardShrtName1;
        private string sysUsr_CardTitle2;
        private string sysUsr_CardShrtName2;
        /// <summary>
        /// Sixteen code/description pairs numbered 0 through 15, each code directly followed by its
        /// description. Code k belongs to description k only because they share a number. Changing
        /// or clearing one without the other leaves the pair mismatched. A loop from 0 while the
        /// index is below 16 visits every slot.
        /// </summary>
        private string sysReson_Code0;
        private string sysReson_Description0;
        private string sysReson_Code1;
        private string sysReson_Description1;
        private string sysReson_Code2;
        private string sysReson_Description2;
        private string sysReson_Code3;
        private string sysReson_Description3;
        private string sysReson_Code4;
        private string sysReson_Description4;
        private string sysReson_Code5;
        private string sysReson_Description5;
        private string sysReson_Code6;
        private string sysReson_Description6;
        private string sysReson_Code7;
        private string sysReson_Description7;
        private string sysReson_Code8;
        private string sysReson_Description8;
        private string sysReson_Code9;
        private string sysReson_Description9;
        private string sysReson_Code10;
        private string sysReson_Description10;
        private string sysReson_Code11;
        private string sysReson_Description11;
        private string sysReson_Code12;
        private string sysReson_Description12;
        private string sysReson_Code13;
        private string sysReson_Description13;
        private string sysReson_Code14;
        private string sysReson_Description14;
        /// <summary>
        /// Slot 15 is the last reason pair. Index 16 has no field, so a table of sixteen is the
        /// fixed ceiling here.
        /// </summary>
        private string sysReson_Code15;
        private string sysReson_Description15;
        /// <summary>
        /// One hundred fifty product slots of four fields each, always in the order code,
        /// description, Sname, MPG bool, for 600 fields in all. Unlike the zero-based tables,
        /// numbering starts at 1, so a zero-based position p maps to suffix p + 1. For example, p =
        /// 0 gives sysProd_Code1, p = 149 gives sysProd_Code150, and p = 150 has no field.
        /// </summary>
        private string sysProd_Code1;
        private string sysProd_Description1;
        private string sysProd_Sname1;
        /// <summary>
        /// The only non-string member of a product slot. It starts false, and a bool has no null
        /// state, so an unused slot cannot be told apart from one deliberately set to false. By
        /// contrast, its three strings start null.
        /// </summary>
        private bool isSysProd_MPG1;
        private string sysProd_Code2;
        private string sysProd_Description2;
        private string sysProd_Sname2;
        private bool isSysProd_MPG2;
        private string sysProd_Code3;
        private string sysProd_Description3;
        private string sysProd_Sname3;
        private bool isSysProd_MPG3;
        private string sysProd_Code4;
        private string sysProd_Description4;
        private string sysProd_Sname4;
        private bool isSysProd_MPG4;
        private string sysProd_Code5;
        private string sysProd_Description5;
        private string sysProd_Sname5;
        private bool isSysProd_MPG5;
        private string sysProd_Code6;
        private string sysProd_Description6;
        private string sysProd_Sname6;
        private bool isSysProd_MPG6;
        private string sysProd_Code7;
        private string sysProd_Description7;
        private string sysProd_Sname7;
        private bool isSysProd_MPG7;
        private string sysProd_Code8;
        private string sysProd_Description8;
        private string sysProd_Sname8;
        private bool isSysProd_MPG8;
        private string sysProd_Code9;
        private string sysProd_Description9;
        private string sysProd_Sname9;
        private bool isSysProd_MPG9;
        private string sysProd_Code10;
        private string sysProd_Description10;
        private string sysProd_Sname10;
        private bool isSysProd_MPG10;
        private string sysProd_Code11;
        private string sysProd_Description11;
        private string sysProd_Sname11;
        private bool isSysProd_MPG11;
        private string sysProd_Code12;
        private string sysProd_Description12;
        private string sysProd_Sname12;
        private bool isSysProd_MPG12;
        private string sysProd_Code13;
        private string sysProd_Description13;
        private string sysProd_Sname13;
        private bool isSysProd_MPG13;
        private string sysProd_Code14;
        private string sysProd_Description14;
        private string sysProd_Sname14;
        private bool isSysProd_MPG14;
        private string sysProd_Code15;
        private string sysProd_Description15;
        private string sysProd_Sname15;
        private bool isSysProd_MPG15;
        private string sysProd_Code16;
        private string sysProd_Description16;
        private string sysProd_Sname16;
        private bool isSysProd_MPG16;
        private string sysProd_Code17;
        private string sysProd_Description17;
        private string sysProd_Sname17;
        private bool isSysProd_MPG17;
        private string sysProd_Code18;
        private string sysProd_Description18;
        private string sysProd_Sname18;
        private bool isSysProd_MPG18;
        private string sysProd_Code19;
        private string sysProd_Description19;
        private string sysProd_Sname19;
        private bool isSysProd_MPG19;
        private string sysProd_Code20;
        private string sysProd_Description20;
        private string sysProd_Sname20;
        private bool isSysProd_MPG20;
        private string sysProd_Code21;
        private string sysProd_Description21;
        private string sysProd_Sname21;
        private bool isSysProd_MPG21;
        private string sysProd_Code22;
        private string sysProd_Description22;
        private string sysProd_Sname22;
        private bool isSysProd_MPG22;
        private string sysProd_Code23;
        private string sysProd_Description23;
        private string sysProd_Sname23;
        private bool isSysProd_MPG23;
        private string sysProd_Code24;
        private string sysProd_Description24;
        private string sysProd_Sname24;
        private bool isSysProd_MPG24;
        private string sysProd_Code25;
        private string sysProd_Description25;
        private string sysProd_Sname25;
        private bool isSysProd_MPG25;
        private string sysProd_Code26;
        private string sysProd_Description26;
        private string sysProd_Sname26;
        private bool isSysProd_MPG26;
        private string sysProd_Code27;
        private string sysProd_Description27;
        private string sysProd_Sname27;
        private bool isSysProd_MPG27;
        private string sysProd_Code28;
        private string sysProd_Description28;
        private string sysProd_Sname28;
        private bool isSysProd_MPG28;
        private string sysProd_Code29;
        private string sysProd_Description29;
        private string sysProd_Sname29;
        private bool isSysProd_MPG29;
        private string sysProd_Code30;
        private string sysProd_Description30;
        private string sysProd_Sname30;
        private bool isSysProd_MPG30;
        private string sysProd_Code31;
        private string sysProd_Description31;
        private string sysProd_Sname31;
        private bool isSysProd_MPG31;
        private string sysProd_Code32;
        private string sysProd_Description32;
        private string sysProd_Sname32;
        private bool isSysProd_MPG32;
        private string sysProd_Code33;
        private string sysProd_Description33;
        private string sysProd_Sname33;
        private bool isSysProd_MPG33;
        private string sysProd_Code34;
        private string sysProd_Description34;
        private string sysProd_Sname34;
        private bool isSysProd_MPG34;
        private string sysProd_Code35;
        private string sysProd_Description35;
        private string sysProd_Sname35;
        private bool isSysProd_MPG35;
        private string sysProd_Code36;
        private string sysProd_Description36;
        private string sysProd_Sname36;
        private bool isSysProd_MPG36;
        private string sysProd_Code37;
        private string sysProd_Description37;
        private string sysProd_Sname37;
        private bool isSysProd_MPG37;
        private string sysProd_Code38;
        private string sysProd_Description38;
        private string sysProd_Sname38;
        private bool isSysProd_MPG38;
        private string sysProd_Code39;
        private string sysProd_Description39;
        private string sysProd_Sname39;
        private bool isSysProd_MPG39;
        private string sysProd_Code40;
        private string sysProd_Description40;
        private string sysProd_Sname40;
        private bool isSysProd_MPG40;
        private string sysProd_Code41;
        private string sysProd_Description41;
        private string sysProd_Sname41;
        private bool isSysProd_MPG41;
        private string sysProd_Code42;
        private string sysProd_Description42;
        private string sysProd_Sname42;
        private bool isSysProd_MPG42;
        private string sysProd_Code43;
        private string sysProd_Description43;
        private string sysProd_Sname43;
        private bool isSysProd_MPG43;
        private string sysProd_Code44;
        private string sysProd_Description44;
        private string sysProd_Sname44;
        private bool isSysProd_MPG44;
        private string sysProd_Code45;
        private string sysProd_Description45;
        private string sysProd_Sname45;
        private bool isSysProd_MPG45;
        private string sysProd_Code46;
        private string sysProd_Description46;
        private string sysProd_Sname46;
        private bool isSysProd_MPG46;
        private string sysProd_Code47;
        private string sysProd_Description47;
        private string sysProd_Sname47;
        private bool isSysProd_MPG47;
        private string sysProd_Code48;
        private string sysProd_Description48;
        private string sysProd_Sname48;
        private bool isSysProd_MPG48;
        private string sysProd_Code49;
        private string sysProd_Description49;
        private string sysProd_Sname49;
        private bool isSysProd_MPG49;
        private string sysProd_Code50;
        private string sysProd_Description50;
        private string sysProd_Sname50;
        private bool isSysProd_MPG50;
        private string sysProd_Code51;
        private string sysProd_Description51;
        private string sysProd_Sname51;
        private bool isSysProd_MPG51;
        private string sysProd_Code52;
        private string sysProd_Description52;
        private string sysProd_Sname52;
        private bool isSysProd_MPG52;
        private string sysProd_Code53;
        private string sysProd_Description53;
        private string sysProd_Sname53;
        private bool isSysProd_MPG53;
        private string sysProd_Code54;
        private string sysProd_Description54;
        private string sysProd_Sname54;
        private bool isSysProd_MPG54;
        private string sysProd_Code55;
        private string sysProd_Description55;
        private string sysProd_Sname55;
        private bool isSysProd_MPG55;
        private string sysProd_Code56;
        private string sysProd_Description56;
        private string sysProd_Sname56;
        private bool isSysProd_MPG56;
        private string sysProd_Code57;
        private string sysProd_Description57;
        private string sysProd_Sname57;
        private bool isSysProd_MPG57;
        private string sysProd_Code58;
        private string sysProd_Description58;
        private string sysProd_Sname58;
        private bool isSysProd_MPG58;
        private string sysProd_Code59;
        private string sysProd_Description59;
        private string sysProd_Sname59;
        private bool isSysProd_MPG59;
        private string sysProd_Code60;
        private string sysProd_Description60;
        private string sysProd_Sname60;
        private bool isSysProd_MPG60;
        private string sysProd_Code61;
        private string sysProd_Description61;
        private string sysProd_Sname61;
        private bool isSysProd_MPG61;
        private string sysProd_Code62;
        private string sysProd_Description62;
        private string sysProd_Sname62;
        private bool isSysProd_MPG62;
        private string sysProd_Code63;
        private string sysProd_Description63;
        private string sysProd_Sname63;
        private bool isSysProd_MPG63;
        private string sysProd_Code64;
        private string sysProd_Description64;
        private string sysProd_Sname64;
        private bool isSysProd_MPG64;
        private string sysProd_Code65;
        private string sysProd_Description65;
        private string sysProd_Sname65;
        private bool isSysProd_MPG65;
        private string sysProd_Code66;
        private string sysProd_Description66;
        private string sysProd_Sname66;
        private bool isSysProd_MPG66;
        private string sysProd_Code67;
        private string sysProd_Description67;
        private string sysProd_Sname67;
        private bool isSysProd_MPG67;
        private string sysProd_Code68;
        private string sysProd_Description68;
        private string sysProd_Sname68;
        private bool isSysProd_MPG68;
        private string sysProd_Code69;
        private string sysProd_Description69;
        private string sysProd_Sname69;
        private bool isSysProd_MPG69;
        private string sysProd_Code70;
        private string sysProd_Description70;
        private string sysProd_Sname70;
        private bool isSysProd_MPG70;
        private string sysProd_Code71;
        private string sysProd_Description71;
        private string sysProd_Sname71;
        private bool isSysProd_MPG71;
        private string sysProd_Code72;
        private string sysProd_Description72;
        private string sysProd_Sname72;
        private bool isSysProd_MPG72;
        private string sysProd_Code73;
        private string sysProd_Description73;
        private string sysProd_Sname73;
        private bool isSysProd_MPG73;
        private string sysProd_Code74;
        private string sysProd_Description74;
        private string sysProd_Sname74;
        private bool isSysProd_MPG74;
        private string sysProd_Code75;
        private string sysProd_Description75;
        private string sysProd_Sname75;
        private bool isSysProd_MPG75;
        private string sysProd_Code76;
        private string sysProd_Description76;
        private string sysProd_Sname76;
        private bool isSysProd_MPG76;
        private string sysProd_Code77;
        private string sysProd_Description77;
        private string sysProd_Sname77;
        private bool isSysProd_MPG77;
        private string sysProd_Code78;
        private string sysProd_Description78;
        private string sysProd_Sname78;
        private bool isSysProd_MPG78;
        private string sysProd_Code79;
        private string sysProd_Description79;
        private string sysProd_Sname79;
        private bool isSysProd_MPG79;
        private string sysProd_Code80;
        private string sysProd_Description80;
        private string sysProd_Sname80;
        private bool isSysProd_MPG80;
        private string sysProd_Code81;
        private string sysProd_Description81;
        private string sysProd_Sname81;
        private bool isSysProd_MPG81;
        private string sysProd_Code82;
        private string sysProd_Description82;
        private string sysProd_Sname82;
        private bool isSysProd_MPG82;
        private string sysProd_Code83;
        private string sysProd_Description83;
        private string sysProd_Sname83;
        private bool isSysProd_MPG83;
        private string sysProd_Code84;
        private string sysProd_Description84;
        private string sysProd_Sname84;
        private bool isSysProd_MPG84;
        private string sysProd_Code85;
        private string sysProd_Description85;
        private string sysProd_Sname85;
        private bool isSysProd_MPG85;
        private string sysProd_Code86;
        private string sysProd_Description86;
        private string sysProd_Sname86;
        private bool isSysProd_MPG86;
        private string sysProd_Code87;
        private string sysProd_Description87;
        private string sysProd_Sname87;
        private bool isSysProd_MPG87;
        private string sysProd_Code88;
        private string sysProd_Description88;
        private string sysProd_Sname88;
        private bool isSysProd_MPG88;
        private string sysProd_Code89;
        private string sysProd_Description89;
        private string sysProd_Sname89;
        private bool isSysProd_MPG89;
        private string sysProd_Code90;
        private string sysProd_Description90;
        private string sysProd_Sname90;
        private bool isSysProd_MPG90;
        private string sysProd_Code91;
        private string sysProd_Description91;
        private string sysProd_Sname91;
        private bool isSysProd_MPG91;
        private string sysProd_Code92;
        private string sysProd_Description92;
        private string sysProd_Sname92;
        private bool isSysProd_MPG92;
        private string sysProd_Code93;
        private string sysProd_Description93;
        private string sysProd_Sname93;
        private bool isSysProd_MPG93;
        private string sysProd_Code94;
        private string sysProd_Description94;
        private string sysProd_Sname94;
        private bool isSysProd_MPG94;
        private string sysProd_Code95;
        private string sysProd_Description95;
        private string sysProd_Sname95;
        private bool isSysProd_MPG95;
        private string sysProd_Code96;
        private string sysProd_Description96;
        private string sysProd_Sname96;
        private bool isSysProd_MPG96;
        private string sysProd_Code97;
        private string sysProd_Description97;
        private string sysProd_Sname97;
        private bool isSysProd_MPG97;
        private string sysProd_Code98;
        private string sysProd_Description98;
        private string sysProd_Sname98;
        private bool isSysProd_MPG98;
        private string sysProd_Code99;
        private string sysProd_Description99;
        private string sysProd_Sname99;
        private bool isSysProd_MPG99;
        /// <summary>
        /// From product 100 the suffix has three digits, so sorting these names as plain text does
        /// not follow slot order. Ordinally, sysProd_Code100 comes before sysProd_Code11, because
        /// '0' is less than '1' at the first differing character. Anything that lists or orders
        /// these fields by name has to sort on the parsed number.
        /// </summary>
        private string sysProd_Code100;
        private string sysProd_Description100;
        private string sysProd_Sname100;
        private bool isSysProd_MPG100;
        private string sysProd_Code101;
        private string sysProd_Description101;
        private string sysProd_Sname101;
        private bool isSysProd_MPG101;
        private string sysProd_Code102;
        private string sysProd_Description102;
        private string sysProd_Sname102;
        private bool isSysProd_MPG102;
        private string sysProd_Code103;
        private string sysProd_Description103;
        private string sysProd_Sname103;
        private bool isSysProd_MPG103;
        private string sysProd_Code104;
        private string sysProd_Description104;
        private string sysProd_Sname104;
        private bool isSysProd_MPG104;
        private string sysProd_Code105;
        private string sysProd_Description105;
        private string sysProd_Sname105;
        private bool isSysProd_MPG105;
        private string sysProd_Code106;
        private string sysProd_Description106;
        private string sysProd_Sname106;
        private bool isSysProd_MPG106;
        private string sysProd_Code107;
        private string sysProd_Description107;
        private string sysProd_Sname107;
        private bool isSysProd_MPG107;
        private string sysProd_Code108;
        private string sysProd_Description108;
        private string sysProd_Sname108;
        private bool isSysProd_MPG108;
        private string sysProd_Code109;
        private string sysProd_Description109;
        private string sysProd_Sname109;
        private bool isSysProd_MPG109;
        private string sysProd_Code110;
        private string sysProd_Description110;
        private string sysProd_Sname110;
        private bool isSysProd_MPG110;
        private string sysProd_Code111;
        private string sysProd_Description111;
        private string sysProd_Sname111;
        private bool isSysProd_MPG111;
        private string sysProd_Code112;
        private string sysProd_Description112;
        private string sysProd_Sname112;
        private bool isSysProd_MPG112;
        private string sysProd_Code113;
        private string sysProd_Description113;
        private string sysProd_Sname113;
        private bool isSysProd_MPG113;
        private string sysProd_Code114;
        private string sysProd_Description114;
        private string sysProd_Sname114;
        private bool isSysProd_MPG114;
        private string sysProd_Code115;
        private string sysProd_Description115;
        private string sysProd_Sname115;
        private bool isSysProd_MPG115;
        private string sysProd_Code116;
        private string sysProd_Description116;
        private string sysProd_Sname116;
        private bool isSysProd_MPG116;
        private string sysProd_Code117;
        private string sysProd_Description117;
        private string sysProd_Sname117;
        private bool isSysProd_MPG117;
        private string sysProd_Code118;
        private string sysProd_Description118;
        private string sysProd_Sname118;
        private bool isSysProd_MPG118;
        private string sysProd_Code119;
        private string sysProd_Description119;
        private string sysProd_Sname119;
        private bool isSysProd_MPG119;
        private string sysProd_Code120;
        private string sysProd_Description120;
        private string sysProd_Sname120;
        private bool isSysProd_MPG120;
        private string sysProd_Code121;
        private string sysProd_Description121;
        private string sysProd_Sname121;
        private bool isSysProd_MPG121;
        private string sysProd_Code122;
        private string sysProd_Description122;
        private string sysProd_Sname122;
        private bool isSysProd_MPG122;
        private string sysProd_Code123;
        private string sysProd_Description123;
        private string sysProd_Sname123;
        private bool isSysProd_MPG123;
        private string sysProd_Code124;
        private string sysProd_Description124;
        private string sysProd_Sname124;
        private bool isSysProd_MPG124;
        private string sysProd_Code125;
        private string sysProd_Description125;
        private string sysProd_Sname125;
        private bool isSysProd_MPG125;
        private string sysProd_Code126;
        private string sysProd_Description126;
        private string sysProd_Sname126;
        private bool isSysProd_MPG126;
        private string sysProd_Code127;
        private string sysProd_Description127;
        private string sysProd_Sname127;
        private bool isSysProd_MPG127;
        private string sysProd_Code128;
        private string sysProd_Description128;
        private string sysProd_Sname128;
        private bool isSysProd_MPG128;
        private string sysProd_Code129;
        private string sysProd_Description129;
        private string sysProd_Sname129;
        private bool isSysProd_MPG129;
        private string sysProd_Code130;
        private string sysProd_Description130;
        private string sysProd_Sname130;
        private bool isSysProd_MPG130;
        private string sysProd_Code131;
        private string sysProd_Description131;
        private string sysProd_Sname131;
        private bool isSysProd_MPG131;
        private string sysProd_Code132;
        private string sysProd_Description132;
        private string sysProd_Sname132;
        private bool isSysProd_MPG132;
        private string sysProd_Code133;
        private string sysProd_Description133;
        private string sysProd_Sname133;
        private bool isSysProd_MPG133;
        private string sysProd_Code134;
        private string sysProd_Description134;
        private string sysProd_Sname134;
        private bool isSysProd_MPG134;
        private string sysProd_Code135;
        private string sysProd_Description135;
        private string sysProd_Sname135;
        private bool isSysProd_MPG135;
        private string sysProd_Code136;
        private string sysProd_Description136;
        private string sysProd_Sname136;
        private bool isSysProd_MPG136;
        private string sysProd_Code137;
        private string sysProd_Description137;
        private string sysProd_Sname137;
        private bool isSysProd_MPG137;
        private string sysProd_Code138;
        private string sysProd_Description138;
        private string sysProd_Sname138;
        private bool isSysProd_MPG138;
        private string sysProd_Code139;
        private string sysProd_Description139;
        private string sysProd_Sname139;
        private bool isSysProd_MPG139;
        private string sysProd_Code140;
        private string sysProd_Description140;
        private string sysProd_Sname140;
        private bool isSysProd_MPG140;
        private string sysProd_Code141;
        private string sysProd_Description141;
        private string sysProd_Sname141;
        private bool isSysProd_MPG141;
        private string sysProd_Code142;
        private string sysProd_Description142;
        private string sysProd_Sname142;
        private bool isSysProd_MPG142;
        private string sysProd_Code143;
        private string sysProd_Description143;
        private string sysProd_Sname143;
        private bool isSysProd_MPG143;
        private string sysProd_Code144;
        private string sysProd_Description144;
        private string sysProd_Sname144;
        private bool isSysProd_MPG144;
        private string sysProd_Code145;
        private string sysProd_Description145;
        private string sysProd_Sname145;
        private bool isSysProd_MPG145;
        private string sysProd_Code146;
        private string sysProd_Description146;
        private string sysProd_Sname146;
        private bool isSysProd_MPG146;
        private string sysProd_Code147;
        private string sysProd_Description147;
        private string sysProd_Sname147;
        private bool isSysProd_MPG147;
        private string sysProd_Code148;
        private string sysProd_Description148;
        private string sysProd_Sname148;
        private bool isSysProd_MPG148;
        private string sysProd_Code149;
        private string sysProd_Description149;
        private string sysProd_Sname149;
        private bool isSysProd_MPG149;
        /// <summary>
        /// Product 150 is the highest slot. A 151st product has nowhere to go, because the slots
        /// are fixed fields rather than a growable collection.
        /// </summary>
        private string sysProd_Code150;
        private string sysProd_Description150;
        private string sysProd_Sname150;
        private bool isSysProd_MPG150;
        /// <summary>
        /// Sixteen code/description pairs numbered 0 through 15, the same shape and count as the
        /// reason table, so one 0-to-15 loop fits both. The two tables share no storage, and slot k
        /// here has no link to reason slot k beyond the matching number.
        /// </summary>
        private string sysPrdRest_Code0;
        private string sysPrdRest_Description0;
        private string sysPrdRest_Code1;
        private string sysPrdRest_Description1;
        private string sysPrdRest_Code2;
        private string sysPrdRest_Description2;
        private string sysPrdRest_Code3;
        private string sysPrdRest_Description3;
        private string sysPrdRest_Code4;
        private string sysPrdRest_Description4;
        private string sysPrdRest_Code5;
        private string sysPrdRest_Description5;
        private string sysPrdRest_Code6;
        private string sysPrdRest_Description6;
        private string sysPrdRest_Code7;
        private string sysPrdRest_Description7;
        private string sysPrdRest_Code8;
        private string sysPrdRest_Description8;
        private string sysPrdRest_Code9;
        private string sysPrdRest_Description9;
        private string sysPrdRest_Code10;
        private string sysPrdRest_Description10;
        private string sysPrdRest_Code11;
        private string sysPrdRest_Description11;
        private string sysPrdRest_Code12;
        private string sysPrdRest_Description12;
        private string sysPrdRest_Code13;
        private string sysPrdRest_Description13;
        private string sysPrdRest_Code14;
        private string sysPrdRest_Description14;
        private string sysPrdRest_Code15;
        private string sysPrdRest_Description15;
        /// <summary>
        /// Another sixteen pairs, 0 through 15, laid out like the table just above. Code k again
        /// pairs only with description k.
        /// </summary>
        private string sysQtyRest_Code0;
        private string sysQtyRest_Description0;
        private string sysQtyRest_Code1;
        private string sysQtyRest_Description1;
        private string sysQtyRest_Code2;
        private string sysQtyRest_Description2;
        private string sysQtyRest_Code3;
        private string sysQtyRest_Description3;
        private string sysQtyRest_Code4;
        private string sysQtyRest_Description4;
        private string sysQtyRest_Code5;
        private string sysQtyRest_Description5;
        private string sysQtyRest_Code6;
        private string sysQtyRest_Description6;
        private string sysQtyRest_Code7;
        private string sysQtyRest_Description7;
        private string sysQtyRest_Code8;
        private string sysQtyRest_Description8;
        private string sysQtyRest_Code9;
        private string sysQtyRest_Description9;
        private string sysQtyRest_Code10;
        private string sysQtyRest_Description10;
        private string sysQtyRest_Code11;
        private string sysQtyRest_Description11;
        private string sysQtyRest_Code12;
        private string sysQtyRest_Description12;
        private string sysQtyRest_Code13;
        private string sysQtyRest_Description13;
        private string sysQtyRest_Code14;
        private string sysQtyRest_Description14;
        private string sysQtyRest_Code15;
        private string sysQtyRest_Description15;
        /// <summary>
        /// Fifteen pairs, 0 through 14, one fewer than the sixteen-slot tables before it. A loop
        /// bound reused from those tables (below 16) would reach index 15, which exists there but
        /// not here.
        /// </summary>
        private string sysChipKeyLowLimit_Code0;
        private string sysChipKeyLowLimit_Description0;
        private string sysChipKeyLowLimit_Code1;
        private string sysChipKeyLowLimit_Description1;
        private string sysChipKeyLowLimit_Code2;
        private string sysChipKeyLowLimit_Description2;
        private string sysChipKeyLowLimit_Code3;
        private string sysChipKeyLowLimit_Description3;
        private string sysChipKeyLowLimit_Code4;
        private string sysChipKeyLowLimit_Description4;
        private string sysChipKeyLowLimit_Code5;
        private string sysChipKeyLowLimit_Description5;
        private string sysChipKeyLowLimit_Code6;
        private string sysChipKeyLowLimit_Description6;
        private string sysChipKeyLowLimit_Code7;
        private string sysChipKeyLowLimit_Description7;
        private string sysChipKeyLowLimit_Code8;
        private string sysChipKeyLowLimit_Description8;
        private string sysChipKeyLowLimit_Code9;
        private string sysChipKeyLowLimit_Description9;
        private string sysChipKeyLowLimit_Code10;
        private string sysChipKeyLowLimit_Description10;
        private string sysChipKeyLowLimit_Code11;
        private string sysChipKeyLowLimit_Description11;
        private string sysChipKeyLowLimit_Code12;
        private string sysChipKeyLowLimit_Description12;
        private string sysChipKeyLowLimit_Code13;
        private string sysChipKeyLowLimit_Description13;
        private string sysChipKeyLowLimit_Code14;
        private string sysChipKeyLowLimit_Description14;
        /// <summary>
        /// Same fifteen-slot shape as the lower-limit table, 0 through 14, so both can be walked
        /// with one index. Slot k here and slot k there are separate strings. Because both are
        /// text, nothing keeps a lower value below its upper one.
        /// </summary>
        private string sysChipKeyUpperLimit_Code0;
        private string sysChipKeyUpperLimit_Description0;
        private string sysChipKeyUpperLimit_Code1;
        private string sysChipKeyUpperLimit_Description1;
        private string sysChipKeyUpperLimit_Code2;
        private string sysChipKeyUpperLimit_Description2;
        private string sysChipKeyUpperLimit_Code3;
        private string sysChipKeyUpperLimit_Description3;
        private string sysChipKeyUpperLimit_Code4;
        private string sysChipKeyUpperLimit_Description4;
        private string sysChipKeyUpperLimit_Code5;
        private string sysChipKeyUpperLimit_Description5;
        private string sysChipKeyUpperLimit_Code6;
        private string sysChipKeyUpperLimit_Description6;
        private string sysChipKeyUpperLimit_Code7;
        private string sysChipKeyUpperLimit_Description7;
        private string sysChipKeyUpperLimit_Code8;
        private string sysChipKeyUpperLimit_Description8;
        private string sysChipKeyUpperLimit_Code9;
        private string sysChipKeyUpperLimit_Description9;
        private string sysChipKeyUpperLimit_Code10;
        private string sysChipKeyUpperLimit_Description10;
        private string sysChipKeyUpperLimit_Code11;
        private string sysChipKeyUpperLimit_Description11;
        private string sysChipKeyUpperLimit_Code12;
        private string sysChipKeyUpperLimit_Description12;
        private string sysChipKeyUpperLimit_Code13;
        private string sysChipKeyUpperLimit_Description13;
        private string sysChipKeyUpperLimit_Code14;
        private string sysChipKeyUpperLimit_Description14;
        /// <summary>
        /// Ten pairs, 0 through 9. The suffix never reaches two digits, so these names sort as text
        /// in slot order, unlike the longer tables.
        /// </summary>
        private string sysChipKeyDailyLimit_Code0;
        private string sysChipKeyDailyLimit_Description0;
        private string sysChipKeyDailyLimit_Code1;
        private string sysChipKeyDailyLimit_Description1;
        private string sysChipKeyDailyLimit_Code2;
        private string sysChipKeyDailyLimit_Description2;
        private string sysChipKeyDailyLimit_Code3;
        private string sysChipKeyDailyLimit_Description3;
        private string sysChipKeyDailyLimit_Code4;
        private string sysChipKeyDailyLimit_Description4;
        private string sysChipKeyDailyLimit_Code5;
        private string sysChipKeyDailyLimit_Description5;
        private string sysChipKeyDailyLimit_Code6;
        private string sysChipKeyDailyLimit_Description6;
        private string sysChipKeyDailyLimit_Code7;
        private string sysChipKeyDailyLimit_Description7;
        private string sysChipKeyDailyLimit_Code8;
        private string sysChipKeyDailyLimit_Description8;
        private string sysChipKeyDailyLimit_Code9;
        private string sysChipKeyDailyLimit_Description9;
        /// <summary>
        /// Five pairs, 0 through 4, the smallest table in the class.
        /// </summary>
        private string sysChipKeyMethod_Code0;
        private string sysChipKeyMethod_Description0;
        private string sysChipKeyMethod_Code1;
        private string sysChipKeyMethod_Description1;
        private string sysChipKeyMethod_Code2;
        private string sysChipKeyMethod_Description2;
        private string sysChipKeyMethod_Code3;
        private string sysChipKeyMethod_Description3;
        private string sysChipKeyMethod_Code4;
        private string sysChipKeyMethod_Description4;
        /// <summary>
        /// Sixteen card-status pairs, 0 through 15, the same count as the reason and restriction
        /// tables, each code followed by its own description.
        /// </summary>
        private string sysCardStatus_Code0;
        private string sysCardStatus_Description0;
        private string sysCardStatus_Code1;
        private string sysCardStatus_Description1;
        private string sysCardStatus_Code2;
        private string sysCardStatus_Description2;
        private string sysCardStatus_Code3;
        private string sysCardStatus_Description3;
        private string sysCardStatus_Code4;
        private string sysCardStatus_Description4;
        private string sysCardStatus_Code5;
        private string sysCardStatus_Description5;
        private string sysCardStatus_Code6;
        private string sysCardStatus_Description6;
        private string sysCardStatus_Code7;
        private string sysCardStatus_Description7;
        private string sysCardStatus_Code8;
        private string sysCardStatus_Description8;
        private string sysCardStatus_Code9;
        private string sysCardStatus_Description9;
        private string sysCardStatus_Code10;
        private string sysCardStatus_Description10;
        private string sysCardStatus_Code11;
        private string sysCardStatus_Description11;
        private string sysCardStatus_Code12;
        private string sysCardStatus_Description12;
        private string sysCardStatus_Code13;
        private string sysCardStatus_Description13;
        private string sysCardStatus_Code14;
        private string sysCardStatus_Description14;
        private string sysCardStatus_Code15;
        private string sysCardStatus_Description15;
        /// <summary>
        /// Twenty-one prompt slots, 0 through 20, each of four strings in order: ID, description,
        /// type and length, for 84 strings in all. The ID is stored separately from the slot
        /// number, so slot k and its ID value need not agree. A lookup by ID has to compare the ID
        /// fields rather than assume the suffix.
        /// </summary>
        private string sysMsgPrompt_ID0;
        private string sysMsgPrompt_Description0;
        private string sysMsgPrompt_Type0;
        /// <summary>
        /// Length and type are held as text like the rest of the slot. Using the length as a count
        /// needs a parse, and because the field starts null, int.TryParse returns false until
        /// something is assigned.
        /// </summary>
        private string sysMsgPrompt_Length0;
        private string sysMsgPrompt_ID1;
        private string sysMsgPrompt_Description1;
        private string sysMsgPrompt_Type1;
        private string sysMsgPrompt_Length1;
        private string sysMsgPrompt_ID2;
        private string sysMsgPrompt_Description2;
        private string sysMsgPrompt_Type2;
        private string sysMsgPrompt_Length2;
        private string sysMsgPrompt_ID3;
        private string sysMsgPrompt_Description3;
        private string sysMsgPrompt_Type3;
        private string sysMsgPrompt_Length3;
        private string sysMsgPrompt_ID4;
        private string sysMsgPrompt_Description4;
        private string sysMsgPrompt_Type4;
        private string sysMsgPrompt_Length4;
        private string sysMsgPrompt_ID5;
        private string sysMsgPrompt_Description5;
        private string sysMsgPrompt_Type5;
        private string sysMsgPrompt_Length5;
        private string sysMsgPrompt_ID6;
        private string sysMsgPrompt_Description6;
        private string sysMsgPrompt_Type6;
        private string sysMsgPrompt_Length6;
        private string sysMsgPrompt_ID7;
        private string sysMsgPrompt_Description7;
        private string sysMsgPrompt_Type7;
        private string sysMsgPrompt_Length7;
        private string sysMsgPrompt_ID8;
        private string sysMsgPrompt_Description8;
        private string sysMsgPrompt_Type8;
        private string sysMsgPrompt_Length8;
        private string sysMsgPrompt_ID9;
        private string sysMsgPrompt_Description9;
        private string sysMsgPrompt_Type9;
        private string sysMsgPrompt_Length9;
        private string sysMsgPrompt_ID10;
        private string sysMsgPrompt_Description10;
        private string sysMsgPrompt_Type10;
        private string sysMsgPrompt_Length10;
        private string sysMsgPrompt_ID11;
        private string sysMsgPrompt_Description11;
        private string sysMsgPrompt_Type11;
        private string sysMsgPrompt_Length11;
        private string sysMsgPrompt_ID12;
        private string sysMsgPrompt_Description12;
        private string sysMsgPrompt_Type12;
        private string sysMsgPrompt_Length12;
        private string sysMsgPrompt_ID13;
        private string sysMsgPrompt_Description13;
        private string sysMsgPrompt_Type13;
        private string sysMsgPrompt_Length13;
        private string sysMsgPrompt_ID14;
        private string sysMsgPrompt_Description14;
        private string sysMsgPrompt_Type14;
        private string sysMsgPrompt_Length14;
        private string sysMsgPrompt_ID15;
        private string sysMsgPrompt_Description15;
        private string sysMsgPrompt_Type15;
        private string sysMsgPrompt_Length15;
        private string sysMsgPrompt_ID16;
        private string sysMsgPrompt_Description16;
        private string sysMsgPrompt_Type16;
        private string sysMsgPrompt_Length16;
        private string sysMsgPrompt_ID17;
        private string sysMsgPrompt_Description17;
        private string sysMsgPrompt_Type17;
        private string sysMsgPrompt_Length17;
        private string sysMsgPrompt_ID18;
        private string sysMsgPrompt_Description18;
        private string sysMsgPrompt_Type18;
        private string sysMsgPrompt_Length18;
        private string sysMsgPrompt_ID19;
        private string sysMsgPrompt_Description19;
        private string sysMsgPrompt_Type19;
        private string sysMsgPrompt_Length19;
        private string sysMsgPrompt_ID20;
        private string sysMsgPrompt_Description20;
        private string sysMsgPrompt_Type20;
        /// <summary>
        /// Slot 20's length closes the prompt table. Index 21 has no field.
        /// </summary>
        private string sysMsgPrompt_Length20;
        /// <summary>
        /// Sixteen section-level bools whose names track the field groups in the class. They are
        /// stored apart from the groups' data, so clearing one of them leaves that group's fields
        /// untouched, and setting one fills nothing in.
        /// </summary>
        private bool isSys_PwdRequire;
        private bool isSys_FSController;
        private bool isSys_GnrlSetup;
        private bool isSys_BadOdomTrack;
        private bool isSys_UsrString;
        private bool isSys_Reasonability;
        private bool isSys_Products;
        private bool isSys_PrdRestrict;
        private bool isSys_QtyRestrict;
        private bool isSys_MsgPrompt;
        private bool isSys_ChipKeyOdomLowerLimits;
        private bool isSys_ChipKeyOdomUperLimits;
        /// <summary>
        /// Spelled with a lower-case k in Chipkey, unlike isSys_ChipKeyMethod on the next line. C#
        /// names are case-sensitive, so any reference or binding path must use this exact casing.
        /// </summary>
        private bool isSys_ChipkeyDailyLimits;
        private bool isSys_ChipKeyMethod;
        private bool isSys_CardStatus;
        private bool isSys_CardType;
        /// <summary>
        /// Sixty-five card-type pairs, 0 through 64, for 130 fields: the largest zero-based table.
        /// Its count is 65, so a loop must run while the index is below 65, or up to and including
        /// 64. A bound of 64 used as "below" would skip the last pair, sysCardType_Code64 and
        /// sysCardType_Description64.
        /// </summary>
        private string sysCardType_Code0;
        private string sysCardType_Description0;
        private string sysCardType_Code1;
        private string sysCardType_Description1;
        private string sysCardType_Code2;
        private string sysCardType_Description2;
        private string sysCardType_Code3;
        private string sysCardType_Description3;
        private string sysCardType_Code4;
        private string sysCardType_Description4;
        private string sysCardType_Code5;
        private string sysCardType_Description5;
        private string sysCardType_Code6;
        private string sysCardType_Description6;
        private string sysCardType_Code7;
        private string sysCardType_Description7;
        private string sysCardType_Code8;
        private string sysCardType_Description8;
        private string sysCardType_Code9;
        private string sysCardType_Description9;
        /// <summary>
        /// From slot 10 the suffix gains a second digit. The text-versus-number ordering noted for
        /// the products applies here too: ordinally, sysCardType_Code10 sorts before
        /// sysCardType_Code2.
        /// </summary>
        private string sysCardType_Code10;
        private string sysCardType_Description10;
        private string sysCardType_Code11;
        private string sysCardType_Description11;
        private string sysCardType_Code12;
        private string sysCardType_Description12;
        private string sysCardType_Code13;
        private string sysCardType_Description13;
        private string sysCardType_Code14;
        private string sysCardType_Description14;
        private string sysCardType_Code15;
        private string sysCardType_Description15;
        private string sysCardType_Code16;
        private string sysCardType_Description16;
        private string sysCardType_Code17;
        private string sysCardType_Description17;
        private string sysCardType_Code18;
        private string sysCardType_Description18;
        private string sysCardType_Code19;
        private string sysCardType_Description19;
        private string sysCardType_Code20;
        private string sysCardType_Description20;
        private string sysCardType_Code21;
        private string sysCardType_Description21;
        private string sysCardType_Code22;
        private string sysCardType_Description22;
        private string sysCardType_Code23;
        private string sysCardType_Description23;
        private string sysCardType_Code24;
        private string sysCardType_Description24;
        private string sysCardType_Code25;
        private string sysCardType_Description25;
        private string sysCardType_Code26;
        private string sysCardType_Description26;
        private string sysCardType_Code27;
        private string sysCardType_Description27;
        private string sysCardType_Code28;
        private string sysCardType_Description28;
        private string sysCardType_Code29;
        private string sysCardType_Description29;
        private string sysCardType_Code30;
        private string sysCardType_Description30;
        private string sysCardType_Code31;
        private string sysCardType_Description31;
        private string sysCardType_Code32;
        private string sysCardType_Description32;
        private string sysCardType_Code33;
        private string sysCardType_Description33;
        private string sysCardType_Code34;
        private string sysCardType_Description34;
        private string sysCardType_Code35;
        private string sysCardType_Description35;
        private string sysCardType_Code36;
        private string sysCardType_Description36;
        private string sysCardType_Code37;
        private string sysCardType_Description37;
        private string sysCardType_Code38;
        private string sysCardType_Description38;
        private string sysCardType_Code39;
        private string sysCardType_Description39;
        private string sysCardType_Code40;
        private string sysCardType_Description40;
        private string sysCardType_Code41;
        private string sysCardType_Description41;
        private string sysCardType_Code42;
        private string sysCardType_Description42;
        private string sysCardType_Code43;
        private string sysCardType_Description43;
        private string sysCardType_Code44;
        private string sysCardType_Description44;
        private string sysCardType_Code45;
        private string sysCardType_Description45;
        private string sysCardType_Code46;
        private string sysCardType_Description46;
        private string sysCardType_Code47;
        private string sysCardType_Description47;
        private string sysCardType_Code48;
        private string sysCardType_Description48;
        private string sysCardType_Code49;
        private string sysCardType_Description49;
        private string sysCardType_Code50;
        private string sysCardType_Description50;
        private string sysCardType_Code51;
        private string sysCardType_Description51;
        private string sysCardType_Code52;
        private string sysCardType_Description52;
        private string sysCardType_Code53;
        private string sysCardType_Description53;
        private string sysCardType_Code54;
        private string sysCardType_Description54;
        private string sysCardType_Code55;
        private string sysCardType_Description55;
        private string sysCardType_Code56;
        private string sysCardType_Description56;
        private string sysCardType_Code57;
        private string sysCardType_Description57;
        private string sysCardType_Code58;
        private string sysCardType_Description58;
        private string sysCardType_Code59;
        private string sysCardType_Description59;
        private string sysCardType_Code60;
        private string sysCardType_Description60;
        private string sysCardType_Code61;
        private string sysCardType_Description61;
        private string sysCardType_Code62;
        private string sysCardType_Description62;
        private string sysCardType_Code63;
        private string sysCardType_Description63;
        private string sysCardType_Code64;
        /// <summary>
        /// Last card-type slot. Index 65 has no field.
        /// </summary>
        private string sysCardType_Description64;
        /// <summary>
        /// Same lower-case k in Chipkey as isSys_ChipkeyDailyLimits. It is a lone bool outside any
        /// numbered table and starts false.
        /// </summary>
        private bool isRWChipkey;
        /// <summary>
        /// Starts false when the object is created, as does every bool here without an initializer.
        /// Assigning it only stores the value: writing a field never raises PropertyChanged by
        /// itself.
        /// </summary>
        private bool isSaveEnable;
        /// <summary>
        /// Kept as a string, not a DateTime, so nothing here parses or validates it. Comparing two
        /// such values compares text, which follows time order only if both use one fixed-width
        /// layout with the most significant part first.
        /// </summary>
        private string sysSettTimeStamp;

        /// <summary>
        /// Declared as a field-like event, so it holds null until a handler subscribes. Raising it
        /// needs a null-conditional call such as PropertyChanged?.Invoke(this, new
        /// PropertyChangedEventArgs(name)). Binders compare the name against property names
        /// case-sensitively, so a misspelled name updates nothing. Writing a backing field directly
        /// does not raise it; a notifying setter has to store the value first and then invoke the
        /// event.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
