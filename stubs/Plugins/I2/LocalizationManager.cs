// Stand-in for I2 Localization's LocalizationManager (Inter Illusion): translations of terms, read from the game's terms file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

namespace I2.Loc
{
    /// <summary>
    /// Looks terms up in the game's terms file, Resources/I2Languages.csv beside the program: a
    /// header row "Key,English[,...]" then one term a row, comma-separated with double-quoted
    /// fields where needed. The language is English. A term that is missing or has an empty
    /// translation has no translation.
    /// </summary>
    public static class LocalizationManager
    {
        const string LanguageColumn = "English";

        static readonly object loadLock = new object();
        static Dictionary<string, string> terms;

        static string TermsFilePath
        {
            get { return Path.Combine(AppContext.BaseDirectory, "Resources", "I2Languages.csv"); }
        }

        /// <summary>True and the English text when the term has one; false and null otherwise.</summary>
        public static bool TryGetTranslation(string Term, out string Translation)
        {
            Translation = null;
            if (string.IsNullOrEmpty(Term)) return false;
            if (!Terms().TryGetValue(Term, out string text) || string.IsNullOrEmpty(text)) return false;
            Translation = text;
            return true;
        }

        /// <summary>The English text of the term, or null when it has none.</summary>
        public static string GetTranslation(string Term)
        {
            TryGetTranslation(Term, out string translation);
            return translation;
        }

        static Dictionary<string, string> Terms()
        {
            lock (loadLock)
            {
                if (terms == null) terms = Load(TermsFilePath);
                return terms;
            }
        }

        static Dictionary<string, string> Load(string path)
        {
            Dictionary<string, string> result = new Dictionary<string, string>(StringComparer.Ordinal);
            if (!File.Exists(path))
            {
                Debug.LogWarning("I2 Localization: no terms file at " + path);
                return result;
            }
            List<List<string>> rows = ParseCsv(File.ReadAllText(path, Encoding.UTF8));
            if (rows.Count == 0) return result;
            int column = rows[0].FindIndex(h => string.Equals(h.Trim(), LanguageColumn, StringComparison.OrdinalIgnoreCase));
            if (column < 1) column = 1;
            for (int i = 1; i < rows.Count; i++)
            {
                List<string> row = rows[i];
                if (row.Count == 0 || string.IsNullOrWhiteSpace(row[0])) continue;
                result[row[0].Trim()] = column < row.Count ? row[column] : string.Empty;
            }
            return result;
        }

        /// <summary>RFC 4180 rows: fields split by commas, a quoted field may hold commas, line breaks and doubled quotes.</summary>
        static List<List<string>> ParseCsv(string text)
        {
            List<List<string>> rows = new List<List<string>>();
            List<string> row = new List<string>();
            StringBuilder field = new StringBuilder();
            bool quoted = false;
            bool rowHasContent = false;
            int i = 0;
            if (text.Length > 0 && text[0] == '\uFEFF') i = 1;
            for (; i < text.Length; i++)
            {
                char c = text[i];
                if (quoted)
                {
                    if (c != '"')
                    {
                        field.Append(c);
                    }
                    else if (i + 1 < text.Length && text[i + 1] == '"')
                    {
                        field.Append('"');
                        i++;
                    }
                    else
                    {
                        quoted = false;
                    }
                    continue;
                }
                switch (c)
                {
                    case '"':
                        quoted = true;
                        rowHasContent = true;
                        break;
                    case ',':
                        row.Add(field.ToString());
                        field.Clear();
                        rowHasContent = true;
                        break;
                    case '\r':
                        break;
                    case '\n':
                        if (rowHasContent || field.Length > 0)
                        {
                            row.Add(field.ToString());
                            rows.Add(row);
                        }
                        row = new List<string>();
                        field.Clear();
                        rowHasContent = false;
                        break;
                    default:
                        field.Append(c);
                        rowHasContent = true;
                        break;
                }
            }
            if (rowHasContent || field.Length > 0)
            {
                row.Add(field.ToString());
                rows.Add(row);
            }
            return rows;
        }
    }
}
