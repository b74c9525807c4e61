// Stand-in for Wikipedia: answers GET /wiki/{title} with pages/{title}.html, on 127.0.0.1 at the
// port given as its argument (8080 when none is given), and 404 when there is no such page.
using System;
using System.IO;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Wikipedia
{
    public class Program
    {
        public static void Main(string[] args)
        {
            WebApplication app = WebApplication.Create();
            string pages = Path.Combine(AppContext.BaseDirectory, "pages");
            app.MapGet("/wiki/{title}", (string title) =>
            {
                string page = Path.Combine(pages, title + ".html");
                return File.Exists(page) ? Results.File(page, "text/html") : Results.NotFound();
            });
            app.Run("http://127.0.0.1:" + (args.Length > 0 ? args[0] : "8080"));
        }
    }
}
