namespace PhoenixNextGen.PhoenixCore
{
    /// <summary>
    /// Site tanks: add, edit, delete and their products. Its methods come in with the screens that call them.
    /// </summary>
    public partial class Tanks
    {
    }
}
