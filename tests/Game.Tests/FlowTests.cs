using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Lorrorio.GMF.Core;
using Lorrorio.GMF.Flow;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class FlowTests : HostTest
    {
        /// <summary>
        /// Records each BaseUI hook in the order it is called, so a test can compare the whole
        /// sequence in one assert.
        /// </summary>
        public class Screen : BaseUI
        {
            public readonly List<string> Calls = new List<string>();
            protected override void OnWillShow() { Calls.Add("will show"); }
            protected override void OnShown() { Calls.Add("shown"); }
            protected override void OnWillHide() { Calls.Add("will hide"); }
            protected override void OnHidden() { Calls.Add("hidden"); }
        }

        /// <summary>
        /// A custom connector target with a writable property, a read-only property, a getter
        /// method and a setter method; for Level 3, DoubledLevel gives 6, which would show if that
        /// getter ever won.
        /// </summary>
        public class Gauge : UIBehaviour
        {
            public int Level { get; set; }
            public int Max { get { return 10; } }
            public int DoubledLevel() { return Level * 2; }
            public void WriteLevel(int level) { Level = level; }
        }

        public class Row : ListViewItemBase
        {
            public List<string> Calls;
            /// <summary>
            /// Logs whether the event is already marked used when the item's own hook runs, which
            /// shows the order relative to the controller.
            /// </summary>
            protected override void OnPointerClickCustom(PointerEventData eventData) { Calls.Add("item, used " + eventData.used); }
        }

        public class RowController : IListViewController
        {
            public List<string> Calls;
            public void OnItemClicked(ListViewItemBase item, PointerEventData eventData) { Calls.Add("controller " + item.Index); }
            public UnityEngine.Object[] CustomData { get { return null; } }
        }

        /// <summary>
        /// One static and one instance getter over the same Gauge, so the test can check which kind
        /// a get-value delegate accepts: Level 3 gives 30 here and -3 from the instance one.
        /// </summary>
        private static int TenTimesLevel(Gauge gauge) { return gauge.Level * 10; }
        private int NegatedLevel(Gauge gauge) { return -gauge.Level; }

        [Fact]
        public void ScreenGetsItsStateAndHearsShowHideAndRefresh()
        {
            var screen = Add<Screen>();

            screen.UIState.Show();
            screen.UIState.Hide();
            // Refresh after Hide is heard as one more "will show" and, by the expected list, no
            // "shown".
            screen.Refresh();

            // UIState is the UIState component on the screen's own object, not a separate one.
            Assert.Same(screen.GetComponent<UIState>(), screen.UIState);
            Assert.Equal(new[] { "will show", "shown", "will hide", "hidden", "will show" }, screen.Calls);
        }

        [Fact]
        public void LoadingScreenStartsHiddenAndShowsAndHidesThroughUIManager()
        {
            var loading = Add<LoadingScreen>();
            var heard = new List<string>();
            loading.OnShow.AddListener(() => heard.Add("show " + loading.gameObject.activeSelf));
            loading.OnHide.AddListener(() => heard.Add("hide " + loading.gameObject.activeSelf));
            // Right after it is added, the loading screen's state already points at UIManager's
            // reserved LoadingScreen state.
            Assert.Same(UIManager.GetReservedState(UIReservedState.LoadingScreen), loading.State.StateReference);

            // One frame lets Start run; the screen then starts hidden.
            UnityHost.Step();
            Assert.False(loading.gameObject.activeSelf);
            loading.Show();
            loading.Hide();

            // OnShow fires with the object already active and OnHide with it already inactive.
            Assert.Equal(new[] { "show True", "hide False" }, heard);
        }

        [Fact]
        public void ConnectorsReadAndWriteTheDefaultComponents()
        {
            // On a fresh host LoadScene runs each [RuntimeInitializeOnLoadMethod] method once; the
            // test does this before reading or writing the built-in component pairs.
            UnityHost.LoadScene();
            var text = Add<Text>();
            var raw = Add<RawImage>();
            var image = Add<Image>();
            var toggle = Add<Toggle>();
            var slider = Add<Slider>();
            var texture = new Texture2D(4, 2);
            var sprite = new Sprite();

            var written = new List<string>();
            // Each number goes through its own typed SetValue on the same Text, and the text is
            // read after each: 42 gives "42", 2.5f gives "2.5", 0.25d gives "0.25".
            foreach (var value in new object[] { 42, 2.5f, 0.25d })
            {
                if (value is int i) UIConnectors.SetValue(text, i);
                if (value is float f) UIConnectors.SetValue(text, f);
                if (value is double d) UIConnectors.SetValue(text, d);
                written.Add(text.text);
            }
            UIConnectors.SetValue(text, "Play");
            UIConnectors.SetValue(raw, texture);
            UIConnectors.SetValue(image, sprite);
            UIConnectors.SetValue(toggle, true);
            UIConnectors.SetValue(slider, 0.75f);

            Assert.Equal(new[] { "42", "2.5", "0.25" }, written);
            Assert.Equal("Play", UIConnectors.GetValue<string>(text));
            Assert.Same(texture, UIConnectors.GetValue<Texture2D>(raw));
            // A Texture2D set on a RawImage reads back both as Texture2D and as its base Texture.
            Assert.Same(texture, UIConnectors.GetValue<Texture>(raw));
            Assert.Same(sprite, UIConnectors.GetValue<Sprite>(image));
            Assert.True(UIConnectors.GetValue<bool>(toggle));
            Assert.Equal(0.75f, UIConnectors.GetValue<float>(slider));
        }

        [Fact]
        public void ConnectorsAnswerFalseForUnregisteredPairsAndNullBehaviours()
        {
            UnityHost.LoadScene();
            var text = Add<Text>();
            text.text = "kept";
            int number;

            // Text has no bool setter and no int getter, so both Try calls answer false and the
            // text stays "kept"; a null behaviour gives false rather than an exception.
            Assert.False(UIConnectors.TrySetValue(text, true));
            Assert.False(UIConnectors.TryGetValue(text, out number));
            Assert.False(UIConnectors.TrySetValue<string>(null, "x"));
            Assert.False(UIConnectors.CanGetValueOf<string>(null));
            Assert.False(UIConnectors.CanValueBeSetFrom<string>(null));
            Assert.Equal("kept", text.text);
            // Keys differ by value type, which is what keeps the (Text, int) and (Text, bool)
            // pairs apart.
            Assert.NotEqual(new TypePairKey(typeof(Text), typeof(int)), new TypePairKey(typeof(Text), typeof(bool)));
        }

        [Fact]
        public void CustomPairsRegisterOnceUnlessOverriddenAndUnregister()
        {
            var gauge = Add<Gauge>();
            try
            {
                // The property getter is registered first; the later DoubledLevel getter, without
                // an override flag, does not replace it, so reading gives 3 rather than 6.
                UIConnectors.RegisterGetValueFromProperty<Gauge, int>("Level");
                UIConnectors.RegisterSetValueFromMethod<Gauge, int>("WriteLevel");
                UIConnectors.RegisterGetValueFromMethod<Gauge, int>("DoubledLevel");
                // Instance method with override true: it is refused and logged, so the read still
                // gives 3, not -3.
                UIConnectors.RegisterGetValueFromDelegate<Gauge, int>(NegatedLevel, true);
                UIConnectors.SetValue(gauge, 3);
                Assert.Equal(3, UIConnectors.GetValue<int>(gauge));

                // The static getter with override true replaces the property getter: 3 × 10 = 30.
                UIConnectors.RegisterGetValueFromDelegate<Gauge, int>(TenTimesLevel, true);
                Assert.Equal(30, UIConnectors.GetValue<int>(gauge));
                Assert.Contains(Logs, l => l.Contains("Cannot create a get value delegate from an instance method"));
            }
            finally
            {
                // The pairs stay registered until removed, so the finally takes them out even when
                // an assert fails.
                UIConnectors.UnregisterGetValue<Gauge, int>();
                UIConnectors.UnregisterSetValue<Gauge, int>();
            }

            Assert.False(UIConnectors.CanGetValueOf<int>(gauge));
            Assert.False(UIConnectors.CanValueBeSetFrom<int>(gauge));
        }

        [Fact]
        public void PropertyDelegatesWorkAloneAndAWrongNameFailsWhenMade()
        {
            var gauge = Add<Gauge>();
            // One delegate both reads and writes; separate get-only and set-only delegates over
            // the same property see each other's values.
            var level = new GetSetPropertyDelegate<Gauge, int>("Level");

            new SetPropertyDelegate<Gauge, int>("Level").Set(gauge, 4);
            Assert.Equal(4, new GetPropertyDelegate<Gauge, int>("Level").Get(gauge));
            level.Set(gauge, 5);
            Assert.Equal(5, level.Get(gauge));
            // A misspelled name fails when the delegate is built, not on first use; Max has no
            // setter, so a get-set delegate over it fails too.
            Assert.ThrowsAny<Exception>(() => new GetPropertyDelegate<Gauge, int>("Levle"));
            Assert.ThrowsAny<Exception>(() => new GetSetPropertyDelegate<Gauge, int>("Max"));
        }

        [Fact]
        public void LocalizedTextShowsTheTextOfItsKey()
        {
            // A temporary resources folder holds a localization file with two keys;
            // Resources.Folder points at it for this test and is put back in the finally.
            var folder = Directory.CreateTempSubdirectory("resources-").FullName;
            File.WriteAllText(Path.Combine(folder, "localization.valletor.bytes"), "{\"menu.play\":\"Play\",\"Quit\":\"Leave\"}");
            var shipped = Resources.Folder;
            Resources.Folder = folder;
            try
            {
                UnityHost.LoadScene();
                // Four cases: a set key; no key, so the Text's own text "Quit" is looked up; a key
                // not in the file, which stays as it is; and a FlowLocalizedText with no Text,
                // which only logs.
                var keyed = Add<Text>("keyed");
                keyed.gameObject.AddComponent<FlowLocalizedText>().TextKey = "menu.play";
                var own = Add<Text>("own");
                own.text = "Quit";
                own.gameObject.AddComponent<FlowLocalizedText>();
                var missing = Add<Text>("missing");
                missing.gameObject.AddComponent<FlowLocalizedText>().TextKey = "menu.none";
                Add<FlowLocalizedText>("bare");

                // One frame runs Start on the new behaviours, and only then are the texts filled
                // in.
                UnityHost.Step();

                Assert.Equal(new[] { "Play", "Leave", "menu.none" }, new[] { keyed.text, own.text, missing.text });
                Assert.Contains(Logs, l => l.Contains("Cannot init the textable component"));
            }
            finally
            {
                Resources.Folder = shipped;
            }
        }

        [Fact]
        public void DelayedActionFiresAfterItsDelay()
        {
            var action = Add<DelayedAction>();
            int fired = 0;
            action.Action.AddListener(() => fired++);
            action.Delay = 1;

            // With 1/60 s frames, RunFor(0.9f) steps 54 frames to 0.9 s, short of the 1 s delay;
            // RunFor(0.2f) adds 12 more, reaching 1.1 s, and the action fires once.
            action.Invoke();
            UnityHost.RunFor(0.9f);
            Assert.Equal(0, fired);
            UnityHost.RunFor(0.2f);
            Assert.Equal(1, fired);
            // A negative delay fires on the next frame; InvokeImmediately fires at once, with no
            // frame stepped.
            action.InvokeIn(-5);
            UnityHost.Step();
            Assert.Equal(2, fired);
            action.InvokeImmediately();
            Assert.Equal(3, fired);
        }

        [Fact]
        public void CallbackLoopFiresOnUnscaledTimeUpToItsIterations()
        {
            // With time scale 0 the scaled frame time is 0, so the loop can fire only if it counts
            // unscaled time: 2.5 s gives fires at 1 s and 2 s, and 5 s more stops at MaxIterations
            // 3.
            Time.timeScale = 0;
            var loop = Add<CallbackLoop>();
            loop.AutoStart = true;
            loop.Time = 1;
            loop.MaxIterations = 3;
            int fired = 0;
            loop.Callback.AddListener(() => fired++);

            UnityHost.RunFor(2.5f);
            Assert.Equal(2, fired);
            UnityHost.RunFor(5f);
            Assert.Equal(3, fired);
        }

        [Fact]
        public void CallbackLoopRestartsRatherThanStackingAndStops()
        {
            var loop = Add<CallbackLoop>();
            loop.Time = 1;
            // MaxIterations -1 lets the loop run unbounded: 3.5 s at 1 s a turn gives 3 fires.
            loop.MaxIterations = -1;
            int fired = 0;
            loop.Callback.AddListener(() => fired++);

            loop.StartLoop();
            // A second StartLoop restarts the loop instead of adding one; two loops would give 6
            // fires in 3.5 s.
            loop.StartLoop();
            UnityHost.RunFor(3.5f);
            Assert.Equal(3, fired);
            loop.StopLoop();
            UnityHost.RunFor(3f);
            Assert.Equal(3, fired);
        }

        [Fact]
        public void ClickTellsTheControllerFirstThenTheItemAndIsUsed()
        {
            var calls = new List<string>();
            // Row index 2 with a controller: a click reaches the controller first, then the item's
            // hook, which still sees the event unused; the event is marked used after both.
            var row = Add<Row>();
            row.Calls = calls;
            row.Index = 2;
            row.Controller = new RowController { Calls = calls };
            ((RectTransform)row.transform).sizeDelta = new Vector2(200, 80);
            // A click outside the rows, on ListViewUnselect, raises its _OnClick and is marked
            // used as well.
            var unselect = Add<ListViewUnselect>();
            unselect._OnClick.AddListener(() => calls.Add("unselect"));
            var click = new PointerEventData();
            var outside = new PointerEventData();

            row.OnPointerClick(click);
            unselect.OnPointerClick(outside);

            Assert.Equal(new[] { "controller 2", "item, used False", "unselect" }, calls);
            Assert.True(click.used && outside.used);
            // ItemHeight reads the height of the row's sizeDelta, 80 here.
            Assert.Equal(80, row.ItemHeight);
        }

        [Theory]
        [InlineData(TabView.LayoutDirection.VerticalLayout, 0, -500)]
        [InlineData(TabView.LayoutDirection.HorizontalLayout, 300, 0)]
        public void TabContentSizesPagesToTheViewAndStacksThemAlongItsDirection(TabView.LayoutDirection direction, float x, float y)
        {
            // The view is 300 × 500 and the content sits at (40, 40) with two pages; one frame
            // runs the layout pass over the content.
            var view = Add<TabView>("view");
            ((RectTransform)view.transform).sizeDelta = new Vector2(300, 500);
            var content = Add<TabViewContentLayout>("content");
            content.transform.SetParent(view.transform);
            ((RectTransform)content.transform).anchoredPosition = new Vector2(40, 40);
            var pages = Enumerable.Range(0, 2).Select(i => new GameObject("page " + i)).ToList();
            pages.ForEach(p => p.transform.SetParent(content.transform));
            view.Content = (RectTransform)content.transform;
            view.ContentDirection = direction;
            content.TabView = view;

            UnityHost.Step();

            var second = (RectTransform)pages[1].transform;
            // Each page takes the view's size; the second page lies one page along the direction,
            // x 300 when horizontal and y -500 (downwards) when vertical, while the first page and
            // the content sit at zero.
            Assert.Equal(new Vector2(300, 500), second.sizeDelta);
            Assert.Equal(new Vector2(x, y), second.anchoredPosition);
            Assert.Equal(Vector2.zero, ((RectTransform)pages[0].transform).anchoredPosition);
            Assert.Equal(Vector2.zero, view.Content.anchoredPosition);
        }

        [Fact]
        public void SnapshotCarriesPoseAndAlpha()
        {
            var source = Add<CanvasGroup>("source");
            source.alpha = 0.4f;
            source.transform.localPosition = new Vector3(1, 2, 3);
            // Rotation -90 on z reads back as 270, so the expected euler angles use that form.
            source.transform.localEulerAngles = new Vector3(0, 0, -90);
            source.transform.localScale = new Vector3(2, 2, 2);
            var target = Add<CanvasGroup>("target");
            var snapshot = new TransformSnapshot();

            snapshot.SetFrom(source.transform, source);
            snapshot.Sync(target.transform, target);
            Assert.Equal((new Vector3(1, 2, 3), new Vector3(0, 0, 270), new Vector3(2, 2, 2), 0.4f),
                (target.transform.localPosition, target.transform.localEulerAngles, target.transform.localScale, target.alpha));

            // A fresh snapshot synced without a CanvasGroup resets the pose to zero position and
            // rotation and scale one, and leaves the alpha at 0.4.
            new TransformSnapshot().Sync(target.transform);
            Assert.Equal((Vector3.zero, Vector3.zero, Vector3.one, 0.4f),
                (target.transform.localPosition, target.transform.localEulerAngles, target.transform.localScale, target.alpha));
        }
    }
}
