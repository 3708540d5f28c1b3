/*
 * Checks activities and their history through the stacker and the Stack under it. The tests cover
 * an activity's life from first start to destroy, moving back and forth, the stops at both ends,
 * taking a class out, and Stack's own rules for Add, Push and Pop.
 */
using System;
using UIFramework.UI;
using Xunit;

namespace UIFramework.Tests
{
    public class ActivityTests : UiTest
    {
        /// <summary>
        /// Counts OnCreate and OnShow calls, so a test can tell a first start from a repeat.
        /// </summary>
        class Home : Activity
        {
            public int Created, Shown;

            protected override void OnCreate()
            {
                Created++;
            }

            protected override void OnShow()
            {
                Shown++;
            }
        }

        /// <summary>
        /// Shop and Bag only need their own class names, by which Stack finds and removes entries,
        /// as Get("Home") and RemoveByClass("Shop") show.
        /// </summary>
        class Shop : Activity
        {
        }

        class Bag : Activity
        {
        }

        readonly IActivityStacker _stacker = Resolve<IActivityStacker>();

        [Fact]
        public void ActivityLivesThroughStartSetActiveAndDestroy()
        {
            var home = new Home();
            var window = new Window(new UnityEngine.GameObject("Panel")).Attach(home).Start();

            Assert.Same(home, _stacker.CurrentActivity);
            Assert.Same(home, Stack.Get("Home"));
            Assert.Equal(1, home.Created);
            Assert.Same(home.View.GetTarget(AcContext.Ac2D).transform, window.View.Transform.parent);
            Assert.Same(Canvases.Canvas2D.transform, window.View.Transform.parent.parent);

            // Across the first start, a hide, a show and a second Start, OnShow runs once in total
            // and OnCreate stays at one.
            home.SetActive(false);
            home.SetActive(true);
            home.Start();
            Assert.Equal(1, home.Shown);
            Assert.Equal(1, home.Created);

            // Destroy also takes the window out of the window registry and the activity out of the
            // stack.
            home.Destroy();
            Assert.Null(Windows.Get(window.Id));
            Assert.False(Stack.Contains("Home"));
            Assert.Empty(Stack.CurStack);
        }

        [Fact]
        public void StackerNavigatesBackwardAndForward()
        {
            var home = new Home();
            var shop = new Shop();
            home.Start();

            _stacker.StartActivity(shop);
            Assert.Same(shop, _stacker.CurrentActivity);
            Assert.False(home.IsVisible);
            Assert.True(shop.IsVisible);

            // Backward and Forward each return the activity they leave and show the one they
            // reach.
            Assert.Same(shop, _stacker.Backward());
            Assert.Same(home, _stacker.CurrentActivity);
            Assert.True(home.IsVisible);
            Assert.False(shop.IsVisible);

            Assert.Same(home, _stacker.Forward());
            Assert.Same(shop, _stacker.CurrentActivity);
            Assert.True(shop.IsVisible);
        }

        [Fact]
        public void StackerStopsAtTheEndsAndRestoresThePoppedInstance()
        {
            var home = new Home();
            home.Start();
            Assert.Null(_stacker.Backward());
            Assert.Null(_stacker.Forward());

            var shop = new Shop();
            shop.Start();
            _stacker.Backward();
            // Starting a fresh Shop after stepping back brings back the popped instance instead,
            // and empties the popped stack.
            _stacker.StartActivity(new Shop());
            Assert.Same(shop, _stacker.CurrentActivity);
            Assert.Empty(Stack.PopStack);
        }

        [Fact]
        public void RemovingAClassAlsoTakesItOutOfTheForwardHistory()
        {
            var home = new Home();
            home.Start();
            // Home, shop and home again, then two steps back, leave home current with shop ahead
            // in the forward history.
            _stacker.StartActivity(new Shop());
            _stacker.StartActivity(home);
            _stacker.Backward();
            _stacker.Backward();

            Stack.RemoveByClass("Shop");
            Assert.Null(_stacker.Forward());
            Assert.Same(home, _stacker.CurrentActivity);
        }

        [Fact]
        public void StackKeepsItsRules()
        {
            var home = new Home();
            var shop = new Shop();
            var bag = new Bag();
            // Push needs an activity that was added first, and Add refuses a second instance of a
            // class already added.
            Assert.Throws<NotSupportedException>(() => Stack.Push(home));
            Stack.Add(home);
            Stack.Add(shop);
            Assert.Throws<NotSupportedException>(() => Stack.Add(new Home()));

            Stack.Push(home);
            // Pushing the activity already on top throws, though the same one may be pushed again
            // once another lies above it.
            Assert.Throws<NotSupportedException>(() => Stack.Push(home));
            Stack.Push(shop);
            Stack.Push(home);
            Assert.Same(home, Stack.Peek());

            // From home, shop, home, removing Shop leaves a single home rather than two
            // neighbouring ones.
            Stack.RemoveByClass("Shop");
            Assert.Equal(new IActivity[] { home }, Stack.CurStack);
            Assert.Null(Stack.Get("Shop"));

            Stack.Add(bag);
            Stack.Push(bag);
            // Pop moves the top to the popped stack and returns it. Once the stack is empty, Pop
            // gives null.
            Assert.Same(bag, Stack.Pop());
            Assert.Same(bag, Stack.PopStack.Peek());
            Assert.Same(home, Stack.CurrentActivity);
            Stack.Pop();
            Assert.Null(Stack.Pop());

            Stack.RemoveAll();
            Assert.Empty(Stack.AllActivities);
            Assert.Empty(Stack.PopStack);
        }
    }
}
