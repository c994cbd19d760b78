/*
 * Holds a link's display text, its target and a visited flag. The text and target are fixed at
 * construction and exposed read-only. The visited flag is the only state that can change after
 * construction.
 */
namespace IRMonitor.Module.Win.CustomControls
{
    internal class LinkBlock
    {
        private string linkText;
        private string link;
        private bool isVisitedLink;

        /// <summary>
        /// The arguments are stored as given, with no checks, so null text or link values pass
        /// straight through to the properties.
        /// </summary>
        public LinkBlock(string linkText, string link, bool isVisitedLink)
        {
            this.linkText = linkText;
            this.link = link;
            this.isVisitedLink = isVisitedLink;
        }

        public string LinkText 
        {
            get
            {
                return linkText;
            }
        }

        public string Link 
        {
            get
            {
                return link;
            }
        }

        public bool IsVisitedLink 
        {
            get
            {
                return isVisitedLink;
            }
            set
            {
                if (isVisitedLink != value)
                {
                    isVisitedLink = value;
                }
            }
        }
    }
}
