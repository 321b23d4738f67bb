namespace PhoenixNextGen.PhoenixCore
{
    /// <summary>
    /// Import and export: custom export layouts and card import checks. Its methods come in with the screens that call them.
    /// </summary>
    public partial class ImportExport
    {
    }
}
