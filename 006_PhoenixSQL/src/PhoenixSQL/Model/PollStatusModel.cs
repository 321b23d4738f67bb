namespace PhoenixSQL.Model
{
    /// <summary>
    /// One row of the poll status list (Site.GetPollStatus): the result of a site's poll, each
    /// column as text.
    /// </summary>
    class PollStatusModel
    {
        public string SiteId { get; set; }
        public string Polldate { get; set; }
        public string PollNumRecords { get; set; }
        public string PollSucessful { get; set; }
        public string PollUnSucessful { get; set; }
        public string PollDuplicates { get; set; }
        public string PollDiscard { get; set; }
        public string PollImportType { get; set; }
        public string PollInventoryRecs { get; set; }
        public string PollDeliveryRecs { get; set; }
        public string PollDeliveryDups { get; set; }
    }
}
