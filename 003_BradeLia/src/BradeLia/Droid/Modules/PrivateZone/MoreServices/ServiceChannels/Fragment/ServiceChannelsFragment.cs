/*
 * Shows a fixed list of four contact channels and turns a tap into an outside action. The site
 * entry opens a browser, the WhatsApp entry opens a wa.me link, and the remaining entries open the
 * phone dialer. OnViewCreated sets the toolbar, builds the list from string resources, and then
 * hands it to SetServiceChannelsList, which creates the adapter and subscribes to its click event.
 * The browser and WhatsApp paths first check network access through Xamarin.Essentials and show a
 * modal dialog when offline, while the dialer path opens without that check.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Commons.GenericModalDialog;
using BradeLia.Droid.Modules.Commons.ServiceChannel;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.MoreServices.ServiceChannels.Adapter;
using Xamarin.Essentials;

namespace BradeLia.Droid.Modules.PrivateZone.MoreServices.ServiceChannels.Fragment {
    public class ServiceChannelsFragment : BaseFragment {
		RecyclerView serviceChannelsRecyclerView;
		CustomToolbar customToolbar;
		LinearLayoutManager layoutManager;
		ServiceChannelsItemAdapter adapter;
        public new Context context;
        GenericModalDialog errorDialog;
        public const string TAG = nameof(ServiceChannelsFragment);
		enum ContactType : ushort { Url = 0, Phone, Whatsapp };

		List<ServiceChannelItem> serviceChannelsList;

		public override int ProvideLayoutId() {
			return Resource.Layout.service_channels_fragment;
		}
		public override void FindViews(View view) {
			customToolbar = view.FindViewById<CustomToolbar>(Resource.Id.customToolbar);
			serviceChannelsRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.serviceChannelsRecyclerView);
		}

		public override void OnViewCreated(View view, Bundle savedInstanceState) {
			base.OnViewCreated(view, savedInstanceState);
			context = Activity.BaseContext;

			SetTitle();

			serviceChannelsList = new List<ServiceChannelItem>();
			// Must exist before SetServiceChannelsList runs, because that method installs it on
			// the RecyclerView.
			layoutManager = new LinearLayoutManager(context);
			CreateListOfServiceChannels();
			SetServiceChannelsList(serviceChannelsList);
		}

		private void CreateListOfServiceChannels() {
			serviceChannelsList.Add(new ServiceChannelItem(
					Resource.Drawable.ic_baseline_language_24px,
					GetString(Resource.String.contact_title_service_channel_site),
					GetString(Resource.String.contact_subtitle_service_channel_site),
					"http://" + GetString(Resource.String.contact_subtitle_service_channel_site)
					)
				);
			serviceChannelsList.Add(new ServiceChannelItem(
					Resource.Drawable.ic_ic_whatsapp,
					GetString(Resource.String.contact_title_service_channel_whatsapp),
					GetString(Resource.String.contact_subtitle_service_channel_whatsapp),
					""
					)
				);
			serviceChannelsList.Add(new ServiceChannelItem(
					Resource.Drawable.ic_phone_24px,
					GetString(Resource.String.contact_title_service_channel_emergency_phone),
					GetString(Resource.String.contact_subtitle_service_channel_emergency_phone),
					""
					)
				);
			serviceChannelsList.Add(new ServiceChannelItem(
					Resource.Drawable.ic_phone_24px,
					GetString(Resource.String.contact_title_service_channel_phone),
					GetString(Resource.String.contact_subtitle_service_channel_phone),
					""
					)
				);
		}

		private void SetTitle() {
			customToolbar.SetTitle(Resources.GetString(Resource.String.more_services_section_contact_evvanix_title));
			customToolbar.ShowBackButton(true);
		}
		private void SetFieldEvents() { }

		public void SetServiceChannelsList(List<ServiceChannelItem> serviceChannels) {
			serviceChannelsRecyclerView.SetLayoutManager(layoutManager);
			adapter = new ServiceChannelsItemAdapter(serviceChannels);
			adapter.serviceChannelsItemClick += (sender, e) => {
				// WhatsApp is recognised by comparing the tapped title with the same string
				// resource used to build that entry. The checks run in order: isUrl first, then
				// WhatsApp, and everything else, including both phone entries, goes to the dialer.
				var isWhatsApp = e.title.Equals(GetString(Resource.String.contact_title_service_channel_whatsapp));
				if (e.isUrl) {
					GoToInternetBrowser(e.url);
				} else if (isWhatsApp) {
					GoToWhatsapp(e.subtitle);
				}
				else {
					GoToActionDial(e.subtitle);
				}
			};
			serviceChannelsRecyclerView.SetAdapter(adapter);
		}

		private void GoToActionDial(string subtitle) {
			// EscapeDataString percent-encodes the subtitle, so "123 456" becomes "tel:123%20456".
			// Hyphens stay as they are.
			var uri = Android.Net.Uri.Parse("tel:" + System.Uri.EscapeDataString(subtitle));
			var intent = new Intent(Intent.ActionDial, uri);
			this.Activity.StartActivity(intent);
		}

		private void GoToWhatsapp(string subtitle) {
			if (VerifyInternetConnection()) {
				var uriWhatsapp = $"https://wa.me/55{subtitle.Trim(' ', '-')}";
				var uri = Android.Net.Uri.Parse(uriWhatsapp);
				var intent = new Intent(Intent.ActionView, uri);
				this.Activity.StartActivity(intent);
			}
			else {
				ShowErrorMessage();
			}
		}

		private void GoToInternetBrowser(string url) {
			if (VerifyInternetConnection()) {
				var uri = Android.Net.Uri.Parse(url);
				var intent = new Intent(Intent.ActionView, uri);
				this.Activity.StartActivity(intent);
			}
			else {
				ShowErrorMessage();
			}
		}

        Bundle bundle = new Bundle();
        public void ShowErrorMessage() {
            string errorTitle = string.Empty;
            string errorMessage = string.Empty;
            string primaryButtonText = string.Empty;

            errorTitle = Resources.GetString(Resource.String.login_missing_internet_title);
            errorMessage = Resources.GetString(Resource.String.login_missing_internet_message);
            // The title is passed as the first argument and the message as the second.
            ShowLoginErrorDialogSystem(errorTitle, errorMessage);
        }

        bool VerifyInternetConnection() {
            // Only NetworkAccess.Internet counts as online. Local, ConstrainedInternet, None and
            // Unknown all lead to the error dialog.
            return Connectivity.NetworkAccess == NetworkAccess.Internet;
        }

        void ShowLoginErrorDialogSystem(string errorMessage, string primaryButtonText) {
            // The callback reads the errorDialog field at click time. Each call replaces that
            // field, so a tap dismisses the most recently created dialog.
            errorDialog = new GenericModalDialog(errorMessage, primaryButtonText, () => {
                errorDialog.Dismiss();
            });
            errorDialog.Show(this.Activity.SupportFragmentManager, TAG);
        }
    }
}
