/// <summary>
/// Shop component whose Start and Update do nothing.
/// </summary>
[System.Serializable]
public class Shop : UnityEngine.MonoBehaviour {
    public virtual void Start() {
    }
    public virtual void Update() {
    }
}
