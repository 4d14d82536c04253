/*
 * Binds the debt division invoices to a RecyclerView, one row per invoice showing reference month,
 * due date and total. The fragment hands in the list and its presenter together through
 * AddDebtDivisionList. That call replaces the data and redraws every row. Each bind also receives
 * the presenter.
 */
using AndroidX.RecyclerView.Widget;
using BradeLia.Droid.Modules.PrivateZone.Payment.DebtDivision.Step1_DebtSelectDebt.Presenter;
using Android.Views;
using Android.Widget;
using System.Collections.Generic;
using Data.models.Response.Debt.Retrieve;
using Common.functions;
using BradeLia.Droid.Modules.Utils;
using Microsoft.IdentityModel.Tokens;

namespace BradeLia.Droid.Modules.PrivateZone.Payment.DebtDivision.Step1_DebtSelectDebt.Adapter
{
    public class StepOneSelectDebtsAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Starts empty so ItemCount is 0 and nothing binds before data arrives.
        /// </summary>
        private List<GetDebtsParcelOptionsListaFactura> historicalInvoicesList = new List<GetDebtsParcelOptionsListaFactura>();
        private StepOneSelectDebtsPresenter presenter;

        public void AddDebtDivisionList(List<GetDebtsParcelOptionsListaFactura> list, StepOneSelectDebtsPresenter selectDebtPresenter)
        {
            // The caller's list is kept by reference, not copied. Later changes to it only show
            // after another notify.
            historicalInvoicesList = list;
            presenter = selectDebtPresenter;
            NotifyDataSetChanged();
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            GetDebtsParcelOptionsListaFactura selectInvoice = historicalInvoicesList[position];
            (holder as SelectDebtsViewHolder)?.bind(selectInvoice, presenter);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View view = LayoutInflater.From(parent.Context)?.Inflate(Resource.Layout.item_select_debts, parent, false);

            return new SelectDebtsViewHolder(view);
        }

        public override int ItemCount
        {
            get { return historicalInvoicesList.Count; }
        }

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

            public void bind(GetDebtsParcelOptionsListaFactura invoices, StepOneSelectDebtsPresenter presenter)
            {
                // A null or empty ReferenciaFactura shows a dash. Otherwise the text is converted
                // from the pattern yyyyMM to MM/yy.
                stepOneSelectDebtDate.Text = invoices.ReferenciaFactura.IsNullOrEmpty() ? "-" : ValidationUtility.ConvertDateStringToEspecificFormat(invoices.ReferenciaFactura, "yyyyMM", "MM/yy");
                // Drops the first three characters, so a dd/MM/yyyy shape keeps only MM/yyyy. Null
                // or anything shorter than three characters shows a dash, and exactly three
                // characters leaves the text empty.
                stepOneSelectDebtDateExpire.Text = invoices.FechaVencimientoFactura == null || invoices.FechaVencimientoFactura.Length < 3 ? "-" : invoices.FechaVencimientoFactura.Substring(3);
                // A missing total is formatted as "0" instead of being passed on as null.
                stepOneSelectDebtValue.Text = CurrencyUtils.FormattedCurrency(invoices.TotalFactura ?? "0");
            }
        }
    }
}
