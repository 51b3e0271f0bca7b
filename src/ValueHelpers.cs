using System;
using System.Globalization;
using torneTec.SystemDesk.ContainerManager.ContainerApi.ContainerCatalog.V3;
using torneTec.SystemDesk.ContainerManager.ContainerApi.Messages;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi
{
  /// <summary>
  /// Utility class to handle nullable values and type conversion between <see cref="Value"/> and typed value objects
  /// </summary>
  public static class ValueHelpers
  {
    #region Public methods

    /// <summary>
    /// Gets the passed value as boolean
    /// </summary>
    /// <param name="value">The value</param>
    /// <returns>The passed value as boolean </returns>
    /// <exception cref="InvalidCastException">Will be thrown if the value cannot be casted into boolean type</exception>
    public static bool GetValueAsBool(object value)
    {
      // A null value converts to false without any message, unlike the numeric converters.
      if (null == value)
      {
        return false;
      }
      if (value is bool)
      {
        return (bool)value;
      }
      if (value is int)
      {
        return (0 == (int)value) ? false : true;
      }
      else if (value is double)
      {
        return (0.0 == (double)value) ? false : true;
      }
      else if (value is string)
      {
        // Only "true" matches, compared case-insensitively; any other string, including "1", gives
        // false instead of throwing.
        return (((string)value).ToLower() == "true") ? true : false;
      }
      else
      {
        throw new InvalidCastException("Cannot convert value to bool: " + ValueHelpers.GetValueAsString(value));
      }
    }

    /// <summary>
    /// Gets the passed value as int32
    /// </summary>
    /// <param name="value">The value</param>
    /// <returns>The passed value as int</returns>
    public static int GetValueAsInt(object value)
    {
      // Null and unparsable strings do not throw: they submit a format message and return
      // Int32.MaxValue as a marker value.
      if (null == value)
      {
        ExpressionValueFormatMessage message = new ExpressionValueFormatMessage(GetValueAsString(value), "Int32.MaxValue");
        message.Submit();

        return Int32.MaxValue;
      }
      if (value is bool)
      {
        return (true == (bool)value) ? 1 : 0;
      }
      else if (value is Int32)
      {
        return (int)value;
      }
      else if (value is double)
      {
        // The cast truncates toward zero, so 2.9 becomes 2 and -2.9 becomes -2.
        return (int)((double)value);
      }
      else if (value is string)
      {
        double parsedNumber;

        // The parse uses the invariant culture, as Float64ToString formats.
        if (double.TryParse((string)value,
                            NumberStyles.Float | NumberStyles.AllowThousands,
                            numberFormatInfo,
                            out parsedNumber))
        {
          return (int)parsedNumber;
        }

        ExpressionValueFormatMessage message = new ExpressionValueFormatMessage(GetValueAsString(value), "Int32.MaxValue");
        message.Submit();

        return Int32.MaxValue;
      }
      else
      {
        throw new InvalidCastException("Cannot convert value to int: " + ValueHelpers.GetValueAsString(value));
      }
    }

    /// <summary>
    /// Gets the passed value as double
    /// </summary>
    /// <param name="value">The value</param>
    /// <returns>The passed value as double</returns>
    public static double GetValueAsDouble(object value)
    {
      // Null and unparsable strings submit a format message and return NaN instead of throwing.
      if (null == value)
      {
        ExpressionValueFormatMessage message = new ExpressionValueFormatMessage(GetValueAsString(value), "Double.NaN");
        message.Submit();

        return Double.NaN;
      }
      if (value is bool)
      {
        return (bool)value ? 1.0 : 0.0;
      }
      else if (value is int)
      {
        return (double)(int)value;
      }
      else if (value is double)
      {
        return (double)value;
      }
      else if (value is string)
      {
        double parsedNumber;

        if (double.TryParse((string)value,
                            NumberStyles.Float | NumberStyles.AllowThousands,
                            numberFormatInfo,
                            out parsedNumber))
        {
          return parsedNumber;
        }

        ExpressionValueFormatMessage message = new ExpressionValueFormatMessage(GetValueAsString(value), "Double.NaN");
        message.Submit();

        return Double.NaN;
      }
      else
      {
        throw new InvalidCastException("Cannot convert value to double: " + ValueHelpers.GetValueAsString(value));
      }
    }

    /// <summary>
    /// Gets the passed value as string
    /// </summary>
    /// <param name="value">The value</param>
    /// <returns>The passed value as string</returns>
    public static string GetValueAsString(object value)
    {
      if (null == value)
      {
        return "(null)";
      }
      if (value is string)
      {
        return value as string;
      }
      if (value is double)
      {
        return Float64ToString((double)value);
      }
      else
      {
        return value.ToString();
      }
    }

    /// <summary>
    /// Gets the passed value as the same value type as referenceValue.
    /// Throws an exception if the value cannot be casted to the value type of 
    /// referenceValue.
    /// </summary>
    /// <param name="value">The value to be casted</param>
    /// <param name="referenceValue">The reference value (not null!) which type should be used if the passed value will be boxed.</param>
    /// <exception cref="System.ArgumentOutOfRangeException">If the reference value object is null.</exception>
    /// <exception cref="System.InvalidCastException">If the reference value is not of one of the types bool, int, double or string, or the parameter value is not convertable into the type of the == referenceValue == object.</exception>
    /// <returns>The value of parameter <paramref name="value"/>boxed at least with the type of <paramref name="referenceValue"/>.</returns>
    public static object GetValueAsRef(object value, object referenceValue)
    {
      // The result's type follows referenceValue, not value, so an int reference turns "2.5" into
      // 2.
      if (null == referenceValue)
      {
        throw new ArgumentOutOfRangeException("Reference value is null.");
      }
      if (referenceValue is bool)
      {
        return ValueHelpers.GetValueAsBool(value);
      }
      if (referenceValue is int)
      {
        return ValueHelpers.GetValueAsInt(value);
      }
      if (referenceValue is double)
      {
        return ValueHelpers.GetValueAsDouble(value);
      }
      if (referenceValue is string)
      {
        return ValueHelpers.GetValueAsString(value);
      }
      throw new InvalidCastException("Cannot cast expression value to: " + referenceValue.GetType().Name);
    }

    #endregion

    #region Private: Culture and Format Provider

    /// <summary>
    ///  Invariant (that is string output independent from OS locale settings) .NET number format info object.
    /// </summary>
    private static readonly NumberFormatInfo numberFormatInfo = NumberFormatInfo.InvariantInfo;

    /// <summary>
    /// approx. 1e-15
    /// </summary>
    private static double float64Epsilon = 8.881784197001251e-16;


    /// <summary>
    /// Uses the short five-digit form when it reads back to within two epsilons of the input, and
    /// otherwise uses 18 digits. For example, 0.5 gives "0.5", while 1.0/3 gives
    /// 0.333333333333333315.
    /// </summary>
    public static string Float64ToString(double item)
    {
      //Check whether the double item is NaN, PositiveInfinity or NegativeInfinity.
      //Because in this case, these strings are exactly what we want to display. So no more
      //formatting needed.
      //In all other cases a suitable formatting is made.
      if (Double.IsNaN(item) || Double.IsPositiveInfinity(item) || Double.IsNegativeInfinity(item))
      {
        return item.ToString("g", numberFormatInfo);
      }

      //Format the double item to a short string value with five significant digits.
      string formatted = string.Format(numberFormatInfo, "{0:g5}", item);

      //Check whether the formatted string representation matches with the double number as exactly
      //as possible. Then return the formatted string without any chages.
      if ((Math.Abs(1.0 - (double.Parse(formatted, numberFormatInfo) / item))) <= (2 * float64Epsilon))
      {
        return formatted;
      }

      //The check above failed. So convert the double number into the most precise representation.
      formatted = string.Format(numberFormatInfo, "{0:g18}", item);

      return formatted;
    }

    #endregion

  }
}
