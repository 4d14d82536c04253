using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Android.Content;
using Android.Util;
using Bussines.Base;
using Bussines.Facade;
using Data.models.Response.Payment;
using Data.models.Response.Payment.Retrieve;
using Data.services.Result;
using BradeLia.Droid.Modules.PrivateZone.PaymentLocations.IView;
using Microsoft.IdentityModel.Tokens;
using Xamarin.Essentials;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.SSLExceptionManager;
using Android.Graphics;

namespace BradeLia.Droid.Modules.PrivateZone.PaymentLocations.Presenter
{
    /// <summary>
    /// Loads payment points and derives the category list used for the filter spinner from them.
    /// </summary>
    public class PaymentLocationsPresenter : BasePresenter
    {
        private IPaymentLocationsView view;

        private List<GetPaymentPointsListaPuntosPago> paymentLocationList;

        public PaymentLocationsPresenter(IPaymentLocationsView view)
        {
            this.view = view;
        }

        public async Task LoadPaymentLocations()
        {
            // Empty config, city and type are passed to ask for the points without filtering.
            string configToUse = string.Empty;
            string city = string.Empty;
            string type = string.Empty;
            ServiceResponse result = null;
            result = await PaymentBusinessFacade.Instance.GetPaymentPoints(configToUse, city, type);

            var sslCheck = SSLExceptionManagerCore.RetrieveResponse(result, this);
            if(sslCheck.Result) {
                return;
            }

            try {
                //Converte o retorno
                var resultConvert = result.Success ? (GetPaymentPointsResponse)result.ResponseBody : null;

                if (resultConvert != null)
                {
                    view?.SetPaymentLocationsList(resultConvert.Body.ListaPuntosPago);
                    //Copia para filtragem posteriormente
                    paymentLocationList = resultConvert.Body.ListaPuntosPago;
                    //Realiza a atualização das categorias do spinner
                    GetCategories();
                }

            } catch(Exception ex) {
                Log.Debug($"{nameof(PaymentLocationsPresenter)}->catch::{nameof(LoadPaymentLocations)}", ex.Message);
            }
        }

        public override void OnDestroy()
        {
            view = null;
        }

        public async Task checkLocationsPermission(PermissionStatus location_permissions)
        {
                // This assigns only the local parameter, so the caller never sees the granted
                // status.
                location_permissions = await Permissions.RequestAsync<Permissions.LocationWhenInUse>();
                Log.Debug(nameof(PaymentLocationsPresenter), "Permission Location Is: " + location_permissions);
        }

        public async Task GetCategories(string city = "")
        {//Seleciona os tipos das categorias vinda da Api
            List<string> allTypesList;

            // With a city set, every type found among that city's points comes out. Without a
            // city, every type found among all points comes out.
            if (!string.IsNullOrEmpty(city))
            {
                allTypesList = paymentLocationList
                    .Where(x => x.Ciudad == city)
                    .Select(x => x.Tipo)
                    .ToList();
            }
            else
            {
                allTypesList = paymentLocationList
                .GroupBy(x => x.Tipo)
                    .Select(group => group.First().Tipo)
                    .ToList();
            } 

            view?.SetCategoriesList(allTypesList.Distinct().ToList());
        }

        internal async Task SetPaymentPointsAndBranches()
        {
            //Lista selecionada pelo filtro do usuario
            var selectedPointList = new List<GetPaymentPointsListaPuntosPago>();
            selectedPointList.Clear();

            //Itens selecionados pelo usuario para realizar a filtragem
            var city = view?.GetCitySelected();
            var category = view?.GetCategorySelected();

            // With both chosen, a point is kept if its city and its category match; with one, if
            // that one matches. Item.Ciudad or Tipo being null throws before the try.
            paymentLocationList.ForEach(item => {
                var city_found = item.Ciudad.Equals(city);
                var type_found = item.Tipo.Equals(category);
                try {
                    if (city_found && (type_found || string.IsNullOrEmpty(category))) {
                        selectedPointList.Add(item);
                    } else if (type_found && string.IsNullOrEmpty(city)) {
                            selectedPointList.Add(item);
                    }
                } catch(Exception ex) {
                    Log.Debug($"{nameof(PaymentLocationsPresenter)}::{nameof(SetPaymentPointsAndBranches)}", ex.Message);
                }
            });

            view?.SetPaymentLocationsList(selectedPointList);
        }

        public override void ShowSslExceptionAlert()
        {
            view?.NavigateToSslAlert();
        }

    }
}
