// Game server stand-in: the routes (game API under /game/, kill switch, test controls) and the in-memory accounts, tokens and profiles (with the acceptance of the terms, the currencies and the inventory: planeswalkers, cards, decks).
using System;
using System.Collections.Generic;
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
            public int LastItemId;
            public readonly List<Item> Inventory = new List<Item>();
            public readonly Dictionary<string, int> Currencies = new Dictionary<string, int>();
        }

        // An item of an account's inventory (a planeswalker, a card, a deck...), as the client reads a ServerItem
        private class Item
        {
            public int id { get; set; }
            public string static_id { get; set; }
            public string type { get; set; }
            public string properties { get; set; }
        }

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
        private bool _killSwitchOn;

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
                body = Json(new { profile = ProfileJson(caller), inventory = caller.Inventory });
                return 200;
            }

            if (verb == "PUT" && route == "profile/terms")
            {
                caller.AcceptedAgreement = request.QueryString["accept"] == "true";
                body = Json(new { profile = ProfileJson(caller), inventory = new object[0] });
                return 200;
            }

            if (verb == "PUT" && route == "profile/name")
            {
                caller.Name = request.QueryString["name"];
                body = "{}";
                return 200;
            }

            if (verb == "POST" && (IsRoute(route, "encounters/", "/start") || IsRoute(route, "events/", "/encounter/start")))
            {
                body = StartEncounter(caller, request);
                return 200;
            }

            if (verb == "PUT" && IsRoute(route, "planeswalkers/", "/deck"))
            {
                body = UpdateDeck(caller, route.Substring("planeswalkers/".Length, route.Length - "planeswalkers/".Length - "/deck".Length), ReadBody(request));
                return 200;
            }

            if (verb == "POST" && route == "qa/currency")
            {
                string currency = request.QueryString["currency"];
                int amount;
                int.TryParse(request.QueryString["amount"], out amount);
                caller.Currencies[currency] = Currency(caller, currency) + amount;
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
                case "items":
                    // Items put in an account's inventory (the account of the token given), answered with their ids
                    Account owner;
                    if (!_accountsByToken.TryGetValue(request.QueryString["token"] ?? string.Empty, out owner))
                    {
                        body = Error("NotFound", "No account of that token", 404);
                        return 404;
                    }
                    List<Item> items = JsonSerializer.Deserialize<List<Item>>(ReadBody(request));
                    foreach (Item item in items)
                    {
                        item.id = ++owner.LastItemId;
                        owner.Inventory.Add(item);
                    }
                    body = Json(items);
                    return 200;
                case "stop":
                    StopRequested = true;
                    return 200;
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
                Password = Guid.NewGuid().ToString("N")
            };
            _accountsByIdentifier[account.Identifier] = account;
            return Json(new { identifier = account.Identifier, password = account.Password });
        }

        private string InitGuest(Account account)
        {
            bool isNew = !account.Initialized;
            account.Initialized = true;
            return Json(new { account = AccountJson(account, isNew), profile = ProfileJson(account), inventory = new object[0] });
        }

        private static bool IsRoute(string route, string prefix, string suffix)
        {
            return route.Length > prefix.Length + suffix.Length && route.StartsWith(prefix) && route.EndsWith(suffix)
                && route.IndexOf('/', prefix.Length) == route.Length - suffix.Length;
        }

        // The start of a story or event fight: the profile and the fighting planeswalker's item. The stand-in keeps no
        // inventory, so the item carries the planeswalker id the client sent and no static data.
        private string StartEncounter(Account account, HttpListenerRequest request)
        {
            int planeswalkerId;
            int.TryParse(request.QueryString["planeswalkerId"], out planeswalkerId);
            object planeswalker = new { id = planeswalkerId, static_id = string.Empty, type = "planeswalker", properties = "{}" };
            return Json(new { profile = ProfileJson(account), planeswalker = planeswalker });
        }

        // A deck the client saved for one of its planeswalkers: kept as the client sent it (a new one gets an item id and joins the
        // planeswalker's custom decks), answered with its id
        private string UpdateDeck(Account account, string planeswalkerId, string json)
        {
            System.Text.Json.Nodes.JsonObject deck = System.Text.Json.Nodes.JsonNode.Parse(json).AsObject();
            string id = (string)deck["id"];
            Item item = account.Inventory.Find(i => i.type == "deck" && i.id.ToString() == id);
            if (item == null)
            {
                item = new Item { id = ++account.LastItemId, static_id = (string)deck["staticId"] ?? string.Empty, type = "deck" };
                account.Inventory.Add(item);
                deck["id"] = item.id.ToString();
                Item planeswalker = account.Inventory.Find(i => i.type == "planeswalker" && i.id.ToString() == planeswalkerId);
                if (planeswalker != null)
                {
                    System.Text.Json.Nodes.JsonObject properties = System.Text.Json.Nodes.JsonNode.Parse(planeswalker.properties ?? "{}").AsObject();
                    System.Text.Json.Nodes.JsonArray customDecks = properties["customDecks"] as System.Text.Json.Nodes.JsonArray;
                    if (customDecks == null)
                    {
                        properties["customDecks"] = customDecks = new System.Text.Json.Nodes.JsonArray();
                    }
                    customDecks.Add(item.id);
                    planeswalker.properties = properties.ToJsonString();
                }
            }
            item.properties = deck.ToJsonString();
            return "{\"deck\":" + item.properties + "}";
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
            List<Item> granted = new List<Item>();
            for (int i = 0; i < booster.NbCards; i++)
            {
                string cardId = Draw(candidates);
                Item item = CardItem(account, cardId);
                if (item == null)
                {
                    item = new Item { id = ++account.LastItemId, static_id = cardId, type = "card" };
                    account.Inventory.Add(item);
                }
                item.properties = CardProperties(Quantity(item) + 1);
                granted.Add(new Item { id = item.id, static_id = cardId, type = "card", properties = CardProperties(Quantity(item), i) });
            }
            body = Json(new { profile = ProfileJson(account), inventory = granted });
            return 200;
        }

        // The duplicates of the player's cards turned into their card set's salvaging currency: each copy above one is worth
        // the game data's salvage value of its format times its rarity's
        private string ConvertDuplicateCards(Account account)
        {
            foreach (Item item in account.Inventory.FindAll(i => i.type == "card" && Quantity(i) > 1))
            {
                CardData card;
                CardSetData cardSet = _gameData.Cards.TryGetValue(item.static_id, out card) ? _gameData.CardSetOf(card) : null;
                double format;
                double rarity;
                if (cardSet == null || _gameData.SalvageValue == null || !_gameData.SalvageValue.Format.TryGetValue(cardSet.Format, out format)
                    || !_gameData.SalvageValue.Rarity.TryGetValue(card.Rarity, out rarity))
                {
                    continue;
                }
                string currency = GameDataFiles.CurrencyName(cardSet.SalvagingCurrency);
                account.Currencies[currency] = Currency(account, currency) + (int)Math.Round(format * rarity) * (Quantity(item) - 1);
                item.properties = CardProperties(1);
            }
            return Json(new { profile = ProfileJson(account), inventory = account.Inventory });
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
            return account.Inventory.Find(i => i.type == "card" && i.static_id == cardId);
        }

        private static int Quantity(Item card)
        {
            return card == null ? 0 : JsonNode.Parse(card.properties ?? "{}")["quantity"]?.GetValue<int>() ?? 0;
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

        // The default profile: the name the player set (PUT profile/name), properties holding whether the terms are accepted and the currencies kept, empty tutorial and VIP info.
        private static object ProfileJson(Account account)
        {
            return new
            {
                account_id = account.Id,
                username = account.Name,
                properties = Json(new
                {
                    acceptedAgreement = account.AcceptedAgreement,
                    softCurrency = Currency(account, "softCurrency"),
                    hardCurrency = Currency(account, "hardCurrency"),
                    eliteCurrency = Currency(account, "eliteCurrency"),
                    basicCurrency = Currency(account, "basicCurrency"),
                    premiumCurrency = Currency(account, "premiumCurrency")
                }),
                tutorial = new { completedContextualTutorials = new string[0] },
                vip = new { vipPlans = new object[0] }
            };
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
