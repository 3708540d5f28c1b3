// The host's part, played by a console program: it stands in for the Unity scene and the mouse,
// launches the framework, opens an activity's windows and clicks.
using System;
using Autofac;
using UIFramework.InputModule;
using UIFramework.Module;
using UIFramework.UI;
using UnityEngine;

/// <summary>
/// Plays the standard input. Launch makes the framework's input module assign itself to
/// MouseDownEvent, so before Launch a click reaches nothing.
/// </summary>
class Mouse : IStandardInput
{
    public Action<GameObject, Vector3> MouseDownEvent { get; set; }

    public void Down(GameObject hit)
    {
        Console.WriteLine("mouse-down on " + (hit == null ? "nothing" : hit.name));
        // The position is always zero here, and a null hit stands for a click on empty space.
        MouseDownEvent?.Invoke(hit, Vector3.zero);
    }
}

class MenuActivity : Activity
{
    protected override void OnCreate()
    {
        Console.WriteLine("MenuActivity created");
    }
}

static class Program
{
    /// <summary>
    /// Resolved from the same container that the framework builds its own parts from.
    /// </summary>
    static readonly IActivityStacker Stacker = Autofac.DependencyInjection.Container.Resolve<IActivityStacker>();

    static void Main()
    {
        var mouse = new Mouse();
        var bootstrapper = Autofac.DependencyInjection.Container.Resolve<IUiBootstrapper>();
        bootstrapper.OnLaunchComplete = () => Console.WriteLine("UI launched");
        // Launch builds the UI camera, the 2DUI and 3DUI canvases and the event system under
        // Scene. The camera made here goes to the 3D canvas.
        bootstrapper.Launch(new GameObject("Scene"), mouse, new GameObject("MainCamera").AddComponent<Camera>());

        var menu = new MenuActivity();
        var panel = new Window("Panel").Attach(menu).Start();
        var dialog = new Window(new GameObject("Dialog")).Attach(menu).Start();
        var hud = new Window3D(new GameObject("Hud")).Attach(menu).Start();
        Print("after start", panel, dialog, hud);

        // The hit goes to auto-hide and then to focus, and Print shows what that did to
        // visibility, focus and order.
        mouse.Down(panel.View.GameObject);
        Print("after the click on the panel", panel, dialog, hud);

        mouse.Down(null);
        Print("after the click on nothing", panel, dialog, hud);
    }

    static void Print(string title, params IWindow[] windows)
    {
        Console.WriteLine(title + ":");
        // Prints each view's grandparent by name. For a 2D window of an activity that is the 2D
        // canvas, as ActivityTests checks. A view with fewer than two parents would throw here.
        foreach (var window in windows)
            Console.WriteLine("  " + window.View.GameObject.name + " in " + window.View.Transform.parent.parent.gameObject.name
                + ": visible=" + window.IsVisible + " focus=" + window.IsFocus + " sibling=" + window.View.GetSiblingIndex());
        Console.WriteLine("  current activity: " + Stacker.CurrentActivity?.Class);
    }
}
