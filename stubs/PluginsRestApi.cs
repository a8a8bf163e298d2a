// Stand-in for the host's lead API: a store kept in one JSON file (the setting LeadStore names it)
// with the current user, plug-in settings, lead lists and saved leads. Look-ups read the file.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Serenity.Services;

namespace Obsalin.Shared
{
    public class RsApi<T>
    {
        public bool IsSucceeded { get; set; }
        public T Value { get; set; }
        public string Message { get; set; }
    }

    public class LeadList
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }

    public static class PluginsRestApi
    {
        public class Store
        {
            public string UserId { get; set; } = "";
            public Dictionary<string, string> Settings { get; set; } = new Dictionary<string, string>();
            public List<LeadList> Lists { get; set; } = new List<LeadList>();
            public List<SavedLead> Leads { get; set; } = new List<SavedLead>();
        }

        /// <summary>A lead as saved under an entity: a lead list, or the source named by a plug-in setting.</summary>
        public class SavedLead
        {
            public string EntityId { get; set; }
            public Lead Lead { get; set; }
        }

        private static readonly object Gate = new object();

        public static string StoreFile =>
            Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["LeadStore"] ?? "leadstore.json");

        public static Store Read()
        {
            lock (Gate)
                return File.Exists(StoreFile) ? JsonHelper.Deserialize<Store>(File.ReadAllText(StoreFile)) : new Store();
        }

        public static void Write(Store store)
        {
            lock (Gate) File.WriteAllText(StoreFile, JsonHelper.Serialize(store));
        }

        public static string CurrentUserId => Read().UserId;

        public static Task<RsApi<string>> GetPluginsettingAsync(string key)
        {
            var found = Read().Settings.TryGetValue(key, out var value);
            return Task.FromResult(new RsApi<string> { IsSucceeded = found, Value = value, Message = found ? "" : $"{key} is not set" });
        }

        public static Task<RsApi<List<LeadList>>> GetLeadListsAsync()
        {
            return Task.FromResult(new RsApi<List<LeadList>> { IsSucceeded = true, Value = Read().Lists });
        }

        /// <summary>The lead saved under the entity with that company id; Value is null when there is none.</summary>
        public static Task<RsApi<Lead>> GetLeadAsync(string entityId, string companyId)
        {
            var saved = Read().Leads.FirstOrDefault(l => l.EntityId == entityId && l.Lead.CompanyId == companyId);
            return Task.FromResult(new RsApi<Lead> { IsSucceeded = true, Value = saved?.Lead });
        }

        /// <summary>"create" adds the lead under its entity; "update" replaces the one with its company id.</summary>
        public static Task<RsApi<List<Lead>>> SaveLeadsAsync(List<SaveRequest<Lead>> requests)
        {
            lock (Gate)
            {
                var store = Read();
                foreach (var request in requests)
                {
                    var entityId = Convert.ToString(request.EntityId);
                    if (request.Method == "update")
                        store.Leads.RemoveAll(l => l.EntityId == entityId && l.Lead.CompanyId == request.Entity.CompanyId);
                    else if (request.Method != "create")
                        return Task.FromResult(new RsApi<List<Lead>> { Message = $"unknown method {request.Method}" });
                    store.Leads.Add(new SavedLead { EntityId = entityId, Lead = request.Entity });
                }
                Write(store);
            }
            return Task.FromResult(new RsApi<List<Lead>> { IsSucceeded = true, Value = requests.Select(r => r.Entity).ToList() });
        }
    }
}
