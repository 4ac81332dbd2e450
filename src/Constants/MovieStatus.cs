/*
 * String constants naming the stages a movie passes through: pending, processing, failed, done.
 */
namespace MusicAssistant.DAL.Constants
{
    public class MovieStatus
    {
        public const string Pending="Pending";
        public const string Processing="Processing";
        public const string Failed="Failed";
        public const string Done="Done";
    }

   
}
