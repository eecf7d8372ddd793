// Game server stand-in: the routes (game API under /game/, kill switch, test controls) and the in-memory accounts, tokens and profiles (with the acceptance of the terms, the currencies, potions and inventory: planeswalkers, cards, decks; the referral, the customization, the daily reward claimed and the activity log's messages with their gifts; the story's encounters won, a story fight abandoned or left unended leaving its planeswalker a tenth of its health), the store's catalog, the words refused in a name, the rewards of a referral code and of an invite, the guilds the players create, join and leave, the rewards of the story fights' objectives granted, the game data's events listed, joined and the player's score in each, and the claimable rewards claimed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using MTGPQ.Data;

namespace GameServer
{
    public class Server
    {
        private const string ServerVersion = "1.0.0";
        private const string DataVersion = "1.0.0.1";

        private class Account
        {
            public int Id;
            public string Identifier;
            public string Password;
            public string Token;
            public bool Initialized;
            public bool AcceptedAgreement;
            public string Name;
            // The currencies, potions and inventory the profile keeps (store purchases, potions)
            public Dictionary<string, int> Currencies = new Dictionary<string, int>();
            public int MaxPotions = DefaultMaxPotions;
            public int PotionsUsed;
            public long PotionsTimestamp;
            public List<Item> Inventory = new List<Item>();
            public int LastItemId;
            public int GuildId;
            // The player left a guild: its membership is kept without a guild
            public bool LeftGuild;
            public string ReferralCode;
            public string ReferrerId = string.Empty;
            public int RewardedInviteCount;
            public JsonElement? CustomData;
            public int DailyRewardIndex;
            public long DailyRewardLastClaimed;
            public List<Message> Messages = new List<Message>();
            // The objectives of story fights whose rewards were granted
            public HashSet<string> CompletedObjectives = new HashSet<string>();
            // The story's encounters won (how many times), and the planeswalker of the story fight started (until
            // it ends or is abandoned; null when none is open)
            public Dictionary<string, int> EncountersWon = new Dictionary<string, int>();
            public string FightPlaneswalkerId;
            // The events joined (by the server's event id) with the player's score in each
            public Dictionary<int, int> EventScores = new Dictionary<int, int>();
        }

        // A message of the player's activity log, as a test put it (/control/message), with the soft currency its gift holds
        private class Message
        {
            public string Id;
            public JsonElement Content;
            public string GiftId;
            public int GiftSoftCurrency;
            public bool Claimed;
        }

        // A guild the players created, with its members' account ids (the first is its leader).
        private class Guild
        {
            public int Id;
            public string Name;
            public string IconId;
            public bool IsPrivate;
            public string CreatedAt;
            public List<int> Members = new List<int>();
        }

        // An item of an account's inventory: a card (its quantity) or a planeswalker (the damage it took)
        private class Item
        {
            public int Id;
            public string StaticId;
            public string Type;
            public int Quantity;
            public int DamagesTaken;
            // The properties the client or a test gave the item (a deck as the client saved it, a planeswalker's custom decks)
            public string Properties;
        }

        // A product of the store's catalog as the game's backoffice publishes it (POST /control/product): its price in a currency, and what it grants
        private class CatalogProduct
        {
            public string Currency;
            public int Price;
            public List<string[]> Rewards = new List<string[]>();
        }

        // The potions a new profile has, as the server's default profile gives them
        private const int DefaultMaxPotions = 3;
        private static readonly string[] s_currencies = { "soft", "hard", "elite", "basic", "premium" };
        private readonly Dictionary<string, CatalogProduct> _catalog = new Dictionary<string, CatalogProduct>();
        // The words the backoffice refuses in a player's name (POST /control/blacklist), the rewards of a referral code entered (POST /control/referral) and of an invite (POST /control/referral-invite)
        private readonly HashSet<string> _refusedWords = new HashSet<string>();
        private List<string[]> _referralRewards = new List<string[]>();
        private List<string[]> _inviteRewards = new List<string[]>();

        // Routes of the game API answered without a token; every other /game/ route needs "Authorization: Bearer <token>".
        private static readonly HashSet<string> s_openRoutes = new HashSet<string>
        {
            "qa/time",
            "version",
            "access",
            "accounts/credentials",
            "accounts/guest",
            "accounts/guest/fake",
            "accounts/guest/token",
            "accounts/facebook",
            "accounts/facebook/token"
        };

        private readonly GameDataFiles _gameData = GameDataFiles.Load();
        private readonly Random _random = new Random();
        private readonly Dictionary<string, Account> _accountsByIdentifier = new Dictionary<string, Account>();
        private readonly Dictionary<string, Account> _accountsByToken = new Dictionary<string, Account>();
        private int _lastAccountId;
        private readonly Dictionary<int, Guild> _guilds = new Dictionary<int, Guild>();
        private int _lastGuildId;
        private int _lastMessageId;
        private bool _killSwitchOn;
        // The events are on from the stand-in's start
        private readonly DateTimeOffset _eventsStart = DateTimeOffset.UtcNow;

        public bool StopRequested { get; private set; }

        public void Handle(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string verb = request.HttpMethod;
            string path = request.Url.AbsolutePath;
            int status;
            string body;

            if (path.StartsWith("/game/"))
            {
                status = HandleGame(verb, path.Substring("/game/".Length), request, out body);
            }
            else if (verb == "GET" && path == "/killswitch/mtgpq")
            {
                status = 200;
                body = KillSwitch();
            }
            else if (verb == "POST" && path.StartsWith("/control/"))
            {
                status = HandleControl(path.Substring("/control/".Length), request, out body);
            }
            else
            {
                status = 404;
                body = Error("NotFound", "No route " + verb + " " + path, 404);
            }

            Console.WriteLine(verb + " " + request.Url.PathAndQuery + " -> " + status);
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            try
            {
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json; charset=utf-8";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
            catch (Exception e) when (e is ObjectDisposedException || e is HttpListenerException)
            {
                // The listener already answered (e.g. 411 to a POST without Content-Length) or the client went away.
                Console.WriteLine("  answer not sent: " + e.GetType().Name);
            }
        }

        private int HandleGame(string verb, string route, HttpListenerRequest request, out string body)
        {
            if (verb == "GET" && route == "version")
            {
                body = Json(new { dataVersion = DataVersion, serverVersion = ServerVersion });
                return 200;
            }
            if (verb == "POST" && route == "accounts/credentials")
            {
                body = GenerateCredentials();
                return 200;
            }
            if (verb == "POST" && (route == "accounts/guest" || route == "accounts/guest/token"))
            {
                Account account;
                if (!_accountsByIdentifier.TryGetValue(request.QueryString["id"] ?? string.Empty, out account) || account.Password != request.QueryString["password"])
                {
                    body = Error("Unauthorized", "Unknown guest id or wrong password", 401);
                    return 401;
                }
                NewToken(account);
                // A story fight left unended when the player logs in again
                if (route == "accounts/guest" && account.FightPlaneswalkerId != null)
                {
                    LeaveTenthOfHealth(account);
                }
                body = route == "accounts/guest" ? InitGuest(account) : Json(AccountJson(account, false));
                return 200;
            }
            if (s_openRoutes.Contains(route))
            {
                body = "{}";
                return 200;
            }

            Account caller = Caller(request);
            if (caller == null)
            {
                body = Error("Unauthorized", "Missing or unknown token", 401);
                return 401;
            }
            if (verb == "GET" && route == "profile")
            {
                body = Json(new { profile = ProfileJson(caller), inventory = InventoryJson(caller) });
                return 200;
            }

            if (verb == "PUT" && route == "profile/terms")
            {
                caller.AcceptedAgreement = request.QueryString["accept"] == "true";
                body = Json(new { profile = ProfileJson(caller), inventory = InventoryJson(caller) });
                return 200;
            }

            if (verb == "PUT" && route == "profile/name")
            {
                string name = request.QueryString["name"] ?? string.Empty;
                if (_refusedWords.Any(word => name.IndexOf(word, StringComparison.OrdinalIgnoreCase) >= 0))
                {
                    body = Error("NotAcceptable", "The name holds a refused word", 406);
                    return 406;
                }
                caller.Name = name;
                body = "{}";
                return 200;
            }

            if (verb == "POST" && (IsRoute(route, "encounters/", "/start") || IsRoute(route, "events/", "/encounter/start")))
            {
                body = StartEncounter(caller, request);
                if (!route.StartsWith("encounters/"))
                {
                    caller.FightPlaneswalkerId = null;
                }
                return 200;
            }

            // The end of a story or event fight
            if (verb == "POST" && IsRoute(route, "encounters/", "/end"))
            {
                body = EndEncounter(caller, route.Substring("encounters/".Length, route.Length - "encounters/".Length - "/end".Length), request);
                return 200;
            }

            // The player's tutorials set: the game data ships no tutorial reward, so none is granted
            if (verb == "PUT" && route == "profile/tutorial")
            {
                body = Json(new { rewards = new string[0] });
                return 200;
            }

            // A story fight abandoned, whatever damage the client sent
            if (verb == "POST" && route == "encounters/abandon")
            {
                LeaveTenthOfHealth(caller);
                body = "{}";
                return 200;
            }

            if (verb == "POST" && IsRoute(route, "store/products/", "/buy"))
            {
                return StoreBuy(caller, route.Substring("store/products/".Length, route.Length - "store/products/".Length - "/buy".Length), request, out body);
            }

            if (verb == "POST" && IsRoute(route, "planeswalkers/", "/regenerate"))
            {
                return RegeneratePlaneswalker(caller, route.Substring("planeswalkers/".Length, route.Length - "planeswalkers/".Length - "/regenerate".Length), out body);
            }

            if (verb == "PUT" && route == "profile/custom-data")
            {
                // The player's customization (avatar, title...) as the client sent it
                using (var reader = new System.IO.StreamReader(request.InputStream, Encoding.UTF8))
                {
                    caller.CustomData = JsonDocument.Parse(reader.ReadToEnd()).RootElement.Clone();
                }
                body = Json(new { profile = ProfileJson(caller), inventory = new object[0] });
                return 200;
            }

            if (verb == "GET" && route == "messages")
            {
                List<object> messages = new List<object>();
                foreach (Message message in caller.Messages)
                {
                    messages.Add(MessageJson(message));
                }
                body = Json(new { messages = messages });
                return 200;
            }

            if (verb == "POST" && IsRoute(route, "messages/", "/gift/claim"))
            {
                // A gift is added to the profile once
                string messageId = route.Substring("messages/".Length, route.Length - "messages/".Length - "/gift/claim".Length);
                Message message = caller.Messages.Find(m => m.Id == messageId);
                if (message == null || message.GiftId == null || message.Claimed)
                {
                    body = Error("BadRequest", "No gift to claim in message " + messageId, 400);
                    return 400;
                }
                message.Claimed = true;
                caller.Currencies["soft"] = Currency(caller, "soft") + message.GiftSoftCurrency;
                body = Json(new { profile = ProfileJson(caller), inventory = new object[0] });
                return 200;
            }

            if (verb == "POST" && route == "referral/code")
            {
                // A code names its account as the caller's referrer, once, and not the caller's own
                string code = request.QueryString["code"];
                Account referrer = null;
                foreach (Account account in _accountsByIdentifier.Values)
                {
                    if (!string.IsNullOrEmpty(code) && account.ReferralCode == code)
                    {
                        referrer = account;
                    }
                }
                if (referrer == null || referrer == caller || caller.ReferrerId != string.Empty)
                {
                    body = Error("BadRequest", "Invalid referral code", 400);
                    return 400;
                }
                caller.ReferrerId = referrer.Id.ToString();
                referrer.RewardedInviteCount++;
                // The rewards the backoffice set for a code entered: currencies added to the profile, items to the inventory
                foreach (string[] reward in _referralRewards)
                {
                    Grant(caller, reward[0], reward[1], int.Parse(reward[2]));
                }
                Func<string, int> added = currency => _referralRewards.FindAll(r => r[0] == currency).ConvertAll(r => int.Parse(r[2])).Sum();
                object[] addedItems = caller.Inventory.FindAll(item => _referralRewards.Exists(r => r[0] == item.Type && r[1] == item.StaticId)).ConvertAll(ItemJson).ToArray();
                object addedRewards = new { addedItems = addedItems, addedSoftCurrency = added("soft"), addedHardCurrency = added("hard"), addedEliteCurrency = added("elite") };
                body = Json(new { profile = ProfileJson(caller), addedRewards = addedRewards, referrerId = caller.ReferrerId, primaryReferrerId = string.Empty });
                return 200;
            }

            // An invite rewarded with what the backoffice set (POST /control/referral-invite), up to the game data's rewarded_invite_max_count
            if (verb == "GET" && route == "referral/invite")
            {
                if (caller.RewardedInviteCount >= _gameData.RewardedInviteMaxCount)
                {
                    body = Error("BadRequest", "No invite left to reward", 400);
                    return 400;
                }
                caller.RewardedInviteCount++;
                _inviteRewards.ForEach(reward => Grant(caller, reward[0], reward[1], int.Parse(reward[2])));
                body = Json(new { profile = ProfileJson(caller), inventory = InventoryJson(caller) });
                return 200;
            }

            if (verb == "POST" && route == "guilds")
            {
                Guild guild = new Guild
                {
                    Id = ++_lastGuildId,
                    Name = request.QueryString["name"],
                    IconId = request.QueryString["iconId"],
                    IsPrivate = request.QueryString["isPrivate"] == "true",
                    CreatedAt = DateTimeOffset.UtcNow.ToString("o")
                };
                _guilds[guild.Id] = guild;
                LeaveGuild(caller);
                guild.Members.Add(caller.Id);
                caller.GuildId = guild.Id;
                body = Json(new { guild = GuildJson(guild) });
                return 200;
            }

            if (verb == "PUT" && IsRoute(route, "planeswalkers/", "/deck"))
            {
                body = UpdateDeck(caller, route.Substring("planeswalkers/".Length, route.Length - "planeswalkers/".Length - "/deck".Length), ReadBody(request));
                return 200;
            }

            if (verb == "POST" && route == "qa/currency")
            {
                // The client names a currency "basicCurrency", the profile keeps it as "basic"
                string currency = request.QueryString["currency"].Replace("Currency", string.Empty);
                int amount;
                int.TryParse(request.QueryString["amount"], out amount);
                caller.Currencies[currency] = Currency(caller, currency) + amount;
                body = "{}";
                return 200;
            }

            if (verb == "GET" && (route == "profile/guild" || IsRoute(route, "players/", "/guild")))
            {
                Account player = route == "profile/guild" ? caller : AccountById(route.Substring("players/".Length, route.Length - "players/".Length - "/guild".Length));
                Guild guild;
                if (player != null && player.LeftGuild && !_guilds.ContainsKey(player.GuildId))
                {
                    body = "{}";
                    return 200;
                }
                if (player == null || !_guilds.TryGetValue(player.GuildId, out guild))
                {
                    body = Error("NotFound", "The player has no guild", 404);
                    return 404;
                }
                body = Json(new { guild = GuildJson(guild) });
                return 200;
            }

            int guildRouteId;
            if (verb == "GET" && route.StartsWith("guilds/") && int.TryParse(route.Substring("guilds/".Length), out guildRouteId))
            {
                Guild guild;
                if (!_guilds.TryGetValue(guildRouteId, out guild))
                {
                    body = Error("NotFound", "No guild " + route.Substring("guilds/".Length), 404);
                    return 404;
                }
                body = Json(new { guild = GuildJson(guild) });
                return 200;
            }

            if (verb == "POST" && IsRoute(route, "guilds/", "/members"))
            {
                Guild guild;
                int guildId;
                if (!int.TryParse(route.Substring("guilds/".Length, route.Length - "guilds/".Length - "/members".Length), out guildId) || !_guilds.TryGetValue(guildId, out guild))
                {
                    body = Error("NotFound", "No guild " + guildId, 404);
                    return 404;
                }
                LeaveGuild(caller);
                guild.Members.Add(caller.Id);
                caller.GuildId = guild.Id;
                body = "{}";
                return 200;
            }

            if (verb == "DELETE" && route.StartsWith("guilds/") && route.Contains("/members/"))
            {
                string[] parts = route.Split('/');
                Guild guild;
                int guildId;
                Account player = parts.Length == 4 ? AccountById(parts[3]) : null;
                if (!int.TryParse(parts[1], out guildId) || !_guilds.TryGetValue(guildId, out guild) || player == null || player.GuildId != guildId)
                {
                    body = Error("NotFound", "No such member of the guild", 404);
                    return 404;
                }
                LeaveGuild(player);
                body = "{}";
                return 200;
            }

            if (verb == "POST" && route == "store/boosters/craft")
            {
                return CraftBooster(caller, request, out body);
            }

            if (verb == "POST" && route == "profile/cards/convert-duplicates")
            {
                body = ConvertDuplicateCards(caller);
                return 200;
            }

            // The events on: every event of the game data, on from the stand-in's start for a week; the events the player joined, with its score
            if (verb == "GET" && route == "events")
            {
                body = Json(new { eventList = _gameData.Events.Select((staticId, index) => new { id = index + 1, staticId = staticId, nodeList = _gameData.EventNodes[staticId],
                    startDate = _eventsStart.ToUnixTimeMilliseconds(), endDate = _eventsStart.AddDays(7).ToUnixTimeMilliseconds() }) });
                return 200;
            }

            if (verb == "GET" && route == "profile/events")
            {
                body = Json(new { extendedUserEvents = caller.EventScores.Keys.Select(eventId => UserEventJson(caller, eventId)) });
                return 200;
            }

            // An event joined: its nodes' encounters listed in the player's progress; an event joined already is a conflict (409). The
            // price of joining is the event's static GameEventData, which the game data cannot ship: nothing is taken
            if (verb == "POST" && IsRoute(route, "events/", "/join"))
            {
                int eventId;
                int.TryParse(route.Substring("events/".Length, route.Length - "events/".Length - "/join".Length), out eventId);
                if (eventId < 1 || eventId > _gameData.Events.Count)
                {
                    body = Error("NotFound", "No event " + eventId, 404);
                    return 404;
                }
                if (caller.EventScores.ContainsKey(eventId))
                {
                    body = Error("Conflict", "Event " + eventId + " joined already", 409);
                    return 409;
                }
                caller.EventScores[eventId] = 0;
                body = Json(UserEventJson(caller, eventId));
                return 200;
            }

            // A quick battle's opponent: the stand-in keeps no other player to match, so it answers that it found none (539)
            if (verb == "GET" && IsRoute(route, "events/", "/opponent"))
            {
                body = Error("NoMatchFound", "No opponent found", 539);
                return 539;
            }

            // An event's leaderboard: the caller alone in its room, with no score kept
            if (verb == "GET" && IsRoute(route, "events/", "/leaderboard"))
            {
                object entry = new { name = caller.Name ?? string.Empty, rank = 0, score = 0 };
                body = Json(new { userPosition = 0, top10 = new[] { entry }, userLeaderboard = new[] { entry } });
                return 200;
            }

            // The daily reward claimed: the profile keeps which day it was and when; the game data ships no daily reward, so nothing is granted
            if (verb == "POST" && route == "rewards/daily/claim")
            {
                caller.DailyRewardIndex++;
                caller.DailyRewardLastClaimed = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
                body = Json(new { profile = ProfileJson(caller), inventory = new object[0] });
                return 200;
            }

            // A claimable reward of the inventory claimed: the cards of its product, once
            if (verb == "POST" && IsRoute(route, "rewards/", "/claim"))
            {
                return ClaimReward(caller, route.Substring("rewards/".Length, route.Length - "rewards/".Length - "/claim".Length), out body);
            }

            // QA: every card of the game data in the inventory
            if (verb == "POST" && route == "qa/cards/unlock-all")
            {
                foreach (string cardId in _gameData.Cards.Keys)
                {
                    if (Quantity(CardItem(caller, cardId)) == 0)
                    {
                        Grant(caller, "card", cardId, 1);
                    }
                }
                body = "{}";
                return 200;
            }

            // Plain stand-in: every other route of the game API answers an empty struct.
            body = "{}";
            return 200;
        }

        // Test controls, not part of the game's API.
        private int HandleControl(string route, HttpListenerRequest request, out string body)
        {
            body = "{}";
            switch (route)
            {
                case "killswitch":
                    _killSwitchOn = request.QueryString["on"] == "true";
                    return 200;
                case "expire-tokens":
                    _accountsByToken.Clear();
                    foreach (Account account in _accountsByIdentifier.Values)
                    {
                        account.Token = null;
                    }
                    return 200;
                case "message":
                    {
                        // A message for an account's activity log: the body is the message as the client reads it; "softCurrency" is its gift
                        Account account = AccountById(request.QueryString["accountId"]);
                        if (account == null)
                        {
                            body = Error("NotFound", "No account " + request.QueryString["accountId"], 404);
                            return 404;
                        }
                        Message message = new Message { Id = "message_" + (++_lastMessageId) };
                        using (var reader = new System.IO.StreamReader(request.InputStream, Encoding.UTF8))
                        {
                            message.Content = JsonDocument.Parse(reader.ReadToEnd()).RootElement.Clone();
                        }
                        int gift;
                        if (int.TryParse(request.QueryString["softCurrency"], out gift))
                        {
                            message.GiftId = "gift_" + _lastMessageId;
                            message.GiftSoftCurrency = gift;
                        }
                        account.Messages.Add(message);
                        body = Json(new { id = message.Id });
                        return 200;
                    }
                case "items":
                    // Items put in an account's inventory (the account of the token given, or of the guest identifier id=), answered with their ids
                    Account owner = ControlAccount(request);
                    if (owner == null)
                    {
                        body = Error("NotFound", "No account of that token", 404);
                        return 404;
                    }
                    List<object> items = new List<object>();
                    foreach (JsonNode node in JsonNode.Parse(ReadBody(request)).AsArray())
                    {
                        Item item = new Item { Id = ++owner.LastItemId, StaticId = (string)node["static_id"], Type = (string)node["type"], Properties = (string)node["properties"] };
                        item.Quantity = JsonNode.Parse(item.Properties ?? "{}")["quantity"]?.GetValue<int>() ?? 1;
                        owner.Inventory.Add(item);
                        items.Add(ItemJson(item));
                    }
                    body = Json(items);
                    return 200;
                case "stop":
                    StopRequested = true;
                    return 200;
                case "product":
                    return SetCatalogProduct(request, out body);
                case "profile":
                    return SetProfile(request, out body);
                case "blacklist":
                    _refusedWords.Add(request.QueryString["word"] ?? string.Empty);
                    return 200;
                case "referral":
                    // POST /control/referral?rewards=type:staticId:amount,...
                    _referralRewards = Rewards(request);
                    return 200;
                case "referral-invite":
                    _inviteRewards = Rewards(request);
                    return 200;
                case "guild":
                    {
                        // A guild another player made (POST /control/guild?id=&name=), kept if one has that id already
                        int id;
                        int.TryParse(request.QueryString["id"], out id);
                        if (!_guilds.ContainsKey(id))
                        {
                            _guilds[id] = new Guild { Id = id, Name = request.QueryString["name"], IconId = string.Empty, CreatedAt = DateTimeOffset.UtcNow.ToString("o") };
                        }
                        _lastGuildId = Math.Max(_lastGuildId, id);
                        body = Json(new { guild = GuildJson(_guilds[id]) });
                        return 200;
                    }
                default:
                    body = Error("NotFound", "No control " + route, 404);
                    return 404;
            }
        }

        private string GenerateCredentials()
        {
            Account account = new Account
            {
                Id = ++_lastAccountId,
                Identifier = Guid.NewGuid().ToString("N"),
                Password = Guid.NewGuid().ToString("N"),
                ReferralCode = Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant()
            };
            _accountsByIdentifier[account.Identifier] = account;
            return Json(new { identifier = account.Identifier, password = account.Password });
        }

        private string InitGuest(Account account)
        {
            bool isNew = !account.Initialized;
            account.Initialized = true;
            return Json(new { account = AccountJson(account, isNew), profile = ProfileJson(account), inventory = InventoryJson(account) });
        }

        private static bool IsRoute(string route, string prefix, string suffix)
        {
            return route.Length > prefix.Length + suffix.Length && route.StartsWith(prefix) && route.EndsWith(suffix)
                && route.IndexOf('/', prefix.Length) == route.Length - suffix.Length;
        }

        // The start of a story or event fight: the profile and the fighting planeswalker's item (kept for the fight), as the
        // inventory holds it; one the inventory does not hold carries the planeswalker id the client sent and no static data.
        private string StartEncounter(Account account, HttpListenerRequest request)
        {
            int planeswalkerId;
            int.TryParse(request.QueryString["planeswalkerId"], out planeswalkerId);
            account.FightPlaneswalkerId = planeswalkerId.ToString();
            Item item = account.Inventory.Find(i => i.Type == "planeswalker" && i.Id == planeswalkerId);
            object planeswalker = item != null ? ItemJson(item) : new { id = planeswalkerId, static_id = string.Empty, type = "planeswalker", properties = "{}" };
            return Json(new { profile = ProfileJson(account), planeswalker = planeswalker });
        }

        // The end of a story fight: a fight won grants the rewards (in the shipped game data) of the objectives the client completed
        // in it, once each, and counts in the encounter's wins; a fight lost grants the encounter's rewards on lost; the stand-in
        // grants the currencies a reward gives. The planeswalker keeps the damage the client sent. An event fight won adds, at each
        // win, the event score of the objectives completed to the player's score in the events joined
        private string EndEncounter(Account account, string encounterId, HttpListenerRequest request)
        {
            account.FightPlaneswalkerId = null;
            KeepDamage(account, request.QueryString["planeswalkerId"], request.QueryString["damageTaken"]);
            List<RewardData> rewardsOnLost;
            if (request.QueryString["win"] != "true" && _gameData.RewardsOnLost.TryGetValue(encounterId, out rewardsOnLost))
            {
                rewardsOnLost.ForEach(reward => GrantCurrency(account, reward));
            }
            if (request.QueryString["win"] == "true")
            {
                int won;
                account.EncountersWon.TryGetValue(encounterId, out won);
                account.EncountersWon[encounterId] = won + 1;
                foreach (string objectiveId in (request.QueryString["completedObjectiveIds"] ?? string.Empty).Split(',', StringSplitOptions.RemoveEmptyEntries))
                {
                    List<RewardData> rewards;
                    if (account.CompletedObjectives.Add(objectiveId) && _gameData.ObjectiveRewards.TryGetValue(objectiveId, out rewards))
                    {
                        foreach (RewardData reward in rewards)
                        {
                            GrantCurrency(account, reward);
                        }
                    }
                    // The event score of an event encounter's objective, in each joined event holding the encounter's node
                    int score;
                    if (_gameData.ObjectiveEventScores.TryGetValue(objectiveId, out score))
                    {
                        foreach (int eventId in account.EventScores.Keys.Where(eventId => _gameData.EventNodes[_gameData.Events[eventId - 1]].Contains(encounterId)).ToList())
                        {
                            account.EventScores[eventId] += score;
                        }
                    }
                }
            }
            return Json(new { profile = ProfileJson(account), inventory = InventoryJson(account), xpChanges = new object[0], masteredCardIds = new int[0] });
        }

        // The damage the client sent for a planeswalker of the inventory, kept
        private static void KeepDamage(Account account, string planeswalkerId, string damage)
        {
            Item planeswalker = account.Inventory.Find(item => item.Type == "planeswalker" && item.Id.ToString() == planeswalkerId);
            if (planeswalker != null)
            {
                int.TryParse(damage, out planeswalker.DamagesTaken);
            }
        }

        // A story fight abandoned, or left unended when the player logs in again, leaves its planeswalker a tenth of the
        // health it had (the game data's planeswalker_base_hp less the damage it took), rounded as Mathf.RoundToInt
        private void LeaveTenthOfHealth(Account account)
        {
            Item planeswalker = account.Inventory.Find(item => item.Type == "planeswalker" && item.Id.ToString() == account.FightPlaneswalkerId);
            account.FightPlaneswalkerId = null;
            if (planeswalker != null)
            {
                int health = Math.Max(0, _gameData.PlaneswalkerBaseHp - planeswalker.DamagesTaken);
                planeswalker.DamagesTaken = _gameData.PlaneswalkerBaseHp - (int)Math.Round(health * 0.1f);
            }
        }

        // An event the player joined as the client reads it: the player's score, and the progress listing the encounters of its nodes with their objectives
        private object UserEventJson(Account account, int eventId)
        {
            return new
            {
                userEvent = new { eventId = eventId, score = account.EventScores[eventId] },
                progression = new { encounters = _gameData.EventNodes[_gameData.Events[eventId - 1]].Select(node => new { id = node,
                    objectives = _gameData.EncounterObjectives[node].Select(objective => new { id = objective }) }), objectives = new object[0], chapters = new object[0] },
            };
        }

        private static void GrantCurrency(Account account, RewardData reward)
        {
            switch (reward.RewardType)
            {
                case RewardType.CurrencySoft:
                    Grant(account, "soft", null, reward.Amount);
                    break;
                case RewardType.CurrencyHard:
                    Grant(account, "hard", null, reward.Amount);
                    break;
                case RewardType.CurrencyElite:
                    Grant(account, "elite", null, reward.Amount);
                    break;
            }
        }

        // A product bought with the game's currency: its price taken from the currency the profile keeps, its rewards granted;
        // refused when the product is not in the catalog or the profile has not the price.
        private int StoreBuy(Account account, string productId, HttpListenerRequest request, out string body)
        {
            CatalogProduct product;
            if (!_catalog.TryGetValue(productId, out product))
            {
                body = Error("NotFound", "No product " + productId, 404);
                return 404;
            }
            int quantity;
            if (!int.TryParse(request.QueryString["quantity"], out quantity) || quantity < 1)
            {
                quantity = 1;
            }
            int price = product.Price * quantity;
            if (Currency(account, product.Currency) < price)
            {
                // Not 409: the client takes a 409 for a purchase already processed
                body = Error("NotEnoughCurrency", "Not enough " + product.Currency + " currency", 400);
                return 400;
            }
            account.Currencies[product.Currency] = Currency(account, product.Currency) - price;
            for (int i = 0; i < quantity; i++)
            {
                foreach (string[] reward in product.Rewards)
                {
                    Grant(account, reward[0], reward[1], int.Parse(reward[2]));
                }
            }
            body = Json(new { profile = ProfileJson(account), inventory = InventoryJson(account), objectiveRewardLogList = new object[0] });
            return 200;
        }

        // A potion used on a planeswalker of the inventory: its damage healed; the potions used count again from a new day
        private int RegeneratePlaneswalker(Account account, string planeswalkerId, out string body)
        {
            Item planeswalker = account.Inventory.Find(item => item.Type == "planeswalker" && item.Id.ToString() == planeswalkerId);
            if (planeswalker == null)
            {
                body = Error("NotFound", "No planeswalker " + planeswalkerId, 404);
                return 404;
            }
            long now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            if (DateTimeOffset.FromUnixTimeMilliseconds(account.PotionsTimestamp).UtcDateTime.Date < DateTime.UtcNow.Date)
            {
                account.PotionsUsed = 0;
            }
            account.PotionsUsed++;
            account.PotionsTimestamp = now;
            planeswalker.DamagesTaken = 0;
            body = Json(new { profile = ProfileJson(account), planeswalker = ItemJson(planeswalker) });
            return 200;
        }

        // A deck the client saved for one of its planeswalkers: kept as the client sent it (a new one gets an item id and joins the
        // planeswalker's custom decks), answered with its id
        private string UpdateDeck(Account account, string planeswalkerId, string json)
        {
            System.Text.Json.Nodes.JsonObject deck = System.Text.Json.Nodes.JsonNode.Parse(json).AsObject();
            string id = (string)deck["id"];
            Item item = account.Inventory.Find(i => i.Type == "deck" && i.Id.ToString() == id);
            if (item == null)
            {
                item = new Item { Id = ++account.LastItemId, StaticId = (string)deck["staticId"] ?? string.Empty, Type = "deck" };
                account.Inventory.Add(item);
                deck["id"] = item.Id.ToString();
                Item planeswalker = account.Inventory.Find(i => i.Type == "planeswalker" && i.Id.ToString() == planeswalkerId);
                if (planeswalker != null)
                {
                    System.Text.Json.Nodes.JsonObject properties = System.Text.Json.Nodes.JsonNode.Parse(planeswalker.Properties ?? "{}").AsObject();
                    System.Text.Json.Nodes.JsonArray customDecks = properties["customDecks"] as System.Text.Json.Nodes.JsonArray;
                    if (customDecks == null)
                    {
                        properties["customDecks"] = customDecks = new System.Text.Json.Nodes.JsonArray();
                    }
                    customDecks.Add(item.Id);
                    planeswalker.Properties = properties.ToJsonString();
                }
            }
            item.Properties = deck.ToJsonString();
            return "{\"deck\":" + item.Properties + "}";
        }

        // A booster crafted from the format's crafting currency: its price from the game data's crafting cost (the format's cost
        // times the colour's, the rarity's and, without duplicates, the NoDuplicate factors), its cards drawn by weight among the
        // salvage booster's cards of the format's card sets, the rarity and the colour (not owned yet, without duplicates)
        private int CraftBooster(Account account, HttpListenerRequest request, out string body)
        {
            FormatType format = Enum.Parse<FormatType>(request.QueryString["format"]);
            ManaColor color = Enum.Parse<ManaColor>(request.QueryString["color"]);
            Rarity rarity = Enum.Parse<Rarity>(request.QueryString["rarity"]);
            bool noDuplicates = request.QueryString["noDuplicates"] == "true";
            SalvageConversionData cost = _gameData.CraftingCost;
            CardSetData cardSet = _gameData.CardSets.Find(set => set.Format == format);
            double formatCost;
            if (cost == null || cardSet == null || _gameData.SalvageBoosters.Count == 0 || !cost.Format.TryGetValue(format, out formatCost))
            {
                body = Error("NotFound", "No booster to craft in format " + format, 404);
                return 404;
            }
            int price = (int)Math.Round(formatCost * cost.Color[color] * cost.Rarity[rarity] * (noDuplicates ? cost.NoDuplicate : 1));
            string currency = GameDataFiles.CurrencyName(cardSet.CraftingCurrency);
            if (Currency(account, currency) < price)
            {
                body = Error("BadRequest", "Not enough " + currency, 400);
                return 400;
            }

            BoosterProductData booster = _gameData.SalvageBoosters[0];
            List<CardWeightData> candidates = booster.Weights.FindAll(weight =>
            {
                CardData card;
                return weight.Weight > 0 && _gameData.Cards.TryGetValue(weight.CardId, out card)
                    && _gameData.CardSetOf(card) != null && _gameData.CardSetOf(card).Format == format && card.Rarity == rarity
                    && _gameData.HasColor(card.Id, color) && !(noDuplicates && Quantity(CardItem(account, card.Id)) > 0);
            });
            if (candidates.Count == 0)
            {
                body = Error("BadRequest", "No card to craft", 400);
                return 400;
            }

            account.Currencies[currency] = Currency(account, currency) - price;
            List<object> granted = new List<object>();
            for (int i = 0; i < booster.NbCards; i++)
            {
                granted.Add(GrantBoosterCard(account, Draw(candidates), i));
            }
            body = Json(new { profile = ProfileJson(account), inventory = granted });
            return 200;
        }

        // A card of a booster added to the inventory, answered with its quantity and the booster of the answer it came in
        private static object GrantBoosterCard(Account account, string cardId, int booster)
        {
            Item item = CardItem(account, cardId);
            if (item == null)
            {
                item = new Item { Id = ++account.LastItemId, StaticId = cardId, Type = "card" };
                account.Inventory.Add(item);
            }
            item.Quantity++;
            return new { id = item.Id, static_id = cardId, type = "card", properties = CardProperties(item.Quantity, booster) };
        }

        // A claimable reward of the inventory (a product to claim, such as the tutorial's booster) claimed: the cards of the boosters
        // its product's boxes open in the shipped game data, drawn by weight, each answered with its booster; the reward leaves the
        // inventory, so it is claimed once (again: 409, which the client takes for a reward already received)
        private int ClaimReward(Account account, string rewardId, out string body)
        {
            Item reward = account.Inventory.Find(item => item.Type == "claimableReward" && item.Id.ToString() == rewardId);
            if (reward == null)
            {
                body = Error("Conflict", "No reward " + rewardId + " to claim", 409);
                return 409;
            }
            List<BoosterProductData> boosters;
            if (!_gameData.ProductBoosters.TryGetValue(reward.StaticId, out boosters))
            {
                body = Error("NotFound", "No product " + reward.StaticId, 404);
                return 404;
            }
            account.Inventory.Remove(reward);
            List<object> granted = new List<object>();
            for (int i = 0; i < boosters.Count; i++)
            {
                for (int j = 0; j < boosters[i].NbCards; j++)
                {
                    granted.Add(GrantBoosterCard(account, Draw(boosters[i].Weights), i));
                }
            }
            body = Json(new { profile = ProfileJson(account), inventory = granted });
            return 200;
        }

        // The duplicates of the player's cards turned into their card set's salvaging currency: each copy above one is worth
        // the game data's salvage value of its format times its rarity's
        private string ConvertDuplicateCards(Account account)
        {
            foreach (Item item in account.Inventory.FindAll(i => i.Type == "card" && i.Quantity > 1))
            {
                CardData card;
                CardSetData cardSet = _gameData.Cards.TryGetValue(item.StaticId, out card) ? _gameData.CardSetOf(card) : null;
                double format;
                double rarity;
                if (cardSet == null || _gameData.SalvageValue == null || !_gameData.SalvageValue.Format.TryGetValue(cardSet.Format, out format)
                    || !_gameData.SalvageValue.Rarity.TryGetValue(card.Rarity, out rarity))
                {
                    continue;
                }
                string currency = GameDataFiles.CurrencyName(cardSet.SalvagingCurrency);
                account.Currencies[currency] = Currency(account, currency) + (int)Math.Round(format * rarity) * (item.Quantity - 1);
                item.Quantity = 1;
            }
            return Json(new { profile = ProfileJson(account), inventory = InventoryJson(account) });
        }

        private string Draw(List<CardWeightData> weights)
        {
            double total = 0;
            weights.ForEach(weight => total += weight.Weight);
            double draw = _random.NextDouble() * total;
            foreach (CardWeightData weight in weights)
            {
                draw -= weight.Weight;
                if (draw < 0)
                {
                    return weight.CardId;
                }
            }
            return weights[weights.Count - 1].CardId;
        }

        private static Item CardItem(Account account, string cardId)
        {
            return account.Inventory.Find(i => i.Type == "card" && i.StaticId == cardId);
        }

        private static int Quantity(Item card)
        {
            return card == null ? 0 : card.Quantity;
        }

        // A card item's properties: its quantity, and the booster of the answer it came in
        private static string CardProperties(int quantity, int booster = -1)
        {
            object[] boosters = booster < 0 ? new object[0] : new object[] { new { index = booster } };
            return Json(new { quantity = quantity, xp = 0, boosterPackIds = boosters });
        }

        private static string ReadBody(HttpListenerRequest request)
        {
            using (System.IO.StreamReader reader = new System.IO.StreamReader(request.InputStream, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        private static int Currency(Account account, string currency)
        {
            int amount;
            account.Currencies.TryGetValue(currency, out amount);
            return amount;
        }

        // A reward granted: a currency ("soft", "hard"...) adds to it; a card adds to its quantity; a planeswalker joins the inventory
        private static void Grant(Account account, string type, string staticId, int amount)
        {
            if (Array.IndexOf(s_currencies, type) >= 0)
            {
                account.Currencies[type] = Currency(account, type) + amount;
                return;
            }
            Item item = account.Inventory.Find(i => i.Type == type && i.StaticId == staticId);
            if (item == null || type != "card")
            {
                item = new Item { Id = ++account.LastItemId, StaticId = staticId, Type = type };
                account.Inventory.Add(item);
            }
            item.Quantity += amount;
        }

        // POST /control/product?id=&currency=&price=&rewards=type:staticId:amount,...
        private int SetCatalogProduct(HttpListenerRequest request, out string body)
        {
            CatalogProduct product = new CatalogProduct { Currency = request.QueryString["currency"] ?? "soft" };
            int.TryParse(request.QueryString["price"], out product.Price);
            product.Rewards = Rewards(request);
            _catalog[request.QueryString["id"] ?? string.Empty] = product;
            body = "{}";
            return 200;
        }

        // The request's rewards=type:staticId:amount,... of a control
        private static List<string[]> Rewards(HttpListenerRequest request)
        {
            List<string[]> rewards = new List<string[]>();
            foreach (string reward in (request.QueryString["rewards"] ?? string.Empty).Split(',', StringSplitOptions.RemoveEmptyEntries))
            {
                rewards.Add(reward.Split(':'));
            }
            return rewards;
        }

        // POST /control/profile?token=&soft=&hard=...&planeswalker=staticId&damagesTaken=: what the token's profile keeps, set as the backoffice would;
        // id= (a guest's identifier) names the account instead of its token
        private int SetProfile(HttpListenerRequest request, out string body)
        {
            Account account = ControlAccount(request);
            if (account == null)
            {
                body = Error("NotFound", "No account of that token", 404);
                return 404;
            }
            foreach (string currency in s_currencies)
            {
                int amount;
                if (int.TryParse(request.QueryString[currency], out amount))
                {
                    account.Currencies[currency] = amount;
                }
            }
            if (request.QueryString["planeswalker"] != null)
            {
                Item planeswalker = new Item { Id = ++account.LastItemId, StaticId = request.QueryString["planeswalker"], Type = "planeswalker", Quantity = 1 };
                int.TryParse(request.QueryString["damagesTaken"], out planeswalker.DamagesTaken);
                account.Inventory.Add(planeswalker);
            }
            body = Json(new { profile = ProfileJson(account), inventory = InventoryJson(account) });
            return 200;
        }

        // The account a control names: by its token, or by its guest identifier (id=)
        private Account ControlAccount(HttpListenerRequest request)
        {
            Account account;
            if (!_accountsByToken.TryGetValue(request.QueryString["token"] ?? string.Empty, out account))
            {
                _accountsByIdentifier.TryGetValue(request.QueryString["id"] ?? string.Empty, out account);
            }
            return account;
        }

        private static object[] InventoryJson(Account account)
        {
            return account.Inventory.ConvertAll(ItemJson).ToArray();
        }

        private static object ItemJson(Item item)
        {
            string properties;
            if (item.Type == "planeswalker")
            {
                // What the client or a test gave it (its custom decks), with the damage it kept
                JsonObject kept = JsonNode.Parse(item.Properties ?? "{}").AsObject();
                kept["damagesTaken"] = item.DamagesTaken;
                kept["damageUpdateTime"] = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
                kept["xp"] ??= 0;
                properties = kept.ToJsonString();
            }
            else
            {
                properties = item.Type == "card" || item.Properties == null ? CardProperties(item.Quantity) : item.Properties;
            }
            return new { id = item.Id, static_id = item.StaticId, type = item.Type, properties = properties };
        }

        private Account AccountById(string id)
        {
            foreach (Account account in _accountsByIdentifier.Values)
            {
                if (account.Id.ToString() == id)
                {
                    return account;
                }
            }
            return null;
        }

        // The player leaves its guild, if any.
        private void LeaveGuild(Account account)
        {
            Guild guild;
            if (_guilds.TryGetValue(account.GuildId, out guild))
            {
                guild.Members.Remove(account.Id);
                account.LeftGuild = true;
            }
            account.GuildId = 0;
        }

        private static object MessageJson(Message message)
        {
            Dictionary<string, object> json = new Dictionary<string, object>();
            foreach (JsonProperty property in message.Content.EnumerateObject())
            {
                json[property.Name] = property.Value;
            }
            json["id"] = message.Id;
            json["giftId"] = message.GiftId;
            json["claimed"] = message.Claimed;
            return json;
        }

        private static object GuildJson(Guild guild)
        {
            return new { id = guild.Id, name = guild.Name, iconId = guild.IconId, isPrivate = guild.IsPrivate, createdAt = guild.CreatedAt, hasLeaderChanged = false };
        }

        private void NewToken(Account account)
        {
            if (account.Token != null)
            {
                _accountsByToken.Remove(account.Token);
            }
            account.Token = Guid.NewGuid().ToString("N");
            _accountsByToken[account.Token] = account;
        }

        private Account Caller(HttpListenerRequest request)
        {
            string header = request.Headers["Authorization"];
            Account account = null;
            if (header != null && header.StartsWith("Bearer "))
            {
                _accountsByToken.TryGetValue(header.Substring("Bearer ".Length), out account);
            }
            return account;
        }

        private string KillSwitch()
        {
            if (!_killSwitchOn)
            {
                return Json(new { status = new { id = "up", name = "Up", description = "Service is up", level = "0" }, message = string.Empty });
            }
            string info = Json(new { message = "Maintenance", timestamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), authorizedVersions = new string[0] });
            return Json(new { status = new { id = "down", name = "Down", description = "Service is down", level = "1" }, message = info });
        }

        private static object AccountJson(Account account, bool isNew)
        {
            return new { account_id = account.Id, token = account.Token, identifier = account.Identifier, is_new = isNew };
        }

        // The default profile: the name the player set (PUT profile/name), properties holding whether the terms are accepted, the currencies (with the soft currency of claimed gifts) and the potions, the referral (the account's code, its referrer, the invites it got) and the customization the player set (PUT profile/custom-data), the story's progression, empty tutorial and VIP info.
        private object ProfileJson(Account account)
        {
            return new
            {
                account_id = account.Id,
                username = account.Name,
                properties = Json(new
                {
                    acceptedAgreement = account.AcceptedAgreement,
                    softCurrency = Currency(account, "soft"),
                    hardCurrency = Currency(account, "hard"),
                    eliteCurrency = Currency(account, "elite"),
                    basicCurrency = Currency(account, "basic"),
                    premiumCurrency = Currency(account, "premium"),
                    maxPotions = account.MaxPotions,
                    potionsUsed = account.PotionsUsed,
                    updatePotionsTimestamp = account.PotionsTimestamp,
                    referralCode = account.ReferralCode,
                    referralId = account.ReferrerId,
                    rewardedInviteCount = account.RewardedInviteCount,
                    dailyRewardIndex = account.DailyRewardIndex,
                    dailyRewardLastClaimed = account.DailyRewardLastClaimed,
                    playerCustomData = account.CustomData,
                    planes = PlanesJson(account)
                }),
                tutorial = new { completedContextualTutorials = new string[0] },
                vip = new { vipPlans = new object[0] }
            };
        }

        // The story's progression: the planes (all unlocked) with their encounters, each counting its wins, and their objectives
        // (completed once their reward was granted); a plane's first encounter is unlocked, each next one once the one before is won
        private List<object> PlanesJson(Account account)
        {
            List<object> planes = new List<object>();
            foreach (KeyValuePair<string, List<string>> plane in _gameData.PlaneEncounters)
            {
                List<object> encounters = new List<object>();
                for (int i = 0; i < plane.Value.Count; i++)
                {
                    int won;
                    account.EncountersWon.TryGetValue(plane.Value[i], out won);
                    object[] objectives = _gameData.EncounterObjectives[plane.Value[i]].ConvertAll(objective => (object)new { id = objective, completed = account.CompletedObjectives.Contains(objective), rewardClaimed = account.CompletedObjectives.Contains(objective) }).ToArray();
                    encounters.Add(new { id = plane.Value[i], completed = won, unlocked = i == 0 || account.EncountersWon.ContainsKey(plane.Value[i - 1]), objectives = objectives });
                }
                planes.Add(new { id = plane.Key, unlocked = true, encounters = encounters });
            }
            return planes;
        }

        private static string Error(string error, string message, int statusCode)
        {
            return Json(new { error = error, message = message, statusCode = statusCode.ToString() });
        }

        private static string Json(object value)
        {
            return JsonSerializer.Serialize(value);
        }
    }
}
