/*
 * Checks a typed down payment and splits the remaining debt into installments, then sends the
 * parcel simulation request and passes its outcome to the view. ValidateValue reads the text as an
 * amount in cents and reports whether it falls within the view's limits. It sets a busy flag that
 * only SetStopRunning clears, so the view must call that before another check can run.
 * CalculateCuote writes the split into the shared bundle and starts SendDataDebtParcel.
 * SendDataDebtParcel reads the supply and user session from Realm and maps the result code to a
 * view method.
 */
using System;
using Android.OS;
using Bussines.Base;
using Bussines.Facade;
using Common.functions;
using Data.models.Home;
using Data.models.Request.Debt.Update;
using Data.models.Response.Debt.Update;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.Payment.DebtDivision.Step3_DebtSelectQuotes.IView;
using BradeLia.Droid.Modules.SSLExceptionManager;
using BradeLia.Droid.Modules.Utils;
using System.Linq;
using Data.models.Response.User.Retrieve;
using Data.models.Session;

namespace BradeLia.Droid.Modules.PrivateZone.Payment.DebtDivision.Step3_DebtSelectQuotes.Presenter
{
    public class StepThreeSelectQuotesPresenter : BasePresenter
    {
        private IStepThreeSelectQuotesView view;

        private bool isRunning;

        public StepThreeSelectQuotesPresenter(IStepThreeSelectQuotesView debtDivision)
        {
            this.view = debtDivision;

        }
        /// <summary>
        /// Dots, commas and spaces are removed and the remaining digits are read as cents:
        /// "1.234,56" becomes "123456" and then 1234.56, while "1.234" becomes 12.34. While the
        /// busy flag is set, calls return at once and report nothing.
        /// </summary>
        public void ValidateValue(String valorEntrada)
        {
            if (isRunning)
            {
                return;
            }
            isRunning = true;

            string valorEntradaFormatoPT = "";
            valorEntrada = valorEntrada.Trim().Replace(".", "").Replace(",", "").Replace(" ", "");
            decimal parsedValue;
            decimal montoDecimal;

            // If other characters remain, such as a currency symbol, only single characters that
            // parse as digits are kept, so "R$123456" gives "123456". If nothing is left,
            // parsedValue stays 0 and the range check rejects it.
            if (!decimal.TryParse(valorEntrada, out parsedValue))
            {
                for (int i = 0; i <= valorEntrada.Length - 1; i++)
                {
                    if (decimal.TryParse(valorEntrada.Substring(i, 1), out decimal results))
                    {
                        valorEntradaFormatoPT += results.ToString();
                    }
                }
                decimal.TryParse(valorEntradaFormatoPT, out parsedValue);
            }
            montoDecimal = parsedValue / 100;

            SetErrorInputEntrada(montoDecimal);
        }

        /// <summary>
        /// Reports true only for an amount above zero and inside the view's inclusive minimum and
        /// maximum. With limits 10 and 500, 12.34 passes but 0 and 500.01 fail. The formatted
        /// amount is sent in both cases.
        /// </summary>
        private void SetErrorInputEntrada(decimal montoDecimal)
        {
            var minValor = view.GetMinValue();
            var maxValor = view.GetMaxValue();

            if (montoDecimal >= view.GetMinValue() && montoDecimal <= view.GetMaxValue() && montoDecimal > 0)
            {
                view.SetErrorInput(true, NumberFormat.decimalToStringWithPoint(montoDecimal));
            }
            else
            {
                view.SetErrorInput(false, NumberFormat.decimalToStringWithPoint(montoDecimal));
            }
        }

        public void SetStopRunning()
        {
            isRunning = false;
        }

        /// <summary>
        /// Spreads what remains after the down payment evenly over the installments: a total of
        /// 1000 and an input of 100 with 3 installments give 900, then 300 each. A quotesSelected
        /// of 0 makes the decimal division throw DivideByZeroException.
        /// </summary>
        public void CalculateCuote(Bundle bundle, int quotesSelected)
        {
            decimal totalAmount = view.GetDecimalString(bundle.GetString("TOTAL_DEBT"));
            decimal inputAmount = view.GetDecimalString(bundle.GetString("INPUT_VALUE"));
            decimal amount = totalAmount - inputAmount;
            decimal totalQuoteValor = amount / (decimal)quotesSelected;
            string quoteValue = NumberFormat.decimalToStringWithPoint(totalQuoteValor);

            // The total is formatted with decimal.ToString, which follows the current culture,
            // while the installment amount goes through NumberFormat.
            bundle.PutString("TOTAL_QUOTES_AMOUNT", amount.ToString());
            bundle.PutString("QUOTES_AMOUNT", quoteValue);
            bundle.PutInt("QUOTES", quotesSelected);
            // SendDataDebtParcel is async void and is not awaited, so the next line runs once the
            // request is pending, normally before its result is handled.
            SendDataDebtParcel();
            SSLExceptionManagerCore.IsRunningProcess();
        }

        public async void SendDataDebtParcel()
        {
            SupplyPrincipal supplyPrincipal = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();
            // A missing session or missing user data leads to the retry error below.
            GetProfileBody userProfileInformation = DataManager.RealmInstance.All<UserSession>().FirstOrDefault()?.userData;
            if (supplyPrincipal == null || userProfileInformation == null)
            {
                view?.ShowRetryError();
                return;
            }

            // The account comes from the stored supply and the e-mail from the session. Every
            // other value is read from the view before the request awaits.
            SetDebtsParcelOptionsBodyBR_RIO body = new SetDebtsParcelOptionsBodyBR_RIO
            {
                CuentaContrato = supplyPrincipal.CodigoSuministro,
                CodigoCampana = "1",
                ValorEntrada = view.GetEntrada(),
                CantidadCuotas = view.GetQuotes(),
                DiaVencimientoCuota = view.GetVencimiento(),
                ValorTotalCuotas = view.GetQuoteValue(),
                CorrelativoFactura = view.GetCorrelativoFactura(),
                CorrelativoReFactura = view.GetCorrelativoReFactura(),
                EmailSolicitante = userProfileInformation.Email,
                IndicadorSimulacion = "S"
            };

            var response = await BusinessBase<DebtsBusinessFacade>.Instance.SetDebtsParcelOptions(body);

            // Blocks on the SSL check's task and stops here when it reports an SSL problem.
            // ShowSslExceptionAlert below is this presenter's override that sends the view to the
            // SSL alert.
            bool isSslError = SSLExceptionManagerCore.RetrieveResponse(response, this).Result;

            if (isSslError)
            {
                return;
            }

            if (response.Success)
            {
                SetDebtsParcelOptionsResponseBR_RIO responseBody = (SetDebtsParcelOptionsResponseBR_RIO)response.ResponseBody;
                // Code "0" moves on with the installment value from the server. ERR040 and ERR047
                // share the ERR040 screen, and any unlisted code shows the retry error.
                switch (responseBody.Body.CodigoResultado)
                {
                    case "0":
                        view?.GoToNextStep(responseBody.Body.ValorCuota);
                        break;
                    case ErrorResponsesUpdate.ERROR_CODE_003:
                        view?.ShowFinishView(ErrorResponsesUpdate.ERROR_CODE_003);
                        break;
                    case ErrorResponsesUpdate.ERROR_CODE_004:
                        view?.ShowFinishView(ErrorResponsesUpdate.ERROR_CODE_004);
                        break;
                    case ErrorResponsesUpdate.ERROR_CODE_ERR041:
                        view?.ShowFinishView(ErrorResponsesUpdate.ERROR_CODE_ERR041);
                        break;
                    case ErrorResponsesUpdate.ERROR_CODE_ERR040:
                    case ErrorResponsesUpdate.ERROR_CODE_ERR047:
                        view?.ShowFinishView(ErrorResponsesUpdate.ERROR_CODE_ERR040);
                        break;

                    default:
                        view?.ShowRetryError();
                        break;
                }
            }
            else
            {
                // A failed call ends on the ERR040 screen, not on the retry state used for unknown
                // result codes.
                view?.ShowFinishView(ErrorResponsesUpdate.ERROR_CODE_ERR040);
            }
        }
        
        /// <summary>
        /// Once the view is cleared, the null-conditional calls after the await do nothing.
        /// </summary>
        public override void OnDestroy()
        {
            view = null;
        }

        public override void ShowSslExceptionAlert()
        {
            view?.NavigateToSslAlert();
        }
    }
}
