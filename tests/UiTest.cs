using System;
using System.Collections.Generic;
using Autofac;
using UIFramework.Module;
using UIFramework.UI;
using UnityEngine;
using Xunit;

// The tests share the container's singletons, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UIFramework.Tests
{
    /// <summary>
    /// Gives each test new canvases, and leaves no windows or activities behind.
    /// </summary>
    public abstract class UiTest : IDisposable
    {
        protected readonly IWindowManager Windows = Resolve<IWindowManager>();
        protected readonly IActivityStack Stack = Resolve<IActivityStack>();
        protected readonly IUiCanvasManager Canvases = Resolve<IUiCanvasManager>();

        protected UiTest()
        {
            Canvases.Canvas2D = new GameObject("2DUI").AddComponent<Canvas>();
            Canvases.Canvas3D = new GameObject("3DUI").AddComponent<Canvas>();
        }

        protected static T Resolve<T>()
        {
            return Autofac.DependencyInjection.Container.Resolve<T>();
        }

        protected static Window Open(string name = "Panel")
        {
            return (Window)new Window(new GameObject(name)).Start();
        }

        public void Dispose()
        {
            foreach (var activity in Stack.AllActivities)
                activity.Destroy();
            Stack.RemoveAll();
            var windows = new List<IWindow>();
            var itor = (Dictionary<int, IWindow>.Enumerator)Windows.Enumerator;
            while (itor.MoveNext())
                windows.Add(itor.Current.Value);
            foreach (var window in windows)
                window.Destroy();
        }
    }
}
