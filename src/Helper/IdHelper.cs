using Autofac;
using UIFramework.UI;

namespace UIFramework.Helper
{
    /// <summary>
    /// Gives each window a new id, counting up from 0, so it is never -1 ("no focus").
    /// </summary>
    [RegisterAttribute(Singleton = true)]
    internal class IdHelper : IIdHelper
    {
        private int _lastId = -1;

        public int GetWinId(IWindow window)
        {
            return ++_lastId;
        }
    }
}
