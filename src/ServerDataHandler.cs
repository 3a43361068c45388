/*
 * Fetches the game's server settings (ads, rate and share popups, offers, discounts, more games)
 * through the static Instance. The settings are one JSON object holding BaseData and CommonData,
 * read with JsonUtility from the address set in the inspector: a file path (relative paths start
 * at the game's folder) or a file:// URL. When the address gives nothing, both stay null, and
 * every caller checks for that.
 */
using System;
using System.IO;
using UnityEngine;

public class ServerDataHandler : MonoBehaviour
{
	public static ServerDataHandler Instance;

	/// <summary>
	/// Where the settings are read from.
	/// </summary>
	public string serverDataAddress;

	[NonSerialized]
	public BaseData BaseData;

	[NonSerialized]
	public CommonData CommonData;

	void Awake()
	{
		Instance = this;
		BaseData = null;
		CommonData = null;

		string json = ReadAddress(serverDataAddress);

		if (string.IsNullOrEmpty(json))
		{
			return;
		}

		try
		{
			ServerData data = JsonUtility.FromJson<ServerData>(json);

			if (data != null)
			{
				BaseData = data.BaseData;
				CommonData = data.CommonData;
			}
		}
		catch (Exception e)
		{
			Debug.Log("Server data not readable: " + e.Message);
		}
	}

	static string ReadAddress(string address)
	{
		if (string.IsNullOrEmpty(address))
		{
			return null;
		}

		try
		{
			string path = address;

			if (address.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
			{
				path = new Uri(address).LocalPath;
			}
			else if (!Path.IsPathRooted(address))
			{
				path = Path.Combine(AppContext.BaseDirectory, address);
			}

			return File.Exists(path) ? File.ReadAllText(path) : null;
		}
		catch (Exception e)
		{
			Debug.Log("Server data not reachable: " + e.Message);
			return null;
		}
	}

	[Serializable]
	class ServerData
	{
		public BaseData BaseData;
		public CommonData CommonData;
	}
}
