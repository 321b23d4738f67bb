/*
 * Exposes the settings backing fields as string and bool properties, and every setter funnels into
 * OnPropertyChanged, which ties each change to the view model's save state. When
 * sysSettingsDetailsViewModelcs.isCanceled is clear, a set clears isOptionDetailsSaved and sets
 * ISSaveEnable to true, so one edit anywhere marks the whole settings unsaved. While isCanceled is
 * set, a value passes through with only its own event. isCanceled must therefore be set before
 * stored values are assigned and cleared afterwards: otherwise a load enables Save, or later edits
 * never do. No setter compares old and new values, so an equal assignment counts as an edit.
 */
using System.ComponentModel;
using PhoenixSQL.ViewModel;

namespace PhoenixSQL.Model
{
    /// <summary>
    /// The settings the view model reads and writes that the other parts of this class keep a field
    /// for but no property: message prompts 13 to 20, the card types, the option-page flags, the
    /// read/write chip key flag, the Save button state and the settings row version; and
    /// OnPropertyChanged, which every property raises.
    /// </summary>
    partial class SysSettingsModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Message prompt IDs and descriptions 13 to 20 form eight pairs, sixteen properties, each
        /// set through its own setter. Filling one prompt while isCanceled is clear raises
        /// ISSaveEnable, SysMsgPromptID13, ISSaveEnable, SysMsgPromptDescription13, in that order.
        /// This is because each setter enables Save before raising its own name.
        /// </summary>
        public string SysMsgPromptID13 { get { return sysMsgPrompt_ID13; } set { sysMsgPrompt_ID13 = value; OnPropertyChanged("SysMsgPromptID13"); } }
        /// <summary>
        /// Descriptions are stored as given. Their length is not checked against the matching
        /// SysMsgPromptLength value, which is itself a string.
        /// </summary>
        public string SysMsgPromptDescription13 { get { return sysMsgPrompt_Description13; } set { sysMsgPrompt_Description13 = value; OnPropertyChanged("SysMsgPromptDescription13"); } }
        public string SysMsgPromptID14 { get { return sysMsgPrompt_ID14; } set { sysMsgPrompt_ID14 = value; OnPropertyChanged("SysMsgPromptID14"); } }
        public string SysMsgPromptDescription14 { get { return sysMsgPrompt_Description14; } set { sysMsgPrompt_Description14 = value; OnPropertyChanged("SysMsgPromptDescription14"); } }
        /// <summary>
        /// A prompt ID is free text too. Nothing here keeps the IDs 13 to 20 distinct or numeric,
        /// so two prompts may carry the same ID.
        /// </summary>
        public string SysMsgPromptID15 { get { return sysMsgPrompt_ID15; } set { sysMsgPrompt_ID15 = value; OnPropertyChanged("SysMsgPromptID15"); } }
        public string SysMsgPromptDescription15 { get { return sysMsgPrompt_Description15; } set { sysMsgPrompt_Description15 = value; OnPropertyChanged("SysMsgPromptDescription15"); } }
        public string SysMsgPromptID16 { get { return sysMsgPrompt_ID16; } set { sysMsgPrompt_ID16 = value; OnPropertyChanged("SysMsgPromptID16"); } }
        public string SysMsgPromptDescription16 { get { return sysMsgPrompt_Description16; } set { sysMsgPrompt_Description16 = value; OnPropertyChanged("SysMsgPromptDescription16"); } }
        public string SysMsgPromptID17 { get { return sysMsgPrompt_ID17; } set { sysMsgPrompt_ID17 = value; OnPropertyChanged("SysMsgPromptID17"); } }
        public string SysMsgPromptDescription17 { get { return sysMsgPrompt_Description17; } set { sysMsgPrompt_Description17 = value; OnPropertyChanged("SysMsgPromptDescription17"); } }
        public string SysMsgPromptID18 { get { return sysMsgPrompt_ID18; } set { sysMsgPrompt_ID18 = value; OnPropertyChanged("SysMsgPromptID18"); } }
        public string SysMsgPromptDescription18 { get { return sysMsgPrompt_Description18; } set { sysMsgPrompt_Description18 = value; OnPropertyChanged("SysMsgPromptDescription18"); } }
        public string SysMsgPromptID19 { get { return sysMsgPrompt_ID19; } set { sysMsgPrompt_ID19 = value; OnPropertyChanged("SysMsgPromptID19"); } }
        public string SysMsgPromptDescription19 { get { return sysMsgPrompt_Description19; } set { sysMsgPrompt_Description19 = value; OnPropertyChanged("SysMsgPromptDescription19"); } }
        /// <summary>
        /// Prompt 20 ends the ID and description run. A further prompt needs a backing field, a
        /// property and a name string that matches the property, or the view is never told of its
        /// changes.
        /// </summary>
        public string SysMsgPromptID20 { get { return sysMsgPrompt_ID20; } set { sysMsgPrompt_ID20 = value; OnPropertyChanged("SysMsgPromptID20"); } }
        public string SysMsgPromptDescription20 { get { return sysMsgPrompt_Description20; } set { sysMsgPrompt_Description20 = value; OnPropertyChanged("SysMsgPromptDescription20"); } }
        /// <summary>
        /// Types and lengths run from 12 to 20, which is nine pairs and one prompt more than the ID
        /// and description run above. Both are strings, so a length such as "8" is stored as text;
        /// nothing here converts it or checks its range.
        /// </summary>
        public string SysMsgPromptType12 { get { return sysMsgPrompt_Type12; } set { sysMsgPrompt_Type12 = value; OnPropertyChanged("SysMsgPromptType12"); } }
        /// <summary>
        /// A length is raised under its own name alone; changing it does not raise the matching
        /// type or description.
        /// </summary>
        public string SysMsgPromptLength12 { get { return sysMsgPrompt_Length12; } set { sysMsgPrompt_Length12 = value; OnPropertyChanged("SysMsgPromptLength12"); } }
        public string SysMsgPromptType13 { get { return sysMsgPrompt_Type13; } set { sysMsgPrompt_Type13 = value; OnPropertyChanged("SysMsgPromptType13"); } }
        public string SysMsgPromptLength13 { get { return sysMsgPrompt_Length13; } set { sysMsgPrompt_Length13 = value; OnPropertyChanged("SysMsgPromptLength13"); } }
        public string SysMsgPromptType14 { get { return sysMsgPrompt_Type14; } set { sysMsgPrompt_Type14 = value; OnPropertyChanged("SysMsgPromptType14"); } }
        public string SysMsgPromptLength14 { get { return sysMsgPrompt_Length14; } set { sysMsgPrompt_Length14 = value; OnPropertyChanged("SysMsgPromptLength14"); } }
        public string SysMsgPromptType15 { get { return sysMsgPrompt_Type15; } set { sysMsgPrompt_Type15 = value; OnPropertyChanged("SysMsgPromptType15"); } }
        public string SysMsgPromptLength15 { get { return sysMsgPrompt_Length15; } set { sysMsgPrompt_Length15 = value; OnPropertyChanged("SysMsgPromptLength15"); } }
        public string SysMsgPromptType16 { get { return sysMsgPrompt_Type16; } set { sysMsgPrompt_Type16 = value; OnPropertyChanged("SysMsgPromptType16"); } }
        public string SysMsgPromptLength16 { get { return sysMsgPrompt_Length16; } set { sysMsgPrompt_Length16 = value; OnPropertyChanged("SysMsgPromptLength16"); } }
        public string SysMsgPromptType17 { get { return sysMsgPrompt_Type17; } set { sysMsgPrompt_Type17 = value; OnPropertyChanged("SysMsgPromptType17"); } }
        public string SysMsgPromptLength17 { get { return sysMsgPrompt_Length17; } set { sysMsgPrompt_Length17 = value; OnPropertyChanged("SysMsgPromptLength17"); } }
        public string SysMsgPromptType18 { get { return sysMsgPrompt_Type18; } set { sysMsgPrompt_Type18 = value; OnPropertyChanged("SysMsgPromptType18"); } }
        public string SysMsgPromptLength18 { get { return sysMsgPrompt_Length18; } set { sysMsgPrompt_Length18 = value; OnPropertyChanged("SysMsgPromptLength18"); } }
        public string SysMsgPromptType19 { get { return sysMsgPrompt_Type19; } set { sysMsgPrompt_Type19 = value; OnPropertyChanged("SysMsgPromptType19"); } }
        public string SysMsgPromptLength19 { get { return sysMsgPrompt_Length19; } set { sysMsgPrompt_Length19 = value; OnPropertyChanged("SysMsgPromptLength19"); } }
        /// <summary>
        /// Changing a prompt's type touches no other prompt property. Each setter affects only its
        /// own field, ISSaveEnable and isOptionDetailsSaved.
        /// </summary>
        public string SysMsgPromptType20 { get { return sysMsgPrompt_Type20; } set { sysMsgPrompt_Type20 = value; OnPropertyChanged("SysMsgPromptType20"); } }
        public string SysMsgPromptLength20 { get { return sysMsgPrompt_Length20; } set { sysMsgPrompt_Length20 = value; OnPropertyChanged("SysMsgPromptLength20"); } }
        /// <summary>
        /// Sixteen option-page flags follow, from IsPwdRequirement to IsCardType. Each property
        /// name differs from its field name (IsPwdRequirement stores isSys_PwdRequire). The string
        /// raised is the property name, so a binding must use the property's spelling, not the
        /// field's.
        /// </summary>
        public bool IsPwdRequirement { get { return isSys_PwdRequire; } set { isSys_PwdRequire = value; OnPropertyChanged("IsPwdRequirement"); } }
        public bool IsFSController { get { return isSys_FSController; } set { isSys_FSController = value; OnPropertyChanged("IsFSController"); } }
        public bool IsGnrlSetup { get { return isSys_GnrlSetup; } set { isSys_GnrlSetup = value; OnPropertyChanged("IsGnrlSetup"); } }
        public bool IsBadOdomTrack { get { return isSys_BadOdomTrack; } set { isSys_BadOdomTrack = value; OnPropertyChanged("IsBadOdomTrack"); } }
        public bool IsUsrString { get { return isSys_UsrString; } set { isSys_UsrString = value; OnPropertyChanged("IsUsrString"); } }
        public bool IsReasonability { get { return isSys_Reasonability; } set { isSys_Reasonability = value; OnPropertyChanged("IsReasonability"); } }
        /// <summary>
        /// IsProducts, IsPrdRestrict and IsQtyRestrict are independent here. Turning IsProducts off
        /// leaves the two restriction flags as they are, since each setter writes only its own
        /// field.
        /// </summary>
        public bool IsProducts { get { return isSys_Products; } set { isSys_Products = value; OnPropertyChanged("IsProducts"); } }
        public bool IsPrdRestrict { get { return isSys_PrdRestrict; } set { isSys_PrdRestrict = value; OnPropertyChanged("IsPrdRestrict"); } }
        public bool IsQtyRestrict { get { return isSys_QtyRestrict; } set { isSys_QtyRestrict = value; OnPropertyChanged("IsQtyRestrict"); } }
        /// <summary>
        /// Toggling any flag, from true to false as much as from false to true, counts as an edit.
        /// With isCanceled clear it sets isOptionDetailsSaved to false and ISSaveEnable to true.
        /// Setting the flag back to its old value undoes neither.
        /// </summary>
        public bool IsMsgPrompt { get { return isSys_MsgPrompt; } set { isSys_MsgPrompt = value; OnPropertyChanged("IsMsgPrompt"); } }
        /// <summary>
        /// The chip key names are raised exactly as spelled, including Uper and the lower-case k in
        /// IsChipkeyDailyLimits. A binding path written with another spelling or casing gets no
        /// notification.
        /// </summary>
        public bool IsChipKeyOdomLowerLimits { get { return isSys_ChipKeyOdomLowerLimits; } set { isSys_ChipKeyOdomLowerLimits = value; OnPropertyChanged("IsChipKeyOdomLowerLimits"); } }
        public bool IsChipKeyOdomUperLimits { get { return isSys_ChipKeyOdomUperLimits; } set { isSys_ChipKeyOdomUperLimits = value; OnPropertyChanged("IsChipKeyOdomUperLimits"); } }
        /// <summary>
        /// The three chip key limit flags and IsChipKeyMethod do not affect one another. Each set
        /// touches its own field, isOptionDetailsSaved and ISSaveEnable, and nothing else.
        /// </summary>
        public bool IsChipkeyDailyLimits { get { return isSys_ChipkeyDailyLimits; } set { isSys_ChipkeyDailyLimits = value; OnPropertyChanged("IsChipkeyDailyLimits"); } }
        public bool IsChipKeyMethod { get { return isSys_ChipKeyMethod; } set { isSys_ChipKeyMethod = value; OnPropertyChanged("IsChipKeyMethod"); } }
        public bool IsCardStatus { get { return isSys_CardStatus; } set { isSys_CardStatus = value; OnPropertyChanged("IsCardStatus"); } }
        /// <summary>
        /// IsCardType is one of the flags. The card type codes and descriptions below are separate
        /// properties, and this flag neither enables, clears nor checks them.
        /// </summary>
        public bool IsCardType { get { return isSys_CardType; } set { isSys_CardType = value; OnPropertyChanged("IsCardType"); } }
        /// <summary>
        /// Card types run from 0 to 64: sixty-five code and description pairs, 130 properties.
        /// Loading all of them while isCanceled is clear runs OnPropertyChanged 130 times for the
        /// card properties and 130 more for ISSaveEnable. Listeners then get 260 events and Save
        /// ends enabled. With isCanceled set they get just the 130.
        /// </summary>
        public string SysCardTypeCode0 { get { return sysCardType_Code0; } set { sysCardType_Code0 = value; OnPropertyChanged("SysCardTypeCode0"); } }
        /// <summary>
        /// Codes and descriptions are free text. Two slots may hold the same code, and nothing here
        /// rejects that or tells the slots apart.
        /// </summary>
        public string SysCardTypeDescription0 { get { return sysCardType_Description0; } set { sysCardType_Description0 = value; OnPropertyChanged("SysCardTypeDescription0"); } }
        public string SysCardTypeCode1 { get { return sysCardType_Code1; } set { sysCardType_Code1 = value; OnPropertyChanged("SysCardTypeCode1"); } }
        public string SysCardTypeDescription1 { get { return sysCardType_Description1; } set { sysCardType_Description1 = value; OnPropertyChanged("SysCardTypeDescription1"); } }
        public string SysCardTypeCode2 { get { return sysCardType_Code2; } set { sysCardType_Code2 = value; OnPropertyChanged("SysCardTypeCode2"); } }
        public string SysCardTypeDescription2 { get { return sysCardType_Description2; } set { sysCardType_Description2 = value; OnPropertyChanged("SysCardTypeDescription2"); } }
        public string SysCardTypeCode3 { get { return sysCardType_Code3; } set { sysCardType_Code3 = value; OnPropertyChanged("SysCardTypeCode3"); } }
        public string SysCardTypeDescription3 { get { return sysCardType_Description3; } set { sysCardType_Description3 = value; OnPropertyChanged("SysCardTypeDescription3"); } }
        public string SysCardTypeCode4 { get { return sysCardType_Code4; } set { sysCardType_Code4 = value; OnPropertyChanged("SysCardTypeCode4"); } }
        public string SysCardTypeDescription4 { get { return sysCardType_Description4; } set { sysCardType_Description4 = value; OnPropertyChanged("SysCardTypeDescription4"); } }
        public string SysCardTypeCode5 { get { return sysCardType_Code5; } set { sysCardType_Code5 = value; OnPropertyChanged("SysCardTypeCode5"); } }
        public string SysCardTypeDescription5 { get { return sysCardType_Description5; } set { sysCardType_Description5 = value; OnPropertyChanged("SysCardTypeDescription5"); } }
        public string SysCardTypeCode6 { get { return sysCardType_Code6; } set { sysCardType_Code6 = value; OnPropertyChanged("SysCardTypeCode6"); } }
        public string SysCardTypeDescription6 { get { return sysCardType_Description6; } set { sysCardType_Description6 = value; OnPropertyChanged("SysCardTypeDescription6"); } }
        public string SysCardTypeCode7 { get { return sysCardType_Code7; } set { sysCardType_Code7 = value; OnPropertyChanged("SysCardTypeCode7"); } }
        public string SysCardTypeDescription7 { get { return sysCardType_Description7; } set { sysCardType_Description7 = value; OnPropertyChanged("SysCardTypeDescription7"); } }
        public string SysCardTypeCode8 { get { return sysCardType_Code8; } set { sysCardType_Code8 = value; OnPropertyChanged("SysCardTypeCode8"); } }
        public string SysCardTypeDescription8 { get { return sysCardType_Description8; } set { sysCardType_Description8 = value; OnPropertyChanged("SysCardTypeDescription8"); } }
        public string SysCardTypeCode9 { get { return sysCardType_Code9; } set { sysCardType_Code9 = value; OnPropertyChanged("SysCardTypeCode9"); } }
        public string SysCardTypeDescription9 { get { return sysCardType_Description9; } set { sysCardType_Description9 = value; OnPropertyChanged("SysCardTypeDescription9"); } }
        public string SysCardTypeCode10 { get { return sysCardType_Code10; } set { sysCardType_Code10 = value; OnPropertyChanged("SysCardTypeCode10"); } }
        public string SysCardTypeDescription10 { get { return sysCardType_Description10; } set { sysCardType_Description10 = value; OnPropertyChanged("SysCardTypeDescription10"); } }
        public string SysCardTypeCode11 { get { return sysCardType_Code11; } set { sysCardType_Code11 = value; OnPropertyChanged("SysCardTypeCode11"); } }
        public string SysCardTypeDescription11 { get { return sysCardType_Description11; } set { sysCardType_Description11 = value; OnPropertyChanged("SysCardTypeDescription11"); } }
        public string SysCardTypeCode12 { get { return sysCardType_Code12; } set { sysCardType_Code12 = value; OnPropertyChanged("SysCardTypeCode12"); } }
        public string SysCardTypeDescription12 { get { return sysCardType_Description12; } set { sysCardType_Description12 = value; OnPropertyChanged("SysCardTypeDescription12"); } }
        public string SysCardTypeCode13 { get { return sysCardType_Code13; } set { sysCardType_Code13 = value; OnPropertyChanged("SysCardTypeCode13"); } }
        public string SysCardTypeDescription13 { get { return sysCardType_Description13; } set { sysCardType_Description13 = value; OnPropertyChanged("SysCardTypeDescription13"); } }
        public string SysCardTypeCode14 { get { return sysCardType_Code14; } set { sysCardType_Code14 = value; OnPropertyChanged("SysCardTypeCode14"); } }
        public string SysCardTypeDescription14 { get { return sysCardType_Description14; } set { sysCardType_Description14 = value; OnPropertyChanged("SysCardTypeDescription14"); } }
        public string SysCardTypeCode15 { get { return sysCardType_Code15; } set { sysCardType_Code15 = value; OnPropertyChanged("SysCardTypeCode15"); } }
        public string SysCardTypeDescription15 { get { return sysCardType_Description15; } set { sysCardType_Description15 = value; OnPropertyChanged("SysCardTypeDescription15"); } }
        public string SysCardTypeCode16 { get { return sysCardType_Code16; } set { sysCardType_Code16 = value; OnPropertyChanged("SysCardTypeCode16"); } }
        public string SysCardTypeDescription16 { get { return sysCardType_Description16; } set { sysCardType_Description16 = value; OnPropertyChanged("SysCardTypeDescription16"); } }
        public string SysCardTypeCode17 { get { return sysCardType_Code17; } set { sysCardType_Code17 = value; OnPropertyChanged("SysCardTypeCode17"); } }
        public string SysCardTypeDescription17 { get { return sysCardType_Description17; } set { sysCardType_Description17 = value; OnPropertyChanged("SysCardTypeDescription17"); } }
        public string SysCardTypeCode18 { get { return sysCardType_Code18; } set { sysCardType_Code18 = value; OnPropertyChanged("SysCardTypeCode18"); } }
        public string SysCardTypeDescription18 { get { return sysCardType_Description18; } set { sysCardType_Description18 = value; OnPropertyChanged("SysCardTypeDescription18"); } }
        /// <summary>
        /// A slot's code and description are raised under separate names. A listener that needs the
        /// pair must handle both SysCardTypeCodeN and SysCardTypeDescriptionN.
        /// </summary>
        public string SysCardTypeCode19 { get { return sysCardType_Code19; } set { sysCardType_Code19 = value; OnPropertyChanged("SysCardTypeCode19"); } }
        public string SysCardTypeDescription19 { get { return sysCardType_Description19; } set { sysCardType_Description19 = value; OnPropertyChanged("SysCardTypeDescription19"); } }
        public string SysCardTypeCode20 { get { return sysCardType_Code20; } set { sysCardType_Code20 = value; OnPropertyChanged("SysCardTypeCode20"); } }
        public string SysCardTypeDescription20 { get { return sysCardType_Description20; } set { sysCardType_Description20 = value; OnPropertyChanged("SysCardTypeDescription20"); } }
        public string SysCardTypeCode21 { get { return sysCardType_Code21; } set { sysCardType_Code21 = value; OnPropertyChanged("SysCardTypeCode21"); } }
        public string SysCardTypeDescription21 { get { return sysCardType_Description21; } set { sysCardType_Description21 = value; OnPropertyChanged("SysCardTypeDescription21"); } }
        public string SysCardTypeCode22 { get { return sysCardType_Code22; } set { sysCardType_Code22 = value; OnPropertyChanged("SysCardTypeCode22"); } }
        public string SysCardTypeDescription22 { get { return sysCardType_Description22; } set { sysCardType_Description22 = value; OnPropertyChanged("SysCardTypeDescription22"); } }
        public string SysCardTypeCode23 { get { return sysCardType_Code23; } set { sysCardType_Code23 = value; OnPropertyChanged("SysCardTypeCode23"); } }
        public string SysCardTypeDescription23 { get { return sysCardType_Description23; } set { sysCardType_Description23 = value; OnPropertyChanged("SysCardTypeDescription23"); } }
        public string SysCardTypeCode24 { get { return sysCardType_Code24; } set { sysCardType_Code24 = value; OnPropertyChanged("SysCardTypeCode24"); } }
        public string SysCardTypeDescription24 { get { return sysCardType_Description24; } set { sysCardType_Description24 = value; OnPropertyChanged("SysCardTypeDescription24"); } }
        public string SysCardTypeCode25 { get { return sysCardType_Code25; } set { sysCardType_Code25 = value; OnPropertyChanged("SysCardTypeCode25"); } }
        public string SysCardTypeDescription25 { get { return sysCardType_Description25; } set { sysCardType_Description25 = value; OnPropertyChanged("SysCardTypeDescription25"); } }
        public string SysCardTypeCode26 { get { return sysCardType_Code26; } set { sysCardType_Code26 = value; OnPropertyChanged("SysCardTypeCode26"); } }
        public string SysCardTypeDescription26 { get { return sysCardType_Description26; } set { sysCardType_Description26 = value; OnPropertyChanged("SysCardTypeDescription26"); } }
        public string SysCardTypeCode27 { get { return sysCardType_Code27; } set { sysCardType_Code27 = value; OnPropertyChanged("SysCardTypeCode27"); } }
        public string SysCardTypeDescription27 { get { return sysCardType_Description27; } set { sysCardType_Description27 = value; OnPropertyChanged("SysCardTypeDescription27"); } }
        public string SysCardTypeCode28 { get { return sysCardType_Code28; } set { sysCardType_Code28 = value; OnPropertyChanged("SysCardTypeCode28"); } }
        public string SysCardTypeDescription28 { get { return sysCardType_Description28; } set { sysCardType_Description28 = value; OnPropertyChanged("SysCardTypeDescription28"); } }
        public string SysCardTypeCode29 { get { return sysCardType_Code29; } set { sysCardType_Code29 = value; OnPropertyChanged("SysCardTypeCode29"); } }
        public string SysCardTypeDescription29 { get { return sysCardType_Description29; } set { sysCardType_Description29 = value; OnPropertyChanged("SysCardTypeDescription29"); } }
        public string SysCardTypeCode30 { get { return sysCardType_Code30; } set { sysCardType_Code30 = value; OnPropertyChanged("SysCardTypeCode30"); } }
        public string SysCardTypeDescription30 { get { return sysCardType_Description30; } set { sysCardType_Description30 = value; OnPropertyChanged("SysCardTypeDescription30"); } }
        public string SysCardTypeCode31 { get { return sysCardType_Code31; } set { sysCardType_Code31 = value; OnPropertyChanged("SysCardTypeCode31"); } }
        public string SysCardTypeDescription31 { get { return sysCardType_Description31; } set { sysCardType_Description31 = value; OnPropertyChanged("SysCardTypeDescription31"); } }
        public string SysCardTypeCode32 { get { return sysCardType_Code32; } set { sysCardType_Code32 = value; OnPropertyChanged("SysCardTypeCode32"); } }
        public string SysCardTypeDescription32 { get { return sysCardType_Description32; } set { sysCardType_Description32 = value; OnPropertyChanged("SysCardTypeDescription32"); } }
        public string SysCardTypeCode33 { get { return sysCardType_Code33; } set { sysCardType_Code33 = value; OnPropertyChanged("SysCardTypeCode33"); } }
        public string SysCardTypeDescription33 { get { return sysCardType_Description33; } set { sysCardType_Description33 = value; OnPropertyChanged("SysCardTypeDescription33"); } }
        public string SysCardTypeCode34 { get { return sysCardType_Code34; } set { sysCardType_Code34 = value; OnPropertyChanged("SysCardTypeCode34"); } }
        public string SysCardTypeDescription34 { get { return sysCardType_Description34; } set { sysCardType_Description34 = value; OnPropertyChanged("SysCardTypeDescription34"); } }
        public string SysCardTypeCode35 { get { return sysCardType_Code35; } set { sysCardType_Code35 = value; OnPropertyChanged("SysCardTypeCode35"); } }
        public string SysCardTypeDescription35 { get { return sysCardType_Description35; } set { sysCardType_Description35 = value; OnPropertyChanged("SysCardTypeDescription35"); } }
        public string SysCardTypeCode36 { get { return sysCardType_Code36; } set { sysCardType_Code36 = value; OnPropertyChanged("SysCardTypeCode36"); } }
        public string SysCardTypeDescription36 { get { return sysCardType_Description36; } set { sysCardType_Description36 = value; OnPropertyChanged("SysCardTypeDescription36"); } }
        public string SysCardTypeCode37 { get { return sysCardType_Code37; } set { sysCardType_Code37 = value; OnPropertyChanged("SysCardTypeCode37"); } }
        public string SysCardTypeDescription37 { get { return sysCardType_Description37; } set { sysCardType_Description37 = value; OnPropertyChanged("SysCardTypeDescription37"); } }
        public string SysCardTypeCode38 { get { return sysCardType_Code38; } set { sysCardType_Code38 = value; OnPropertyChanged("SysCardTypeCode38"); } }
        public string SysCardTypeDescription38 { get { return sysCardType_Description38; } set { sysCardType_Description38 = value; OnPropertyChanged("SysCardTypeDescription38"); } }
        public string SysCardTypeCode39 { get { return sysCardType_Code39; } set { sysCardType_Code39 = value; OnPropertyChanged("SysCardTypeCode39"); } }
        public string SysCardTypeDescription39 { get { return sysCardType_Description39; } set { sysCardType_Description39 = value; OnPropertyChanged("SysCardTypeDescription39"); } }
        public string SysCardTypeCode40 { get { return sysCardType_Code40; } set { sysCardType_Code40 = value; OnPropertyChanged("SysCardTypeCode40"); } }
        public string SysCardTypeDescription40 { get { return sysCardType_Description40; } set { sysCardType_Description40 = value; OnPropertyChanged("SysCardTypeDescription40"); } }
        public string SysCardTypeCode41 { get { return sysCardType_Code41; } set { sysCardType_Code41 = value; OnPropertyChanged("SysCardTypeCode41"); } }
        public string SysCardTypeDescription41 { get { return sysCardType_Description41; } set { sysCardType_Description41 = value; OnPropertyChanged("SysCardTypeDescription41"); } }
        public string SysCardTypeCode42 { get { return sysCardType_Code42; } set { sysCardType_Code42 = value; OnPropertyChanged("SysCardTypeCode42"); } }
        public string SysCardTypeDescription42 { get { return sysCardType_Description42; } set { sysCardType_Description42 = value; OnPropertyChanged("SysCardTypeDescription42"); } }
        public string SysCardTypeCode43 { get { return sysCardType_Code43; } set { sysCardType_Code43 = value; OnPropertyChanged("SysCardTypeCode43"); } }
        public string SysCardTypeDescription43 { get { return sysCardType_Description43; } set { sysCardType_Description43 = value; OnPropertyChanged("SysCardTypeDescription43"); } }
        public string SysCardTypeCode44 { get { return sysCardType_Code44; } set { sysCardType_Code44 = value; OnPropertyChanged("SysCardTypeCode44"); } }
        public string SysCardTypeDescription44 { get { return sysCardType_Description44; } set { sysCardType_Description44 = value; OnPropertyChanged("SysCardTypeDescription44"); } }
        public string SysCardTypeCode45 { get { return sysCardType_Code45; } set { sysCardType_Code45 = value; OnPropertyChanged("SysCardTypeCode45"); } }
        public string SysCardTypeDescription45 { get { return sysCardType_Description45; } set { sysCardType_Description45 = value; OnPropertyChanged("SysCardTypeDescription45"); } }
        public string SysCardTypeCode46 { get { return sysCardType_Code46; } set { sysCardType_Code46 = value; OnPropertyChanged("SysCardTypeCode46"); } }
        public string SysCardTypeDescription46 { get { return sysCardType_Description46; } set { sysCardType_Description46 = value; OnPropertyChanged("SysCardTypeDescription46"); } }
        public string SysCardTypeCode47 { get { return sysCardType_Code47; } set { sysCardType_Code47 = value; OnPropertyChanged("SysCardTypeCode47"); } }
        public string SysCardTypeDescription47 { get { return sysCardType_Description47; } set { sysCardType_Description47 = value; OnPropertyChanged("SysCardTypeDescription47"); } }
        public string SysCardTypeCode48 { get { return sysCardType_Code48; } set { sysCardType_Code48 = value; OnPropertyChanged("SysCardTypeCode48"); } }
        public string SysCardTypeDescription48 { get { return sysCardType_Description48; } set { sysCardType_Description48 = value; OnPropertyChanged("SysCardTypeDescription48"); } }
        public string SysCardTypeCode49 { get { return sysCardType_Code49; } set { sysCardType_Code49 = value; OnPropertyChanged("SysCardTypeCode49"); } }
        public string SysCardTypeDescription49 { get { return sysCardType_Description49; } set { sysCardType_Description49 = value; OnPropertyChanged("SysCardTypeDescription49"); } }
        /// <summary>
        /// Slot numbers in the names have no leading zero: SysCardTypeCode5, not SysCardTypeCode05.
        /// Code that builds the names from an index must follow that to match the raised strings.
        /// </summary>
        public string SysCardTypeCode50 { get { return sysCardType_Code50; } set { sysCardType_Code50 = value; OnPropertyChanged("SysCardTypeCode50"); } }
        public string SysCardTypeDescription50 { get { return sysCardType_Description50; } set { sysCardType_Description50 = value; OnPropertyChanged("SysCardTypeDescription50"); } }
        public string SysCardTypeCode51 { get { return sysCardType_Code51; } set { sysCardType_Code51 = value; OnPropertyChanged("SysCardTypeCode51"); } }
        public string SysCardTypeDescription51 { get { return sysCardType_Description51; } set { sysCardType_Description51 = value; OnPropertyChanged("SysCardTypeDescription51"); } }
        public string SysCardTypeCode52 { get { return sysCardType_Code52; } set { sysCardType_Code52 = value; OnPropertyChanged("SysCardTypeCode52"); } }
        public string SysCardTypeDescription52 { get { return sysCardType_Description52; } set { sysCardType_Description52 = value; OnPropertyChanged("SysCardTypeDescription52"); } }
        public string SysCardTypeCode53 { get { return sysCardType_Code53; } set { sysCardType_Code53 = value; OnPropertyChanged("SysCardTypeCode53"); } }
        public string SysCardTypeDescription53 { get { return sysCardType_Description53; } set { sysCardType_Description53 = value; OnPropertyChanged("SysCardTypeDescription53"); } }
        public string SysCardTypeCode54 { get { return sysCardType_Code54; } set { sysCardType_Code54 = value; OnPropertyChanged("SysCardTypeCode54"); } }
        public string SysCardTypeDescription54 { get { return sysCardType_Description54; } set { sysCardType_Description54 = value; OnPropertyChanged("SysCardTypeDescription54"); } }
        public string SysCardTypeCode55 { get { return sysCardType_Code55; } set { sysCardType_Code55 = value; OnPropertyChanged("SysCardTypeCode55"); } }
        public string SysCardTypeDescription55 { get { return sysCardType_Description55; } set { sysCardType_Description55 = value; OnPropertyChanged("SysCardTypeDescription55"); } }
        public string SysCardTypeCode56 { get { return sysCardType_Code56; } set { sysCardType_Code56 = value; OnPropertyChanged("SysCardTypeCode56"); } }
        public string SysCardTypeDescription56 { get { return sysCardType_Description56; } set { sysCardType_Description56 = value; OnPropertyChanged("SysCardTypeDescription56"); } }
        public string SysCardTypeCode57 { get { return sysCardType_Code57; } set { sysCardType_Code57 = value; OnPropertyChanged("SysCardTypeCode57"); } }
        public string SysCardTypeDescription57 { get { return sysCardType_Description57; } set { sysCardType_Description57 = value; OnPropertyChanged("SysCardTypeDescription57"); } }
        public string SysCardTypeCode58 { get { return sysCardType_Code58; } set { sysCardType_Code58 = value; OnPropertyChanged("SysCardTypeCode58"); } }
        public string SysCardTypeDescription58 { get { return sysCardType_Description58; } set { sysCardType_Description58 = value; OnPropertyChanged("SysCardTypeDescription58"); } }
        public string SysCardTypeCode59 { get { return sysCardType_Code59; } set { sysCardType_Code59 = value; OnPropertyChanged("SysCardTypeCode59"); } }
        public string SysCardTypeDescription59 { get { return sysCardType_Description59; } set { sysCardType_Description59 = value; OnPropertyChanged("SysCardTypeDescription59"); } }
        public string SysCardTypeCode60 { get { return sysCardType_Code60; } set { sysCardType_Code60 = value; OnPropertyChanged("SysCardTypeCode60"); } }
        public string SysCardTypeDescription60 { get { return sysCardType_Description60; } set { sysCardType_Description60 = value; OnPropertyChanged("SysCardTypeDescription60"); } }
        public string SysCardTypeCode61 { get { return sysCardType_Code61; } set { sysCardType_Code61 = value; OnPropertyChanged("SysCardTypeCode61"); } }
        public string SysCardTypeDescription61 { get { return sysCardType_Description61; } set { sysCardType_Description61 = value; OnPropertyChanged("SysCardTypeDescription61"); } }
        public string SysCardTypeCode62 { get { return sysCardType_Code62; } set { sysCardType_Code62 = value; OnPropertyChanged("SysCardTypeCode62"); } }
        public string SysCardTypeDescription62 { get { return sysCardType_Description62; } set { sysCardType_Description62 = value; OnPropertyChanged("SysCardTypeDescription62"); } }
        public string SysCardTypeCode63 { get { return sysCardType_Code63; } set { sysCardType_Code63 = value; OnPropertyChanged("SysCardTypeCode63"); } }
        public string SysCardTypeDescription63 { get { return sysCardType_Description63; } set { sysCardType_Description63 = value; OnPropertyChanged("SysCardTypeDescription63"); } }
        /// <summary>
        /// Slot 64 is the last and behaves like every other slot. Assigning null or an empty string
        /// is stored and counted as an edit like any other value.
        /// </summary>
        public string SysCardTypeCode64 { get { return sysCardType_Code64; } set { sysCardType_Code64 = value; OnPropertyChanged("SysCardTypeCode64"); } }
        public string SysCardTypeDescription64 { get { return sysCardType_Description64; } set { sysCardType_Description64 = value; OnPropertyChanged("SysCardTypeDescription64"); } }
        /// <summary>
        /// IsRWChipkey sits apart from the sixteen option flags but goes through the same path, so
        /// switching it also marks the settings unsaved.
        /// </summary>
        public bool IsRWChipkey { get { return isRWChipkey; } set { isRWChipkey = value; OnPropertyChanged("IsRWChipkey"); } }
        /// <summary>
        /// ISSaveEnable is the one property whose set marks nothing. OnPropertyChanged skips the
        /// unsaved branch for its name, so setting it false disables Save without turning it back
        /// on. isOptionDetailsSaved is left as it was, so disabling Save does not record the
        /// settings as saved. The "ISSaveEnable" string here and in OnPropertyChanged must stay
        /// identical to the property name, capitals included.
        /// </summary>
        public bool ISSaveEnable { get { return isSaveEnable; } set { isSaveEnable = value; OnPropertyChanged("ISSaveEnable"); } }
        /// <summary>
        /// The row version is a string set through the same path. Assigning it while isCanceled is
        /// clear therefore clears isOptionDetailsSaved and enables Save like a screen edit. Assign
        /// it while isCanceled is set to leave the save state alone.
        /// </summary>
        public string SysSettingsTimeStamp { get { return sysSettTimeStamp; } set { sysSettTimeStamp = value; OnPropertyChanged("SysSettingsTimeStamp"); } }

        /// <summary>
        /// A change made on the screen marks the settings unsaved and enables Save; the values the
        /// view model loads or puts back on cancel (isCanceled set) mark nothing.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            // Skipping ISSaveEnable's own name keeps the ISSaveEnable = true below from
            // re-entering this branch. Without that check, each set would call itself again until
            // the stack overflows. isCanceled is read on every call, so its value at the moment of
            // the set decides.
            if (!sysSettingsDetailsViewModelcs.isCanceled && propertyName != "ISSaveEnable")
            {
                // This is cleared before Save is enabled, so a handler of the ISSaveEnable event
                // raised just below already finds the settings marked unsaved.
                sysSettingsDetailsViewModelcs.isOptionDetailsSaved = false;
                // This assignment re-enters OnPropertyChanged with "ISSaveEnable", which raises
                // that event at once. So for an edit of IsProducts, listeners see ISSaveEnable
                // before IsProducts. That holds even when Save was already enabled, since the
                // setter does not compare values.
                ISSaveEnable = true;
            }
            // Copying the delegate means the one tested for null is the one invoked, even if the
            // last handler is removed between the two steps.
            PropertyChangedEventHandler handler = PropertyChanged;
            // With no subscriber nothing is raised, but the saved flag and Save state above have
            // already been changed.
            if (handler != null)
            {
                // Handlers run synchronously, in subscription order, inside the setter. An
                // exception from one escapes through the property assignment and the remaining
                // handlers do not run, although the field and save flags are already updated.
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
