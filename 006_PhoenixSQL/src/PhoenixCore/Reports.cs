namespace PhoenixNextGen.PhoenixCore
{
    /// <summary>
    /// Reports: the report lists and the lookup tables of their parameters. Its methods come in with the screens that call them.
    /// </summary>
    public partial class Reports
    {
    }
}
