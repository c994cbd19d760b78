/*
 * Contract through which long work reports a status, a description and an integer percentage.
 */
namespace IRMonitor.ApplicationCore
{
    public interface IWaitFormStatus
    {
        void SetStatus(string s);

        void SetDescription(string s);

        void SetPercentage(int value);
    }
}
