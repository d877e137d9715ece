/*
 * PropertyAttribute that carries one UIDelegateType given where it is applied; the value is fixed
 * in the constructor and read back through TargetType.
 */
using UnityEngine;

namespace Lorrorio.GMF.Flow
{
    public sealed class UIDelegateTypeAttribute : PropertyAttribute
    {
        #region Fields
        
        private UIDelegateType _targetType;
        
        #endregion
        
        
        #region Public methods
        
        public UIDelegateTypeAttribute(UIDelegateType targetType)
        {
            _targetType = targetType;
        }

        public UIDelegateType TargetType { get { return _targetType; } }
        
        #endregion
    }
}
