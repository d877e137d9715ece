using System;

namespace Lorrorio.GMF.Flow
{
    /// <summary>
    /// Calls the named public one-argument method of an instance; a wrong name throws when this is made.
    /// </summary>
    public sealed class ActionMethodDelegate<TInstance, TValue>
    {
        #region Fields

        private readonly Action<TInstance, TValue> _method;

        #endregion

        #region Methods

        public ActionMethodDelegate(string methodName)
        {
            _method = (Action<TInstance, TValue>)Delegate.CreateDelegate(typeof(Action<TInstance, TValue>), typeof(TInstance).GetMethod(methodName, new[] { typeof(TValue) }));
        }

        public void Call(TInstance instance, TValue value)
        {
            _method(instance, value);
        }

        #endregion
    }
}
