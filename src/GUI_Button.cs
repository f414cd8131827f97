/// <summary>
/// Unity component exposing a Transform array; its Start and Update callbacks are empty.
/// </summary>
[System.Serializable]
public class GUI_Button : UnityEngine.MonoBehaviour {
    public UnityEngine.Transform[] myBones;
    public void Start() {
    }
    public void Update() {
    }
}
