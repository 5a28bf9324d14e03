// Stand-in for NGUI's widgets: UIWidget, UILabel, UISprite and UIPanel.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    [SerializeField] int mHeight = 100;

    /// <summary>
    /// The height is kept exactly as given; NGUI's UIWidget raises it to minHeight and marks the
    /// widget as changed.
    /// </summary>
    public int height { get { return mHeight; } set { mHeight = value; } }
}

public class UILabel : UIWidget
{
    [SerializeField] string mText = "";

    public string text { get { return mText; } set { mText = value ?? ""; } }
}

public class UISprite : UIWidget
{
    [SerializeField] string mSpriteName = "";

    public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }
}

public class UIPanel : MonoBehaviour
{
    [SerializeField] int mStartingRenderQueue = 3000;

    public int startingRenderQueue { get { return mStartingRenderQueue; } set { mStartingRenderQueue = value; } }
}
