// Stand-in for the game's server: the in-memory data and one handler per request, answering in the shapes the
// callers in src/ parse (InitializeOnline, SetPlayerName, PlayerName_GameVersion_Controller, Leaderboard_Controller,
// GetVersusData, FollowButton_Controller, FriendList, SearchFirend, SendMatchMakingData, FliersList_Controller,
// FlierStatusList_Controller, FetchMessageList, MessageButtonsController, GetServerReward, GiftCodeController).
// Rules it keeps: a flier is worth coin = 100 + score/20 and exp = 20 + 4*level; a challenger wins with a score above the
// flier's; the creator then gets a CompetitionResult message, with a reward (the flier's coin/exp) when the flier held, or
// loseCoin = coin/10 (paid once, in the first inbox listing) when it was beaten. A closed daily/weekly leaderboard pays its
// top five (daily 500/300/200/100/50, weekly 3000/2000/1000/500/250 coins) through LeaderboardReward messages.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;

public class Player
{
    public int Id, Level = 1, LastCar, MaxDistance, CarCount, Wins, Loses;
    public string DeviceId, Version, Token, Name = "NoName";
    public long BestScore;
    public HashSet<int> Follows = new HashSet<int>();
    public Dictionary<string, int> Medals = new Dictionary<string, int>();   // "daily_gold" -> count
    public bool HasName => Name != "NoName";
}

public class Flier
{
    public int Id, CreatorId, Level, Score, Car, Seed, ForId;
    public List<Play> Plays = new List<Play>();
    public int Coin => 100 + Score / 20;
    public int Exp => 20 + 4 * Level;
}

public class Play
{
    public int PlayerId, Score, Car, Level;
    public bool Done, ChallengerWon;
}

public class Message
{
    public int Id, To, From, Type, LoseCoin;
    public string Title;
    public bool Read;
    public Func<object> Detail;   // computed when the link is read
}

public class Reward
{
    public int Id, PlayerId, Coin, Exp;
    public bool Paid;
}

public class ServerState
{
    // MessageType as the client casts it: {0,4} competition tab, {1,2} system tab, 3 follow tab.
    public const int CompetitionResult = 0, LeaderboardReward = 1, SystemMessage = 2, FollowFriend = 3, CompetitionInvite = 4;
    // FlierStatus {Lose, Win, Waiting}; GiftType {Coin, Car, TelvelinStuff}.
    const int StatusLose = 0, StatusWin = 1, StatusWaiting = 2;
    const string LeaderboardKey = "YOUR_SECRET_KEY", FollowKey = "YOUR_FOLLOW_HASH_KEY", MatchKey = "YOUR_MATCH_HASH_KEY";
    public const string BaseUrl = "http://game-server.example/index.php/";

    /// <summary>Gift codes: code -> (GiftType, amount, index, description).</summary>
    public static readonly Dictionary<string, (int type, int amount, int index, string description)> GiftCodes =
        new Dictionary<string, (int, int, int, string)>(StringComparer.OrdinalIgnoreCase)
        {
            { "lamber", (0, 1000, 0, "1000 coins were added") },
            { "freecar", (1, 0, 3, "A new car is in your garage") },
            { "telvelin", (2, 0, 0, "A Telvelin item is yours") },
        };
    static readonly int[] DailyPrizes = { 500, 300, 200, 100, 50 }, WeeklyPrizes = { 3000, 2000, 1000, 500, 250 };
    static readonly string[] MedalNames = { "gold", "silver", "bronze" };

    const string MinVersion = "1.0";
    /// <summary>Added to the clock; lets a test move into the next day or week.</summary>
    public TimeSpan TimeShift = TimeSpan.Zero;

    readonly object gate = new object();
    readonly Random random = new Random();
    readonly List<Player> players = new List<Player>();
    readonly List<Flier> fliers = new List<Flier>();
    readonly List<Message> messages = new List<Message>();
    readonly List<Reward> rewards = new List<Reward>();
    readonly Dictionary<string, Dictionary<int, long>> boards = new Dictionary<string, Dictionary<int, long>>();
    readonly HashSet<string> settledBoards = new HashSet<string>();
    readonly HashSet<string> usedCodes = new HashSet<string>();   // device + "|" + code
    int nextPlayerId = 1000, nextId = 1;

    public DateTime Now => DateTime.UtcNow + TimeShift;

    public Response Handle(Request r)
    {
        lock (gate)
        {
            SettleClosedBoards();
            if (r.Path == "/app/set_name.php") return Json(CheckName(r));
            if (!r.Path.StartsWith("/index.php/")) return NotFound();
            switch (r.Path.Substring("/index.php/".Length))
            {
                case "Init_online": return Json(InitOnline(r));
                case "net_check": return new Response { ContentType = "text/plain", Body = "ok" };
                case "set_name": return Json(SetName(r));
                case "Set/Stats": return Json(SetStats(r));
                case "Set/Token": return Json(SetToken(r));
                case "Leaderboard": return Json(Leaderboard(r));
                case "Versus_panel": return Versus(r);
                case "Follow_unfollow": return new Response { ContentType = "text/plain", Body = Follow(r) };
                case "Friend_list": return Json(new { rows = Find(r["player_id"])?.Follows.Select(PlayerById).Select(p => new { name = p.Name, uID = p.Id.ToString(), level = p.Level.ToString() }).ToArray() ?? new object[0] });
                case "Search": return Json(Search(r));
                case "Onlinematch/Create": return Json(CreateFlier(r));
                case "Onlinematch/Publiclist": return Json(FlierList(r, false));
                case "Onlinematch/Friendlist": return Json(FlierList(r, true));
                case "Onlinematch/Status": return Json(FlierStatus(r));
                case "Onlinematch/Accept": return Json(Accept(r));
                case "Onlinematch/Result": return Json(Result(r));
                case "Inbox": return Json(Inbox(r));
                case "Message": return MessageDetail(r);
                case "Get_reward": return Json(GetReward(r));
                case "Giftcode": return Json(GiftCode(r));
            }
            return NotFound();
        }
    }

    static Response Json(object o) => new Response { Body = JsonConvert.SerializeObject(o) };
    static Response NotFound(string what = "not found") => new Response { Status = 404, ContentType = "text/plain", Body = what };
    static object Ok() => new { error_bool = false, error_text = "" };
    static object Error(string text) => new { error_bool = true, error_text = text };

    public static string Md5(string s) => string.Concat(MD5.HashData(Encoding.UTF8.GetBytes(s)).Select(b => b.ToString("x2")));

    static int Int(string s) { int v; int.TryParse(s, out v); return v; }

    Player PlayerById(int id) => players.FirstOrDefault(p => p.Id == id);
    Player Find(string id) { int v; return int.TryParse(id, out v) ? PlayerById(v) : null; }
    Player NameHolder(string name) => players.FirstOrDefault(p => p.HasName && string.Equals(p.Name, name.Trim(), StringComparison.OrdinalIgnoreCase));

    Player ByDevice(string deviceId)
    {
        var p = players.FirstOrDefault(x => x.DeviceId == deviceId);
        if (p != null) return p;
        p = new Player { Id = nextPlayerId++, DeviceId = deviceId };
        players.Add(p);
        AddMessage(p.Id, SystemMessage, "Welcome to the online game", () => new
        {
            title = "Welcome", link = "not_found", imageLink = "not_found",
            text = "Your driver number is " + p.Id + ". Race the fliers of others and climb the leaderboards."
        });
        return p;
    }

    Message AddMessage(int to, int type, string title, Func<object> detail, int loseCoin = 0)
    {
        var m = new Message { Id = nextId++, To = to, Type = type, Title = title, Detail = detail, LoseCoin = loseCoin };
        messages.Add(m);
        return m;
    }

    Reward AddReward(int playerId, int coin, int exp)
    {
        var w = new Reward { Id = nextId++, PlayerId = playerId, Coin = coin, Exp = exp };
        rewards.Add(w);
        return w;
    }

    static bool OlderThan(string version, string min)
    {
        Version a, b;
        if (Version.TryParse(version, out a) && Version.TryParse(min, out b)) return a < b;
        return string.CompareOrdinal(version ?? "", min) < 0;
    }

    object InitOnline(Request r)
    {
        var p = ByDevice(r["uid"]);
        p.Version = r["version"];
        bool old = OlderThan(p.Version, MinVersion);
        var now = Now;
        return new
        {
            server_status = new { is_up = true, error = "" },
            return_values = new
            {
                version_check = new { need_update = old, error = old ? "Please update the game to version " + MinVersion + " or later" : "" },
                name = p.Name,
                item_prices = new
                {
                    small_pack_price = 10000, medium_pack_price = 25000, large_pack_price = 45000, xlarge_pack_price = 80000, xxlarge_pack_price = 150000,
                    off_text = "",
                    small_pack_title = "1000", medium_pack_title = "3000", large_pack_title = "6000", xlarge_pack_title = "12000", xxlarge_pack_title = "25000",
                    custumpack_coin_amount = 20000, custompack_pack_price = 40000,
                    custumpack_expire_date = (double)new DateTimeOffset(now.Date.AddDays(2)).ToUnixTimeSeconds(),
                    custumpack_optional_text = "Two days only"
                },
                net_check_url = BaseUrl + "net_check",
                player_id = p.Id,
                unix_timestamp = (double)new DateTimeOffset(now).ToUnixTimeSeconds()
            }
        };
    }

    object SetName(Request r)
    {
        var p = Find(r["player_id"]);
        string name = r["name"].Trim();
        if (p == null) return Error("Unknown player");
        string error = NameError(name, p);
        if (error != null) return Error(error);
        p.Name = name;
        return Ok();
    }

    const string NoNameError = "Please choose a name";
    // Why player p may not take this name (none chosen, or another player holds it), or null.
    string NameError(string name, Player p)
    {
        if (name.Length == 0 || name == "NoName") return NoNameError;
        var holder = NameHolder(name);
        return holder != null && holder != p ? "This name is taken" : null;
    }

    object CheckName(Request r)
    {
        if (OlderThan(r["ver"], MinVersion)) return new { name = "", error = "Please update the game", status = "version_error" };
        var p = ByDevice(r["uID"]);
        string name = r["name"].Trim();
        string error = NameError(name, p);
        if (error == NoNameError)
            return p.HasName ? new { name = p.Name, error = "", status = "ok" } : new { name = "", error = "", status = "no_name" };
        if (error != null) return new { name = p.HasName ? p.Name : "", error, status = "error" };
        p.Name = name;
        return new { name = p.Name, error = "", status = "ok" };
    }

    object SetStats(Request r)
    {
        var p = Find(r["player_id"]);
        if (p == null) return Error("Unknown player");
        p.LastCar = Int(r["last_car"]);
        p.Level = Math.Max(1, Int(r["level"]));
        double distance;   // the client sends its float as it prints, e.g. "44.47754"
        double.TryParse(r["max_distance"], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out distance);
        p.MaxDistance = Math.Max(p.MaxDistance, (int)Math.Ceiling(distance));
        p.CarCount = Int(r["car_count"]);
        return Ok();
    }

    object SetToken(Request r)
    {
        ByDevice(r["uid"]).Token = r["token"];
        return Ok();
    }

    // ---- Leaderboards ----

    string BoardKey(string period, DateTime t)
    {
        if (period == "daily") return "daily:" + t.ToString("yyyy-MM-dd");
        if (period == "weekly") return "weekly:" + t.Date.AddDays(-(((int)t.DayOfWeek + 6) % 7)).ToString("yyyy-MM-dd");
        return "overall";
    }

    List<KeyValuePair<int, long>> Ranked(string key) =>
        (boards.TryGetValue(key, out var b) ? b : new Dictionary<int, long>()).OrderByDescending(e => e.Value).ThenBy(e => e.Key).ToList();

    void Post(string key, int playerId, long score)
    {
        if (!boards.TryGetValue(key, out var b)) boards[key] = b = new Dictionary<int, long>();
        b[playerId] = Math.Max(score, b.TryGetValue(playerId, out var old) ? old : 0);
    }

    object Leaderboard(Request r)
    {
        var p = Find(r["player_id"]);
        if (Md5(r["player_id"] + r["best_score_session"] + LeaderboardKey) != r["hash"]) return new { status = "hash_miss", error_text = "hash mismatch" };
        if (p == null) return new { status = "block", error_text = "Unknown player" };
        long overall, session;
        long.TryParse(r["best_score_overall"], out overall);
        long.TryParse(r["best_score_session"], out session);
        p.BestScore = Math.Max(p.BestScore, Math.Max(overall, session));
        Post("overall", p.Id, p.BestScore);
        Post(BoardKey("daily", Now), p.Id, session);
        Post(BoardKey("weekly", Now), p.Id, session);

        string period = r["period"];
        var ranked = Ranked(BoardKey(period, Now));
        int count = Math.Max(0, Int(r["lbcount"]));
        int mine = ranked.FindIndex(e => e.Key == p.Id);
        Func<int, object> row = i => new
        {
            rank = (i + 1).ToString(), name = PlayerById(ranked[i].Key).Name, score = ranked[i].Value.ToString(),
            level = PlayerById(ranked[i].Key).Level.ToString(), player_id = ranked[i].Key.ToString()
        };
        int[] prizes = period == "weekly" ? WeeklyPrizes : DailyPrizes;
        return new
        {
            status = "ok", error_text = "",
            myRankClass = new { rank = (mine + 1).ToString(), name = p.Name, score = ranked[mine].Value.ToString() },
            rewards = new
            {
                title = period == "weekly" ? "Weekly prizes (coins)" : period == "daily" ? "Daily prizes (coins)" : "",
                gold_reward = prizes[0].ToString(), silver_reward = prizes[1].ToString(), bronze_reward = prizes[2].ToString(),
                fourth_reward = prizes[3].ToString(), fifth_reward = prizes[4].ToString()
            },
            bestRanksData = Enumerable.Range(0, Math.Min(count, ranked.Count)).Select(row).ToArray(),
            sameRanksData = Enumerable.Range(Math.Max(0, mine - 2), Math.Min(ranked.Count, mine + 3) - Math.Max(0, mine - 2)).Select(row).ToArray()
        };
    }

    /// <summary>Pays the top five of every daily or weekly board whose period has ended.</summary>
    void SettleClosedBoards()
    {
        foreach (string key in boards.Keys.ToList())
        {
            string period = key.Split(':')[0];
            if (key == "overall" || key == BoardKey(period, Now) || !settledBoards.Add(key)) continue;
            var ranked = Ranked(key);
            int[] prizes = period == "weekly" ? WeeklyPrizes : DailyPrizes;
            for (int i = 0; i < Math.Min(5, ranked.Count); i++)
            {
                var p = PlayerById(ranked[i].Key);
                if (i < 3) p.Medals[period + "_" + MedalNames[i]] = Medal(p, period + "_" + MedalNames[i]) + 1;
                var w = AddReward(p.Id, prizes[i], 0);
                string text = "You finished " + (i + 1) + " on the " + period + " leaderboard of " + key.Split(':')[1] + " and won " + prizes[i] + " coins";
                AddMessage(p.Id, LeaderboardReward, "Leaderboard prize", () => new
                {
                    imageLink = "-1", rewardMessage = text, coinCount = (w.Paid ? 0 : w.Coin).ToString(), reward_id = w.Id.ToString()
                });
            }
        }
    }

    static int Medal(Player p, string key) => p.Medals.TryGetValue(key, out int n) ? n : 0;

    // ---- Players ----

    Response Versus(Request r)
    {
        var me = Find(r["my_id"]);
        var other = Find(r["other_id"]);
        if (me == null || other == null) return NotFound("unknown player");
        return Json(new { self = VersusData(me), other = VersusData(other), isFriend = me.Follows.Contains(other.Id) });
    }

    static object VersusData(Player p)
    {
        Func<string, string> m = k => Medal(p, k).ToString();
        Func<string, string> total = c => (Medal(p, "events_" + c) + Medal(p, "weekly_" + c) + Medal(p, "daily_" + c)).ToString();
        return new
        {
            name = p.Name, level = p.Level.ToString(), best_score = p.BestScore.ToString(), best_distance = p.MaxDistance.ToString(),
            lbrewards_events_gold = m("events_gold"), lbrewards_events_silver = m("events_silver"), lbrewards_events_bronze = m("events_bronze"),
            lbrewards_weekly_gold = m("weekly_gold"), lbrewards_weekly_silver = m("weekly_silver"), lbrewards_weekly_bronze = m("weekly_bronze"),
            lbrewards_daily_gold = m("daily_gold"), lbrewards_daily_silver = m("daily_silver"), lbrewards_daily_bronze = m("daily_bronze"),
            lbrewards_total_golds = total("gold"), lbrewards_total_silvers = total("silver"), lbrewards_total_bronzes = total("bronze"),
            online_wins = p.Wins.ToString(), online_loses = p.Loses.ToString(), car_count = p.CarCount.ToString(), car_number = p.LastCar
        };
    }

    string Follow(Request r)
    {
        if (Md5(r["other_id"] + r["my_id"] + FollowKey) != r["hash"]) return "hash_miss";
        var me = Find(r["my_id"]);
        var other = Find(r["other_id"]);
        if (me == null || other == null || me == other) return "unknown_player";
        if (me.Follows.Remove(other.Id))
        {
            messages.RemoveAll(m => m.Type == FollowFriend && m.From == me.Id && m.To == other.Id && !m.Read);   // an unread follow is withdrawn
            return "unfollowed";
        }
        me.Follows.Add(other.Id);
        string text = me.Name + " (level " + me.Level + ") follows you now";
        AddMessage(other.Id, FollowFriend, me.Name + " follows you", () => new { imageLink = "-1", name = me.Name, description = text, player_id = me.Id.ToString() }).From = me.Id;
        return "followed";
    }

    object Search(Request r)
    {
        var p = NameHolder(r["name"]);
        return p == null ? new { uID = "", status = "not_found" } : new { uID = p.Id.ToString(), status = "ok" };
    }

    // ---- Fliers (challenges) ----

    /// <summary>The exact score in Soldarix's encoding (src/Soldarix/Encryption), the encode side only.</summary>
    // Not the game's Encrypt: that draws its fillers from UnityEngine.Random, shared with the game, and this runs on another thread.
    string EncodeScore(int score, int fillers)
    {
        string[] codes = { "ijq", "qru", "dei", "cil", "jru", "cqr", "ruy", "ilq", "jie", "dul" };
        const string filler = "cdeijlqru";
        var sb = new StringBuilder().Append(filler[random.Next(9)]);
        foreach (char d in Math.Max(0, score).ToString())
        {
            sb.Append(codes[d - '0']);
            for (int i = 0; i < Math.Min(fillers, 9); i++) sb.Append(filler[random.Next(9)]);
        }
        return sb.ToString();
    }

    Flier FlierById(string id) => fliers.FirstOrDefault(x => x.Id.ToString() == id);

    static string ScoreRange(int score) => (score / 100 * 100) + " - " + (score / 100 * 100 + 100);

    object CreateFlier(Request r)
    {
        var p = Find(r["player_id"]);
        if (Md5(r["player_id"] + r["carID"] + r["score"] + r["distance"] + r["player_level"] + r["forfriend_id"] + MatchKey) != r["hash"]) return Error("hash_miss");
        if (p == null) return Error("Unknown player");
        int forId = r["forfriend_id"].Length == 0 ? -1 : Int(r["forfriend_id"]);
        var receiver = forId == -1 ? null : PlayerById(forId);
        if (forId != -1 && receiver == null) return Error("Unknown receiver");
        p.Level = Math.Max(p.Level, Int(r["player_level"]));
        var f = new Flier
        {
            Id = nextId++, CreatorId = p.Id, Level = Math.Max(1, Int(r["player_level"])), Score = Int(r["score"]),
            Car = Int(r["carID"]), Seed = Int(r["random_seed"]), ForId = forId
        };
        fliers.Add(f);
        if (receiver != null)
            AddMessage(receiver.Id, CompetitionInvite, p.Name + " challenges you", () => new
            {
                imageLink = "-1", inviterName = p.Name, inviterLevel = f.Level.ToString(), scoreRange = ScoreRange(f.Score),
                coinRewardAmount = f.Coin.ToString(), expRewardAmount = f.Exp.ToString(), competitionId = f.Id.ToString(),
                exactScore = f.Score.ToString(), random_seed = f.Seed, carNumber = f.Car, acceptBefore = f.Plays.Any(x => x.PlayerId == receiver.Id)
            });
        return new { error_bool = false, error_text = "", match_id = f.Id.ToString() };
    }

    object FlierList(Request r, bool friends)
    {
        var p = Find(r["player_id"]);
        if (p == null) return new { rows = new object[0] };
        int level = Int(r["player_level"]);
        var list = fliers.Where(f => f.CreatorId != p.Id && !f.Plays.Any(x => x.PlayerId == p.Id)
                                     && (friends ? f.ForId == p.Id || (f.ForId == -1 && p.Follows.Contains(f.CreatorId)) : f.ForId == -1))
                         .OrderBy(f => Math.Abs(f.Level - level)).ThenByDescending(f => f.Id).Take(20);
        return new
        {
            rows = list.Select(f => new
            {
                matchID = f.Id.ToString(), name = PlayerById(f.CreatorId).Name, level = f.Level.ToString(), scoreRange = ScoreRange(f.Score),
                exactScore = EncodeScore(f.Score, 5), coin_amount = f.Coin.ToString(), exp_amount = f.Exp.ToString(), carID = f.Car, random_seed = f.Seed
            }).ToArray()
        };
    }

    object FlierStatus(Request r)
    {
        var p = Find(r["player_id"]);
        var rows = new List<object>();
        if (p != null)
            foreach (var f in Enumerable.Reverse(fliers))
            {
                string creator = PlayerById(f.CreatorId).Name;
                if (f.CreatorId == p.Id && f.Plays.Count == 0)
                    rows.Add(StatusRow(StatusWaiting, "Waiting for a rival", creator, f.Score, "-", "-"));
                foreach (var x in f.Plays.Where(x => f.CreatorId == p.Id || x.PlayerId == p.Id))
                {
                    bool mine = f.CreatorId == p.Id, won = mine ? !x.ChallengerWon : x.ChallengerWon;
                    rows.Add(!x.Done ? StatusRow(StatusWaiting, mine ? "Your rival is driving" : "Waiting for your result", creator, f.Score, PlayerById(x.PlayerId).Name, "-")
                                     : StatusRow(won ? StatusWin : StatusLose, won ? "You won" : "You lost", creator, f.Score, PlayerById(x.PlayerId).Name, x.Score.ToString()));
                }
            }
        return new { rows = rows.ToArray() };
    }

    static object StatusRow(int status, string text, string creator, int creatorScore, string opponent, string opponentScore) =>
        new { intStatus = status, status = text, creatorName = creator, creatorScore = creatorScore.ToString(), opponentName = opponent, opponentScore };

    object Accept(Request r)
    {
        if (Md5(r["player_id"] + r["match_id"] + MatchKey) != r["hash"]) return Error("hash_miss");
        var p = Find(r["player_id"]);
        var f = FlierById(r["match_id"]);
        if (p == null || f == null) return Error("This challenge does not exist");
        if (f.CreatorId == p.Id) return Error("This is your own challenge");
        if (f.ForId != -1 && f.ForId != p.Id) return Error("This challenge is for another player");
        if (f.Plays.Any(x => x.PlayerId == p.Id)) return Error("You already played this challenge");
        f.Plays.Add(new Play { PlayerId = p.Id });
        return Ok();
    }

    object Result(Request r)
    {
        if (Md5(r["player_id"] + r["match_id"] + r["score"] + r["carID"] + r["player_level"] + MatchKey) != r["hash"]) return Error("hash_miss");
        var p = Find(r["player_id"]);
        var f = FlierById(r["match_id"]);
        var play = f?.Plays.FirstOrDefault(x => x.PlayerId == p?.Id);
        if (p == null || f == null) return Error("This challenge does not exist");
        if (play == null) return Error("This challenge was not accepted");
        if (play.Done) return Error("The result was already sent");
        play.Done = true;
        play.Score = Int(r["score"]);
        play.Car = Int(r["carID"]);
        play.Level = Math.Max(1, Int(r["player_level"]));
        play.ChallengerWon = play.Score > f.Score;
        p.Level = Math.Max(p.Level, play.Level);
        var creator = PlayerById(f.CreatorId);
        if (play.ChallengerWon) { p.Wins++; creator.Loses++; } else { p.Loses++; creator.Wins++; }

        var reward = play.ChallengerWon ? null : AddReward(creator.Id, f.Coin, f.Exp);
        string text = play.ChallengerWon
            ? p.Name + " beat your score; you get " + f.Coin / 10 + " coins for your flier"
            : "Your flier held against " + p.Name + ": " + f.Coin + " coins and " + f.Exp + " exp are yours";
        AddMessage(creator.Id, CompetitionResult, play.ChallengerWon ? p.Name + " beat your flier" : "Your flier beat " + p.Name, () => new
        {
            title = play.ChallengerWon ? "You lost" : "You won",
            opponentName = p.Name, myName = creator.Name, opponentScore = play.Score.ToString(), myScore = f.Score.ToString(),
            opponentRank = play.Level.ToString(), myRank = f.Level.ToString(), opponentCar = play.Car, myCar = f.Car,
            rewardMessage = text, isReward = reward != null && !reward.Paid, reward_id = reward?.Id.ToString() ?? ""
        }, play.ChallengerWon ? f.Coin / 10 : 0);
        return new
        {
            error_bool = false, error_text = "", result = play.ChallengerWon ? "win" : "lose",
            coin = play.ChallengerWon ? f.Coin.ToString() : "0", exp = play.ChallengerWon ? f.Exp.ToString() : "0"
        };
    }

    // ---- Inbox, rewards, gift codes ----

    object Inbox(Request r)
    {
        // The first listing leaves at start beside Init_online, with player_id 0: then the device names the player.
        var p = Find(r["player_id"]) ?? (r["uID"].Length > 0 ? ByDevice(r["uID"]) : null);
        if (p == null || (r["uID"].Length > 0 && p.DeviceId != r["uID"])) return new { messageButtons = new object[0] };
        var rows = messages.Where(m => m.To == p.Id).Reverse().Select(m =>
        {
            var row = new { title = m.Title, link = BaseUrl + "Message?id=" + m.Id, isNew = m.Read ? 0 : 1, type = m.Type, loseCoin = m.LoseCoin };
            m.LoseCoin = 0;   // paid once: the client adds it each time it lists the message
            return row;
        }).ToArray();
        return new { messageButtons = rows };
    }

    Response MessageDetail(Request r)
    {
        var m = messages.FirstOrDefault(x => x.Id.ToString() == r["id"]);
        if (m == null) return NotFound("unknown message");
        m.Read = true;
        return Json(m.Detail());
    }

    object GetReward(Request r)
    {
        var p = Find(r["player_id"]);
        var w = rewards.FirstOrDefault(x => x.Id.ToString() == r["id"]);
        if (p == null || w == null || w.PlayerId != p.Id || w.Paid || p.DeviceId != r["uID"]) return new { coin_amount = "0", exp_amount = "0" };
        w.Paid = true;
        return new { coin_amount = w.Coin.ToString(), exp_amount = w.Exp.ToString() };
    }

    object GiftCode(Request r)
    {
        string code = r["gc"].Trim();
        if (!GiftCodes.TryGetValue(code, out var g)) return new { type = -1, amount = "0", index = 0, description = "This code is not valid" };
        if (!usedCodes.Add(r["uID"] + "|" + code.ToLowerInvariant())) return new { type = -1, amount = "0", index = 0, description = "This code was already used" };
        return new { type = g.type, amount = g.amount.ToString(), index = g.index, description = g.description };
    }
}
