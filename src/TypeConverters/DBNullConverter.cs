/*
 * Turns strings into DBNull and back.
 */
using System;

namespace Cmd.TypeConverters
{
    public class DBNullConverter : BaseTypeConverter<DBNull>
    {
        public override DBNull ConvertFromString(string value)
        {
            // Every input, null included, maps to the one shared DBNull.Value.
            return DBNull.Value;
        }

        public override string ConvertToString(object value)
        {
            if (value == null)
            {
                // A null value gives null; anything else uses its ToString.
                return null;
            }
            return  value.ToString();
        }
    }
}
