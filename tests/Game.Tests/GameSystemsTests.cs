using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.StandIn;
using Xunit;

namespace Game.Tests
{
    public class GameSystemsTests : HostTest
    {
        private static int[] KeptIds()
        {
            // Reads the ids array of the JSON stored under local_notifications_ids; when the key
            // is missing, the default gives an empty array.
            return JsonConvert.DeserializeAnonymousType(PlayerPrefs.GetString("local_notifications_ids", "{\"ids\":[]}"), new { ids = new int[0] }).ids;
        }

        private List<string> Notifications(string what)
        {
            // Keeps the notification log lines that begin with the given word after the prefix,
            // such as "scheduled" or "cancelled".
            return Logs.Where(l => l.StartsWith("Log: [Notifications] " + what)).ToList();
        }

        [Fact]
        public void SingletonKeepsItsFirstInstanceAcrossSceneLoads()
        {
            var first = TimeManager.Instance;
            var duplicate = new GameObject("duplicate").AddComponent<TimeManager>();
            var scenery = new GameObject("scenery");

            // After the load, the hand-made duplicate and the plain root object are gone, while
            // the first instance lives on and is still Instance.
            UnityHost.LoadScene();

            Assert.True(duplicate == null);
            Assert.True(scenery == null);
            Assert.True(first);
            Assert.Same(first, TimeManager.Instance);
        }

        [Fact]
        public void TimeScaleSetsThePhysicsStepAndUnPauseRestoresIt()
        {
            int events = 0;
            Action onTimeScale = () => events++;
            SystemEvents.OnTimeScale += onTimeScale;
            try
            {
                var time = TimeManager.Instance;
                time.SetTimeScale(0.5f);
                // At time scale 0.5 the physics step becomes 0.01, half of the 0.02 default.
                Assert.Equal(0.01f, Time.fixedDeltaTime, 5);

                time.Pause();
                time.Pause();
                Assert.True(time.IsPaused);
                time.UnPause();
                time.UnPause();

                Assert.Equal(0.5f, Time.timeScale);
                Assert.False(time.IsPaused);
                // UnPause gives back 0.5, not 1; the count of 3 fits one event each for
                // SetTimeScale, the first Pause and the first UnPause, the repeated calls adding
                // none.
                Assert.Equal(3, events);
            }
            finally
            {
                SystemEvents.OnTimeScale -= onTimeScale;
            }
        }

        [Fact]
        public void SystemEventsReachTheirSubscribersAndNeedNone()
        {
            var heard = new List<string>();
            var pack = ScriptableObject.CreateInstance<CurrencyIAPData>();
            pack.ProductID = "gems_50";
            pack.ProductType = ProductType.Consumable;
            pack.Reward = new[] { new CurrencyAmount(Currency.Gems, 50) };
            Action<IAPData, bool> onPurchase = (data, success) =>
                heard.Add(string.Format("purchase {0} {1} {2} {3}", data.ProductID, data.ProductType, ((CurrencyIAPData)data).Reward[0].Amount, success));
            Action onTimeScale = () => heard.Add("time scale");
            Action onProfileDataChange = () => heard.Add("profile data");
            Action<string> onLoadProfile = json => heard.Add("load " + json);
            Action<string> onLoadProfileRemote = json => heard.Add("remote " + json);
            Action<string> onSaveProfile = json => heard.Add("save " + json);
            Action onInitComplete = () => heard.Add("init complete");
            // The same triggers run once with every handler subscribed and once after all are
            // removed; the second run adds nothing to the list and throws nothing.
            Action trigger = () =>
            {
                SystemEvents.TriggerOnPurchaseComplete(pack, true);
                SystemEvents.TriggerOnTimeScale();
                SystemEvents.TriggerOnProfileDataChange();
                SystemEvents.TriggerOnLoadProfile("{a}");
                SystemEvents.TriggerOnLoadProfileRemote("{b}");
                SystemEvents.TriggerOnSaveProfile("{c}");
                SystemEvents.TriggerOnInitComplete();
            };

            SystemEvents.OnPurchaseComplete += onPurchase;
            SystemEvents.OnTimeScale += onTimeScale;
            SystemEvents.OnProfileDataChange += onProfileDataChange;
            SystemEvents.OnLoadProfile += onLoadProfile;
            SystemEvents.OnLoadProfileRemote += onLoadProfileRemote;
            SystemEvents.OnSaveProfile += onSaveProfile;
            SystemEvents.OnInitComplete += onInitComplete;
            trigger();
            SystemEvents.OnPurchaseComplete -= onPurchase;
            SystemEvents.OnTimeScale -= onTimeScale;
            SystemEvents.OnProfileDataChange -= onProfileDataChange;
            SystemEvents.OnLoadProfile -= onLoadProfile;
            SystemEvents.OnLoadProfileRemote -= onLoadProfileRemote;
            SystemEvents.OnSaveProfile -= onSaveProfile;
            SystemEvents.OnInitComplete -= onInitComplete;
            trigger();

            Assert.Equal(new[] { "purchase gems_50 Consumable 50 True", "time scale", "profile data", "load {a}", "remote {b}", "save {c}", "init complete" }, heard);
        }

        [Fact]
        public void NotificationsAreScheduledAtOnceOrAtPauseAndAllCancelledOnResume()
        {
            var notifications = LocalNotificationsManager.Instance;
            notifications.Init();

            // The notification with a DateTime is scheduled at once; the one with 600 seconds
            // waits for the next pause.
            notifications.AddNotification("Chest", "Your chest is ready", DateTime.Now.AddHours(1));
            notifications.AddNotification("Energy", "Energy is full", 600);
            Assert.Single(Notifications("scheduled"));

            UnityHost.SendApplicationPause(true);
            Assert.Contains(": Energy - Energy is full", Notifications("scheduled").Last());
            // Both ids, the one scheduled at once and the one scheduled at pause, are kept in
            // PlayerPrefs.
            var ids = KeptIds();
            Assert.Equal(2, ids.Length);

            UnityHost.SendApplicationPause(false);
            // Resuming cancels every kept id in the order stored and empties the kept list.
            Assert.Equal(ids.Select(id => "Log: [Notifications] cancelled " + id), Notifications("cancelled"));
            Assert.Empty(KeptIds());

            // The queue was dropped on resume, so the next pause schedules nothing.
            UnityHost.SendApplicationPause(true);
            Assert.Equal(2, Notifications("scheduled").Count);
        }

        [Fact]
        public void KeptIdsSurviveARestartAndTheNextInitCancelsThem()
        {
            LocalNotificationsManager.Instance.Init();
            LocalNotificationsManager.Instance.AddNotification("Chest", "Your chest is ready", DateTime.Now.AddHours(1));
            // Clear drops only unsaved PlayerPrefs, so the id that is still there after it must
            // have been saved; the new instance's Init then cancels it and empties the list.
            int id = Assert.Single(KeptIds());

            UnityHost.Clear();
            LocalNotificationsManager.Instance.Init();

            Assert.Equal(new[] { "Log: [Notifications] cancelled " + id }, Notifications("cancelled"));
            Assert.Empty(KeptIds());
        }

        [Fact]
        public void SocialSignsInReportsAndFetchesScoresUnderTheIosId()
        {
            var social = SocialManager.Instance;
            social.Init();
            Assert.True(social.IsAvailable);
            Assert.Equal("LocalPlayer", social.UserName);

            social.CompleteAchievement("ios.first_win", "android.first_win");
            social.ShowAchievements();
            social.SubmitScore("ios.best", "android.best", 300, 0);
            social.SubmitScore("ios.best", "android.best", 900, 0);
            List<ScoreData> scores = null;
            // The fetch asks with the iOS id and friends-only weekly scope and gets both submitted
            // scores, highest first, ranked 1 and 2; the Android id given here is not the one
            // used.
            social.FetchTopScoresData("ios.best", "android.elsewhere", true, ScoreData.TimeScope.weekly, s => scores = s, () => { });
            social.ShowLeaderboards();

            Assert.Contains(Logs, l => l.Contains("\tios.first_win 100 True"));
            Assert.Contains("Log: [Game Center] achievements shown", Logs);
            Assert.Contains("Log: [Game Center] 2 scores of ios.best (Week, FriendsOnly)", Logs);
            Assert.Equal(new[] { ("G:local", 1, 900L, "900"), ("G:local", 2, 300L, "300") }, scores.Select(s => (s.Alias, s.Rank, s.Value, s.FormattedValue)));
            Assert.Contains("Log: [Game Center] leaderboards shown", Logs);
        }

        [Fact]
        public void SocialDoesNothingBeforeSignInAndAnEmptyBoardFails()
        {
            var social = SocialManager.Instance;
            var outcomes = new List<string>();

            // Before Init every call does nothing: no callback runs, no line is logged, the
            // service is not available and the user name is empty.
            social.SubmitScore("ios.best", "android.best", 300, 0);
            social.FetchTopScoresData("ios.best", "android.best", false, ScoreData.TimeScope.allTime, s => outcomes.Add("scores"), () => outcomes.Add("fail"));
            social.ShowLeaderboards();
            Assert.False(social.IsAvailable);
            Assert.Equal(string.Empty, social.UserName);
            Assert.Empty(outcomes);
            Assert.Empty(Logs);

            social.Init();
            // After sign-in the board is still empty, since the earlier submit was dropped, and
            // the fetch calls only the fail callback.
            social.FetchTopScoresData("ios.best", "android.best", false, ScoreData.TimeScope.allTime, s => outcomes.Add("scores"), () => outcomes.Add("fail"));

            Assert.Equal(new[] { "fail" }, outcomes);
        }
    }
}
