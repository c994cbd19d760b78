/*
 * Two actions open a SubjektAdresa in a web map: one in the Edit category and one among the popup
 * actions. Both need a single selected address with a non-empty street or city. Both handlers pass
 * the current object to PerformAction. PerformAction builds a comma-separated query from the
 * filled fields and launches the map address that GetQuery produces.
 */
using System;
using System.Windows.Forms;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;
using DevExpress.Persistent.Base;
using IRMonitor.Module.Utilities;
using System.Diagnostics;
using System.Web;

namespace IRMonitor.Module.Win.Controllers
{
    public partial class SubjektAdresaViewController : ViewController
    {
        public SubjektAdresaViewController()
        {
            InitializeComponent();

            // Target required Views (via the TargetXXX properties) and create their Actions.
            RegisterActions(components);
        }

        private void saUkazatNaMape_Execute(object sender, SimpleActionExecuteEventArgs e)
        {
            PerformAction((BusinessObjects.SubjektAdresa)e.CurrentObject);
        }

        private static void PerformAction(BusinessObjects.SubjektAdresa sa)
        {
            if (sa != null)
            {
                // The parts go in this order: street (with house number when present), city,
                // postcode, and empty fields are skipped. For example, Ulice "A", CisloPopisne
                // "5", Mesto "B" and Psc "100 00" give "A 5, B, 10000".
                System.Collections.Generic.List<string> StringsForQuery = new System.Collections.Generic.List<string>();

                if (!StringHelper.IsNullOrEmpty(sa.Ulice))
                {
                    // A house number is never added on its own, only together with a non-empty
                    // street.
                    if (!StringHelper.IsNullOrEmpty(sa.CisloPopisne))
                        StringsForQuery.Add(sa.Ulice + " " + sa.CisloPopisne);
                    else
                        StringsForQuery.Add(sa.Ulice);
                }

                if (!StringHelper.IsNullOrEmpty(sa.Mesto))
                {
                    StringsForQuery.Add(sa.Mesto);
                }

                if (!StringHelper.IsNullOrEmpty(sa.Psc))
                {
                    // Spaces are removed from the postcode, so "100 00" is sent as "10000".
                    StringsForQuery.Add(sa.Psc.Replace(" ",string.Empty));
                }
                
                // The parts are joined with ", " and the URL is opened in the default browser (on Unix through xdg-open).
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                    Process.Start("xdg-open", "\"" + GetQuery(String.Join(", ",StringsForQuery.ToArray())) + "\"");
                else
                    Process.Start(GetQuery(String.Join(", ",StringsForQuery.ToArray())));
            }
       }

        /// <summary>
        /// The address is URL-encoded into the q parameter, and the t and z parameters are appended
        /// unchanged.
        /// </summary>
        public static string GetQuery(string addr)
        {
            // http://maps.google.cz?q=neco&t=k&z=18

            return @"http://maps.google.cz?q=" + HttpUtility.UrlEncode(addr) + "&t=k&z=18";
        }

        private void popupUkazatNaMape_Execute(object sender, SimpleActionExecuteEventArgs e)
        {
            PerformAction((BusinessObjects.SubjektAdresa)e.CurrentObject);
        }
    }
}
