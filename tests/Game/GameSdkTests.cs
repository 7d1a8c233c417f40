/*
 * Drives the SDK bridge and the HTTP helpers from Lua. The first test gives SDKManager a Lua table
 * as its callback side and calls into the plugin, which here only logs each call. It then feeds
 * plugin answers back as messages to the listener object and checks that they reach the Lua
 * callbacks in order. The second test posts forms to a local PatchServer whose handler echoes the
 * path, content type and body, and answers 500 for one path.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Framework;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class GameSdkTests
    {
        public GameSdkTests() { TestEnvironment.Start(); }

        [Fact]
        public void SdkBridge_PluginCallbacksReachLua_PayStaysUnpaid()
        {
            // The Lua code replaces the shared instance, so the old one is kept and put back in
            // finally.
            var saved = SDKManager.Instance;
            var logged = new List<string>();
            // The plugin call can be seen only as a logged AndroidJavaObject.Call line, so every
            // log message is captured.
            Application.LogCallback on_log = (condition, stack, type) => logged.Add(condition);
            Application.logMessageReceived += on_log;
            try
            {
                GameLua.Run(@"game_sdk = { seen = {}, vip_asked = 0 }
                    local function seen(text) game_sdk.seen[#game_sdk.seen + 1] = text end
                    local lua_sdk = setmetatable({ OnInitSuccess = function() seen('init') end,
                        OnPaySuccess = function() seen('paid') end,
                        OnLoginFinish = function(self, ...) seen('login ' .. table.concat({...}, ',')) end,
                        OnFail = function(self, fail, type, code, msg) seen(string.format('fail %s %d %d %s', tostring(fail), type, code, msg)) end,
                        GetRoleLevel = function() return 12 end,
                        GetVIPLevel = function() game_sdk.vip_asked = game_sdk.vip_asked + 1 return 3 end },
                        { __index = function(_, name) return function() return name end end })   -- GetServerId, ...
                    local SDK = CS.Framework.SDKManager
                    SDK.Instance = SDK()
                    SDK.Instance:Init(nil, lua_sdk)        -- both sides or nothing
                    game_sdk.level = SDK.Instance:GetRoleLevel()
                    SDK.Instance:Init(CS.zaltelix.MelriLiaManager.Instance, lua_sdk)
                    SDK.Instance:AutoLogin()
                    SDK.Instance:Pay('order-1', 'gem_60', '60 gems', 'gem', 60, '0.99', 'USD', 1, '', '', 0)
                    SDK.Instance:GameEvent(2, 'level up')");
                // level is 0 and not the Lua table's 12: the first Init, given no plugin, does not
                // wire the Lua side, so GetRoleLevel never reaches it.
                Assert.Equal(new object[] { 0L, 2L }, GameLua.Run("return game_sdk.level, game_sdk.vip_asked"));   // Pay and GameEvent ask for the VIP level
                // Single means Pay called the plugin exactly once; the order id, product id and
                // price are looked for in the JSON argument of that logged line.
                var pay = Assert.Single(logged, line => line.StartsWith("AndroidJavaObject.Call com.valtara.Plugin.UnityPluginClass.pay("));
                Assert.Contains("\"orderId\":\"order-1\"", pay);
                Assert.Contains("\"productId\":\"gem_60\"", pay);
                Assert.Contains("\"money\":\"0.99\"", pay);

                // The plugin answers by UnitySendMessage on the listener's object.
                var listener = GameObject.Find("SDKManager");
                // SendMessage calls the listener's handler methods directly, standing in for the
                // plugin's replies.
                listener.SendMessage("initSuccess");
                // The expected 'login 1001,7,u42,t,x' shows the Lua callback gets appId,
                // packageId, userId, token and exInfo in that order; type 2 comes back as the
                // login way.
                listener.SendMessage("onAutoLoginSuccess", "{\"packageId\":7,\"appId\":1001,\"userId\":\"u42\",\"token\":\"t\",\"exInfo\":\"x\",\"type\":2}");
                // A pay failure reaches OnFail with the failure kind Pay plus the type, code and
                // message from the JSON, and OnPaySuccess is never called.
                listener.SendMessage("payFail", "{\"type\":1,\"errorCode\":-3,\"errorMsg\":\"unpaid\"}");
                Assert.Equal(new object[] { "init|login 1001,7,u42,t,x|fail Pay 1 -3 unpaid", "2" },
                    GameLua.Run("return table.concat(game_sdk.seen, '|'), CS.Framework.SDKManager.Instance:GetLoginWay()"));
            }
            finally
            {
                // Unsubscribing first stops later tests' logs from being captured here.
                Application.logMessageReceived -= on_log;
                SDKManager.Instance = saved;
                Object.DestroyImmediate(GameObject.Find("SDKManager"));
                GameLua.Run("game_sdk = nil");
            }
        }

        [Fact]
        public void HttpUtils_PostsFormsToLocalServer_SignsSortedValues()
        {
            var requests = 0;
            var server = new PatchServer(request =>
            {
                // The handler can run on the server's own threads, so the count goes up through
                // Interlocked.
                Interlocked.Increment(ref requests);
                // Each reply body is the path, content type and request body joined by spaces, so
                // the assertions can see exactly what was sent.
                return (request.Url.AbsolutePath == "/broken" ? 500 : 200,
                    Encoding.UTF8.GetBytes(request.Url.AbsolutePath + " " + request.ContentType + " " + new StreamReader(request.InputStream).ReadToEnd()));
            });
            var url = server.Url;
            try
            {
                // The expected signature is fixed, so sortKey must give the same string for this
                // form whatever order the Lua table's keys come in.
                var r = GameLua.Run("local url = '" + url + @"' local Http, Md5 = CS.MelriLia.HttpUtils, CS.MelriLia.Md5
                    local sign = Md5.md5_32(Md5.sortKey({ b = '2', a = '1', c = '' }))
                    return sign, Http.post(url .. 'login', { sign = sign }), Http.post(url .. 'login', {}),
                        Http.tanslatePost(url .. 'translate', 'q=hello%20world&to=en'), pcall(Http.tanslatePost, url .. 'broken', 'q=x')");
                // md5("12"); nothing is sent for an empty form; an HTTP 500 raises.
                var form = " application/x-www-form-urlencoded ";
                // Take(5) leaves out the error message that pcall returns after false.
                Assert.Equal(new object[] { "c20ad4d76fe97759aa27a0c99bff6710", "/login" + form + "sign=c20ad4d76fe97759aa27a0c99bff6710", "",
                    "/translate" + form + "q=hello%20world&to=en", false }, r.Take(5).ToArray());
                // Three requests: the signed login, the translation and the broken one, while the
                // empty form's post never reached the server.
                Assert.Equal(3, requests);
            }
            finally
            {
                server.Dispose();
            }
        }
    }
}
