namespace UOWPatternLib
{
    /// <summary>
    /// Base of the entity classes of every context
    /// </summary>
    public abstract class EntityBase
    {
    }
}
