/*
 * Reads EXIF metadata from an image file once, at construction, and answers later queries from the
 * cached property items without reopening the file. Text tags are decoded as ASCII, and GPS
 * coordinates are turned from degree, minute and second rationals into signed decimal degrees; a
 * missing tag gives an empty string.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;

namespace RenveNex
{
    /// <summary>The EXIF date, GPS position and camera maker of an image, through its property items.</summary>
    public class IDSImageMetaData
    {
        private const int DateTakenId = 0x9003, LatitudeRefId = 0x0001, LatitudeId = 0x0002, LongitudeRefId = 0x0003, LongitudeId = 0x0004, MakerId = 0x010F;
        private readonly PropertyItem[] items;

        /// <summary>Reads the image's property items; throws when the file is not an image.</summary>
        public IDSImageMetaData(string path)
        {
            // The image is disposed right after its property items are read, so the file is not
            // held open.
            using (Image image = Image.FromFile(path))
                items = image.PropertyItems;
        }

        public string DateTaken() { return Text(DateTakenId); }

        public string CameraMaker() { return Text(MakerId); }

        public string GPSLatitude() { return Degrees(LatitudeId, LatitudeRefId, "S"); }

        public string GPSLongitude() { return Degrees(LongitudeId, LongitudeRefId, "W"); }

        private PropertyItem Find(int id)
        {
            return Array.Find(items, item => item.Id == id);
        }

        private string Text(int id)
        {
            PropertyItem item = Find(id);
            // EXIF strings end in a null byte, which is stripped along with surrounding spaces.
            return item == null ? "" : Encoding.ASCII.GetString(item.Value).TrimEnd('\0').Trim();
        }

        /// <summary>Degrees, minutes and seconds (three rationals) as signed decimal degrees.</summary>
        private string Degrees(int id, int refId, string negativeRef)
        {
            PropertyItem item = Find(id);
            if (item == null || item.Value.Length < 24) return "";
            double degrees = 0;
            for (int i = 0; i < 3; i++)
            {
                double denominator = BitConverter.ToUInt32(item.Value, i * 8 + 4);
                // Each rational is a 4-byte numerator then a 4-byte denominator, divided by 60 to
                // the power of its index: 40/1, 30/1, 0/1 gives 40 + 0.5 + 0 = 40.5, or -40.5
                // under reference S. A zero denominator drops that part.
                if (denominator != 0) degrees += BitConverter.ToUInt32(item.Value, i * 8) / denominator / Math.Pow(60, i);
            }
            if (Text(refId) == negativeRef) degrees = -degrees;
            return degrees.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
