/*
 * Wraps one record's fields keyed by alias, tracks which columns were assigned, and collects parse
 * errors per column. Text goes through FieldBase.Parse, so a bad value leaves an entry in Errors
 * instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using COMPONENTS.Data;

namespace PROJETO.DataProviders
{
    ///<summary>
    /// Um registro: campos por alias e os erros de seus valores
    ///</summary>
    public class GeneralDataProviderItem
    {
        public GeneralDataProviderItem(Dictionary<string, FieldBase> Fields)
        {
            // The dictionary is kept as given, so the caller and this item share it.
            this.Fields = Fields;
            Errors = new NameValueCollection();
        }

        public Dictionary<string, FieldBase> Fields { get; private set; }
        /// <summary>
        /// Holds column names (FieldBase.Name), not aliases; a field that is set twice is recorded
        /// once.
        /// </summary>
        internal readonly HashSet<string> AssignedFields = new HashSet<string>();
        public NameValueCollection Errors { get; private set; }

        public FieldBase this[string Alias]
        {
            // An unknown alias throws KeyNotFoundException.
            get { return Fields[Alias]; }
        }

        public string GetFieldAliasByFieldName(string Name)
        {
            // A linear search that gives the first alias whose column matches, or an empty string
            // when none does.
            return Fields.Where(f => f.Value.Name == Name).Select(f => f.Key).FirstOrDefault() ?? "";
        }

        public void SetFieldValue(FieldBase Field, object Value)
        {
            AssignedFields.Add(Field.Name);
            if (Value is string) SetFieldValue(Field, (string)Value, false);
            else Field.Value = Value == DBNull.Value ? null : Value;
        }

        ///<summary>
        /// Define o valor a partir do texto; Invariant: texto fora da cultura corrente
        ///</summary>
        public void SetFieldValue(FieldBase Field, string Text, bool Invariant)
        {
            AssignedFields.Add(Field.Name);
            try
            {
                Field.Value = string.IsNullOrEmpty(Text) ? null : FieldBase.Parse(Text, Field.FieldType, Invariant ? CultureInfo.InvariantCulture : CultureInfo.CurrentCulture);
            }
            catch (Exception)
            {
                // The field keeps its previous value, and repeated failures add more messages
                // under the same column name.
                Errors.Add(Field.Name, Field.Name + " inválido!");
            }
        }
    }
}
