namespace PhoenixNextGen.PhoenixCore
{
    /// <summary>
    /// Pumps: the site lists of the pump and scheduler screens. Its methods come in with the screens that call them.
    /// </summary>
    public partial class Pumps
    {
    }
}
