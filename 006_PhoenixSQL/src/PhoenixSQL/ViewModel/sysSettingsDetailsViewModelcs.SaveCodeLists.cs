/*
 * Packs the numbered settings on SysSettingsModel into delimited strings and hands them to
 * objClsAdmin for storage. Five list types are handled: card types, quantity restrictions, lower
 * and upper chip-key odometer limits, and product restriction codes. Each private method reads one
 * family of numbered properties, such as Description0 to DescriptionN and Code0 to CodeN, joins
 * each family in index order, and makes one objClsAdmin call with the same fixed "sysadmin" string
 * as its last argument. The methods share no state besides SysSettingsModel and objClsAdmin, and
 * none depends on another having run first. No property-change notification is raised in this part
 * of the class.
 */
using PhoenixSQL.Model;
using PhoenixSQL.ViewModel;
using System.ComponentModel;

namespace PhoenixSQL.ViewModel
{
   internal partial class sysSettingsDetailsViewModelcs:INotifyPropertyChanged
    {
       /// <summary>
       /// Saves the 64 card-type slots as two parallel strings, one of descriptions and one of
       /// codes. Slot i of each string comes from the properties numbered i.
       /// </summary>
       private void SaveCardTypes()
       {
           // Joins descriptions 0 through 63 with "|", giving 63 separators and 64 fields. A
           // field's position, not its content, ties it to its slot: if only Description0 is
           // "Fleet" and the rest are empty, the result is "Fleet" followed by 63 pipes. A
           // description that itself contains "|" would add a field when the string is split on
           // that character.
           string CardType = SysSettingsModel.SysCardTypeDescription0 + "|" + SysSettingsModel.SysCardTypeDescription1 + "|" + SysSettingsModel.SysCardTypeDescription2 + "|" + SysSettingsModel.SysCardTypeDescription3 +
              "|" + SysSettingsModel.SysCardTypeDescription4 + "|" + SysSettingsModel.SysCardTypeDescription5 + "|" + SysSettingsModel.SysCardTypeDescription6 + "|" + SysSettingsModel.SysCardTypeDescription7 +
           "|" + SysSettingsModel.SysCardTypeDescription8 + "|" + SysSettingsModel.SysCardTypeDescription9 + "|" + SysSettingsModel.SysCardTypeDescription10 + "|" + SysSettingsModel.SysCardTypeDescription11 +
           "|" + SysSettingsModel.SysCardTypeDescription12 + "|" + SysSettingsModel.SysCardTypeDescription13 + "|" + SysSettingsModel.SysCardTypeDescription14 + "|" + SysSettingsModel.SysCardTypeDescription15 +
           "|" + SysSettingsModel.SysCardTypeDescription16 + "|" + SysSettingsModel.SysCardTypeDescription17 + "|" + SysSettingsModel.SysCardTypeDescription18 + "|" + SysSettingsModel.SysCardTypeDescription19 +
           "|" + SysSettingsModel.SysCardTypeDescription20 + "|" + SysSettingsModel.SysCardTypeDescription21 + "|" + SysSettingsModel.SysCardTypeDescription22 + "|" + SysSettingsModel.SysCardTypeDescription23 +
           "|" + SysSettingsModel.SysCardTypeDescription24 + "|" + SysSettingsModel.SysCardTypeDescription25 + "|" + SysSettingsModel.SysCardTypeDescription26 + "|" + SysSettingsModel.SysCardTypeDescription27 +
           "|" + SysSettingsModel.SysCardTypeDescription28 + "|" + SysSettingsModel.SysCardTypeDescription29 + "|" + SysSettingsModel.SysCardTypeDescription30 + "|" + SysSettingsModel.SysCardTypeDescription31 +
           "|" + SysSettingsModel.SysCardTypeDescription32 + "|" + SysSettingsModel.SysCardTypeDescription33 + "|" + SysSettingsModel.SysCardTypeDescription34 + "|" + SysSettingsModel.SysCardTypeDescription35 +
           "|" + SysSettingsModel.SysCardTypeDescription36 + "|" + SysSettingsModel.SysCardTypeDescription37 + "|" + SysSettingsModel.SysCardTypeDescription38 + "|" + SysSettingsModel.SysCardTypeDescription39 +
           "|" + SysSettingsModel.SysCardTypeDescription40 + "|" + SysSettingsModel.SysCardTypeDescription41 + "|" + SysSettingsModel.SysCardTypeDescription42 + "|" + SysSettingsModel.SysCardTypeDescription43 +
           "|" + SysSettingsModel.SysCardTypeDescription44 + "|" + SysSettingsModel.SysCardTypeDescription45 + "|" + SysSettingsModel.SysCardTypeDescription46 + "|" + SysSettingsModel.SysCardTypeDescription47 +
           "|" + SysSettingsModel.SysCardTypeDescription48 + "|" + SysSettingsModel.SysCardTypeDescription49 + "|" + SysSettingsModel.SysCardTypeDescription50 + "|" + SysSettingsModel.SysCardTypeDescription51 +
           "|" + SysSettingsModel.SysCardTypeDescription52 + "|" + SysSettingsModel.SysCardTypeDescription53 + "|" + SysSettingsModel.SysCardTypeDescription54 + "|" + SysSettingsModel.SysCardTypeDescription55 +
           "|" + SysSettingsModel.SysCardTypeDescription56 + "|" + SysSettingsModel.SysCardTypeDescription57 + "|" + SysSettingsModel.SysCardTypeDescription58 + "|" + SysSettingsModel.SysCardTypeDescription59 +
           "|" + SysSettingsModel.SysCardTypeDescription60 + "|" + SysSettingsModel.SysCardTypeDescription61 + "|" + SysSettingsModel.SysCardTypeDescription62 + "|" + SysSettingsModel.SysCardTypeDescription63;
           // Joins codes 0 through 63 with ",", unlike the "|" used for descriptions, so the two
           // strings must be split on different characters. A comma inside a code's text would
           // shift every later slot when split. Any slot added or removed here must also change in
           // the description string, or the two lists stop lining up by index.
           string CardPriority = SysSettingsModel.SysCardTypeCode0+ "," + SysSettingsModel.SysCardTypeCode1 + "," + SysSettingsModel.SysCardTypeCode2 + "," + SysSettingsModel.SysCardTypeCode3 +
                                   "," + SysSettingsModel.SysCardTypeCode4 + "," + SysSettingsModel.SysCardTypeCode5 + "," + SysSettingsModel.SysCardTypeCode6 + "," + SysSettingsModel.SysCardTypeCode7 +
                                   "," + SysSettingsModel.SysCardTypeCode8 + "," + SysSettingsModel.SysCardTypeCode9 + "," + SysSettingsModel.SysCardTypeCode10 + "," + SysSettingsModel.SysCardTypeCode11 +
                                   "," + SysSettingsModel.SysCardTypeCode12 + "," + SysSettingsModel.SysCardTypeCode13 + "," + SysSettingsModel.SysCardTypeCode14 + "," + SysSettingsModel.SysCardTypeCode15 +
                                   "," + SysSettingsModel.SysCardTypeCode16 + "," + SysSettingsModel.SysCardTypeCode17 + "," + SysSettingsModel.SysCardTypeCode18 + "," + SysSettingsModel.SysCardTypeCode19+
                                   "," + SysSettingsModel.SysCardTypeCode20 + "," + SysSettingsModel.SysCardTypeCode21 + "," + SysSettingsModel.SysCardTypeCode22 + "," + SysSettingsModel.SysCardTypeCode23+
                                   "," + SysSettingsModel.SysCardTypeCode24 + "," + SysSettingsModel.SysCardTypeCode25 + "," + SysSettingsModel.SysCardTypeCode26 + "," + SysSettingsModel.SysCardTypeCode27 +
                                   "," + SysSettingsModel.SysCardTypeCode28 + "," + SysSettingsModel.SysCardTypeCode29 + "," + SysSettingsModel.SysCardTypeCode30 + "," + SysSettingsModel.SysCardTypeCode31 +
                                   "," + SysSettingsModel.SysCardTypeCode32 + "," + SysSettingsModel.SysCardTypeCode33 + "," + SysSettingsModel.SysCardTypeCode34 + "," + SysSettingsModel.SysCardTypeCode35 +
                                   "," + SysSettingsModel.SysCardTypeCode36 + "," + SysSettingsModel.SysCardTypeCode37 + "," + SysSettingsModel.SysCardTypeCode38 + "," + SysSettingsModel.SysCardTypeCode39 +
                                   "," + SysSettingsModel.SysCardTypeCode40 + "," + SysSettingsModel.SysCardTypeCode41 + "," + SysSettingsModel.SysCardTypeCode42 + "," + SysSettingsModel.SysCardTypeCode43 +
                                   "," + SysSettingsModel.SysCardTypeCode44 + "," + SysSettingsModel.SysCardTypeCode45 + "," + SysSettingsModel.SysCardTypeCode46 + "," + SysSettingsModel.SysCardTypeCode47 +
                                   "," + SysSettingsModel.SysCardTypeCode48 + "," + SysSettingsModel.SysCardTypeCode49 + "," + SysSettingsModel.SysCardTypeCode50 + "," + SysSettingsModel.SysCardTypeCode51 +
                                   "," + SysSettingsModel.SysCardTypeCode52 + "," + SysSettingsModel.SysCardTypeCode53 + "," + SysSettingsModel.SysCardTypeCode54 + "," + SysSettingsModel.SysCardTypeCode55 +
                                   "," + SysSettingsModel.SysCardTypeCode56 + "," + SysSettingsModel.SysCardTypeCode57 + "," + SysSettingsModel.SysCardTypeCode58 + "," + SysSettingsModel.SysCardTypeCode59 +
                                   "," + SysSettingsModel.SysCardTypeCode60 + "," + SysSettingsModel.SysCardTypeCode61 + "," + SysSettingsModel.SysCardTypeCode62 + "," + SysSettingsModel.SysCardTypeCode63;
               // Passes descriptions first and codes second. Both strings are always built in
               // full, so empty slots are sent as empty fields rather than being dropped.
               objClsAdmin.SaveCardType(CardType, CardPriority, "sysadmin");
       }
       /// <summary>
       /// Saves the 16 quantity-restriction slots, numbered 0 to 15, as a comma-joined description
       /// string and a comma-joined code string.
       /// </summary>
       private void SaveQuantityRestrictions()
       {
           // Joins the sixteen descriptions with commas. Because commas also separate the fields,
           // a description containing a comma would produce 17 or more fields when split, and
           // every later slot would move by one.
           string QtyRestrictionDescription = SysSettingsModel.SysQtyRestDescription0 + "," + SysSettingsModel.SysQtyRestDescription1 + "," +
                SysSettingsModel.SysQtyRestDescription2 + "," + SysSettingsModel.SysQtyRestDescription3 + "," + SysSettingsModel.SysQtyRestDescription4 +
                "," + SysSettingsModel.SysQtyRestDescription5 + "," + SysSettingsModel.SysQtyRestDescription6 + "," + SysSettingsModel.SysQtyRestDescription7 +
                "," + SysSettingsModel.SysQtyRestDescription8 + "," + SysSettingsModel.SysQtyRestDescription9 + "," + SysSettingsModel.SysQtyRestDescription10+
                "," + SysSettingsModel.SysQtyRestDescription11+ "," + SysSettingsModel.SysQtyRestDescription12+ "," + SysSettingsModel.SysQtyRestDescription13+
                "," + SysSettingsModel.SysQtyRestDescription14 + "," + SysSettingsModel.SysQtyRestDescription15;
           
           // Joins codes 0 through 15 in the same order as the descriptions, so field i of each
           // string refers to the same restriction.
           string QtyRestrictionCode = SysSettingsModel.SysQtyRestCode0 + "," + SysSettingsModel.SysQtyRestCode1 + "," +
               SysSettingsModel.SysQtyRestCode2 + "," + SysSettingsModel.SysQtyRestCode3 + "," + SysSettingsModel.SysQtyRestCode4 +
               "," + SysSettingsModel.SysQtyRestCode5 + "," + SysSettingsModel.SysQtyRestCode6 + "," + SysSettingsModel.SysQtyRestCode7 +
               "," + SysSettingsModel.SysQtyRestCode8 + "," + SysSettingsModel.SysQtyRestCode9 + "," + SysSettingsModel.SysQtyRestCode10 +
                "," + SysSettingsModel.SysQtyRestCode11 + "," + SysSettingsModel.SysQtyRestCode12 + "," + SysSettingsModel.SysQtyRestCode13 +
               "," + SysSettingsModel.SysQtyRestCode14 + "," + SysSettingsModel.SysQtyRestCode15;
              // Passes descriptions first and codes second, the same order SaveCardTypes uses.
              objClsAdmin.SaveQuantityRestrictions(QtyRestrictionDescription, QtyRestrictionCode, "sysadmin");
       }

       /// <summary>
       /// Saves the lower chip-key limits. Unlike the other lists, this one has 15 slots, numbered
       /// 0 to 14, so each joined string holds 14 commas.
       /// </summary>
       private void SaveChipKeyLowerOdom()
       {
           // Builds the code string first. It covers codes 0 to 14 only, so any reader expecting
           // 16 fields here would find one missing.
           string ChipKeyLowLimit = SysSettingsModel.SysChipKeyLowLimitCode0 + "," + SysSettingsModel.SysChipKeyLowLimitCode1 + "," +
               SysSettingsModel.SysChipKeyLowLimitCode2 + "," + SysSettingsModel.SysChipKeyLowLimitCode3 + "," + SysSettingsModel.SysChipKeyLowLimitCode4 +
               "," + SysSettingsModel.SysChipKeyLowLimitCode5 + "," + SysSettingsModel.SysChipKeyLowLimitCode6 + "," + SysSettingsModel.SysChipKeyLowLimitCode7 +
               "," + SysSettingsModel.SysChipKeyLowLimitCode8 + "," + SysSettingsModel.SysChipKeyLowLimitCode9 + "," + SysSettingsModel.SysChipKeyLowLimitCode10 +
                "," + SysSettingsModel.SysChipKeyLowLimitCode11 + "," + SysSettingsModel.SysChipKeyLowLimitCode12 + "," + SysSettingsModel.SysChipKeyLowLimitCode13 +
               "," + SysSettingsModel.SysChipKeyLowLimitCode14;
           
           // Joins descriptions 0 to 14 with the same comma separator and the same indexing as the
           // codes above.
           string ChipKeyLowLimitDescription = SysSettingsModel.SysChipKeyLowLimitDescription0 + "," + SysSettingsModel.SysChipKeyLowLimitDescription1 + "," +
               SysSettingsModel.SysChipKeyLowLimitDescription2 + "," + SysSettingsModel.SysChipKeyLowLimitDescription3 + "," + SysSettingsModel.SysChipKeyLowLimitDescription4 +
               "," + SysSettingsModel.SysChipKeyLowLimitDescription5 + "," + SysSettingsModel.SysChipKeyLowLimitDescription6 + "," + SysSettingsModel.SysChipKeyLowLimitDescription7 +
               "," + SysSettingsModel.SysChipKeyLowLimitDescription8 + "," + SysSettingsModel.SysChipKeyLowLimitDescription9 + "," + SysSettingsModel.SysChipKeyLowLimitDescription10 +
                "," + SysSettingsModel.SysChipKeyLowLimitDescription11 + "," + SysSettingsModel.SysChipKeyLowLimitDescription12 + "," + SysSettingsModel.SysChipKeyLowLimitDescription13 +
               "," + SysSettingsModel.SysChipKeyLowLimitDescription14;

               // Codes are passed before descriptions here, the reverse of the order used by the
               // card-type and quantity saves. Any change to this call must keep the arguments
               // matched to the parameter order of objClsAdmin.SaveChipKeyLowerOdom.
               objClsAdmin.SaveChipKeyLowerOdom(ChipKeyLowLimit, ChipKeyLowLimitDescription, "sysadmin");
       }

       /// <summary>
       /// Saves the 15 upper chip-key limits, numbered 0 to 14, in the same comma-joined layout as
       /// the lower limits.
       /// </summary>
       private void SaveChipKeyUpperOdom()
       {
           // Builds the description string first, using slots 0 to 14 and commas, so a comma
           // inside a description splits into an extra field.
           string ChipKeyUpperLimitDescription = SysSettingsModel.SysChipKeyUpperLimitDescription0 + "," + SysSettingsModel.SysChipKeyUpperLimitDescription1 + "," +
               SysSettingsModel.SysChipKeyUpperLimitDescription2 + "," + SysSettingsModel.SysChipKeyUpperLimitDescription3 + "," + SysSettingsModel.SysChipKeyUpperLimitDescription4 +
               "," + SysSettingsModel.SysChipKeyUpperLimitDescription5 + "," + SysSettingsModel.SysChipKeyUpperLimitDescription6 + "," + SysSettingsModel.SysChipKeyUpperLimitDescription7 +
               "," + SysSettingsModel.SysChipKeyUpperLimitDescription8 + "," + SysSettingsModel.SysChipKeyUpperLimitDescription9 + "," + SysSettingsModel.SysChipKeyUpperLimitDescription10 +
               "," + SysSettingsModel.SysChipKeyUpperLimitDescription11 + "," + SysSettingsModel.SysChipKeyUpperLimitDescription12 + "," + SysSettingsModel.SysChipKeyUpperLimitDescription13 +
               "," + SysSettingsModel.SysChipKeyUpperLimitDescription14;
           
           // Joins upper-limit codes 0 to 14 in the same positions as their descriptions.
           string ChipKeyUpperLimit = SysSettingsModel.SysChipKeyUpperLimitCode0 + "," + SysSettingsModel.SysChipKeyUpperLimitCode1 + "," +
               SysSettingsModel.SysChipKeyUpperLimitCode2 + "," + SysSettingsModel.SysChipKeyUpperLimitCode3 + "," + SysSettingsModel.SysChipKeyUpperLimitCode4 +
               "," + SysSettingsModel.SysChipKeyUpperLimitCode5 + "," + SysSettingsModel.SysChipKeyUpperLimitCode6 + "," + SysSettingsModel.SysChipKeyUpperLimitCode7 +
               "," + SysSettingsModel.SysChipKeyUpperLimitCode8 + "," + SysSettingsModel.SysChipKeyUpperLimitCode9 + "," + SysSettingsModel.SysChipKeyUpperLimitCode10 +
               "," + SysSettingsModel.SysChipKeyUpperLimitCode11 + "," + SysSettingsModel.SysChipKeyUpperLimitCode12 + "," + SysSettingsModel.SysChipKeyUpperLimitCode13 +
               "," + SysSettingsModel.SysChipKeyUpperLimitCode14;
           
               // Descriptions are passed before limits here, the opposite of the lower-limit save,
               // which puts codes first. Keep each call matched to its own method's parameter
               // order rather than copying the argument order from one call to the other.
               objClsAdmin.SaveChipKeyUpperOdom(ChipKeyUpperLimitDescription, ChipKeyUpperLimit, "sysadmin");
       }
       /// <summary>
       /// Saves the 16 product-restriction slots. The descriptions are joined with "~@" rather than
       /// a comma, and the codes with a comma.
       /// </summary>
       private void SaveProductsRestrictionCodes()
       {
           
           string strSysPrdRestCode = string.Empty;
           string strSysPrdRestDescription = string.Empty;
               
                   // Joins descriptions 0 to 15 with the two-character separator "~@". A
                   // description containing commas, such as "Oil, lube", stays one field, whereas
                   // the comma-joined lists elsewhere would split it in two. Only the exact
                   // sequence "~@" inside a description would break the 16-field layout; for
                   // example, "A~@B" would add a field.
                   strSysPrdRestDescription = SysSettingsModel.SysPrdRestDescription0 +"~@"+  SysSettingsModel.SysPrdRestDescription1 +"~@"+  SysSettingsModel.SysPrdRestDescription2 +"~@"+
                        SysSettingsModel.SysPrdRestDescription3 +"~@"+  SysSettingsModel.SysPrdRestDescription4 +"~@"+  SysSettingsModel.SysPrdRestDescription5 +"~@"+
                        SysSettingsModel.SysPrdRestDescription6 +"~@"+ SysSettingsModel.SysPrdRestDescription7 +"~@"+  SysSettingsModel.SysPrdRestDescription8 +"~@"+  SysSettingsModel.SysPrdRestDescription9+"~@"+
                        SysSettingsModel.SysPrdRestDescription10+ "~@" + SysSettingsModel.SysPrdRestDescription11+ "~@" + SysSettingsModel.SysPrdRestDescription12+ "~@" +
                        SysSettingsModel.SysPrdRestDescription13+ "~@" + SysSettingsModel.SysPrdRestDescription14+ "~@" + SysSettingsModel.SysPrdRestDescription15;
                    
                   // Joins codes 0 to 15 with commas. They are index-aligned with the
                   // descriptions, but the two strings must be split on different separators.
                   strSysPrdRestCode = SysSettingsModel.SysPrdRestCode0 + "," + SysSettingsModel.SysPrdRestCode1 + "," + SysSettingsModel.SysPrdRestCode2 + "," + SysSettingsModel.SysPrdRestCode3 +
                        "," + SysSettingsModel.SysPrdRestCode4 + "," + SysSettingsModel.SysPrdRestCode5 + "," + SysSettingsModel.SysPrdRestCode6 + "," + SysSettingsModel.SysPrdRestCode7 +
                       "," + SysSettingsModel.SysPrdRestCode8 + "," + SysSettingsModel.SysPrdRestCode9 + "," + SysSettingsModel.SysPrdRestCode10 + "," + SysSettingsModel.SysPrdRestCode11 + 
                       "," + SysSettingsModel.SysPrdRestCode12 + "," + SysSettingsModel.SysPrdRestCode13 + "," + SysSettingsModel.SysPrdRestCode14 + "," + SysSettingsModel.SysPrdRestCode15;
                   // Codes are passed before descriptions here, the reverse of the card-type and
                   // quantity saves. The argument order must match the parameters of
                   // objClsAdmin.SaveProductsRestCode.
                   objClsAdmin.SaveProductsRestCode(strSysPrdRestCode, strSysPrdRestDescription, "sysadmin");
       }
    }
}
