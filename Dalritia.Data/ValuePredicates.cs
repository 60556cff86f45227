/*
 * Builds equality tests on one property of an item, with one class per primitive type, DateTime
 * and string. Each constructor takes a PropertyDescriptor and a filter text, checks the
 * descriptor's declared type, and parses the text once into a typed field. Matches then reads the
 * property through the descriptor and compares it with that field. Nothing changes after
 * construction, so one predicate can be reused across many items. Only the string predicate goes
 * beyond plain equality, adding anchored '*'/'%' wildcards and a free regular-expression mode.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Text.RegularExpressions;

namespace Dalritia.Data
{
    #region Byte Type Predicate

    /// <summary>
    /// Matches items whose byte property equals a parsed constant. The checks and steps in this
    /// class are repeated in each numeric class below.
    /// </summary>
    internal class ByteComparerPredicate 
    {
        byte m_value;
        PropertyDescriptor m_property;

        public ByteComparerPredicate(PropertyDescriptor property, string value)
        {
            // These checks run before the parse, so a null descriptor or one of the wrong type
            // fails with an argument exception even when the text itself would parse.
            if (property == null)
            {
                throw new ArgumentNullException("property");
            }
            if (property.PropertyType != typeof(byte))
            {
                throw new ArgumentException("property");
            }
            // Both null and "" are reported as ArgumentNullException, so an empty filter cannot
            // stand for "any value" with the numeric and other non-string predicates.
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentNullException("value");
            }

            m_property = property;
            // Parse uses the current culture and rejects out-of-range text: "255" is stored, "256"
            // throws OverflowException and "x" throws FormatException, and in both failing cases
            // no predicate is built.
            m_value = byte.Parse(value);
        }

        public bool Matches(object item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            // The runtime type must equal ComponentType exactly, so an instance of a class derived
            // from the component type is rejected with ArgumentException instead of being read.
            if (m_property.ComponentType != item.GetType())
            {
                throw new ArgumentException("item");
            }

            // The unbox cannot mismatch, because the constructor already proved the property is
            // declared as byte.
            byte itemValue = (byte)m_property.GetValue(item);

            // A zero from CompareTo is plain equality: a filter of "7" matches an item whose
            // property holds 7 and nothing else.
            return (m_value.CompareTo(itemValue) == 0);
        }
    }
    #endregion

    #region Int16 Type Predicate

    /// <summary>
    /// Same validation and matching as the byte predicate, for short properties.
    /// </summary>
    internal class Int16ComparerPredicate
    {
        short m_value;
        PropertyDescriptor m_property;

        public Int16ComparerPredicate(PropertyDescriptor property, string value)
        {
            if (property == null)
            {
                throw new ArgumentNullException("property");
            }
            if (property.PropertyType != typeof(Int16))
            {
                throw new ArgumentException("property");
            }
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentNullException("value");
            }

            m_property = property;
            // A leading sign is allowed, so "-5" gives -5, while "40000" is beyond the 16-bit
            // range and throws OverflowException.
            m_value = Int16.Parse(value);
        }
        public bool Matches(object item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            if (m_property.ComponentType != item.GetType())
            {
                throw new ArgumentException("item");
            }

            short itemValue = (short)m_property.GetValue(item);

            return (m_value.CompareTo(itemValue) == 0);
        }

    }

    #endregion

    #region UInt16 Type Predicate

    /// <summary>
    /// Same shape as the byte predicate, for unsigned 16-bit properties.
    /// </summary>
    internal class UInt16ComparerPredicate
    {
        UInt16 m_value;
        PropertyDescriptor m_property;

        public UInt16ComparerPredicate(PropertyDescriptor property, string value)
        {
            if (property == null)
            {
                throw new ArgumentNullException("property");
            }
            if (property.PropertyType != typeof(UInt16))
            {
                throw new ArgumentException("property");
            }
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentNullException("value");
            }

            m_property = property;
            // Negative text cannot fit: "-1" throws OverflowException, and "65535" is the largest
            // value accepted.
            m_value = UInt16.Parse(value);
        }
        public bool Matches(object item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            if (m_property.ComponentType != item.GetType())
            {
                throw new ArgumentException("item");
            }

            UInt16 itemValue = (UInt16)m_property.GetValue(item);

            return (m_value.CompareTo(itemValue) == 0);
        }

    }

    #endregion

    #region Int32 Type Predicate

    /// <summary>
    /// Same shape as the byte predicate, for int properties.
    /// </summary>
    internal class Int32ComparerPredicate
    {
        Int32 m_value;
        PropertyDescriptor m_property;

        public Int32ComparerPredicate(PropertyDescriptor property, string value)
        {
            if (property == null)
            {
                throw new ArgumentNullException("property");
            }
            if (property.PropertyType != typeof(Int32))
            {
                throw new ArgumentException("property");
            }
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentNullException("value");
            }

            m_property = property;
            // The default integer style allows surrounding spaces and a sign, so " -12 " parses to
            // -12, while "2147483648" overflows.
            m_value = Int32.Parse(value);
        }
        public bool Matches(object item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            if (m_property.ComponentType != item.GetType())
            {
                throw new ArgumentException("item");
            }

            Int32 itemValue = (Int32)m_property.GetValue(item);

            return (m_value.CompareTo(itemValue) == 0);
        }
    }

    #endregion

    #region UInt32 Type Predicate

    /// <summary>
    /// Same shape as the byte predicate, for unsigned 32-bit properties.
    /// </summary>
    internal class UInt32ComparerPredicate
    {
        UInt32 m_value;
        PropertyDescriptor m_property;

        public UInt32ComparerPredicate(PropertyDescriptor property, string value)
        {
            if (property == null)
            {
                throw new ArgumentNullException("property");
            }
            if (property.PropertyType != typeof(UInt32))
            {
                throw new ArgumentException("property");
            }
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentNullException("value");
            }

            m_property = property;
            // "4294967295" is the top accepted value; "-5" or anything larger throws
            // OverflowException.
            m_value = UInt32.Parse(value);
        }
        public bool Matches(object item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            if (m_property.ComponentType != item.GetType())
            {
                throw new ArgumentException("item");
            }

            UInt32 itemValue = (UInt32)m_property.GetValue(item);

            return (m_value.CompareTo(itemValue) == 0);
        }

    }

    #endregion

    #region Int64 Type Predicate

    /// <summary>
    /// Same shape as the byte predicate, for long properties.
    /// </summary>
    internal class Int64ComparerPredicate
    {
        Int64 m_value;
        PropertyDescriptor m_property;

        public Int64ComparerPredicate(PropertyDescriptor property, string value)
        {
            if (property == null)
            {
                throw new ArgumentNullException("property");
            }
            if (property.PropertyType != typeof(Int64))
            {
                throw new ArgumentException("property");
            }
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentNullException("value");
            }

            m_property = property;
            // Text beyond the 64-bit signed range, such as "9223372036854775808", throws
            // OverflowException.
            m_value = Int64.Parse(value);
        }
        public bool Matches(object item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            if (m_property.ComponentType != item.GetType())
            {
                throw new ArgumentException("item");
            }

            Int64 itemValue = (Int64)m_property.GetValue(item);

            return (m_value.CompareTo(itemValue) == 0);
        }

    }

    #endregion

    #region UInt64 Type Predicate

    /// <summary>
    /// Same shape as the byte predicate, for unsigned 64-bit properties.
    /// </summary>
    internal class UInt64ComparerPredicate
    {
        UInt64 m_value;
        PropertyDescriptor m_property;

        public UInt64ComparerPredicate(PropertyDescriptor property, string value)
        {
            if (property == null)
            {
                throw new ArgumentNullException("property");
            }
            if (property.PropertyType != typeof(UInt64))
            {
                throw new ArgumentException("property");
            }
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentNullException("value");
            }

            m_property = property;
            // Negative text throws OverflowException even for "-0"-like inputs other than zero, so
            // only non-negative numbers reach the field.
            m_value = UInt64.Parse(value);
        }
        public bool Matches(object item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            if (m_property.ComponentType != item.GetType())
            {
                throw new ArgumentException("item");
            }

            UInt64 itemValue = (UInt64)m_property.GetValue(item);

            return (m_value.CompareTo(itemValue) == 0);
        }

    }

    #endregion

    #region Char Type Predicate

    /// <summary>
    /// Matches items whose char property equals one parsed character.
    /// </summary>
    internal class CharComparerPredicate
    {
        char m_value;
        PropertyDescriptor m_property;

        public CharComparerPredicate(PropertyDescriptor property, string value)
        {
            if (property == null)
            {
                throw new ArgumentNullException("property");
            }
            if (property.PropertyType != typeof(char))
            {
                throw new ArgumentException("property");
            }
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentNullException("value");
            }

            m_property = property;
            // char.Parse needs exactly one character: "a" gives 'a' and "ab" throws
            // FormatException.
            m_value = char.Parse(value);
        }

        public bool Matches(object item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            if (m_property.ComponentType != item.GetType())
            {
                throw new ArgumentException("item");
            }

            char itemValue = (char)m_property.GetValue(item);

            // Comparison is by UTF-16 code unit, so 'a' does not match 'A'.
            return (m_value.CompareTo(itemValue) == 0);
        }

    }

    #endregion
     
    #region Single Type Predicate

    /// <summary>
    /// Same shape as the byte predicate, for float properties.
    /// </summary>
    internal class SingleComparerPredicate
    {
        float m_value;
        PropertyDescriptor m_property;
        public SingleComparerPredicate(PropertyDescriptor property, string value)
        {
            if (property == null)
            {
                throw new ArgumentNullException("property");
            }
            if (property.PropertyType != typeof(float))
            {
                throw new ArgumentException("property");
            }
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentNullException("value");
            }

            m_property = property;
            // The decimal separator comes from the current culture, so "1.5" and "1,5" can parse
            // differently or fail depending on where the code runs.
            m_value = float.Parse(value);
        }
        public bool Matches(object item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            if (m_property.ComponentType != item.GetType())
            {
                throw new ArgumentException("item");
            }

            float itemValue = (float)m_property.GetValue(item);

            // Equality is exact with no tolerance; CompareTo also treats NaN as equal to NaN, so a
            // parsed NaN matches NaN values where == would not.
            return (m_value.CompareTo(itemValue) == 0);
        }
    }
    #endregion

    #region Double Type Predicate

    /// <summary>
    /// Same shape as the byte predicate, for double properties.
    /// </summary>
    internal class DoubleComparerPredicate
    {
        double m_value;
        PropertyDescriptor m_property;
        public DoubleComparerPredicate(PropertyDescriptor property, string value)
        {
            if (property == null)
            {
                throw new ArgumentNullException("property");
            }
            if (property.PropertyType != typeof(double))
            {
                throw new ArgumentException("property");
            }
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentNullException("value");
            }

            m_property = property;
            m_value = double.Parse(value);
        }
        public bool Matches(object item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            if (m_property.ComponentType != item.GetType())
            {
                throw new ArgumentException("item");
            }

            double itemValue = (double)m_property.GetValue(item);

            // No rounding tolerance: an item holding 0.1 + 0.2 does not match a filter of "0.3",
            // since the two doubles differ in the last bit.
            return (m_value.CompareTo(itemValue) == 0);
        }
    }
    #endregion

    #region Boolean Type Predicate

    /// <summary>
    /// Same shape as the byte predicate, for bool properties.
    /// </summary>
    internal class BooleanComparerPredicate
    {
        bool m_value;
        PropertyDescriptor m_property;

        public BooleanComparerPredicate(PropertyDescriptor property, string value)
        {
            if (property == null)
            {
                throw new ArgumentNullException("property");
            }
            if (property.PropertyType != typeof(bool))
            {
                throw new ArgumentException("property");
            }
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentNullException("value");
            }

            m_property = property;
            // bool.Parse accepts "true" or "false" in any letter case with surrounding spaces; "1"
            // or "yes" throws FormatException.
            m_value = bool.Parse(value);
        }

        public bool Matches(object item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            if (m_property.ComponentType != item.GetType())
            {
                throw new ArgumentException("item");
            }

            bool itemValue = (bool)m_property.GetValue(item);

            return (m_value.CompareTo(itemValue) == 0);
        }

    }
    #endregion

    #region Decimal Type Predicate

    /// <summary>
    /// Same shape as the byte predicate, for decimal properties.
    /// </summary>
    internal class DecimalComparerPredicate
    {
        decimal m_value;
        PropertyDescriptor m_property;

        public DecimalComparerPredicate(PropertyDescriptor property, string value)
        {
            if (property == null)
            {
                throw new ArgumentNullException("property");
            }
            if (property.PropertyType != typeof(decimal))
            {
                throw new ArgumentException("property");
            }
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentNullException("value");
            }

            m_property = property;
            m_value = decimal.Parse(value);
        }
        public bool Matches(object item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            if (m_property.ComponentType != item.GetType())
            {
                throw new ArgumentException("item");
            }

            decimal itemValue = (decimal)m_property.GetValue(item);

            // Decimal CompareTo ignores scale, so a filter of "1.0" matches an item holding 1.00m.
            return (m_value.CompareTo(itemValue) == 0);
        }
    }
    #endregion

    #region DateTime Type Predicate

    /// <summary>
    /// Same shape as the byte predicate, for DateTime properties.
    /// </summary>
    internal class DateTimeComparerPredicate
    {
        DateTime m_value;
        PropertyDescriptor m_property;

        public DateTimeComparerPredicate(PropertyDescriptor property, string value)
        {
            if (property == null)
            {
                throw new ArgumentNullException("property");
            }
            if (property.PropertyType != typeof(DateTime))
            {
                throw new ArgumentException("property");
            }
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentNullException("value");
            }

            m_property = property;
            // Parsing follows the current culture's date formats; text with no time part yields
            // midnight, so it matches only items whose time is exactly midnight.
            m_value = DateTime.Parse(value);
        }

        public bool Matches(object item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            if (m_property.ComponentType != item.GetType())
            {
                throw new ArgumentException("item");
            }

            DateTime itemValue = (DateTime)m_property.GetValue(item);

            // DateTime comparison looks only at ticks and ignores Kind, so a local and a UTC value
            // with the same ticks are treated as equal.
            return (m_value.CompareTo(itemValue) == 0);
        }

    }

    #endregion

    #region String Type Predicate

    /// <summary>
    /// Matches a string property by exact text, by '*'/'%' wildcards or by a regular expression,
    /// chosen once in the constructor.
    /// </summary>
    internal class StringComparerPredicate
    {
        string m_value;
        PropertyDescriptor m_property;
        Regex m_regEx;

        /// <summary>
        /// Unlike the other predicates, a null or empty value is accepted here and means "match
        /// only items whose value is null or empty".
        /// </summary>
        public StringComparerPredicate(PropertyDescriptor property, string value, bool isRegex)
        {
            if (property == null)
            {
                throw new ArgumentNullException("property");
            }
            m_property = property;
            m_value = value;
            // The regex path returns early, so '*' and '%' keep their regex meaning here and are
            // not rewritten. An invalid pattern throws from the Regex constructor; null filter text
            // gives an empty pattern, and Matches then takes only null or empty values.
            if (isRegex)
            {
                // treat entire comparison as a regular expression
                m_regEx = new Regex(m_value ?? string.Empty, RegexOptions.IgnoreCase);
                return;
            }
            // Wildcard mode starts only when the text contains '%' or '*'; otherwise m_regEx stays
            // null and Matches falls back to exact comparison.
            if (!string.IsNullOrEmpty(this.m_value) && this.m_value.IndexOfAny(new char[] { '%', '*' }) > -1)
            {
                // only asterisks and percent signs are treated as wildcards.
                StringBuilder sb = new StringBuilder();
                // Both ends are anchored, so the pattern has to match the whole value: "ab*c"
                // matches "abxc" but not "abcde".
                sb.Append("^");
                foreach (char c in m_value)
                {
                    switch (c)
                    {
                        case '*':
                            sb.Append(".*");
                            break;
                        // '%' is a synonym for '*', so "a%c" and "a*c" build the same pattern
                        // "^a.*c$", and a lone "*" matches any non-empty value.
                        case '%':
                            sb.Append(".*");
                            break;
                        default:
                            // Other characters are escaped, so '.', '?', '(' and similar match
                            // only themselves. For example, "a.b*" becomes "^a\.b.*$" and does
                            // not match "axbz".
                            sb.Append(Regex.Escape(c.ToString()));
                            break;
                    }
                }
                sb.Append("$");
                // IgnoreCase makes wildcard matching case-insensitive, unlike the exact path:
                // "ab*" matches "ABC" while "abc" alone would not.
                m_regEx = new Regex(sb.ToString(), RegexOptions.IgnoreCase);
            }
        }


        /// <summary>
        /// Order of tests: the empty-filter case first, then an empty item (never a match), then
        /// either exact comparison or the regex built in the constructor.
        /// </summary>
        public bool Matches(object item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            if (m_property.ComponentType != item.GetType())
            {
                throw new ArgumentException("item");
            }

            string itemValue = (string)m_property.GetValue(item);

            bool matches = false;
            // An empty or null filter matches only null or empty item values, in every mode,
            // including regex mode.
            if (string.IsNullOrEmpty(m_value))
            {
                matches = string.IsNullOrEmpty(itemValue);
            }
            else if (!string.IsNullOrEmpty(itemValue))
            {
                // With a non-empty filter, a null or empty item never reaches this point, so even
                // a regex such as ".*" cannot match "". The exact path uses culture-sensitive,
                // case-sensitive comparison, so "abc" does not match "ABC".
                if (m_regEx == null)
                    matches = m_value.CompareTo(itemValue) == 0;
                else
                {
                    // In regex mode the pattern is searched for anywhere in the value unless it
                    // anchors itself: "ab" matches "xaby". Wildcard patterns are always anchored
                    // at both ends.
                    Match m = m_regEx.Match(itemValue);
                    matches = m.Success;
                }
            }
            return matches;
        }

    }

    #endregion

}
