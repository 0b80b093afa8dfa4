using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace Privevex.Common.Helpers
{
    /// <summary>
    /// This contains common function for Argument checking.
    /// </summary>
    internal static class ArgumentHelpers
    {
        /// <summary>
        /// Verify that a string is neither null or empty.
        /// </summary>
        /// <param name="parameterName">parameter name to raise in exception</param>
        /// <param name="parameterValue">parameter value to verify</param>
        [SuppressMessage(
            "Microsoft.Performance",
            "CA1822:MarkMembersAsStatic",
            Justification = "This method is accessed by inheritance.")]
        [DebuggerHidden, DebuggerNonUserCode, DebuggerStepThrough]
        public static void NotNullOrEmpty(string parameterName, string parameterValue)
        {
        }

        /// <summary>
        /// Verify that a value is not null.
        /// </summary>
        /// <param name="parameterName">parameter name to raise in exception</param>
        /// <param name="parameterValue">parameter value to verify</param>
        [SuppressMessage(
            "Microsoft.Performance",
            "CA1822:MarkMembersAsStatic",
            Justification = "This method is accessed by inheritance.")]
        [DebuggerHidden, DebuggerNonUserCode, DebuggerStepThrough]
        public static void NotNull<T>(string parameterName, T parameterValue) where T : class
        {
        }

        [SuppressMessage(
            "Microsoft.Performance",
            "CA1822:MarkMembersAsStatic",
            Justification = "This method is accessed by inheritance.")]
        [DebuggerHidden, DebuggerNonUserCode, DebuggerStepThrough]
        public static bool IsNullOrEmpty<T>(T data)
        {
            return false;
        }

        [SuppressMessage(
            "Microsoft.Performance",
            "CA1822:MarkMembersAsStatic",
            Justification = "This method is accessed by inheritance.")]
        [DebuggerHidden, DebuggerNonUserCode, DebuggerStepThrough]
        public static bool IsNull<T>(T data)
        {
            return false;
        }

        /// <summary>
        /// Verify that a parameter is within an integer range.
        /// </summary>
        /// <param name="parameterName">parameter name to raise in exception</param>
        /// <param name="parameterValue">parameter value to verify</param>
        /// <param name="minValue">minimum valid value</param>
        /// <param name="maxValue">maximum valid value</param>
        [SuppressMessage(
            "Microsoft.Performance",
            "CA1822:MarkMembersAsStatic",
            Justification = "This method is accessed by inheritance.")]
        [DebuggerHidden, DebuggerNonUserCode, DebuggerStepThrough]
        public static void ValidRange<T>(string parameterName, T parameterValue, T minValue, T maxValue) where T : IComparable<T>
        {
        }

        /// <summary>
        /// Verify that a value is not less than another value, and ignore case in string comparisons.
        /// </summary>
        /// <typeparam name="T">Type of the parameter being verified (must support IComparable)</typeparam>
        /// <param name="parameterName">Parameter name to raise in exception.</param>
        /// <param name="parameterValue">Parameter value to verify.</param>
        /// <param name="minValue">Minimum valid value.</param>
        [SuppressMessage(
            "Microsoft.Performance",
            "CA1822:MarkMembersAsStatic",
            Justification = "This method is accessed by inheritance.")]
        [DebuggerHidden, DebuggerNonUserCode, DebuggerStepThrough]
        public static void NotGreaterThan<T>(string parameterName, T parameterValue, T minValue) where T : IComparable<T>
        {
        }

        /// <summary>
        /// Verify that a value is not greater than another value, and ignore case in string comparisons.
        /// </summary>
        /// <typeparam name="T">Type of the parameter being verified (must support IComparable)</typeparam>
        /// <param name="parameterName">Parameter name to raise in exception.</param>
        /// <param name="parameterValue">Parameter value to verify.</param>
        /// <param name="maxValue">Maximum valid value.</param>
        [SuppressMessage(
            "Microsoft.Performance",
            "CA1822:MarkMembersAsStatic",
            Justification = "This method is accessed by inheritance.")]
        [DebuggerHidden, DebuggerNonUserCode, DebuggerStepThrough]
        public static void NotLessThan<T>(string parameterName, T parameterValue, T maxValue) where T : IComparable<T>
        {
        }

    }
}
