/*
 * Argument guards that throw ArgumentNullException or ArgumentException naming the offending
 * parameter, so callers can validate inputs in one line. The annotation attributes let analysis
 * tools treat each call as an assertion about the value after it returns.
 */
using System;

using JetBrains.Annotations;

namespace Extensions
{
    public static class Verify
    {
        [AssertionMethod]
        public static void Null<T>([AssertionCondition(AssertionConditionType.IsNull)] T value, [InvokerParameterName]string paramName) where T : class
        {
            if (value != null)
            {
                throw new ArgumentNullException(paramName);
            }
        }

        /// <summary>
        /// The memory accessor extensions use this to reject null accessors and buffers. The class
        /// constraint keeps value types out.
        /// </summary>
        [AssertionMethod]
        public static void NotNull<T>([AssertionCondition(AssertionConditionType.IsNotNull)] T value, [InvokerParameterName]string paramName) where T : class
        {
            if (value == null)
            {
                throw new ArgumentNullException(paramName);
            }
        }

        /// <summary>
        /// Null, empty and whitespace-only strings all raise ArgumentNullException, not
        /// ArgumentException.
        /// </summary>
        [AssertionMethod]
        public static void NotWhitespace([AssertionCondition(AssertionConditionType.IsNotNull)] string value, [InvokerParameterName]string paramName)
        {
            if (String.IsNullOrWhiteSpace(value))
            {
                throw new ArgumentNullException(paramName);
            }
        }

        /// <summary>
        /// True and False throw ArgumentException with the given message and parameter name when
        /// the condition does not hold.
        /// </summary>
        [AssertionMethod]
        public static void True([AssertionCondition(AssertionConditionType.IsTrue)] bool condition, [InvokerParameterName] string paramName, string message)
        {
            if (!condition)
            {
                throw new ArgumentException(message, paramName);
            }
        }

        [AssertionMethod]
        public static void False([AssertionCondition(AssertionConditionType.IsFalse)] bool condition, [InvokerParameterName] string paramName, string message)
        {
            if (condition)
            {
                throw new ArgumentException(message, paramName);
            }
        }
    }
}
