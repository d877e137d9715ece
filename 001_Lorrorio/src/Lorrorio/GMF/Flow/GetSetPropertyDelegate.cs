/*
 * Read-write wrapper: the constructor builds both a getter and a setter for the same property
 * name, and Get and Set forward to GetValue and SetValue.
 */
namespace Lorrorio.GMF.Flow
{
    public sealed class GetSetPropertyDelegate<TInstance, TValue> : PropertyDelegate<TInstance, TValue>
    {
        #region Methods
        
        public GetSetPropertyDelegate(string propertyName)
        {
            CreateGetDelegate(propertyName);
            CreateSetDelegate(propertyName);
        }
        
        public TValue Get(TInstance instance)
        {
            return GetValue(instance);
        }
        
        public void Set(TInstance instance, TValue value)
        {
            SetValue(instance, value);
        }
        
        #endregion
    }
}
