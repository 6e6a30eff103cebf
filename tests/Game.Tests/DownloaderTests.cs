/*
 * Checks how a Downloader reports location from a single HTTP answer. A local Responder answers
 * each request, and Locate pumps frames until the callback fires. With CloudFront headers present,
 * the country and time zone come from them. With a failing answer, the fallback values are
 * reported.
 */
using FENVOLIA.Backend;
using UnityEngine;
using Xunit;

// The player's country (Launch3Scene for JP, countryCode of a new account) comes from the CDN's CloudFront
// headers on the data host's answer, through the Downloader that EntitasSystem.Start adds; without them it is US.
[Collection("Engine")]
public class DownloaderTests
{
    /// <summary>
    /// Sends one geo request to the shared test port, runs frames until the callback sets got or 10
    /// seconds pass, then destroys the downloader before asserting.
    /// </summary>
    static (bool ok, LocationInfo info) Locate(TestRun.Responder server)
    {
        TestRun.Ready();
        var downloader = new GameObject("Downloader").AddComponent<Downloader>();
        (bool, LocationInfo)? got = null;
        downloader.SendGeoLocationInfoRequest($"http://127.0.0.1:{TestRun.Port}/gd/ab/android.json", 5, (ok, info) => got = (ok, info));
        var wall = System.DateTime.UtcNow.AddSeconds(10);
        while (got == null && System.DateTime.UtcNow < wall) { HostLoop.RunFrame(); System.Threading.Thread.Sleep(1); }
        Object.Destroy(downloader.gameObject);
        HostLoop.RunFrame();
        Assert.True(got.HasValue, "no answer");
        return got.Value;
    }

    [Fact]
    public void CountryComesFromTheCloudFrontHeadersElseUS()
    {
        // Sends both CloudFront headers and a minimal "{}" body, so the request succeeds.
        using (var cdn = new TestRun.Responder(r =>
        {
            r.AddHeader(LocationInfo.CloudFrontViewerCountry, "JP");
            r.AddHeader(LocationInfo.CloudFrontViewerTimeZone, "Asia/Tokyo");
            var b = System.Text.Encoding.UTF8.GetBytes("{}");
            r.OutputStream.Write(b, 0, b.Length);
        }))
        {
            var (ok, info) = Locate(cdn);
            Assert.True(ok);
            Assert.Equal(("JP", "Asia/Tokyo"), (info.CountryCode2Letter, info.TimeZone));
        }
        // A 404 makes ok false, and the info still holds the defaults "US" and "Unknown".
        using (var down = new TestRun.Responder(r => r.StatusCode = 404))
        {
            var (ok, info) = Locate(down);
            Assert.False(ok);
            Assert.Equal(("US", "Unknown"), (info.CountryCode2Letter, info.TimeZone));
        }
    }
}
