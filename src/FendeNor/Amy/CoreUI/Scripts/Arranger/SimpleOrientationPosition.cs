using UnityEngine;

namespace FendeNor.Amy.CoreUI.Scripts.Arranger {
    /// <summary>
    /// Moves this game object to given coords. Used for orientation change.
    /// </summary>
    public class SimpleOrientationPosition : MonoBehaviour {

        private OrientationManager CurrentOrientationManager;
        public float PortraitX , PortraitY , PortraitZ;
        public float LandscapeX , LandscapeY , LandscapeZ;
        private bool _isPortrait;
        private bool _arranged;

        /// <summary>
        /// Only localPosition is written, so placement is relative to the parent.
        /// </summary>
        void ArrangeLocalPosition() {
            var currentLocalPosition = transform.localPosition;
            currentLocalPosition.x = _isPortrait ? PortraitX : LandscapeX;
            currentLocalPosition.y = _isPortrait ? PortraitY : LandscapeY;
            currentLocalPosition.z = _isPortrait ? PortraitZ : LandscapeZ;
            transform.localPosition = currentLocalPosition;
            _arranged = true;
        }

        /// <summary>
        /// With no main camera here, no position is applied and _isPortrait stays false until
        /// Update finds a camera.
        /// </summary>
        void Awake() {
            if ( Camera.main != null ) {
                _isPortrait = OrientationManager.IsPortrait( Camera.main );
                ArrangeLocalPosition();
            }
        }

        void Update() {
            if ( Camera.main != null ) {
                var isPortrait = OrientationManager.IsPortrait( Camera.main );
                // Only the first camera found and an actual orientation change reposition the
                // object, so a localPosition set elsewhere survives until the next flip.
                if ( !_arranged || _isPortrait != isPortrait ) {
                    _isPortrait = isPortrait;
                    ArrangeLocalPosition();
                }
            }
           
        }
    }
}
