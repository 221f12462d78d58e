// Replacement of the planner API server: request plumbing (JWT_TOKEN check, JSON bodies, the ApiResult envelope).
using System;
using System.IdentityModel.Tokens.Jwt;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PlannerApi
{
    /// <summary>
    /// A refused request; the code travels as ErrorMessage (and ErrorCode) in the envelope, and is
    /// the key that the app's BaseSAL.ParseErrorMessage maps.
    /// </summary>
    public class ApiException : Exception
    {
        public ApiException(string code) : base(code)
        {
            Code = code;
        }

        public string Code { get; }
    }

    /// <summary>
    /// One request as the endpoint handlers see it: the JSON body, the user named by the token,
    /// the route values and the query.
    /// </summary>
    public class Call
    {
        public Store Store { get; init; }
        public HttpContext Context { get; init; }
        public JObject Body { get; init; }
        public UserRecord User { get; init; }

        /// <summary>
        /// The user named by the token; refuses the call when the token names none or an unknown one.
        /// </summary>
        public UserRecord RequireUser()
        {
            return User ?? throw new ApiException(Errors.UserAccesstokenInvalid);
        }

        public string Route(string name) => Context.Request.RouteValues.TryGetValue(name, out var value) ? value?.ToString() : null;

        public string Query(string name) => Context.Request.Query.TryGetValue(name, out var value) ? value.ToString() : null;

        /// <summary>
        /// The address this server was reached at, for links and image addresses it hands out.
        /// </summary>
        public string BaseUrl => Context.Request.Scheme + "://" + Context.Request.Host.Value;

        public string String(string name) => Json.String(Body, name);
        public int Int(string name) => Json.Int(Body, name);
        public bool Bool(string name) => Json.Bool(Body, name);
    }

    /// <summary>
    /// The error codes the app knows by name (BaseSAL.ParseErrorMessage), and the server's own.
    /// </summary>
    public static class Errors
    {
        public const string UserAccesstokenInvalid = "UserAccesstokenInvalid";
        public const string DeviceNotActivated = "DeviceNotActivated";
        public const string EmailAddressRequired = "EmailAddressRequired";
        public const string AccountNotActivated = "AccountNotActivated";
        public const string AccountRemoved = "AccountRemoved";
        public const string CredentialsInvalid = "CredentialsInvalid";
        public const string EventTitleRequired = "EventTitleRequired";
        public const string EventMinimumOneDateRequired = "EventMinimumOneDateRequired";
        public const string LoginSessionInvalid = "LoginSessionInvalid";

        public const string RequestInvalid = "RequestInvalid";
        public const string ErrorOccurred = "ErrorOccurred";
        public const string EmailAddressInvalid = "EmailAddressInvalid";
        public const string EmailAddressAlreadyExists = "EmailAddressAlreadyExists";
        public const string EmailAddressAlreadyLinked = "_is_already_linked_to_your_account";
        public const string EmailAddressNotFound = "EmailAddressNotFound";
        public const string PrimaryEmailAddressCannotBeRemoved = "PrimaryEmailAddressCannotBeRemoved";
        public const string NameRequired = "Name_required";
        public const string PasswordTooShort = "PasswordMinMessage";
        public const string PasswordMismatch = "PasswordMismatch";
        public const string CurrentPasswordInvalid = "CurrentPasswordInvalid";
        public const string ConfirmationCodeInvalid = "ConfirmationCodeInvalid";
        public const string EventNotFound = "EventNotFound";
        public const string EventCancelled = "EventCancelled";
        public const string ParticipantNotFound = "ParticipantNotFound";
        public const string DateNotFound = "DateNotFound";
        public const string LocationNotFound = "LocationNotFound";
        public const string MessageNotFound = "MessageNotFound";
        public const string MessageRequired = "Please_enter_a_comment";
        public const string NotAllowed = "NotAllowed";
        public const string AlreadyPicked = "AlreadyPicked";
        public const string MaxParticipantsPerDate = "MaxParticipantsPerDate";
        public const string MaxDatesPerParticipant = "MaxDatesPerParticipant";
        public const string ContactNotFound = "ContactNotFound";
        public const string ContactNameRequired = "Please_enter_the_name_of_the_participant";
        public const string GroupNotFound = "GroupNotFound";
        public const string GroupNameRequired = "GroupNameRequired";
    }

    /// <summary>
    /// Maps paths to handlers: each request has its JWT_TOKEN checked, its body read with
    /// Newtonsoft, and runs under the store's lock; the answer goes out in the ApiResult envelope
    /// {"ErrorCode","ErrorMessage","ErrorOccurred","ErrorUrl","Result"} or, for the venue look-up,
    /// as bare JSON.
    /// </summary>
    public class Api
    {
        readonly Store _store;
        readonly Settings _settings;

        public Api(Store store, Settings settings)
        {
            _store = store;
            _settings = settings;
        }

        public void Get(IEndpointRouteBuilder app, string pattern, Func<Call, object> handler)
        {
            app.MapGet(pattern, context => Run(context, handler, true));
        }

        public void Post(IEndpointRouteBuilder app, string pattern, Func<Call, object> handler)
        {
            app.MapPost(pattern, context => Run(context, handler, true));
        }

        /// <summary>
        /// For the venue look-up paths, which answer bare JSON; a refused call answers an empty
        /// body, which the app reads as no venues.
        /// </summary>
        public void GetBare(IEndpointRouteBuilder app, string pattern, Func<Call, object> handler)
        {
            app.MapGet(pattern, context => Run(context, handler, false));
        }

        public void PostBare(IEndpointRouteBuilder app, string pattern, Func<Call, object> handler)
        {
            app.MapPost(pattern, context => Run(context, handler, false));
        }

        async Task Run(HttpContext context, Func<Call, object> handler, bool envelope)
        {
            string path = context.Request.Path.Value?.TrimStart('/');
            object result = null;
            string error = null;

            try
            {
                var body = await ReadBody(context.Request);
                lock (_store)
                {
                    var user = ReadToken(context.Request);
                    var call = new Call { Store = _store, Context = context, Body = body, User = user };
                    result = handler(call);
                }
            }
            catch (ApiException exception)
            {
                error = exception.Code;
            }
            catch (JsonException)
            {
                error = Errors.RequestInvalid;
            }
            catch (Exception exception)
            {
                error = Errors.ErrorOccurred;
                Console.WriteLine($"[api] {context.Request.Method} {path} failed: {exception}");
            }

            Console.WriteLine($"[api] {context.Request.Method} {path} -> {error ?? "ok"}");

            context.Response.ContentType = "application/json; charset=utf-8";
            if (!envelope)
            {
                context.Response.StatusCode = error == null ? 200 : error == Errors.UserAccesstokenInvalid ? 401 : 400;
                if (error == null)
                {
                    await context.Response.WriteAsync(Json.Serialize(result));
                }

                return;
            }

            context.Response.StatusCode = error == null ? 200 : error == Errors.UserAccesstokenInvalid ? 401 : 400;
            var answer = new JObject
            {
                ["ErrorCode"] = error,
                ["ErrorMessage"] = error,
                ["ErrorOccurred"] = error != null,
                ["ErrorUrl"] = null,
                ["Result"] = error == null ? Json.ToToken(result) : null
            };
            await context.Response.WriteAsync(answer.ToString(Formatting.None));
        }

        static async Task<JObject> ReadBody(HttpRequest request)
        {
            using var reader = new StreamReader(request.Body, Encoding.UTF8);
            string text = await reader.ReadToEndAsync();
            if (string.IsNullOrWhiteSpace(text))
            {
                return new JObject();
            }

            return Json.Parse(text) as JObject ?? throw new ApiException(Errors.RequestInvalid);
        }

        /// <summary>
        /// Checks the JWT_TOKEN header: HS256 signed with the private key, not expired, and with
        /// the configured "pub" and "env" claims. Returns the user that the "user" claim names, or
        /// null when the token names no user or one that does not exist (calls that need a user
        /// refuse that through Call.RequireUser).
        /// </summary>
        UserRecord ReadToken(HttpRequest request)
        {
            string token = request.Headers["JWT_TOKEN"].ToString();
            if (string.IsNullOrEmpty(token))
            {
                throw new ApiException(Errors.UserAccesstokenInvalid);
            }

            var parameters = new TokenValidationParameters
            {
                IssuerSigningKey = new SymmetricSecurityKey(Encoding.UTF8.GetBytes(_settings.PrivateKey)),
                ValidAlgorithms = new[] { SecurityAlgorithms.HmacSha256 },
                ValidateIssuerSigningKey = true,
                ValidateIssuer = false,
                ValidateAudience = false,
                ValidateLifetime = true,
                RequireExpirationTime = true,
                ClockSkew = TimeSpan.FromSeconds(30)
            };

            JwtSecurityToken jwt;
            try
            {
                var handler = new JwtSecurityTokenHandler { MapInboundClaims = false };
                handler.ValidateToken(token, parameters, out var validated);
                jwt = (JwtSecurityToken)validated;
            }
            catch (Exception)
            {
                throw new ApiException(Errors.UserAccesstokenInvalid);
            }

            if (!Equals(Claim(jwt, "pub"), _settings.PublicKey) ||
                !Equals(Claim(jwt, "env"), _settings.EnvironmentKey))
            {
                throw new ApiException(Errors.UserAccesstokenInvalid);
            }

            string userKey = Claim(jwt, "user");
            return string.IsNullOrEmpty(userKey) ? null : _store.FindUser(userKey);
        }

        static string Claim(JwtSecurityToken jwt, string name)
        {
            return jwt.Payload.TryGetValue(name, out var value) ? value?.ToString() : null;
        }
    }

    /// <summary>
    /// Newtonsoft helpers: dates stay strings when read, and models serialize by their own attributes.
    /// </summary>
    public static class Json
    {
        static readonly JsonSerializerSettings SerializerSettings = new JsonSerializerSettings
        {
            DateParseHandling = DateParseHandling.None
        };

        static readonly JsonSerializer Serializer = JsonSerializer.Create(SerializerSettings);

        public static JToken Parse(string text)
        {
            using var reader = new JsonTextReader(new StringReader(text)) { DateParseHandling = DateParseHandling.None };
            return JToken.ReadFrom(reader);
        }

        public static JToken ToToken(object value)
        {
            if (value == null)
            {
                return JValue.CreateNull();
            }

            return value as JToken ?? JToken.FromObject(value, Serializer);
        }

        public static string Serialize(object value) => ToToken(value).ToString(Formatting.None);

        public static string String(JToken json, string name)
        {
            var token = Find(json, name);
            return token == null || token.Type == JTokenType.Null ? null : token.ToString();
        }

        public static int Int(JToken json, string name)
        {
            var token = Find(json, name);
            if (token == null || token.Type == JTokenType.Null)
            {
                return 0;
            }

            return int.TryParse(token.ToString(), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out int value) ? value : 0;
        }

        public static int? NullableInt(JToken json, string name)
        {
            var token = Find(json, name);
            if (token == null || token.Type == JTokenType.Null)
            {
                return null;
            }

            return Int(json, name);
        }

        public static bool Bool(JToken json, string name)
        {
            var token = Find(json, name);
            if (token == null || token.Type == JTokenType.Null)
            {
                return false;
            }

            return token.Type == JTokenType.Boolean ? token.Value<bool>() : string.Equals(token.ToString(), "true", StringComparison.OrdinalIgnoreCase);
        }

        public static bool? NullableBool(JToken json, string name)
        {
            var token = Find(json, name);
            return token == null || token.Type == JTokenType.Null ? null : Bool(json, name);
        }

        public static JObject Object(JToken json, string name) => Find(json, name) as JObject;

        public static JArray Array(JToken json, string name) => Find(json, name) as JArray ?? new JArray();

        /// <summary>
        /// The member of that name, compared without regard to case, as the real service binds.
        /// </summary>
        public static JToken Find(JToken json, string name)
        {
            return json is JObject obj ? obj.GetValue(name, StringComparison.OrdinalIgnoreCase) : null;
        }
    }
}
