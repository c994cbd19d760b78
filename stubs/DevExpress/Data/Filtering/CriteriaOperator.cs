// Stand-in for DevExpress.Data.Filtering (criteria): criteria objects, the parser for the criteria strings
// the program writes (? parameters, AND/OR, !/NOT, =, ==, !=, <>, <, >, <=, >=, LIKE, IS NULL, IN, paths
// through references) and their evaluation against objects in memory.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace DevExpress.Data.Filtering
{
    /// <summary>
    /// Builds criteria trees from strings and evaluates them against in-memory objects by
    /// reflection. CriteriaParser reads by recursive descent, with OR binding loosest, then AND,
    /// NOT and a single comparison, and fills each ? from the parameters in order. Each operator's
    /// Evaluate pulls values from its operands and leaves property paths, null-aware equality,
    /// ordering and LIKE matching to CriteriaEvaluator. Fit treats a null criterion as a match, and
    /// an ordering comparison between values whose normalized types differ is false. The three
    /// operator enums hold fewer members than the DevExpress ones, which also have arithmetic,
    /// bitwise and further unary operators.
    /// </summary>
    public enum BinaryOperatorType { Equal, NotEqual, Greater, Less, LessOrEqual, GreaterOrEqual, Like }
    public enum GroupOperatorType { And, Or }
    public enum UnaryOperatorType { Not, IsNull }

    public abstract class CriteriaOperator
    {
        /// <summary>Parses a criteria string; each ? takes the next parameter in order.</summary>
        public static CriteriaOperator Parse(string criteria, params object[] parameters)
        {
            if (string.IsNullOrWhiteSpace(criteria))
                return null;
            return new CriteriaParser(criteria, parameters).ParseAll();
        }

        /// <summary>Evaluates the criterion as a condition on the object; a null criterion matches everything.</summary>
        public static bool Fit(CriteriaOperator criteria, object target)
        {
            return ReferenceEquals(criteria, null) || CriteriaEvaluator.ToBool(criteria.Evaluate(target));
        }

        internal abstract object Evaluate(object target);
    }

    public class OperandProperty : CriteriaOperator
    {
        public OperandProperty(string propertyName) { PropertyName = propertyName; }
        public string PropertyName { get; set; }
        internal override object Evaluate(object target) { return CriteriaEvaluator.GetPathValue(target, PropertyName); }
        public override string ToString() { return "[" + PropertyName + "]"; }
    }

    public class OperandValue : CriteriaOperator
    {
        public OperandValue(object value) { Value = value; }
        public object Value { get; set; }
        internal override object Evaluate(object target) { return Value; }
        public override string ToString()
        {
            if (Value == null) return "null";
            if (Value is string) return "'" + ((string)Value).Replace("'", "''") + "'";
            if (Value is bool) return (bool)Value ? "True" : "False";
            if (Value is DateTime) return "#" + ((DateTime)Value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "#";
            if (Value is Guid) return "{" + Value + "}";
            if (Value is Enum) return Convert.ToInt64(Value).ToString(CultureInfo.InvariantCulture);
            return Convert.ToString(Value, CultureInfo.InvariantCulture);
        }
    }

    public class BinaryOperator : CriteriaOperator
    {
        public BinaryOperator(string propertyName, object value)
            : this(new OperandProperty(propertyName), new OperandValue(value), BinaryOperatorType.Equal) { }
        public BinaryOperator(string propertyName, object value, BinaryOperatorType type)
            : this(new OperandProperty(propertyName), new OperandValue(value), type) { }
        public BinaryOperator(CriteriaOperator left, CriteriaOperator right, BinaryOperatorType type)
        {
            LeftOperand = left; RightOperand = right; OperatorType = type;
        }
        public CriteriaOperator LeftOperand { get; set; }
        public CriteriaOperator RightOperand { get; set; }
        public BinaryOperatorType OperatorType { get; set; }

        internal override object Evaluate(object target)
        {
            object l = LeftOperand.Evaluate(target), r = RightOperand.Evaluate(target);
            switch (OperatorType)
            {
                case BinaryOperatorType.Equal: return CriteriaEvaluator.AreEqual(l, r);
                case BinaryOperatorType.NotEqual: return !CriteriaEvaluator.AreEqual(l, r);
                case BinaryOperatorType.Like: return CriteriaEvaluator.Like(l, r);
            }
            int? c = CriteriaEvaluator.Compare(l, r);
            if (c == null) return false;
            switch (OperatorType)
            {
                case BinaryOperatorType.Greater: return c > 0;
                case BinaryOperatorType.Less: return c < 0;
                case BinaryOperatorType.GreaterOrEqual: return c >= 0;
                default: return c <= 0;
            }
        }

        public override string ToString()
        {
            string op;
            switch (OperatorType)
            {
                case BinaryOperatorType.Equal: op = " = "; break;
                case BinaryOperatorType.NotEqual: op = " <> "; break;
                case BinaryOperatorType.Greater: op = " > "; break;
                case BinaryOperatorType.Less: op = " < "; break;
                case BinaryOperatorType.GreaterOrEqual: op = " >= "; break;
                case BinaryOperatorType.LessOrEqual: op = " <= "; break;
                default: op = " Like "; break;
            }
            return LeftOperand + op + RightOperand;
        }
    }

    public class GroupOperator : CriteriaOperator
    {
        public GroupOperator(GroupOperatorType type, params CriteriaOperator[] operands)
        {
            OperatorType = type;
            Operands = new List<CriteriaOperator>(operands.Where(o => !ReferenceEquals(o, null)));
        }
        public GroupOperator(params CriteriaOperator[] operands) : this(GroupOperatorType.And, operands) { }
        public GroupOperatorType OperatorType { get; set; }
        public List<CriteriaOperator> Operands { get; private set; }

        internal override object Evaluate(object target)
        {
            if (OperatorType == GroupOperatorType.And)
                return Operands.All(o => CriteriaEvaluator.ToBool(o.Evaluate(target)));
            return Operands.Any(o => CriteriaEvaluator.ToBool(o.Evaluate(target)));
        }

        public override string ToString()
        {
            string sep = OperatorType == GroupOperatorType.And ? " And " : " Or ";
            return "(" + string.Join(sep, Operands.Select(o => o.ToString())) + ")";
        }
    }

    public class UnaryOperator : CriteriaOperator
    {
        public UnaryOperator(UnaryOperatorType type, CriteriaOperator operand) { OperatorType = type; Operand = operand; }
        public UnaryOperator(UnaryOperatorType type, string propertyName) : this(type, new OperandProperty(propertyName)) { }
        public UnaryOperatorType OperatorType { get; set; }
        public CriteriaOperator Operand { get; set; }

        internal override object Evaluate(object target)
        {
            object v = Operand.Evaluate(target);
            if (OperatorType == UnaryOperatorType.IsNull)
                return v == null || v is DBNull;
            return !CriteriaEvaluator.ToBool(v);
        }

        public override string ToString()
        {
            return OperatorType == UnaryOperatorType.IsNull ? "IsNull(" + Operand + ")" : "Not " + Operand;
        }
    }

    public class InOperator : CriteriaOperator
    {
        public InOperator(CriteriaOperator leftOperand, params CriteriaOperator[] operands)
        {
            LeftOperand = leftOperand; Operands = new List<CriteriaOperator>(operands);
        }
        public InOperator(string propertyName, IEnumerable values)
            : this(new OperandProperty(propertyName), values.Cast<object>().Select(v => (CriteriaOperator)new OperandValue(v)).ToArray()) { }
        public CriteriaOperator LeftOperand { get; set; }
        public List<CriteriaOperator> Operands { get; private set; }

        internal override object Evaluate(object target)
        {
            object l = LeftOperand.Evaluate(target);
            return Operands.Any(o => CriteriaEvaluator.AreEqual(l, o.Evaluate(target)));
        }

        public override string ToString()
        {
            return LeftOperand + " In (" + string.Join(", ", Operands.Select(o => o.ToString())) + ")";
        }
    }

    /// <summary>Value access and comparison rules used when criteria are evaluated in memory.</summary>
    internal static class CriteriaEvaluator
    {
        internal static object GetPathValue(object target, string path)
        {
            object current = target;
            foreach (string part in path.Split('.'))
            {
                if (current == null)
                    return null;
                if (part == "This")
                    continue;
                var prop = current.GetType().GetProperty(part, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                if (prop == null)
                    throw new InvalidOperationException("Vlastnost '" + part + "' neexistuje na typu " + current.GetType().Name + ".");
                current = prop.GetValue(current, null);
            }
            return current;
        }

        internal static bool ToBool(object v)
        {
            if (v == null || v is DBNull) return false;
            if (v is bool) return (bool)v;
            if (IsNumeric(v)) return Convert.ToDecimal(v) != 0;
            return true;
        }

        static bool IsNumeric(object v)
        {
            return v is int || v is long || v is short || v is byte || v is decimal || v is double || v is float
                || v is uint || v is ulong || v is ushort || v is sbyte;
        }

        /// <summary>Enums and booleans compare as numbers against numbers (DruhOsoby IN (0,20), Precteno == 0).</summary>
        static object Normalize(object v, object other)
        {
            if (v is Enum) return Convert.ToDecimal(v);
            if (v is bool && (IsNumeric(other) || other is Enum)) return (bool)v ? 1m : 0m;
            if (IsNumeric(v)) return Convert.ToDecimal(v);
            if (v is char) return v.ToString();
            if (v is DevExpress.Xpo.XPBaseObject && !(other is DevExpress.Xpo.XPBaseObject) && other != null)
                return ((DevExpress.Xpo.XPBaseObject)v).ClassInfo.GetKey(v);
            return v;
        }

        internal static bool AreEqual(object l, object r)
        {
            if (l is DBNull) l = null;
            if (r is DBNull) r = null;
            if (l == null || r == null) return l == null && r == null;
            object a = Normalize(l, r), b = Normalize(r, l);
            if (a is Guid && b is string) return ((Guid)a).Equals(new Guid((string)b));
            if (b is Guid && a is string) return ((Guid)b).Equals(new Guid((string)a));
            return Equals(a, b);
        }

        internal static int? Compare(object l, object r)
        {
            if (l == null || r == null || l is DBNull || r is DBNull) return null;
            object a = Normalize(l, r), b = Normalize(r, l);
            if (a is string && b is string) return string.CompareOrdinal((string)a, (string)b);
            if (a.GetType() == b.GetType() && a is IComparable) return ((IComparable)a).CompareTo(b);
            return null;
        }

        internal static bool Like(object l, object r)
        {
            if (l == null || r == null) return false;
            string pattern = "^" + System.Text.RegularExpressions.Regex.Escape(r.ToString()).Replace("%", ".*").Replace("_", ".") + "$";
            return System.Text.RegularExpressions.Regex.IsMatch(l.ToString(), pattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
        }
    }

    /// <summary>Recursive-descent parser of the criteria language.</summary>
    internal class CriteriaParser
    {
        readonly string text;
        readonly object[] parameters;
        int pos, paramIndex;

        internal CriteriaParser(string text, object[] parameters)
        {
            this.text = text;
            this.parameters = parameters ?? new object[0];
        }

        internal CriteriaOperator ParseAll()
        {
            CriteriaOperator result = ParseOr();
            SkipWs();
            if (pos < text.Length)
                throw Error("neočekávaný text");
            return result;
        }

        Exception Error(string message)
        {
            // Parse errors surface here as FormatException, whereas the DevExpress parser reports
            // them with its own CriteriaParserException type.
            return new FormatException("Chyba v podmínce '" + text + "' na pozici " + pos + ": " + message);
        }

        void SkipWs() { while (pos < text.Length && char.IsWhiteSpace(text[pos])) pos++; }

        bool TryKeyword(string word)
        {
            SkipWs();
            if (string.Compare(text, pos, word, 0, word.Length, StringComparison.OrdinalIgnoreCase) != 0) return false;
            int end = pos + word.Length;
            if (end < text.Length && (char.IsLetterOrDigit(text[end]) || text[end] == '_')) return false;
            pos = end;
            return true;
        }

        bool TrySymbol(string symbol)
        {
            SkipWs();
            if (string.CompareOrdinal(text, pos, symbol, 0, symbol.Length) != 0) return false;
            pos += symbol.Length;
            return true;
        }

        CriteriaOperator ParseOr()
        {
            CriteriaOperator left = ParseAnd();
            while (TryKeyword("OR") || TrySymbol("||"))
                left = new GroupOperator(GroupOperatorType.Or, left, ParseAnd());
            return left;
        }

        CriteriaOperator ParseAnd()
        {
            CriteriaOperator left = ParseNot();
            while (TryKeyword("AND") || TrySymbol("&&"))
                left = new GroupOperator(GroupOperatorType.And, left, ParseNot());
            return left;
        }

        CriteriaOperator ParseNot()
        {
            SkipWs();
            if (pos < text.Length && text[pos] == '!' && (pos + 1 >= text.Length || text[pos + 1] != '='))
            {
                pos++;
                return new UnaryOperator(UnaryOperatorType.Not, ParseNot());
            }
            if (TryKeyword("NOT"))
                return new UnaryOperator(UnaryOperatorType.Not, ParseNot());
            return ParseComparison();
        }

        CriteriaOperator ParseComparison()
        {
            CriteriaOperator left = ParsePrimary();
            if (TryKeyword("IS"))
            {
                bool not = TryKeyword("NOT");
                if (!TryKeyword("NULL")) throw Error("očekáváno NULL");
                CriteriaOperator isNull = new UnaryOperator(UnaryOperatorType.IsNull, left);
                return not ? new UnaryOperator(UnaryOperatorType.Not, isNull) : isNull;
            }
            int save = pos;
            bool notIn = TryKeyword("NOT");
            if (TryKeyword("IN"))
            {
                if (!TrySymbol("(")) throw Error("očekáváno (");
                var items = new List<CriteriaOperator>();
                if (!TrySymbol(")"))
                {
                    do items.Add(ParsePrimary()); while (TrySymbol(","));
                    if (!TrySymbol(")")) throw Error("očekáváno )");
                }
                CriteriaOperator inOp = new InOperator(left, items.ToArray());
                return notIn ? new UnaryOperator(UnaryOperatorType.Not, inOp) : inOp;
            }
            pos = save;
            BinaryOperatorType type;
            if (TrySymbol("==") || TrySymbol("=")) type = BinaryOperatorType.Equal;
            else if (TrySymbol("!=") || TrySymbol("<>")) type = BinaryOperatorType.NotEqual;
            else if (TrySymbol("<=")) type = BinaryOperatorType.LessOrEqual;
            else if (TrySymbol(">=")) type = BinaryOperatorType.GreaterOrEqual;
            else if (TrySymbol("<")) type = BinaryOperatorType.Less;
            else if (TrySymbol(">")) type = BinaryOperatorType.Greater;
            else if (TryKeyword("LIKE")) type = BinaryOperatorType.Like;
            else return left;
            return new BinaryOperator(left, ParsePrimary(), type);
        }

        /// <summary>
        /// Only literals, ? parameters, bracketed or bare names and parenthesized groups count as
        /// primaries in this stub. Function calls such as IsNull(...) or Contains(...) and
        /// arithmetic operators therefore end in a FormatException, although the DevExpress
        /// criteria language accepts them.
        /// </summary>
        CriteriaOperator ParsePrimary()
        {
            SkipWs();
            if (pos >= text.Length) throw Error("neočekávaný konec");
            char c = text[pos];
            if (c == '(')
            {
                pos++;
                CriteriaOperator inner = ParseOr();
                if (!TrySymbol(")")) throw Error("očekáváno )");
                return inner;
            }
            if (c == '?')
            {
                pos++;
                if (paramIndex >= parameters.Length) throw Error("chybí hodnota parametru");
                return new OperandValue(parameters[paramIndex++]);
            }
            if (c == '\'')
            {
                var sb = new StringBuilder();
                pos++;
                while (true)
                {
                    if (pos >= text.Length) throw Error("neukončený řetězec");
                    if (text[pos] == '\'')
                    {
                        if (pos + 1 < text.Length && text[pos + 1] == '\'') { sb.Append('\''); pos += 2; continue; }
                        pos++;
                        break;
                    }
                    sb.Append(text[pos++]);
                }
                return new OperandValue(sb.ToString());
            }
            if (c == '#')
            {
                int end = text.IndexOf('#', pos + 1);
                if (end < 0) throw Error("neukončené datum");
                DateTime d = DateTime.Parse(text.Substring(pos + 1, end - pos - 1), CultureInfo.InvariantCulture);
                pos = end + 1;
                return new OperandValue(d);
            }
            if (c == '{')
            {
                int end = text.IndexOf('}', pos + 1);
                if (end < 0) throw Error("neukončený identifikátor");
                Guid g = new Guid(text.Substring(pos + 1, end - pos - 1));
                pos = end + 1;
                return new OperandValue(g);
            }
            if (c == '[')
            {
                int end = text.IndexOf(']', pos + 1);
                if (end < 0) throw Error("neukončený název vlastnosti");
                string name = text.Substring(pos + 1, end - pos - 1);
                pos = end + 1;
                return new OperandProperty(name);
            }
            if (char.IsDigit(c) || (c == '-' && pos + 1 < text.Length && char.IsDigit(text[pos + 1])))
            {
                int start = pos++;
                while (pos < text.Length && (char.IsDigit(text[pos]) || text[pos] == '.')) pos++;
                string num = text.Substring(start, pos - start);
                if (pos < text.Length && (text[pos] == 'm' || text[pos] == 'M')) pos++;
                // In this stub, any number with a decimal point becomes a decimal and an m suffix
                // is simply skipped. The DevExpress parser reads 1.5 as a double and only 1.5m as
                // a decimal.
                if (num.Contains("."))
                    return new OperandValue(decimal.Parse(num, CultureInfo.InvariantCulture));
                long l = long.Parse(num, CultureInfo.InvariantCulture);
                return new OperandValue(l >= int.MinValue && l <= int.MaxValue ? (object)(int)l : l);
            }
            if (char.IsLetter(c) || c == '_')
            {
                int start = pos;
                while (pos < text.Length && (char.IsLetterOrDigit(text[pos]) || text[pos] == '_' || text[pos] == '.')) pos++;
                string word = text.Substring(start, pos - start);
                if (string.Equals(word, "True", StringComparison.OrdinalIgnoreCase)) return new OperandValue(true);
                if (string.Equals(word, "False", StringComparison.OrdinalIgnoreCase)) return new OperandValue(false);
                if (string.Equals(word, "null", StringComparison.OrdinalIgnoreCase)) return new OperandValue(null);
                return new OperandProperty(word);
            }
            throw Error("neočekávaný znak '" + c + "'");
        }
    }
}
