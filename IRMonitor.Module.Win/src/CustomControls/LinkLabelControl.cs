using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace IRMonitor.Module.Win.CustomControls
{
    /// <summary>
    /// LabelControl, jehož text smí obsahovat odkazy &lt;link=cil&gt;popis&lt;/link&gt;: popis se ukáže jako odkaz
    /// (navštívený jinou barvou) a klik na něj vyvolá LinkClicked s hodnotou cil.
    /// </summary>
    public class LinkLabelControl : LabelControl
    {
        public delegate void OnLinkClicked(object sender, string link);

        public event OnLinkClicked LinkClicked;

        private static readonly Regex linkRegex = new Regex(@"<link=([^>]*)>(.*?)</link>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private List<LinkBlock> links = new List<LinkBlock>();
        private string text = string.Empty;

        internal List<LinkBlock> Links
        {
            get { return links; }
        }

        public override string Text
        {
            get { return text; }
            set
            {
                text = value ?? string.Empty;
                links = new List<LinkBlock>();
                foreach (Match match in linkRegex.Matches(text))
                {
                    links.Add(new LinkBlock(match.Groups[2].Value, match.Groups[1].Value.Trim(), false));
                }
                ShowText();
            }
        }

        private void ShowText()
        {
            int i = 0;
            base.Text = linkRegex.Replace(text, match => links[i++].IsVisitedLink
                ? "<link=" + match.Groups[1].Value + "><color=128,0,128>" + match.Groups[2].Value + "</color></link>" : match.Value);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Cursor = GetLinkAt(e.Location) != null ? Cursors.Hand : Cursors.Default;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            string link = GetLinkAt(e.Location);
            LinkBlock block = links.Find(b => b.Link == link);
            if (block == null)
            {
                return;
            }
            block.IsVisitedLink = true;
            ShowText();
            if (LinkClicked != null)
            {
                LinkClicked(this, block.Link);
            }
        }
    }
}
