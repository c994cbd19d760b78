using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevExpress.EasyTest.Framework;
using DevExpress.EasyTest.Framework.Commands;

namespace EasyTestExample {
    /// <summary>
    /// Malý formulář nového subjektu: Uložit zapíše stav, Vymazat vyprázdní všechna pole.
    /// Pole a tlačítka se jmenují podle svého popisku.
    /// </summary>
    public class NovySubjektForm : Form {
        public NovySubjektForm() {
            Text = "Nový subjekt";
            ClientSize = new Size(320, 150);
            TextBox nazev = AddField("Název", 10);
            TextBox ico = AddField("IČ", 40);
            TextBox stav = AddField("Stav", 70);
            stav.ReadOnly = true;
            AddButton("Uložit", 110, 110).Click += delegate { stav.Text = "Uloženo"; };
            AddButton("Vymazat", 200, 110).Click += delegate { nazev.Text = ico.Text = stav.Text = ""; };
        }
        TextBox AddField(string caption, int top) {
            Controls.Add(new Label { Text = caption, Location = new Point(10, top + 3), AutoSize = true });
            TextBox textBox = new TextBox { Name = caption, Location = new Point(110, top), Width = 200 };
            Controls.Add(textBox);
            return textBox;
        }
        Button AddButton(string caption, int left, int top) {
            Button button = new Button { Name = caption, Text = caption, Location = new Point(left, top), Width = 80 };
            Controls.Add(button);
            return button;
        }
    }

    /// <summary>
    /// Adaptér testované aplikace: formulář běží ve vlastním vlákně se smyčkou zpráv a příkazy
    /// skriptu se na něm provádějí přes Invoke.
    /// </summary>
    public class FormularAdapter : IApplicationAdapter, ICommandAdapter {
        NovySubjektForm form;
        Thread uiThread;

        public void RunApplication(TestApplication testApplication) {
            ManualResetEvent shown = new ManualResetEvent(false);
            uiThread = new Thread(delegate() {
                form = new NovySubjektForm();
                form.Text += " - " + testApplication.Name;
                form.Shown += delegate { shown.Set(); };
                Application.Run(form);
            });
            uiThread.SetApartmentState(ApartmentState.STA);
            uiThread.Start();
            if(!shown.WaitOne(10000)) {
                throw new InvalidOperationException("Formulář se nezobrazil.");
            }
        }
        public ICommandAdapter CreateCommandAdapter() {
            return this;
        }
        public void CloseApplication() {
            if(uiThread != null && uiThread.IsAlive) {
                form.Invoke((MethodInvoker)form.Close);
                uiThread.Join();
            }
        }
        public void KillApplication(TestApplication testApplication, KillApplicationConext context) {
            CloseApplication();
        }
        public ApplicationView[] GetApplicationViews() {
            // Žádné vlastní pohledy: executor vezme snímek celé obrazovky.
            return null;
        }
        public void Dispose() {
            CloseApplication();
        }

        Control FindControl(string name) {
            Control[] found = form.Controls.Find(name, false);
            if(found.Length == 0) {
                throw new InvalidOperationException(String.Format("Na formuláři není '{0}'.", name));
            }
            return found[0];
        }
        public void SetFieldValue(string fieldName, string value) {
            Control field = FindControl(fieldName);
            form.Invoke((MethodInvoker)delegate { field.Text = value; });
        }
        public string GetFieldValue(string fieldName) {
            Control field = FindControl(fieldName);
            return (string)form.Invoke((Func<string>)delegate { return field.Text; });
        }
        public void ExecuteAction(string actionName) {
            Button button = FindControl(actionName) as Button;
            if(button == null) {
                throw new InvalidOperationException(String.Format("Na formuláři není tlačítko '{0}'.", actionName));
            }
            form.Invoke((MethodInvoker)button.PerformClick);
        }
        public void ExecuteCommand(Command command) {
            throw new NotSupportedException(String.Format("Příkaz '{0}' formulář nezná.", command.Signature));
        }
    }
}
