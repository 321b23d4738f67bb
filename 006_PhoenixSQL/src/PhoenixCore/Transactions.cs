namespace PhoenixNextGen.PhoenixCore
{
    /// <summary>
    /// FSC transactions: add, edit, delete, poll status and price requests. Its methods come in with the screens that call them.
    /// </summary>
    public partial class Transactions
    {
    }
}
