using System;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class Skip_Tests : Playing, IDisposable
{
    /// <summary>
    /// The last control names the panel's state: Skip_5 when the ad is ready, Skip_3 with a
    /// message, and Skip_6 after a failed ad.
    /// </summary>
    const string Panel = "controls: Background_Pause Skip_1 Skip_2 ";
    /// <summary>
    /// Port 0 lets the system pick a free port; its number is read back after Start.
    /// </summary>
    TcpListener Listener = new TcpListener (IPAddress.Loopback, 0);
    /// <summary>
    /// Completed at most once per test, since a second SetResult throws.
    /// </summary>
    TaskCompletionSource<bool> Answer = new TaskCompletionSource<bool> ();
    /// <summary>
    /// Milliseconds the proxy waits after reading a request before replying; it is 0 unless a test
    /// sets it.
    /// </summary>
    int Delay;

    // The connection check goes through a listener on this machine as HttpClient's proxy: it answers
    // 200 once Answer is true, and 503 once it is false, Delay ms after the ask.
    public Skip_Tests ()
    {
        // The listener must be started before LocalEndpoint holds the chosen port.
        Listener.Start ();
        HttpClient.DefaultProxy = new WebProxy ("http://127.0.0.1:" + ((IPEndPoint)Listener.LocalEndpoint).Port);
        Task.Run (async () => {
            while (true) {
                using (TcpClient client = await Listener.AcceptTcpClientAsync ()) {
                    // Reads a single chunk without parsing it, so every request gets the same
                    // reply.
                    await client.GetStream ().ReadAsync (new byte [4096]);
                    await Task.Delay (Delay);
                    // Awaiting Answer.Task holds each reply until the test decides the result.
                    string status = await Answer.Task ? "200 OK" : "503 Service Unavailable";
                    await client.GetStream ().WriteAsync (Encoding.ASCII.GetBytes ("HTTP/1.1 " + status + "\r\nContent-Length: 0\r\n\r\n"));
                }
            }
        });
        // Every test starts inside level 1.
        Play ("click Play", "click Level_1_1", "wait 1");
    }

    public void Dispose ()
    {
        Listener.Stop ();
        // A proxy with no address makes later requests go out directly instead of to the stopped
        // listener.
        HttpClient.DefaultProxy = new WebProxy ();
    }

    [Fact]
    public void A_Watched_Ad_Glides_The_Ball_Onto_The_Finish ()
    {
        Answer.SetResult (true);
        Assert.Equal (Panel + "Skip_5 Back", Controls (Play ("click Skip", "wait 2")));
        // Watching the ad clears the controls and restores normal time; three seconds later the
        // finish panel shows with the ball near the finish platform.
        Assert.Equal ("controls: ", Controls (Play ("click Skip_5")));
        Assert.Equal (1f, Time.timeScale);
        Assert.Equal ("controls: Next_Level Level_Complete Main_Menu_F", Controls (Play ("wait 3")));
        Assert.True (Vector3.Distance (Part<Transform> ("Player").position, Part<Transform> ("Platform_Finish").position) < 1);
    }

    [Fact]
    public void Without_A_Connection_The_Panel_Says_So_And_Back_Closes_It ()
    {
        // A failed check shows Skip_3 with the connection message and freezes time; Back restores
        // the game controls and a time scale of 1.
        Answer.SetResult (false);
        string screen = Play ("click Skip", "wait 2");
        Assert.Equal (Panel + "Skip_3 Back", Controls (screen));
        Assert.Contains ("text: Check your internet connection", screen);
        Assert.Equal (0f, Time.timeScale);
        Assert.Equal ("controls: Jump Color J_Left J_Right Pause Skip", Controls (Play ("click Back")));
        Assert.Equal (1f, Time.timeScale);
    }

    [Fact]
    public void A_Check_Failing_After_The_Next_Has_Begun_Reads_Its_Own_Result ()
    {
        // The reply comes 2.5 s after each ask, later than the 2 s waits used elsewhere, so a
        // five-second wait lets the slow result arrive and be read.
        Delay = 2500;
        Answer.SetResult (false);
        Assert.Equal (Panel + "Skip_3 Back", Controls (Play ("click Skip", "wait 5")));
    }

    [Theory]
    [InlineData ("skip", "Skip_3 Back\ntext: Video was skipped!\nball")]
    [InlineData ("fail", "Skip_6 Back\nball")]
    public void A_Skipped_Or_Failed_Ad_Shows_Its_State (string ad, string state)
    {
        Answer.SetResult (true);
        // The ad outcome is set before Skip_5 is clicked: a skip shows its message, and a failure
        // shows Skip_6.
        Assert.Contains (Panel + state, Play ("click Skip", "wait 2", "ad " + ad, "click Skip_5", "wait 3"));
    }

    [Fact]
    public void A_Check_On_Its_Way_When_The_Panel_Closes_Changes_Nothing ()
    {
        // Back is clicked while Answer is still unset, so the check is pending. Failing it
        // afterwards must leave the game controls and no text line.
        Play ("click Skip", "wait 2", "click Back");
        Answer.SetResult (false);
        string screen = Play ("wait 1");
        Assert.Equal ("controls: Jump Color J_Left J_Right Pause Skip", Controls (screen));
        Assert.DoesNotContain ("text:", screen);
    }
}
