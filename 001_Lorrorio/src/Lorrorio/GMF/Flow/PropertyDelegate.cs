/*
 * Base for typed access to one property of TInstance by name. Reflection runs once, when a
 * subclass calls CreateGetDelegate or CreateSetDelegate, and GetValue and SetValue then call the
 * cached delegate. Both fields start null, so the matching Create call must come first.
 */
using System;
using System.Reflection;

namespace Lorrorio.GMF.Flow
{
    /// <summary>
    /// Binds a delegate to the getter or setter of a public instance property once; a wrong name
    /// throws when the delegate is made.
    /// </summary>
    public abstract class PropertyDelegate<TInstance, TValue>
    {
        #region Fields

        private Func<TInstance, TValue> _getter;
        private Action<TInstance, TValue> _setter;

        #endregion

        #region Methods

        protected void CreateGetDelegate(string propertyName)
        {
            // GetGetMethod returns only a public getter; with none it gives null and
            // CreateDelegate throws, as it does when the property's type does not fit TValue.
            _getter = (Func<TInstance, TValue>)Delegate.CreateDelegate(typeof(Func<TInstance, TValue>), GetProperty(propertyName).GetGetMethod());
        }

        protected void CreateSetDelegate(string propertyName)
        {
            _setter = (Action<TInstance, TValue>)Delegate.CreateDelegate(typeof(Action<TInstance, TValue>), GetProperty(propertyName).GetSetMethod());
        }

        protected TValue GetValue(TInstance instance)
        {
            return _getter(instance);
        }

        protected void SetValue(TInstance instance, TValue value)
        {
            _setter(instance, value);
        }

        private static PropertyInfo GetProperty(string propertyName)
        {
            // The instance lookup also finds public properties that TInstance inherits from its
            // base types.
            var property = typeof(TInstance).GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);
            if (property == null)
                throw new ArgumentException(string.Format("{0} has no public property {1}", typeof(TInstance).Name, propertyName), "propertyName");

            return property;
        }

        #endregion
    }
}
