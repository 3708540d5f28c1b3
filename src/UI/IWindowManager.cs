using System.Collections;
using System.Collections.Generic;

namespace UIFramework.UI
{
    public interface IWindowManager
    {
        void Add(IWindow window);
        void Remove(IWindow window);
        /// <summary>
        /// A non-generic enumerator, so each item has to be cast to IWindow.
        /// </summary>
        IEnumerator Enumerator { get; }
        /// <summary>
        /// Windows are looked up by their integer Id.
        /// </summary>
        IWindow Get(int id);

        /// <summary>
        /// 관리하고 있은 모든 윈도우를 표시함
        /// </summary>
        void ShowAll();

        /// <summary>
        /// 관리하고 있은 모든 윈도우를 숨김.
        /// </summary>
        void HideAll();

        /// <summary>
        /// 관리하고 있은 모든 윈도우를 가져옴.
        /// </summary>
        /// <param name="b3D"></param>
        /// <returns></returns>
        List<IWindow> GetWindows(bool b3D, IActivity activity = null);
        /// <summary>
        /// The number of windows currently managed.
        /// </summary>
        int Count { get; }
    }
}
