/*
 * Kinds of column value that FieldBase parses text into.
 */
namespace COMPONENTS.Data
{
    public enum FieldType
    {
        Unknown,
        Integer,
        LongInteger,
        Decimal,
        Text,
        Date,
        Boolean
    }
}
