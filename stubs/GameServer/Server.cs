// Game server stand-in: the routes (game API under /game/, kill switch, test controls) and the in-memory accounts, tokens and profiles (with the acceptance of the terms).
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Text.Json;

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
                body = Json(new { profile = ProfileJson(caller), inventory = new object[0] });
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

            // The events on: the game data ships no event, so the stand-in schedules none; the player has joined none
            if (verb == "GET" && route == "events")
            {
                body = Json(new { eventList = new object[0] });
                return 200;
            }

            if (verb == "GET" && route == "profile/events")
            {
                body = Json(new { extendedUserEvents = new object[0] });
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

        // The default profile: the name the player set (PUT profile/name), properties holding only whether the terms are accepted, empty tutorial and VIP info.
        private static object ProfileJson(Account account)
        {
            return new
            {
                account_id = account.Id,
                username = account.Name,
                properties = Json(new { acceptedAgreement = account.AcceptedAgreement }),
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
