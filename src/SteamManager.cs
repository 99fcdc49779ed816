/*
 * Reports whether a lazily created singleton SteamManager component has been initialized.
 */
using UnityEngine;

[DisallowMultipleComponent]
public class SteamManager : MonoBehaviour
{
	private static SteamManager s_instance;

	private static bool s_EverInialized;

	private bool m_bInitialized;

	private static SteamManager Instance
	{
		get
		{
			if (s_instance == null)
			{
				// When no instance exists yet, the first access builds a new GameObject carrying
				// this component and caches it.
				return s_instance = new GameObject("SteamManager").AddComponent<SteamManager>();
			}
			return s_instance;
		}
	}

	public static bool Initialized => Instance.m_bInitialized;
}
