/*
 * Lets a control switch rendering of HTML-formatted text on or off.
 */
namespace DevExpress.ExpressApp.Win.SystemModule {
    public interface IHtmlFormattingSupport {
        void SetHtmlFormattingEnabled(bool htmlFormattingEnabled);
    }
}
