using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace EasyLinkGlobals
{
    /// <summary>
    /// Reads attribute values declared on the properties of T
    /// </summary>
    public static class PropertyHelper<T>
    {
        /// <summary>
        /// e.g. PropertyHelper&lt;MyDTO&gt;.GetPropertyAttributeValue(p => p.Name, (ColumnAttribute a) => a.Name)
        /// </summary>
        public static TValue GetPropertyAttributeValue<TOut, TAttribute, TValue>(Expression<Func<T, TOut>> propertyExpression, Func<TAttribute, TValue> valueSelector)
            where TAttribute : Attribute
        {
            if (propertyExpression == null) throw new ArgumentNullException(nameof(propertyExpression));

            Expression body = propertyExpression.Body;
            while (body is UnaryExpression unary && (unary.NodeType == ExpressionType.Convert || unary.NodeType == ExpressionType.ConvertChecked))
            {
                body = unary.Operand;
            }

            MemberExpression member = body as MemberExpression;
            if (member == null) throw new ArgumentException("The expression must select a property or field of " + typeof(T).Name, nameof(propertyExpression));

            return GetAttributeValue(member.Member, valueSelector);
        }

        /// <summary>
        /// For a property (or any member) found by reflection, e.g. GetPropertyAttributeValue&lt;object, ColumnAttribute, string&gt;(propInfo, a => a.Name).
        /// The member is taken as TOut so that callers holding it as object bind here too.
        /// </summary>
        public static TValue GetPropertyAttributeValue<TOut, TAttribute, TValue>(TOut property, Func<TAttribute, TValue> valueSelector)
            where TAttribute : Attribute
        {
            MemberInfo member = property as MemberInfo;
            if (member == null) throw new ArgumentException("A PropertyInfo of " + typeof(T).Name + " is required", nameof(property));

            return GetAttributeValue(member, valueSelector);
        }

        private static TValue GetAttributeValue<TAttribute, TValue>(MemberInfo member, Func<TAttribute, TValue> valueSelector)
            where TAttribute : Attribute
        {
            if (valueSelector == null) throw new ArgumentNullException(nameof(valueSelector));

            TAttribute attribute = member.GetCustomAttributes(typeof(TAttribute), true).OfType<TAttribute>().FirstOrDefault();
            return attribute == null ? default(TValue) : valueSelector(attribute);
        }
    }
}
