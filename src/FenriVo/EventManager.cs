using UnityEngine;

namespace FenriVo
{    
    /// <summary>
    /// Handler type for events that take no arguments and return nothing.
    /// </summary>
    public delegate void EmptyEventHandler();

    /// <summary>
    /// Reports game events; with no analytics service each event goes to the log on one line.
    /// </summary>
    public static class EventManager
    {
        public static void StartScene(int level, string name)
        {
            Debug.Log("Event StartScene: " + level + " " + name);
        }

        public static void ButtonClick(string name)
        {
            Debug.Log("Event ButtonClick: " + name);
        }

        public static void StartLevel(string level, string mode)
        {
            Debug.Log("Event StartLevel: " + level + " " + mode);
        }

        public static void LevelWin(string level, string mode)
        {
            Debug.Log("Event LevelWin: " + level + " " + mode);
        }

        public static void LevelLose(string level, string mode)
        {
            Debug.Log("Event LevelLose: " + level + " " + mode);
        }
    }
}
