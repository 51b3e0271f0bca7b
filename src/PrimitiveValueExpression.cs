/*
 * Holds a constant operand of an expression tree and turns a literal token into one. TryCreate
 * recognizes quoted strings, true and false, integers and decimal numbers. It returns null for any
 * other token, so callers can try other kinds of expression.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;
using System.Xml.XPath;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerWorkflow.V110;


namespace torneTec.SystemDesk.ContainerManager.ContainerApi
{
    public class PrimitiveValueExpression : ExpressionBase, IExpression
    {
        private object _primitiveValue;

        public PrimitiveValueExpression()
        {
        }

        public PrimitiveValueExpression(IExpression parent) : base(parent) { }

        public PrimitiveValueExpression(object primitiveValue)
        {
            this.PrimitiveValue = primitiveValue;
        }

        /// <summary>
        /// Null when the node was built through the parameterless or parent-taking constructor.
        /// </summary>
        public override object Value
        {
            get { return this.PrimitiveValue; }
        }

        public object PrimitiveValue
        {
            get { return this._primitiveValue; }
            set { this._primitiveValue = value; }
        }


        public static PrimitiveValueExpression TryCreate(string token)
        {
            object primitiveValue = null;

            if (string.IsNullOrEmpty(token))
            {
                return null;
            }

            // A token needs more than two characters to count as quoted, so a bare pair of quotes
            // is not read as an empty string and yields null. Both "abc" and 'abc' give abc.
            if (token.Length > 2 && token[0] == '"' && token[token.Length - 1] == '"')
            {
                primitiveValue = token.Substring(1, token.Length - 2);
            }
            else if (token.Length > 2 && token[0] == '\'' && token[token.Length - 1] == '\'')
            {
                primitiveValue = token.Substring(1, token.Length - 2);
            }

            // The comparison ignores case, so True and FALSE are booleans too. These later checks
            // run on the raw token and can override the earlier assignments.
            if (token.ToLower() == "true")
            {
                primitiveValue = true;
            }
            else if (token.ToLower() == "false")
            {
                primitiveValue = false;
            }

            // Tokens starting with a digit, plus or minus and without a dot are parsed as int;
            // non-numeric or out-of-range text such as "1a" leaves the value null.
            if (!token.Contains(".") && "01234567890+-".Contains(token.Substring(0, 1)))
            {
                int intValue;
                if (int.TryParse(token, out intValue))
                {
                    primitiveValue = intValue;
                }
            }

            // Parsing uses the invariant culture, so a dot is always the decimal separator.
            if (token.Contains(".") && "01234567890+-.".Contains(token.Substring(0, 1)))
            {
                // For example, 3.14 gives 3.14 and .5 gives 0.5. Unlike the int branch, text such
                // as 1.2.3 makes double.Parse throw FormatException instead of yielding null.
                primitiveValue = double.Parse(token, CultureInfo.InvariantCulture);
            }

            if (primitiveValue == null)
            {
                return null;
            }
            else
            {
                return new PrimitiveValueExpression(primitiveValue);
            }
        }
    }
}
