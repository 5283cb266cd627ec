/// <summary>
/// An internal class with no state, whose constructor does nothing.
/// </summary>
internal class DB
{
    public DB()
    {
    }
}
