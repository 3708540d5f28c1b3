/*
 * Sets focus by an integer id and handles a hit GameObject.
 */
using UnityEngine;

namespace UIFramework.UI {
    internal interface IFocusManager {
        void SetFocus(int id, bool focus);
        void ProcessHit(GameObject hit);
    }
}
