/*
 * Represents a node in an expression tree that holds an operator and two child expressions, and
 * evaluates that node when its value is read. The static TryCreate methods build a node from left,
 * operator and right tokens, and return null when any part is not recognized. Reading Value calls
 * GetValue, which reads both child values and then dispatches on the operator. Setting Left or
 * Right makes this node the child's Parent. Each operator has its own rules for null operands, and
 * the left operand's runtime type decides which arithmetic or comparison is applied.
 */
using System;
using System.Xml.Serialization;
using System.Xml.XPath;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerWorkflow.V110;
using System.Text.RegularExpressions;
using System.CodeDom;


namespace torneTec.SystemDesk.ContainerManager.ContainerApi
{
    public class BinaryOperatorExpression : ExpressionBase, IExpression
    {
        private IExpression left;
        private IExpression right;
        private BinaryOperatorType op;



        public BinaryOperatorExpression()
        {
        }
        public BinaryOperatorExpression(IExpression parent) : base(parent) { }

        /// <summary>
        /// Right is never stored as null here: a missing right operand becomes a
        /// PrimitiveValueExpression whose value is null, so GetValue can read Right.Value and apply
        /// the operator's null rules. The cast selects the parent-taking constructor and passes no
        /// parent.
        /// </summary>
        public BinaryOperatorExpression(IExpression left, BinaryOperatorType op, IExpression right)
        {
            this.Left = left;
            this.Operator = op;
            if (right != null)
            {
                this.Right = right;
            }
            else
            {
                this.Right = new PrimitiveValueExpression((IExpression)null);
            }
        }

        /// <summary>
        /// Wraps a raw value, which may itself be null, as the right operand. For example, passing
        /// x, Add and 5 adds the integer 5 to x's value.
        /// </summary>
        public BinaryOperatorExpression(IExpression left, BinaryOperatorType op, object right)
        {
            this.Left = left;
            this.Operator = op;
            this.Right = new PrimitiveValueExpression(right);
        }



        /// <summary>
        /// Computed on every read, so a variable operand reflects its context's current value each
        /// time.
        /// </summary>
        public override object Value
        {
            get
            {
                return GetValue();
            }
        }



        public IExpression Left
        {
            get
            {
                return this.left;
            }
            set
            {
                this.left = value;

                // Linking the child back through Parent lets it reach this node; a null child is
                // stored without linking.
                if (value != null)
                {
                    value.Parent = this;
                }
            }
        }

        public IExpression Right
        {
            get
            {
                return this.right;
            }
            set
            {
                this.right = value;

                // Same parent link as Left.
                if (value != null)
                {
                    value.Parent = this;
                }
            }
        }

        public BinaryOperatorType Operator
        {
            get
            {
                return this.op;
            }
            set
            {
                this.op = value;
            }
        }


        /// <summary>
        /// Both operands must be set before this runs, because Left.Value and Right.Value are read
        /// unconditionally. Both are evaluated before the switch, so BooleanAnd and BooleanOr still
        /// evaluate the right side.
        /// </summary>
        private object GetValue()
        {
            object oLeft = this.Left.Value;
            object oRight = this.Right.Value;
            string sValueNotImplError;

            switch (this.Operator)
            {
                case BinaryOperatorType.Add:
                    {
                        // For Add, null acts as an identity: a single null operand yields the
                        // other value unchanged, and two nulls yield null.
                        if (oLeft == null && oRight == null)
                        {
                            return (null);
                        }
                        else if (oLeft == null)
                        {
                            return (oRight);
                        }
                        else if (oRight == null)
                        {
                            return (oLeft);
                        }

                        // The right value passes through ValueHelpers.GetValueAsRef with the left
                        // value as reference. The casts below need the result to have the left
                        // operand's runtime type, or they throw InvalidCastException.
                        oRight = ValueHelpers.GetValueAsRef(oRight, oLeft);

                        // On booleans Add acts as logical or, and on strings it concatenates, so
                        // "ab" + "cd" gives "abcd". 2 + 3 gives 5, and 1.5 + 2.0 gives 3.5.
                        if (oLeft is Boolean)
                            return ((bool)oLeft || (bool)oRight);
                        if (oLeft is Int32)
                            return ((int)oLeft + (int)oRight);
                        if (oLeft is Double)
                            return ((double)oLeft + (double)oRight);
                        if (oLeft is string)
                            return ((oLeft as string) + (oRight as string));

                        // Any other left type, such as long or DateTime, ends here.
                        throw (new System.NotImplementedException(this.Operator.ToString()));
                    }

                case BinaryOperatorType.BooleanAnd:
                    {
                        // Null on either side makes the conjunction false.
                        if (oLeft == null || oRight == null)
                        {
                            return (false);
                        }

                        return ValueHelpers.GetValueAsBool(oLeft) && ValueHelpers.GetValueAsBool(oRight);
                    }

                case BinaryOperatorType.BooleanOr:
                    {
                        // A null operand counts as false, so null or true gives true.
                        if (oLeft == null && oRight == null)
                        {
                            return (false);
                        }
                        else if (oLeft == null)
                        {
                            return (ValueHelpers.GetValueAsBool(oRight));
                        }
                        else if (oRight == null)
                        {
                            return (ValueHelpers.GetValueAsBool(oLeft));
                        }

                        return ValueHelpers.GetValueAsBool(oLeft) || ValueHelpers.GetValueAsBool(oRight);
                    }

                case BinaryOperatorType.Divide:
                    {
                        // Hack: always allow division-by-zero!
                        if ((oLeft is Int32 || oLeft is Double) && (oRight is Int32 || oRight is Double))
                        {
                            oRight = ValueHelpers.GetValueAsRef(oRight, oLeft);

                            // Integer division truncates toward zero, so 7 / 2 gives 3 and -7 / 2
                            // gives -3. A zero divisor does not throw: 0 / 0 gives 0, 5 / 0 gives
                            // Int32.MaxValue, and -5 / 0 gives Int32.MinValue + 1, which is
                            // -2147483647.
                            if (oLeft is Int32)
                            {
                                if ((int)oRight == 0 && (int)oLeft == 0)
                                    return 0;

                                if ((int)oRight == 0 && (int)oLeft > 0)
                                    return Int32.MaxValue;

                                if ((int)oRight == 0 && (int)oLeft < 0)
                                    return Int32.MinValue + 1;

                                return (int)oLeft / (int)oRight;
                            }

                            // Double division follows IEEE rules, so dividing by zero gives
                            // infinity or NaN rather than an exception.
                            if (oLeft is Double)
                                return ((double)oLeft / (double)oRight);
                        }

                        // Operand pairs that are not Int32 or Double on both sides end here. The
                        // message names both values and their types.
                        throw (new System.NotImplementedException("LeftObject: " + oLeft.ToString() + "(" + oLeft.GetType().Name + "); Operator: " + this.Operator.ToString() + "; RightObject: " + oRight.ToString() +
                               "(" + oRight.GetType().Name + "); "));
                    }

                // Ordering comparisons raise NotImplementedException when evaluated, and TryCreate
                // maps no token to them.
                case BinaryOperatorType.GreaterThan:
                case BinaryOperatorType.GreaterThanOrEqual:
                    throw new System.NotImplementedException(this.Operator.ToString());

                case BinaryOperatorType.IdentityEquality:
                    {
                        // Two nulls are equal, and a single null is unequal to anything. Otherwise
                        // values compare by the left operand's type: strings by content and
                        // doubles exactly.
                        if (oLeft == null && oRight == null)
                        {
                            return (true);
                        }
                        else if (oLeft == null || oRight == null)
                        {
                            return (false);
                        }

                        oRight = ValueHelpers.GetValueAsRef(oRight, oLeft);

                        if (oLeft is Boolean)
                            return ((bool)oLeft == (bool)oRight);
                        if (oLeft is Int32)
                            return ((int)oLeft == (int)oRight);
                        if (oLeft is Double)
                            return ((double)oLeft == (double)oRight);
                        if (oLeft is string)
                            return ((oLeft as string) == (oRight as string));

                        throw (new System.NotImplementedException("LeftObject: " + oLeft.ToString() + "(" + oLeft.GetType().Name + "); Operator: " + this.Operator.ToString() + "; RightObject: " + oRight.ToString() +
                               "(" + oRight.GetType().Name + "); "));
                    }

                case BinaryOperatorType.IdentityInequality:
                    {
                        // Mirrors IdentityEquality: two nulls are not unequal, and exactly one
                        // null always is.
                        if (oLeft == null && oRight == null)
                        {
                            return (false);
                        }
                        else if (oLeft == null || oRight == null)
                        {
                            return (true);
                        }

                        oRight = ValueHelpers.GetValueAsRef(oRight, oLeft);

                        if (oLeft is Boolean)
                            return ((bool)oLeft != (bool)oRight);
                        if (oLeft is Int32)
                            return ((int)oLeft != (int)oRight);
                        if (oLeft is Double)
                            return ((double)oLeft != (double)oRight);
                        if (oLeft is string)
                            return ((oLeft as string) != (oRight as string));

                        throw (new System.NotImplementedException("LeftObject: " + oLeft.ToString() + "(" + oLeft.GetType().Name + "); Operator: " + this.Operator.ToString() + "; RightObject: " + oRight.ToString() +
                               "(" + oRight.GetType().Name + "); "));
                    }

                // Same as the greater-than cases.
                case BinaryOperatorType.LessThan:
                case BinaryOperatorType.LessThanOrEqual:
                    throw new System.NotImplementedException(this.Operator.ToString());

                case BinaryOperatorType.Multiply:
                    {
                        // A null operand yields the integer 0, even when the other side is a
                        // double or a bool.
                        if (oLeft == null || oRight == null)
                        {
                            return (0);
                        }

                        oRight = ValueHelpers.GetValueAsRef(oRight, oLeft);

                        // On booleans Multiply acts as logical and; strings fall through to the
                        // exception.
                        if (oLeft is Boolean)
                            return ((bool)oLeft && (bool)oRight);
                        if (oLeft is Int32)
                            return ((int)oLeft * (int)oRight);
                        if (oLeft is Double)
                            return ((double)oLeft * (double)oRight);

                        throw (new System.NotImplementedException("LeftObject: " + oLeft.ToString() + "(" + oLeft.GetType().Name + "); Operator: " + this.Operator.ToString() + "; RightObject: " + oRight.ToString() +
                               "(" + oRight.GetType().Name + "); "));
                    }

                case BinaryOperatorType.RegexMatch:
                    {
                        // Null operands become the empty string. A null pattern therefore matches
                        // only an empty left value, and a null left value matches any pattern that
                        // accepts the empty string.
                        if (oLeft == null)
                        {
                            oLeft = string.Empty;
                        }
                        if (oRight == null)
                        {
                            oRight = string.Empty;
                        }

                        // The pattern must be a string. The left value may be of any type and is
                        // converted by ValueHelpers.GetValueAsString.
                        if (oLeft == null || !(oRight is string))
                        {
                            sValueNotImplError = string.Empty;
                            if (oLeft != null)
                            {
                                sValueNotImplError += "LeftObject: " + oLeft.ToString() + " (" + oLeft.GetType().Name + "); ";
                            }
                            else
                            {
                                sValueNotImplError += "LeftObject: (null); ";
                            }
                            sValueNotImplError += "Operator: " + this.Operator.ToString() + "; ";
                            if (oRight != null)
                            {
                                sValueNotImplError += "RightObject: " + oRight.ToString() + " (" + oRight.GetType().Name + "); ";
                            }
                            else
                            {
                                sValueNotImplError += "RightObject: (null); ";
                            }

                            throw new System.NotImplementedException(sValueNotImplError);
                        }

                        string sLeftValue = ValueHelpers.GetValueAsString(oLeft);
                        string sRightValue = ValueHelpers.GetValueAsString(oRight);
                        // The pattern is compiled on each evaluation, and an invalid pattern makes
                        // the Regex constructor throw ArgumentException.
                        Regex r = new Regex(sRightValue);

                        // Only a whole-value match counts: the first match must equal the entire
                        // left string. With pattern "a+", "aaa" gives true, but "baa" gives false
                        // because its first match is "aa".
                        if (r.IsMatch(sLeftValue) && r.Match(sLeftValue).ToString() == sLeftValue) return true;
                        return false;
                    }

                case BinaryOperatorType.Substract:
                    {
                        // Unlike Add, a null left with a non-null right throws, while a null right
                        // leaves the left value as the result, so 5 - null gives 5.
                        if (oLeft == null && oRight == null)
                        {
                            return (null);
                        }
                        else if (oLeft == null)
                        {
                            throw (new System.NotImplementedException("LeftObject: (null); Operator: " + this.Operator.ToString() + "; RightObject: " + oRight.ToString() +
                               "(" + oRight.GetType().Name + "); "));
                        }
                        else if (oRight == null)
                        {
                            return (oLeft);
                        }

                        oRight = ValueHelpers.GetValueAsRef(oRight, oLeft);

                        // Only Int32 and Double support subtraction; booleans and strings reach
                        // the exception.
                        if (oLeft is Int32)
                            return ((int)oLeft - (int)oRight);
                        if (oLeft is Double)
                            return ((double)oLeft - (double)oRight);

                        throw (new System.NotImplementedException("LeftObject: " + oLeft.ToString() + "(" + oLeft.GetType().Name + "); Operator: " + this.Operator.ToString() + "; RightObject: " + oRight.ToString() +
                               "(" + oRight.GetType().Name + "); "));
                    }

                default:
                    throw new System.NotImplementedException(this.Operator.ToString());
            }
        }

        /// <summary>
        /// Returns null when the left token cannot be parsed. Otherwise the overload below handles
        /// the operator and the right token.
        /// </summary>
        public static BinaryOperatorExpression TryCreate(string leftToken, string operatorToken, string rightToken)
        {
            IExpression leftExpression = TryCreateExpression(leftToken);
            if (leftExpression == null)
            {
                return null;
            }

            return TryCreate(leftExpression, operatorToken, rightToken);
        }


        public static BinaryOperatorExpression TryCreate(IExpression leftExpression, string operatorToken, string rightToken)
        {
            BinaryOperatorType oOperatorType;
            // Operator tokens are lowercased first, so "AND", "And" and "and" all map to
            // BooleanAnd. An unlisted token such as ">" or "<=" makes TryCreate return null.
            switch (operatorToken.ToLower())
            {
                case "+":
                    {
                        oOperatorType = BinaryOperatorType.Add;
                        break;
                    }
                case "-":
                    {
                        oOperatorType = BinaryOperatorType.Substract;
                        break;
                    }
                case "*":
                    {
                        oOperatorType = BinaryOperatorType.Multiply;
                        break;
                    }
                case "/":
                    {
                        oOperatorType = BinaryOperatorType.Divide;
                        break;
                    }
                case "and":
                case "&&":
                    {
                        oOperatorType = BinaryOperatorType.BooleanAnd;
                        break;
                    }
                case "or":
                case "||":
                    {
                        oOperatorType = BinaryOperatorType.BooleanOr;
                        break;
                    }
                case "!=":
                    {
                        oOperatorType = BinaryOperatorType.IdentityInequality;
                        break;
                    }
                case "==":
                    {
                        oOperatorType = BinaryOperatorType.IdentityEquality;
                        break;
                    }
                case "~~":
                    {
                        oOperatorType = BinaryOperatorType.RegexMatch;
                        break;
                    }
                default:
                    {
                        return null;
                    }
            }

            // If the right token cannot be parsed, the whole creation returns null.
            IExpression rightExpression = TryCreateExpression(rightToken);
            if (rightExpression == null)
            {
                return null;
            }

            if (oOperatorType == BinaryOperatorType.RegexMatch)
            {
                // A literal pattern is compiled once here, so an invalid pattern throws
                // ArgumentException when the expression is created. An empty pattern is not
                // checked.
                if (rightExpression is PrimitiveValueExpression)
                {
                    string sRegularExpression = rightExpression.ValueAsString;
                    if (!string.IsNullOrEmpty(sRegularExpression))
                    {
                        Regex oRegEx = new Regex(sRegularExpression);
                    }
                }
            }

            return new BinaryOperatorExpression(leftExpression, oOperatorType, rightExpression);
        }
    }
}
