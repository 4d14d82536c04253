/*
 * Builds the HTML body and the recipient list for report emails. SetTable places one table row per
 * label/value pair between a fixed header (INIT, which embeds SVG) and a fixed footer (END). The
 * header's banner depends on whether the device has a network connection.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using System.Net;
using System.Text;
using BradeLia.Droid.Modules.Utils;
using Xamarin.Essentials;

namespace BradeLia.Droid.Modules.PrivateZone.MoreServices.ReportBadPratice.ReportBadPraticeHelper
{
    public class EmailTemplate
    {
        private static string SVG
        {
            get
            {
                // Offline, the banner is an empty black SVG; online, it loads a remote image and
                // shows today's date as dd/MM/yyyy.
                if (!NetworkUtils.IsConnected())
                {
                    return "<svg viewBox='0 0 910 350' x='0' y='0' style='background-color:black; background-position:left; background-repeat:no-repeat; background-size: cover'></svg>";
                }

                return "<svg viewBox='0 0 910 350' x='0' y='0'><image class='parallax-layers' xmlns='http://www.w3.org/2000/svg' id='camadas' x='10' y='10' width='890' height='330' xlink:href='https://firebasestorage.googleapis.com/v0/b/example-app.appspot.com/o/StaticResources%2Fbg_email_denuncia.jpg?alt=media&amp;token=YOUR_STORAGE_TOKEN' /><text x='430' y='340' font-family='sans-serif' font-size='20px' fill='white'>" + DateTime.Now.ToString("dd/MM/yyyy") + "</text></svg > ";
            }
        }
        private static string INIT
        {
            get
            {
                return "<!DOCTYPE html><html><head> <meta charset=\"utf-8\" /></head><body> " + SVG +" <hr style=\"height: 5px; border-width:0; color: RGB(255, 15, 100); background-color: RGB(255, 15, 100); \"/> <br /> <br /> <h1 style=\"text-align:center\">Denúncia</h1> <br /> <table style=\"border-spacing: 0; border-collapse: collapse;\">";
            }
        }
        private static string END
        {
            get
            {
                return "</table><br /> <br /><hr style=\"height: 5px; border-width:0; color: RGB(255, 15, 100); background-color: RGB(255, 15, 100); \"/></body></html>";
            }
        }
        public static string Date => DateTime.Now.ToString("dd/MM/yyyy HH:mm");
        /// <summary>
        /// Each read builds a new list of fixed recipients, so a caller may change the list it gets
        /// without affecting later reads.
        /// </summary>
        public static List<string> To
        {
            get
            {
                return new List<string>()
                {
                 "reviewer1@company.example",
                 "reviewer2@company.example",
                 "reviewer3@company.example",
                 "reviewer4@company.example",
                 "reviewer5@company.example",
                 "reviewer6@partner.example",
                 "reviewer7@company.example",
                };
            }
        }
        /// <summary>
        /// Both key and value are HTML-encoded, so a value such as "a&lt;b" appears as a&amp;lt;b,
        /// and a null or empty value is written as N/A. Task.Run only moves the final ToString onto
        /// the thread pool.
        /// </summary>
        public static async Task<string> SetTable(Dictionary<string, string> values)
        {
            var html = new StringBuilder(INIT);

            foreach (var i in values)
            {
                html.Append(
                    "<tr>" +
                    "<td><h4 style=\"margin-bottom: -10px; margin-top: -10px;\">"+WebUtility.HtmlEncode(i.Key)+"</h4></td>" +
                    "<td>" + (string.IsNullOrEmpty(i.Value) ? "N/A" : WebUtility.HtmlEncode(i.Value)) + "</td>" +
                    "</tr> ");
            }

            html.Append(END);

            return await Task.Run(() => html.ToString());
        }
    }
}
