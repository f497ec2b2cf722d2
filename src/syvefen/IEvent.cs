namespace syvefen
{
    /// <summary>
    /// Marks every event that the dispatchers carry.
    /// </summary>
    public interface IEvent
    {
    }
}
