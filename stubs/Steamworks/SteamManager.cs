// Stand-in for Steamworks.NET's SteamManager: once one has woken it stands for a signed-in Steam client.
using UnityEngine;

public class SteamManager : MonoBehaviour
{
    static SteamManager s_Instance;
    bool m_Initialized;

    public static bool Initialized { get { return s_Instance != null && s_Instance.m_Initialized; } }

    void Awake()
    {
        // One client per process: a second manager removes itself.
        if (s_Instance != null)
        {
            Destroy(gameObject);
            return;
        }
        s_Instance = this;
        DontDestroyOnLoad(gameObject);
        m_Initialized = true;
    }

    void OnDestroy()
    {
        if (ReferenceEquals(s_Instance, this)) s_Instance = null;
    }
}
