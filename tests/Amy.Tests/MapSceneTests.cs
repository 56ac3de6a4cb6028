/*
 * Builds the map scene in code and checks where the player's and friends' avatars end up and how
 * they are ordered. BuildMap lays out a panel, one row of ten path stops and three level pages,
 * and MapManager connects the page manager to the avatar container. The stored MaxMapLevel gives
 * the player's level, and GameFriendsHelper supplies the friends. The constructor clears the host,
 * the store and the friends before each test.
 */
using System.Collections.Generic;
using System.Linq;
using FendeNor.Amy.Core.NetUtils.Backend.ValueObjects;
using FendeNor.Amy.Core.NetUtils.Backend.ValueObjects.Packages;
using FendeNor.Amy.CoreUI.Scripts.MapUi;
using FendeNor.MatchEngine.Libs.DataStore;
using UnityEngine;
using Xunit;

namespace Amy.Tests
{
    public class MapSceneTests
    {
        public MapSceneTests()
        {
            Host.Reset();
            DataService.Instance.RemoveAllData();
            GameFriendsHelper.SetFriends(null);
        }

        static GameObject Page(int start, int end)
        {
            var page = Host.Build<MapPageData>();
            page.StartLevel = start;
            page.EndLevel = end;
            return page.gameObject;
        }

        /// <summary>The map scene: a row panel of 720x1000, three pages, a row with stops at (40i, 50i).</summary>
        static MapManager BuildMap()
        {
            var panel = new GameObject("MapPanel");
            // The panel is inactive while its components are added, so MapPanelScript wakes only
            // after the 720x1000 size has been set.
            panel.SetActive(false);
            panel.AddComponent<RectTransform>().sizeDelta = new Vector2(720, 1000);
            panel.AddComponent<MapPanelScript>();
            panel.SetActive(true);

            var row = Host.Build<MapRowScript>();
            row.MapPathStops = Enumerable.Range(0, 10).Select(i =>
            {
                var stop = new GameObject("stop" + i).AddComponent<RectTransform>();
                stop.anchoredPosition = new Vector2(40 * i, 50 * i);
                return stop;
            }).ToArray();

            var pages = Host.Build<MapPageManager>();
            // Pages cover levels 1–10, 11–30 and 31–40. As the expected positions show, each later
            // page sits one panel height of 1000 higher.
            pages.MapPageDatas = new[] { Page(1, 10), Page(11, 30), Page(31, 40) };
            var avatars = Host.Build<AvatarContainerScript>();
            avatars.UserAvatarPrefab = Host.Build<UserAvatarScript>().gameObject;
            avatars.FriendAvatarPrefab = Host.Build<FriendAvatarScript>().gameObject;
            // The row built here is the prefab for each page's row of stops.
            avatars.MapRowPrefab = row.gameObject;

            var map = Host.Build<MapManager>();
            map.CurrentMapPageManager = pages;
            map.AvatarContainer = avatars;
            return map;
        }

        static GameFriend Friend(string id, int level)
        {
            // The id serves as name, id and image file name, so only the level differs between
            // friends.
            return new GameFriend { Name = id, FacebookId = id, CustomImageUrl = id + ".png", Level = level };
        }

        [Fact]
        public void StartedMapPlacesPlayerAndFriendsAvatars()
        {
            DataService.Instance.SetValue(DataStoreKey.MaxMapLevel, 14);
            var map = BuildMap();
            var container = map.AvatarContainer;

            // No friend data: only the player's avatar, on page 2 (levels 11-30) halfway between
            // stops 1 and 2 (progress 0.15), one row up.
            Host.Step(0.1f);
            var user = container.UserAvatar;
            Assert.Equal(container.transform, user.transform.parent);
            // Worked example: level 14 is 3 levels into page 2's 20 levels, which is 0.15. Over
            // ten stops that gives 1.5, halfway between (40,50) and (80,100), so (60,75), plus
            // 1000 in y for the second page.
            Assert.Equal(60f, user.transform.localPosition.x, 3);
            Assert.Equal(75f + 1000f, user.transform.localPosition.y, 3);
            Assert.Empty(container.GetComponentsInChildren<FriendAvatarScript>());
            user.GetComponent<UserAvatarScript>().AvatarButton.onClick.Invoke();
            // Clicking the player's avatar scrolls MapContent to minus the avatar's y, which is
            // -1075.
            Assert.Equal(-1075f, map.MapContent.localPosition.y, 3);

            GameFriendsHelper.SetFriends(new List<GameFriend>
            {
                Friend("a", 14), Friend("b", 14), Friend("c", 14), Friend("d", 14), Friend("e", 37)
            });
            // Init rebuilds the container so the friend list set just above is used.
            container.Init(map.CurrentMapPageManager, () => { });
            Host.Step(0.1f);

            Assert.Single(container.GetComponentsInChildren<UserAvatarScript>());
            var friends = container.GetComponentsInChildren<FriendAvatarScript>();
            var atLevel14 = new[] { "a", "b", "c", "d" }.Select(id => friends.Single(f => f.FacebookId == id)).ToList();
            // Left of x 120: 15 further left, each next one 10 more, at most 20.
            Assert.Equal(new[] { 45f, 35f, 25f, 25f }, atLevel14.Select(f => f.transform.localPosition.x));
            Assert.All(atLevel14, f => Assert.Equal(1f, f.Arrow.localScale.x));
            // Level 37 on page 3 (progress 0.6, stop 6 at x 240): moved 10 right and turned right.
            var right = friends.Single(f => f.FacebookId == "e");
            Assert.Equal("e.png", right.ImageUrl);
            // Worked example: level 37 is 6 of page 3's 10 levels, which is 0.6, so stop 6 at
            // (240,300). Adding 10 in x and 2000 in y gives (250,2300).
            Assert.Equal(new Vector3(250, 300 + 2000, 0), right.transform.localPosition);
            Assert.Equal(-1f, right.Arrow.localScale.x);
            var userIndex = container.UserAvatar.transform.GetSiblingIndex();
            // Every friend's avatar comes before the player's among the container's children.
            Assert.All(friends, f => Assert.True(f.transform.GetSiblingIndex() < userIndex));

            // Rebuilt again, the friends' avatars are replaced, not stacked.
            container.Init(map.CurrentMapPageManager, () => { });
            Host.Step(0.1f);
            // The five friends still give five avatars after a second Init.
            Assert.Equal(5, container.GetComponentsInChildren<FriendAvatarScript>().Length);
        }
    }
}
