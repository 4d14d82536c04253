/*
 * Lists the invoices offered for debt division, one row each with reference month, due date and
 * amount. AddDebtDivisionList swaps in a new list and redraws every row. The presenter it receives
 * is handed to each bind call.
 */
using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Data.models.Response.Debt.Retrieve;
using JallaRix.Droid.Modules.PrivateZone.Payment.DebtDivision.Step1_DebtSelectDebt.Presenter;
using JallaRix.Droid.Modules.Utils;
using Microsoft.IdentityModel.Tokens;
using Common.functions;

namespace JallaRix.Droid.Modules.PrivateZone.Payment.DebtDivision.Step1_DebtSelectDebt.Adapter
{
    public class StepOneSelectDebtsAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Starts empty so ItemCount is zero until the fragment supplies data.
        /// </summary>
        private List<GetDebtsParcelOptionsListaFactura> historicalInvoicesList = new List<GetDebtsParcelOptionsListaFactura>();
        private StepOneSelectDebtsPresenter presenter;

        /// <summary>
        /// Keeps the caller's list itself rather than a copy, and then refreshes all rows.
        /// </summary>
        public void AddDebtDivisionList(List<GetDebtsParcelOptionsListaFactura> list, StepOneSelectDebtsPresenter selectDebtPresenter)
        {
            historicalInvoicesList = list;
            presenter = selectDebtPresenter;
            NotifyDataSetChanged();
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var vStep = historicalInvoicesList[position];
            (holder as SelectDebtsViewHolder)?.bind(vStep, presenter);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var view = LayoutInflater.From(parent.Context)?.Inflate(Resource.Layout.adapter_step_one_select_debts, parent, false);
            return new SelectDebtsViewHolder(view);
        }
        public override int ItemCount => historicalInvoicesList.Count;


        /// <summary>
        /// Holds the three text views of one invoice row, looked up once when the row view is
        /// created.
        /// </summary>
        private class SelectDebtsViewHolder : RecyclerView.ViewHolder
        {
            private TextView stepOneSelectDebtDate;
            private TextView stepOneSelectDebtDateExpire;
            private TextView stepOneSelectDebtValue;
            public SelectDebtsViewHolder(View itemView) : base(itemView)
            {
                stepOneSelectDebtDate = itemView.FindViewById<TextView>(Resource.Id.stepOneSelectDebtDate);
                stepOneSelectDebtDateExpire = itemView.FindViewById<TextView>(Resource.Id.stepOneSelectDebtDateExpire);
                stepOneSelectDebtValue = itemView.FindViewById<TextView>(Resource.Id.stepOneSelectDebtValue);
            }

            /// <summary>
            /// The reference arrives as yyyyMM and shows as MM/yy, so month and year swap and the
            /// century is dropped; an empty reference shows a dash. A missing total is formatted as
            /// "0".
            /// </summary>
            public void bind(GetDebtsParcelOptionsListaFactura invoices, StepOneSelectDebtsPresenter presenter)
            {
                stepOneSelectDebtDate.Text = (invoices.ReferenciaFactura.IsNullOrEmpty()) ? "-" : 
                    ValidationUtility.ConvertDateStringToEspecificFormat(invoices.ReferenciaFactura, "yyyyMM", "MM/yy");
                // Drops the first three characters, for example a dd/MM/yyyy date 15/03/2024 shows
                // as 03/2024; a missing value or one shorter than three characters shows a dash.
                stepOneSelectDebtDateExpire.Text = invoices.FechaVencimientoFactura == null || invoices.FechaVencimientoFactura.Length < 3 ? "-" : invoices.FechaVencimientoFactura.Substring(3);
                stepOneSelectDebtValue.Text = CurrencyUtils.FormattedCurrency(invoices.TotalFactura ?? "0");
            }
        }
    }
}
