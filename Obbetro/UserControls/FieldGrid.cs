/*
 * Moves data between grid tables and either typed objects or JSON texts. ToTable builds columns
 * from T's public fields, AddRow fills them, and Read<T> turns an edited row back into a T.
 * FromJson and AddJson build columns from JSON keys and note each key's token type, which ToJson
 * uses to rebuild an object. In both directions, each cell passes through ToCell or FromCell.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Obbetro.UserControls
{
    /// <summary>
    /// Shared by the admin screens: shows the public fields of the request/response types, or the
    /// keys of JSON objects, as editable grid columns and reads edited rows back.
    /// A field of struct type (e.g. LimitInclusion) gives one column per inner field, "Outer.Inner";
    /// lists and other objects are shown as JSON text.
    /// </summary>
    internal static class FieldGrid
    {
        internal static DataGridView NewGrid(string name)
        {
            return new DataGridView { Name = name, Dock = DockStyle.Fill, AllowUserToAddRows = false, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.CellSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells };
        }

        internal static DataTable ToTable<T>(IEnumerable<T> items)
        {
            var table = new DataTable(typeof(T).Name);
            // For example, a field Limit of a struct type with public fields Qty and Value gives
            // the columns "Limit.Qty" and "Limit.Value".
            foreach (var f in typeof(T).GetFields())
                if (IsNested(f.FieldType))
                    foreach (var g in f.FieldType.GetFields()) table.Columns.Add(f.Name + "." + g.Name, CellType(g.FieldType));
                else table.Columns.Add(f.Name, CellType(f.FieldType));
            foreach (var item in items) AddRow(table, item);
            return table;
        }

        internal static DataRow AddRow(DataTable table, object item)
        {
            var row = table.NewRow();
            foreach (var f in item.GetType().GetFields())
            {
                object value = f.GetValue(item);
                if (IsNested(f.FieldType))
                    foreach (var g in f.FieldType.GetFields()) row[f.Name + "." + g.Name] = ToCell(g.GetValue(value), g.FieldType);
                else row[f.Name] = ToCell(value, f.FieldType);
            }
            table.Rows.Add(row);
            return row;
        }

        /// <summary>
        /// T needs a public parameterless constructor, and the row needs every column ToTable would
        /// make for T; a missing column throws.
        /// </summary>
        internal static T Read<T>(DataRow row)
        {
            object item = Activator.CreateInstance(typeof(T));
            foreach (var f in typeof(T).GetFields())
            {
                if (IsNested(f.FieldType))
                {
                    object inner = Activator.CreateInstance(f.FieldType);
                    foreach (var g in f.FieldType.GetFields()) g.SetValue(inner, FromCell(row[f.Name + "." + g.Name], g.FieldType));
                    f.SetValue(item, inner);
                }
                else f.SetValue(item, FromCell(row[f.Name], f.FieldType));
            }
            return (T)item;
        }

        static bool IsNested(Type t) { return t.IsValueType && !t.IsPrimitive && !t.IsEnum && t != typeof(decimal) && t != typeof(DateTime); }
        /// <summary>
        /// Only primitives and decimal get a typed column; strings, DateTime, enums and every other
        /// type get a text column.
        /// </summary>
        static Type CellType(Type t) { return t.IsPrimitive || t == typeof(decimal) ? t : typeof(string); }
        /// <summary>
        /// A null value becomes DBNull, and anything other than a primitive, decimal or string is
        /// stored as its JSON text, e.g. a list of 1 and 2 as "[1,2]".
        /// </summary>
        static object ToCell(object v, Type t) { return v == null ? DBNull.Value : t.IsPrimitive || t == typeof(decimal) || t == typeof(string) ? v : JsonConvert.SerializeObject(v); }
        static object FromCell(object v, Type t)
        {
            // An empty cell reads back as a value type's default, as a new instance for a class
            // with a parameterless constructor (an empty list, not null), and as null otherwise,
            // including for string.
            if (v == DBNull.Value) return t.IsValueType || (t != typeof(string) && t.GetConstructor(Type.EmptyTypes) != null) ? Activator.CreateInstance(t) : null;
            // Other cells are parsed as JSON, so an edit must stay valid JSON for the field's type
            // or deserialization throws.
            return t.IsPrimitive || t == typeof(decimal) || t == typeof(string) ? v : JsonConvert.DeserializeObject((string)v, t);
        }

        /// <summary>Rows from JSON object texts; the columns are the given ones plus every key met.</summary>
        internal static DataTable FromJson(IEnumerable<string> items, params string[] columns)
        {
            var table = new DataTable();
            foreach (var c in columns) table.Columns.Add(c);
            // Each text must parse as a JSON object; otherwise JObject.Parse throws and no table
            // is returned.
            foreach (var text in items) AddJson(table, JObject.Parse(text));
            return table;
        }

        internal static DataRow AddJson(DataTable table, JObject obj)
        {
            var row = table.NewRow();
            foreach (var p in obj.Properties())
            {
                if (!table.Columns.Contains(p.Name)) table.Columns.Add(p.Name);
                // If objects disagree on a key's token type, the type from the most recent object
                // wins.
                table.Columns[p.Name].ExtendedProperties["json"] = p.Value.Type;
                // Strings are stored without quotes and other tokens as compact JSON, e.g. 5 as
                // "5" and an array as "[1,2]".
                row[p.Name] = p.Value.Type == JTokenType.String ? (string)p.Value : p.Value.ToString(Formatting.None);
            }
            table.Rows.Add(row);
            return row;
        }

        /// <summary>One row back as a JSON object: cells that came as strings (or are new) stay strings.</summary>
        internal static JObject ToJson(DataRow row)
        {
            var obj = new JObject();
            foreach (DataColumn c in row.Table.Columns)
            {
                // Empty cells are skipped, so a key the source object lacked stays absent.
                if (row[c] == DBNull.Value) continue;
                string text = row[c].ToString();
                object type = c.ExtendedProperties["json"];
                // For example, "12" in an Integer column gives the number 12, while a column with
                // no recorded type, such as one passed to FromJson but never met, gives the string
                // "12". Text in a typed column that is not valid JSON makes JToken.Parse throw.
                obj[c.ColumnName] = type == null || (JTokenType)type == JTokenType.String ? new JValue(text) : JToken.Parse(text);
            }
            return obj;
        }
    }
}
