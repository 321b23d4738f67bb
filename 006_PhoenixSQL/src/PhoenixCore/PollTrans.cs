namespace PhoenixNextGen.PhoenixCore
{
    /// <summary>
    /// Manual poll requests for the service engine. Its methods come in with the screens that call them.
    /// </summary>
    public partial class PollTrans
    {
    }
}
