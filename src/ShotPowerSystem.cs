/*
 * Resizes the shot power meter's mask whenever the UI pool's ShootPower is added, so the filled
 * height tracks the power. Initialize finds the meter that AimSystem created and measures its
 * mask. Execute then sets the mask height to maskMaxHeight times power divided by maxPower.
 */
using System.Collections.Generic;
using UnityEngine;
using Entitas;
using Tanq.Utils;
using Tanq.Models.Weapons;

public class ShotPowerSystem : IInitializeSystem, IReactiveSystem
{
    RectTransform maskRect;
    float maskMaxHeight;
    private float maxPower = Constants.MAX_POWER;
    
    public TriggerOnEvent trigger => UiMatcher.ShootPower.OnEntityAdded();

    public void Execute(List<Entity> entities)
    {
        // For example, power at a quarter of maxPower gives n = 4, and the mask becomes a quarter
        // of maskMaxHeight tall.
        float n = maxPower / Pools.ui.shotPowerDisplayEntity.shootPower.power;
        maskRect.sizeDelta = new Vector2(maskRect.rect.width, maskMaxHeight / n);
    }

    public void Initialize()
    {
        GameObject go = Pools.ui.shotPowerDisplay.gameObject;

        if (go == null)
        {
            Debug.Log("Shot Power Display not ready");
            return;
        }

        // Only the first child tagged ShotPowerMask is used; if none is found, maskRect stays
        // unset.
        foreach (Transform t in go.transform)
        {
            if (t.CompareTag("ShotPowerMask"))
            {
                maskRect = t.GetComponent<RectTransform>();
                Transform child = t.GetChild(0);
                if (child != null)
                {
                    // The full mask height is twice the mask's first child height.
                    maskMaxHeight = child.GetComponent<RectTransform>().rect.height * 2;
                }
                break;
            }
        }
    } 
}
