/*
 * Newtonsoft.Json ISO converter preset to day-first dates; the parameterless form uses Thai
 * culture, the other takes any format.
 */
using Newtonsoft.Json.Converters;
using System.Globalization;
namespace LORLEVEX
{
    public class CustomDateTimeConverter : IsoDateTimeConverter
    {
        public CustomDateTimeConverter()
        {
            base.DateTimeFormat = "dd/MM/yyyy HH:mm:ss";
            base.Culture = new CultureInfo("th-TH");
        }
        public CustomDateTimeConverter(string format)
        {
            base.DateTimeFormat = format;
        }
    }
}
