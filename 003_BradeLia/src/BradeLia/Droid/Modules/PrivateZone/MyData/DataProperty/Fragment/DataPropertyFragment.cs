/*
 * Shows the installation's property data as six read-only fields, taken from a JSON DTO in the
 * fragment's arguments rather than from a service call. OnViewCreated hides the bottom navigation,
 * titles the toolbar and then runs SetDataProperty through the view state component.
 * SetDataProperty either switches that component to its fail state, when the bundle holds no DTO,
 * or to its success state, with ShowForm filling the fields.
 */
using Android.OS;
using Android.Views;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Commons.ViewStateComponent;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.MyData.DataProperty.IVew;
using BradeLia.Droid.Modules.PrivateZone.MyData.Helper;

namespace BradeLia.Droid.Modules.PrivateZone.MyData.DataProperty.Fragment
{
    /// <summary>
    /// The principal supply's property data, from the DATA_PROPERTY_DTO that my data puts in the
    /// bundle.
    /// </summary>
    class DataPropertyFragment : BaseFragment, IDataProperty
    {
        CustomToolbar customToolbar;
        ViewStateComponent viewStateComponent;

        public override int ProvideLayoutId() => Resource.Layout.my_data_property;

        public override void FindViews(View view)
        {
            customToolbar = view.FindViewById<CustomToolbar>(Resource.Id.customToolbar);
            viewStateComponent = view.FindViewById<ViewStateComponent>(Resource.Id.dataPropertyViewState);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            ShowBottomNav(false);
            customToolbar.SetTitle(GetString(Resource.String.my_data_property_title));
            ShowReconnectionData();
        }

        #region IView
        public void ShowError() => viewStateComponent.ShowFailState();

        /// <summary>
        /// Loads the form through the view state, whose retry button loads it again.
        /// </summary>
        public void ShowReconnectionData() => viewStateComponent.ExecuteMethod(SetDataProperty);

        public void SetDataProperty()
        {
            // FromBundle returns null when Arguments or the key is missing and also when the
            // stored JSON is the literal null, so all of these cases land in ShowError.
            var dataPropertyDTO = LGPDHelper.FromBundle<DataPropertyDTO>(Arguments, "DATA_PROPERTY_DTO");
            if (dataPropertyDTO == null) ShowError();
            else ShowForm(dataPropertyDTO);
        }

        public void ShowForm(DataPropertyDTO dataPropertyDTO)
        {
            // The success state is set before the fields are filled, and ShowValues turns each
            // null or empty value into the records text; for example, an empty Ruralcode shows as
            // that text.
            viewStateComponent.ShowSuccessState();
            View.ShowValues((Resource.Id.dataPropertySupplyEditText, dataPropertyDTO.SupplyCode), (Resource.Id.dataPropertyCepEditText, dataPropertyDTO.CEP),
                (Resource.Id.dataPropertyCnaeEditText, dataPropertyDTO.CNAE), (Resource.Id.dataPropertyReferencePointEditText, dataPropertyDTO.ReferencePoint),
                (Resource.Id.dataPropertyRealtyClassEditText, dataPropertyDTO.RealtyClass), (Resource.Id.dataPropertyRuralCodeEditText, dataPropertyDTO.Ruralcode));
        }

        /// <summary>
        /// Forwards -1 unchanged to the base class's SSL handling, as the other screens here do.
        /// </summary>
        public void NavigateToSslAlert() => NavigateToSslException(-1);
        #endregion
    }
}
