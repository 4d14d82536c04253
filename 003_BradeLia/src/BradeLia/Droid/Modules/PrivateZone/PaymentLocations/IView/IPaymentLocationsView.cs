/*
 * Contract for the payment-locations screen. The caller pushes the payment point list and the
 * category list into the view. It reads back the selected city and category as strings.
 */
using System.Collections.Generic;
using Data.models.Response.Payment.Retrieve;
using BradeLia.Droid.Modules.Commons.ViewStateComponent;

namespace BradeLia.Droid.Modules.PrivateZone.PaymentLocations.IView
{
    public interface IPaymentLocationsView
    {
        public void SetPaymentLocationsList(List<GetPaymentPointsListaPuntosPago> paymentLocations);
        public string GetCitySelected();
        public string GetCategorySelected();
        public void SetCategoriesList(List<string> categories);
        void NavigateToSslAlert();
    }
}
