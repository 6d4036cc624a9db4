// Replacement of GUIAnim (not its maker's code): MoveIn shows and MoveOut hides its own object, without animation.
using UnityEngine;

public class GUIAnim : MonoBehaviour
{
    public void MoveIn() { gameObject.SetActive(true); }
    public void MoveOut() { gameObject.SetActive(false); }
}
