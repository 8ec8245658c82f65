using System.Net.Http;
using Xunit;

/// <summary>A step the account and lord tests share: a push by hand.</summary>
internal static class LordSteps
{
    /// <summary>A push the server sends to one account, by its HTTP route (as the README's curl).</summary>
    internal static void Push(string account, string json)
    {
        using (HttpClient http = new HttpClient())
        {
            string body = "{\"account\":\"" + account + "\"," + json.TrimStart('{');
            http.PostAsync("http://127.0.0.1:" + GameSession.Server.HttpPort + "/push", new StringContent(body)).Result.EnsureSuccessStatusCode();
        }
    }
}
