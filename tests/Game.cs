/*
 * Gives every test a freshly reset engine, then loads a named scene and drives it by text
 * commands, reading objects back by path. `Load` resets shared static state: the engine, advert
 * counter, swipe direction, random seed, web proxy and an environment variable. It then runs the
 * caller's setup before the scene starts. `Output` captures what commands print, and `Proxy`
 * serves one canned HTTP reply for the internet checks. All of this state is global, which is why
 * the assembly turns off parallel test runs.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Loads the example's scenes on a clean engine and drives them with the example's commands.</summary>
static class Game
{
    /// <summary>A port on this machine where nothing listens: the internet checks get no reply.</summary>
    public const string ClosedProxy = "http://127.0.0.1:9";

    public static void Load(string scene, Action before = null)
    {
        // The reset comes first, so the `before` callback runs after it and its saved settings are
        // what the scene's startup code reads.
        EngineHost.Reset();
        UnityEngine.Advertisements.Advertisement.shown = 0;
        SwipeManager.swipeDirection = Swipe.None;
        // A fixed seed of 1 makes random choices in the scene repeat from run to run.
        UnityEngine.Random.InitState(1);
        // Every load points web requests back at the closed port. A canned page from `Proxy`
        // therefore only lasts until the next `Load`.
        WebRequest.DefaultWebProxy = new WebProxy(ClosedProxy);
        Environment.SetEnvironmentVariable("TRUCKS_MOBILE", null);
        Scenes.Register();
        if (before != null) before();
        EngineHost.Load(scene);
        // One frame runs after loading, so each test starts from the scene's first update.
        EngineHost.Frame();
    }

    public static void Do(params string[] commands)
    {
        // Commands run in the given order, each through `Program.Run`.
        foreach (string c in commands) Program.Run(c);
    }

    public static GameObject Obj(string path) { return Program.Find(path); }
    public static T Get<T>(string path) { return Obj(path).GetComponent<T>(); }
    public static string Text(string path) { return Get<Text>(path).text; }
    public static bool Active(string path) { return Obj(path).activeInHierarchy; }

    /// <summary>What the command printed.</summary>
    public static string Output(params string[] commands)
    {
        TextWriter old = Console.Out;
        StringWriter capture = new StringWriter();
        Console.SetOut(capture);
        // Standard output is restored in `finally`, so a failing command does not leave later
        // tests writing into the capture.
        try { Do(commands); }
        finally { Console.SetOut(old); }
        return capture.ToString();
    }

    /// <summary>A local HTTP proxy on 127.0.0.1 that answers one request with this body.</summary>
    public static void Proxy(string body)
    {
        // Port 0 lets the operating system pick a free port, which is then read back for the proxy
        // address.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
        Task.Run(() =>
        {
            using (TcpClient client = listener.AcceptTcpClient())
            using (NetworkStream stream = client.GetStream())
            {
                StreamReader reader = new StreamReader(stream);
                // Reads and discards request lines until the blank line that ends the HTTP
                // headers.
                while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                // `Content-Length` uses the character count, which equals the byte count because
                // ASCII encoding yields one byte per character.
                byte[] reply = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n" + body);
                stream.Write(reply, 0, reply.Length);
            }
            // Only one connection is served; the listener stops after replying.
            listener.Stop();
        });
    }
}
