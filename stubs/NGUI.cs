// STAND-IN: a plain stand-in for the NGUI widget kit, not the kit itself. Widgets only hold their
// values; nothing is drawn. Only the members that the project calls.
using UnityEngine;

public class UILabel : MonoBehaviour { public string text; }

public class UITexture : MonoBehaviour { public Texture mainTexture; }

public class UIButton : MonoBehaviour { }

public class UIPanel : MonoBehaviour
{
    public GameObject cachedGameObject { get { return gameObject; } }
}

public class SpringPanel : MonoBehaviour
{
    /// <summary> There are no frames to spring over, so the object is put at pos at once </summary>
    public static void Begin( GameObject go, Vector3 pos, float strength )
    {
        go.transform.localPosition = pos;
    }
}
