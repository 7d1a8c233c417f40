/*
 * Checks the shared ServerListData instance as Lua drives it. It reads the server XML and the
 * account's recent-server records over HTTP, picks the current server, overrides domain and port,
 * and keeps a short most-recent list in PlayerPrefs. Every test changes the same static instance,
 * so the constructor snapshots the servers, the private recent list and LoginMgr.LoginServerURl,
 * and Dispose writes them back. ReadFromLua starts both read coroutines from Lua and pumps frames
 * until both have finished.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Framework;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class PatchServerListTests : IDisposable
    {
        static ServerListData List => ServerListData.Instance;
        /// <summary>
        /// MyServerInfos is private, so it is reached by reflection to save and restore it.
        /// </summary>
        static List<MyServerData> Mine => (List<MyServerData>)typeof(ServerListData).GetField("MyServerInfos", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(List);
        readonly ServerData[] _servers;
        readonly MyServerData[] _mine;
        readonly string _url;

        public PatchServerListTests()
        {
            TestEnvironment.Start();   // before the code's statics are first touched
            _servers = List.GetServerInfos().Values.ToArray();
            _mine = Mine.ToArray();
            _url = LoginMgr.LoginServerURl;
        }

        public void Dispose()   // one static instance: put it back as it was
        {
            List.GetServerInfos().Clear();
            foreach (var server in _servers) List.AddServerData(server);
            Mine.Clear();
            Mine.AddRange(_mine);
            List.Current_Select_ID = 0;
            List.SetOverrideDomainPort(null, 0);
            LoginMgr.LoginServerURl = _url;
        }

        static readonly string Xml = "<X><Servers>" + string.Concat(new[] { (1, 0), (4, 2), (3, 2), (2, 0) }.Select(s =>
            $"<S ID=\"{s.Item1}\" Name=\"S{s.Item1}\" IP=\"10.0.0.{s.Item1}\" Port=\"700{s.Item1}\" State=\"1\" Flag=\"{s.Item2}\"/>")) + "</Servers></X>";

        /// <summary>
        /// Builds the records reply from pairs of server ID and login time; with no arguments the
        /// list is empty.
        /// </summary>
        static byte[] Records(params (int id, string time)[] records) => PatchServer.Text("{\"ServerRecords\":[" +
            string.Join(",", records.Select(r => "{\"server_id\":" + r.id + ",\"login_time\":\"" + r.time + "\",\"role_level\":3}")) + "]}");

        // As the login screen's Lua does: read the list, then the account's recent servers.
        static void ReadFromLua(string list_url)
        {
            // Clearing first means the count of 4 can only come from this read.
            List.GetServerInfos().Clear();
            XLua.LuaEngine.DoString(@"
                CS.Framework.LoginMgr.LoginServerURl = '" + list_url + @"'
                records_read = false
                CS.Norribex.Main.StartCoroutine(CS.Framework.ServerListData.ReadServerInfos())
                local url = CS.Framework.ServerListData.MyServerUrl:gsub('{0}', 'acc')
                CS.Norribex.Main.StartCoroutine(CS.Framework.ServerListData.ReadMyServerXml(url, function() records_read = true end))");
            PatchServer.Frames(() => (bool)XLua.LuaEngine.DoString("return records_read")[0] && List.GetServerInfos().Count == 4);
            Assert.Equal(true, XLua.LuaEngine.DoString("return records_read")[0]);
            Assert.Equal(4, List.GetServerInfos().Count);
            XLua.LuaEngine.DoString("records_read = nil");
        }

        [Fact]
        public void ReadListAndRecents_FromLua_PickNewestRecentListed()
        {
            Assert.NotNull(ScriptSystem.Instance);
            var asked = new System.Collections.Concurrent.ConcurrentQueue<string>();
            using (var server = new PatchServer(r =>
            {
                asked.Enqueue(r.Url.PathAndQuery);
                return (200, r.Url.AbsolutePath == "/list.xml" ? PatchServer.Text(Xml)
                    : Records((2, "2024-01-01 10:00:00"), (9, "2024-03-01 10:00:00"), (1, "2024-02-01 10:00:00")));
            }))
                ReadFromLua(server.Url + "list.xml");
            // Sorted because the two coroutines' requests can arrive in either order.
            Assert.Equal(new[] { "/list.xml", "/server_record.php?account=acc" }, asked.OrderBy(a => a));
            // Keys keep the XML order; they are not sorted by ID.
            Assert.Equal(new[] { 1, 4, 3, 2 }, List.GetServerInfos().Keys);
            // Sorted by login time, server 9 from March comes first, then 1 from February, then 2
            // from January. Server 9 is kept even though the list does not contain it.
            Assert.Equal(new[] { 9, 1, 2 }, List.GetMyServers().Select(s => s.ID));   // newest login first
            // Server 1 is picked because it is the newest recent server that the list contains; 9
            // is skipped. Lua numbers come back as long values, hence 1L and 7001L.
            Assert.Equal(new object[] { 1L, "10.0.0.1", 7001L, "S1" }, XLua.LuaEngine.DoString(@"local list = CS.Framework.ServerListData.Instance
                return list.Current_Select_ID, list:GetDomain(), list:GetPort(), list:GetSelfServerName()"));
        }

        [Fact]
        public void PickOrder_Override_RetryAndRecordsFailure()
        {
            Assert.NotNull(ScriptSystem.Instance);
            int list_asked = 0, records_asked = 0;
            // The first list read fails and later ones succeed. The first records read is empty
            // and later ones fail.
            using (var server = new PatchServer(r => r.Url.AbsolutePath == "/list.xml"
                ? (++list_asked == 1 ? (404, PatchServer.Text("gone")) : (200, PatchServer.Text(Xml)))
                : (++records_asked == 1 ? (200, Records()) : (404, PatchServer.Text("gone")))))
            {
                ReadFromLua(server.Url + "list.xml");
                Assert.Equal(2, list_asked);                    // the failed read was retried at once
                Assert.Equal(4, List.Current_Select_ID);        // no recent server: the highest recommended (Flag 2)
                ReadFromLua(server.Url + "list.xml");           // records 404: the callback still runs
                Assert.Equal(2, records_asked);
            }
            // Adding IDs 4 and 3 again with Flag 0 takes away their recommended flag.
            List.AddServerData(new ServerData { ID = 4, Flag = 0 });
            List.AddServerData(new ServerData { ID = 3, Flag = 0 });
            Assert.Equal(2, List.Current_Select_ID);            // none recommended: the last listed
            List.SetOverrideDomainPort("gate.local", 9100);
            Assert.Equal(("gate.local", 9100), (List.GetDomain(), List.GetPort()));
            List.GetServerInfos().Clear();
            Assert.Equal(1, List.Current_Select_ID);            // empty list
        }

        [Fact]
        public void AddStringArray_NewestFirst_NoCopies_AtMostFive()
        {
            const string key = "patch-tests-recent";
            // Trace: A, B and C go in newest first; B again moves to the front rather than adding
            // a copy, and so does A later. Then D, E and F each push one in, and C, the sixth
            // entry, falls off.
            foreach (var value in new[] { "A", "B", "C", "B" }) ServerListData.AddStringArray(key, value);
            Assert.Equal(new[] { "B", "C", "A" }, ServerListData.GetStringArray(key));
            ServerListData.AddStringArray(key, "A");            // the last one again
            Assert.Equal(new[] { "A", "B", "C" }, ServerListData.GetStringArray(key));
            foreach (var value in new[] { "D", "E", "F" }) ServerListData.AddStringArray(key, value);
            Assert.Equal(new[] { "F", "E", "D", "A", "B" }, ServerListData.GetStringArray(key));
            // The key is deleted so the next run starts with an empty list.
            PlayerPrefs.DeleteKey(key);
        }
    }
}
