/*
 * Component exposing two public GameObject references to the Unity Inspector, with no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

namespace FendeNor.Amy.CoreUI.Scripts.AnimationScripts
{
    public class BucketImageHolderScript : MonoBehaviour
    {
        public GameObject FrontGo;
        public GameObject BackGo;
    }
}
