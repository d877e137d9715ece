/*
 * Write-only wrapper: the constructor asks the base class for a setter only, and Set forwards to
 * SetValue.
 */
namespace Lorrorio.GMF.Flow 
{
    public sealed class SetPropertyDelegate<TInstance, TValue> : PropertyDelegate<TInstance, TValue>
    {
        #region Methods
        
        public SetPropertyDelegate(string propertyName)
        {
            CreateSetDelegate(propertyName);
        }
        
        public void Set(TInstance instance, TValue value)
        {
            SetValue(instance, value);
        }
        
        #endregion
    }
}
