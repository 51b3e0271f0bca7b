using System;
using System.Collections.Generic;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi
{
    /// <summary>
    ///   Base class of all expressions; also parses expression strings into expression trees.
    /// </summary>
    public abstract class ExpressionBase : IExpression
    {
        // ============================================================
        #region Private fields

        IExpression _parent;

        /// <summary>
        /// A null context is resolved through the parent chain, so only the root usually sets it.
        /// </summary>
        IWorkflowContext _context;  // if is is null, the context is taken from the parent

        #endregion


        // ============================================================
        #region Initialization

        /// <summary>
        ///   default c'tor
        /// </summary>
        public ExpressionBase()
        {
        }

        /// <summary>
        ///   default c'tor
        /// </summary>
        /// <param name="parent"> parent expression </param>
        public ExpressionBase(IExpression parent)
        {
            Parent = parent;
        }

        #endregion


        // ============================================================
        #region Interface implementation IExpression

        /// <summary>
        ///   parent syntax tree node
        /// </summary>
        public IExpression Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        /// <summary>
        ///   context object
        /// </summary>
        public IWorkflowContext Context
        {
            get
            {
                // Walks up the tree; returns null only for a detached node without its own
                // context.
                if (_context != null)
                    return _context;

                if (Parent != null)
                    return Parent.Context;

                // for unit tests:
                return null;
            }
            set
            {
                _context = value;
            }
        }

        /// <summary>
        ///   gets the value of the expression, which can be of each type
        /// </summary>
        public virtual Object Value
        {
            get { throw new NotImplementedException(GetType().Name + "get_Value"); }
        }

        /// <summary>
        ///   gets the expression value as bool
        /// </summary>
        public bool ValueAsBool
        {
            get { return ValueHelpers.GetValueAsBool(Value); }
        }

        /// <summary>
        ///   gets the expression value as integer
        /// </summary>
        public int ValueAsInt
        {
            get { return ValueHelpers.GetValueAsInt(Value); }
        }

        /// <summary>
        ///   gets the expression value as float
        /// </summary>
        public double ValueAsDouble
        {
            get { return ValueHelpers.GetValueAsDouble(Value); }
        }

        /// <summary>
        ///   gets the expression value as string
        /// </summary>
        public String ValueAsString
        {
            get { return ValueHelpers.GetValueAsString(Value); }
        }

        /// <summary>
        ///   Gets the value as a project reference value, which can be a string, double or a bool value.
        ///   If the expression is a number and the project reference is a boolean, than all values and only the values
        ///   1.0 and 0.0 are converted to the correspondent bool values
        /// </summary>
        /// <param name="referenceValue"> the value from the referenced symbol. This function needs the reference value to
        ///   convert the value of the expression to the type of the reference. </param>
        public object GetValueAsRef(object referenceValue)
        {
            return ValueHelpers.GetValueAsRef(Value, referenceValue);
        }
        #endregion


        // ============================================================
        #region static methods

        static bool GetNumberOfOperators(String expression)
        {
            // Accepts an expression only if exactly one of these comparison operators appears, and
            // that one only once; e.g. "a == b" passes, "a == b == c" fails.
            String[] operators = new String[] { 
                "==", 
                "!=", 
                "~~"
            };

            int expected = 0;
            for (int ii = 0; ii < operators.Length; ii++)
            {
                if (expression.Contains(operators[ii]))
                {
                    if (expression.IndexOf(operators[ii]) != expression.LastIndexOf(operators[ii]))
                        return false;

                    expected++;
                }
            }
            return (expected == 1);
        }

        /// <summary>
        ///   Try to create an expression that corresponds to the given expression string. Return null on failure.
        /// </summary>
        /// <param name="expressionString"> representation of an expression </param>
        /// <returns> An expression that corresponds to the given expression string </returns>
        public static IExpression TryCreateExpression(String expressionString)
        {
            String strippedString = expressionString;
            // Outer parentheses are stripped, but the result is kept only if no other parentheses
            // remain, so "(a)==(b)" is not turned into "a)==(b".
            while (strippedString.StartsWith("(") && strippedString.EndsWith(")"))
                strippedString = strippedString.Substring(1, strippedString.Length - 2);
            if (((strippedString.IndexOf("(") >= 0) == false) && ((strippedString.IndexOf(")") >= 0) == false))
                expressionString = strippedString;

            // check brace correctness
            int numberOfBraces = 0;

            bool inquotation = false, skipQueryContent = false;
            // Brace replacement and counting run only for single-comparison expressions;
            // everything else keeps its braces and a count of zero.
            if (GetNumberOfOperators(expressionString))
                for (int ii = 0; ii < expressionString.Length; ii++)
                {
                    if (!inquotation && !skipQueryContent)
                    {
                        if (expressionString[ii] == '(')
                        {
                            // Braces are replaced by spaces so the string keeps its length and the
                            // loop index stays valid.
                            expressionString = expressionString.Substring(0, ii) + " " + expressionString.Substring(ii + 1);
                            numberOfBraces++;
                        }
                        else if (expressionString[ii] == ')')
                        {
                            expressionString = expressionString.Substring(0, ii) + " " + expressionString.Substring(ii + 1);
                            numberOfBraces--;
                        }
                    }
                    // Quotes toggle quoting, so braces inside '...' are neither counted nor
                    // removed.
                    if (expressionString[ii].ToString().CompareTo("'") == 0)
                        inquotation = !inquotation;
                    else if (!inquotation && !skipQueryContent && (expressionString[ii].ToString().CompareTo("$") == 0))
                        skipQueryContent = true;
                    else if (skipQueryContent && (expressionString[ii].ToString().CompareTo(")") == 0))
                        skipQueryContent = false;
                }
            if (numberOfBraces != 0)
            {
                new Messages.ParseFailedMessage(expressionString, "Wrong definition of brace syntax.").Submit();
                return null;
            }

            // These whitespace characters separate tokens; the name does not mean logical
            // operators.
            String BOOLEAN_OPERATORS = " \t" + System.Environment.NewLine;
            List<String> parts = new List<String>();
            String mode = "FindStartOfToken";
            String intermediateStack = String.Empty;
            int noOfOpenBraces = 0;
            int jj = 0;
            while (jj < expressionString.Length)
            {
                String curChar = expressionString.Substring(jj, 1);
                switch (mode)
                {
                    case "FindStartOfToken":
                        if (BOOLEAN_OPERATORS.Contains(curChar))
                        {
                            jj++;
                        }
                        else
                        {
                            if (curChar == "(")
                                mode = "FindClosingBrace";
                            else
                                mode = "FindEndOfToken";
                        }
                        break;

                    case "FindClosingBrace":
                        if (curChar == "(")
                            noOfOpenBraces++;
                        else if (curChar == ")")
                            noOfOpenBraces--;

                        if (noOfOpenBraces == 0)
                        {
                            // The first character collected is the opening brace itself, so it is
                            // dropped from the part.
                            parts.Add(intermediateStack.Substring(1));
                            intermediateStack = String.Empty;
                            jj++;
                            mode = "FindStartOfToken";
                        }
                        else
                        {
                            intermediateStack += curChar;
                            jj++;
                        }
                        break;

                    case "FindEndOfToken":
                        if (BOOLEAN_OPERATORS.Contains(curChar))
                        {
                            parts.Add(intermediateStack);
                            intermediateStack = String.Empty;
                            jj++;
                            mode = "FindStartOfToken";
                        }
                        else
                        {
                            intermediateStack += curChar;
                            jj++;
                        }
                        break;

                    default:
                        new Messages.ParseFailedMessage(expressionString, "Internal parser error.").Submit();
                        return null;
                }
            }
            // The last token has no trailing separator, so it is added after the loop.
            if (!String.IsNullOrEmpty(intermediateStack))
                parts.Add(intermediateStack);

            IExpression expression = null;
            try
            {
                if (parts.Count >= 3)
                {
                    // Parts are read as operand, operator, operand, ...; e.g. "a == b and c"
                    // becomes ((a == b) and c), strictly left to right.
                    expression = BinaryOperatorExpression.TryCreate(parts[0], parts[1], parts[2]);
                    // An even part count leaves a trailing operator, so parts[ii + 1] throws and
                    // the catch reports a parse failure.
                    for (int ii = 3; ii < parts.Count; ii += 2)
                        expression = BinaryOperatorExpression.TryCreate(expression, parts[ii], parts[ii + 1]);
                }
                else if (parts.Count == 1)
                {
                    expression = VariableReferenceExpression.TryCreate(parts[0]);
                    // Names starting with $ must be variable references and are never read as
                    // literal values.
                    if (expression == null && !parts[0].StartsWith("$"))
                        expression = PrimitiveValueExpression.TryCreate(parts[0]);

                    if (expression == null)
                        throw new ArgumentException("Invalid or unsupported variable name: " + parts[0]);
                }
            }
            catch (Exception ex)
            {
                // Every parse error is reported as a message and turned into a null result, never
                // an exception to the caller.
                expression = null;
                new Messages.ParseFailedMessage(expressionString, ex.Message).Submit();
            }
            return expression;
        }
        #endregion
    }

}
