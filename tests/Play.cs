using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

// The engine stand-in keeps one scene in statics, as a device runs one game.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the start program does: the scene built through Scene.Build against the
/// server stand-in on a loopback port, on a data folder of its own, loaded to the main screen.
/// </summary>
static class Play
{
    public static readonly int Port = FreePort();
    public static readonly GameServer.Server Server = GameServer.Server.Start(Port);

    /// <summary> A fresh device (new data folder, first run) unless keepData continues the last one. </summary>
    public static void Start(bool keepData = false)
    {
        if (!keepData)
        {
            Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "match3-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Application.persistentDataPath);
        }
        EngineLoop.LastException = null;
        Scene.Build("http://localhost:" + Port + "/");
        EngineLoop.Run(1f);
    }

    /// <summary> Types a line into the start program, as the device's input. </summary>
    public static void Type(string line)
    {
        Program.Command(line);
    }

    /// <summary> Start-up, then the touch to start: the world map is on. </summary>
    public static void ToWorldMap(bool keepData = false)
    {
        Start(keepData);
        Type("click BtnTouchStart");
        EngineLoop.Run(0.5f);
    }

    static int FreePort()
    {
        TcpListener l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }
}
