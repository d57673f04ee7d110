// Part of the game server stand-in: the CDN the game's AssetPatchDownloader fetches its patch from
// (the Player sends the placeholder CDN hosts here through EngineHost.UrlRewriter). Plain HTTP/1.1
// on 127.0.0.1, one request per connection, any folder: NewPatchData.txt lists the three bundles
// the patch flow loads, *.unity3d is such a bundle (a zip: AssetBundle_TBL holds Resources/TBL,
// the others are empty), ServerData.txt names the game server stand-in. Anything else is a 404.
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;

public static class PatchHost
{
	static TcpListener s_Listener;

	// Starts listening on any free loopback port and returns it.
	public static int Start()
	{
		Stop();
		TcpListener l = s_Listener = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		new Thread(() => { try { while (true) Serve(l.AcceptTcpClient()); } catch (Exception) { } }) { IsBackground = true }.Start();
		return ((IPEndPoint)l.LocalEndpoint).Port;
	}

	public static void Stop()
	{
		if (s_Listener != null) s_Listener.Stop();
		s_Listener = null;
	}

	static void Serve(TcpClient c)
	{
		using (c)
		try
		{
			c.ReceiveTimeout = c.SendTimeout = 5000;
			NetworkStream s = c.GetStream();
			StreamReader r = new StreamReader(s, Encoding.ASCII);
			string[] req = (r.ReadLine() ?? "").Split(' ');
			while (!string.IsNullOrEmpty(r.ReadLine())) { }
			string path = req.Length > 1 ? req[1] : "/";
			byte[] body = Body(Path.GetFileName(path));
			Console.WriteLine("[PatchHost] " + req[0] + " " + path + " -> " + (body == null ? 404 : 200));
			byte[] head = Encoding.ASCII.GetBytes((body == null ? "HTTP/1.1 404 Not Found" : "HTTP/1.1 200 OK")
				+ "\r\nContent-Length: " + (body ?? new byte[0]).Length + "\r\nConnection: close\r\n\r\n");
			s.Write(head, 0, head.Length);
			if (body != null && req[0] != "HEAD") s.Write(body, 0, body.Length);
		}
		catch (Exception e) { Console.WriteLine("[PatchHost] " + e.Message); }
	}

	static byte[] Body(string name)
	{
		if (name == "ServerData.txt")
			return Encoding.ASCII.GetBytes("127.0.0.1:" + GameNetworkManager.s_nMainServerPort + "\n");
		if (name == "NewPatchData.txt")
		{
			// The major version must equal the app's Resources/Version, else the game asks for a store update.
			string ver = File.ReadAllText(Path.Combine(EngineHost.ResourcesRoot, "Version.txt")).Trim();
			return Encoding.ASCII.GetBytes("PatchData,\n" + ver + ", 3,\n1,AssetBundle_TBL,Tables,\n"
				+ "1,AssetBundle_Texture_TeamLogo,TeamLogo,\n1,AssetBundle_Game,Game,\n");
		}
		if (!name.EndsWith(".unity3d")) return null;
		MemoryStream ms = new MemoryStream();
		if (name.StartsWith("AssetBundle_TBL")) ZipFile.CreateFromDirectory(Path.Combine(EngineHost.ResourcesRoot, "TBL"), ms);
		else new ZipArchive(ms, ZipArchiveMode.Create).Dispose();
		return ms.ToArray();
	}
}
