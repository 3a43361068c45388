/*
 * Fetches the game's server settings (ads, rate and share popups, offers, discounts, more games)
 * through the static Instance. The settings are one JSON object holding BaseData and CommonData,
 * read with JsonUtility from the address set in the inspector, a file path. When the address
 * gives nothing, both stay null, and every caller checks for that.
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

		if (File.Exists(serverDataAddress))
		{
			ServerData data = JsonUtility.FromJson<ServerData>(File.ReadAllText(serverDataAddress));
			BaseData = data.BaseData;
			CommonData = data.CommonData;
		}
	}

	[Serializable]
	class ServerData
	{
		public BaseData BaseData;
		public CommonData CommonData;
	}
}
