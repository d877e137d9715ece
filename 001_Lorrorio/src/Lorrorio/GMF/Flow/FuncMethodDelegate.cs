using System;

namespace Lorrorio.GMF.Flow
{
    /// <summary>
    /// Calls the named public method of an instance that takes nothing and gives its result; a wrong
    /// name throws when this is made.
    /// </summary>
    public sealed class FuncMethodDelegate<TInstance, TValue>
    {
        #region Fields

        private readonly Func<TInstance, TValue> _method;

        #endregion

        #region Methods

        public FuncMethodDelegate(string methodName)
        {
            _method = (Func<TInstance, TValue>)Delegate.CreateDelegate(typeof(Func<TInstance, TValue>), typeof(TInstance).GetMethod(methodName, Type.EmptyTypes));
        }

        public TValue Call(TInstance instance)
        {
            return _method(instance);
        }

        #endregion
    }
}
