// Stand-in for the host's translation texts (a Sunny.UI BaseConfig): the English text of every
// name the plug-in reads.
using Sunny.UI;

namespace Obsalin
{
    public class TranslationTexts : BaseConfig<TranslationTexts>
    {
        public string Start { get; set; } = "Start";
        public string Stop { get; set; } = "Stop";
        public string Starting { get; set; } = "Starting...";
        public string ReadyToStart { get; set; } = "Ready to start";
        public string SessionNotCompleted { get; set; } = "The last [MODUL] session was not completed. Continue it?";
        public string SelectListBeforeStart { get; set; } = "Select a list to save into before starting.";
        public string NoResultStop { get; set; } = "No result found, stopped.";
        public string Successfully { get; set; } = "Successfully";
        public string Options { get; set; } = "Options";
        public string Filters { get; set; } = "Filters";
        public string Login { get; set; } = "Login";
        public string Username { get; set; } = "Username";
        public string Password { get; set; } = "Password";
        public string IsSaveOnlyHasPhone { get; set; } = "Save only companies that have a phone";
        public string Interval { get; set; } = "Interval";
        public string GetDetail { get; set; } = "Get detail";
        public string NextPage { get; set; } = "Next page";
        public string Seconds { get; set; } = "seconds";
        public string FilterBlockedUrls { get; set; } = "Blocked URLs";
        public string ResetDefault { get; set; } = "Reset to default";
        public string PhoneInitial { get; set; } = "Only phones that start with these initials are kept, one a line.";
    }
}
