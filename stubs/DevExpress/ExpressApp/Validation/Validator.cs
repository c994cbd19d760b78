// Stand-in for the DevExpress XAF framework (not available here): validation of the rule attributes the
// business classes use (RuleFromBoolProperty, RuleRange) in the Save context, each for the objects that fit its
// TargetCriteria. A broken rule stops the save with a ValidationException whose message lists the rules' messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp.Model;

namespace DevExpress.ExpressApp.Validation
{
    public class ValidationException : Exception
    {
        public ValidationException(IList<string> messages)
            : base("Data nelze uložit, protože nesplňují tato pravidla:" + Environment.NewLine + Environment.NewLine
                + string.Join(Environment.NewLine, messages.Select(m => "- " + m)))
        {
            Messages = messages;
        }
        public IList<string> Messages { get; private set; }
    }

    public static class Validator
    {
        /// <summary>
        /// Checks the Save rules of the object space's new and changed objects (and of the view's object);
        /// throws a ValidationException when any rule is broken.
        /// </summary>
        public static void ValidateForSave(IObjectSpace objectSpace, object currentObject)
        {
            List<object> targets = new List<object>();
            foreach (object obj in objectSpace.ModifiedObjects)
                if (!targets.Contains(obj) && !objectSpace.IsDeletedObject(obj)) targets.Add(obj);
            if (currentObject != null && !targets.Contains(currentObject) && !objectSpace.IsDeletedObject(currentObject)) targets.Add(currentObject);
            List<string> messages = new List<string>();
            foreach (object target in targets)
                messages.AddRange(GetBrokenRuleMessages(target, "Save"));
            if (messages.Count > 0) throw new ValidationException(messages);
        }

        /// <summary>The messages of the target's rules for the context that it breaks.</summary>
        public static IList<string> GetBrokenRuleMessages(object target, string context)
        {
            List<string> messages = new List<string>();
            foreach (PropertyInfo property in target.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                // This stub checks only RuleFromBoolProperty and RuleRange attributes on public
                // instance properties and passes over every other rule attribute, such as
                // RuleRequiredField, and rules placed on the class, such as RuleCriteria. XAF's
                // validation module checks those rules as well.
                foreach (CustomAttributeData rule in CustomAttributeData.GetCustomAttributes(property))
                {
                    string ruleName = rule.AttributeType.Name;
                    if (ruleName != "RuleFromBoolPropertyAttribute" && ruleName != "RuleRangeAttribute") continue;
                    if (!FitsContext(rule, context)) continue;
                    string targetCriteria = ModelAttributes.Named(rule, "TargetCriteria") as string;
                    if (!string.IsNullOrEmpty(targetCriteria) && !CriteriaOperator.Fit(CriteriaOperator.Parse(targetCriteria), target)) continue;
                    object value = property.GetValue(target, null);
                    string template = ModelAttributes.Named(rule, "CustomMessageTemplate") as string;
                    if (ruleName == "RuleFromBoolPropertyAttribute")
                    {
                        if (Equals(value, true)) continue;
                        string positionalTemplate = rule.ConstructorArguments.Count > 2 ? ModelAttributes.Arg(rule, 2) as string : null;
                        messages.Add(Format(template ?? positionalTemplate ?? "\"" + property.Name + "\" musí být splněno.", target));
                    }
                    else
                    {
                        List<object> numbers = rule.ConstructorArguments.Where(a => a.ArgumentType == typeof(int) || a.ArgumentType == typeof(double) || a.ArgumentType == typeof(decimal))
                            .Select(a => a.Value).ToList();
                        decimal number = Convert.ToDecimal(value);
                        if (number >= Convert.ToDecimal(numbers[0]) && number <= Convert.ToDecimal(numbers[1])) continue;
                        messages.Add(Format(template ?? string.Format("\"{0}\" musí být v rozsahu {1} - {2}.", property.Name, numbers[0], numbers[1]), target));
                    }
                }
            }
            return messages;
        }

        private static bool FitsContext(CustomAttributeData rule, string context)
        {
            foreach (CustomAttributeTypedArgument arg in rule.ConstructorArguments)
                if (arg.ArgumentType.IsEnum)
                    return string.Equals(Enum.GetName(arg.ArgumentType, arg.Value), context, StringComparison.OrdinalIgnoreCase);
            return true;
        }

        /// <summary>Replaces {Name} placeholders with the target's property values.</summary>
        private static string Format(string template, object target)
        {
            return Regex.Replace(template, @"\{(\w+)\}", m =>
            {
                PropertyInfo property = target.GetType().GetProperty(m.Groups[1].Value);
                return property != null ? Convert.ToString(property.GetValue(target, null)) : m.Value;
            });
        }
    }
}
