using System;
using System.IO;
using System.Windows.Media.Imaging;

namespace MusicAssistant.DAL.Helper
{
    /// <summary>
    /// Class which is responsible for converting diverse types
    /// </summary>
    public class ConvertTo
    {

        /// <summary>
        /// Converts a <see cref="TimeSpan"/> object to a <see cref="System.String"/>.
        /// </summary>
        /// <param name="timeSpan">The <see cref="TimeSpan"/> object you want as a string.</param>
        /// <returns></returns>
        public static string String(TimeSpan timeSpan)
        {
            double second = Math.Abs(timeSpan.TotalSeconds);
            double minute = Math.Abs(timeSpan.TotalMinutes);
            double hour = Math.Abs(timeSpan.TotalHours);

            // Negative spans pass this check because of Math.Abs, and the sign is added back below
            // from TotalMilliseconds.
            if (second > 0)
            {
                // Fractions are floored, so 59.9 seconds shows as 59.
                short s = (short)Math.Floor(second % 60);
                short m = (short)Math.Floor(minute % 60);
                // Hours are not wrapped at 24, so 3725 seconds gives h 1, m 2, s 5 and "01:02:05",
                // and 100 hours or more prints three digits.
                int h = (int)hour;

                string time = string.Empty;

                if (timeSpan.TotalMilliseconds < 0) time += "-";

                if (h > 0) time += string.Format("{0:00}:", h);

                time += string.Format("{0:00}:{1:00}", m, s);

                return time;
            }
            else
            {
                return "00:00";
            }
        }

        /// <summary>
        /// Convert a <see cref="Byte"/> array to a <see cref="BitmapImage"/> instance.
        /// </summary>
        /// <param name="bytes">The <see cref="Byte"/> array to convert.</param>
        /// <returns></returns>
        public static BitmapImage BitmapImage(byte[] bytes)
        {
            try
            {
                // Null, empty and undecodable bytes all return null.
                if (bytes == null || bytes.Length == 0) return null;

                var image = new BitmapImage();

                image.BeginInit();
                // StreamSource can only be set between BeginInit and EndInit.
                image.StreamSource = new MemoryStream(bytes);
                image.EndInit();

                return image;
            }
            catch (Exception)
            {
                return null;
            }
        }


    }
}
