// Stand-in for DevExpress.Persistent.Validation: the rule attributes the business classes declare. The
// rules are read by the UI host, which checks them when an object is saved from a view.
using System;

namespace DevExpress.Persistent.Validation
{
    [Flags]
    public enum DefaultContexts { Save = 1, Delete = 2 }

    public abstract class RuleBaseAttribute : Attribute
    {
        protected RuleBaseAttribute(string id, DefaultContexts targetContexts) { Id = id; TargetContexts = targetContexts; }
        public string Id { get; private set; }
        public DefaultContexts TargetContexts { get; private set; }
        public string CustomMessageTemplate { get; set; }
        /// <summary>The rule is checked only for objects that fit this criteria string.</summary>
        public string TargetCriteria { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = true)]
    public sealed class RuleRangeAttribute : RuleBaseAttribute
    {
        public RuleRangeAttribute(DefaultContexts targetContexts, object minimumValue, object maximumValue) : this(null, targetContexts, minimumValue, maximumValue) { }
        public RuleRangeAttribute(string id, DefaultContexts targetContexts, object minimumValue, object maximumValue) : base(id, targetContexts)
        {
            MinimumValue = minimumValue;
            MaximumValue = maximumValue;
        }
        public object MinimumValue { get; private set; }
        public object MaximumValue { get; private set; }
    }

    /// <summary>The rule holds when the bool property is true; the message may name properties as {Name}.</summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = true)]
    public sealed class RuleFromBoolPropertyAttribute : RuleBaseAttribute
    {
        public RuleFromBoolPropertyAttribute(string id, DefaultContexts targetContexts) : base(id, targetContexts) { }
        public RuleFromBoolPropertyAttribute(string id, DefaultContexts targetContexts, string messageTemplate) : base(id, targetContexts)
        {
            CustomMessageTemplate = messageTemplate;
        }
        public string UsedProperties { get; set; }
    }
}
