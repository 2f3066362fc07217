// Part of the plain stand-in for Unity, not Unity (see Unity.cs).
namespace UnityEngine.SceneManagement
{
    public static class SceneManager { public static void LoadScene(int sceneBuildIndex) => Engine.next = sceneBuildIndex; }
}

namespace UnityEngine.UI
{
    /// <summary>
    /// Unlike Unity's Slider, value is never clamped here.
    /// </summary>
    public class Slider : Component { public float maxValue, value; }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.Component { public string text; }
}
