namespace PhoenixNextGen.PhoenixCore
{
    /// <summary>
    /// Cards: card lists, re-assignment, card types and repricing. Its methods come in with the screens that call them.
    /// </summary>
    public partial class Cards
    {
    }
}
