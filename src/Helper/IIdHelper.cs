using UIFramework.UI;

namespace UIFramework.Helper
{
    /// <summary>
    /// 윈도우의 아이디를 리턴하는 일을한다. 
    /// </summary>
    public interface IIdHelper
    {
        /// <summary>
        /// 윈도우의 아이디를 리턴한다.
        /// </summary>
        /// <param name="window"></param>
        /// <returns></returns>
        int GetWinId(IWindow window);
    }
}
