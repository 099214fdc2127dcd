using CsvHelper;
using CsvHelper.Configuration;
using CsvHelper.TypeConversion;
using System;
using System.Globalization;

namespace TormeTo.Helper
{
    /// <summary>
    /// Writes the interval times of the Mercury store-front export: the "dd/MM/yyyy HH:mm" text the
    /// rows carry becomes "yyyy-MM-dd HH:mm:ss"; text in another form is written as it is.
    /// </summary>
    public class MercuryDateFromat : DefaultTypeConverter
    {
        public override string ConvertToString(object value, IWriterRow row, MemberMapData memberMapData)
        {
            DateTime dateTime;
            if (value is string text && DateTime.TryParseExact(text, "dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out dateTime))
                return dateTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            return base.ConvertToString(value, row, memberMapData);
        }
    }
}
