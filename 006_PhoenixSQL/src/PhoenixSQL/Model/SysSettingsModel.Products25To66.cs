/*
 * Holds product slots 25 through 66 of the settings model as bindable properties: slots 25 to 65
 * each carry a code, a description, a short name and a boolean flag, and slot 66 carries a code
 * and a description. Each property wraps its own numbered field. The getter returns that field,
 * and the setter writes it and then calls OnPropertyChanged with the property's name, so listeners
 * attached through INotifyPropertyChanged learn which member changed. No property reads or writes
 * another slot's field, and slots or their members may be set in any order.
 */
using System.ComponentModel;

namespace PhoenixSQL.Model
{
    #region Encapsulation
    internal partial class SysSettingsModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Slot 25 sets the pattern repeated below. The assignment happens before
        /// OnPropertyChanged, so a handler that reads SysProdCode25 while handling the notification
        /// already gets the new value. If the notification path throws, the field has still been
        /// updated.
        /// </summary>
        public string SysProdCode25 { get { return sysProd_Code25; } set { sysProd_Code25 = value; OnPropertyChanged("SysProdCode25"); } }
        /// <summary>
        /// The setter does not compare the incoming value with the stored one, so assigning the
        /// same description twice raises two notifications. A handler that assigns this property
        /// again re-enters the setter and raises the event from inside itself.
        /// </summary>
        public string SysProdDescription25 { get { return sysProd_Description25; } set { sysProd_Description25 = value; OnPropertyChanged("SysProdDescription25"); } }
        /// <summary>
        /// The notification string spells SName with a capital N to match the property, while the
        /// field uses Sname. The string follows the property, not the field, and a listener that
        /// compares the name it receives must use this exact casing.
        /// </summary>
        public string SysProdSName25 { get { return sysProd_Sname25; } set { sysProd_Sname25 = value; OnPropertyChanged("SysProdSName25"); } }
        /// <summary>
        /// The flag follows the same write-then-notify order as the strings. Setting it true, then
        /// false, then true again produces three notifications, one per assignment, whatever the
        /// previous value was.
        /// </summary>
        public bool IsSysProdMPG25 { get { return isSysProd_MPG25; } set { isSysProd_MPG25 = value; OnPropertyChanged("IsSysProdMPG25"); } }

        /// <summary>
        /// Slot 26 repeats slot 25 with its own fields. The number in the property name, the field
        /// name and the notification string must agree. When a block is copied to edit a slot, all
        /// three numbers have to change together, or a notification will name the wrong slot.
        /// </summary>
        public string SysProdCode26 { get { return sysProd_Code26; } set { sysProd_Code26 = value; OnPropertyChanged("SysProdCode26"); } }
        public string SysProdDescription26 { get { return sysProd_Description26; } set { sysProd_Description26 = value; OnPropertyChanged("SysProdDescription26"); } }
        public string SysProdSName26 { get { return sysProd_Sname26; } set { sysProd_Sname26 = value; OnPropertyChanged("SysProdSName26"); } }
        public bool IsSysProdMPG26 { get { return isSysProd_MPG26; } set { isSysProd_MPG26 = value; OnPropertyChanged("IsSysProdMPG26"); } }

        /// <summary>
        /// Values are stored exactly as given, with no validation, trimming or length check. A null
        /// or empty code for slot 27 reaches the field, and the getter returns it unchanged.
        /// </summary>
        public string SysProdCode27 { get { return sysProd_Code27; } set { sysProd_Code27 = value; OnPropertyChanged("SysProdCode27"); } }
        public string SysProdDescription27 { get { return sysProd_Description27; } set { sysProd_Description27 = value; OnPropertyChanged("SysProdDescription27"); } }
        public string SysProdSName27 { get { return sysProd_Sname27; } set { sysProd_Sname27 = value; OnPropertyChanged("SysProdSName27"); } }
        public bool IsSysProdMPG27 { get { return isSysProd_MPG27; } set { isSysProd_MPG27 = value; OnPropertyChanged("IsSysProdMPG27"); } }

        /// <summary>
        /// Worked example: assigning a code to SysProdCode28 writes sysProd_Code28 and passes the
        /// text SysProdCode28 to OnPropertyChanged. The getters for slots 27 and 29 return what
        /// they held before, since each setter touches only its own field.
        /// </summary>
        public string SysProdCode28 { get { return sysProd_Code28; } set { sysProd_Code28 = value; OnPropertyChanged("SysProdCode28"); } }
        public string SysProdDescription28 { get { return sysProd_Description28; } set { sysProd_Description28 = value; OnPropertyChanged("SysProdDescription28"); } }
        public string SysProdSName28 { get { return sysProd_Sname28; } set { sysProd_Sname28 = value; OnPropertyChanged("SysProdSName28"); } }
        public bool IsSysProdMPG28 { get { return isSysProd_MPG28; } set { isSysProd_MPG28 = value; OnPropertyChanged("IsSysProdMPG28"); } }

        /// <summary>
        /// Slots are separate named properties rather than an indexed collection, so code that
        /// needs slot 29 names it directly. Code that builds a name from a number, such as
        /// "SysProdCode" + 29, and looks it up by reflection depends on these names keeping their
        /// current spelling.
        /// </summary>
        public string SysProdCode29 { get { return sysProd_Code29; } set { sysProd_Code29 = value; OnPropertyChanged("SysProdCode29"); } }
        public string SysProdDescription29 { get { return sysProd_Description29; } set { sysProd_Description29 = value; OnPropertyChanged("SysProdDescription29"); } }
        public string SysProdSName29 { get { return sysProd_Sname29; } set { sysProd_Sname29 = value; OnPropertyChanged("SysProdSName29"); } }
        public bool IsSysProdMPG29 { get { return isSysProd_MPG29; } set { isSysProd_MPG29 = value; OnPropertyChanged("IsSysProdMPG29"); } }

        /// <summary>
        /// The notification literal is plain text that the compiler does not check against the
        /// property name. Renaming SysProdCode30 without editing the string leaves listeners
        /// receiving the old name.
        /// </summary>
        public string SysProdCode30 { get { return sysProd_Code30; } set { sysProd_Code30 = value; OnPropertyChanged("SysProdCode30"); } }
        public string SysProdDescription30 { get { return sysProd_Description30; } set { sysProd_Description30 = value; OnPropertyChanged("SysProdDescription30"); } }
        public string SysProdSName30 { get { return sysProd_Sname30; } set { sysProd_Sname30 = value; OnPropertyChanged("SysProdSName30"); } }
        public bool IsSysProdMPG30 { get { return isSysProd_MPG30; } set { isSysProd_MPG30 = value; OnPropertyChanged("IsSysProdMPG30"); } }

        /// <summary>
        /// Description and short name are independent strings. Setting SysProdDescription31 never
        /// changes SysProdSName31, and each raises only its own notification, so anything showing
        /// both refreshes them separately.
        /// </summary>
        public string SysProdCode31 { get { return sysProd_Code31; } set { sysProd_Code31 = value; OnPropertyChanged("SysProdCode31"); } }
        public string SysProdDescription31 { get { return sysProd_Description31; } set { sysProd_Description31 = value; OnPropertyChanged("SysProdDescription31"); } }
        public string SysProdSName31 { get { return sysProd_Sname31; } set { sysProd_Sname31 = value; OnPropertyChanged("SysProdSName31"); } }
        public bool IsSysProdMPG31 { get { return isSysProd_MPG31; } set { isSysProd_MPG31 = value; OnPropertyChanged("IsSysProdMPG31"); } }

        public string SysProdCode32 { get { return sysProd_Code32; } set { sysProd_Code32 = value; OnPropertyChanged("SysProdCode32"); } }
        public string SysProdDescription32 { get { return sysProd_Description32; } set { sysProd_Description32 = value; OnPropertyChanged("SysProdDescription32"); } }
        public string SysProdSName32 { get { return sysProd_Sname32; } set { sysProd_Sname32 = value; OnPropertyChanged("SysProdSName32"); } }
        /// <summary>
        /// Flag properties carry the Is prefix in both the name and the notification string,
        /// IsSysProdMPG32 here, so a listener matching on names must include that prefix.
        /// </summary>
        public bool IsSysProdMPG32 { get { return isSysProd_MPG32; } set { isSysProd_MPG32 = value; OnPropertyChanged("IsSysProdMPG32"); } }

        public string SysProdCode33 { get { return sysProd_Code33; } set { sysProd_Code33 = value; OnPropertyChanged("SysProdCode33"); } }
        public string SysProdDescription33 { get { return sysProd_Description33; } set { sysProd_Description33 = value; OnPropertyChanged("SysProdDescription33"); } }
        public string SysProdSName33 { get { return sysProd_Sname33; } set { sysProd_Sname33 = value; OnPropertyChanged("SysProdSName33"); } }
        public bool IsSysProdMPG33 { get { return isSysProd_MPG33; } set { isSysProd_MPG33 = value; OnPropertyChanged("IsSysProdMPG33"); } }

        /// <summary>
        /// Reading a property has no side effect: the getters only return the field and never call
        /// OnPropertyChanged, so polling SysProdCode34 any number of times produces no
        /// notifications.
        /// </summary>
        public string SysProdCode34 { get { return sysProd_Code34; } set { sysProd_Code34 = value; OnPropertyChanged("SysProdCode34"); } }
        public string SysProdDescription34 { get { return sysProd_Description34; } set { sysProd_Description34 = value; OnPropertyChanged("SysProdDescription34"); } }
        public string SysProdSName34 { get { return sysProd_Sname34; } set { sysProd_Sname34 = value; OnPropertyChanged("SysProdSName34"); } }
        public bool IsSysProdMPG34 { get { return isSysProd_MPG34; } set { isSysProd_MPG34 = value; OnPropertyChanged("IsSysProdMPG34"); } }

        public string SysProdCode35 { get { return sysProd_Code35; } set { sysProd_Code35 = value; OnPropertyChanged("SysProdCode35"); } }
        public string SysProdDescription35 { get { return sysProd_Description35; } set { sysProd_Description35 = value; OnPropertyChanged("SysProdDescription35"); } }
        public string SysProdSName35 { get { return sysProd_Sname35; } set { sysProd_Sname35 = value; OnPropertyChanged("SysProdSName35"); } }
        public bool IsSysProdMPG35 { get { return isSysProd_MPG35; } set { isSysProd_MPG35 = value; OnPropertyChanged("IsSysProdMPG35"); } }

        /// <summary>
        /// A slot may be partly filled, for instance with a code set while the description and
        /// short name keep whatever their fields already hold. Nothing here requires the four
        /// members of slot 36 to be set together or in any particular order.
        /// </summary>
        public string SysProdCode36 { get { return sysProd_Code36; } set { sysProd_Code36 = value; OnPropertyChanged("SysProdCode36"); } }
        public string SysProdDescription36 { get { return sysProd_Description36; } set { sysProd_Description36 = value; OnPropertyChanged("SysProdDescription36"); } }
        public string SysProdSName36 { get { return sysProd_Sname36; } set { sysProd_Sname36 = value; OnPropertyChanged("SysProdSName36"); } }
        public bool IsSysProdMPG36 { get { return isSysProd_MPG36; } set { isSysProd_MPG36 = value; OnPropertyChanged("IsSysProdMPG36"); } }

        public string SysProdCode37 { get { return sysProd_Code37; } set { sysProd_Code37 = value; OnPropertyChanged("SysProdCode37"); } }
        public string SysProdDescription37 { get { return sysProd_Description37; } set { sysProd_Description37 = value; OnPropertyChanged("SysProdDescription37"); } }
        public string SysProdSName37 { get { return sysProd_Sname37; } set { sysProd_Sname37 = value; OnPropertyChanged("SysProdSName37"); } }
        public bool IsSysProdMPG37 { get { return isSysProd_MPG37; } set { isSysProd_MPG37 = value; OnPropertyChanged("IsSysProdMPG37"); } }

        /// <summary>
        /// These properties are public, but the class is internal, so they are reachable only from
        /// code in the same assembly. That limit comes from the containing type, not from the
        /// property modifiers.
        /// </summary>
        public string SysProdCode38 { get { return sysProd_Code38; } set { sysProd_Code38 = value; OnPropertyChanged("SysProdCode38"); } }
        public string SysProdDescription38 { get { return sysProd_Description38; } set { sysProd_Description38 = value; OnPropertyChanged("SysProdDescription38"); } }
        public string SysProdSName38 { get { return sysProd_Sname38; } set { sysProd_Sname38 = value; OnPropertyChanged("SysProdSName38"); } }
        public bool IsSysProdMPG38 { get { return isSysProd_MPG38; } set { isSysProd_MPG38 = value; OnPropertyChanged("IsSysProdMPG38"); } }

        public string SysProdCode39 { get { return sysProd_Code39; } set { sysProd_Code39 = value; OnPropertyChanged("SysProdCode39"); } }
        public string SysProdDescription39 { get { return sysProd_Description39; } set { sysProd_Description39 = value; OnPropertyChanged("SysProdDescription39"); } }
        public string SysProdSName39 { get { return sysProd_Sname39; } set { sysProd_Sname39 = value; OnPropertyChanged("SysProdSName39"); } }
        public bool IsSysProdMPG39 { get { return isSysProd_MPG39; } set { isSysProd_MPG39 = value; OnPropertyChanged("IsSysProdMPG39"); } }

        /// <summary>
        /// Each assignment to a slot 40 member produces exactly one OnPropertyChanged call. Setting
        /// all four members of the slot therefore produces four notifications, one for each name,
        /// in the order the assignments are made.
        /// </summary>
        public string SysProdCode40 { get { return sysProd_Code40; } set { sysProd_Code40 = value; OnPropertyChanged("SysProdCode40"); } }
        public string SysProdDescription40 { get { return sysProd_Description40; } set { sysProd_Description40 = value; OnPropertyChanged("SysProdDescription40"); } }
        public string SysProdSName40 { get { return sysProd_Sname40; } set { sysProd_Sname40 = value; OnPropertyChanged("SysProdSName40"); } }
        public bool IsSysProdMPG40 { get { return isSysProd_MPG40; } set { isSysProd_MPG40 = value; OnPropertyChanged("IsSysProdMPG40"); } }

        public string SysProdCode41 { get { return sysProd_Code41; } set { sysProd_Code41 = value; OnPropertyChanged("SysProdCode41"); } }
        public string SysProdDescription41 { get { return sysProd_Description41; } set { sysProd_Description41 = value; OnPropertyChanged("SysProdDescription41"); } }
        public string SysProdSName41 { get { return sysProd_Sname41; } set { sysProd_Sname41 = value; OnPropertyChanged("SysProdSName41"); } }
        public bool IsSysProdMPG41 { get { return isSysProd_MPG41; } set { isSysProd_MPG41 = value; OnPropertyChanged("IsSysProdMPG41"); } }

        /// <summary>
        /// The string setters impose no length limit; a long description for slot 42 is stored in
        /// full and returned in full by the getter.
        /// </summary>
        public string SysProdCode42 { get { return sysProd_Code42; } set { sysProd_Code42 = value; OnPropertyChanged("SysProdCode42"); } }
        public string SysProdDescription42 { get { return sysProd_Description42; } set { sysProd_Description42 = value; OnPropertyChanged("SysProdDescription42"); } }
        public string SysProdSName42 { get { return sysProd_Sname42; } set { sysProd_Sname42 = value; OnPropertyChanged("SysProdSName42"); } }
        public bool IsSysProdMPG42 { get { return isSysProd_MPG42; } set { isSysProd_MPG42 = value; OnPropertyChanged("IsSysProdMPG42"); } }

        public string SysProdCode43 { get { return sysProd_Code43; } set { sysProd_Code43 = value; OnPropertyChanged("SysProdCode43"); } }
        public string SysProdDescription43 { get { return sysProd_Description43; } set { sysProd_Description43 = value; OnPropertyChanged("SysProdDescription43"); } }
        public string SysProdSName43 { get { return sysProd_Sname43; } set { sysProd_Sname43 = value; OnPropertyChanged("SysProdSName43"); } }
        public bool IsSysProdMPG43 { get { return isSysProd_MPG43; } set { isSysProd_MPG43 = value; OnPropertyChanged("IsSysProdMPG43"); } }

        /// <summary>
        /// Names are compared as whole strings. A listener that tests names by prefix, such as
        /// StartsWith("SysProdCode4"), also matches slots 40 through 49, so an exact comparison is
        /// needed to single out slot 44.
        /// </summary>
        public string SysProdCode44 { get { return sysProd_Code44; } set { sysProd_Code44 = value; OnPropertyChanged("SysProdCode44"); } }
        public string SysProdDescription44 { get { return sysProd_Description44; } set { sysProd_Description44 = value; OnPropertyChanged("SysProdDescription44"); } }
        public string SysProdSName44 { get { return sysProd_Sname44; } set { sysProd_Sname44 = value; OnPropertyChanged("SysProdSName44"); } }
        public bool IsSysProdMPG44 { get { return isSysProd_MPG44; } set { isSysProd_MPG44 = value; OnPropertyChanged("IsSysProdMPG44"); } }

        public string SysProdCode45 { get { return sysProd_Code45; } set { sysProd_Code45 = value; OnPropertyChanged("SysProdCode45"); } }
        public string SysProdDescription45 { get { return sysProd_Description45; } set { sysProd_Description45 = value; OnPropertyChanged("SysProdDescription45"); } }
        public string SysProdSName45 { get { return sysProd_Sname45; } set { sysProd_Sname45 = value; OnPropertyChanged("SysProdSName45"); } }
        public bool IsSysProdMPG45 { get { return isSysProd_MPG45; } set { isSysProd_MPG45 = value; OnPropertyChanged("IsSysProdMPG45"); } }

        /// <summary>
        /// The store-then-notify order holds for slot 46 too. A handler that responds to
        /// SysProdDescription46 by reading SysProdCode46 gets whatever the code field holds at that
        /// moment, which is still the older value if the code is assigned afterwards.
        /// </summary>
        public string SysProdCode46 { get { return sysProd_Code46; } set { sysProd_Code46 = value; OnPropertyChanged("SysProdCode46"); } }
        public string SysProdDescription46 { get { return sysProd_Description46; } set { sysProd_Description46 = value; OnPropertyChanged("SysProdDescription46"); } }
        public string SysProdSName46 { get { return sysProd_Sname46; } set { sysProd_Sname46 = value; OnPropertyChanged("SysProdSName46"); } }
        public bool IsSysProdMPG46 { get { return isSysProd_MPG46; } set { isSysProd_MPG46 = value; OnPropertyChanged("IsSysProdMPG46"); } }

        public string SysProdCode47 { get { return sysProd_Code47; } set { sysProd_Code47 = value; OnPropertyChanged("SysProdCode47"); } }
        public string SysProdDescription47 { get { return sysProd_Description47; } set { sysProd_Description47 = value; OnPropertyChanged("SysProdDescription47"); } }
        public string SysProdSName47 { get { return sysProd_Sname47; } set { sysProd_Sname47 = value; OnPropertyChanged("SysProdSName47"); } }
        public bool IsSysProdMPG47 { get { return isSysProd_MPG47; } set { isSysProd_MPG47 = value; OnPropertyChanged("IsSysProdMPG47"); } }

        /// <summary>
        /// Null and an empty string are distinct here. The setter stores whichever is given and the
        /// getter hands back that same reference, so code that tests slot 48 for emptiness must
        /// handle both.
        /// </summary>
        public string SysProdCode48 { get { return sysProd_Code48; } set { sysProd_Code48 = value; OnPropertyChanged("SysProdCode48"); } }
        public string SysProdDescription48 { get { return sysProd_Description48; } set { sysProd_Description48 = value; OnPropertyChanged("SysProdDescription48"); } }
        public string SysProdSName48 { get { return sysProd_Sname48; } set { sysProd_Sname48 = value; OnPropertyChanged("SysProdSName48"); } }
        public bool IsSysProdMPG48 { get { return isSysProd_MPG48; } set { isSysProd_MPG48 = value; OnPropertyChanged("IsSysProdMPG48"); } }

        public string SysProdCode49 { get { return sysProd_Code49; } set { sysProd_Code49 = value; OnPropertyChanged("SysProdCode49"); } }
        public string SysProdDescription49 { get { return sysProd_Description49; } set { sysProd_Description49 = value; OnPropertyChanged("SysProdDescription49"); } }
        public string SysProdSName49 { get { return sysProd_Sname49; } set { sysProd_Sname49 = value; OnPropertyChanged("SysProdSName49"); } }
        public bool IsSysProdMPG49 { get { return isSysProd_MPG49; } set { isSysProd_MPG49 = value; OnPropertyChanged("IsSysProdMPG49"); } }

        /// <summary>
        /// Slot 50 is an ordinary slot in this run. The numbers carry no meaning to the code itself
        /// beyond selecting which field each property reads and writes.
        /// </summary>
        public string SysProdCode50 { get { return sysProd_Code50; } set { sysProd_Code50 = value; OnPropertyChanged("SysProdCode50"); } }
        public string SysProdDescription50 { get { return sysProd_Description50; } set { sysProd_Description50 = value; OnPropertyChanged("SysProdDescription50"); } }
        public string SysProdSName50 { get { return sysProd_Sname50; } set { sysProd_Sname50 = value; OnPropertyChanged("SysProdSName50"); } }
        public bool IsSysProdMPG50 { get { return isSysProd_MPG50; } set { isSysProd_MPG50 = value; OnPropertyChanged("IsSysProdMPG50"); } }

        public string SysProdCode51 { get { return sysProd_Code51; } set { sysProd_Code51 = value; OnPropertyChanged("SysProdCode51"); } }
        public string SysProdDescription51 { get { return sysProd_Description51; } set { sysProd_Description51 = value; OnPropertyChanged("SysProdDescription51"); } }
        public string SysProdSName51 { get { return sysProd_Sname51; } set { sysProd_Sname51 = value; OnPropertyChanged("SysProdSName51"); } }
        public bool IsSysProdMPG51 { get { return isSysProd_MPG51; } set { isSysProd_MPG51 = value; OnPropertyChanged("IsSysProdMPG51"); } }

        /// <summary>
        /// The setter notifies even when the value is unchanged. Code that assigns every slot in
        /// bulk therefore raises a notification for every property it assigns, including slot 52
        /// members whose values stay the same.
        /// </summary>
        public string SysProdCode52 { get { return sysProd_Code52; } set { sysProd_Code52 = value; OnPropertyChanged("SysProdCode52"); } }
        public string SysProdDescription52 { get { return sysProd_Description52; } set { sysProd_Description52 = value; OnPropertyChanged("SysProdDescription52"); } }
        public string SysProdSName52 { get { return sysProd_Sname52; } set { sysProd_Sname52 = value; OnPropertyChanged("SysProdSName52"); } }
        public bool IsSysProdMPG52 { get { return isSysProd_MPG52; } set { isSysProd_MPG52 = value; OnPropertyChanged("IsSysProdMPG52"); } }

        public string SysProdCode53 { get { return sysProd_Code53; } set { sysProd_Code53 = value; OnPropertyChanged("SysProdCode53"); } }
        public string SysProdDescription53 { get { return sysProd_Description53; } set { sysProd_Description53 = value; OnPropertyChanged("SysProdDescription53"); } }
        public string SysProdSName53 { get { return sysProd_Sname53; } set { sysProd_Sname53 = value; OnPropertyChanged("SysProdSName53"); } }
        public bool IsSysProdMPG53 { get { return isSysProd_MPG53; } set { isSysProd_MPG53 = value; OnPropertyChanged("IsSysProdMPG53"); } }

        /// <summary>
        /// Assignments to different slots do not interact. Code that fills slot 54 and slot 55 in
        /// either order ends with the same stored values and the same set of notifications, only in
        /// a different sequence.
        /// </summary>
        public string SysProdCode54 { get { return sysProd_Code54; } set { sysProd_Code54 = value; OnPropertyChanged("SysProdCode54"); } }
        public string SysProdDescription54 { get { return sysProd_Description54; } set { sysProd_Description54 = value; OnPropertyChanged("SysProdDescription54"); } }
        public string SysProdSName54 { get { return sysProd_Sname54; } set { sysProd_Sname54 = value; OnPropertyChanged("SysProdSName54"); } }
        public bool IsSysProdMPG54 { get { return isSysProd_MPG54; } set { isSysProd_MPG54 = value; OnPropertyChanged("IsSysProdMPG54"); } }

        public string SysProdCode55 { get { return sysProd_Code55; } set { sysProd_Code55 = value; OnPropertyChanged("SysProdCode55"); } }
        public string SysProdDescription55 { get { return sysProd_Description55; } set { sysProd_Description55 = value; OnPropertyChanged("SysProdDescription55"); } }
        public string SysProdSName55 { get { return sysProd_Sname55; } set { sysProd_Sname55 = value; OnPropertyChanged("SysProdSName55"); } }
        public bool IsSysProdMPG55 { get { return isSysProd_MPG55; } set { isSysProd_MPG55 = value; OnPropertyChanged("IsSysProdMPG55"); } }

        /// <summary>
        /// Any new member added to a slot needs a setter that calls OnPropertyChanged after the
        /// assignment, using the new property's exact name. A setter that stored the field without
        /// that call would change the value without telling bound listeners.
        /// </summary>
        public string SysProdCode56 { get { return sysProd_Code56; } set { sysProd_Code56 = value; OnPropertyChanged("SysProdCode56"); } }
        public string SysProdDescription56 { get { return sysProd_Description56; } set { sysProd_Description56 = value; OnPropertyChanged("SysProdDescription56"); } }
        public string SysProdSName56 { get { return sysProd_Sname56; } set { sysProd_Sname56 = value; OnPropertyChanged("SysProdSName56"); } }
        public bool IsSysProdMPG56 { get { return isSysProd_MPG56; } set { isSysProd_MPG56 = value; OnPropertyChanged("IsSysProdMPG56"); } }

        public string SysProdCode57 { get { return sysProd_Code57; } set { sysProd_Code57 = value; OnPropertyChanged("SysProdCode57"); } }
        public string SysProdDescription57 { get { return sysProd_Description57; } set { sysProd_Description57 = value; OnPropertyChanged("SysProdDescription57"); } }
        public string SysProdSName57 { get { return sysProd_Sname57; } set { sysProd_Sname57 = value; OnPropertyChanged("SysProdSName57"); } }
        public bool IsSysProdMPG57 { get { return isSysProd_MPG57; } set { isSysProd_MPG57 = value; OnPropertyChanged("IsSysProdMPG57"); } }

        /// <summary>
        /// The getter and setter for SysProdCode58 share the single field sysProd_Code58, with no
        /// separate cached or pending value, so the getter reflects the latest assignment
        /// immediately.
        /// </summary>
        public string SysProdCode58 { get { return sysProd_Code58; } set { sysProd_Code58 = value; OnPropertyChanged("SysProdCode58"); } }
        public string SysProdDescription58 { get { return sysProd_Description58; } set { sysProd_Description58 = value; OnPropertyChanged("SysProdDescription58"); } }
        public string SysProdSName58 { get { return sysProd_Sname58; } set { sysProd_Sname58 = value; OnPropertyChanged("SysProdSName58"); } }
        public bool IsSysProdMPG58 { get { return isSysProd_MPG58; } set { isSysProd_MPG58 = value; OnPropertyChanged("IsSysProdMPG58"); } }

        public string SysProdCode59 { get { return sysProd_Code59; } set { sysProd_Code59 = value; OnPropertyChanged("SysProdCode59"); } }
        public string SysProdDescription59 { get { return sysProd_Description59; } set { sysProd_Description59 = value; OnPropertyChanged("SysProdDescription59"); } }
        public string SysProdSName59 { get { return sysProd_Sname59; } set { sysProd_Sname59 = value; OnPropertyChanged("SysProdSName59"); } }
        public bool IsSysProdMPG59 { get { return isSysProd_MPG59; } set { isSysProd_MPG59 = value; OnPropertyChanged("IsSysProdMPG59"); } }

        /// <summary>
        /// Each flag property raises its notification even when assigned the value it already
        /// holds. Setting IsSysProdMPG60 to false while it is already false still produces one
        /// notification.
        /// </summary>
        public string SysProdCode60 { get { return sysProd_Code60; } set { sysProd_Code60 = value; OnPropertyChanged("SysProdCode60"); } }
        public string SysProdDescription60 { get { return sysProd_Description60; } set { sysProd_Description60 = value; OnPropertyChanged("SysProdDescription60"); } }
        public string SysProdSName60 { get { return sysProd_Sname60; } set { sysProd_Sname60 = value; OnPropertyChanged("SysProdSName60"); } }
        public bool IsSysProdMPG60 { get { return isSysProd_MPG60; } set { isSysProd_MPG60 = value; OnPropertyChanged("IsSysProdMPG60"); } }

        public string SysProdCode61 { get { return sysProd_Code61; } set { sysProd_Code61 = value; OnPropertyChanged("SysProdCode61"); } }
        public string SysProdDescription61 { get { return sysProd_Description61; } set { sysProd_Description61 = value; OnPropertyChanged("SysProdDescription61"); } }
        public string SysProdSName61 { get { return sysProd_Sname61; } set { sysProd_Sname61 = value; OnPropertyChanged("SysProdSName61"); } }
        public bool IsSysProdMPG61 { get { return isSysProd_MPG61; } set { isSysProd_MPG61 = value; OnPropertyChanged("IsSysProdMPG61"); } }

        /// <summary>
        /// Slot 62 follows the same layout: code, description and short name as strings, then the
        /// flag as a bool, with four distinct notification names for the four members.
        /// </summary>
        public string SysProdCode62 { get { return sysProd_Code62; } set { sysProd_Code62 = value; OnPropertyChanged("SysProdCode62"); } }
        public string SysProdDescription62 { get { return sysProd_Description62; } set { sysProd_Description62 = value; OnPropertyChanged("SysProdDescription62"); } }
        public string SysProdSName62 { get { return sysProd_Sname62; } set { sysProd_Sname62 = value; OnPropertyChanged("SysProdSName62"); } }
        public bool IsSysProdMPG62 { get { return isSysProd_MPG62; } set { isSysProd_MPG62 = value; OnPropertyChanged("IsSysProdMPG62"); } }

        public string SysProdCode63 { get { return sysProd_Code63; } set { sysProd_Code63 = value; OnPropertyChanged("SysProdCode63"); } }
        public string SysProdDescription63 { get { return sysProd_Description63; } set { sysProd_Description63 = value; OnPropertyChanged("SysProdDescription63"); } }
        public string SysProdSName63 { get { return sysProd_Sname63; } set { sysProd_Sname63 = value; OnPropertyChanged("SysProdSName63"); } }
        public bool IsSysProdMPG63 { get { return isSysProd_MPG63; } set { isSysProd_MPG63 = value; OnPropertyChanged("IsSysProdMPG63"); } }

        /// <summary>
        /// The getter returns slot 64's code exactly as last written, with no formatting, so any
        /// display formatting of the code happens in the caller.
        /// </summary>
        public string SysProdCode64 { get { return sysProd_Code64; } set { sysProd_Code64 = value; OnPropertyChanged("SysProdCode64"); } }
        public string SysProdDescription64 { get { return sysProd_Description64; } set { sysProd_Description64 = value; OnPropertyChanged("SysProdDescription64"); } }
        public string SysProdSName64 { get { return sysProd_Sname64; } set { sysProd_Sname64 = value; OnPropertyChanged("SysProdSName64"); } }
        public bool IsSysProdMPG64 { get { return isSysProd_MPG64; } set { isSysProd_MPG64 = value; OnPropertyChanged("IsSysProdMPG64"); } }

        /// <summary>
        /// Slot 65 is the last slot with all four members. Its flag, IsSysProdMPG65, follows the
        /// same notify-on-every-assignment rule as the earlier flags.
        /// </summary>
        public string SysProdCode65 { get { return sysProd_Code65; } set { sysProd_Code65 = value; OnPropertyChanged("SysProdCode65"); } }
        public string SysProdDescription65 { get { return sysProd_Description65; } set { sysProd_Description65 = value; OnPropertyChanged("SysProdDescription65"); } }
        public string SysProdSName65 { get { return sysProd_Sname65; } set { sysProd_Sname65 = value; OnPropertyChanged("SysProdSName65"); } }
        public bool IsSysProdMPG65 { get { return isSysProd_MPG65; } set { isSysProd_MPG65 = value; OnPropertyChanged("IsSysProdMPG65"); } }

        /// <summary>
        /// Slot 66 exposes a code and a description through the same pattern. Code that walks the
        /// slots by building names must treat 66 as having these two members only.
        /// </summary>
        public string SysProdCode66 { get { return sysProd_Code66; } set { sysProd_Code66 = value; OnPropertyChanged("SysProdCode66"); } }
        public string SysProdDescription66 { get { return sysProd_Description66; } set { sysProd_Description66 = value; OnPropertyChanged("SysProdDescription66"); } }


    }
    #endregion
}
