/*
 * Declares one call that assigns an integer layer to a given window.
 */
namespace UIFramework.UI.Manager {
    internal interface ILayerManager {
        void SetLayer(IWindow window, int layer);
    }
}
