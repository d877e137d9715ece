/*
 * Serializable scene reference that holds an inspector-assigned object next to a hidden stored
 * name, which converts implicitly to string.
 */
using UnityEngine;

namespace Lorrorio.GMF.Flow
{
    [System.Serializable]
    public class SceneField
    {
        [SerializeField]
        private Object _scene;

        [SerializeField, HideInInspector]
        private string _name;

        public string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// Reads Name directly, so a null SceneField throws here.
        /// </summary>
        public static implicit operator string(SceneField sceneField)
        {
            return sceneField.Name;
        }
    }
}
