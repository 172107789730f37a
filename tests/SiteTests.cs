using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

/// <summary>
/// Drives the site that "./run.sh test" serves at http://127.0.0.1:8080/, as a browser would.
/// </summary>
public class SiteTests
{
    static readonly Uri Site = new Uri("http://127.0.0.1:8080/");
    readonly CookieContainer cookies = new CookieContainer();
    readonly HttpClient client;

    public SiteTests()
    {
        client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = cookies }) { BaseAddress = Site };
    }

    [Fact]
    public async Task HomeShowsTheOrdersGrid()
    {
        string page = await client.GetStringAsync("/");
        Assert.Equal(new[] { "OrderID", "CustomerID", "Status", "Freight", "Cost", "Average", "Total" }, Regex.Matches(page, "<th scope=\"col\">(\\w+)</th>").Select(m => m.Groups[1].Value));
        var rows = Regex.Matches(page, "<tr>\\s*((?:<td>[^<]*</td>)+)").Select(m => Regex.Matches(m.Groups[1].Value, "<td>([^<]*)</td>").Select(c => c.Groups[1].Value).ToArray()).ToList();
        Assert.Equal(Enumerable.Range(10001, 54).Select(i => i.ToString()), rows.Select(r => r[0]));
        foreach (var row in rows)
        {
            double[] n = row.Skip(3).Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray();
            Assert.Equal(n[1] + n[0], n[3], 6);
        }
    }

    [Fact]
    public async Task AboutOpensInTheSiteLayout()
    {
        string page = await client.GetStringAsync("About.aspx");
        Assert.Contains("<h2>About</h2>", page);
        Assert.Contains(">Home</a>", page);
    }
}
