/*
 * Keeps named reverse indexes: each table maps a value to the list of keys added with it, and
 * carries a score. CreateDataTable must register a name before AddData or any lookup uses it,
 * since Hashtable returns null for an unknown name and the cast item then throws a
 * NullReferenceException. Search runs one lookup per SearchItem, adds that table's score to every
 * key found, and keeps keys whose total reaches the minimum. All tables live in one Hashtable that
 * Dispose clears and drops, after which the other methods fail on the null field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace IRMonitor.SubjectCheck
{
    public class HashDataHolder : IDisposable
    {
        // pole obsahujici jednotlive data
        private Hashtable hashtable;

        // konstruktor
        public HashDataHolder()
        {
            hashtable = new Hashtable();
        }

        public void ClearAll()
        {
            hashtable.Clear();
        }

        // vytvoreni nove datove tabulky
        public void CreateDataTable(string name, int score)
        {
            // A repeated name is ignored, so the score given on the first call stays.
            if (!hashtable.ContainsKey(name))
            {
                hashtable.Add(name, new HashDataItem { Name = name, Score = score });
            }
        }

        // pridani dat
        public void AddData(string dataTableName, object key, object value)
        {
            // Null and empty strings are not indexed, which matches the lookups below that skip
            // the same values.
            if (value == null || (value is string && string.IsNullOrEmpty((string)value)))
            {
                return;
            }

            // The index is inverted: value becomes the lookup key and key goes into its list, and
            // adding the same pair twice lists the key twice.
            HashDataItem item = (HashDataItem) hashtable[dataTableName];

            if (!item.DataTable.ContainsKey(value))
            {
                item.DataTable.Add(value, new List<object>());
            }

            ((List<object>)item.DataTable[value]).Add(key);
        }

        // porovnavani poctu objektu u hashdatatable - pro optimalizaci pri hledani
        public static Comparison<List<Object>> ObjectListComparison = delegate(List<Object> p1, List<Object> p2)
        { return p1.Count - p2.Count; };

        // nalezeni dat v tabulce
        public List<Object> FindInDataTable(string dataTableName, object value)
        {
            // ochrana proti hledani prazdne hodnoty
            if (value == null || (value is string && (string)value == string.Empty))
            {
                return null;
            }

            HashDataItem item = (HashDataItem)hashtable[dataTableName];
            // Returns the stored list itself rather than a copy, so changes made by the caller
            // alter the index; a value never added gives null.
            if (item.DataTable.ContainsKey(value))
            {
                return (List<Object>)item.DataTable[value];
            }
            else
            {
                return null;
            }
        }

        // hledani v tabulce pro vice parametru najednou
        public List<Object> FindInDataTable(string dataTableName, params Object[] value)
        {
            HashDataItem item = (HashDataItem)hashtable[dataTableName];
            List<List<Object>> objectsCount = new List<List<Object>>();

            // Each usable value contributes a copy of its key list, or an empty list when the
            // value is unknown, so a single unknown value empties the intersection, while null and
            // empty strings are skipped and do not affect it.
            foreach (var val in value)
            {
                if (val == null || ((val is string) && ((string)val == string.Empty)))
                {
                    continue;
                }

                if (item.DataTable.ContainsKey(val))
                {
                    objectsCount.Add(new List<Object>((List<Object>)item.DataTable[val]));
                }
                else
                {
                    objectsCount.Add(new List<Object>());
                }
            }

            // seradim pole seznamu objektu podle poctu objektu
            objectsCount.Sort(ObjectListComparison);

            // prochazim pole poli a nahazim jen ty objekty, ktere existuji i v dalsich polich
            List<Object> retList = new List<object>();
            // After sorting smallest first, the outer loop walks the fewest candidates: for lists
            // of 5, 2 and 8 keys it checks the 2 keys against the other two lists. If every value
            // was skipped, the result is an empty list, not null.
            if (objectsCount.Count > 0)
            {
                // A table named icrc, compared ignoring case, returns all lists concatenated
                // instead of their intersection, keeping duplicates, so Search adds the score once
                // per occurrence.
                if (String.Compare(dataTableName, "icrc", true) == 0)
                {
                    for (int i = 0; i <= objectsCount.Count - 1; i++)
                    {
                        for (int j = 0; j <= objectsCount[i].Count - 1; j++)
                        {
                            retList.Add(objectsCount[i][j]);
                        }
                    }
                }
                else
                {
                    // A key is kept only if present in every list; the retList.Contains check
                    // stops a key stored twice under one value from repeating.
                    foreach (var obj in objectsCount[0])
                    {
                        bool contains = true;

                        for (int i = 1; i <= objectsCount.Count - 1; i++)
                        {
                            if (!objectsCount[i].Contains(obj))
                            {
                                contains = false;
                                break;
                            }
                        }

                        if (contains && !retList.Contains(obj))
                        {
                            retList.Add(obj);
                        }
                    }
                }
            }

            return retList;
        }

        // obecna struktura pro vyhledavani
        public class SearchItem
        {
            // konstruktor
            public SearchItem(string tableName, params Object[] values)
            {
                DataTableName = tableName;
                Values = values;
            }

            // jmeno tabulky, kde se ma hledat
            public string DataTableName { get; set; }
            // hledana pole dat
            public Object[] Values { get; set; }
        }

        // hledani dat v hashtable
        public List<KeyValuePair<object, int>> Search(int minimalScore, params SearchItem[] items)
        {
            // Sums per key across items: with table A scored 3 and B scored 2, a key found through
            // both totals 5 and is returned for any minimalScore up to 5.
            Hashtable scores = new Hashtable();

            foreach (var item in items)
            {
                List<object> fl;

                // One value uses the direct lookup, which can return null; several values use the
                // intersecting lookup, which returns a list, empty if nothing matches.
                if (item.Values.Length == 1)
                {
                    if (item.Values[0] == null)
                    {
                        continue;
                    }

                    fl = FindInDataTable(item.DataTableName, item.Values[0]);
                }
                else
                {
                    fl = FindInDataTable(item.DataTableName, item.Values);
                }

                if (fl != null)
                {
                    // The table's score is added once for each occurrence of a key in fl.
                    int score = ((HashDataItem) hashtable[item.DataTableName]).Score;

                    for (int fli = 0; fli <= fl.Count - 1; fli++)
                    {
                        var flObj = fl[fli];
                        if (scores.ContainsKey(flObj))
                        {
                            scores[flObj] = (int)scores[flObj] + score;
                        }
                        else
                        {
                            scores.Add(flObj, score);
                        }
                    }
                }
            }
            
            // naplneni navratove struktury spravnymi daty
            List<KeyValuePair<object, int>> bodovanky = new List<KeyValuePair<object, int>>();

            // Order follows Hashtable enumeration, so the returned list is unsorted.
            foreach (var item in scores.Keys)
            {
                var bodovanka = (int)scores[item];
                if (bodovanka >= minimalScore)
                {
                    bodovanky.Add(new KeyValuePair<object, int>(item, bodovanka));
                }
            }

            return bodovanky;
        }

        public void Dispose()
        {
            // The null check makes a second Dispose do nothing.
            if (hashtable != null)
            {
                hashtable.Clear();
                hashtable = null;
            }
        }

        // polozka hashtable s potrebnymi daty
        private class HashDataItem
        {
            public string Name { get; set; }

            /// <summary>
            /// The property has no setter, but the Hashtable it returns is filled in place by
            /// AddData.
            /// </summary>
            public Hashtable DataTable
            {
                get
                {
                    return dataTable;
                }
            }

            public int Score { get; set; }

            // polozky ve stromu
            private Hashtable dataTable = new Hashtable();
        }
    }
}
