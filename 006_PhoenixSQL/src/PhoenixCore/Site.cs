namespace PhoenixNextGen.PhoenixCore
{
    /// <summary>
    /// Sites: address book, zones, fuel providers, poll status, tank configuration and export data. Its methods come in with the screens that call them.
    /// </summary>
    public partial class Site
    {
    }
}
