/*
 * Formats float and double values as invariant-culture text, trying a five-significant-digit form
 * first. It falls back to a longer form when the short one, parsed back, drifts past a relative
 * tolerance from the input.
 */
namespace torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerManagementSettings.V1
{
    using System;
    using System.Xml.Schema;
    using System.Globalization;

    internal class DomainClassHelpers
    {
        #region Attributes ----------
        private static readonly NumberFormatInfo numberFormatInfo = NumberFormatInfo.InvariantInfo;
        private static double float32Epsilon = 4.7683712978141557e-07;
        private static double float64Epsilon = 8.881784197001251e-16;
        private static bool _disableFacetChecking = false;
        #endregion

        public static bool DisableFacetChecking
        {
            get { return _disableFacetChecking; }
            set { _disableFacetChecking = value; }
        }

        #region Methods ----------
        public static string Float32ToString(float item)
        {
            // NaN and infinities skip the ratio test and use the general format directly.
            if (float.IsNaN(item) || float.IsPositiveInfinity(item) || float.IsNegativeInfinity(item))
            {
                return String.Format(numberFormatInfo, "{0:g}", item);
            }

            var roundtrip = String.Format(numberFormatInfo, "{0:g5}", item);
            var roundtripNumber = float.Parse(roundtrip, numberFormatInfo);

            // The relative error is checked. For 1.23456f, "1.2346" reparses with error about
            // 3.2e-5, above the bound, so g10 is used. For zero the ratio is 0/0 = NaN, the
            // comparison is false, and the g10 path runs.
            if (Math.Abs(1 - roundtripNumber / item) <= 2 * float32Epsilon)
            {
                return roundtrip;
            }
            else
            {
                return String.Format(numberFormatInfo, "{0:g10}", item);
            }
        }

        public static string Float64ToString(double item)
        {
            if (double.IsNaN(item) || double.IsPositiveInfinity(item) || double.IsNegativeInfinity(item))
            {
                return String.Format(numberFormatInfo, "{0:g}", item);
            }

            var roundtrip = String.Format(numberFormatInfo, "{0:g5}", item);
            var roundtripNumber = double.Parse(roundtrip, numberFormatInfo);

            // This is the same test as the float version, with a tighter tolerance and a g18
            // fallback.
            if (Math.Abs(1 - roundtripNumber / item) <= 2 * float64Epsilon)
            {
                return roundtrip;
            }
            else
            {
                return String.Format(numberFormatInfo, "{0:g18}", item);
            }
        }
        #endregion
    }
}
