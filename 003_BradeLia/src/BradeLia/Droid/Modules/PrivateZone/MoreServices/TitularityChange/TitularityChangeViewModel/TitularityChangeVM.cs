/*
 * Keeps the titularity change flow's state in an AndroidX ViewModel, so fragments sharing its
 * provider see the same request body, tab selections, three int fields starting at -1, and two
 * bool flags.
 */
using AndroidX.Lifecycle;
using Data.models.Request.Supply.Update;

namespace BradeLia.Droid.Modules.PrivateZone.MoreServices.TitularityChange.TitularityChangeViewModel
{
	public class TitularityChangeVM : ViewModel
	{
		public ChangeSupplyOwnerBody ChangeSupplyOwnerBody { get; set; }
		public eTabSupplyPosition TabSupplyPosition { get; set; }
		public eTabTypePerson TabTypePerson { get; set; }
		public int IsRegistrationSocialTariff { get; set; } = -1;
		public int IsAdult { get; set; } = -1;
		public int IsLegalRepresentative { get; set; } = -1;
		public bool FlagTermsControl { get; set; }     
        public bool Terms { get; set; } 
	}
}
