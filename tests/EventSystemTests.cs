/*
 * Registers listeners on the container-resolved event system under string keys, with zero to four
 * typed arguments, and dispatches to them. Each test then checks which listeners ran by comparing
 * the text they appended to _heard.
 */
using System;
using Autofac;
using UIFramework.EventMgrSystem;
using Xunit;

namespace UIFramework.Tests
{
    public class EventSystemTests
    {
        readonly IEventSystem _events = Autofac.DependencyInjection.Container.Resolve<IEventSystem>();
        /// <summary>
        /// xUnit builds a new instance for every test, so each test starts with this empty.
        /// </summary>
        string _heard = "";

        void Heard()
        {
            _heard += "0 ";
        }

        void Heard(int a)
        {
            _heard += a + " ";
        }

        [Fact]
        public void ListenersGetTheDispatchedValues()
        {
            _events.AddListener("none", Heard);
            _events.AddListener<int>("one", Heard);
            _events.AddListener<int, string>("two", (a, b) => _heard += a + b + " ");
            _events.AddListener<int, int, int>("three", (a, b, c) => _heard += (a + b + c) + " ");
            _events.AddListener<int, int, int, int>("four", (a, b, c, d) => _heard += (a + b + c + d) + " ");

            _events.Dispatch("none");
            _events.Dispatch("one", 1);
            _events.Dispatch("two", 2, "b");
            _events.Dispatch("three", 1, 1, 1);
            _events.Dispatch("four", 1, 1, 1, 1);
            _events.Dispatch("unknown", 5);

            // Traced: "0 " from none, then 1, then 2 joined with "b", then 1+1+1 = 3 and 1+1+1+1 =
            // 4.
            Assert.Equal("0 1 2b 3 4 ", _heard);
            foreach (var key in new[] { "none", "one", "two", "three", "four" })
                _events.RemoveListener(key);
        }

        [Fact]
        public void OnceDuplicatesAndRemovalOfTheFirstMatch()
        {
            _events.Once("key", Heard);
            _events.AddListener("key", Heard);
            _events.AddListener("key", Heard);
            // Three listeners run the first time; the Once listener is gone on the second
            // dispatch, which adds two more marks for five.
            _events.Dispatch("key");
            Assert.Equal("0 0 0 ", _heard);
            _events.Dispatch("key");
            Assert.Equal("0 0 0 0 0 ", _heard);

            // Each call removes a single matching Heard: one remains and gives the sixth mark,
            // then none remain, so the text stays the same.
            _events.RemoveListener("key", Heard);
            _events.Dispatch("key");
            Assert.Equal("0 0 0 0 0 0 ", _heard);
            _events.RemoveListener("key", Heard);
            _events.Dispatch("key");
            Assert.Equal("0 0 0 0 0 0 ", _heard);
        }

        [Fact]
        public void AListenerRemovingItselfWhileDispatchedSkipsNoOther()
        {
            Action self = null;
            // self is declared null first so the lambda can refer to itself when removing.
            self = () => { _heard += "s "; _events.RemoveListener("key", self); };
            _events.AddListener("key", self);
            _events.AddListener("key", Heard);
            _events.Dispatch("key");
            _events.Once("key", self);
            _events.Dispatch("key");
            _events.Dispatch("key");
            // Traced: "s 0 " as self removes itself while Heard still runs, then "0 s " with the
            // Once copy running after Heard, then "0 " alone.
            Assert.Equal("s 0 0 s 0 ", _heard);
            _events.RemoveListener("key");
        }
    }
}
