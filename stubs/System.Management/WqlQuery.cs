// Stand-in for the WMI service's query language, the part that the program uses:
// SELECT * FROM Class [WHERE ...] with =, LIKE (% and _), AND, OR, parentheses, and double- or
// single-quoted literals with backslash escapes. Names and comparisons ignore case, as in WQL.
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace System.Management
{
    internal class WqlQuery
    {
        readonly List<string> tokens;
        int position;
        readonly Func<XElement, bool> condition = instance => true;

        internal readonly string ClassName;

        internal WqlQuery(string text)
        {
            tokens = Regex.Matches(text, @"""(\\.|[^""\\])*""|'(\\.|[^'\\])*'|\w+|\S").Cast<Match>().Select(m => m.Value).ToList();
            Expect("SELECT");
            // Only SELECT * is taken here; WQL also allows a list of property names after SELECT,
            // which this stub refuses as an invalid query.
            Expect("*");
            Expect("FROM");
            ClassName = Next();
            if (Accept("WHERE"))
            {
                condition = Or();
            }
            if (position < tokens.Count)
            {
                throw new ManagementException("Invalid query");
            }
        }

        internal bool Matches(XElement instance)
        {
            return condition(instance);
        }

        string Next()
        {
            if (position >= tokens.Count)
            {
                throw new ManagementException("Invalid query");
            }
            return tokens[position++];
        }

        void Expect(string word)
        {
            if (!WmiStore.Same(Next(), word))
            {
                throw new ManagementException("Invalid query");
            }
        }

        bool Accept(string word)
        {
            if (position < tokens.Count && WmiStore.Same(tokens[position], word))
            {
                position++;
                return true;
            }
            return false;
        }

        Func<XElement, bool> Or()
        {
            Func<XElement, bool> left = And();
            while (Accept("OR"))
            {
                Func<XElement, bool> first = left, second = And();
                left = instance => first(instance) || second(instance);
            }
            return left;
        }

        Func<XElement, bool> And()
        {
            Func<XElement, bool> left = Comparison();
            while (Accept("AND"))
            {
                Func<XElement, bool> first = left, second = Comparison();
                left = instance => first(instance) && second(instance);
            }
            return left;
        }

        Func<XElement, bool> Comparison()
        {
            if (Accept("("))
            {
                Func<XElement, bool> inner = Or();
                Expect(")");
                return inner;
            }
            string property = Next();
            string op = Next();
            string literal = Next();
            if (literal.Length < 2 || (literal[0] != '"' && literal[0] != '\''))
            {
                throw new ManagementException("Invalid query");
            }
            literal = Regex.Replace(literal.Substring(1, literal.Length - 2), @"\\(.)", "$1");
            if (op == "=")
            {
                return instance => WmiStore.Same(WmiStore.Get(instance, property), literal);
            }
            // Any operator other than = and LIKE is refused here, while WQL also has <>, !=, <, >,
            // <=, >= and IS NULL.
            if (!WmiStore.Same(op, "LIKE"))
            {
                throw new ManagementException("Invalid query");
            }
            // Regex.Escape escapes '[', so WQL's [] character ranges in LIKE patterns match
            // literally in this stub.
            Regex pattern = new Regex("^" + Regex.Escape(literal).Replace("%", ".*").Replace("_", ".") + "$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            return instance => WmiStore.Get(instance, property) != null && pattern.IsMatch(WmiStore.Get(instance, property));
        }
    }
}
