/*
 * Origin values and one search end state for the installation search screens, aliased from
 * NavigationConstants and SearchInstallationConstansts. ORIGIN_COMPLETION is the only literal, and
 * it must stay equal to Constants.COMPLETION for both classes to recognise the same origin.
 */
using BradeLia.Droid.Modules.Constants;

namespace BradeLia.Droid.Modules.PublicZone.ResearchYourInstallation
{
    /// <summary>
    /// Origins the installation search screens compare ORIGIN with, and the ways the search ends.
    /// </summary>
    public class ConstantsSettings
    {
        public const string ORIGIN_NO_LIGHT = NavigationConstants.Origin.FROM_PUBLIC_REPORT_NO_LIGHT;
        public const string ORIGIN_PUBLIC_PAYMENT = NavigationConstants.Origin.FROM_PUBLIC_PAYMENT;
        public const string ORIGIN_REGISTER = NavigationConstants.Origin.FROM_REGISTER;
        public const string ORIGIN_SEARCH_SUPPLY = NavigationConstants.Origin.FROM_REGISTER_SEARCH_SUPPLY;
        public const string ORIGIN_COMPLETION = "COMPLETION";

        public class SearchSupplyEndStates
        {
            public const string NOT_IDENTIFICATION = SearchInstallationConstansts.NOT_IDENTIFICATION;
        }
    }
}
