/*
 * Read-only wrapper: the constructor asks the base class for a getter only, and Get forwards to
 * GetValue.
 */
namespace Lorrorio.GMF.Flow
{
    public sealed class GetPropertyDelegate<TInstance, TValue> : PropertyDelegate<TInstance, TValue>
    {
        #region Methods
        
        public GetPropertyDelegate(string propertyName)
        {
            CreateGetDelegate(propertyName);
        }
        
        public TValue Get(TInstance instance)
        {
            return GetValue(instance);
        }
        
        #endregion
    }
}
