/*
 * Runs a disposable HTTP server on a free loopback port for the portrait tests. The constructor
 * finds a port, starts HttpListener on it and runs Serve on a background thread, which answers one
 * request at a time. Dispose closes the listener, which makes GetContext throw and ends the loop
 * through the empty catch. The test thread and the server thread share m_hits, so both touch it
 * only under its lock.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;

// Serves the shipped skin picture for paths ending .png (and a 3x2 GIF for .gif) on 127.0.0.1 and
// counts the requests per path; other paths give 404.
public sealed class PictureServer : IDisposable
{
    // Blue at its top-left and bottom-right pixels, red elsewhere.
    private const string Gif3x2 = "R0lGODlhAwACAIEAAP8AAAAA/wAAAAAAACwAAAAAAwACAAACBAwIECkAOw==";

    private readonly HttpListener m_listener = new HttpListener();
    private readonly byte[] m_png = System.IO.File.ReadAllBytes(Application.streamingAssetsPath + "/Res/skin_1001.bytes");
    private readonly Dictionary<string, int> m_hits = new Dictionary<string, int>();
    public readonly string Root;

    public PictureServer()
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        Root = "http://127.0.0.1:" + port + "/";
        m_listener.Prefixes.Add(Root);
        m_listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
    }

    private void Serve()
    {
        try
        {
            while (true)
            {
                HttpListenerContext ctx = m_listener.GetContext();
                string path = ctx.Request.Url.AbsolutePath;
                // HitsOf takes the same lock again inside this one. C# locks are re-entrant on one
                // thread, so this does not deadlock.
                lock (m_hits) m_hits[path] = HitsOf(path) + 1;
                byte[] body = path.EndsWith(".gif") ? Convert.FromBase64String(Gif3x2) : (path.EndsWith(".png") ? m_png : null);
                if (body == null) ctx.Response.StatusCode = 404;
                else ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
            }
        }
        catch (Exception) { }
    }

    public int HitsOf(string path) { lock (m_hits) return m_hits.ContainsKey(path) ? m_hits[path] : 0; }

    public void Dispose() { m_listener.Close(); }
}
