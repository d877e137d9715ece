/*
 * Drives the SDK against a local game server started per test on a free loopback port, pumping the
 * host with UnityHost.RunUntil until a callback fires, an error is logged or a timeout passes.
 * Serve writes the response files into a temp directory, starts the server and records it so
 * Dispose stops it. The constructor redirects the console into _console, and tests assert on the
 * request lines the server prints there. The cases cover start-up, promo loading and image
 * caching, wallet sync, request signing, leaderboard JSON round trips and SDK events.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using DRAVETIA;
using DRAVETIA.API;
using DRAVETIA.API.Authorizer;
using DRAVETIA.Core.Extensions;
using DRAVETIA.Init;
using DRAVETIA.Leaderboard;
using DRAVETIA.Promo;
using DRAVETIA.User;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The SDK against the game-server stand-in on a free loopback port; the server's request lines
    /// are read from the console.
    /// </summary>
    public class SdkTests : HostTest
    {
        /// <summary>
        /// Served as init.json; the start-up test checks its enforcement flag and its updatedPolicy
        /// value read back as UTC.
        /// </summary>
        private const string InitJson = "{\"enforcement\":true,\"hasErrors\":false,\"lastUpdate\":\"2026-12-01T09:00:00Z\",\"updatedPolicy\":\"2026-11-15T00:00:00Z\",\"updatedTerms\":\"2026-10-01T00:00:00Z\"}";

        /// <summary>
        /// Every server started by Serve, kept so Dispose can stop all of them even when a test
        /// fails partway.
        /// </summary>
        private readonly List<GameServer> _servers = new List<GameServer>();
        private readonly StringWriter _console = new StringWriter();
        /// <summary>
        /// Read at construction, before the constructor's SetOut replaces Console.Out.
        /// </summary>
        private readonly TextWriter _previousConsole = Console.Out;

        public SdkTests()
        {
            // TextWriter.Synchronized serializes writes, so lines written from other threads go
            // into the StringWriter one at a time.
            Console.SetOut(TextWriter.Synchronized(_console));
        }

        public override void Dispose()
        {
            // Puts back the console the constructor replaced, then stops the servers, then lets
            // the base class clear the host.
            Console.SetOut(_previousConsole);
            _servers.ForEach(s => s.Dispose());
            base.Dispose();
        }

        /// <summary>
        /// Binding port 0 makes the OS pick a free port, which is read back and released; nothing
        /// holds it afterwards, and some tests use it for a URL with no server behind it.
        /// </summary>
        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Writes each named file into a fresh data directory, then starts a server on the port and
        /// returns its base URL with no trailing slash.
        /// </summary>
        private string Serve(int port, params (string Name, object Content)[] files)
        {
            var data = Directory.CreateTempSubdirectory("game-server-").FullName;
            foreach (var (name, content) in files)
            {
                // byte[] content is written raw; anything else is cast to string, so other types
                // would throw here.
                if (content is byte[] bytes) File.WriteAllBytes(Path.Combine(data, name), bytes);
                else File.WriteAllText(Path.Combine(data, name), (string)content);
            }
            var server = new GameServer(port, data);
            server.Start();
            _servers.Add(server);
            return "http://127.0.0.1:" + port;
        }

        /// <summary>
        /// One promo with id Winter and trigger main_menu; tests look both up in other casing.
        /// </summary>
        private static string PromosJson(string assetUrl)
        {
            return "{\"promos\":[{\"promoId\":\"Winter\",\"assetUrl\":\"" + assetUrl + "\",\"link\":\"https://example.com/w\",\"trigger\":\"main_menu\"}]}";
        }

        // The PNG signature and IHDR header, which is all a texture's size needs.
        private static byte[] Png(int width, int height)
        {
            var png = new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10, 0, 0, 0, 13, (byte)'I', (byte)'H', (byte)'D', (byte)'R' };
            // Width then height follow the IHDR tag, each reversed so the integer comes most
            // significant byte first on a little-endian host; Png(64, 32) gives 16 header bytes
            // then 00 00 00 40 and 00 00 00 20.
            return png.Concat(BitConverter.GetBytes(width).Reverse()).Concat(BitConverter.GetBytes(height).Reverse()).ToArray();
        }

        /// <summary>
        /// Subscribes to the static OnInit, sets the server URL and pumps the host; returns the
        /// entity, or null if an error was logged or the timeout passed first.
        /// </summary>
        private InitEntity? RunStartUp(string serverUrl, float timeoutSeconds = 10f)
        {
            InitEntity? init = null;
            Action<InitEntity> onInit = entity => init = entity;
            SDKEvents.OnInit += onInit;
            try
            {
                CytaTo.Instance.ServerUrl = serverUrl;
                // Ending on the first logged Error line keeps a failed start-up from waiting out
                // the full timeout.
                UnityHost.RunUntil(() => init != null || Logs.Any(l => l.StartsWith("Error")), timeoutSeconds);
                return init;
            }
            finally
            {
                // Unsubscribing in finally keeps this handler from outliving the test on the
                // static event.
                SDKEvents.OnInit -= onInit;
            }
        }

        /// <summary>
        /// Runs UserAPI.Restore as a coroutine on CytaTo.Instance and fails the test if its
        /// callback has not run within RunUntil's default timeout.
        /// </summary>
        private APIResponse<string, string> Restore(string serverUrl, IDictionary<string, object> profile)
        {
            APIResponse<string, string> response = null;
            CytaTo.Instance.ServerUrl = serverUrl;
            CytaTo.Instance.StartCoroutine(UserAPI.Restore(profile, r => response = r));
            Assert.True(UnityHost.RunUntil(() => response != null));
            return response;
        }

        [Fact]
        public void StartUpCallRaisesInitFromTheServersAnswer()
        {
            var init = RunStartUp(Serve(FreePort(), ("init.json", InitJson)));

            Assert.NotNull(init);
            Assert.True(init.Value.Enforcement);
            // ToUniversalTime makes the comparison hold whatever DateTimeKind the parsed value
            // carries.
            Assert.Equal(new DateTime(2026, 11, 15, 0, 0, 0, DateTimeKind.Utc), init.Value.UpdatedPolicy.ToUniversalTime());
            // Fields absent from the JSON keep their defaults, so LastUpdate stays
            // default(DateTime).
            var partial = new InitEntity().FromJson("{\"enforcement\":true}");
            Assert.Equal((true, default(DateTime)), (partial.Enforcement, partial.LastUpdate));
        }

        /// <summary>
        /// No init.json gives a 404, a JSON array gives neither init nor an error, and a port with
        /// no server gives code 1000.
        /// </summary>
        [Theory]
        [InlineData(null, true, "Error: [DRAVETIA] Server return an error code: 404")]
        [InlineData("[1,2]", true, null)]
        [InlineData(null, false, "Error: [DRAVETIA] Server return an error code: 1000")]
        public void FailedStartUpIsLoggedAndRaisesNothing(string initFile, bool serverUp, string expectedError)
        {
            int port = FreePort();
            var url = serverUp ? Serve(port, initFile == null ? new (string, object)[0] : new[] { ("init.json", (object)initFile) }) : "http://127.0.0.1:" + port;

            // With no error expected nothing ends the wait early, so the timeout is cut to one
            // second.
            Assert.Null(RunStartUp(url, expectedError == null ? 1f : 10f));
            var errors = Logs.Where(l => l.StartsWith("Error")).ToList();
            // Assert.Single also requires exactly one error line.
            if (expectedError == null) Assert.Empty(errors);
            else Assert.StartsWith(expectedError, Assert.Single(errors));
        }

        [Fact]
        public void PromotionsComeWithTheirTextureOnceTheImageIsOnDisk()
        {
            int port = FreePort();
            // One server on one port answers both the promo list and the image the list points to.
            var url = Serve(port, ("promos.json", PromosJson("http://127.0.0.1:" + port + "/w.png")), ("w.png", Png(64, 32)));
            CytaTo.Instance.ServerUrl = url;
            // The space in the key is checked percent-encoded in the request line at the end.
            CytaTo.Instance.GameKey = "key 1";

            PromoManager.Instance.Init();

            // The promos folder already exists when Init returns, before the host is pumped.
            Assert.True(Directory.Exists(Path.Combine(Application.persistentDataPath, "promos")));
            // Lookups by trigger and by id both succeed in casing other than the served one.
            Assert.True(UnityHost.RunUntil(() => PromoManager.Instance.GetPromoByTrigger("MAIN_Menu") != null));
            var promo = PromoManager.Instance.GetPromoById("winter");
            Assert.Equal("https://example.com/w", promo.Link);
            Assert.Equal((64, 32), (promo.Texture.width, promo.Texture.height));
            // Both lookups hand back the same texture instance.
            Assert.Same(promo.Texture, PromoManager.Instance.GetPromoByTrigger("main_menu").Texture);
            Assert.Null(PromoManager.Instance.GetPromoById("summer"));
            // The server prints path and query separated by a space.
            Assert.Contains("GET /promos ?game_key=key%201", _console.ToString());
        }

        [Fact]
        public void PromotionIsWithheldWhileItsImageIsNotOnDisk()
        {
            // This listener accepts no connections, so the image download never finishes; Pending
            // turns true once the SDK has connected, and at that point the promo must still be
            // hidden.
            var imageHost = new TcpListener(IPAddress.Loopback, 0);
            imageHost.Start();
            try
            {
                int port = FreePort();
                CytaTo.Instance.ServerUrl = Serve(port, ("promos.json", PromosJson("http://127.0.0.1:" + ((IPEndPoint)imageHost.LocalEndpoint).Port + "/w.png")));

                PromoManager.Instance.Init();
                Assert.True(UnityHost.RunUntil(() => imageHost.Pending()));

                Assert.Null(PromoManager.Instance.GetPromoByTrigger("main_menu"));
                Assert.Null(PromoManager.Instance.GetPromoById("Winter"));
            }
            finally
            {
                imageHost.Stop();
            }
        }

        [Fact]
        public void FailedImageDownloadIsNotKeptAndTheNextLoadFetchesIt()
        {
            // Nothing listens on imagePort at first, so the image download fails.
            int imagePort = FreePort();
            CytaTo.Instance.ServerUrl = Serve(FreePort(), ("promos.json", PromosJson("http://127.0.0.1:" + imagePort + "/w.png")));

            PromoManager.Instance.Init();
            // RunUntil returns false once its one-second timeout passes without the promo
            // appearing.
            Assert.False(UnityHost.RunUntil(() => PromoManager.Instance.GetPromoByTrigger("main_menu") != null, 1f));
            // The failed download leaves no file behind in the promos folder.
            Assert.Empty(Directory.GetFiles(Path.Combine(Application.persistentDataPath, "promos")));

            // Starting the image server on the same port lets the next LoadPromos fetch and show
            // the promo.
            Serve(imagePort, ("w.png", Png(8, 8)));
            PromoManager.Instance.LoadPromos();
            Assert.True(UnityHost.RunUntil(() => PromoManager.Instance.GetPromoByTrigger("main_menu") != null));
        }

        [Fact]
        public void CachedImageIsNotDownloadedAgain()
        {
            int port = FreePort();
            var url = Serve(port, ("promos.json", PromosJson("http://127.0.0.1:" + port + "/w.png")), ("w.png", Png(8, 8)));
            for (int run = 0; run < 2; ++run)
            {
                // Clearing the host resets the objects but keeps persistentDataPath, so the second
                // run finds the image cached on disk.
                UnityHost.Clear();
                CytaTo.Instance.ServerUrl = url;
                PromoManager.Instance.Init();
                Assert.True(UnityHost.RunUntil(() => PromoManager.Instance.GetPromoByTrigger("main_menu") != null));
            }

            // Splitting on a marker yields one more piece than its occurrences: two promo list
            // requests but a single image request.
            Assert.Equal(2, _console.ToString().Split("GET /promos").Length - 1);
            Assert.Equal(1, _console.ToString().Split("GET /w.png").Length - 1);
        }

        [Fact]
        public void WalletSyncPostsTheProfileAndReturnsTheAnswer()
        {
            var profile = new Dictionary<string, object> { { "coins", 120L }, { "name", "Ada" } };

            var response = Restore(Serve(FreePort()), profile);

            Assert.True(response.IsSuccess);
            Assert.Equal(200, response.Code);
            // The answer's Data equals the profile as compact JSON with keys in insertion order.
            Assert.Equal("{\"coins\":120,\"name\":\"Ada\"}", response.Data);
        }

        [Fact]
        public void WalletSyncWithoutServerFailsWithNoConnection()
        {
            // No server listens on the fresh port, so the request fails with code 1000.
            var response = Restore("http://127.0.0.1:" + FreePort(), new Dictionary<string, object>());

            Assert.True(response.IsError);
            Assert.Equal(1000, response.Code);
        }

        [Fact]
        public void RequestsAreSignedWithTheMd5OfUrlAndBody()
        {
            var url = Serve(FreePort(), ("init.json", InitJson));
            var authorizer = new MD5Authorizer();
            var body = new Dictionary<string, object> { { "gems", 4L } }.ToJson();
            // Lowercase hex MD5 of the UTF-8 text, the form the tokens take.
            Func<string, string> md5 = text => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(text))).ToLowerInvariant();

            Assert.NotNull(RunStartUp(url));
            Restore(url, new Dictionary<string, object> { { "gems", 4L } });

            // A GET has no body, so its token is the MD5 of the URL alone; the double space stands
            // for an empty query.
            Assert.Contains("GET /init  token=" + md5(url + "/init"), _console.ToString());
            Assert.Contains("POST /wallet/sync  token=" + md5(url + "/wallet/sync" + body), _console.ToString());
            Assert.True(authorizer.Verify(url + "/wallet/sync", body, md5(url + "/wallet/sync" + body)));
            // Verify recomputes the hash over the given body, so a different body fails.
            Assert.False(authorizer.Verify(url + "/wallet/sync", "{}", md5(url + "/wallet/sync" + body)));
        }

        private const string User = "{\"fr_user_id\":\"u1\",\"level\":7,\"nickname\":\"Ada\",\"data\":{\"country\":\"FR\",\"vip\":true}}";
        /// <summary>
        /// Score embeds User, and both are reused inside the larger leaderboard payloads.
        /// </summary>
        private const string Score = "{\"total_score\":1200,\"position\":3,\"user\":" + User + ",\"leaderboard_id\":9}";

        /// <summary>
        /// Each case gives a name for the failure message, a read-then-write function and the JSON
        /// it must reproduce.
        /// </summary>
        public static IEnumerable<object[]> LeaderboardPayloads()
        {
            yield return new object[] { "user", (Func<string, string>)(j => new LeaderboardUser().FromJson(j).ToJson()), User };
            yield return new object[] { "score", (Func<string, string>)(j => new LeaderboardScore().FromJson(j).ToJson()), Score };
            // The top list holds a second score made by replacing 1200 with 900.
            yield return new object[] { "result", (Func<string, string>)(j => new LeaderboardScoreResult().FromJson(j).ToJson()),
                "{\"leaderboard\":{\"id\":9,\"calculation_type\":\"HIGH_SCORE\",\"sort_type\":\"LOWEST_IS_BETTER\",\"status\":\"OPENED\",\"time_partition\":\"WEEKLY\"},"
                + "\"user\":" + Score + ",\"user_list\":[" + Score + "],\"top\":[" + Score + "," + Score.Replace("1200", "900") + "]}" };
            yield return new object[] { "update", (Func<string, string>)(j => new LeaderboardScoreUpdate().FromJson(j).ToJson()),
                "{\"leaderboard_id\":9,\"score\":1500,\"user\":" + User + ",\"ts\":\"2026-12-13T10:20:30Z\"}" };
            yield return new object[] { "update response", (Func<string, string>)(j => new LeaderboardScoreUpdateResponse().FromJson(j).ToJson()),
                "{\"leaderboard_id\":9,\"new_position\":2,\"previous_position\":3,\"new_score\":1500,\"previous_score\":1200,\"user\":" + User + "}" };
        }

        [Theory]
        [MemberData(nameof(LeaderboardPayloads))]
        public void LeaderboardPayloadsReadAndWriteBack(string model, Func<string, string> roundTrip, string json)
        {
            var written = roundTrip(json);

            // DeepEquals compares the parsed trees, so whitespace and property order don't matter.
            Assert.True(JToken.DeepEquals(JToken.Parse(json), JToken.Parse(written)), model + ": " + written);
        }

        [Fact]
        public void LeaderboardReadsUnknownEnumsAndConvertsNumbers()
        {
            var result = new LeaderboardScoreResult().FromJson(
                "{\"leaderboard\":{\"id\":1,\"status\":\"PAUSED\"},\"user\":{\"total_score\":12.7,\"position\":3.0}}");

            // An unrecognised status string and a missing sort_type both read as UNKNOWN.
            Assert.Equal(LeaderboardStatus.UNKNOWN, result.CurrentLeaderboard.Status);
            Assert.Equal(LeaderboardSortType.UNKNOWN, result.CurrentLeaderboard.SortType);
            // Fractional numbers are cut to whole ones: 12.7 becomes 12 and 3.0 becomes 3.
            Assert.Equal(12, result.CurrentUser.TotalScore);
            Assert.Equal(3, result.CurrentUser.Position);
            var update = new LeaderboardScoreUpdate().FromJson("{\"ts\":\"2027-01-31T23:45:01Z\"}");
            Assert.Equal((DateTimeKind.Utc, new DateTime(2027, 1, 31, 23, 45, 1)), (update.TimeStamp.Kind, update.TimeStamp));
            var culture = CultureInfo.CurrentCulture;
            // th-TH uses the Thai Buddhist calendar by default, so culture-dependent formatting
            // would change the year; the written timestamp must stay the same.
            CultureInfo.CurrentCulture = new CultureInfo("th-TH");
            try
            {
                Assert.Equal("2027-01-31T23:45:01Z", update.ToDictionary()["ts"]);
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
            // A user_list absent from the input is written back as an empty array.
            Assert.Contains("\"user_list\":[]", result.ToJson());
            // A JSON array where an object is expected leaves PromoList null.
            Assert.Null(new PromoCollection().FromJson("[1]").PromoList);
        }

        [Fact]
        public void SdkEventsReachTheirSubscribersAndNeedNone()
        {
            var heard = new List<string>();
            Action<InitEntity> onInit = e => heard.Add("init " + e.HasErrors);
            Action<string> onSession = id => heard.Add("session " + id);
            Action onSettings = () => heard.Add("settings");
            SDKEvents.OnInit += onInit;
            SDKEvents.OnSessionStart += onSession;
            SDKEvents.OnSettingsLoad += onSettings;

            SDKEvents.TriggerOnInit(new InitEntity { HasErrors = true });
            SDKEvents.TriggerOnSessionStart("s-1");
            SDKEvents.TriggerOnSettingsLoad();
            SDKEvents.OnInit -= onInit;
            SDKEvents.OnSessionStart -= onSession;
            SDKEvents.OnSettingsLoad -= onSettings;
            // With every handler removed these triggers must neither throw nor reach the list.
            SDKEvents.TriggerOnInit(new InitEntity());
            SDKEvents.TriggerOnSessionStart("s-2");
            SDKEvents.TriggerOnSettingsLoad();

            Assert.Equal(new[] { "init True", "session s-1", "settings" }, heard);
        }
    }
}
