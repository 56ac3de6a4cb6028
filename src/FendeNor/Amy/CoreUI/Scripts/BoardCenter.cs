/*
 * Unity component that only stores one feedback animation reference.
 */
using UnityEngine;

namespace FendeNor.Amy.CoreUI.Scripts {
    public class BoardCenter : MonoBehaviour {
        public FeedbackAnimation CurrentFeedBackAnimation;
    }
}
