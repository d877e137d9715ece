/*
 * Asset type, created from the Flow/BootSequenceData menu entry, that stores two serialized lists:
 * scene resources and global event dispatchers.
 */
using System;
using UnityEngine;

namespace Lorrorio.GMF.Flow
{
    [Serializable]
    [CreateAssetMenu(order = 1000, menuName = "Flow/BootSequenceData")]
    public sealed class BootSequenceData : ScriptableObject
    {
        #region Fields
        
        [SerializeField]
        private SceneResource[] _scenes;
        
        [SerializeField]
        private DispatcherResource[] _globalEventDispatchers;
        
        #endregion
        
        #region Public properties
        
        /// <summary>
        /// The getter and setter hand over the array itself, so edits to its elements change the
        /// asset's data.
        /// </summary>
        public SceneResource[] SceneResources {
            get { return _scenes; }
            set { _scenes = value; }
        }
        
        public DispatcherResource[] GlobalEventDispatchers {
            get { return _globalEventDispatchers; }
            set { _globalEventDispatchers = value; }
        }
        
        #endregion
    }
}
