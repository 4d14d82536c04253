// Stand-in for the utility's integration console (and its emergencies gateway): the operations the
// app's console delegates call, each answering the Body with the CodigoResultado its delegate checks.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json.Nodes;

namespace Backend
{
    public static class ConsoleRoutes
    {
        /// <summary>
        /// Operations by area/verb/Funcionalidad, as the delegates' URLs and headers name them.
        /// </summary>
        public static readonly Dictionary<string, Func<Call, JsonObject>> Handlers = new Dictionary<string, Func<Call, JsonObject>>
        {
            ["supply/retrieve/getSupplies"] = GetSupplies,
            ["supply/retrieve/getSupplyDetail"] = SupplyDetail,
            ["supply/retrieve/getSupplyGeneralData"] = SupplyGeneralData,
            ["supply/update/changeSupplyOwner"] = ChangeSupplyOwner,
            ["invoice/retrieve/getHistoricalInvoices"] = HistoricalInvoices,
            ["invoice/retrieve/getDigitalInvoicesStatus"] = DigitalInvoicesStatus,
            ["invoice/retrieve/getBarcodeGroup"] = BarcodeGroup,
            ["invoice/retrieve/getBoleta"] = Boleta,
            ["debt/retrieve/getDebtsParcelOptions"] = DebtsParcelOptions,
            ["debt/update/setDebtsParcelOption"] = SetDebtsParcelOption,
            ["consumption/retrieve/getHistoricalConsumptions"] = HistoricalConsumptions,
            ["client/retrieve/getMunicipalities"] = c => Result("0", "OK", ("ListaMunicipios", Text.Array(Db.Seed["municipalities"].AsArray()))),
            ["client/retrieve/getClient"] = ClientInfo,
            ["payment/retrieve/getPaymentPoints"] = PaymentPoints,
            ["payment/retrieve/getPaymentProfile"] = PaymentProfile,
            ["notification/retrieve/getNotifications"] = Notifications,
            ["notification/update/updateNotifications"] = UpdateNotification,
            ["case/create/newRequestEmergencies"] = NewRequestEmergencies,
            ["case/create/newRequest"] = NewRequest,
            ["case/create/newCase"] = NewCasePix,
            ["case/create/newMeterReading"] = NewMeterReading,
            ["case/retrieve/getRequests"] = GetRequests,
            ["case/update/setProtocolo"] = SetProtocolo,
            ["user/retrieve/getProfile"] = GetProfile,
            ["user/retrieve/checkCredential"] = CheckCredential,
            ["user/retrieve/getClientProfile"] = GetClientProfile,
            ["user/update/sendOtp"] = SendOtp,
            ["user/retrieve/checkOtp"] = CheckOtp,
            ["user/retrieve/getContract"] = GetContract,
            ["user/update/setContract"] = SetContract,
            ["user/retrieve/getContact"] = GetContact,
            ["user/update/setContact"] = SetContact,
            ["user/update/changePassword"] = ChangePassword,
            ["user/update/setDataConfirmation"] = SetDataConfirmation,
            ["user/update/setConsentTerm"] = SetConsentTerm,
            ["user/create/reportGeneration"] = ReportGeneration,
            ["user/create/createNewAccount"] = CreateNewAccount,
            ["user/update/setProfile"] = SetProfile,
            ["user/update/setProfileMigration"] = SetProfile,
            ["user/update/sendMail"] = SendMail,
            ["user/update/sendConfirmationMail"] = VirtualInvoice,
            ["user/update/modifyMail"] = VirtualInvoice,
        };

        private static JsonObject Result(string code, string description, params (string key, JsonNode value)[] fields)
        {
            var body = new JsonObject { ["CodigoResultado"] = code, ["DescripcionResultado"] = description };
            foreach (var (key, value) in fields)
                body[key] = value;
            return body;
        }

        private static JsonObject Pick(JsonObject source, params string[] keys) =>
            new JsonObject(keys.Select(k => KeyValuePair.Create(k, source[k]?.DeepClone())));

        private static string Address(JsonObject supply) =>
            $"{supply.S("Logradouro")}, {supply.S("Numero")}" + (supply.S("Complemento") == "" ? "" : " - " + supply.S("Complemento")) + $" - {supply.S("Bairro")}";

        private static JsonArray Array(IEnumerable<JsonNode> items) => new JsonArray(items.ToArray());

        #region Supply

        /// <summary>
        /// Supplies of a user (Username = login) or, in the public area, of a document.
        /// </summary>
        private static JsonObject GetSupplies(Call c)
        {
            var customer = c["TipoArea"] == "PUBL" ? Db.CustomerByDocument(c["Username"]) : Db.CustomerByLogin(c["Username"]);
            if (customer == null)
                return Result("01", "Nenhuma instalação encontrada para o usuário informado");
            return Result("0", "OK", ("ListaSuministro", Array(customer["supplies"].AsArray().OfType<JsonObject>().Select(s =>
            {
                var item = Pick(s, "CodigoSuministro", "Alias", "NombreCuenta", "CodigoMunicipio", "NumeroMedidor", "TipoMedidor", "Tarifa");
                item["Direccion"] = Address(s);
                item["EstadoUltimaFactura"] = Db.OpenInvoices(s).Count > 0 ? "EM ABERTO" : "PAGA";
                return item;
            }))));
        }

        private static JsonArray ToPay(JsonObject supply) => Array(Db.OpenInvoices(supply).Select(i => new JsonObject
        {
            ["CodigoFactura"] = i.S("NumeroFactura"),
            ["Cantidad"] = i.S("Cantidad"),
            ["FechaCaducidad"] = i.S("FechaVencimiento"),
            ["CodigoBarras"] = i.S("CodigoBarras")
        }));

        private static JsonObject SupplyDetail(Call c)
        {
            var (_, supply) = Db.Supply(c["NumeroSuministro"]);
            if (supply == null)
                return Result("01", "Instalação não encontrada");
            return Result("0", "OK", ("NumeroSuministro", supply.S("CodigoSuministro")), ("Direccion", Address(supply)), ("Municipio", supply.S("Municipio")),
                ("EstadoSuministro", supply.S("EstadoSuministro")), ("ListaFacturasAPagar", ToPay(supply)));
        }

        /// <summary>
        /// The last reading, the balance due and the bills to pay.
        /// </summary>
        private static JsonObject SupplyGeneralData(Call c)
        {
            var (_, supply) = Db.Supply(c["NumeroSuministro"]);
            if (supply == null)
                return Result("01", "Instalação não encontrada");
            var invoices = Db.Invoices(supply);
            var last = invoices.Last();
            var open = Db.OpenInvoices(supply);
            var paid = invoices.LastOrDefault(i => i.S("FechaPago") != "");
            var read = DateTime.Parse(last.S("FechaLectura"));
            return Result("000", "OK", ("ListaInformacionSuministro", new JsonArray(new JsonObject
            {
                ["NumeroSuministro"] = supply.S("CodigoSuministro"),
                ["ConsumoUltimoPeriodo"] = last.S("Consumo"),
                ["FechaLectura"] = read.ToString("dd/MM/yyyy"),
                ["PeriodoFacturacion"] = $"{read.AddMonths(-1):yy/MM} – {read:yy/MM}",
                ["FechaUltimoPago"] = paid?.S("FechaPago") ?? "",
                ["LugarUltimoPago"] = paid == null ? "" : supply.S("paymentPlace"),
                ["FechaVencimiento"] = (open.FirstOrDefault() ?? last).S("FechaVencimiento"),
                ["TotalBalance"] = Text.Money(open.Sum(i => Text.Amount(i.S("Cantidad")))),
                ["ListaFacturasAPagar"] = ToPay(supply)
            })));
        }

        /// <summary>
        /// Owner change request: the new owner's name, document and at least one attached document
        /// are required (02). The protocol comes in the description, as the app reads it.
        /// </summary>
        private static JsonObject ChangeSupplyOwner(Call c)
        {
            var (_, supply) = Db.Supply(c["NumeroSuministro"]);
            if (supply == null)
                return Result("01", "Instalação não encontrada");
            var owner = c.Body["DatosPropietarioNuevo"];
            if (owner.S("Nombre") == "" || owner.S("NumeroDocumento") == "" || (owner?["ListaDocumento"] as JsonArray)?.Count is null or 0)
                return Result("02", "Dados do novo titular incompletos");
            supply["ownerChange"] = c.Body.DeepClone();
            var item = Db.NewCase(supply.S("CodigoSuministro"), "Troca de titularidade", "Solicitação de troca de titularidade");
            return Result("0", item.S("NumeroCaso"), ("NumeroCaso", item.S("NumeroCaso")));
        }

        #endregion

        #region Invoice

        private static JsonObject HistoricalInvoices(Call c)
        {
            var (_, supply) = Db.Supply(c["NumeroSuministro"]);
            if (supply == null)
                return Result("01", "Instalação não encontrada");
            DateTime? from = Text.Date(c["FechaInicio"]), to = Text.Date(c["FechaFin"]);
            var list = Db.Invoices(supply).Where(i => (from == null || DateTime.Parse(i.S("FechaLectura")) >= from) && (to == null || DateTime.Parse(i.S("FechaLectura")) <= to));
            return Result("0", "OK", ("ListaFacturas", Array(list)));
        }

        /// <summary>
        /// E-bill state of the user's supplies (NumeroSuministro "0" means all of them).
        /// </summary>
        private static JsonObject DigitalInvoicesStatus(Call c)
        {
            var customer = Db.CustomerByLogin(c["Username"]);
            if (customer == null)
                return Result("01", "Usuário não encontrado");
            var supplies = customer["supplies"].AsArray().OfType<JsonObject>().Where(s => c["NumeroSuministro"] is "" or "0" || s.S("CodigoSuministro") == c["NumeroSuministro"]);
            return Result("0", "OK", ("ListaFacturaDigital", Array(supplies.Select(s => new JsonObject
            {
                ["NumeroSuministro"] = s.S("CodigoSuministro"),
                ["Direccion"] = Address(s),
                ["CodigoEmpresa"] = "2005",
                ["Username"] = c["Username"],
                ["EstadoSuscripcion"] = (bool)s["eBill"]["EstadoSuscripcion"],
                ["EmailPrincipal"] = s["eBill"].S("EmailPrincipal"),
                ["SegundoEmail"] = "",
                ["Relacion"] = "Titular",
                ["Consentimiento"] = "S"
            }))));
        }

        /// <summary>
        /// The open bills asked for (with anyState, any bills of the supply), or null when one of them
        /// is not one of those.
        /// </summary>
        private static List<JsonObject> Chosen(JsonObject supply, JsonNode list, bool anyState = false)
        {
            var open = supply == null ? new List<JsonObject>() : anyState ? Db.Invoices(supply) : Db.OpenInvoices(supply);
            var numbers = (list as JsonArray ?? new JsonArray()).Select(n => n.S("NumeroFactura")).ToList();
            var chosen = open.Where(i => numbers.Contains(i.S("NumeroFactura"))).ToList();
            return numbers.Count == 0 || chosen.Count != numbers.Count ? null : chosen;
        }

        private static JsonObject BarcodeGroup(Call c)
        {
            var (_, supply) = Db.Supply(c["NumeroSuministro"]);
            var chosen = Chosen(supply, c.Body["ListaFacturasAAgrupar"]);
            if (chosen == null)
                return Result("01", "Faturas não encontradas em aberto");
            var total = chosen.Sum(i => Text.Amount(i.S("Cantidad")));
            var group = supply.S("CodigoSuministro") + chosen.Count.ToString("D2");
            return c["Tipo"] == "PDF"
                ? Result("0", "OK", ("GrupoEnlacePdf", $"{Db.BaseUrl}/faturas/grupo/{group}.pdf"))
                : Result("0", "OK", ("GrupoCodigoBarras", Text.Barcode(total, group)), ("ValorTotal", Text.Money(total)));
        }

        /// <summary>
        /// Payment slip (boleto) of the chosen bills: link, and for open bills the barcode and PIX
        /// code (a paid bill's slip is its second copy).
        /// </summary>
        private static JsonObject Boleta(Call c)
        {
            var (_, supply) = Db.Supply(c["AccountID"]);
            var chosen = Chosen(supply, c.Body["ListaFacturas"], anyState: true);
            if (chosen == null)
                return Result("01", "Faturas não encontradas");
            var total = chosen.Sum(i => Text.Amount(i.S("Cantidad")));
            var document = chosen.Count == 1 ? chosen[0].S("NumeroFactura") : supply.S("CodigoSuministro") + chosen.Count.ToString("D2");
            var open = chosen.All(i => i.S("EstadoFactura") == "EM ABERTO");
            return Result("000", "OK", ("URL", $"{Db.BaseUrl}/faturas/{document}.pdf"), ("CodBarras", open ? Text.Barcode(total, document) : ""),
                ("Qrcode", open ? Text.Pix(total, document) : ""), ("ValorTotal", Text.Money(total)));
        }

        #endregion

        #region Debt

        /// <summary>
        /// Installment options over the supply's open bills, within the supply's installment policy.
        /// </summary>
        private static JsonObject DebtsParcelOptions(Call c)
        {
            var (_, supply) = Db.Supply(c["CuentaContrato"]);
            if (supply == null)
                return Result("01", "Conta contrato não encontrada");
            var open = Db.OpenInvoices(supply);
            if (open.Count == 0)
                return Result("02", "Não há débitos para parcelar");
            var policy = supply["installments"];
            var total = open.Sum(i => Text.Amount(i.S("Cantidad")));
            return Result("0", "OK",
                ("TotalDeuda", Text.Money(total)), ("TotalNegociable", Text.Money(total)),
                ("CantidadCuotaMin", policy.S("minQuotes")), ("CantidadCuotaMax", policy.S("maxQuotes")),
                ("ValorEntradaMin", Text.Money(Math.Round(total * (double)policy["minEntryPct"] / 100, 2))), ("ValorEntradaMax", Text.Money(total)),
                ("ListaVencimientoCuotas", Array(policy["dueDays"].AsArray().Select(d => new JsonObject { ["DiaVencimientoCuota"] = d.ToString() }))),
                ("ListaFacturas", Array(open.Select(i => new JsonObject
                {
                    ["Correlativo"] = i.S("NumeroFactura"),
                    ["ReferenciaFactura"] = DateTime.ParseExact(i.S("FechaReferencia"), "MM/yyyy", null).ToString("yyyyMM"),
                    ["FechaVencimientoFactura"] = i.S("FechaVencimiento"),
                    ["TotalFactura"] = i.S("Cantidad")
                }))));
        }

        /// <summary>
        /// Simulates (IndicadorSimulacion "S") or closes ("N") an installment agreement. Codes: 003 an
        /// agreement is already active, 004 no open debt, 002 a bill that is not open, ERR041 number
        /// of installments out of range, ERR040 down payment out of range.
        /// </summary>
        private static JsonObject SetDebtsParcelOption(Call c)
        {
            var (_, supply) = Db.Supply(c["CuentaContrato"]);
            if (supply == null)
                return Result("01", "Conta contrato não encontrada");
            if (supply["agreement"] != null)
                return Result("003", "Já existe um parcelamento ativo para esta instalação");
            var open = Db.OpenInvoices(supply);
            if (open.Count == 0)
                return Result("004", "Não há débitos para parcelar");
            var numbers = (c.Body["CorrelativoFactura"] as JsonArray ?? new JsonArray()).Select(n => n.S("Correlativo")).ToList();
            var chosen = open.Where(i => numbers.Contains(i.S("NumeroFactura"))).ToList();
            if (numbers.Count == 0 || chosen.Count != numbers.Count)
                return Result("002", "Fatura não disponível para parcelamento");
            var policy = supply["installments"];
            int.TryParse(c["CantidadCuotas"], out var quotes);
            if (quotes < (int)policy["minQuotes"] || quotes > (int)policy["maxQuotes"])
                return Result("ERR041", "Quantidade de parcelas fora do permitido");
            var total = chosen.Sum(i => Text.Amount(i.S("Cantidad")));
            var entry = Text.Amount(c["ValorEntrada"]);
            if (entry < Math.Round(total * (double)policy["minEntryPct"] / 100, 2) || entry >= total)
                return Result("ERR040", "Valor de entrada fora do permitido");
            var quote = Text.Money(Math.Round((total - entry) / quotes, 2));
            if (c["IndicadorSimulacion"] != "N")
                return Result("0", "Simulação", ("ValorCuota", quote), ("ValorEntrada", Text.Money(entry)), ("CantidadCuotas", quotes.ToString()));

            var item = Db.NewCase(supply.S("CodigoSuministro"), "Parcelamento de débitos", $"{quotes}x de R$ {quote}, entrada R$ {Text.Money(entry)}", "Finalizado", 0);
            supply["agreement"] = new JsonObject { ["NumeroProtocolo"] = item.S("NumeroCaso"), ["CantidadCuotas"] = quotes, ["ValorCuota"] = quote, ["ValorEntrada"] = Text.Money(entry), ["DiaVencimientoCuota"] = c["DiaVencimientoCuota"], ["EmailSolicitante"] = c["EmailSolicitante"] };
            var states = supply["invoiceStates"] as JsonObject ?? new JsonObject();
            foreach (var invoice in chosen)
                states[invoice.S("NumeroFactura")] = "PARCELADA";
            supply["invoiceStates"] = states;
            return Result("0", "Parcelamento registrado", ("ValorCuota", quote), ("NumeroProtocolo", item.S("NumeroCaso")),
                ("UrlContrato", $"{Db.BaseUrl}/contratos/{item.S("NumeroCaso")}.pdf"), ("CodigoBarras", Text.Barcode(entry, item.S("NumeroCaso"))), ("Qrcode", Text.Pix(entry, item.S("NumeroCaso"))));
        }

        #endregion

        private static JsonObject HistoricalConsumptions(Call c)
        {
            var (_, supply) = Db.Supply(c["NumeroSuministro"]);
            if (supply == null)
                return Result("01", "Instalação não encontrada");
            DateTime? from = Text.Date(c["PeriodoInicio"]), to = Text.Date(c["PeriodoFin"]);
            var list = Db.Invoices(supply).Where(i => (from == null || DateTime.Parse(i.S("FechaLectura")) >= from) && (to == null || DateTime.Parse(i.S("FechaLectura")) <= to));
            return Result("0", "OK", ("ListaConsumo", Array(list.Select(i =>
            {
                var read = DateTime.Parse(i.S("FechaLectura"));
                return new JsonObject { ["ConsumoEnergia"] = i.S("Consumo"), ["FechaLectura"] = i.S("FechaLectura"), ["Anio"] = read.Year.ToString(), ["Mes"] = read.Month.ToString("D2"), ["LecturaActual"] = i.S("LecturaActual") };
            }))));
        }

        #region Client and payment

        /// <summary>
        /// Customer record by document or by supply (contract account).
        /// </summary>
        private static JsonObject ClientInfo(Call c)
        {
            var customer = Db.CustomerByDocument(c["NumeroDocumento"]) ?? Db.Supply(c["CuentaContrato"]).customer;
            if (customer == null)
                return Result("01", "Cliente não encontrado");
            return Result("0", "OK", ("ListadoCliente", new JsonArray(new JsonObject
            {
                ["Nombre"] = $"{customer.S("Nombre")} {customer.S("ApellidoPaterno")} {customer.S("ApellidoMaterno")}".Trim().ToUpperInvariant(),
                ["NumeroDocumento"] = customer.S("IdCliente"),
                ["Email"] = customer.S("Email"),
                ["TelefonoPreferente"] = customer.S("TelefonoPrincipal"),
                ["TelefonoSecundario"] = customer.S("TelefonoSecundario"),
                ["CuentaContrato"] = string.Join(",", customer["supplies"].AsArray().Select(s => s.S("CodigoSuministro")))
            })));
        }

        private static JsonObject PaymentPoints(Call c)
        {
            var list = Db.Seed["paymentPoints"].AsArray().Where(p => (c["CodigoMunicipio"] == "" || p.S("CodigoMunicipio") == c["CodigoMunicipio"]) && (c["Tipo"] == "" || p.S("Tipo") == c["Tipo"]));
            return Result("0", "OK", ("ListaPuntosPago", Text.Array(list)));
        }

        /// <summary>
        /// E-bill, automatic debit account and billing address of an installation (Result "000").
        /// </summary>
        private static JsonObject PaymentProfile(Call c)
        {
            var (customer, supply) = Db.Supply(c["installationNumber"]);
            if (supply == null || customer.S("IdCliente") != Text.Digits(c["docNumber"]))
                return new JsonObject { ["Result"] = "404", ["Message"] = "Instalação não encontrada para o documento" };
            var bank = supply["bank"];
            return new JsonObject
            {
                ["Result"] = "000",
                ["InvoiceEmailStatus"] = (bool)supply["eBill"]["EstadoSuscripcion"],
                ["InvoiceEmail"] = supply["eBill"].S("EmailPrincipal"),
                ["Bank"] = bank.S("Bank"),
                ["Agency"] = bank.S("Agency"),
                ["Account"] = bank.S("Account"),
                ["Cep"] = supply.S("Cep"),
                ["Logradouro"] = supply.S("Logradouro"),
                ["Number"] = supply.S("Numero"),
                ["Complement"] = supply.S("Complemento"),
                ["Bairro"] = supply.S("Bairro"),
                ["Uf"] = "RJ",
                ["Municipio"] = supply.S("Municipio"),
                ["ActiveService"] = supply.S("EstadoSuministro") == "0"
            };
        }

        #endregion

        #region Notification

        private static JsonObject Notifications(Call c)
        {
            var customer = Db.CustomerByLogin(c["IdCliente"]);
            if (customer == null)
                return Result("404", "Cliente não encontrado");
            return Result("200", "OK", ("Notificaciones", Text.Array(customer["notifications"].AsArray())));
        }

        /// <summary>
        /// Accion "read" marks the notification as read (Estado "Completed"); "delete" removes it.
        /// </summary>
        private static JsonObject UpdateNotification(Call c)
        {
            var list = Db.CustomerByLogin(c["IdCliente"])?["notifications"].AsArray();
            var item = list?.FirstOrDefault(n => n.S("IdNotificacion") == c["IdNotificacion"]);
            if (item == null)
                return Result("404", "Notificação não encontrada");
            if (c["Accion"] == "delete")
                list.Remove(item);
            else if (c["Accion"] == "read")
                item["Estado"] = "Completed";
            else
                return Result("400", "Ação inválida");
            return Result("200", "OK", ("Notificaciones", Text.Array(list)));
        }

        #endregion

        #region Case

        private static JsonObject OpenEmergency(string supply) =>
            Db.Cases.OfType<JsonObject>().LastOrDefault(k => k.S("NumeroSuministro") == supply && k.S("SubCausaBR") == "Falta de energia" && k.S("Estado") != "Finalizado");

        /// <summary>
        /// A planned shutdown or an interruption announced for the supply's municipality.
        /// </summary>
        private static (string kind, DateTime start, DateTime end) Outage(JsonObject supply)
        {
            var outage = Db.Seed["outages"].AsArray().FirstOrDefault(o => o.S("CodigoMunicipio") == supply.S("CodigoMunicipio"));
            if (outage == null)
                return default;
            return (outage.S("kind"), Db.Started.AddHours((double)outage["startHours"]), Db.Started.AddHours((double)outage["endHours"]));
        }

        /// <summary>
        /// Outage report. Codes: 00-01 new case, 00-02 a case is already open (its number comes back),
        /// 00-03 the supply is cut for debt, 00-04 unknown supply, 00-05 a known outage in the area
        /// with its estimate.
        /// </summary>
        private static JsonObject NewRequestEmergencies(Call c)
        {
            var (_, supply) = Db.Supply(c["NumeroSuministro"]);
            if (supply == null)
                return Result("00-04", "Instalação não encontrada");
            var open = OpenEmergency(supply.S("CodigoSuministro"));
            if (open != null)
                return Result("00-02", "Já existe uma reclamação em andamento", ("NumeroCaso", open.S("NumeroCaso")), ("TiempoEstNorm", open.S("FechaEsperadaResolucion")));
            if (supply.S("EstadoSuministro") == "1")
                return Result("00-03", "Fornecimento suspenso por débito");
            if (Outage(supply) is var (kind, start, end) && kind != null)
                return Result("00-05", kind == "Interruption" ? "Interrupção já registrada na região" : "Desligamento programado na região",
                    ("TiempoEstNorm", end.ToString("dd/MM/yyyy HH:mm")), ("Inicio", start.ToString("dd/MM/yyyy HH:mm")), ("Fin", end.ToString("dd/MM/yyyy HH:mm")));
            var item = Db.NewCase(supply.S("CodigoSuministro"), "Falta de energia", c["Nota"], hoursToSolve: 4);
            return Result("00-01", "Reclamação registrada", ("NumeroCaso", item.S("NumeroCaso")), ("TiempoEstNorm", item.S("FechaEsperadaResolucion")));
        }

        /// <summary>
        /// newRequest serves three jobs, told apart by TipoSolicitud: 17 reconnection (SUC056# new
        /// case, OPI066# one already in progress, OPI015# supply not found), 21 automatic debit (its
        /// protocol in the description, as the app reads it; OPI075 the supply already pays by
        /// automatic debit), any other a plain request.
        /// </summary>
        private static JsonObject NewRequest(Call c)
        {
            var (_, supply) = Db.Supply(c["NumeroSuministro"]);
            if (c["TipoSolicitud"] == "17")
            {
                if (supply == null)
                    return Result("OPI015#", "Instalação não encontrada ou cancelada");
                if (supply.S("EstadoSuministro") == "0" || Db.Cases.Any(k => k.S("NumeroSuministro") == supply.S("CodigoSuministro") && k.S("SubCausaBR") == "Religação" && k.S("Estado") != "Finalizado"))
                    return Result("OPI066#", "Religação já encaminhada");
                var item = Db.NewCase(supply.S("CodigoSuministro"), "Religação", c["SolicitudSubTipo"] == "2" ? "Religação de urgência" : "Religação normal", hoursToSolve: c["SolicitudSubTipo"] == "2" ? 4 : 24);
                return Result("SUC056#", "Religação solicitada", ("NumeroCaso", item.S("NumeroCaso")), ("FechaNormalizacion", item.S("FechaEsperadaResolucion")));
            }
            if (supply == null)
                return Result("01", "Instalação não encontrada");
            var automaticDebit = c["TipoSolicitud"] == "21";
            var account = c.Body["InformacionCargaAutomatica"];
            if (automaticDebit && (account.S("Banco") == "" || account.S("Agencia") == "" || account.S("NumeroCuentaBanco") == ""))
                return Result("02", "Dados bancários incompletos");
            if (automaticDebit && (supply["bank"].S("Bank") != "" || supply["automaticDebit"] != null))
                return Result("OPI075", "Débito automático já cadastrado");
            if (automaticDebit)
                supply["automaticDebit"] = c.Body.DeepClone();
            var request = Db.NewCase(supply.S("CodigoSuministro"), automaticDebit ? "Débito automático" : "Solicitação", automaticDebit ? "Cadastro de débito automático" : c["Nota"]);
            return Result("0", automaticDebit ? request.S("NumeroCaso") : "Solicitação registrada", ("NumeroCaso", request.S("NumeroCaso")));
        }

        /// <summary>
        /// Protocol of a PIX payment the customer reports.
        /// </summary>
        private static JsonObject NewCasePix(Call c)
        {
            var (_, supply) = Db.Supply(c["NumeroSuministro"]);
            if (supply == null)
                return Result("01", "Instalação não encontrada");
            var item = Db.NewCase(supply.S("CodigoSuministro"), "Pagamento via PIX", c["Observaciones"], "Finalizado", 0);
            return Result("0", "Protocolo registrado", ("NumeroCaso", item.S("NumeroCaso")));
        }

        /// <summary>
        /// Self reading of the current month. Codes: VAL006 month already billed (with the next
        /// reading window), VAL205 reading already sent for the month, VAL204 month not open yet.
        /// </summary>
        private static JsonObject NewMeterReading(Call c)
        {
            var (_, supply) = Db.Supply(c["NumeroSuministro"]);
            if (supply == null)
                return Result("01", "Instalação não encontrada");
            if (!int.TryParse(c["MesReferencia"], out var month) || !int.TryParse(c["AnioReferencia"], out var year) || month < 1 || month > 12)
                return Result("02", "Mês de referência inválido");
            var reference = new DateTime(year, month, 1);
            var current = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            if (reference > current)
                return Result("VAL204", "Leitura fora do período");
            if (reference < current)
                return Result("VAL006", "Mês já faturado", ("PeriodoInicio", current.AddDays(19).ToString("dd/MM/yyyy")), ("PeriodoFin", current.AddDays(26).ToString("dd/MM/yyyy")));
            var readings = supply["readings"] as JsonObject ?? new JsonObject();
            if (readings[reference.ToString("yyyyMM")] != null)
                return Result("VAL205", "Leitura já cadastrada para o mês");
            readings[reference.ToString("yyyyMM")] = c.Body.DeepClone();
            supply["readings"] = readings;
            var item = Db.NewCase(supply.S("CodigoSuministro"), "Autoleitura", $"Leitura {c["LecturaConsumida"]} kWh", "Finalizado", 0);
            return Result("SUC001", "Leitura registrada", ("NumeroCaso", item.S("NumeroCaso")));
        }

        /// <summary>
        /// The app's protocol list reads the case dates as UTC ISO times ("...Z").
        /// </summary>
        private static JsonObject UtcDates(JsonObject item, params string[] keys)
        {
            foreach (var key in keys)
                if (Text.Date(item.S(key)) is DateTime date)
                    item[key] = date.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ");
            return item;
        }

        /// <summary>
        /// Origin APP: the supply's protocols (code 200, list "Resultado"); any other origin: one
        /// protocol by number (code 0, list "ListaSolicitud").
        /// </summary>
        private static JsonObject GetRequests(Call c)
        {
            var cases = Db.Cases.OfType<JsonObject>();
            if (c.Origin == "APP")
                return Result("200", "OK", ("Resultado", Array(cases
                    .Where(k => k.S("NumeroSuministro") == c["NumeroSuministro"] && (c["NumeroProtocolo"] == "" || k.S("NumeroCaso") == c["NumeroProtocolo"]))
                    .Reverse().Select(k => UtcDates(Pick(k, "NumeroCaso", "Estado", "FechaCreacion", "FechaCierre", "Origen", "SubCausaBR"), "FechaCreacion", "FechaCierre")))));
            var item = cases.FirstOrDefault(k => k.S("NumeroCaso") == c["NumeroProtocolo"]);
            if (item == null)
                return Result("02", "Protocolo não encontrado");
            return Result("0", "OK", ("ListaSolicitud", new JsonArray(new JsonObject
            {
                ["NumeroProtocolo"] = long.Parse(item.S("NumeroCaso")),
                ["NumeroSuministro"] = long.Parse(item.S("NumeroSuministro")),
                ["SolicitudSubTipo"] = item.S("SubCausaBR"),
                ["Detalle"] = item.S("Detalle"),
                ["Estado"] = item.S("Estado"),
                ["FechaApertura"] = item.S("FechaCreacion"),
                ["FechaCierre"] = item.S("FechaCierre"),
                ["FechaEsperadaResolucion"] = item.S("FechaEsperadaResolucion"),
                ["Notas"] = ""
            })));
        }

        private static JsonObject SetProtocolo(Call c)
        {
            var (_, supply) = Db.Supply(c["NumeroSuministro"]);
            if (supply == null)
                return Result("01", "Instalação não encontrada");
            var item = Db.NewCase(supply.S("CodigoSuministro"), "Atendimento", c["TipoProtocolo"], "Finalizado", 0);
            return Result("0", "Protocolo registrado", ("NumeroCaso", item.S("NumeroCaso")));
        }

        #endregion

        #region Emergencies gateway

        /// <summary>
        /// Open outage reports of a supply (Estado ESTA003) with their restoration estimate.
        /// </summary>
        public static JsonObject Emergencies(Call c)
        {
            var (_, supply) = Db.Supply(c["Suministro"]);
            if (supply == null)
                return Result("01", "Instalação não encontrada");
            return Result("0", "OK", ("ListadoEmergencias", Array(Db.Cases.OfType<JsonObject>()
                .Where(k => k.S("NumeroSuministro") == supply.S("CodigoSuministro") && k.S("SubCausaBR") == "Falta de energia" && k.S("Estado") != "Finalizado")
                .Select(k => new JsonObject { ["Protocolo"] = k.S("NumeroCaso"), ["Estado"] = "ESTA003", ["EstimativaNormalizacao"] = k.S("FechaEsperadaResolucion") }))));
        }

        /// <summary>
        /// Restoration deadline of an installation (code 02): an interruption ("X") with its estimate,
        /// or a planned shutdown ("X") with its end.
        /// </summary>
        public static JsonObject DeadlineLackLight(Call c)
        {
            var (_, supply) = Db.Supply(c["InstallationNumber"]);
            if (supply == null)
                return Result("01", "Instalação não encontrada");
            var body = Result("02", "OK", ("Interruption", ""), ("ScheduleShutdown", ""));
            if (Outage(supply) is var (kind, start, end) && kind != null)
            {
                if (kind == "Interruption")
                {
                    body["Interruption"] = "X";
                    body["DateETR"] = end.ToString("yyyy-MM-dd");
                    body["TimeETR"] = end.ToString("HH:mm");
                }
                else
                {
                    body["ScheduleShutdown"] = "X";
                    body["StartDateDP"] = start.ToString("yyyy-MM-dd");
                    body["EndDateDP"] = end.ToString("yyyy-MM-dd");
                    body["EndTime"] = end.ToString("HH:mm");
                }
            }
            else if (OpenEmergency(supply.S("CodigoSuministro")) is JsonObject open)
            {
                var estimate = DateTime.ParseExact(open.S("FechaEsperadaResolucion"), "dd/MM/yyyy HH:mm", null);
                body["Interruption"] = "X";
                body["DateETR"] = estimate.ToString("yyyy-MM-dd");
                body["TimeETR"] = estimate.ToString("HH:mm");
            }
            return body;
        }

        #endregion

        #region User

        private static JsonObject Profile(JsonObject customer) => Pick(customer, "IdCliente", "Nombre", "SegundoNombre", "ApellidoPaterno", "ApellidoMaterno",
            "Email", "EmailSecundario", "TelefonoPrincipal", "TelefonoSecundario", "TipoDocumentoIdentidad");

        /// <summary>
        /// Customer profile by login (e-mail, phone) or by document.
        /// </summary>
        private static JsonObject GetProfile(Call c)
        {
            var customer = Db.CustomerByLogin(c["Username"]);
            if (customer == null)
                return Result("01", "Cliente não encontrado");
            var body = Result("0", "OK");
            foreach (var field in Profile(customer).ToList())
                body[field.Key] = field.Value?.DeepClone();
            body["NumeroDocumentoIdentidad"] = customer.S("IdCliente");
            body["TipoCliente"] = "Persona";
            body["TipoTelefonoPrincipal"] = "Celular";
            return body;
        }

        private static JsonObject CheckCredential(Call c)
        {
            var user = Db.UserByLogin(c["Username"]);
            if (user == null || user.S("password") != c["Password"])
                return Result("02", "Usuário ou senha inválidos");
            return Result("0", "OK", ("IdCliente", user.S("personalId")), ("Email", user.S("email")), ("Nombre", user.S("firstName")));
        }

        /// <summary>
        /// Contacts of a customer (the app masks them for display); the "_cript" values are what
        /// sendOtp gets back.
        /// </summary>
        private static JsonObject GetClientProfile(Call c)
        {
            var customer = Db.CustomerByDocument(c["IdCliente"]);
            if (customer == null)
                return Result("01", "Cliente não encontrado");
            var body = Result("00", "OK", ("IdCliente", customer.S("IdCliente")), ("Nombre", customer.S("Nombre")));
            foreach (var key in new[] { "Email", "EmailSecundario", "TelefonoPrincipal", "TelefonoSecundario" })
            {
                body[key] = customer.S(key);
                body[key + "_cript"] = customer.S(key) == "" ? "" : Convert.ToBase64String(Encoding.UTF8.GetBytes(customer.S(key)));
            }
            if (body.All(f => !f.Key.EndsWith("_cript") || f.Value.ToString() == ""))
                body["CodigoResultado"] = "03";
            return body;
        }

        /// <summary>
        /// Sends the code to the first contact chosen (by its "_cript" value).
        /// </summary>
        private static JsonObject SendOtp(Call c)
        {
            var customer = Db.CustomerByDocument(c["IdCliente"]);
            var chosen = new[] { "Email_cript", "EmailSecundario_cript", "TelefonoPrincipal_cript", "TelefonoSecundario_cript" }.Select(k => c[k]).FirstOrDefault(v => v != "");
            if (customer == null || chosen == null)
                return Result("01", "Cliente ou contato não encontrado");
            string contact;
            try { contact = Encoding.UTF8.GetString(Convert.FromBase64String(chosen)); }
            catch (FormatException) { return Result("01", "Contato inválido"); }
            Db.SendCode("cliente:" + customer.S("IdCliente"), contact, "busca de instalação");
            return Result("00", "Código enviado", ("Destino", Text.Mask(contact)));
        }

        /// <summary>
        /// Codes: 00 right code, 01 wrong code, 02 no code sent or expired.
        /// </summary>
        private static JsonObject CheckOtp(Call c)
        {
            switch (Db.CheckCode("cliente:" + Text.Digits(c["IdCliente"]), c["Codigo"], true))
            {
                case "ok":
                    var customer = Db.CustomerByDocument(c["IdCliente"]);
                    return Result("00", "Código válido", ("ListaSuministro", Array(customer["supplies"].AsArray().Select(s => Pick((JsonObject)s, "CodigoSuministro", "Alias", "CodigoMunicipio")))));
                case "wrong":
                    return Result("01", "Código inválido");
                case "expired":
                    return Result("02", "Código expirado");
                default:
                    return Result("02", "Nenhum código enviado");
            }
        }

        private static JsonObject Contract(Call c, out JsonObject customer)
        {
            var (owner, supply) = Db.Supply(c["installationNumber"]);
            customer = supply != null && owner.S("IdCliente") == Text.Digits(c["docNumber"]) ? owner : null;
            return customer?["contract"] as JsonObject;
        }

        private static JsonObject GetContract(Call c)
        {
            var contract = Contract(c, out var customer);
            if (customer == null)
                return new JsonObject { ["result"] = "404", ["message"] = "Contrato não encontrado" };
            var body = (JsonObject)contract?.DeepClone() ?? new JsonObject();
            body["result"] = "000";
            body["docNumber"] = customer.S("IdCliente");
            body["installationNumber"] = c["installationNumber"];
            // The customer's name, document and the supply's address, the contact and the consent
            // answers (none given yet: empty) go with the contract.
            var supply = Db.Supply(c["installationNumber"]).supply;
            body["cpf"] ??= customer.S("IdCliente");
            body["firstName"] ??= $"{customer.S("Nombre")} {customer.S("ApellidoPaterno")} {customer.S("ApellidoMaterno")}";
            body["adress"] ??= Address(supply);
            body["CEP"] ??= supply.S("Cep");
            string phone = customer.S("TelefonoPrincipal");
            body["prefix"] ??= phone.Length > 2 ? phone.Substring(0, 2) : "";
            body["phoneNumber"] ??= phone.Length > 2 ? phone.Substring(2) : "";
            body["email"] ??= customer.S("Email");
            body["optInMarketing"] ??= "";
            body["optInDataSharing"] ??= "";
            return body;
        }

        private static JsonObject SetContract(Call c)
        {
            Contract(c, out var customer);
            if (customer == null)
                return new JsonObject { ["result"] = "404", ["message"] = "Contrato não encontrado" };
            // The consent answers stay: only the fields sent change.
            var contract = customer["contract"] as JsonObject ?? new JsonObject();
            customer["contract"] = contract;
            foreach (var (key, value) in c.Body.Where(p => p.Key != "codigoEmpresa").ToList())
                contract[key] = value?.DeepClone();
            return new JsonObject { ["result"] = "000", ["message"] = "Dados atualizados" };
        }

        private static JsonObject GetContact(Call c)
        {
            Contract(c, out var customer);
            if (customer == null)
                return new JsonObject { ["result"] = "404", ["message"] = "Cliente não encontrado" };
            string phone1 = customer.S("TelefonoPrincipal"), phone2 = customer.S("TelefonoSecundario");
            return new JsonObject
            {
                ["result"] = "000",
                ["prefix1"] = phone1.Length > 2 ? phone1.Substring(0, 2) : "",
                ["phone1"] = phone1.Length > 2 ? phone1.Substring(2) : "",
                ["prefix2"] = phone2.Length > 2 ? phone2.Substring(0, 2) : "",
                ["phone2"] = phone2.Length > 2 ? phone2.Substring(2) : "",
                ["phone3"] = customer.S("phone3"),
                ["phone4"] = customer.S("phone4"),
                ["phone5"] = customer.S("phone5"),
                ["email"] = customer.S("Email"),
                ["alternativeEmail"] = customer.S("EmailSecundario"),
                ["flagOutdatedPhone"] = false,
                ["flagOutdatedEmail"] = false
            };
        }

        /// <summary>
        /// Phones (digits, with their area code) and e-mail of the customer; phones 3 to 5 are kept as sent.
        /// </summary>
        private static JsonObject SetContact(Call c)
        {
            Contract(c, out var customer);
            if (customer == null)
                return new JsonObject { ["result"] = "404", ["message"] = "Cliente não encontrado" };
            if (!c["email"].Contains('@') || new[] { "phone1", "phone2", "phone3", "phone4", "phone5" }.Any(k => c[k] != Text.Digits(c[k])))
                return new JsonObject { ["result"] = "400", ["message"] = "Telefone ou e-mail inválido" };
            customer["TelefonoPrincipal"] = c["phone1"];
            customer["TelefonoSecundario"] = c["phone2"];
            foreach (var key in new[] { "phone3", "phone4", "phone5" })
                customer[key] = c[key];
            customer["Email"] = c["email"];
            return new JsonObject { ["result"] = "000", ["message"] = "Contatos atualizados" };
        }

        /// <summary>
        /// The logged user's new password, given the current one (02 when it is wrong).
        /// </summary>
        private static JsonObject ChangePassword(Call c)
        {
            var user = Db.UserByLogin(c["Username"]);
            if (user == null || user.S("password") != c["PasswordVieja"])
                return Result("02", "Senha atual incorreta");
            if (c["PasswordNueva"].Length < 8)
                return Result("03", "Nova senha inválida");
            user["password"] = c["PasswordNueva"];
            return Result("0", "Senha alterada");
        }

        /// <summary>
        /// The LGPD consent answers ("4" yes, "3" no, "5" later) and topics of the contract; the terms
        /// go by e-mail (written to the console) or come back as a PDF to save (reportConsentTerms "1"
        /// or "2").
        /// </summary>
        private static JsonObject SetConsentTerm(Call c)
        {
            Contract(c, out var customer);
            if (customer == null)
                return new JsonObject { ["result"] = "404", ["message"] = "Contrato não encontrado" };
            string[] answers = { "", "3", "4", "5" };
            if (!answers.Contains(c["optInMarketing"]) || !answers.Contains(c["optInDataSharing"]))
                return new JsonObject { ["result"] = "400", ["message"] = "Resposta de consentimento inválida" };
            bool byEmail = c["reportConsentTerms"] == "1";
            if (byEmail && !c["emailSendConsentTerm"].Contains('@'))
                return new JsonObject { ["result"] = "400", ["message"] = "E-mail inválido" };
            var contract = customer["contract"] as JsonObject ?? new JsonObject();
            customer["contract"] = contract;
            foreach (var (key, value) in c.Body.Where(p => p.Key.StartsWith("optIn") || p.Key.StartsWith("flag")).ToList())
                contract[key] = value?.ToString();
            var term = Pdf($"Termo de consentimento\nUso para ofertas: {c["optInMarketing"]}\nCompartilhamento: {c["optInDataSharing"]}");
            // The terms are only written to the console as sent; no e-mail goes out, as a real
            // mail service would send one.
            if (byEmail)
                Console.WriteLine($"[backend] termo de consentimento enviado para {c["emailSendConsentTerm"]}");
            return new JsonObject { ["result"] = "000", ["termo"] = byEmail ? "" : term, ["termoEvvanixX"] = "" };
        }

        /// <summary>
        /// A PDF with the personal data the flags ask for; by e-mail it is also written to the console
        /// as sent.
        /// </summary>
        private static JsonObject ReportGeneration(Call c)
        {
            var contract = Contract(c, out var customer);
            if (customer == null)
                return new JsonObject { ["result"] = "404", ["message"] = "Contrato não encontrado" };
            var asked = c.Body.Where(p => p.Key.StartsWith("flag") && p.Value?.GetValueKind() == System.Text.Json.JsonValueKind.True).Select(p => p.Key).ToList();
            if (asked.Count == 0)
                return new JsonObject { ["result"] = "400", ["message"] = "Escolha ao menos um dado" };
            if (c["reportConsentTerms"] == "1" && !c["emailSendConsentTerm"].Contains('@'))
                return new JsonObject { ["result"] = "400", ["message"] = "E-mail inválido" };
            var known = new Dictionary<string, string>
            {
                ["flagClientName"] = $"{customer.S("Nombre")} {customer.S("ApellidoPaterno")} {customer.S("ApellidoMaterno")}",
                ["flagCpf"] = customer.S("IdCliente"),
                ["flagDocumentType"] = contract.S("userDocumentType"),
                ["flagDocumentNumber"] = contract.S("userDocumentNum"),
                ["flagMothersName"] = contract.S("maternalSurname"),
                ["flagBirthDate"] = contract.S("birthday"),
                ["flagClientNumber"] = c["installationNumber"],
                ["flagTel1"] = customer.S("TelefonoPrincipal"),
                ["flagTel2"] = customer.S("TelefonoSecundario"),
                ["flagMainEmail"] = customer.S("Email"),
                ["flagAlternativeEmail"] = customer.S("EmailSecundario")
            };
            var lines = asked.Select(f => f + ": " + (known.TryGetValue(f, out var v) && v.Trim() != "" ? v : "Informação não consta em nossa base"));
            // The report is only written to the console as sent; no e-mail goes out.
            if (c["reportConsentTerms"] == "1")
                Console.WriteLine($"[backend] relatório de dados enviado para {c["emailSendConsentTerm"]}");
            return new JsonObject { ["result"] = "000", ["pdfReport"] = Pdf("Relatório de dados pessoais\n" + string.Join("\n", lines)) };
        }

        /// <summary>
        /// The result is only a PDF header and trailer around plain text, with none of the objects
        /// and cross-reference table the PDF format defines, so a real PDF reader may not open it.
        /// </summary>
        private static string Pdf(string text) => Convert.ToBase64String(Encoding.UTF8.GetBytes("%PDF-1.4\n" + text + "\n%%EOF\n"));

        private static JsonObject SetDataConfirmation(Call c)
        {
            Contract(c, out var customer);
            if (customer == null)
                return new JsonObject { ["result"] = "404", ["message"] = "Cliente não encontrado" };
            customer["dataConfirmation"] = c["modalDataConfirmation"];
            return new JsonObject { ["result"] = "000", ["message"] = "Confirmação registrada" };
        }

        /// <summary>
        /// Account synchronisation with the customer record: 15 when the document is no customer.
        /// </summary>
        private static JsonObject CreateNewAccount(Call c)
        {
            var customer = Db.CustomerByDocument(c["NumeroDocumento"]);
            if (customer == null)
                return Result("15", "Documento não cadastrado como cliente");
            if (c["Email"] != "")
                customer["Email"] = c["Email"];
            return Result("0", "Conta sincronizada");
        }

        /// <summary>
        /// Updates the customer's contacts (setProfile and setProfileMigration).
        /// </summary>
        private static JsonObject SetProfile(Call c)
        {
            var customer = Db.CustomerByDocument(c["IdCliente"]) ?? Db.CustomerByDocument(c["NumeroDocumentoUsuario"]) ?? Db.CustomerByLogin(c["Username"]);
            if (customer == null)
                return Result("01", "Cliente não encontrado");
            foreach (var key in new[] { "Email", "TelefonoPrincipal" })
                if (c[key] != "")
                    customer[key] = c[key];
            return Result("0", "Perfil atualizado");
        }

        private static JsonObject SendMail(Call c)
        {
            var to = string.Join(", ", (c.Body["ListaCorreo"] as JsonArray ?? new JsonArray()).Select(n => n?.ToString()));
            if (to == "")
                return Result("01", "Sem destinatário");
            // The mail is only written to the console and kept in Db.Mails; nothing is delivered
            // to the listed addresses.
            Console.WriteLine($"[backend] e-mail para {to}: {c["AsuntoCorreo"]}");
            Db.Mails.Add(c.Body.DeepClone());
            return Result("00", "E-mail enviado");
        }

        /// <summary>
        /// E-bill subscription or e-mail change of a supply (code 1, with the protocol).
        /// </summary>
        private static JsonObject VirtualInvoice(Call c)
        {
            var (_, supply) = Db.Supply(c["NumeroSuministro"]);
            if (supply == null || !c["EmailPrincipal"].Contains('@'))
                return Result("01", "Instalação ou e-mail inválido");
            supply["eBill"] = new JsonObject { ["EstadoSuscripcion"] = true, ["EmailPrincipal"] = c["EmailPrincipal"] };
            var item = Db.NewCase(supply.S("CodigoSuministro"), "Fatura digital", "Fatura por e-mail: " + c["EmailPrincipal"], "Finalizado", 0);
            // The confirmation mail is only written to the console; nothing is delivered.
            Console.WriteLine($"[backend] e-mail para {c["EmailPrincipal"]}: confirmação da fatura digital");
            return Result("1", "Fatura digital atualizada", ("Retorno", new JsonObject { ["Protocolo"] = item.S("NumeroCaso") }));
        }

        #endregion
    }
}
