// Stand-in for the VascoGames Rateme plugin (no rating prompt here): CompleteLevel asks nothing and calls back.
using System;

namespace VascoGames.Rateme
{
    public class RatemeLevelHandler
    {
        static readonly RatemeLevelHandler instance = new RatemeLevelHandler();

        public static RatemeLevelHandler GetInstance() => instance;

        public void CompleteLevel(string levelName, Action callback)
        {
            callback?.Invoke();
        }
    }
}
