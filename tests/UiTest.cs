using System;
using System.Collections.Generic;
using Autofac;
using UIFramework.InputModule;
using UIFramework.Module;
using UIFramework.UI;
using UnityEngine;
using Xunit;

// The tests share the container's singletons, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UIFramework.Tests
{
    /// <summary>
    /// The host's part: a mouse that reports what it hit.
    /// </summary>
    public class TestInput : IStandardInput
    {
        public Action<GameObject, Vector3> MouseDownEvent { get; set; }

        public void MouseDown(GameObject hit)
        {
            MouseDownEvent?.Invoke(hit, Vector3.zero);
        }
    }

    /// <summary>
    /// Launches the UI under a new root for each test, and leaves no windows or activities behind.
    /// </summary>
    public abstract class UiTest : IDisposable
    {
        protected readonly GameObject Root = new GameObject("Root");
        protected readonly TestInput Input = new TestInput();
        protected readonly IUiBootstrapper Bootstrapper = Resolve<IUiBootstrapper>();
        protected readonly IWindowManager Windows = Resolve<IWindowManager>();
        protected readonly IActivityStack Stack = Resolve<IActivityStack>();
        protected readonly IUiCanvasManager Canvases = Resolve<IUiCanvasManager>();

        protected UiTest()
        {
            Bootstrapper.Launch(Root, Input);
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
