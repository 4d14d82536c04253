// Stand-in for the utility's backend, which can't be had here: the integration console, the identity
// service, the emergencies gateway and the app's JSON files. It answers the routes the app's delegates
// call from the seed data.json and keeps what the app writes in memory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace Backend
{
    public static class Program
    {
        public static void Main(string[] args) => Start(args).WaitForShutdown();

        /// <summary>
        /// Starts the backend on --urls (by default http://127.0.0.1:5080) and returns it running.
        /// </summary>
        public static WebApplication Start(string[] args)
        {
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            builder.WebHost.UseUrls(builder.Configuration["urls"] ?? "http://127.0.0.1:5080");
            var app = builder.Build();
            Db.Load(Path.Combine(AppContext.BaseDirectory, "data.json"));

            app.MapPost("/console/oauth2/token", ClientToken);
            app.MapPost("/api/{key}/oauth2", ClientToken);
            app.MapPost("/console/{area}/{op}", ConsoleCall);
            app.MapPost("/emergencies/PowerOn/retrieve", async (HttpRequest r) => !Db.ValidBearer(r) ? Results.StatusCode(401)
                : Envelope(null, Run(ConsoleRoutes.DeadlineLackLight, new Call(null, (await Read(r))?["Body"] as JsonObject))));
            app.MapPost("/api/SFDC/Emergencias/Get", async (HttpRequest r) => !Db.ValidBasic(r, Db.Seed.S("emergencyCredential")) ? Results.StatusCode(401)
                : Envelope(null, Run(ConsoleRoutes.Emergencies, new Call(null, (await Read(r))?["Body"] as JsonObject))));
            app.MapPost("/identity/login/token", IdentityRoutes.Token);
            app.MapGet("/oauth2/authorize", IdentityRoutes.Authorize);
            app.MapMethods("/identity/{**path}", new[] { "GET", "POST", "PATCH", "DELETE" }, IdentityRoutes.Dispatch);
            app.MapGet("/remote-config", () => Results.Json(Db.Seed["remoteConfig"]));
            app.MapGet("/{kind}/jsonFile", (string kind) => ServicePoints(kind));
            app.MapGet("/{kind}/service_points/jsonFile", (string kind) => ServicePoints(kind));
            app.MapGet("/faturas/{number}.pdf", (string number) => InvoicePdf(number));
            app.MapGet("/faturas/grupo/{number}.pdf", (string number) => InvoicePdf(number));
            app.Start();
            Db.BaseUrl = app.Urls.First().TrimEnd('/');
            return app;
        }

        /// <summary>
        /// OAuth client_credentials grant of the console and identity tokens (HTTP Basic client id
        /// and secret).
        /// </summary>
        private static async Task<IResult> ClientToken(HttpRequest r)
        {
            var form = await r.ReadFormAsync();
            if (form["grant_type"] != "client_credentials" || !Db.ValidClient(r, out _))
                return Results.Json(new JsonObject { ["error"] = "invalid_client" }, statusCode: 401);
            lock (Db.Gate)
                return Results.Json(new JsonObject { ["access_token"] = Db.NewToken(), ["token_type"] = "Bearer", ["expires_in"] = 3600 });
        }

        /// <summary>
        /// Console operations: one URL per area and verb, the operation named by Header.Funcionalidad.
        /// </summary>
        private static async Task<IResult> ConsoleCall(string area, string op, HttpRequest r)
        {
            if (!Db.ValidBearer(r))
                return Results.StatusCode(401);
            var request = await Read(r);
            var header = request?["Header"] as JsonObject ?? new JsonObject();
            if (!ConsoleRoutes.Handlers.TryGetValue($"{area}/{op}/{header.S("Funcionalidad")}", out var handler))
                return Results.Json(new JsonObject { ["error"] = "operação desconhecida" }, statusCode: 404);
            return Envelope(header, Run(handler, new Call(header, request["Body"] as JsonObject)));
        }

        private static JsonObject Run(Func<Call, JsonObject> handler, Call call)
        {
            lock (Db.Gate)
                return handler(call);
        }

        private static IResult Envelope(JsonObject header, JsonObject body) =>
            Results.Json(new JsonObject { ["Header"] = header?.DeepClone() ?? new JsonObject(), ["Body"] = body });

        private static IResult ServicePoints(string kind) =>
            Db.Seed["servicePoints"]?[kind] is JsonNode list ? Results.Json(list) : Results.NotFound();

        /// <summary>
        /// A bill's PDF (second copy) by its number; a group's (supply number and count) lists the
        /// supply's open bills.
        /// </summary>
        private static IResult InvoicePdf(string number)
        {
            lock (Db.Gate)
            {
                foreach (var customer in Db.Customers.OfType<JsonObject>())
                    foreach (var supply in customer["supplies"].AsArray().OfType<JsonObject>())
                    {
                        var bills = Db.Invoices(supply).Where(i => i.S("NumeroFactura") == number).ToList();
                        if (bills.Count == 0 && number.Length == supply.S("CodigoSuministro").Length + 2 && number.StartsWith(supply.S("CodigoSuministro")))
                            bills = Db.OpenInvoices(supply);
                        if (bills.Count > 0)
                            return Results.File(Text.Pdf(new[] { $"Conta de energia - {customer.S("Nombre")} {customer.S("ApellidoPaterno")}", $"Instalação {supply.S("CodigoSuministro")}" }
                                .Concat(bills.Select(i => $"Fatura {i.S("NumeroFactura")}: R$ {i.S("Cantidad")}, {i.S("Consumo")} kWh, vencimento {i.S("FechaVencimiento")}, {i.S("EstadoFactura")} {i.S("CodigoBarras")}"))), "application/pdf");
                    }
                return Results.NotFound();
            }
        }

        internal static async Task<JsonNode> Read(HttpRequest r)
        {
            using var reader = new StreamReader(r.Body);
            var text = await reader.ReadToEndAsync();
            return string.IsNullOrWhiteSpace(text) ? null : JsonNode.Parse(text);
        }
    }

    /// <summary>
    /// One console call: the request header and body.
    /// </summary>
    public record Call(JsonObject Header, JsonObject Body)
    {
        public string Origin => Header.S("SistemaOrigen");
        public string this[string key] => Body.S(key);
    }

    /// <summary>
    /// The backend's data: the seed, plus what the app wrote since the start. Every handler runs
    /// under Gate.
    /// </summary>
    public static class Db
    {
        public static readonly object Gate = new object();
        public static JsonObject Seed;
        public static string BaseUrl;
        public static DateTime Started;

        /// <summary>
        /// Codes sent by SMS or e-mail, by verification id (identity) or "cliente:" + document (console).
        /// </summary>
        public static readonly Dictionary<string, JsonObject> Codes = new Dictionary<string, JsonObject>();
        private static readonly HashSet<string> tokens = new HashSet<string>();
        private static long sequence;

        public static JsonArray Customers => (JsonArray)Seed["customers"];
        public static JsonArray Users => (JsonArray)Seed["users"];
        public static JsonArray LegacyUsers => (JsonArray)Seed["legacyUsers"];
        public static JsonArray Cases => (JsonArray)Seed["cases"];

        /// <summary>
        /// E-mails the app had sent (subject, body, recipients, attachments), in order.
        /// </summary>
        public static readonly JsonArray Mails = new JsonArray();

        public static void Load(string path)
        {
            lock (Gate)
            {
                Seed = (JsonObject)JsonNode.Parse(File.ReadAllText(path));
                Started = DateTime.Now;
            }
        }

        public static string NewToken()
        {
            var token = Convert.ToHexString(RandomNumberGenerator.GetBytes(16)).ToLowerInvariant();
            tokens.Add(token);
            return token;
        }

        /// <summary>
        /// Protocol numbers: the date and a sequence, all digits (the app reads them as Int64).
        /// </summary>
        public static string NewProtocol() => DateTime.Now.ToString("yyyyMMdd") + (++sequence).ToString("D5");

        /// <summary>
        /// "Sends" a six-digit code: it is written to the console, as an SMS or e-mail would carry it.
        /// </summary>
        public static JsonObject SendCode(string key, string contact, string process)
        {
            var code = RandomNumberGenerator.GetInt32(0, 1000000).ToString("D6");
            var entry = new JsonObject { ["code"] = code, ["contact"] = contact, ["expires"] = DateTime.Now.AddMinutes(10).ToString("o"), ["process"] = process };
            Codes[key] = entry;
            Console.WriteLine($"[backend] código {code} enviado para {contact} ({process})");
            return entry;
        }

        /// <summary>
        /// Checks a code sent before: "ok", "wrong", "expired" or "unknown". With consume, a right
        /// code is used up.
        /// </summary>
        public static string CheckCode(string key, string code, bool consume)
        {
            if (!Codes.TryGetValue(key ?? "", out var entry))
                return "unknown";
            if (DateTime.Parse(entry.S("expires"), null, DateTimeStyles.RoundtripKind) < DateTime.Now)
                return "expired";
            if (entry.S("code") != code?.Trim())
                return "wrong";
            if (consume)
                Codes.Remove(key);
            return "ok";
        }

        public static bool ValidBearer(HttpRequest r)
        {
            var auth = r.Headers.Authorization.ToString();
            lock (Gate)
                return auth.StartsWith("Bearer ") && tokens.Contains(auth.Substring(7));
        }

        public static bool ValidBasic(HttpRequest r, string credentials) =>
            r.Headers.Authorization.ToString() == "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(credentials));

        /// <summary>
        /// Checks the Basic "id:secret" against the registered clients and gives the client id.
        /// </summary>
        public static bool ValidClient(HttpRequest r, out string clientId)
        {
            clientId = null;
            var auth = r.Headers.Authorization.ToString();
            if (!auth.StartsWith("Basic "))
                return false;
            string[] pair;
            try { pair = Encoding.Latin1.GetString(Convert.FromBase64String(auth.Substring(6))).Split(':', 2); }
            catch (FormatException) { return false; }
            clientId = pair[0];
            return pair.Length == 2 && Seed["clients"]?[pair[0]]?.ToString() == pair[1];
        }

        public static JsonObject CustomerByDocument(string document)
        {
            var digits = Text.Digits(document);
            return Customers.OfType<JsonObject>().FirstOrDefault(c => digits.Length > 0 && c.S("IdCliente") == digits);
        }

        /// <summary>
        /// The customer a login names: the user's e-mail or phone (through the user's CPF), or the
        /// document itself.
        /// </summary>
        public static JsonObject CustomerByLogin(string login)
        {
            var user = UserByLogin(login);
            return CustomerByDocument(user?.S("personalId") ?? login ?? "");
        }

        public static JsonObject UserByLogin(string login)
        {
            if (string.IsNullOrWhiteSpace(login))
                return null;
            var digits = Text.Digits(login);
            return Users.OfType<JsonObject>().FirstOrDefault(u =>
                string.Equals(u.S("email"), login.Trim(), StringComparison.OrdinalIgnoreCase)
                || (digits.Length >= 10 && Text.Digits(u.S("phoneNumber")).EndsWith(digits))
                || (digits.Length == 11 && u.S("personalId") == digits && !login.Contains('@')));
        }

        public static JsonObject UserById(string evvanixId) =>
            Users.OfType<JsonObject>().FirstOrDefault(u => u.S("evvanixId") == evvanixId?.Trim('/'));

        public static (JsonObject customer, JsonObject supply) Supply(string number)
        {
            foreach (var customer in Customers.OfType<JsonObject>())
                foreach (var supply in ((JsonArray)customer["supplies"]).OfType<JsonObject>())
                    if (supply.S("CodigoSuministro") == number?.Trim())
                        return (customer, supply);
            return (null, null);
        }

        /// <summary>
        /// The supply's bills of the last twelve months, made from its monthly consumption and
        /// tariff: the newest "openMonths" are open unless the app settled them otherwise.
        /// </summary>
        public static List<JsonObject> Invoices(JsonObject supply)
        {
            var kwh = ((JsonArray)supply["monthlyKwh"]).Select(n => (int)n).ToArray();
            var states = supply["invoiceStates"] as JsonObject ?? new JsonObject();
            int open = (int)supply["openMonths"], reading = (int)supply["firstReading"];
            var start = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(-kwh.Length);
            var list = new List<JsonObject>();
            for (int i = 0; i < kwh.Length; i++)
            {
                var month = start.AddMonths(i);
                var read = month.AddDays(27);
                var due = read.AddDays(15);
                reading += kwh[i];
                var number = supply.S("CodigoSuministro") + month.ToString("yyyyMM");
                var amount = Math.Round(kwh[i] * (double)supply["tariffKwh"] + (double)supply["publicLighting"], 2);
                var state = states[number]?.ToString() ?? (i >= kwh.Length - open ? "EM ABERTO" : "PAGA");
                list.Add(new JsonObject
                {
                    ["NumeroFactura"] = number,
                    ["FechaReferencia"] = month.ToString("MM/yyyy"),
                    ["FechaLectura"] = read.ToString("yyyy-MM-dd"),
                    ["FechaVencimiento"] = due.ToString("dd/MM/yyyy"),
                    ["FechaPago"] = state == "PAGA" ? due.AddDays(-3).ToString("dd/MM/yyyy") : "",
                    ["Cantidad"] = Text.Money(amount),
                    ["Consumo"] = kwh[i].ToString(),
                    ["LecturaActual"] = reading.ToString(),
                    ["EstadoFactura"] = state,
                    // A paid bill has nothing left to pay: no bar code, no PIX code.
                    ["CodigoBarras"] = state == "PAGA" ? "" : Text.Barcode(amount, number),
                    ["Qrcode"] = state == "PAGA" ? "" : Text.Pix(amount, number),
                    ["EnlacePDF"] = $"{BaseUrl}/faturas/{number}.pdf"
                });
            }
            return list;
        }

        public static List<JsonObject> OpenInvoices(JsonObject supply) => Invoices(supply).Where(i => i.S("EstadoFactura") == "EM ABERTO").ToList();

        /// <summary>
        /// Registers a service request (protocol) on a supply and returns it.
        /// </summary>
        public static JsonObject NewCase(string supply, string kind, string detail, string state = "Em andamento", double hoursToSolve = 72)
        {
            var now = DateTime.Now;
            var item = new JsonObject
            {
                ["NumeroCaso"] = NewProtocol(),
                ["NumeroSuministro"] = supply,
                ["SubCausaBR"] = kind,
                ["Detalle"] = detail,
                ["Estado"] = state,
                ["Origen"] = "App",
                ["FechaCreacion"] = now.ToString("dd/MM/yyyy HH:mm"),
                ["FechaCierre"] = state == "Finalizado" ? now.ToString("dd/MM/yyyy HH:mm") : "",
                ["FechaEsperadaResolucion"] = now.AddHours(hoursToSolve).ToString("dd/MM/yyyy HH:mm")
            };
            Cases.Add(item);
            return item;
        }
    }

    /// <summary>
    /// Small helpers for the JSON and the Brazilian formats.
    /// </summary>
    public static class Text
    {
        public static string S(this JsonNode node, string key) => node?[key]?.ToString() ?? "";

        public static string Digits(string value) => new string((value ?? "").Where(char.IsDigit).ToArray());

        public static string Money(double value) => value.ToString("0.00", CultureInfo.InvariantCulture);

        public static double Amount(string value) =>
            double.TryParse((value ?? "").Replace(",", "."), NumberStyles.Number, CultureInfo.InvariantCulture, out var v) ? v : 0;

        /// <summary>
        /// Dates as the app sends them (dd/MM/yyyy or yyyy-MM-dd); null when empty or unreadable.
        /// </summary>
        public static DateTime? Date(string value) =>
            DateTime.TryParseExact((value ?? "").Trim(), new[] { "dd/MM/yyyy", "yyyy-MM-dd", "dd/MM/yyyy HH:mm" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out var d) ? d : null;

        /// <summary>
        /// Utility-bill barcode (segment 6 - energy, value in cents, company 2005, document).
        /// </summary>
        public static string Barcode(double amount, string document) =>
            "836" + ((long)Math.Round(amount * 100)).ToString("D11") + "2005" + Digits(document).PadLeft(26, '0').Substring(0, 26);

        /// <summary>
        /// PIX copy-and-paste text for a charge.
        /// </summary>
        public static string Pix(double amount, string document) =>
            $"00020126580014br.gov.bcb.pix0136pix@distribuidora.example52044900530398654{Money(amount).Length:D2}{Money(amount)}5802BR5913DISTRIBUIDORA6014RIO DE JANEIRO62{(document.Length + 4):D2}05{document.Length:D2}{document}6304";

        public static JsonArray Array(IEnumerable<JsonNode> items) => new JsonArray(items.Select(i => i?.DeepClone()).ToArray());

        /// <summary>
        /// A one-page PDF holding the lines as text.
        /// </summary>
        public static byte[] Pdf(IEnumerable<string> lines)
        {
            var text = string.Join(" ", lines.Select(l => "(" + l.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)") + ") '"));
            var content = "BT /F1 11 Tf 40 800 Td 16 TL " + text + " ET";
            var objects = new[]
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Contents 4 0 R /Resources << /Font << /F1 5 0 R >> >> >>",
                $"<< /Length {Encoding.Latin1.GetByteCount(content)} >>\nstream\n{content}\nendstream",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>"
            };
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Length; i++)
            {
                offsets.Add(Encoding.Latin1.GetByteCount(pdf.ToString()));
                pdf.Append($"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
            }
            int xref = Encoding.Latin1.GetByteCount(pdf.ToString());
            pdf.Append($"xref\n0 {objects.Length + 1}\n0000000000 65535 f \n");
            foreach (var offset in offsets) pdf.Append($"{offset:D10} 00000 n \n");
            pdf.Append($"trailer\n<< /Size {objects.Length + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
            return Encoding.Latin1.GetBytes(pdf.ToString());
        }

        /// <summary>
        /// Masks a contact for display, e.g. "an***@example.com" or "(21) *****-4321".
        /// </summary>
        public static string Mask(string contact)
        {
            if (string.IsNullOrEmpty(contact))
                return "";
            var at = contact.IndexOf('@');
            if (at > 0)
                return contact.Substring(0, Math.Min(2, at)) + "***" + contact.Substring(at);
            var digits = Digits(contact);
            if (digits.Length == 13 && digits.StartsWith("55"))
                digits = digits.Substring(2);
            return digits.Length < 6 ? contact : $"({digits.Substring(0, 2)}) *****-{digits.Substring(digits.Length - 4)}";
        }
    }
}
