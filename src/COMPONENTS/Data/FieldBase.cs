/*
 * Holds one column of a record (its name, kind and current value) and converts between text and
 * typed values. Parse picks the .NET type from a FieldType, and FromType maps a .NET type back to
 * a FieldType.
 */
using System;
using System.Globalization;

namespace COMPONENTS.Data
{
    ///<summary>
    /// Campo de um item: nome da coluna, tipo e valor
    ///</summary>
    public class FieldBase
    {
        public FieldBase(string Name, FieldType FieldType)
        {
            this.Name = Name;
            this.FieldType = FieldType;
        }

        public string Name { get; private set; }
        public FieldType FieldType { get; private set; }
        public object Value { get; set; }

        public object GetValue()
        {
            return Value;
        }

        ///<summary>
        /// Valor como texto na cultura corrente (pt-BR: 12,5)
        ///</summary>
        public string GetFormattedValue()
        {
            // A null value gives an empty string.
            return Convert.ToString(Value, CultureInfo.CurrentCulture);
        }

        ///<summary>
        /// Converte o texto para o tipo do campo
        ///</summary>
        public static object Parse(string Text, FieldType FieldType, IFormatProvider Culture)
        {
            switch (FieldType)
            {
                case FieldType.Integer:
                case FieldType.LongInteger:
                    // Integer and LongInteger both give a long, so an Integer field never holds an
                    // int.
                    return long.Parse(Text, NumberStyles.Integer, Culture);
                case FieldType.Decimal:
                    // NumberStyles.Float allows a sign, a decimal separator and an exponent, but
                    // no group separator: under pt-BR "12,5" gives 12.5, while "1.234,5" throws
                    // FormatException.
                    return double.Parse(Text, NumberStyles.Float, Culture);
                case FieldType.Date:
                    return DateTime.Parse(Text, Culture);
                case FieldType.Boolean:
                    // This never fails on non-null text: only "1" or "true" in any letter case
                    // gives true.
                    return Text == "1" || Text.Equals("true", StringComparison.OrdinalIgnoreCase);
                default:
                    return Text;
            }
        }

        public static FieldType FromType(Type Type)
        {
            // int and short map to LongInteger, never to Integer; nullable types such as int?
            // match none of these checks and give Unknown.
            if (Type == typeof(long) || Type == typeof(int) || Type == typeof(short)) return FieldType.LongInteger;
            if (Type == typeof(double) || Type == typeof(decimal) || Type == typeof(float)) return FieldType.Decimal;
            if (Type == typeof(DateTime)) return FieldType.Date;
            if (Type == typeof(bool)) return FieldType.Boolean;
            if (Type == typeof(string)) return FieldType.Text;
            return FieldType.Unknown;
        }
    }
}
