namespace MusicAssistant.DAL
{
    /// <summary>
    /// The Id property for an entity.
    /// </summary>
    public interface IId
    {
        /// <summary>
        /// GetNextId orders by this value, so it must map to a stored column.
        /// </summary>
        int Id { get; set; }
    }
}
