namespace PhoenixSQL.ViewModel
{
    /// <summary>
    /// View model of the price zones tab of AccessoriesModule: the zone view model
    /// (zoneDetailsViewModel), which lists, saves and deletes price zones while
    /// Publicvalues.ZoneType is "Price", as the tab sets it before building this one. Its own
    /// unsaved-changes flags are the ones the tab's leave check reads for price zones.
    /// </summary>
    class PriceZoneDetailsViewModel : zoneDetailsViewModel
    {
        public static bool isPriceZoneDetailsSaved = true;
        public static bool isPriceZoneDetailsValidationsFailed = false;
        // Set while the details are being loaded; PriceZoneDetailsModel clears it on its first change notice.
        public static bool isInitilizePriceZoneDetailsViewModel = false;
    }
}
