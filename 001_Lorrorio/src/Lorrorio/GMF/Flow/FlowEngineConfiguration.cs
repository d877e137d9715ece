/*
 * Serializable asset holding settings in three groups: booting, UI states, and screen and canvas
 * scaling. The boot and UI values have getters only, so they change only through the serialized
 * asset. The canvas and dialog camera values also have public setters. The canvas fields use
 * CanvasScaler's own enum types, with defaults set up for a portrait layout.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Lorrorio.GMF.Flow
{
    [System.Serializable]
    public sealed class FlowEngineConfiguration : ScriptableObject
    {
        /// <summary>
        /// Project-relative asset path, with the Assets/ prefix and .asset extension, pointing into
        /// a Resources folder.
        /// </summary>
        public const string kAutoCreateLocation = "Assets/Resources/FlowConfiguration_DoNotDelete.asset";
        #region Fields

        // booting
        [SerializeField]
        private bool _enabled;

        /// <summary>
        /// Read-only flag kept next to the editor override asset below; neither has a setter.
        /// </summary>
        [SerializeField]
        private bool _allowOverrideInEditor;

        /// <summary>
        /// Object references with no default, so both boot assets are null until assigned in the
        /// asset.
        /// </summary>
        [SerializeField]
        private BootSequenceData _bootDataBuild;

        [SerializeField]
        private BootSequenceData _BootDataEditorOverride;

        
        // UI
        [SerializeField]
        private bool _uiEnabled;
        
        /// <summary>
        /// Two separate UIStateReference arrays; their properties return the arrays themselves, not
        /// copies.
        /// </summary>
        [SerializeField]
        private UIStateReference[] _reservedStates;
        
        [SerializeField]
        private UIStateReference[] _stateRefs;

        
        // Screen Manager | seealso: CanvasScaler
        [SerializeField]
        private bool _screenManagerEnabled;
        
        /// <summary>
        /// In Unity, ScreenSpaceCamera draws the canvas in front of an assigned camera.
        /// </summary>
        [SerializeField]
        private RenderMode _canvasRenderMode = RenderMode.ScreenSpaceCamera;
                
        [SerializeField]
        private CanvasScaler.ScaleMode _canvasScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
        
        /// <summary>
        /// CanvasScaler reads this only in ConstantPixelSize mode; 1 keeps one UI pixel per screen
        /// pixel.
        /// </summary>
        [SerializeField]
        private float _scaleFactor = 1.0f;
        
        /// <summary>
        /// Portrait reference of 768 by 1280. With ScaleWithScreenSize and a match value of 1,
        /// scaling follows height only: a 1920-pixel-tall screen gives 1920 / 1280 = 1.5.
        /// </summary>
        [SerializeField]
        private Vector2 _referenceResolution = new Vector2(768, 1280);
        
        /// <summary>
        /// Has no initializer, so it takes the enum's first value, MatchWidthOrHeight, the mode in
        /// which _canvasMatchWidthOrHeight takes effect.
        /// </summary>
        [SerializeField]
        private CanvasScaler.ScreenMatchMode _canvasScreenMatchMode;
        
        /// <summary>
        /// A value of 0 matches width and 1 matches height, and values in between blend the two.
        /// Range limits only inspector edits; the public setter does not clamp.
        /// </summary>
        [SerializeField, Range(0, 1)]
        private float _canvasMatchWidthOrHeight = 1.0f;
        
        /// <summary>
        /// Physical unit, fallback screen DPI and default sprite DPI are the CanvasScaler settings
        /// read in ConstantPhysicalSize mode. The 96 DPI fallback applies when the device reports
        /// no screen DPI.
        /// </summary>
        [SerializeField]
        private CanvasScaler.Unit _physicalUnit = CanvasScaler.Unit.Points;
        
        [SerializeField]
        private float _fallbackScreenDPI = 96.0f;
        
        [SerializeField]
        private float _defaultSpriteDPI = 96.0f;
        
        /// <summary>
        /// A value of 100 equals Unity's default sprite pixels-per-unit. Dynamic pixels per unit
        /// sets the resolution of dynamically generated bitmaps such as UI text.
        /// </summary>
        [SerializeField]
        private float _referencePixelsPerUnit = 100;
        
        [SerializeField]
        private float _dynamicPixelsPerUnit = 1;
        
        /// <summary>
        /// Both dialog camera positions default to the origin and can be changed through their
        /// setters.
        /// </summary>
        [SerializeField]
        private Vector3 _dialogCameraPosition = Vector3.zero;
        
        [SerializeField]
        private Vector3 _queuedDialogCameraPosition = Vector3.zero ;

        #endregion

        #region Public properties

        /// <summary>
        /// The boot and UI getters below have no matching setters.
        /// </summary>
        public bool Enabled
        {
            get { return _enabled; }
        }

        public bool AllowOverrideInEditor
        {
            get { return _allowOverrideInEditor; }
        }
        
        public BootSequenceData BootDataBuild
        {
            get { return _bootDataBuild; }
        }
        
        public BootSequenceData BootDataEditorOverride
        {
            get { return _BootDataEditorOverride; }
        }

        public bool UIManagerEnabled
        {
            get { return _uiEnabled; }
        }
        
        public UIStateReference[] ReservedStates
        {
            get { return _reservedStates; }
        }
        
        public UIStateReference[] StateReferences
        {
            get { return _stateRefs; }
        }
        
        public bool ScreenManagerEnabled
        {
            get { return _screenManagerEnabled; }
        }
        
        public RenderMode CanvasRenderMode
        {
            get { return _canvasRenderMode; }
            set { _canvasRenderMode = value; }
        }
        
        public CanvasScaler.ScaleMode CanvasScaleMode
        {
            get { return _canvasScaleMode; }
            set { _canvasScaleMode = value; }
        }
        
        public float ScaleFactor
        {
            get { return _scaleFactor; }
            set { _scaleFactor = value; }
        }
        
        public Vector2 ReferenceResolution
        {
            get { return _referenceResolution; }
            set { _referenceResolution = value; }
        }
        
        public CanvasScaler.ScreenMatchMode CanvasScreenMatchMode
        {
            get { return _canvasScreenMatchMode; }
            set { _canvasScreenMatchMode = value; }
        }
        
        public float CanvasMatchWidthOrHeight
        {
            get { return _canvasMatchWidthOrHeight; }
            set { _canvasMatchWidthOrHeight = value; }
        }
        
        public CanvasScaler.Unit PhysicalUnit
        {
            get { return _physicalUnit; }
            set { _physicalUnit = value; }
        }
        
        public float FallbackScreenDPI
        {
            get { return _fallbackScreenDPI; }
            set { _fallbackScreenDPI = value; }
        }
        
        public float DefaultSpriteDPI
        {
            get { return _defaultSpriteDPI; }
            set { _defaultSpriteDPI = value; }
        }
        
        public float ReferencePixelsPerUnit
        {
            get { return _referencePixelsPerUnit; }
            set { _referencePixelsPerUnit = value; }
        }
        
        public float DynamicPixelsPerUnit
        {
            get { return _dynamicPixelsPerUnit; }
            set { _dynamicPixelsPerUnit = value; }
        }
        
        public Vector3 DialogCameraPosition
        {
            get { return _dialogCameraPosition; }
            set { _dialogCameraPosition = value; }
        }

        public Vector3 QueuedDialogCameraPosition
        {
            get { return _queuedDialogCameraPosition; }
            set { _queuedDialogCameraPosition = value; }
        }

        #endregion
    }
}
