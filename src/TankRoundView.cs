/*
 * Per-tank round summary widgets; Id is matched against the round-end id.
 */
using UnityEngine;
using UnityEngine.UI;

public class TankRoundView {
    public string Id;
    public GameObject View;
    public Text Name;
    public GameObject Stars;
}
