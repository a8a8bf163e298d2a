// Stand-in for the directory web site: a small HTTP server on this machine (HttpListener) that
// builds its home page, category list pages (with a next page) and company pages from a JSON
// data file. It gives each new visitor a cookie and shows the visitor number it holds.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;

namespace Obsalin.Site
{
    public class SiteData
    {
        public int PageSize { get; set; } = 10;
        public List<SiteCategory> Categories { get; set; } = new List<SiteCategory>();
        public List<SiteCompany> Companies { get; set; } = new List<SiteCompany>();
    }

    public class SiteCategory
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }

    public class SiteCompany
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Category { get; set; }
        public string Phone { get; set; }
        public string Address { get; set; }
        public string Website { get; set; }
        public List<string> Emails { get; set; } = new List<string>();
        public string Country { get; set; } = "Philippines";
        /// <summary>Where the company page is; /company/{Id} when not given.</summary>
        public string Path { get; set; }

        public string Href => Path ?? "/company/" + Id;
    }

    public class SiteServer : IDisposable
    {
        private readonly SiteData data;
        private readonly HttpListener listener = new HttpListener();
        private int visitors;

        /// <summary>Every request's path and query, in order.</summary>
        public readonly List<string> Requests = new List<string>();

        public SiteServer(string json)
        {
            data = JsonConvert.DeserializeObject<SiteData>(json);
        }

        /// <summary>Starts serving at the prefix, such as http://127.0.0.1:8931/.</summary>
        public SiteServer Start(string prefix)
        {
            listener.Prefixes.Add(prefix);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
            return this;
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); } catch (Exception) { return; }
                lock (Requests) Requests.Add(context.Request.Url.PathAndQuery);
                var visitor = context.Request.Cookies["visitor"]?.Value;
                if (visitor == null)
                {
                    visitor = Interlocked.Increment(ref visitors).ToString();
                    context.Response.AppendHeader("Set-Cookie", $"visitor={visitor}; Path=/");
                }
                var body = Page(Uri.UnescapeDataString(context.Request.Url.AbsolutePath), context.Request.QueryString["page"], out int status);
                var bytes = Encoding.UTF8.GetBytes($"<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>{body.Item1}</title></head><body><p id=\"visitor\">Visitor {visitor}</p>{body.Item2}</body></html>");
                context.Response.StatusCode = status;
                context.Response.ContentType = "text/html; charset=utf-8";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        private Tuple<string, string> Page(string path, string page, out int status)
        {
            status = 200;
            var company = data.Companies.FirstOrDefault(c => c.Href == path);
            if (company != null) return Tuple.Create(company.Name, CompanyPage(company));
            if (path == "/")
                return Tuple.Create("Directory", string.Concat(data.Categories.Select(c => $"<a class=\"category\" href=\"/category/{c.Id}\">{Html(c.Name)}</a>")));
            // A category page's path ends with the category's id; the longest id that fits wins.
            var last = path.TrimEnd('/').Split('/').Last();
            var category = data.Categories.Where(c => last.EndsWith(c.Id)).OrderByDescending(c => c.Id.Length).FirstOrDefault();
            if (category != null) return Tuple.Create(category.Name, ListPage(category, int.TryParse(page, out var n) && n > 1 ? n : 1));
            status = 404;
            return Tuple.Create("Not found", "<h1>Not found</h1>");
        }

        private string ListPage(SiteCategory category, int page)
        {
            var all = data.Companies.Where(c => c.Category == category.Id).ToList();
            var html = new StringBuilder($"<h1>{Html(category.Name)}</h1>");
            foreach (var c in all.Skip((page - 1) * data.PageSize).Take(data.PageSize))
            {
                html.Append($"<div class=\"company\" data-id=\"{c.Id}\"><h4><a href=\"{c.Href}\">{Html(c.Name)}</a></h4>")
                    .Append($"<div class=\"address\">{Html(c.Address)}</div><div class=\"country\">{Html(c.Country)}</div>")
                    .Append($"<a class=\"website\" href=\"{Html(c.Website)}\">{Html(c.Website)}</a>")
                    .Append(string.Concat(c.Emails.Select(e => $"<span class=\"email\">{Html(e)}</span>")))
                    .Append("</div>");
            }
            if (page * data.PageSize < all.Count) html.Append($"<a class=\"next\" href=\"?page={page + 1}\">Next</a>");
            return html.ToString();
        }

        private static string CompanyPage(SiteCompany c)
        {
            return $"<div id=\"company\" data-id=\"{c.Id}\"><h1 id=\"company_name\">{Html(c.Name)}</h1>"
                + $"<div class=\"address\">{Html(c.Address)}</div><div class=\"phone\">{Html(c.Phone)}</div>"
                + $"<div class=\"website\"><a href=\"{Html(c.Website)}\">{Html(c.Website)}</a></div>"
                + string.Concat(c.Emails.Select(e => $"<div class=\"email\">{Html(e)}</div>"))
                + $"<div class=\"country\">{Html(c.Country)}</div></div>";
        }

        private static string Html(string text) => WebUtility.HtmlEncode(text ?? "");

        public void Dispose()
        {
            listener.Close();
        }
    }
}
