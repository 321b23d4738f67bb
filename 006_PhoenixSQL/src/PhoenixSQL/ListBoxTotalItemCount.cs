namespace PhoenixSQL
{
    /// <summary>
    /// Held by the pages and view models that list records (objListBoxTotalItemCount); none of
    /// them reads a member of it, the record counts go to the status bar through
    /// TotalNoOfRecordCount.
    /// </summary>
    public class ListBoxTotalItemCount
    {
    }
}
