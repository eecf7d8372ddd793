using System;
using UnityEngine;

namespace Tests
{
    public static class Frames
    {
        // Frames with a little real time between them, as the server's answers take real time
        public static bool RunUntil(Func<bool> condition, int frames)
        {
            for (int i = 0; i < frames && !condition(); i++)
            {
                System.Threading.Thread.Sleep(1);
                EngineLoop.RunFrame();
            }
            return condition();
        }
    }
}
