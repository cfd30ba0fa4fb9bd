/*
 * Declares marker attributes with no runtime behavior. Code analysis that knows these names reads
 * them to learn which parameters receive a caller's parameter name, which methods are assertions
 * and what they assert, and where null is allowed or forbidden. Verify applies them to its guard
 * methods.
 */
using System;

namespace JetBrains.Annotations
{
    /// <summary>
    /// Marks a string parameter meant to receive the name of one of the caller's parameters, as
    /// Verify's paramName arguments do.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter, Inherited = true, AllowMultiple = false)]
    public sealed class InvokerParameterNameAttribute : Attribute
    {
        public InvokerParameterNameAttribute()
        {
        }
    }

    [AttributeUsage(AttributeTargets.Method, Inherited = true, AllowMultiple = false)]
    public sealed class AssertionMethodAttribute : Attribute
    {
        public AssertionMethodAttribute()
        {
        }
    }

    [AttributeUsage(AttributeTargets.Parameter, Inherited = true, AllowMultiple = false)]
    public sealed class AssertionConditionAttribute : Attribute
    {
        /// <summary>
        /// Records which condition on the tagged parameter the assertion method guarantees once it
        /// returns. The private setter fixes the value at construction.
        /// </summary>
        public AssertionConditionAttribute(AssertionConditionType conditionType)
        {
            ConditionType = conditionType;
        }

        public AssertionConditionType ConditionType { get; private set; }
    }

    /// <summary>
    /// The conditions an assertion method can guarantee for its tagged parameter.
    /// </summary>
    public enum AssertionConditionType
    {
        IsTrue = 0,
        IsFalse = 1,
        IsNull = 2,
        IsNotNull = 3,
    }

    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field |
                     AttributeTargets.Parameter | AttributeTargets.Delegate, Inherited = true, AllowMultiple = false)]
    public sealed class CanBeNullAttribute : Attribute
    {
        public CanBeNullAttribute()
        {
        }
    }

    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field |
                     AttributeTargets.Parameter | AttributeTargets.Delegate, Inherited = true, AllowMultiple = false)]
    public sealed class NotNullAttribute : Attribute
    {
        public NotNullAttribute()
        {
        }
    }
}
