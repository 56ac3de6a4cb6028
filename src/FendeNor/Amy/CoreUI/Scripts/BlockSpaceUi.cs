using FendeNor.Amy.Core;
using UnityEngine;

namespace FendeNor.Amy.CoreUI.Scripts
{
    /// <summary>
    /// One cell of the board UI with its outline: Borders slots 1 to 9 in keypad layout, the big
    /// centre piece (hidden until BorderCalculator shows it) and the object that holds them.
    /// </summary>
    public class BlockSpaceUi : MonoBehaviour
    {
        public BlockSpace BlockSpaceObject;
        public BlockUi CurrentBlockUi;
        public SpriteRenderer[] Borders = new SpriteRenderer[10];
        public SpriteRenderer BigCenterBorder;
        public GameObject BordersGO;

        void Awake()
        {
            BigCenterBorder.gameObject.SetActive(false);
        }
    }
}
