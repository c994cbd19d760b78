/*
 * Each test runs its body inside HostApplication.Run and drives the UI the way a user would: it
 * executes actions through ActionToolbar.Execute and sets values directly on editor controls found
 * by property name. The window opened by an action is fetched with LastViewWindow. Results are
 * checked in three places: the list view's collection, a fresh object space, and the Errors list
 * that HostApplication.HandleException fills in place of showing a message.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.SystemModule;
using DevExpress.ExpressApp.Win.Templates;
using DevExpress.XtraEditors;
using ListView = DevExpress.ExpressApp.ListView;
using IRMonitor.Module.BusinessObjects;
using Xunit;

namespace IRMonitor.Tests.Host
{
    public class HostTests
    {
        /// <summary>
        /// Pass item only for a SingleChoiceAction. The choice is found by exact Caption, and
        /// Single throws if no item, or more than one, matches. For any other action the item
        /// argument is null.
        /// </summary>
        private static void Execute(Frame frame, Func<Frame, DevExpress.ExpressApp.Actions.ActionBase> action, string item = null)
        {
            DevExpress.ExpressApp.Actions.ActionBase a = action(frame);
            DevExpress.ExpressApp.Actions.SingleChoiceAction choice = a as DevExpress.ExpressApp.Actions.SingleChoiceAction;
            ActionToolbar.Execute(a, item != null ? choice.Items.Single(i => i.Caption == item) : null);
        }

        [Fact]
        public void SubjektIsCreatedAndEditedInDetailViewAndFoundInListAndUnderItsFilter()
        {
            HostApplication.Run(app =>
            {
                Window main = app.MainWindow;
                ListView list = (ListView)main.View;
                // The program is expected to start on the Subjekt list, and later steps read the
                // new object from this view's collection.
                Assert.Equal("Subjekt_ListView", list.Id);

                Execute(main, f => f.GetController<NewObjectViewController>().NewObjectAction);
                Window detail = HostApplication.LastViewWindow();
                // Editors are set through their controls rather than through the object, so the
                // value travels the same binding path as user input.
                HostApplication.Editor<TextEdit>(detail, "Jmeno").EditValue = "Jan";
                HostApplication.Editor<TextEdit>(detail, "NazevPrijmeni").EditValue = "Novák";
                Execute(detail, f => f.GetController<ModificationsController>().SaveAndCloseAction);
                Assert.Empty(app.Errors);
                Subjekt saved = list.CollectionSource.List.Cast<Subjekt>().Single();
                // Worked example: Jmeno Jan and NazevPrijmeni Novák give FullName "Novák Jan",
                // surname first.
                Assert.Equal("Novák Jan", saved.FullName);

                // ProcessCurrentObjectAction opens the current object, so the saved subject has to
                // be made current first.
                list.CurrentObject = saved;
                Execute(main, f => f.GetController<ListViewProcessCurrentObjectController>().ProcessCurrentObjectAction);
                detail = HostApplication.LastViewWindow();
                HostApplication.Editor<TextEdit>(detail, "Jmeno").EditValue = "Josef";
                Execute(detail, f => f.GetController<ModificationsController>().SaveAndCloseAction);
                Assert.Equal("Josef", list.CollectionSource.List.Cast<Subjekt>().Single().Jmeno);

                // Filters are chosen by caption. The first one leaves the single unchecked subject
                // in the list, and the second one leaves nothing, because the subject has no
                // record.
                Execute(main, f => f.GetController<FilterController>().SetFilterAction, "Pouze nezkontrolované subjekty");
                Assert.NotNull(list.CollectionSource.Criteria["ListViewFilter"]);
                Assert.Single(list.CollectionSource.List);
                Execute(main, f => f.GetController<FilterController>().SetFilterAction, "Pouze subjekty bez záznamu v IR");
                Assert.Empty(list.CollectionSource.List);
            });
        }

        [Fact]
        public void SaveWithBirthDateOfTodayShowsTheRuleMessageAndSavesNothing()
        {
            HostApplication.Run(app =>
            {
                Window main = app.MainWindow;
                Execute(main, f => f.GetController<NewObjectViewController>().NewObjectAction);
                Window detail = HostApplication.LastViewWindow();
                DateTimePicker birthDate = HostApplication.Editor<DateTimePicker>(detail, "DatumNarozeni");
                // The picker is marked as holding a value before the date is set.
                birthDate.Checked = true;
                birthDate.Value = DateTime.Today;
                // SaveAction, not SaveAndClose, is used so the detail window stays open. The rule
                // failure arrives in app.Errors as one message.
                Execute(detail, f => f.GetController<ModificationsController>().SaveAction);

                Assert.Contains("Datum narození zřejmě není správně. Prosím zadejte správné datum.", Assert.Single(app.Errors));
                // A new object space reads only what was committed, which proves the invalid
                // subject was never stored.
                using (IObjectSpace objectSpace = app.CreateObjectSpace())
                    Assert.Empty(objectSpace.GetObjects<Subjekt>());
                // Discards the pending new object before Run closes the main window.
                detail.View.ObjectSpace.Rollback();
            });
        }

        [Fact]
        public void AppearanceRuleTurnsServiceSettingsEditorsOffWhileServiceIsInactive()
        {
            HostApplication.Run(app =>
            {
                Window main = app.MainWindow;
                ShowNavigationItemController navigation = main.GetController<ShowNavigationItemController>();
                // The settings list is opened through its navigation item ID rather than its
                // caption.
                DevExpress.ExpressApp.Actions.ChoiceActionItem item = navigation.ShowNavigationItemAction.Items.FindItemByID("IRMonitorServiceSettings_ListView");
                ActionToolbar.Execute(navigation.ShowNavigationItemAction, item);
                Assert.Equal("IRMonitorServiceSettings_ListView", main.View.Id);

                Execute(main, f => f.GetController<ListViewProcessCurrentObjectController>().ProcessCurrentObjectAction);
                Window detail = HostApplication.LastViewWindow();
                // Trace: IntervalOvereni starts disabled, and ticking SluzbaAktivni enables it.
                // Emaily stays disabled afterwards, so the rule does not switch every editor back
                // on.
                Assert.False(HostApplication.Editor<Control>(detail, "IntervalOvereni").Enabled);
                HostApplication.Editor<CheckEdit>(detail, "SluzbaAktivni").Checked = true;
                Assert.True(HostApplication.Editor<Control>(detail, "IntervalOvereni").Enabled);
                Assert.False(HostApplication.Editor<Control>(detail, "Emaily").Enabled);
                detail.View.ObjectSpace.Rollback();
            });
        }
    }
}
