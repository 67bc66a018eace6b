/// <summary>
/// Requests the "after08" scene from each Update call, so the switch starts on this component's
/// first frame.
/// </summary>
[System.Serializable]
public class tryagain : UnityEngine.MonoBehaviour {
    public tryagain() {
    }
    public virtual void Update() {
        UnityEngine.Application.LoadLevel("after08");
    }
    public virtual void Main() {
    }
}
