/*
 * Checks a WPF binding value: either one of several model objects whose dropdown-backed fields
 * must not still hold a placeholder, or a required text entry. Validate branches on the runtime
 * type of the value. For some model types it first updates a static sErrorFromValidation string on
 * a matching view model type. It then checks fields in a fixed order and returns a failed result
 * for the first one still equal to "<--Select-->" (or "0" for some ID fields). Any other value
 * falls to a required-text check, and passing every check gives a valid result.
 */
using System;
using System.Windows.Controls;
using PhoenixSQL.Model;
using PhoenixSQL.ViewModel;

namespace PhoenixSQL.ValidationRules
{
    /// <summary>
    /// Holds no state of its own; the only shared state it touches is the static error-source
    /// strings on the view model types.
    /// </summary>
    public class RequiredFieldValidation : ValidationRule
    {
        /// <summary>
        /// Returns on the first failing field, so later fields of the same model are not examined
        /// and only one message is produced per call. A null value matches none of the "is" tests
        /// and fails in the final branch.
        /// </summary>
        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
         
            if (value is SiteDetailsModel)
            {
                // The two checks run in sequence: "" becomes "Selection" and then fails the "Page"
                // test, while "Page" becomes "". Any other value is left as it is. This update
                // happens before any field is checked, so it takes place whether or not the model
                // turns out to be valid.
                if (siteDetailsViewModel.sErrorFromValidation == "")
                { siteDetailsViewModel.sErrorFromValidation = "Selection"; }
                if (siteDetailsViewModel.sErrorFromValidation == "Page")
                { siteDetailsViewModel.sErrorFromValidation = ""; }
         
                // For this model an ID of "0" counts as no selection, while FSCType uses the
                // placeholder text instead.
                string rule = ((SiteDetailsModel)value).SiteMngrID;
                if (rule == "0")
                {
                    return new ValidationResult(false, "Selection is invalid.");
                }
                rule = ((SiteDetailsModel)value).FSCType;
                if (rule == "<--Select-->")
                {
                    return new ValidationResult(false, "Selection is invalid.");
                }
            }
           
            else if (value is TankDetailsModel)
            {
                if (tankDetailsViewModel.sErrorFromValidation == "")
                { tankDetailsViewModel.sErrorFromValidation = "Selection"; }
                if (tankDetailsViewModel.sErrorFromValidation == "Page")
                { tankDetailsViewModel.sErrorFromValidation = ""; }
                
                // Tank models need all four selections (site, tank, tank type, product) to differ
                // from the placeholder, checked in that order.
                string rule = ((TankDetailsModel)value).TnkSiteID;
                if (rule == "<--Select-->")
                {
                    return new ValidationResult(false, "Selection is invalid.");
                }
                rule = ((TankDetailsModel)value).TnkTankID;
                if (rule == "<--Select-->")
                {
                    return new ValidationResult(false, "Selection is invalid.");
                }
                rule = ((TankDetailsModel)value).TnkTankType;
                if (rule == "<--Select-->")
                {
                    return new ValidationResult(false, "Selection is invalid.");
                }
                rule = ((TankDetailsModel)value).TnkProduct;
                if (rule == "<--Select-->")
                {
                    return new ValidationResult(false, "Selection is invalid.");
                }
            }
         
            else if (value is PumpDetailsModel)
            {
                // Same flag handling as the site branch, but on the pump view model's field.
                if (pumpsDetailsViewModelcs.sErrorFromValidation == "")
                { pumpsDetailsViewModelcs.sErrorFromValidation = "Selection"; }
                if (pumpsDetailsViewModelcs.sErrorFromValidation == "Page")
                { pumpsDetailsViewModelcs.sErrorFromValidation = ""; }
                string rule = ((PumpDetailsModel)value).PmpSiteID;
                if (rule == "<--Select-->")
                {
                    return new ValidationResult(false, "Selection is invalid.");
                }
                rule = ((PumpDetailsModel)value).PmpPumpID;
                if (rule == "<--Select-->")
                {
                    return new ValidationResult(false, "Selection is invalid.");
                }
            }
           
            else if (value is SiteUtilsModel)
            {
                // No error-source flag is updated for this model; only its site selection is
                // checked.
                string rule = ((SiteUtilsModel)value).UtillSiteID;
                if (rule == "<--Select-->")
                {
                    return new ValidationResult(false, "Selection is invalid.");
                }
            }
            else if (value is CardDetailsModel)
            {
                // Card models use a separate field, sErrorFromValidation_CardType, with the same
                // "" to "Selection" and "Page" to "" transitions.
                if (CardDetailsViewModel.sErrorFromValidation_CardType == "")
                { CardDetailsViewModel.sErrorFromValidation_CardType = "Selection"; }
              
                if (CardDetailsViewModel.sErrorFromValidation_CardType == "Page")
                { CardDetailsViewModel.sErrorFromValidation_CardType = ""; }
                
                // Checks the account card, card type and card status selections in that order.
                string rule = ((CardDetailsModel)value).AcctCard;
                if (rule == "<--Select-->")
                {
                    return new ValidationResult(false, "Selection is invalid.");
                }
                rule = ((CardDetailsModel)value).CrdType;
                if (rule == "<--Select-->")
                {
                    return new ValidationResult(false, "Selection is invalid.");
                }
                rule = ((CardDetailsModel)value).CardStatus;
                if (rule == "<--Select-->")
                {
                    return new ValidationResult(false, "Selection is invalid.");
                }
            }
            else if (value is SchedulerDetailsModel)
            {
                // Only the event type selection is required for scheduler models.
                string rule = ((SchedulerDetailsModel)value).EventTypes;
                if (rule == "<--Select-->")
                {
                    return new ValidationResult(false, "Selection is invalid.");
                }
            }
            else if (value is SchedulerDetailsModel)
            {
                string rule = ((SchedulerDetailsModel)value).EventTypes;
                if (rule == "<--Select-->")
                {
                    return new ValidationResult(false, "Selection is invalid.");
                }
            }
            else if (value is ATGTransDetailsModel)
            {
                // Only the site selection is required for this model.
                string rule = ((ATGTransDetailsModel)value).TransSiteSname;
                if (rule == "<--Select-->")
                {
                    return new ValidationResult(false, "Selection is invalid.");
                }
            }
            else if (value is ExportDataModel)
            {
                // All four export selections (site, account, status, types) must be chosen,
                // checked in that order.
                string rule = ((ExportDataModel)value).ExportSite;
                if (rule == "<--Select-->")
                {
                    return new ValidationResult(false, "Selection is invalid.");
                }
                rule = ((ExportDataModel)value).ExportAccount;
                if (rule == "<--Select-->")
                {
                    return new ValidationResult(false, "Selection is invalid.");
                }
                rule = ((ExportDataModel)value).ExportStatus;
                if (rule == "<--Select-->")
                {
                    return new ValidationResult(false, "Selection is invalid.");
                }
                rule = ((ExportDataModel)value).ExportTypes;
                if (rule == "<--Select-->")
                {
                    return new ValidationResult(false, "Selection is invalid.");
                }
            }
            else if (value is TransactionDataModel)
            {
                // As with site models, the site ID is checked against "0" rather than the
                // placeholder, and the driver card field against the placeholder.
                string rule = ((TransactionDataModel)value).sSiteId;
                if (rule == "0")
                {
                    return new ValidationResult(false, "Selection is invalid.");
                }
                rule = ((TransactionDataModel)value).sDriverCards;
                if (rule == "<--Select-->")
                {
                    return new ValidationResult(false, "Selection is invalid.");
                }
            }
            else if (value is CustomExportModel)
            {
                // Updates the custom export view model's flag in the same way as the other flagged
                // branches, before any field check.
                if (CustomExportViewModel.sErrorFromValidation == "")
                { CustomExportViewModel.sErrorFromValidation = "Selection"; }
                if (CustomExportViewModel.sErrorFromValidation == "Page")
                { CustomExportViewModel.sErrorFromValidation = ""; }
               
                // Checks site ID, driver cards, file format and template column in that order.
                // Only the site ID uses "0" as its empty value.
                string rule = ((CustomExportModel)value).sSiteId;
                if (rule == "0")
                {
                    return new ValidationResult(false, "Selection is invalid.");
                }
                rule = ((CustomExportModel)value).sDriverCards;
                if (rule == "<--Select-->")
                {
                    return new ValidationResult(false, "Selection is invalid.");
                }
                rule = ((CustomExportModel)value).FileFormat;
                if (rule == "<--Select-->")
                {
                    return new ValidationResult(false, "Selection is invalid.");
                }
                rule = ((CustomExportModel)value).ExTempColumn;
                if (rule == "<--Select-->")
                {
                    return new ValidationResult(false, "Selection is invalid.");
                }
            }
            else if (value is LicenseActivationModel)
            {
                // Only the first security question selection is checked.
                string rule = ((LicenseActivationModel)value).SecurityQ1;
                if (rule == "<--Select-->")
                {
                    return new ValidationResult(false, "Selection is invalid.");
                }
            }
            else
            {
                // "as" gives null for any value that is not a string, so a non-string value that
                // is none of the models above also fails here with "Field is required.".
                string email = value as string;

                // Is the string empty      
                if (String.IsNullOrEmpty(email))
                {
                    return new ValidationResult(false, "Field is required.");
                }

                // Is the email blank  
                if ((email.Length == 0) || ((email.Length > 0) && (email.Trim().Length == 0)))
                {
                    return new ValidationResult(false, "Field is required.");
                }
            }
            // Reached when the model's checked fields all hold real selections, or when the string
            // has at least one non-whitespace character.
            return new ValidationResult(true, null);
        }
    }
}
