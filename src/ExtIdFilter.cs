namespace Obsalin
{
    /// <summary>Finds the targets that have the same ext id.</summary>
    public class ExtIdFilter
    {
        public string ExtId;

        public bool MatchesExtId(LeadTarget target)
        {
            return target.ExtId == ExtId;
        }
    }
}
