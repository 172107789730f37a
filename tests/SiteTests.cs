/*
 * Drives a locally served site over HTTP. Each SiteTests instance is one browser session: its
 * HttpClient shares a cookie container, so a sign-in lasts across requests, and it does not follow
 * redirects, so tests can check status codes and Location headers. Submit scrapes a WebForms
 * page's hidden fields and form action, fills named controls and posts back. Post, Register and
 * LogIn build on Submit. Tests that need a second, signed-out session create another instance.
 * Each test registers a fresh random name, so runs do not collide on user names.
 */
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
        // With redirects off, a 302 reaches the test together with its Location header. The
        // container keeps the sign-in cookie for later calls.
        client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = cookies }) { BaseAddress = Site };
    }

    /// <summary>
    /// The site's sign-in cookie is named .MONOAUTH, so its presence means this session is signed
    /// in.
    /// </summary>
    bool SignedIn => cookies.GetCookies(Site)[".MONOAUTH"] != null;

    /// <summary>
    /// Posts the form of a page fetched from url, with its hidden fields, and the fields whose
    /// names end in "$" + key set to the values given as key, value, key, value...
    /// </summary>
    async Task<HttpResponseMessage> Submit(string url, string page, params string[] fields)
    {
        // The pattern picks up hidden fields named with two leading underscores, such as the view
        // state, so the postback validates. It needs the attributes in the order name, id, value.
        var data = Regex.Matches(page, "name=\"(__\\w+)\" id=\"\\w+\" value=\"([^\"]*)\"").ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value);
        for (int i = 0; i < fields.Length; i += 2)
        {
            // This finds the full control name ending in "$" plus the key, for example
            // "...$UserName". The key is pasted into the pattern, so it must hold no regex
            // metacharacters. If no control matches, the value is stored under an empty name. An
            // odd number of field arguments makes fields[i + 1] throw.
            data[Regex.Match(page, "name=\"([^\"]*\\$" + fields[i] + ")\"").Groups[1].Value] = fields[i + 1];
        }
        // The action is HTML-encoded in the markup, for example &amp; in a query, and it may be
        // relative. It is decoded and then resolved against the page's own URL.
        string action = WebUtility.HtmlDecode(Regex.Match(page, "action=\"([^\"]*)\"").Groups[1].Value);
        return await client.PostAsync(new Uri(new Uri(Site, url), action), new FormUrlEncodedContent(data));
    }

    async Task<HttpResponseMessage> Post(string url, params string[] fields) => await Submit(url, await client.GetStringAsync(url), fields);

    /// <summary>
    /// Every registered user gets "secret1", which the later log-in and password-change tests rely
    /// on.
    /// </summary>
    Task<HttpResponseMessage> Register(string name, string returnUrl = "") =>
        Post("Account/Register.aspx?ReturnUrl=" + Uri.EscapeDataString(returnUrl), "UserName", name, "Password", "secret1", "ConfirmPassword", "secret1", "Email", "a@b.c", "StepNextButtonButton", "Create User");

    Task<HttpResponseMessage> LogIn(string name, string password, string returnUrl = "") =>
        Post("Account/Login.aspx?ReturnUrl=" + Uri.EscapeDataString(returnUrl), "UserName", name, "Password", password, "LoginButton", "Log In");

    /// <summary>
    /// Gives "u" plus 8 hex digits, 9 characters in all.
    /// </summary>
    static string NewName() => "u" + Guid.NewGuid().ToString("N").Substring(0, 8);

    [Fact]
    public async Task HomeShowsTheOrdersGrid()
    {
        string page = await client.GetStringAsync("/");
        Assert.Equal(new[] { "OrderID", "CustomerID", "Status", "Freight", "Cost", "Average", "Total" }, Regex.Matches(page, "<th scope=\"col\">(\\w+)</th>").Select(m => m.Groups[1].Value));
        // Only rows whose first cell is a td are matched, so the header row is left out.
        var rows = Regex.Matches(page, "<tr>\\s*((?:<td>[^<]*</td>)+)").Select(m => Regex.Matches(m.Groups[1].Value, "<td>([^<]*)</td>").Select(c => c.Groups[1].Value).ToArray()).ToList();
        // Expects 54 orders, IDs 10001 through 10054, in that order.
        Assert.Equal(Enumerable.Range(10001, 54).Select(i => i.ToString()), rows.Select(r => r[0]));
        foreach (var row in rows)
        {
            // Skip(3) leaves Freight, Cost, Average, Total. The check is Total = Freight + Cost to
            // 6 decimal places, for example 32.38 + 10 = 42.38, and Average is not checked.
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

    [Theory]
    [InlineData("/About.aspx", "/About.aspx")]
    [InlineData("//host", "/")]
    [InlineData("/\\host", "/")]
    [InlineData("http://host/", "/")]
    public async Task RegisterSignsInAndRedirectsToALocalReturnUrlOnly(string returnUrl, string location)
    {
        var response = await Register(NewName(), returnUrl);
        Assert.Equal(HttpStatusCode.Found, response.StatusCode);
        Assert.Equal(location, response.Headers.Location.OriginalString);
        Assert.True(SignedIn);
    }

    [Fact]
    public async Task RegisterRefusesATakenOrEmptyName()
    {
        string name = NewName();
        await Register(name);
        string page = await (await Register(name)).Content.ReadAsStringAsync();
        Assert.Contains("Please enter a different user name.", page);
        // A fresh instance starts signed out, so SignedIn then shows that the empty-name attempt
        // set no cookie.
        var other = new SiteTests();
        page = await (await other.Register("")).Content.ReadAsStringAsync();
        Assert.Contains("User Name is required.", page);
        Assert.False(other.SignedIn);
    }

    [Fact]
    public async Task LogInChecksThePasswordAndReturns()
    {
        string name = NewName();
        // The user is registered in another session, so this client starts signed out.
        await new SiteTests().Register(name);
        string page = await client.GetStringAsync("Account/Login.aspx?ReturnUrl=" + Uri.EscapeDataString("/About.aspx?a=1&b=2"));
        // The Register link carries the ReturnUrl re-escaped. It is compared ignoring case because
        // the hex escapes are lower case here.
        Assert.Contains("Register.aspx?ReturnUrl=%2fAbout.aspx%3fa%3d1%26b%3d2", page, StringComparison.OrdinalIgnoreCase);
        page = await (await LogIn(name, "wrong1")).Content.ReadAsStringAsync();
        Assert.Contains("Your login attempt was not successful.", page);
        Assert.False(SignedIn);
        var response = await LogIn(name, "secret1", "/About.aspx?a=1&b=2");
        Assert.Equal("/About.aspx?a=1&b=2", response.Headers.Location.OriginalString);
        Assert.True(SignedIn);
    }

    [Fact]
    public async Task ChangePasswordNeedsSignInAndTheCurrentPassword()
    {
        const string url = "Account/ChangePassword.aspx";
        var response = await client.GetAsync(url);
        // A signed-out visitor is sent to the log-in page, with the page they wanted as ReturnUrl.
        Assert.Equal("/Account/Login.aspx?ReturnUrl=%2fAccount%2fChangePassword.aspx", response.Headers.Location.OriginalString);
        string name = NewName();
        await Register(name);
        // Each call fetches the form afresh and posts the current, new and confirmed passwords.
        async Task<string> Change(string current) => await (await Post(url, "CurrentPassword", current, "NewPassword", "secret2", "ConfirmNewPassword", "secret2", "ChangePasswordPushButton", "Change Password")).Content.ReadAsStringAsync();
        Assert.Contains("Password incorrect or New Password invalid.", await Change("wrong1"));
        string page = await Change("secret1");
        // The success page offers a Continue button, and posting it answers with a redirect that
        // is then followed.
        response = await Submit(url, page, "ContinuePushButton", "Continue");
        Assert.Contains("Your password has been changed.", await client.GetStringAsync(response.Headers.Location));
        // With the old password the log-in page comes back without a redirect. With the new one
        // and an empty ReturnUrl, the site redirects to /Default.aspx.
        Assert.NotEqual(HttpStatusCode.Found, (await new SiteTests().LogIn(name, "secret1")).StatusCode);
        Assert.Equal("/Default.aspx", (await new SiteTests().LogIn(name, "secret2")).Headers.Location.OriginalString);
    }
}
