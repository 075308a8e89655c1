/*
 * Maps one table or view onto a generic item of fields, and turns reads and writes into SQL run
 * through the data access object. Column metadata is read once per table name into a static cache
 * that all instances share, and every new item gets fresh fields with no value from it. Reads join
 * StartFilter and FiltroAtual into one WHERE clause and add OrderBy and LIMIT/OFFSET paging;
 * SelectItem replaces Item with the row it finds. Writes go to UpdateTableName, keep only fields
 * that are columns of that table, pass values as named parameters and find the row through
 * KeyFields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using COMPONENTS.Data;

namespace PROJETO.DataProviders
{
    ///<summary>
    /// Provedor de uma tabela ou visão: filtros, paginação, seleção e gravação
    ///</summary>
    public class GeneralDataProvider
    {
        /// <summary>
        /// Column lists by table name, static so every provider shares them, and guarded by locking
        /// on the dictionary itself; an entry, once stored, is kept for the life of the process.
        /// </summary>
        private static readonly Dictionary<string, DataColumn[]> ColumnsByTable = new Dictionary<string, DataColumn[]>();

        /// <summary>
        /// UpdateTableName starts equal to TableName, so writes go to the read table unless it is
        /// changed later, and RequiredFields starts empty, so Validate accepts everything until it
        /// is set. Dao must exist before Item is built, since CreateItemFields queries through it.
        /// </summary>
        public GeneralDataProvider(string TableName, string DatabaseName, params string[] KeyFields)
        {
            this.TableName = TableName;
            this.UpdateTableName = TableName;
            this.KeyFields = KeyFields;
            this.RequiredFields = new string[0];
            Dao = new DataAccessObject(DatabaseName);
            Item = new GeneralDataProviderItem(CreateItemFields());
        }

        public string TableName { get; private set; }
        public string UpdateTableName { get; set; }
        public string[] KeyFields { get; private set; }
        public string[] RequiredFields { get; set; }
        public string TextField { get; set; }
        public DataAccessObject Dao { get; private set; }
        public string StartFilter { get; set; }
        public string FiltroAtual { get; set; }
        public string OrderBy { get; set; }
        public GeneralDataProviderItem Item { get; set; }

        public Dictionary<string, FieldBase> CreateItemFields()
        {
            return CreateFields(TableName);
        }

        ///<summary>
        /// Campos novos (sem valor) das colunas da tabela; as colunas são lidas do banco uma vez por tabela
        ///</summary>
        private Dictionary<string, FieldBase> CreateFields(string Table)
        {
            DataColumn[] Columns;
            lock (ColumnsByTable)
            {
                // On a cache miss, a query whose condition is never true returns no rows but still
                // carries the column schema, so only metadata is fetched.
                if (!ColumnsByTable.TryGetValue(Table, out Columns))
                    ColumnsByTable[Table] = Columns = Dao.ExecuteQuery("SELECT * FROM " + Dao.PoeColAspas(Table) + " WHERE 1 = 2").Columns.Cast<DataColumn>().ToArray();
            }
            // New FieldBase objects are built on each call, so items never share field instances
            // even though the columns are cached.
            return Columns.ToDictionary(c => c.ColumnName, c => new FieldBase(c.ColumnName, FieldBase.FromType(c.DataType)));
        }

        /// <summary>
        /// Linear search by column name that returns null when no field matches, so callers that
        /// use the result directly need the name to exist.
        /// </summary>
        public FieldBase GetFieldByName(Dictionary<string, FieldBase> Fields, string Name)
        {
            return Fields.Values.FirstOrDefault(f => f.Name == Name);
        }

        private string SelectSql()
        {
            // Blank filters are dropped and each remaining one is put in parentheses, e.g.
            // StartFilter "A = 1" and FiltroAtual "B = 2 OR C = 3" give "(A = 1) AND (B = 2 OR C =
            // 3)", so an OR inside one filter stays inside it; with both blank no WHERE is
            // written.
            string Where = string.Join(" AND ", new[] { StartFilter, FiltroAtual }.Where(f => !string.IsNullOrWhiteSpace(f)).Select(f => "(" + f + ")"));
            return " FROM " + Dao.PoeColAspas(TableName) + (Where == "" ? "" : " WHERE " + Where);
        }

        private string OrderSql()
        {
            return string.IsNullOrEmpty(OrderBy) ? "" : " ORDER BY " + OrderBy;
        }

        public DataTable SelectItems(int PageIndex, int PageSize, ref int TotalRecords)
        {
            // The count uses the same FROM and WHERE without ORDER BY, so TotalRecords covers
            // every filtered row, not just the page.
            TotalRecords = Convert.ToInt32(Dao.ExecuteScalar("SELECT COUNT(*)" + SelectSql()));
            // The offset is PageIndex times PageSize, e.g. page 2 of size 10 skips 20 rows; with
            // index 0 it stays 0 even for a page size of int.MaxValue.
            return Dao.ExecuteQuery("SELECT *" + SelectSql() + OrderSql() + " LIMIT " + PageSize + " OFFSET " + (PageIndex * PageSize));
        }

        ///<summary>
        /// Seleciona o registro da página PageNumber; ele passa a ser o Item
        ///</summary>
        public GeneralDataProviderItem SelectItem(int PageNumber, FormPositioningEnum Positioning)
        {
            // PageNumber is used directly as the row offset, one row per page; without OrderBy the
            // row order is left to the database.
            DataTable Table = Dao.ExecuteQuery("SELECT *" + SelectSql() + OrderSql() + " LIMIT 1 OFFSET " + PageNumber);
            // When no row is found, Item is left as it was and null is returned.
            if (Table.Rows.Count == 0) return null;
            GeneralDataProviderItem Selected = new GeneralDataProviderItem(CreateItemFields());
            // DBNull becomes null, so Validate and callers see a missing value as null.
            foreach (FieldBase Field in Selected.Fields.Values) Field.Value = Table.Rows[0][Field.Name] == DBNull.Value ? null : Table.Rows[0][Field.Name];
            Item = Selected;
            return Item;
        }

        ///<summary>
        /// Filtro das chaves com os valores dados por coluna
        ///</summary>
        public string KeyFilter(Func<string, object> KeyValue)
        {
            // The fields are built only to learn each key's FieldType, which decides how Dao.ToSql
            // writes the literal.
            Dictionary<string, FieldBase> Fields = CreateItemFields();
            // KeyValue is asked for each key column by name, and its result is turned into text
            // with the invariant culture, so a decimal key is written with a dot; a key that is
            // not a column throws from the Fields lookup.
            return string.Join(" AND ", KeyFields.Select(k => Dao.PoeColAspas(k) + " = " + Dao.ToSql(Convert.ToString(KeyValue(k), System.Globalization.CultureInfo.InvariantCulture), Fields[k].FieldType)));
        }

        ///<summary>
        /// Chave do novo registro: a maior da tabela mais um
        ///</summary>
        public void SetCurrentTableSequence(GeneralDataProviderItem Item)
        {
            // Only the first key field gets a value: the maximum of UpdateTableName plus one, e.g.
            // keys 1 and 2 give 3, and an empty table gives 1 because IFNULL turns the missing
            // maximum into 0.
            string Key = KeyFields[0];
            Item[Item.GetFieldAliasByFieldName(Key)].Value = Convert.ToInt64(Dao.ExecuteScalar("SELECT IFNULL(MAX(" + Dao.PoeColAspas(Key) + "), 0) + 1 FROM " + Dao.PoeColAspas(UpdateTableName)));
        }

        public void Validate(GeneralDataProviderItem Item)
        {
            // Each required name whose value is null or formats to blank adds one error under that
            // name; a required name that is not a field of the item makes GetFieldByName return
            // null and this line throw.
            foreach (string Name in RequiredFields)
            {
                FieldBase Field = GetFieldByName(Item.Fields, Name);
                if (Field.Value == null || Field.GetFormattedValue().Trim() == "") Item.Errors.Add(Name, Name + " não pode ser vazio!");
            }
        }

        private Dictionary<string, object> WritableValues(GeneralDataProviderItem Item)
        {
            // The columns of the write table serve only as a set of names, so fields that exist
            // only in the read view are left out of writes.
            Dictionary<string, FieldBase> Columns = CreateFields(UpdateTableName);
            return Item.Fields.Values.Where(f => Columns.ContainsKey(f.Name)).ToDictionary(f => f.Name, f => f.Value);
        }

        private string KeySql(GeneralDataProviderItem Item, Dictionary<string, object> Parameters)
        {
            // Key values go in as parameters with the @k_ prefix, so they cannot clash with the
            // @column names that UpdateItem uses for its SET values.
            foreach (string Key in KeyFields) Parameters["@k_" + Key] = GetFieldByName(Item.Fields, Key).Value;
            return " WHERE " + string.Join(" AND ", KeyFields.Select(k => Dao.PoeColAspas(k) + " = @k_" + k));
        }

        public void InsertItem(GeneralDataProviderItem Item)
        {
            // Null values are left out of the column list, so those columns take whatever the
            // database gives them on insert.
            Dictionary<string, object> Values = WritableValues(Item).Where(v => v.Value != null).ToDictionary(v => v.Key, v => v.Value);
            Dao.ExecuteNonQuery("INSERT INTO " + Dao.PoeColAspas(UpdateTableName) + " (" + string.Join(", ", Values.Keys.Select(Dao.PoeColAspas))
                + ") VALUES (" + string.Join(", ", Values.Keys.Select(k => "@" + k)) + ")", Values.ToDictionary(v => "@" + v.Key, v => v.Value));
        }

        ///<summary>
        /// Altera as colunas que receberam valor (SetFieldValue) no registro das chaves do item
        ///</summary>
        public void UpdateItem(GeneralDataProviderItem Item)
        {
            // Only fields assigned through SetFieldValue, and not keys, are written, so columns
            // nobody touched keep their stored values; parameter names are "@" plus the column
            // name.
            Dictionary<string, object> Parameters = WritableValues(Item).Where(v => !KeyFields.Contains(v.Key) && Item.AssignedFields.Contains(v.Key)).ToDictionary(v => "@" + v.Key, v => v.Value);
            // Substring(1) strips the "@" to get the column name back.
            string Set = string.Join(", ", Parameters.Keys.Select(k => Dao.PoeColAspas(k.Substring(1)) + " = " + k));
            // When no field was assigned, no statement is run.
            if (Set == "") return;
            // KeySql adds the key parameters to the same dictionary while the SQL text is built,
            // before ExecuteNonQuery runs.
            Dao.ExecuteNonQuery("UPDATE " + Dao.PoeColAspas(UpdateTableName) + " SET " + Set + KeySql(Item, Parameters), Parameters);
        }

        public void DeleteItem(GeneralDataProviderItem Item)
        {
            Dictionary<string, object> Parameters = new Dictionary<string, object>();
            // The row is found only by the item's key values.
            Dao.ExecuteNonQuery("DELETE FROM " + Dao.PoeColAspas(UpdateTableName) + KeySql(Item, Parameters), Parameters);
        }
    }
}
