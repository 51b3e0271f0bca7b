/*
 * Formats float and double values with the invariant culture. It first tries a short
 * five-significant-digit form and keeps it when parsing that text back gives nearly the same
 * value; otherwise it falls back to more digits. It also holds a process-wide static
 * DisableFacetChecking switch.
 */
using System;
using System.Globalization;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3
{
    internal class DomainClassHelpers
    {
        private static bool _disableFacetChecking;

        public static bool DisableFacetChecking
        {
            get { return _disableFacetChecking; }
            set { _disableFacetChecking = value; }
        }

        public static string Float32ToString(Single item)
        {
            // NaN and the infinities take plain "g" formatting, which gives the invariant symbols
            // without the round-trip check.
            if (Single.IsNaN(item) || Single.IsPositiveInfinity(item) || Single.IsNegativeInfinity(item))
            {
                return String.Format(numberFormatInfo, "{0:g}", item);
            }
            else
            {
                string text = String.Format(numberFormatInfo, "{0:g5}", item);
                Single tmp = Single.Parse(text, numberFormatInfo);
                // The check is on relative error. For 0.1f, the text "0.1" parses back to the same
                // float, the error is 0, and the text is kept. For 0, the expression 0/0 gives
                // NaN, the comparison is false, and the g10 branch is used.
                if (Math.Abs(1 - tmp / item) <= 2 * float32Epsilon)
                {
                    return text;
                }
                return String.Format(numberFormatInfo, "{0:g10}", item);
            }
        }

        public static string Float64ToString(Double item)
        {
            if (Double.IsNaN(item) || Double.IsPositiveInfinity(item) || Double.IsNegativeInfinity(item))
            {
                return String.Format(numberFormatInfo, "{0:g}", item);
            }
            else
            {
                string text = String.Format(numberFormatInfo, "{0:g5}", item);
                Double tmp = Double.Parse(text, numberFormatInfo);
                // The same relative-error test as the float case, with the double tolerance. If it
                // fails, the value is written with 18 significant digits.
                if (Math.Abs(1 - tmp / item) <= 2 * float64Epsilon)
                {
                    return text;
                }
                return String.Format(numberFormatInfo, "{0:g18}", item);
            }
        }

        private static readonly NumberFormatInfo numberFormatInfo = NumberFormatInfo.InvariantInfo;
        private static Double float32Epsilon = 4.7683712978141557e-07;
        private static Double float64Epsilon = 8.881784197001251e-16;
    }
}
