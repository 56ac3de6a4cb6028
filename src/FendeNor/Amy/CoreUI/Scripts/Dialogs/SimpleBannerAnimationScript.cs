using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace FendeNor.Amy.CoreUI.Scripts.Dialogs
{
    /// <summary>
    /// The banner that flies over the level (goal, win, loss), on the scene object named
    /// HighlightAnimation. Banners holds one object for each SimpleBannerType.
    /// </summary>
    public class SimpleBannerAnimationScript : MonoBehaviour
    {
        public GameObject[] Banners = new GameObject[3];
        public Button SkipButton;
        public float BannerSeconds = 2f;
        private bool _skipped;

        void Awake()
        {
            SkipButton.onClick.AddListener(() => { _skipped = SkipButton.interactable; });
        }

        /// <summary>
        /// Shows the banner for BannerSeconds, or until it is tapped when it can be skipped; then
        /// tells onFinished whether it played to its end, and which banner it was.
        /// </summary>
        public void Warn(SimpleBannerType bannerType, Action<bool, GameObject> onFinished, bool canScip)
        {
            _skipped = false;
            SkipButton.interactable = canScip;
            StartCoroutine(Play(Banners[(int)bannerType], onFinished));
        }

        private IEnumerator Play(GameObject banner, Action<bool, GameObject> onFinished)
        {
            banner.SetActive(true);
            for (var shown = 0f; shown < BannerSeconds && !_skipped; shown += Time.deltaTime)
            {
                yield return null;
            }
            banner.SetActive(false);
            onFinished(!_skipped, banner);
        }
    }
}
