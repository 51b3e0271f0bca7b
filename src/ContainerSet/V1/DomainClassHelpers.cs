namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerSet.V1
{
    using System;
    using System.Globalization;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Helper class for performing domain class related operations.
    /// </summary>
    internal class DomainClassHelpers
    {
        #region Fields

        private static bool _disableFacetChecking;
        private static Regex _identifierRegex;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the flag inhibiting facet checking.
        /// </summary>
        public static bool DisableFacetChecking
        {
            get
            {
                return _disableFacetChecking;
            }
            set
            {
                _disableFacetChecking = value;
            }
        } 

        /// <summary>
        /// Gets or sets the regex pattern used to verify identifiers.
        /// </summary>
        internal static Regex IdentifierRegex 
        {
            get
            {
                if (_identifierRegex == null)
                {
                    // Created lazily on first read and cached; assigning null makes the next read
                    // rebuild this default. The pattern is unanchored, so callers compare the
                    // matched text with the whole input.
                    _identifierRegex = new Regex("[a-zA-Z][a-zA-Z0-9_\\.]{0,127}");
                }

                return _identifierRegex;
            }
            set
            {
                _identifierRegex = value;
            }
        }

        #endregion

        /// <summary>
        /// Check the specified identifier string.
        /// </summary>
        internal static bool CheckIdentifierFacets(string value)
        {
            // When the global switch is set, every value passes, including null.
            if (DisableFacetChecking)
            {
                return true;
            }

            // Match finds the first matching substring, so this accepts only when the match is the
            // entire string. For example "a1-b" matches only "a1" and is rejected, and a leading
            // digit or an empty string fails. Anything longer than 128 characters fails, because
            // the match stops at 128.
            if (IdentifierRegex.Match(value).ToString() != value)
            {
                return false;
            }

            return true;
        }
        
        #region Number formatting

        private static readonly NumberFormatInfo numberFormatInfo = NumberFormatInfo.InvariantInfo;
        
        /// <summary>
        /// Tolerance used for float checks; the round-trip test below allows twice this relative
        /// error.
        /// </summary>
        private static double float32Epsilon = 4.7683712978141557E-07;

        private static double float64Epsilon = 8.8817841970012523E-16;
        
        /// <summary>
        /// Retrieves a string representation of the specified single precision floating point number.
        /// The format <c>{0:g5}</c> (see <see cref="String.Format">string.Format()</see>) is attempted first.
        /// If the converted number differs too much from the original one the precise format <c>{0:g10}</c>
        /// is used instead.
        /// Using this approach small rounding errors are suppressed while preserving the complete value 
        /// when required.
        /// </summary>
        /// <param name="item">The floating point number to be retrieved as a string.</param>
        /// <returns>The string representation of <paramref name="item"/>.</returns>
        public static string Float32ToString(float item)
        {
            // NaN and the infinities skip the round-trip test, because their relative error cannot
            // be compared meaningfully.
            if (float.IsNaN(item) || float.IsPositiveInfinity(item) || float.IsNegativeInfinity(item))
            {
                return string.Format(numberFormatInfo, "{0:g}", item);
            }

            // Tries a short 5-significant-digit form first. For example 0.1f comes out as "0.1",
            // which parses back to the same float and is kept.
            string text = string.Format(numberFormatInfo, "{0:g5}", item);
            float test = float.Parse(text, numberFormatInfo);
            // Relative error between the parsed short form and the input. For 0 the division gives
            // NaN, the comparison is false, and the g10 form is used.
            if (Math.Abs(1 - (test / item)) <= (2 * float32Epsilon))
            {
                return text;
            }

            // Falls back to 10 significant digits when five digits lose too much; 123456.7f needs
            // more than "1.2346E+05".
            return string.Format(numberFormatInfo, "{0:g10}", item);
        }

        /// <summary>
        /// Retrieves a string representation of the specified double precision floating point number.
        /// The format <c>{0:g5}</c> (see <see cref="String.Format">string.Format()</see>) is attempted first.
        /// If the converted number differs too much from the original one the precise format <c>{0:g18}</c>
        /// is used instead.
        /// Using this approach small rounding errors are suppressed while preserving the complete value 
        /// when required.
        /// </summary>
        /// <param name="item">The floating point number to be retrieved as a string.</param>
        /// <returns>The string representation of <paramref name="item"/>.</returns>
        public static string Float64ToString(double item)
        {
            if (double.IsNaN(item) || double.IsPositiveInfinity(item) || double.IsNegativeInfinity(item))
            {
                return string.Format(numberFormatInfo, "{0:g}", item);
            }

            string text = string.Format(numberFormatInfo, "{0:g5}", item);
            double test = double.Parse(text, numberFormatInfo);
            // Same relative check as for floats but with the double tolerance. A zero input again
            // falls through to g18.
            if (Math.Abs(1 - (test / item)) <= (2 * float64Epsilon))
            {
                return text;
            }

            // 18 significant digits keep enough precision for a double to survive the parse back.
            return string.Format(numberFormatInfo, "{0:g18}", item);
        }
        
        #endregion

    }
}
