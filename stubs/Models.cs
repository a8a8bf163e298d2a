// Stand-in for the host's lead models: Lead (what the host's lead API stores), LeadTarget (a
// company found on a list page, still to be read) and Log (a line of the plug-in's log grid).
using System;

namespace Obsalin
{
    public class Lead
    {
        public string CompanyId { get; set; }
        public string Name { get; set; }
        public string Href { get; set; }
        public string Phone { get; set; }
        public string Address { get; set; }
        public string Website { get; set; }
        public string Email { get; set; }
        public int Emails { get; set; }
        public string Country { get; set; }
        public string SrcId { get; set; }
        public string LeadSource { get; set; }
        public string TradeRegion { get; set; }
    }

    public class LeadTarget
    {
        public string ExtId { get; set; }
        public string Name { get; set; }
        public string Url { get; set; }
        public string ToolCode { get; set; }
        public string Keyword { get; set; }

        public LeadTarget(string extId, string name, string url, string toolCode, string keyword)
        {
            ExtId = extId;
            Name = name;
            Url = url;
            ToolCode = toolCode;
            Keyword = keyword;
        }
    }

    public class Log
    {
        public DateTime Time { get; set; } = DateTime.Now;
        public string Title { get; set; }
        public string Message { get; set; }
        public bool IsError { get; set; }
    }
}
