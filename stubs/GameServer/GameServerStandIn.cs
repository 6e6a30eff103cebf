// Stand-in for the game's server, its data host and log server (not rebuilt): a plain HTTP server on 127.0.0.1.
// POST /ff/{ctrl}/{func}: the API, answered in the envelope the client decodes (L1CmdResMin/L2ApiResMin/L3FuncResMin).
// The run's input is the data folder: {ctrl}/{func}.json gives the funcRes body of a call (an array: of the calls in turn;
// field/finishBattle's next zone follows from the zone tried and the outcome when the file names none, and the player's
// play counter field#try (hero.arrPlay, which the login answer carries from then on) rises by one, as a quest's
// content-open instance (contopen.arrInsts) does on asmt/finishQuestV2's success; a time written
// "now", "now-N" is the server time less N seconds, a day written "today" the server's day); the stand-in computes what
// it must (accounts and players it created, session keys, sequence numbers, time); planRes.json, when given, is the
// plan sent with every answer (its operas zlib-packed in base64); newsTicker.json goes to a client that lacks it.
// GET /gd/...: game-data files from {data}/gd; GET /ab/...: asset bundles from {data}/ab; both carry the headers that
// {data}/cdnHeaders.json names, as the CDN in front of the data host adds them (CloudFront-Viewer-Country: the
// player's country). POST /log/...: log posts, kept in Logs. A data folder whose file "base" names another folder
// (a relative path) is a variant of it: what it lacks is read from there.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;

namespace GameServer
{
    public sealed class GameServerStandIn : IDisposable
    {
        sealed class Player { public string Guid, AccKey, ServerID, SesKey; public int SeqNo = 1; public double LastActionDate; public JsonArray Plays, Insts; }
        sealed class Account { public string AccountID, Guid, PassKey, LastServerID, CountryCode; public List<Player> Players = new List<Player>(); public JsonObject Agrees = new JsonObject(); }

        readonly HttpListener _listener = new HttpListener();
        readonly string _dataDir, _baseDir;
        readonly Dictionary<string, Account> _accounts = new Dictionary<string, Account>();
        readonly object _lock = new object();
        Thread _thread;
        readonly double _startedAt = Now;

        public int Port { get; }
        public string BaseUrl => $"http://127.0.0.1:{Port}/";
        /// <summary>Every request, in order: "POST ff/account/access", "GET gd/cli/h1.json" ...</summary>
        public ConcurrentQueue<string> Requests { get; } = new ConcurrentQueue<string>();
        /// <summary>The prmFunc of every API call, in order: ("message/delMsgs", "{\"msgGUIDs\":[...]}") ...</summary>
        public ConcurrentQueue<(string Cmd, string PrmFunc)> Calls { get; } = new ConcurrentQueue<(string, string)>();
        /// <summary>Bodies of the log server's posts.</summary>
        public ConcurrentQueue<string> Logs { get; } = new ConcurrentQueue<string>();
        public Action<string> Trace = s => Console.WriteLine(s);
        /// <summary>While set, every API call is refused as under maintenance, with this maintn_msg {localMsgs:[{lc,msg}], endDateT}.</summary>
        public JsonObject Maintenance;
        /// <summary>Seconds added to the server time that answers carry (a server clock ahead of or behind this machine's).</summary>
        public double ClockOffset;
        /// <summary>While set, every API call is answered with this command error (cec), as a server that is not ready or fails.</summary>
        public string CmdError;

        public GameServerStandIn(string dataDir, int port = 0)
        {
            _dataDir = Path.GetFullPath(dataDir);
            var baseFile = Path.Combine(_dataDir, "base");
            if (File.Exists(baseFile)) _baseDir = Path.GetFullPath(Path.Combine(_dataDir, File.ReadAllText(baseFile).Trim()));
            Port = port != 0 ? port : FreePort();
            _listener.Prefixes.Add(BaseUrl);
        }

        /// <summary>A port on 127.0.0.1 that nothing listens on now.</summary>
        public static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            var p = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return p;
        }

        public GameServerStandIn Start()
        {
            _listener.Start();
            _thread = new Thread(Loop) { IsBackground = true, Name = "GameServerStandIn" };
            _thread.Start();
            Trace($"GameServer: listening on {BaseUrl} data={_dataDir}");
            return this;
        }

        public void Dispose()
        {
            try { _listener.Stop(); _listener.Close(); } catch (ObjectDisposedException) { }
        }

        void Loop()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = _listener.GetContext(); }
                catch (Exception) { return; }
                // a request still in flight when the stand-in is closed gets no answer
                ThreadPool.QueueUserWorkItem(_ => { try { Serve(ctx); } catch (Exception e) when (e is ObjectDisposedException || e is HttpListenerException || e is IOException) { } });
            }
        }

        void Serve(HttpListenerContext ctx)
        {
            var path = ctx.Request.Url.AbsolutePath.Trim('/');
            string body;
            using (var r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) body = r.ReadToEnd();
            Requests.Enqueue(ctx.Request.HttpMethod + " " + path);
            byte[] answer; int status = 200; string type = "application/json";
            try
            {
                if (path.StartsWith("ff/login/"))
                {
                    answer = Encoding.UTF8.GetBytes(Login(path.Substring(3)));
                }
                else if (path.StartsWith("ff/"))
                {
                    answer = Encoding.UTF8.GetBytes(Api(path.Substring(3), body));
                }
                else if (path.StartsWith("log/"))
                {
                    Logs.Enqueue(body);
                    answer = Encoding.UTF8.GetBytes(Envelope(new JsonObject { ["fec"] = "OK" }, null).ToJsonString());
                }
                else if ((path.StartsWith("gd/") || path.StartsWith("ab/")) && File.Exists(DataFile(path)))
                {
                    answer = File.ReadAllBytes(DataFile(path));
                    type = "application/octet-stream";
                    if (FuncData("cdnHeaders") is JsonObject headers)
                        foreach (var h in headers) ctx.Response.Headers[h.Key] = (string)h.Value;
                }
                else
                {
                    status = 404; answer = Encoding.UTF8.GetBytes("not found: " + path);
                }
            }
            catch (Exception e)
            {
                status = 500; answer = Encoding.UTF8.GetBytes(e.ToString());
            }
            Trace($"GameServer: {ctx.Request.HttpMethod} /{path} -> {status}");
            try
            {
                ctx.Response.StatusCode = status;
                ctx.Response.ContentType = type;
                ctx.Response.ContentLength64 = answer.Length;
                ctx.Response.OutputStream.Write(answer, 0, answer.Length);
                ctx.Response.Close();
            }
            catch (Exception)
            {
                // the stand-in was stopped (or the client went) while this request was served: the answer has no one to go to
            }
        }

        string DataFile(string rel)
        {
            var own = Path.Combine(_dataDir, rel.Replace('/', Path.DirectorySeparatorChar));
            return File.Exists(own) || _baseDir == null ? own : Path.Combine(_baseDir, rel.Replace('/', Path.DirectorySeparatorChar));
        }

        /// <summary>A time in the data written as "now" or "now+N" / "now-N" is the server time plus N seconds (a player
        /// created now, an event started yesterday).</summary>
        JsonNode Timed(JsonNode n)
        {
            if (n is JsonObject o) foreach (var k in new List<string>(((IDictionary<string, JsonNode>)o).Keys)) o[k] = Timed(o[k]);
            else if (n is JsonArray a) for (int i = 0; i < a.Count; i++) a[i] = Timed(a[i]);
            else if (n is JsonValue v && v.TryGetValue(out string t) && t.StartsWith("now") && (t.Length == 3 || double.TryParse(t.Substring(3), out _)))
                return JsonValue.Create(Math.Floor(Now + ClockOffset) + (t.Length == 3 ? 0 : double.Parse(t.Substring(3))));
            else if (n is JsonValue d && d.TryGetValue(out string day) && day == "today") return JsonValue.Create((int)Math.Floor((Now + ClockOffset) / 86400));
            return n?.DeepClone();
        }

        static string Zb64(string json)
        {
            var ms = new MemoryStream();
            using (var z = new System.IO.Compression.ZLibStream(ms, System.IO.Compression.CompressionLevel.Fastest, true))
                z.Write(Encoding.UTF8.GetBytes(json));
            return Convert.ToBase64String(ms.ToArray());
        }

        static double Now => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() / 1000.0;

        static string NewKey() => Guid.NewGuid().ToString("N");

        readonly Dictionary<string, int> _served = new Dictionary<string, int>();

        /// <summary>The funcRes of a call from the data folder ({ctrl}/{func}.json), or null when the run gives none; a JSON
        /// array there answers the successive calls in turn (its last entry every later call).</summary>
        JsonObject FuncData(string cmd)
        {
            var f = DataFile(cmd + ".json");
            if (!File.Exists(f)) return null;
            var answer = Timed(JsonNode.Parse(File.ReadAllText(f)));
            if (answer is not JsonArray answers) return (JsonObject)answer;
            _served[cmd] = _served.TryGetValue(cmd, out var n) ? n + 1 : 1;
            return (JsonObject)answers[Math.Min(n, answers.Count - 1)].DeepClone();
        }

        JsonObject Envelope(JsonObject funcRes, Player seqPlayer, string aec = "OK")
        {
            var env = new JsonObject
            {
                ["time"] = Now + ClockOffset, ["cec"] = "OK", ["em"] = "", ["aec"] = aec,
                ["seqNoRes"] = new JsonObject { ["newSeqNo"] = seqPlayer?.SeqNo ?? 0, ["lastActionDate"] = seqPlayer?.LastActionDate ?? 0 },
            };
            if (funcRes != null) env["funcRes"] = funcRes;
            return env;
        }

        string Api(string cmd, string body)
        {
            var req = string.IsNullOrEmpty(body) ? new JsonObject() : (JsonObject)JsonNode.Parse(body);
            var prm = req["prmFunc"] as JsonObject ?? new JsonObject();
            Calls.Enqueue((cmd, prm.ToJsonString()));
            if (Maintenance != null)
                return new JsonObject { ["time"] = Now + ClockOffset, ["cec"] = "CMDERR_UNDER_MAINTN", ["em"] = "", ["maintn_msg"] = Maintenance.DeepClone() }.ToJsonString();
            if (CmdError != null)
                return new JsonObject { ["time"] = Now + ClockOffset, ["cec"] = CmdError, ["em"] = "" }.ToJsonString();
            lock (_lock)
            {
                // A session call must name a live session; a sequenced call must carry the next number.
                Player sesPlayer = null;
                if (req["prmSes"] is JsonObject ses && ses["guid"] != null)
                {
                    sesPlayer = FindPlayer((string)ses["guid"]);
                    if (sesPlayer == null) return Envelope(null, null, "APIERR_PLAYER_GUID").ToJsonString();
                    if (sesPlayer.SesKey != (string)ses["sesKey"]) return Envelope(null, null, "APIERR_PLAYER_SESKEY").ToJsonString();
                }
                Player seqPlayer = null;
                if (req["prmSeqNo"] is JsonObject sq && sesPlayer != null)
                {
                    var seqNo = (int)sq["seqNo"];
                    if (seqNo < sesPlayer.SeqNo) return Envelope(null, null, "APIERR_SEQ_NO_DUPL").ToJsonString();
                    if (seqNo > sesPlayer.SeqNo) return Envelope(null, null, "APIERR_SEQ_NO_MISS").ToJsonString();
                    sesPlayer.SeqNo = seqNo + 1;
                    sesPlayer.LastActionDate = Now;
                    seqPlayer = sesPlayer;
                }

                var data = FuncData(cmd);
                var res = data ?? new JsonObject();
                res["fec"] ??= "OK";
                switch (cmd)
                {
                    case "account/create": AccountCreate(prm, res); break;
                    case "account/access": AccountAccess(prm, res); break;
                    case "player/create": PlayerCreate(prm, res); break;
                    case "player/login": PlayerLogin(prm, res); break;
                    case "account/setAgree": SetAgree(sesPlayer, prm, res); break;
                    case "meta/queryStatus": res["gameTime"] = Now - _startedAt; break;
                    // the zone played is left for the next one when it was won; the try is counted
                    case "field/finishBattle": res["victory"] ??= (bool)prm["win"]; res["nextZone"] ??= (int)prm["zoneToTry"] + ((bool)prm["win"] ? 1 : 0); CountPlay(sesPlayer, "field#try", res); goto default;
                    // the gear is enchanted with the card asked for, unless the run's answer names one
                    case "gear/enchantGear": res["mcItemID"] ??= (string)prm["itemID"]; goto default;
                    // a quest taken is played once more
                    case "asmt/finishQuestV2": if ((string)res["fec"] == "OK") PlayInst(sesPlayer, (string)prm["openID"], res); goto default;
                    case "asmt/finishQuestsInTabV2": foreach (var id in (JsonArray)prm["openIDs"]) PlayInst(sesPlayer, (string)id, res); goto default;
                    default:
                        if (data == null)
                        {
                            res["fec"] = "NO_DATA";
                            Trace($"GameServer: no data for {cmd} in {_dataDir}");
                        }
                        break;
                }
                var env = Envelope(res, seqPlayer);
                // The news ticker ({syncTime, newsTicker:[{text, times}]}, from the data folder) goes to a client
                // whose last sync time is older; a client that has it gets its sync time back and no messages.
                var news = FuncData("newsTicker");
                if (news != null && (double?)req["prmNewsTickerInfo"]?["newsTickerSyncTime"] >= (double)news["syncTime"]) news["newsTicker"] = new JsonArray();
                if (news != null) env["newsTickerInfo"] = news;
                // The plan (the opera hash of each time span) goes with every answer when the run gives one (planRes.json);
                // its operas are written there as plain JSON and sent as the client reads them, zlib in base64.
                if (FuncData("planRes") is JsonObject plan)
                {
                    if (plan["operas"] is JsonArray operas)
                        for (int i = 0; i < operas.Count; i++) operas[i] = Zb64(operas[i].ToJsonString());
                    env["planRes"] = plan;
                }
                return env.ToJsonString();
            }
        }

        /// <summary>The login server's answers: plain JSON, no envelope, from the data folder (login/serverInfo: the
        /// server list and the account's logins; login/saveServer: its result). The client's parameters go into the
        /// URL only where the configured URL has a place for them, so the answers do not depend on the caller.</summary>
        string Login(string cmd)
        {
            var res = FuncData(cmd) ?? new JsonObject();
            if (cmd == "login/serverInfo")
            {
                res["servers"] ??= new JsonArray();
                res["login"] ??= new JsonArray();
            }
            if (cmd == "login/saveServer") res["res"] ??= "OK";
            res["fec"] ??= "OK";
            return res.ToJsonString();
        }

        Player FindPlayer(string guid)
        {
            foreach (var a in _accounts.Values)
                foreach (var p in a.Players)
                    if (p.Guid == guid) return p;
            return null;
        }

        Account Auth(JsonObject prm)
        {
            var guid = (string)prm["guid"];
            return guid != null && _accounts.TryGetValue(guid, out var a) && a.PassKey == (string)prm["passKey"] ? a : null;
        }

        static JsonObject AccountJson(Account a, JsonObject template)
        {
            var j = template ?? new JsonObject();
            j["accountID"] = a.AccountID; j["guid"] = a.Guid; j["passKey"] = a.PassKey;
            j["lastServerID"] = a.LastServerID; j["countryCode"] = a.CountryCode; j["agrees"] = a.Agrees.DeepClone();
            var players = new JsonArray();
            foreach (var p in a.Players)
                players.Add(new JsonObject { ["guid"] = p.Guid, ["gaUID"] = p.Guid, ["accKey"] = p.AccKey, ["serverID"] = p.ServerID });
            j["players"] = players;
            return j;
        }

        void AccountCreate(JsonObject prm, JsonObject res)
        {
            var a = new Account
            {
                AccountID = (_accounts.Count + 1).ToString(), Guid = string.IsNullOrEmpty((string)prm["guid"]) ? NewKey() : (string)prm["guid"], PassKey = NewKey(),
                LastServerID = (string)(res["account"]?["lastServerID"]) ?? "1",
                CountryCode = (string)prm["countryCode"] ?? "US",
            };
            if (prm["agrees"] is JsonObject agrees) a.Agrees = (JsonObject)agrees.DeepClone();
            _accounts[a.Guid] = a;
            res["account"] = new JsonObject { ["guid"] = a.Guid, ["passKey"] = a.PassKey, ["lastServerID"] = a.LastServerID, ["countryCode"] = a.CountryCode };
        }

        void AccountAccess(JsonObject prm, JsonObject res)
        {
            var a = Auth(prm);
            if (a == null) { res["fec"] = "INVALID_ACCOUNT"; return; }
            res["account"] = AccountJson(a, res["account"] as JsonObject);
        }

        void PlayerCreate(JsonObject prm, JsonObject res)
        {
            var a = Auth(prm);
            if (a == null) { res["fec"] = "INVALID_ACCOUNT"; return; }
            var serverID = (string)prm["serverID"] ?? a.LastServerID;
            if (a.Players.Find(p => p.ServerID == serverID) == null)
                a.Players.Add(new Player { Guid = NewKey(), AccKey = NewKey(), ServerID = serverID });
            a.LastServerID = serverID;
            res["account"] = AccountJson(a, res["account"] as JsonObject);
            res["newServerID"] = serverID;
        }

        /// <summary>account/setAgree: one of the session's account's agreements set; the answer holds them all.</summary>
        void SetAgree(Player p, JsonObject prm, JsonObject res)
        {
            Account acc = null;
            foreach (var a in _accounts.Values) if (a.Players.Contains(p)) acc = a;
            if (acc == null) { res["fec"] = "INVALID_ACCOUNT"; return; }
            acc.Agrees[(string)prm["name"]] = (bool)prm["value"];
            res["newAgrees"] = acc.Agrees.DeepClone();
        }

        void PlayerLogin(JsonObject prm, JsonObject res)
        {
            var p = FindPlayer((string)prm["guid"]);
            if (p == null || p.AccKey != (string)prm["accKey"]) { res["fec"] = "INVALID_ACCOUNT"; return; }
            Account acc = null;
            foreach (var a in _accounts.Values) if (a.Players.Contains(p)) acc = a;
            p.SesKey = NewKey();
            p.LastActionDate = Now;
            var loginRes = res["loginRes"] as JsonObject ?? new JsonObject();
            loginRes["meta"] = new JsonObject
            {
                ["accountID"] = acc.AccountID, ["serverID"] = p.ServerID, ["guid"] = p.Guid, ["accKey"] = p.AccKey,
                ["sesKey"] = p.SesKey, ["seqNo"] = p.SeqNo, ["lastActionDate"] = p.LastActionDate, ["createDateStamp"] = Now,
            };
            res["loginRes"] = loginRes;
            // the play counters: the data's at the first login, the player's own from then on
            if (loginRes["hero"] is JsonObject hero)
            {
                p.Plays ??= hero["arrPlay"]?.DeepClone() as JsonArray ?? new JsonArray();
                hero["arrPlay"] = p.Plays.DeepClone();
            }
            // and the content-open instances (contopen.arrInsts) likewise
            if (loginRes["contopen"] is JsonObject contopen)
            {
                p.Insts ??= contopen["arrInsts"]?.DeepClone() as JsonArray ?? new JsonArray();
                contopen["arrInsts"] = p.Insts.DeepClone();
            }
        }

        /// <summary>One more play of key ({key, count} in hero.arrPlay) for the player; the answer's change carries the new count
        /// (keys ["play", key], valInt), as the client applies it to its play counter.</summary>
        void CountPlay(Player p, string key, JsonObject res)
        {
            p.Plays ??= new JsonArray();
            JsonObject play = null;
            foreach (var x in p.Plays) if ((string)x["key"] == key) play = (JsonObject)x;
            if (play == null) p.Plays.Add(play = new JsonObject { ["key"] = key, ["count"] = 0L });
            play["count"] = (long)play["count"] + 1;
            if (res["wiChanges"] is not JsonArray changes) res["wiChanges"] = changes = new JsonArray();
            changes.Add(new JsonObject { ["keys"] = new JsonArray("play", key), ["valInt"] = (long)play["count"] });
        }

        /// <summary>One more play of the player's content-open instance openID ({openID, playCount, instVals} in
        /// contopen.arrInsts); the answer's change carries the instance as the login describes it (keys ["coInst", openID],
        /// valCOInst).</summary>
        void PlayInst(Player p, string openID, JsonObject res)
        {
            p.Insts ??= new JsonArray();
            JsonObject inst = null;
            foreach (var x in p.Insts) if ((string)x["openID"] == openID) inst = (JsonObject)x;
            if (inst == null) p.Insts.Add(inst = new JsonObject { ["openID"] = openID, ["playCount"] = 0, ["instVals"] = new JsonArray() });
            inst["playCount"] = (int)inst["playCount"] + 1;
            if (res["wiChanges"] is not JsonArray changes) res["wiChanges"] = changes = new JsonArray();
            changes.Add(new JsonObject { ["keys"] = new JsonArray("coInst", openID), ["valCOInst"] = inst.DeepClone() });
        }
    }
}
