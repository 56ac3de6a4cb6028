using UnityEngine;

namespace FendeNor.Amy.CoreUI.Scripts
{
    /// <summary>
    /// A feedback animation shown at the board centre (BoardCenter).
    /// </summary>
    public class FeedbackAnimation : MonoBehaviour
    {
    }
}
