/*
 * Rebuilds the avatar markers on the map. Init first removes any previous user and friend avatars,
 * then walks each map page: it places one user avatar on the page whose level range holds the
 * user's highest reached level, and one avatar per friend on each level the page covers.
 * InitPrefab turns a level into a point on the map. It splits the page progress into a path stop
 * index and a fraction, interpolates between two stops, and lifts the result by the page's row
 * height.
 */
using System;
using FendeNor.Amy.Core.DataHelpers;
using FendeNor.Amy.Core.NetUtils.Backend.ValueObjects.Packages;
using UnityEngine;

namespace FendeNor.Amy.CoreUI.Scripts.MapUi
{
    /// <summary>
    /// Places the player's avatar and friends' avatars on the map rows; Init rebuilds them each
    /// time it runs.
    /// </summary>
    public class AvatarContainerScript : MonoBehaviour
    {
        public GameObject UserAvatarPrefab, FriendAvatarPrefab, MapRowPrefab;

        /// <summary>
        /// Stop positions read from the row prefab and reused for every page; only the row offset
        /// moves them vertically.
        /// </summary>
        private RectTransform[] mapPathStops;

        public GameObject UserAvatar;

        public void Init(MapPageManager mapPageManager, Action navigateToUserAction)
        {
            mapPathStops = MapRowPrefab.GetComponent<MapRowScript>().MapPathStops;
            var userLevel = UserLevelDataHelper.GetMaxReachedCoreLevel();
            var friends = GameFriendsHelper.GetFriends();
            if (UserAvatar != null)
            {
                Destroy(UserAvatar);
                UserAvatar = null;
            }
            foreach (var friendAvatar in GetComponentsInChildren<FriendAvatarScript>(true))
            {
                Destroy(friendAvatar.gameObject);
            }

            for (var i = 0; i < mapPageManager.MapPageDatas.Length; i++)
            {
                var mapPage = mapPageManager.MapPageDatas[i].GetComponent<MapPageData>();
                // The null check places the user avatar on the first page whose range contains the
                // level, even if later ranges also match.
                if (UserAvatar == null && userLevel >= mapPage.StartLevel && userLevel <= mapPage.EndLevel)
                {
                    UserAvatar = Instantiate(UserAvatarPrefab, Vector3.zero, Quaternion.identity);
                    InitPrefab(UserAvatar, mapPage, userLevel, i);
                    UserAvatar.GetComponent<UserAvatarScript>().Init(navigateToUserAction);
                }

                if (friends == null) continue;
                for (var level = mapPage.StartLevel; level <= mapPage.EndLevel; level++)
                {
                    if (!friends.ContainsKey(level)) continue;
                    var friendsAtLevel = friends[level];
                    // Counts friends already placed on this level so that each later one is
                    // shifted further left.
                    var rightCount = 0;
                    foreach (var friend in friendsAtLevel)
                    {
                        var friendAvatar =
                            Instantiate(FriendAvatarPrefab, Vector3.zero, Quaternion.identity);
                        var position = InitPrefab(friendAvatar, mapPage, level, i, false, rightCount);
                        rightCount++;
                        var friendScript = friendAvatar.GetComponent<FriendAvatarScript>();
                        friendScript.Init(friend.FacebookId, friend.CustomImageUrl);
                        // Uses the same 120 threshold as InitPrefab, so avatars pushed right are
                        // also flipped to the right side.
                        if (position.x > 120.0f) friendScript.SetRight();
                    }
                }
            }
        }

        private Vector2 InitPrefab(GameObject avatar, MapPageData mapPage, int level, int index, bool isUser = true,
            int count = 0)
        {
            avatar.transform.SetParent(transform);
            var progress = mapPage.GetUserLevelProgress(level);
            var rowOffset = MapPanelScript.MapRowRectSize.y * index;
            // Example: progress 0.37 gives milestone 3 and mapProgress 0.7, placing the avatar 70%
            // of the way from stop 3 to stop 4. At the last stop, nextMapPoint equals mapPoint, so
            // the avatar sits on the stop itself.
            var milestone = Mathf.FloorToInt(progress * 10.0f);
            var mapProgress = progress * 10.0f - milestone;
            var mapPoint = mapPathStops[milestone];
            var nextMapPoint = mapPathStops[milestone];
            if (milestone + 1 < mapPathStops.Length)
                nextMapPoint = mapPathStops[milestone + 1];
            var position = Vector2.Lerp(mapPoint.anchoredPosition, nextMapPoint.anchoredPosition, mapProgress);
            if (!isUser)
            {
                // count 0 gives 0, count 1 gives -10, and count 2 or more gives -20, so the third
                // and later friends on a level overlap.
                position.x += Math.Max(count * -10.0f, -20.0f);
                if (position.x < 120.0f)
                    position.x -= 15.0f;
                else
                    position.x += 10.0f;

                // Friend avatars move to the front of the child order, which draws them beneath
                // earlier siblings such as the user avatar.
                avatar.transform.SetAsFirstSibling();
            }

            avatar.transform.localScale = Vector3.one;
            avatar.transform.localPosition = new Vector3(position.x, position.y + rowOffset, 0.0f);
            return position;
        }
    }
}
