// Stand-in for the rewarded-video ad network. There is no ad server: once configured, a video is
// ready in each configured zone, and showing one "plays" it at once and reports it watched.
using System;
using System.Collections.Generic;

public static class VideoAdNetwork
{
	private static readonly HashSet<string> zones = new HashSet<string>();

	public static string AppId { get; private set; }

	public static void Configure(string appId, params string[] zoneIds)
	{
		AppId = appId;
		zones.UnionWith(zoneIds);
	}

	public static bool IsVideoReady(string zoneId) => zones.Contains(zoneId);

	public static void ShowVideo(string zoneId, Action<bool> finished) => finished(zones.Contains(zoneId));
}
