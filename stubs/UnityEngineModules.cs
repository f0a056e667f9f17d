// The rest of the plain stand-in for the Unity engine (UnityEngine.cs): its scene, UI and audio
// namespaces, with the members that src/ and the start use.
using System;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene goes at the start of the next frame.
        public static void LoadScene(int sceneBuildIndex) => Engine.next = sceneBuildIndex;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }

    public class Button : Component { public Action onClick; }
}

namespace UnityEngine.Audio { }
