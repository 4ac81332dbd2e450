namespace MusicAssistant.DAL
{
    using System.Data.Entity.Core.Objects;
    using System.Linq;

    public static class IdExtension
    {
        /// <summary>
        /// Encapsulates the generation of the autonumber.
        /// </summary>
        /// <typeparam name="T">The Entity type</typeparam>
        /// <param name="objects">The collection</param>
        /// <returns>The autonumber Id value</returns>
        public static int GetNextId<T>(this ObjectSet<T> objects)
                where T : class, IId
        {
            // Reads the current highest Id; two contexts calling this before saving can get the
            // same value.
            var idObj = objects.OrderByDescending(u => u.Id)
                .FirstOrDefault();

            if (idObj == default(T))
            {
                // An empty set starts numbering at 1.
                return 1;
            }

            // Example: if the highest Id is 7, this returns 8; gaps left by deleted rows are never
            // reused.
            return idObj.Id + 1;
        }
    }
}
