// Stand-in for Unity's UI (UnityEngine.UI), not Unity itself: the two members src/ uses.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float fill = 1;
        /// <summary>Kept between 0 and 1, as Unity does.</summary>
        public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}

// Stand-in for UnityEngine.SceneManagement: imported by End, which calls nothing in it.
namespace UnityEngine.SceneManagement
{
}
