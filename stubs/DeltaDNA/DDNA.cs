// Stand-in for the DeltaDNA analytics SDK: DDNA records events and Upload appends them, one JSON line each, to a local file.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;

namespace DeltaDNA
{
    public class GameEvent
    {
        public string Name { get; }
        readonly Dictionary<string, object> m_Params = new Dictionary<string, object>();

        public GameEvent(string name) { Name = name; }

        public GameEvent AddParam(string key, object value)
        {
            m_Params[key] = value;
            return this;
        }

        public IReadOnlyDictionary<string, object> Params { get { return m_Params; } }
    }

    public class Settings
    {
        public bool DebugMode;
    }

    public class DDNA
    {
        static DDNA s_Instance;
        public static DDNA Instance { get { return s_Instance ?? (s_Instance = new DDNA()); } }

        readonly List<string> m_Pending = new List<string>();

        public Settings Settings { get; } = new Settings();
        public string ClientVersion { get; set; }
        public bool HasStarted { get; private set; }

        public static string EventLogPath { get { return Path.Combine(Application.persistentDataPath, "ddna_events.log"); } }

        public void StartSDK() { HasStarted = true; }

        public void RecordEvent(GameEvent gameEvent)
        {
            if (!HasStarted)
            {
                Debug.LogWarning("[DDNA] SDK not started, event " + gameEvent.Name + " dropped");
                return;
            }
            // Each record holds only the name, client version and params; events the SDK builds
            // also carry fields such as userID, sessionID and eventTimestamp.
            var record = new Dictionary<string, object>
            {
                { "eventName", gameEvent.Name },
                { "clientVersion", ClientVersion },
                { "eventParams", gameEvent.Params },
            };
            string line = JsonConvert.SerializeObject(record);
            m_Pending.Add(line);
            if (Settings.DebugMode) Debug.Log("[DDNA] recorded " + line);
        }

        public void Upload()
        {
            if (!HasStarted || m_Pending.Count == 0) return;
            Directory.CreateDirectory(Path.GetDirectoryName(EventLogPath));
            File.AppendAllLines(EventLogPath, m_Pending);
            if (Settings.DebugMode) Debug.Log("[DDNA] uploaded " + m_Pending.Count + " event(s) to " + EventLogPath);
            m_Pending.Clear();
        }
    }
}
