/*
 * Gives each entity that gains a Name a floating label. The label is a HUD/TankName instance
 * parented to the entity's view, showing the name in the tank's colour, and is stored back on the
 * Name component.
 */
using System;
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public class TankNamesSystem : IReactiveSystem
{
    public TriggerOnEvent trigger => CoreMatcher.Name.OnEntityAdded();

    public void Execute(List<Entity> entities)
    {
        foreach(Entity e in entities)
        {
            GameObject rd = null;
            string resource = "HUD/TankName";
            GameObject rdPrefab = Resources.Load<GameObject>(resource);

            try
            {
                rd = GameObject.Instantiate(rdPrefab) as GameObject;
            }
            catch (Exception)
            {
                Debug.Log("Cannot instantiate " + rdPrefab);
            }

            if (rd != null)
            {
                // Passing false keeps the prefab's local offset, so the label sits at that
                // position relative to the tank.
                rd.transform.SetParent(e.view.gameObject.transform, false);
                rd.GetComponent<TextMesh>().text = e.name.value;
                rd.GetComponent<TextMesh>().color = e.tankColor.color.ColorValue;
                e.name.gameObject = rd;
            }
        }
    }
}
