/*
 * Fills an email template by replacing [%Path%] placeholders with values read by reflection from a
 * given object, where a dotted path walks nested public instance properties ignoring case. A path
 * ending at a generic XPO collection opens a block closed by [%/Path%], whose body is filled once
 * per element by calling ParseText again, with the results joined. Other values go through
 * EmitPropertyValue, which applies a DisplayFormat custom attribute when one is present.
 * Placeholders that cannot be resolved are removed, and an exception makes the result an error
 * message with the exception text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DevExpress.Xpo;
using System.Reflection;

namespace IRMonitor.SubjectCheck
{
    /// <summary>
    /// Trida slouzi na parsovani emailove predlohy, dosazeni dat do placeholderu a spojeni vsech casti dohromady
    /// </summary>
    class MailCompositor
    {
        public static string ParseText(string text, object obj)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            var index1 = text.IndexOf("[%");
            try
            {
                // Every branch removes the placeholder it found and the search goes on after the text
                // put in its place, so inserted values are never read as template; an opening tag
                // with no closing "%]" ends the loop and stays in the text.
                while (index1 > -1)
                {
                    var index2 = text.IndexOf("%]", index1);

                    if (index2 > -1)
                    {
                        // part is the text between the tags, e.g. Order.Customer.Name, and each
                        // segment is looked up on the value of the one before it.
                        var part = text.Substring(index1 + 2, index2 - index1 - 2);
                        var parts = part.Split('.');
                        var currentObj = obj;
                        for (int i = 0; i <= parts.Length - 1; i++)
                        {
                            // A null object at any step, including a null obj at the start,
                            // removes the placeholder and leaves nothing in its place.
                            if (currentObj == null)
                            {
                                text = text.Remove(index1, index2 - index1 + 2);
                                break;
                            }
                            else
                            {

                                // An unknown or unreadable property likewise removes the
                                // placeholder.
                                var pi = currentObj.GetType().GetProperty(parts[i], BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance);
                                if (pi != null && pi.CanRead)
                                {
                                    currentObj = pi.GetValue(currentObj, null);
                                    if (currentObj != null)
                                    {
                                        if (i == parts.Length - 1)
                                        {
                                            if (IsCollection(currentObj))
                                            {
                                                var endPart = "[%/" + part + "%]";
                                                // The end tag is matched ignoring case and searched
                                                // from the opening tag onward, so the first matching
                                                // end tag closes the block.
                                                var endIndex = text.IndexOf(endPart, index2, StringComparison.CurrentCultureIgnoreCase);
                                                if (endIndex > -1)
                                                {
                                                    // The body runs from just after the opening tag to
                                                    // the end tag: with part Items at index1 10, the
                                                    // 9-character opening tag ends at 19, so endIndex 30
                                                    // gives length 30-4-5-10 = 11.
                                                    var textPart = text.Substring(index2 + 2, endIndex - 4 - part.Length - index1);

                                                    // Removes the opening tag, the body and the end tag
                                                    // of part.Length+5 characters; in the example above,
                                                    // 30 characters from index 10 to 40.
                                                    text = text.Remove(index1, (endIndex + part.Length - index1) + 5);
                                                    var collectionText = ProcessCollection((XPBaseCollection)currentObj, textPart);
                                                    text = text.Insert(index1, collectionText);
                                                    index1 += collectionText.Length;
                                                }
                                                else
                                                {
                                                    // Without an end tag only the opening tag is
                                                    // removed; the body stays and is then parsed against
                                                    // the outer object as ordinary text.
                                                    text = text.Remove(index1, index2 - index1 + 2);
                                                }
                                            }
                                            else
                                            {
                                                text = text.Remove(index1, index2 - index1 + 2);

                                                var valueText = EmitPropertyValue(pi, currentObj);
                                                text = text.Insert(index1, valueText);
                                                index1 += valueText.Length;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        text = text.Remove(index1, index2 - index1 + 2);
                                        break;
                                    }
                                }
                                else
                                {
                                    text = text.Remove(index1, index2 - index1 + 2);
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        break;
                    }
                    index1 = text.IndexOf("[%", index1);
                }

            }
            catch (Exception ex)
            {
                return "Nastala chyba parsování předlohy emailu: " + ex.Message;
            }

            return text;
        }

        private static string EmitPropertyValue(PropertyInfo pi, object obj)
        {
            // Only a CustomAttribute named exactly DisplayFormat counts, and the first one found
            // is used.
            var attrs = pi.GetCustomAttributes(typeof(CustomAttribute), true);
            if (attrs.Length == 0)
            {
                return obj.ToString();
            }

            string format = string.Empty;

            foreach (CustomAttribute attr in attrs)
            {
                if (String.Compare(attr.Name, "DisplayFormat") == 0)
                {
                    format = attr.Value;
                    break;
                }
            }

            if (string.IsNullOrEmpty(format))
            {
                return obj.ToString();
            }

            // A DateTime takes the format as a date pattern such as dd.MM.yyyy, while any other
            // value needs a composite string such as {0:N2}, which turns 3.5 into 3.50 under a
            // culture with a dot separator.
            if (obj is DateTime)
            {
                return ((DateTime)obj).ToString(format);
            }

            return string.Format(format, obj);
        }

        private static string ProcessCollection(XPBaseCollection collection, string text)
        {
            var builder = new StringBuilder();
            // Each element is parsed by its own call, so an exception inside one element comes
            // back as that call's error text and is appended with the rest.
            foreach (var obj in collection)
            {
                builder.Append(ParseText(text, obj));
            }

            return builder.ToString();
        }

        private static bool IsCollection(Object obj)
        {
            // Only types whose generic definition derives directly from XPBaseCollection count; a
            // non-generic collection is printed through ToString like any other value.
            if (!obj.GetType().IsGenericType) 
            {
                return false;
            }
            return obj.GetType().GetGenericTypeDefinition().BaseType == typeof (XPBaseCollection);
        }
    }
}
