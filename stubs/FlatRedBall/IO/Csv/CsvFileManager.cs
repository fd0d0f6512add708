// Stand-in for the FlatRedBall engine (see README): reads .csv files into lists and dictionaries of a
// type's public fields and properties. The first row names the members ("Name (string, required)":
// the part before " (" is the member); the required column, or else the first, keys a dictionary.
// A file that is not there adds nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;

namespace FlatRedBall.IO.Csv
{
    public static class CsvFileManager
    {
        public static char Delimiter { get; set; } = ',';

        public static void CsvDeserializeList(Type typeOfElement, string fileName, IList listToPopulate)
        {
            foreach (var row in ReadObjects(typeOfElement, fileName)) listToPopulate.Add(row.Value);
        }

        public static void CsvDeserializeDictionary<KeyType, ValueType>(string fileName, Dictionary<KeyType, ValueType> dictionaryToPopulate)
        {
            foreach (var row in ReadObjects(typeof(ValueType), fileName))
                dictionaryToPopulate.Add((KeyType)Convert(row.Key, typeof(KeyType)), (ValueType)row.Value);
        }

        static List<KeyValuePair<string, object>> ReadObjects(Type type, string fileName)
        {
            var result = new List<KeyValuePair<string, object>>();
            string path = Content.ContentLoader.ResolvePath(fileName);
            if (path == null) return result;
            var rows = SplitRows(System.IO.File.ReadAllText(path));
            if (rows.Count == 0) return result;
            var header = rows[0].Select(h => h.Split(" (")[0].Trim()).ToArray();
            int keyColumn = System.Math.Max(0, Array.FindIndex(rows[0], h => h.Contains("required", StringComparison.OrdinalIgnoreCase)));
            foreach (var cells in rows.Skip(1))
            {
                if (cells.All(string.IsNullOrWhiteSpace)) continue;
                // Every row that is not blank becomes its own new object here. FlatRedBall instead
                // reads a row whose required cell is empty as more entries for the list members of
                // the object in the row above.
                object item = Activator.CreateInstance(type);
                for (int i = 0; i < header.Length && i < cells.Length; i++)
                {
                    if (cells[i] == "") continue;
                    var field = type.GetField(header[i], BindingFlags.Public | BindingFlags.Instance);
                    var property = type.GetProperty(header[i], BindingFlags.Public | BindingFlags.Instance);
                    if (field != null) field.SetValue(item, Convert(cells[i], field.FieldType));
                    else if (property != null && property.CanWrite) property.SetValue(item, Convert(cells[i], property.PropertyType));
                }
                result.Add(new KeyValuePair<string, object>(keyColumn < cells.Length ? cells[keyColumn] : "", item));
            }
            return result;
        }

        static object Convert(string text, Type type)
        {
            if (type == typeof(string)) return text;
            if (type.IsEnum) return Enum.Parse(type, text.Split('.').Last(), true);
            return System.Convert.ChangeType(text.Trim(), Nullable.GetUnderlyingType(type) ?? type, CultureInfo.InvariantCulture);
        }

        /// <summary>Cells split by Delimiter; a quoted cell may hold delimiters, line breaks and "" quotes.</summary>
        static List<string[]> SplitRows(string text)
        {
            var rows = new List<string[]>();
            var cells = new List<string>();
            var cell = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (quoted)
                {
                    if (c == '"' && i + 1 < text.Length && text[i + 1] == '"') { cell.Append('"'); i++; }
                    else if (c == '"') quoted = false;
                    else cell.Append(c);
                }
                else if (c == '"') quoted = true;
                else if (c == Delimiter) { cells.Add(cell.ToString()); cell.Clear(); }
                else if (c == '\n' || c == '\r')
                {
                    if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n') i++;
                    cells.Add(cell.ToString()); cell.Clear();
                    rows.Add(cells.ToArray()); cells.Clear();
                }
                else cell.Append(c);
            }
            if (cell.Length > 0 || cells.Count > 0) { cells.Add(cell.ToString()); rows.Add(cells.ToArray()); }
            return rows;
        }
    }
}
