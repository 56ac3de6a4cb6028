using UnityEngine;

namespace FendeNor.Amy.CoreUI.Scripts.MapUi
{
    /// <summary>
    /// A friend's avatar on the map; SetRight turns its arrow to the right.
    /// </summary>
    public class FriendAvatarScript : MonoBehaviour
    {
        public string FacebookId;
        public string ImageUrl;
        public RectTransform Arrow;

        public void Init(string facebookId, string imageUrl)
        {
            FacebookId = facebookId;
            ImageUrl = imageUrl;
        }

        public void SetRight()
        {
            Arrow.localScale = new Vector3(-1, 1, 1);
        }
    }
}
