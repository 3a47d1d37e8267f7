/// <summary>
/// Draws one texture stretched over the whole screen as a backdrop; Start and Update do nothing.
/// </summary>
[System.Serializable]
public class level_select_back_s : UnityEngine.MonoBehaviour
{
    public UnityEngine.Texture2D image;
    public level_select_back_s()
    {
    }
    public virtual void Start()
    {
    }
    public virtual void Update()
    {
    }
    public virtual void OnGUI()
    {
        // Depth 10 places it beneath GUI drawn at lower depths, such as the buttons at 0.
        UnityEngine.GUI.depth = 10;
        UnityEngine.GUI.DrawTexture(UnityEngine.Rect.MinMaxRect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height), this.image);
    }
}
